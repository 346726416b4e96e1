/*
 * Checks that MyXml.LoadLanguage fills every text id the program reads and sets the language and
 * its font, and that a failed load leaves the previous texts in place.
 */
using System.Collections.Generic;
using System.Linq;
using S61.Cmd;
using Xunit;

namespace S61.Tests
{
    [Collection("Static")]
    public class MyXmlTests
    {
        /// <summary>
        /// Every text id the program reads from MyXml.liCurrentLan.
        /// </summary>
        public static readonly int[] UsedIds = Enumerable.Range(8, 39)
            .Concat(new[] { 48, 49 }).Concat(Enumerable.Range(60, 14)).Concat(new[] { 76 })
            .Concat(Enumerable.Range(78, 17)).Concat(Enumerable.Range(96, 4)).Concat(new[] { 103, 104, 107 })
            .Concat(Enumerable.Range(109, 8)).Concat(Enumerable.Range(118, 9)).Concat(new[] { 134, 145, 146 })
            .Concat(Enumerable.Range(154, 9)).ToArray();

        [Theory]
        [InlineData("Chinese", "Microsoft YaHei")]
        [InlineData("English", "Arial")]
        [InlineData("Korean", "Malgun Gothic")]
        public void LoadLanguage_FillsEveryUsedIdAndTheFont(string language, string font)
        {
            Assert.True(MyXml.LoadLanguage(language));

            Assert.Equal(language, MyXml.CurrentLan);
            Assert.Equal(font, MyXml.DefaultFont);
            // Enumerable.Range takes a start and a count, so Range(8, 39) covers 8 to 46; an id
            // counts as missing if it lies past the list end or is blank.
            List<int> missing = UsedIds.Where(i => i >= MyXml.liCurrentLan.Count || string.IsNullOrWhiteSpace(MyXml.liCurrentLan[i])).ToList();
            Assert.Empty(missing);
            // MacroMain tells a recorded press from a release by Contains(text 103 + ":").
            Assert.DoesNotContain(MyXml.liCurrentLan[103] + ":", MyXml.liCurrentLan[104] + ":");
            // Ids nothing reads stay empty.
            Assert.Equal(string.Empty, MyXml.liCurrentLan[47]);
        }

        [Fact]
        public void LoadLanguage_MissingFile_ReturnsFalseAndKeepsTheTexts()
        {
            Assert.True(MyXml.LoadLanguage("Korean"));
            // Keeps the list reference, so Assert.Same below shows the failed load did not swap in
            // another list.
            List<string> texts = MyXml.liCurrentLan;

            // No file exists for this name, so the load returns false and the language and font
            // stay Korean.
            Assert.False(MyXml.LoadLanguage("Klingon"));

            Assert.Same(texts, MyXml.liCurrentLan);
            Assert.Equal("Korean", MyXml.CurrentLan);
            Assert.Equal("Malgun Gothic", MyXml.DefaultFont);
        }
    }
}

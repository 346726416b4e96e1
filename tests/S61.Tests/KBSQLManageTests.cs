/*
 * Checks KBSQLManage and SQLManage against a database that starts empty for each test: macros with
 * their steps, key bindings with relation bytes, and mouse parameters, each kept per profile id.
 * Every test writes through the save methods and compares what the Find methods read back, field
 * by field.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using S61.Cmd;
using Xunit;
using Type = S61.Cmd.KBSQLManage.MacroManageType;

namespace S61.Tests
{
    [Collection("Static")]
    public class KBSQLManageTests
    {
        public KBSQLManageTests()
        {
            // xUnit makes a new instance for each test, so each test gets its own folder named by
            // a fresh GUID and never sees rows another test wrote.
            KBSQLManage.DataBasePath = Path.Combine(Path.GetTempPath(), "S61Test_" + System.Guid.NewGuid().ToString("N"), "S61.db");
        }

        private static Macro NewMacro(int id, int number, params int[] keys)
        {
            // IsNewMacro is set true, but the read-back check below expects false.
            Macro m = new Macro { MacroID = id, MacroName = "M" + id, Number = number, MacroType = 1, RepeateTime = 3, DelayType = true, IsNewMacro = true };
            for (int i = 0; i < keys.Length; i++)
            {
                // Steps alternate EventType 2 and 3 and give each field a value that differs by
                // step, with PointY negative, so a field stored in the wrong column fails the
                // comparison.
                m.MacroItemData.MacroLayers.Add(new LayerItem { KeyValue = keys[i], Content = "c" + i, MyContent = "m" + i, EventType = 2 + i % 2, Num = i + 1, Delay = 10 * i, PointX = i, PointY = -i });
            }
            return m;
        }

        private static string Steps(Macro m)
        {
            return string.Join(";", m.MacroItemData.MacroLayers.Select(l => string.Join(",", l.KeyValue, l.Content, l.MyContent, l.EventType, l.Num, l.Delay, l.PointX, l.PointY)));
        }

        [Fact]
        public void FreshDatabase_HoldsNothing()
        {
            // On a fresh database the key list, relation and mouse parameter lookups give null,
            // while the macro lookup gives an empty list.
            Assert.Null(KBSQLManage.FindKeyList(1));
            Assert.Null(KBSQLManage.FindMacroRelation(1));
            Assert.Empty(KBSQLManage.FindMacroList(1));
            Assert.Null(KBSQLManage.FindMouseParameter(1));
        }

        [Fact]
        public void MacroDataMethod_InsertRenameReplaceDelete()
        {
            Macro a = NewMacro(7, 1, 65, 66, 67);
            // The counts here match one plus the step count: three steps give 4, one step gives 2,
            // and deleting the two-step macro below gives 3.
            Assert.Equal(4, KBSQLManage.MacroDataMethod(a, Type.MacroItemData, 1));
            Assert.Equal(2, KBSQLManage.MacroDataMethod(NewMacro(3, 2, 90), Type.MacroItemData, 1));
            KBSQLManage.MacroDataMethod(NewMacro(9, 1), Type.MacroItemData, 2);

            List<Macro> list = KBSQLManage.FindMacroList(1);
            // The macros come back as 7 then 3, the order they were saved, not sorted by id.
            Assert.Equal(new[] { 7, 3 }, list.Select(m => m.MacroID));
            Macro read = list[0];
            Assert.Equal(new object[] { "M7", 1, 1, 3, true, false }, new object[] { read.MacroName, read.Number, read.MacroType, read.RepeateTime, read.DelayType, read.IsNewMacro });
            Assert.Equal(Steps(a), Steps(read));

            a.MacroName = "Renamed";
            // MacroNameData returns 0 for this existing macro; UpMacroNameData is the call that
            // returns 1.
            Assert.Equal(0, KBSQLManage.MacroDataMethod(a, Type.MacroNameData, 1));
            Assert.Equal(1, KBSQLManage.MacroDataMethod(a, Type.UpMacroNameData, 1));
            Assert.Equal("Renamed", KBSQLManage.FindMacroList(1)[0].MacroName);

            Macro b = NewMacro(7, 1, 80, 81);
            b.RepeateTime = 9;
            b.DelayType = false;
            // The update replaces the steps, the repeat count and the delay type, yet keeps the
            // stored name "Renamed" though b carries "M7".
            Assert.True(KBSQLManage.MacroDataMethod(b, Type.UpMacroItemData, 1) > 0);
            read = KBSQLManage.FindMacroList(1)[0];
            Assert.Equal(Steps(b), Steps(read));
            Assert.Equal(new object[] { 9, false, "Renamed" }, new object[] { read.RepeateTime, read.DelayType, read.MacroName });
            // Updating a macro id the profile does not hold returns 0.
            Assert.Equal(0, KBSQLManage.MacroDataMethod(NewMacro(50, 1, 1), Type.UpMacroItemData, 1));

            Assert.Equal(3, KBSQLManage.MacroDataMethod(a, Type.DelMacro, 1));
            Assert.Equal(new[] { 3 }, KBSQLManage.FindMacroList(1).Select(m => m.MacroID));
            // Profile 2 still holds its one macro after every change to profile 1.
            Assert.Single(KBSQLManage.FindMacroList(2));
        }

        [Fact]
        public void SaveKeyAndMacro_ReplacesKeysAndBindings()
        {
            List<KeyCommon> keys = new List<KeyCommon>();
            for (int i = 0; i < 9; i++)
            {
                keys.Add(new KeyCommon { _commonType = (KeyCommon.CommonType)(i % 7), FunctionID = i + 10, KeyText = "K" + i, UsingByte = new byte[] { (byte)i, 1, 2, 255 }, IsSetting = i % 2 == 0 });
            }
            // The second save, with a changed key text and relation byte, must replace the first
            // rather than add to it.
            KBSQLManage.SaveKeyAndMacro(keys, new byte[] { 0, 5, 0, 0, 0, 0, 0, 0, 6 }, "P", 4);
            keys[8].KeyText = "changed";
            KBSQLManage.SaveKeyAndMacro(keys, new byte[] { 0, 5, 0, 0, 0, 0, 0, 0, 7 }, "P", 4);

            List<KeyCommon> read = KBSQLManage.FindKeyList(4);
            string Flat(KeyCommon k) { return string.Join(",", k._commonType, k.FunctionID, k.KeyText, string.Join("-", k.UsingByte), k.IsSetting); }
            // Sequence equality also compares the count, so reading back exactly nine keys shows
            // no duplicates were left.
            Assert.Equal(keys.Select(Flat), read.Select(Flat));
            Assert.Equal(new byte[] { 0, 5, 0, 0, 0, 0, 0, 0, 7 }, KBSQLManage.FindMacroRelation(4));
            Assert.Null(KBSQLManage.FindKeyList(1));
        }

        [Fact]
        public void MouseParameter_NullUntilSaved_ThenSameValues()
        {
            Assert.Null(KBSQLManage.FindMouseParameter(1));
            MouseParameter p = new MouseParameter { ReportingRate = 1, DPIData1 = 2, DPIData2 = 3, DPIData3 = 4, DPIData4 = 5, DPIData5 = 6, DPIData6 = 7, DPILv = 8, Roller = 9, RollerPage = 10, MouseMoveSpeed = 11, MouseSpeedaccuracy = 12 };
            KBSQLManage.SaveDPIAndRP(new MouseParameter(), "P", 1);
            // Saving defaults first and then p shows that a second save for the same profile
            // overwrites the first.
            KBSQLManage.SaveDPIAndRP(p, "P", 1);
            MouseParameter r = KBSQLManage.FindMouseParameter(1);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 },
                new[] { r.ReportingRate, r.DPIData1, r.DPIData2, r.DPIData3, r.DPIData4, r.DPIData5, r.DPIData6, r.DPILv, r.Roller, r.RollerPage, r.MouseMoveSpeed, r.MouseSpeedaccuracy });
            Assert.Null(KBSQLManage.FindMouseParameter(2));
        }

        [Fact]
        public void SQLManage_SaveMacroData_ReachesProfileByName()
        {
            KBSQLManage.SaveDPIAndRP(new MouseParameter(), "Main", 5);
            Macro m = NewMacro(4, 1);
            ObservableCollection<LayerItem> layers = NewMacro(0, 0, 30, 31).MacroItemData.MacroLayers;
            // SQLManage finds the profile by name, which SaveDPIAndRP tied to id 5; the layers
            // passed separately, not m's own empty steps, are what get stored.
            SQLManage.SaveMacroData(m, layers, SQLManage.SaveMacroType.MacroItemData, "Main");
            Assert.Equal("30,31", string.Join(",", KBSQLManage.FindMacroList(5).Single().MacroItemData.MacroLayers.Select(l => l.KeyValue)));

            m.RepeateTime = 8;
            m.MacroName = "New";
            SQLManage.SaveMacroData(m, NewMacro(0, 0, 40).MacroItemData.MacroLayers, SQLManage.SaveMacroType.MacroItemData, "Main");
            // Here the layers argument is null and only the name changes; the steps saved just
            // before stay 40.
            SQLManage.SaveMacroData(m, null, SQLManage.SaveMacroType.UpMacroNameData, "Main");
            Macro read = KBSQLManage.FindMacroList(5).Single();
            Assert.Equal(new object[] { "40", 8, "New" }, new object[] { string.Join(",", read.MacroItemData.MacroLayers.Select(l => l.KeyValue)), read.RepeateTime, read.MacroName });

            // The unseen name "Other" lands under profile id 6 in this run, and profile 5 keeps
            // its single macro.
            SQLManage.SaveMacroData(NewMacro(2, 1), layers, SQLManage.SaveMacroType.MacroItemData, "Other");
            Assert.Equal(2, KBSQLManage.FindMacroList(6).Single().MacroID);
            Assert.Single(KBSQLManage.FindMacroList(5));
        }
    }
}

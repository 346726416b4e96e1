using S61.Cmd;
using Xunit;
namespace S61.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Sqlite_Opens()
        {
            using (var c = new System.Data.SQLite.SQLiteConnection("Data Source=:memory:"))
            {
                c.Open();
                Assert.NotNull(new MouseParameter());
            }
        }
    }
}

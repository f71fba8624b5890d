/*
 * Stores two reports in an in-memory LiteDB database and reads the first back by Id, checking that
 * its fields round-trip and that both were stored.
 */
namespace SQLNotify.App.DB.Tests
{
    using System.IO;
    using LiteDB;
    using Xunit;

    public class ReportTests
    {
        [Fact]
        public void ReportsAreStoredAndFoundById()
        {
            using (LiteDatabase db = new LiteDatabase(new MemoryStream()))
            {
                ILiteCollection<Report> reports = db.GetCollection<Report>("reports");
                Report daily = new Report { Name = "daily", SQL = "select 1", Duration = 60 };
                reports.Insert(daily);
                reports.Insert(new Report { Name = "weekly" });

                // daily.Id is read after Insert, which sets the id on the inserted object.
                Report found = reports.FindById(daily.Id);
                Assert.Equal("daily", found.Name);
                Assert.Equal("select 1", found.SQL);
                Assert.Equal(60, found.Duration);
                Assert.Equal(2, reports.Count());
            }
        }
    }
}

/*
 * Checks that constructing MainFrm alone creates the three working folders and a compact database
 * whose three tables start empty. A separate test checks that dbAccess.ExecuteNonQuery lets a
 * failing statement's exception escape.
 */
using System;
using System.IO;
using Xunit;

namespace DataGatherer.Tests
{
    public class StartTests : ProgramTest
    {
        [Fact]
        public void MainFrmCreatesTheFoldersAndTheCompactDatabase()
        {
            MainFrm f = new MainFrm();
            f.Dispose();

            Assert.True(Directory.Exists(Folder + "/Templates"));
            Assert.True(Directory.Exists(Folder + "/Data Files"));
            Assert.True(Directory.Exists(Folder + "/PDASync"));
            dbAccess db = new dbAccess(false);
            foreach (string table in new string[] { "ListOfJobs", "JobData", "ImageData" })
            {
                // Each table is opened with its key column: JobGUID for ListOfJobs and ID for the
                // other two.
                Assert.Equal(0, db.CreateDBObjects("SELECT * FROM " + table, table == "ListOfJobs" ? "JobGUID" : "ID", table).Table.Rows.Count);
            }
        }
    }

    public class DatabaseTests : ProgramTest
    {
        [Fact]
        public void ExecuteNonQueryThrowsForAFailingStatement()
        {
            new dbAccess(true);
            Assert.ThrowsAny<Exception>(() => new dbAccess(false).ExecuteNonQuery("DELETE FROM NoSuchTable"));
        }
    }
}

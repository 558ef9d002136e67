using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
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
                Assert.Equal(0, db.CreateDBObjects("SELECT * FROM " + table, table == "ListOfJobs" ? "JobGUID" : "ID", table).Table.Rows.Count);
            }
        }

        [Fact]
        public void CompressFileGzipsInPlaceAndDecompressFileReadsItBackAndLetsGo()
        {
            string path = Folder + "/t.dgz";
            File.WriteAllText(path, "<DataGathererQuestions />");
            Compression.CompressFile(path);

            byte[] zipped = File.ReadAllBytes(path);
            Assert.Equal(new byte[] { 0x1f, 0x8b }, new byte[] { zipped[0], zipped[1] });
            XmlDocument xd = new XmlDocument();
            xd.Load(Compression.DecompressFile(path));
            Assert.Equal("DataGathererQuestions", xd.DocumentElement.Name);
            // The file is closed again, so it can be replaced at once.
            File.Delete(path);
        }
    }

    public class DatabaseTests : ProgramTest
    {
        [Fact]
        public void RowsSavedThroughTheAdapterAreReadBackByANewConnection()
        {
            new dbAccess(true);
            dbAccess db = new dbAccess(false);
            // The job list holds its own connection open while another one saves.
            dbAccess.dbObjects held = db.CreateDBObjects("SELECT * FROM ListOfJobs", "JobGUID", "ListOfJobs");
            dbAccess.dbObjects dbo = db.CreateDBObjects("SELECT * FROM ListOfJobs", "JobGUID", "ListOfJobs");
            Guid kept = Guid.NewGuid(), dropped = Guid.NewGuid();
            dbo.Table.Rows.Add(kept, "First", "Survey", Guid.NewGuid(), DateTime.Now, DateTime.Now);
            dbo.Table.Rows.Add(dropped, "Second", "Survey", Guid.NewGuid(), DateTime.Now, DateTime.Now);
            dbo.Adapter.Update(dbo.Table);
            dbo.Table.Rows.Find(kept)["JobDescription"] = "Changed";
            dbo.Table.Rows.Find(dropped).Delete();
            dbo.Adapter.Update(dbo.Table);

            DataTable back = new dbAccess(false).CreateDBObjects("SELECT * FROM ListOfJobs WHERE JobGUID='" + kept + "'", "JobGUID", "ListOfJobs").Table;
            Assert.Equal("Changed", back.Rows[0]["JobDescription"]);
            Assert.Equal(kept, back.Rows[0]["JobGUID"]);
            Assert.IsType<DateTime>(back.Rows[0]["DateCreated"]);
            Assert.Single(new dbAccess(false).CreateDBObjects("SELECT * FROM ListOfJobs", "JobGUID", "ListOfJobs").Table.Rows);
            Assert.Equal(0, held.Table.Rows.Count);
        }

        [Fact]
        public void JobDataRowsOfTwoJobsGetTheirOwnIntIds()
        {
            new dbAccess(true);
            dbAccess db = new dbAccess(false);
            foreach (Guid job in new Guid[] { Guid.NewGuid(), Guid.NewGuid() })
            {
                // Each job seeds its IDs from its own rows, as DataCollectionFrm does.
                dbAccess.dbObjects dbo = db.CreateDBObjects("SELECT * FROM JobData WHERE JobGUID='" + job + "'", "ID", "JobData");
                DataRow dr = dbo.Table.NewRow();
                dr["ID"] = 0;
                dr["JobGUID"] = job;
                dr["QuestionGUID"] = Guid.NewGuid();
                dbo.Table.Rows.Add(dr);
                dbo.Adapter.Update(new DataRow[] { dr });
            }
            DataTable all = db.CreateDBObjects("SELECT * FROM JobData", "ID", "JobData").Table;
            Assert.Equal(2, all.Rows.Count);
            Assert.IsType<int>(all.Rows[0]["ID"]);
            Assert.NotEqual(all.Rows[0]["ID"], all.Rows[1]["ID"]);
        }

        [Fact]
        public void ExecuteNonQueryCountsRowsAndGivesZeroForAFailingStatement()
        {
            new dbAccess(true);
            dbAccess db = new dbAccess(false);
            db.ExecuteNonQuery("INSERT INTO ListOfJobs (JobGUID, JobDescription) VALUES ('" + Guid.NewGuid() + "', 'a')");
            db.ExecuteNonQuery("INSERT INTO ListOfJobs (JobGUID, JobDescription) VALUES ('" + Guid.NewGuid() + "', 'a')");

            Assert.Equal(2, db.ExecuteNonQuery("UPDATE ListOfJobs SET JobDescription='b'"));
            Assert.Equal(0, db.ExecuteNonQuery("DELETE FROM NoSuchTable"));
        }

        [Fact]
        public void ACompactConnectionStringWithoutSourceIsRefused()
        {
            Properties.Settings.Default.SQLCompactConnectionString = "Persist Security Info=False;";
            Exception ex = Assert.Throws<Exception>(() => new dbAccess(true));
            Assert.Equal("Database source location is invalid!", ex.Message);
        }
    }
}

/*
 * Tests the PDA sync round trip. Send puts the templates in the sync folder. Receive reads each
 * data file there into ListOfJobs, JobData and ImageData, moves it to the data folder, and reports
 * any file it cannot read while leaving that file in place. Receiving a job a second time replaces
 * its rows rather than adding more.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace DataGatherer.Tests
{
    public class ManagePDAsTests : ProgramTest
    {
        /// <summary>
        /// A data file for one job, as a PDA sends it back: the template with the job's header and
        /// answers filled in.
        /// </summary>
        private void DataFile(FileInfo template, string name, Guid job, string description, string answer, string picture)
        {
            // Fills the template's header with this job's GUID, description and creation date.
            XmlDocument xd = new XmlDocument();
            xd.Load(Compression.DecompressFile(template.FullName));
            xd.DocumentElement["JobGUID"].InnerText = job.ToString();
            xd.DocumentElement["JobDescription"].InnerText = description;
            xd.DocumentElement["DateCreated"].InnerText = new DateTime(2026, 5, 6).ToString();
            foreach (XmlNode xn in xd.DocumentElement.SelectNodes("Question"))
            {
                // QuestionXML takes the node by ref, and a foreach variable cannot be passed by
                // ref, so it is copied first.
                XmlNode node = xn;
                QuestionXML q = new QuestionXML(ref node);
                // Free Text questions get the answer, and every other question gets the picture.
                q.UserResponse = q.InputControlType == "Free Text" ? answer : picture;
                q.UserComment = "noted";
            }
            string path = Folder + "/PDASync/" + name;
            xd.Save(path);
            Compression.CompressFile(path);
        }

        private static DataTable Table(string table)
        {
            // ListOfJobs is keyed by JobGUID, so Rows.Find looks a job up by its GUID.
            return new dbAccess(false).CreateDBObjects("SELECT * FROM " + table, table == "ListOfJobs" ? "JobGUID" : "ID", table).Table;
        }

        [Fact]
        public void TemplatesGoToTheSyncFolderAndDataFilesComeBackIntoTheDatabase()
        {
            new dbAccess(true);
            FileInfo template = MakeTemplate("Survey", Guid.Empty,
                q => { q.QuestionText = "Name"; q.InputControlType = "Free Text"; },
                q => { q.QuestionText = "Photo"; q.InputControlType = "Get Picture Button"; });
            ManagePDAsFrm f = new ManagePDAsFrm();
            f.SendTSB.PerformClick();
            Assert.True(File.Exists(Folder + "/PDASync/Survey.dgz"));

            // Makes two good files, the second with an empty picture, plus one file that is not a
            // data file.
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            string picture = DataFormTests.Picture(System.Drawing.Color.Green);
            DataFile(template, "first.dgz", first, "House 1", "Alice", picture);
            DataFile(template, "second.dgz", second, "House 2", "Bob", "");
            File.WriteAllText(Folder + "/PDASync/broken.dgz", "not a data file");
            f.ReceiveTSB.PerformClick();

            // Sorted by description, with one row per job.
            Assert.Equal(new[] { "House 1", "House 2" }, Table("ListOfJobs").Select("", "JobDescription").Select(r => r["JobDescription"]));
            Assert.Equal(new DateTime(2026, 5, 6), Table("ListOfJobs").Rows.Find(first)["DateCreated"]);
            DataTable data = Table("JobData"), images = Table("ImageData");
            Assert.Equal("Alice", data.Select("JobGUID = '" + first + "'").Single()["Response"]);
            Assert.Equal("Bob", data.Select("JobGUID = '" + second + "'").Single()["Response"]);
            DataRow photo = images.Select("JobGUID = '" + first + "'").Single();
            Assert.Equal(picture, photo["Picture"]);
            Assert.Equal("Picture", photo["PictureType"]);
            Assert.Equal("noted", photo["Comment"]);
            // An empty picture still gives its job one ImageData row.
            Assert.Single(images.Select("JobGUID = '" + second + "'"));
            // Files that were read move to Data Files; the template and the unreadable file stay
            // in the sync folder.
            Assert.True(File.Exists(Folder + "/Data Files/first.dgz"));
            Assert.True(File.Exists(Folder + "/Data Files/second.dgz"));
            Assert.False(File.Exists(Folder + "/PDASync/first.dgz"));
            Assert.True(File.Exists(Folder + "/PDASync/Survey.dgz"));
            Assert.True(File.Exists(Folder + "/PDASync/broken.dgz"));
            Assert.StartsWith("Could not read broken.dgz", f.ResultsLB.Items.Cast<string>().Single(s => s.Contains("broken")));

            // Sends the first job again with new text; its rows are replaced, so every count stays
            // at two.
            DataFile(template, "first.dgz", first, "House 1 again", "Alicia", picture);
            f.ReceiveTSB.PerformClick();
            Assert.Equal(2, Table("ListOfJobs").Rows.Count);
            Assert.Equal("House 1 again", Table("ListOfJobs").Rows.Find(first)["JobDescription"]);
            Assert.Equal(new[] { "Alicia", "Bob" }, Table("JobData").Select("", "Response").Select(r => r["Response"]));
            Assert.Equal(2, Table("ImageData").Rows.Count);
            f.Dispose();
        }
    }
}

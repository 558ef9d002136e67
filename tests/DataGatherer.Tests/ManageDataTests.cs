/*
 * Drives the job list form on a fresh database. It covers adding jobs from templates, saving,
 * finding by description or template name, and deleting jobs together with their JobData and
 * ImageData rows. It also checks the messages for a missing template, input or selection, and for
 * closing with unsaved changes.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DataGatherer.Tests
{
    public class ManageDataTests : ProgramTest
    {
        /// <summary>
        /// ToolStripTextBox is not a Control, so the Return goes to the TextBox it hosts, through
        /// that box's protected OnKeyDown.
        /// </summary>
        private static void PressEnter(ToolStripTextBox box)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box.TextBox, new object[] { new KeyEventArgs(Keys.Return) });
        }

        /// <summary>
        /// Category 0 searches job descriptions and category 1 searches template names, as the
        /// results in the first test show.
        /// </summary>
        private static void Find(ManageDataFrm f, int category, string text)
        {
            f.FindCmB.SelectedIndex = category;
            f.FindTB.Text = text;
            f.FindTSB.PerformClick();
        }

        [Fact]
        public void JobsAreAddedEditedSavedFoundAndDeletedWithTheirData()
        {
            new dbAccess(true);
            MakeTemplate("Survey", Guid.Empty);
            ManageDataFrm f = new ManageDataFrm();
            f.Show();
            f.AddDataTSB.PerformClick();
            f.AddDataTSB.PerformClick();
            Assert.Equal(2, f.JobListDG.Rows.Count);
            Assert.Equal("Survey", f.JobListDG.Rows[0].Cells["TemplateName"].Value);
            f.JobListDG.Rows[0].Cells["JobDescription"].Value = "House 1";
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // The first save reports the change; the second finds nothing new.
                f.SaveTSB.PerformClick();
                f.SaveTSB.PerformClick();
                Assert.Equal(new[] { "Changes Saved", "No changes found." }, boxes.Shown);
            }

            Find(f, 0, "House");
            Assert.Equal("House 1", Assert.Single(f.JobListDG.Rows.Cast<DataGridViewRow>()).Cells["JobDescription"].Value);
            // A part of the template name matches both jobs, so the match is by substring.
            Find(f, 1, "urve");
            Assert.Equal(2, f.JobListDG.Rows.Count);
            f.FindCmB.SelectedIndex = 0;
            // Pressing Enter runs the same find; Blank picks out the job that was not edited.
            f.FindTB.Text = "Blank";
            PressEnter(f.FindTB);
            Guid job = (Guid)Assert.Single(f.JobListDG.Rows.Cast<DataGridViewRow>()).Cells["JobGUID"].Value;

            // Gives the found job one JobData row and one ImageData row, so the test can check
            // that deleting the job removes them too.
            dbAccess db = new dbAccess(false);
            foreach (string table in new string[] { "JobData", "ImageData" })
            {
                dbAccess.dbObjects data = db.CreateDBObjects("SELECT * FROM " + table, "ID", table);
                DataRow dr = data.Table.NewRow();
                dr["ID"] = 0;
                dr["JobGUID"] = job;
                dr["QuestionGUID"] = Guid.NewGuid();
                data.Table.Rows.Add(dr);
                data.Adapter.Update(data.Table);
            }

            // List All brings both jobs back, and then only the found job's row is selected.
            f.ListAllTSB.PerformClick();
            f.JobListDG.ClearSelection();
            foreach (DataGridViewRow row in f.JobListDG.Rows)
            {
                row.Selected = (Guid)row.Cells["JobGUID"].Value == job;
            }
            // Yes answers the confirmation, whose text counts the selected jobs.
            using (MessageBoxes boxes = new MessageBoxes(DialogResult.Yes))
            {
                f.DeleteJobsTSB.PerformClick();
                Assert.Equal(new[] { "Are you sure want to delete the selected jobs? 1 job has been selected." }, boxes.Shown);
            }
            // The other job is left, both in the grid and in ListOfJobs, while both data tables
            // are emptied.
            Assert.Equal("House 1", Assert.Single(f.JobListDG.Rows.Cast<DataGridViewRow>()).Cells["JobDescription"].Value);
            Assert.Single(db.CreateDBObjects("SELECT * FROM ListOfJobs", "JobGUID", "ListOfJobs").Table.Rows);
            Assert.Empty(db.CreateDBObjects("SELECT * FROM JobData", "ID", "JobData").Table.Rows);
            Assert.Empty(db.CreateDBObjects("SELECT * FROM ImageData", "ID", "ImageData").Table.Rows);
            f.Dispose();
        }

        [Fact]
        public void TheJobListSaysWhatIsMissingAndAsksBeforeClosingOnChanges()
        {
            new dbAccess(true);
            ManageDataFrm f = new ManageDataFrm();
            f.Show();
            // Cancel and No go to the two close questions later on; the four messages before them
            // are OK boxes and take no answer.
            using (MessageBoxes boxes = new MessageBoxes(DialogResult.Cancel, DialogResult.No))
            {
                f.AddDataTSB.PerformClick();
                // Runs Find with no category, then with a category but no text, then Delete with
                // nothing selected.
                f.FindTSB.PerformClick();
                f.FindCmB.SelectedIndex = 0;
                f.FindTSB.PerformClick();
                f.DeleteJobsTSB.PerformClick();
                Assert.Equal(new[] { "You must first create templates to be able to add jobs", "You must first select a find category to continue.",
                    "You must first enter a search string to continue.", "No rows selected, click on row header to select a job" }, boxes.Shown);

                // With a template written, a new form is opened and a job is added, so closing has
                // changes to ask about.
                MakeTemplate("Survey", Guid.Empty);
                f.Dispose();
                f = new ManageDataFrm();
                f.Show();
                f.AddDataTSB.PerformClick();
                // Cancel keeps the form open; No closes it without saving.
                f.CloseTSB.PerformClick();
                Assert.True(f.Visible);
                f.CloseTSB.PerformClick();
                Assert.False(f.Visible);
                Assert.Equal("Do you want to save changes to the job list?", boxes.Shown[5]);
            }
            // The added job was never saved.
            Assert.Empty(new dbAccess(false).CreateDBObjects("SELECT * FROM ListOfJobs", "JobGUID", "ListOfJobs").Table.Rows);
        }
    }
}

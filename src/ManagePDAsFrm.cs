/*
 * Copies the .dgz templates from the template folder into the PDA sync folder, and imports the
 * completed .dgz data files found there into the ListOfJobs, JobData and ImageData tables. Both
 * buttons resolve their folders through GetFolder, which creates any folder that is missing.
 * Receiving loads the three tables once. For each file it then decompresses and parses the XML,
 * upserts the job row by JobGUID and one row per Question by JobGUID and QuestionGUID, writes all
 * three tables back through their adapters, and moves the file to the data folder. A file that
 * fails at any step has its unsaved table changes rejected and stays in the sync folder, and the
 * loop goes on to the next file.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace DataGatherer
{
    /// <summary>
    /// Moves templates to the PDA sync folder, and imports the data files that the PDAs leave
    /// there into the database, as DataCollectionFrm saves a job.
    /// </summary>
    public class ManagePDAsFrm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.ToolStrip ToolStrip1;
        internal System.Windows.Forms.ToolStripButton CloseTSB;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.ToolStripButton SendTSB;
        internal System.Windows.Forms.ToolStripButton ReceiveTSB;
        internal System.Windows.Forms.ListBox ResultsLB;

        public ManagePDAsFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The folder in a setting, with [MyDocuments] replaced; a missing folder is created.
        /// </summary>
        private DirectoryInfo GetFolder(string Setting)
        {
            // A setting without the token is used as it stands; with it, the token becomes the
            // user's Personal folder path, so a setting of [MyDocuments] followed by a sub-path
            // lands under that folder. DirectoryInfo.Create also makes any missing parent folders.
            DirectoryInfo dir = new DirectoryInfo(Setting.Replace("[MyDocuments]", System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            if (!dir.Exists) dir.Create();
            return dir;
        }

        private void CloseTSB_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only files matching *.dgz are copied, and the template folder itself is left untouched.
        /// </summary>
        private void SendTSB_Click(object sender, EventArgs e)
        {
            DirectoryInfo TemplateDir = GetFolder(Properties.Settings.Default.xmlTemplateFolder);
            DirectoryInfo SyncDir = GetFolder(Properties.Settings.Default.PDASyncFolder);

            // Older copies on the PDA side are replaced.
            foreach (FileInfo templateFile in TemplateDir.GetFiles("*.dgz"))
            {
                // An exception here, for example from a locked target, leaves this handler, so the
                // files after it in the loop are not sent.
                templateFile.CopyTo(Path.Combine(SyncDir.FullName, templateFile.Name), true);
                ResultsLB.Items.Add("Sent template " + templateFile.Name);
            }
        }

        /// <summary>
        /// The three dbObjects are created once and shared by every file, so rows added while
        /// importing an earlier file are found by Rows.Find and Select for later files.
        /// </summary>
        private void ReceiveTSB_Click(object sender, EventArgs e)
        {
            DirectoryInfo SyncDir = GetFolder(Properties.Settings.Default.PDASyncFolder);
            DirectoryInfo DataDir = GetFolder(Properties.Settings.Default.xmlDataFolder);

            // The tables are read whole and filtered in memory, so no values go into the SQL.
            dbAccess dba = new dbAccess(false);
            dbAccess.dbObjects dboJobs = dba.CreateDBObjects("SELECT * FROM ListOfJobs", "JobGUID", "ListOfJobs");
            dbAccess.dbObjects dboJobData = dba.CreateDBObjects("SELECT * FROM JobData", "ID", "JobData");
            dbAccess.dbObjects dboImageData = dba.CreateDBObjects("SELECT * FROM ImageData", "ID", "ImageData");

            foreach (FileInfo dataFile in SyncDir.GetFiles("*.dgz"))
            {
                try
                {
                    XmlDocument xDoc = new XmlDocument();
                    // Any error from here through the adapter updates, such as a file that will
                    // not decompress or parse, goes to the catch below.
                    xDoc.Load(Compression.DecompressFile(dataFile.FullName));

                    // Templates carry the empty JobGUID and stay for the PDAs.
                    Guid JobGuid = new Guid(xDoc.DocumentElement.SelectSingleNode("JobGUID").InnerText);
                    // A template is skipped without being moved or logged.
                    if (JobGuid == Guid.Empty)
                    {
                        continue;
                    }

                    // An existing job is updated in place, so importing the same file twice still
                    // leaves one job row.
                    DataRow drJob = dboJobs.Table.Rows.Find(JobGuid);
                    if (drJob == null)
                    {
                        drJob = dboJobs.Table.NewRow();
                        drJob["JobGUID"] = JobGuid;
                        dboJobs.Table.Rows.Add(drJob);
                    }
                    // Each header element must be present: a missing one makes SelectSingleNode
                    // return null, and the exception sends the whole file to the catch. A
                    // malformed TemplateGUID makes the Guid constructor throw in the same way.
                    drJob["JobDescription"] = xDoc.DocumentElement.SelectSingleNode("JobDescription").InnerText;
                    drJob["TemplateName"] = xDoc.DocumentElement.SelectSingleNode("TemplateName").InnerText;
                    drJob["TemplateGUID"] = new Guid(xDoc.DocumentElement.SelectSingleNode("TemplateGUID").InnerText);
                    // Unlike the other header fields, a blank or unparsable date does not fail the
                    // file; it is stored as DBNull.
                    drJob["DateCreated"] = ReadDate(xDoc, "DateCreated");
                    drJob["DateLastModified"] = ReadDate(xDoc, "DateLastModified");

                    foreach (XmlNode xn in xDoc.DocumentElement.SelectNodes("Question"))
                    {
                        // A foreach iteration variable cannot be passed by ref, so the node is
                        // copied into a local first.
                        XmlNode qn = xn;
                        QuestionXML qXML = new QuestionXML(ref qn);
                        // Picture and signature answers go to ImageData, and every other control
                        // type goes to JobData.
                        bool IsImage = qXML.InputControlType == "Get Picture Button" || qXML.InputControlType == "Get Signature Button";
                        DataTable dt = IsImage ? dboImageData.Table : dboJobData.Table;

                        // Matching on both GUIDs makes each question an upsert: a file imported
                        // again overwrites that question's row instead of adding another.
                        DataRow[] found = dt.Select("JobGUID = '" + JobGuid.ToString() + "' AND QuestionGUID = '" + qXML.QuestionGUID.ToString() + "'");
                        DataRow dr;
                        if (found.Length == 0)
                        {
                            dr = dt.NewRow();
                            // The database gives the row its own ID on insert; this one only
                            // keeps the table's key unique until then.
                            object MaxID = dt.Compute("MAX(ID)", "");
                            // With IDs 3 and 7 already in the table, the new row gets 8; an empty
                            // table gives 0.
                            dr["ID"] = (MaxID == DBNull.Value) ? 0 : (int)MaxID + 1;
                            dr["JobGUID"] = JobGuid;
                            dr["QuestionGUID"] = qXML.QuestionGUID;
                            dt.Rows.Add(dr);
                        }
                        else
                        {
                            dr = found[0];
                        }
                        dr["QuestionText"] = qXML.QuestionText;
                        dr["Comment"] = qXML.UserComment;
                        if (IsImage)
                        {
                            dr["Picture"] = qXML.UserResponse;
                            dr["PictureType"] = (qXML.InputControlType == "Get Signature Button") ? "Signature" : "Picture";
                        }
                        else
                        {
                            dr["Response"] = qXML.UserResponse;
                        }
                    }

                    // Each Update sends its table's pending inserts and edits: jobs first, then
                    // JobData, then ImageData.
                    dboJobs.Adapter.Update(dboJobs.Table);
                    dboJobData.Adapter.Update(dboJobData.Table);
                    dboImageData.Adapter.Update(dboImageData.Table);

                    FileInfo target = new FileInfo(Path.Combine(DataDir.FullName, dataFile.Name));
                    // FileInfo.MoveTo throws when the destination exists, so an older file of the
                    // same name in the data folder is deleted first.
                    if (target.Exists) target.Delete();
                    dataFile.MoveTo(target.FullName);
                    ResultsLB.Items.Add("Received data file " + target.Name);
                }
                catch (Exception ex)
                {
                    // Changes not saved for this file are dropped, and the file stays where it is.
                    dboJobs.Table.RejectChanges();
                    dboJobData.Table.RejectChanges();
                    dboImageData.Table.RejectChanges();
                    ResultsLB.Items.Add("Could not read " + dataFile.Name + ": " + ex.Message);
                }
            }
        }

        /// <summary>
        /// A header date, or DBNull when it is blank or not a date.
        /// </summary>
        private object ReadDate(XmlDocument xDoc, string ElementName)
        {
            DateTime dt;
            // TryParse uses the current culture, so a date written in another culture's format can
            // come back as DBNull. A missing element throws here instead, and the caller's catch
            // handles it.
            if (DateTime.TryParse(xDoc.DocumentElement.SelectSingleNode(ElementName).InnerText, out dt))
            {
                return dt;
            }
            return DBNull.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagePDAsFrm));
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.CloseTSB = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SendTSB = new System.Windows.Forms.ToolStripButton();
            this.ReceiveTSB = new System.Windows.Forms.ToolStripButton();
            this.ResultsLB = new System.Windows.Forms.ListBox();
            this.ToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CloseTSB,
            this.ToolStripSeparator1,
            this.SendTSB,
            this.ReceiveTSB});
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(584, 36);
            this.ToolStrip1.TabIndex = 0;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // CloseTSB
            // 
            this.CloseTSB.Image = ((System.Drawing.Image)(resources.GetObject("CloseTSB.Image")));
            this.CloseTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CloseTSB.Name = "CloseTSB";
            this.CloseTSB.Size = new System.Drawing.Size(37, 33);
            this.CloseTSB.Text = "Close";
            this.CloseTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CloseTSB.ToolTipText = "Close Form";
            this.CloseTSB.Click += new System.EventHandler(this.CloseTSB_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // SendTSB
            // 
            this.SendTSB.Image = ((System.Drawing.Image)(resources.GetObject("SendTSB.Image")));
            this.SendTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SendTSB.Name = "SendTSB";
            this.SendTSB.Size = new System.Drawing.Size(72, 33);
            this.SendTSB.Text = "Send to PDA";
            this.SendTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SendTSB.ToolTipText = "Copy the templates to the PDA sync folder";
            this.SendTSB.Click += new System.EventHandler(this.SendTSB_Click);
            // 
            // ReceiveTSB
            // 
            this.ReceiveTSB.Image = ((System.Drawing.Image)(resources.GetObject("ReceiveTSB.Image")));
            this.ReceiveTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ReceiveTSB.Name = "ReceiveTSB";
            this.ReceiveTSB.Size = new System.Drawing.Size(94, 33);
            this.ReceiveTSB.Text = "Receive from PDA";
            this.ReceiveTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ReceiveTSB.ToolTipText = "Import the data files in the PDA sync folder";
            this.ReceiveTSB.Click += new System.EventHandler(this.ReceiveTSB_Click);
            // 
            // ResultsLB
            // 
            this.ResultsLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultsLB.Location = new System.Drawing.Point(0, 36);
            this.ResultsLB.Name = "ResultsLB";
            this.ResultsLB.Size = new System.Drawing.Size(584, 326);
            this.ResultsLB.TabIndex = 1;
            // 
            // ManagePDAsFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.ResultsLB);
            this.Controls.Add(this.ToolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ManagePDAsFrm";
            this.Text = "Manage PDAs";
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

/*
 * Builds a fill-in form for one job from a compressed XML question template and the job's stored
 * answers. The constructor loads the job's JobData and ImageData rows and creates the template
 * file if it is absent. OpenTemplateAndDisplayData merges the stored answers into the template,
 * then adds one QuestionClass control per Question node. SaveChanges copies each control's qXML
 * back into those tables, writes the changed rows through each adapter, reloads the tables and
 * raises JobSavedEvent. Closing the form calls SaveChanges with a prompt, and the form stays open
 * on Cancel or a failed save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DataGatherer.CustomControls;
using DataGatherer.Properties;
using System.Xml;

namespace DataGatherer
{
    public partial class DataCollectionFrm : Form
    {
        /// <summary>
        /// Raised with the job's GUID only after SaveChanges has written changed rows without
        /// error.
        /// </summary>
        public delegate void JobSavedDelegate(Guid JobGuid);
        public event JobSavedDelegate JobSavedEvent;

        Guid m_JobGuid = Guid.Empty;
        string m_TemplateName = string.Empty;

        /// <summary>
        /// Each holds a Table and its Adapter for this job; SaveChanges replaces both with freshly
        /// queried objects after a successful save.
        /// </summary>
        dbAccess.dbObjects dboJobData;
        dbAccess.dbObjects dboImageData;
        
        /// <summary>
        /// The one question control currently selected; null when none is, such as after a click on
        /// the empty panel area.
        /// </summary>
        QuestionClass CurrentlyClickedQC;

        public DataCollectionFrm(Guid JobGuid, string TemplateName)
        {
            InitializeComponent();
            
            m_JobGuid = JobGuid;
            m_TemplateName = TemplateName;
            // The [MyDocuments] placeholder in the setting becomes the user's personal documents
            // folder; the template file is that folder plus the template name with a .dgz
            // extension.
            string TemplateFolder = Settings.Default.xmlTemplateFolder.Replace("[MyDocuments]", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            DirectoryInfo di = new DirectoryInfo(TemplateFolder);
            FileInfo fi = new FileInfo(di.FullName + @"\" + TemplateName + ".dgz");

            dbAccess dba = new dbAccess(false);
            // Both queries select only rows whose JobGUID equals this job's GUID, keyed on the ID
            // column.
            dboJobData = dba.CreateDBObjects("SELECT * FROM JobData WHERE JobGUID='" + JobGuid.ToString() + "'", "ID", "JobData");
            dboImageData = dba.CreateDBObjects("SELECT * FROM ImageData WHERE JobGUID='" + JobGuid.ToString() + "'", "ID", "ImageData");

            //set autoincrement column ID
            foreach (dbAccess.dbObjects dbo in new dbAccess.dbObjects[] { dboJobData, dboImageData })
            {
                // Sorting by ID descending puts the highest existing ID first, so the seed is one
                // past it and rows added later by SaveChanges get new IDs: existing IDs 3, 7 and 5
                // give a seed of 8, and an empty table gives 0.
                DataView dv = new DataView(dbo.Table);
                dv.Sort = "ID DESC";
                int NewID = 0;
                if (dv.Count > 0)
                {
                    NewID = (int)dv[0]["ID"] + 1;
                }
                dbo.Table.Columns["ID"].AutoIncrement = true;
                dbo.Table.Columns["ID"].AutoIncrementSeed = NewID;
            }
            
            XmlTextWriter xtw;
            //if file does not exist, create it!
            if (!fi.Exists)
            {
                // A missing template is written as an indented Unicode document whose root has
                // empty header elements and no Question nodes, so the job shows only questions
                // rebuilt from stored rows.
                xtw = new XmlTextWriter(fi.FullName, Encoding.Unicode);
                xtw.Formatting = Formatting.Indented;
                xtw.Indentation = 2;
                xtw.WriteStartDocument();
                xtw.WriteStartElement("DataGathererQuestions");
                xtw.WriteElementString("JobDescription", "");
                xtw.WriteElementString("JobGuid", "");
                xtw.WriteElementString("TemplateGUID", "");
                xtw.WriteElementString("TemplateName", "");
                xtw.WriteElementString("DateCreated", "");
                xtw.WriteElementString("DateLastModified", "");
                xtw.WriteEndElement();
                xtw.WriteEndDocument();
                xtw.Close();
                // The written file goes through Compression.CompressFile, matching the
                // Compression.DecompressFile read in OpenTemplateAndDisplayData.
                Compression.CompressFile(fi.FullName);
            }

            // Under Mono a question hidden by its dependencies before the panel has a window never
            // shows again, so the panel's window is made before the questions are added.
            IntPtr PanelHandle = tableLayoutPanel1.Handle;
            // Must follow the table loads above, because the merge reads dboJobData and
            // dboImageData.
            OpenTemplateAndDisplayData(fi);

            // Clicks on the scroll panel outside any question clear the selection.
            panel1.Click += new EventHandler(panel1_Click);
        }

        /// <summary>
        /// Merges the stored answers into the template before any control is built. A stored row
        /// whose question isn't in the template gets an appended question so its answer still
        /// shows: Free Text for an answer, and for a picture or signature the button that shows it
        /// and saves it back to ImageData.
        /// </summary>
        private void OpenTemplateAndDisplayData(FileInfo fi)
        {
            // Open in decompress file into a new XmlDocument.
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Compression.DecompressFile(fi.FullName));
           
            // Index 0 is JobData, whose rows carry text answers in Response, and index 1 is
            // ImageData, whose rows carry Picture and PictureType; the index decides the control
            // type of an appended question and which column fills UserResponse.
            DataTable[] AllQuestionDT = new DataTable[] { dboJobData.Table, dboImageData.Table };
            for (int i = 0; i < AllQuestionDT.Length; i++)
            {
                if (AllQuestionDT[i] != null)
                {
                    foreach (DataRow dr in AllQuestionDT[i].Rows)
                    {
                        // The QuestionGUID column must hold Guid values; the cast throws on
                        // anything else, including DBNull.
                        Guid QuestionGUID = (Guid)dr["QuestionGUID"];
                        //add node if question not found in source XML document
                        XmlNode xqNode = xDoc.DocumentElement.SelectSingleNode("Question[QuestionGUID='" + QuestionGUID.ToString() + "']");
                        if (xqNode == null)
                        {
                            QuestionXML q = new QuestionXML(xDoc);
                            // An ImageData row with PictureType Picture becomes a Get Picture
                            // Button, one with Signature a Get Signature Button, and any JobData
                            // row a Free Text question.
                            q.InputControlType = (i == 0) ? "Free Text" : (dr["PictureType"].ToString() == "Signature" ? "Get Signature Button" : "Get Picture Button");
                            q.QuestionText = dr["QuestionText"].ToString();
                            q.QuestionGUID = (Guid)dr["QuestionGUID"];
                            // Appended questions go after the template's own, so they are shown
                            // last.
                            xqNode = xDoc.DocumentElement.AppendChild(q.xmlElem);
                        }

                        if (xqNode != null)
                        {
                            //located user choice
                            XmlNode xu = xqNode.SelectSingleNode("UserResponse");
                            // The node is expected to have UserResponse and UserComment children,
                            // since SelectSingleNode returns null otherwise and setting InnerText
                            // would throw; values are stored as the column's text.
                            if (i == 0)
                            {
                                xu.InnerText = dr["Response"].ToString();
                            }
                            else
                            {
                                xu.InnerText = dr["Picture"].ToString();
                            }

                            xu = xqNode.SelectSingleNode("UserComment");
                            xu.InnerText = dr["Comment"].ToString();
                        }
                    }
                }
            }
            #region loop throught xml document and create controls
            // Question children of the root in document order, so controls appear in template
            // order followed by appended ones.
            XmlNodeList nodeList = xDoc.DocumentElement.SelectNodes("Question");
            if (nodeList.Count > 0)
            {
                for (int i = 0; i < nodeList.Count; i++)
                {
                    #region add control
                    XmlNode qn = nodeList[i];
                    AddQuestionToTablePanel(new QuestionXML(ref qn));
                    #endregion
                }
            }
            #endregion            
        }

        QuestionClass AddQuestionToTablePanel(QuestionXML qXML)
        {
            QuestionClass qc = new QuestionClass(ref qXML, true, true, ref tableLayoutPanel1);
            qc.Margin = new Padding(0);
            tableLayoutPanel1.Controls.Add(qc);
            // The control takes the table's width now, and the left and right anchors keep it
            // following that width afterwards.
            qc.Width = tableLayoutPanel1.Width;
            qc.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            qc.Click += new EventHandler(qc_Click);
            return qc;
        }

        void qc_Click(object sender, EventArgs e)
        {
            // Only one question stays selected: the previous one is unclicked when another is
            // clicked, and clicking the same one again leaves it selected.
            if (CurrentlyClickedQC != null && CurrentlyClickedQC != sender)
            {
                CurrentlyClickedQC.UnclickMe();
            }
            CurrentlyClickedQC = (QuestionClass)sender;
        }

        void panel1_Click(object sender, EventArgs e)
        {
            if (CurrentlyClickedQC != null)
            {
                CurrentlyClickedQC.UnclickMe();
                CurrentlyClickedQC = null;
            }
        }

        private void saveTSB_Click(object sender, EventArgs e)
        {
            // AskUser false skips the confirmation prompt and reports no-data or no-change results
            // in a message box.
            SaveChanges(false);
        }
        
        /// <summary>
        /// OnClosing keeps the form open only for ErrorSaving and CancelPressed; the other results
        /// let it close.
        /// </summary>
        private enum SaveResultEnum { Saved, ErrorSaving, NoDataToSave, CancelPressed,SaveNotWanted }
        /// <summary>
        /// Returns Saved only after rows were written and the tables reloaded; every other value
        /// means nothing reached the database.
        /// </summary>
        private SaveResultEnum SaveChanges(bool AskUser)
        {
            DataView jobdatadv = new DataView(dboJobData.Table);
            DataView imagedatadv = new DataView(dboImageData.Table);
            //update tables with new values
            #region copy data from controls to tables
            foreach (QuestionClass qc in tableLayoutPanel1.Controls)
            {
                // Each control in the table is a QuestionClass from AddQuestionToTablePanel;
                // picture and signature questions go to ImageData and all others to JobData, one
                // row per question, found by QuestionGUID or created with AddNew.
                if (qc.qXML.InputControlType == "Get Signature Button" || qc.qXML.InputControlType == "Get Picture Button")
                {
                    DataRowView rw;
                    imagedatadv.RowFilter = "QuestionGUID = '" + qc.qXML.QuestionGUID.ToString() + "'";
                    if (imagedatadv.Count == 0)
                    {
                        rw = imagedatadv.AddNew();
                    }
                    else
                    {
                        rw = imagedatadv[0];
                    }

                    // Each column is assigned only when its text differs, so a row whose values
                    // already match stays Unchanged and is not counted as a change.
                    if (rw["JobGUID"].ToString() != m_JobGuid.ToString())
                    {
                        rw["JobGUID"] = m_JobGuid;
                    }
                    if (rw["QuestionGUID"].ToString() != qc.qXML.QuestionGUID.ToString())
                    {
                        rw["QuestionGUID"] = qc.qXML.QuestionGUID;
                    }
                    if (rw["QuestionText"].ToString() != qc.qXML.QuestionText)
                    {
                        rw["QuestionText"] = qc.qXML.QuestionText;
                    }
                    if (rw["Comment"].ToString() != qc.qXML.UserComment)
                    {
                        rw["Comment"] = qc.qXML.UserComment;
                    }
                    // DBNull converts to an empty string, so without the DBNull test an empty
                    // response would match a null Picture and leave it null; with it, a null
                    // Picture and a response of "" still writes "".
                    if (rw["Picture"] == System.DBNull.Value || rw["Picture"].ToString() != qc.qXML.UserResponse)
                    {
                        rw["Picture"] = qc.qXML.UserResponse;
                    }

                    if (qc.qXML.InputControlType == "Get Signature Button")
                    {
                        if (rw["PictureType"].ToString() != "Signature")
                        {
                            rw["PictureType"] = "Signature";
                        }
                    }
                    else//picturebutton
                    {
                        if (rw["PictureType"].ToString() != "Picture")
                        {
                            rw["PictureType"] = "Picture";
                        }
                    }
                    // EndEdit commits the edit, and for a row from AddNew adds it to the table
                    // with its autoincrement ID.
                    rw.EndEdit();
                }
                else//all other types
                {
                    DataRowView rw;
                    jobdatadv.RowFilter = "QuestionGUID = '" + qc.qXML.QuestionGUID.ToString() + "'";
                    if (jobdatadv.Count == 0)
                        rw = jobdatadv.AddNew();
                    else
                        rw = jobdatadv[0];
                    //update values
                    if (rw["JobGUID"].ToString() != m_JobGuid.ToString())
                        rw["JobGUID"] = m_JobGuid;
                    if (rw["QuestionGUID"].ToString() != qc.qXML.QuestionGUID.ToString())
                        rw["QuestionGUID"] = qc.qXML.QuestionGUID;
                    if (rw["QuestionText"].ToString() != qc.qXML.QuestionText)
                        rw["QuestionText"] = qc.qXML.QuestionText;
                    if (rw["Response"].ToString() != qc.qXML.UserResponse)
                        rw["Response"] = qc.qXML.UserResponse;
                    if (rw["Comment"].ToString() != qc.qXML.UserComment)
                        rw["Comment"] = qc.qXML.UserComment;
                    rw.EndEdit();
                }
            }
            #endregion

            #region save data to SDF mdf

            dbAccess.dbObjects[] AllDboj = new dbAccess.dbObjects[] { dboJobData, dboImageData };
            DataTable[] AllDat = new DataTable[AllDboj.Length];
            bool ThereAreAnyChanges = false;

            for (int i = 0; i < AllDboj.Length; i++)
            {
                // A null table shows a message only on a manual save, and break stops the scan so
                // later tables are not checked.
                if (AllDboj[i].Table == null)
                {
                    if (!AskUser)
                        MessageBox.Show("No Data to save", "No changes", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                    break;
                }
                //get changes
                this.BindingContext[AllDboj[i].Table].EndCurrentEdit();
                foreach (DataRow dr in AllDboj[i].Table.Rows)
                    dr.EndEdit();

                AllDat[i] = AllDboj[i].Table.GetChanges();
                if (AllDat[i] != null)//there are changes
                    if (AllDat[i].Rows.Count > 0)//there are inserted modified or deleted rows
                        ThereAreAnyChanges = true;
            }

            // The prompt appears only when something changed; No returns SaveNotWanted and Cancel
            // returns CancelPressed, both without writing.
            if (AskUser)
            {
                if (ThereAreAnyChanges)//there are changes to save
                {
                    DialogResult dr = MessageBox.Show("Do you want to save changes to the data form?", "Save changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                        return SaveResultEnum.SaveNotWanted;
                    if (dr == DialogResult.Cancel)
                        return SaveResultEnum.CancelPressed;
                }
            }

            // During closing an unchanged form closes silently; a manual save reports that no
            // changes were found.
            if (!ThereAreAnyChanges)
            {
                if (!AskUser)
                    MessageBox.Show("No changes found.", "No changes");
                return SaveResultEnum.NoDataToSave;
            }
            
            try
            {

                for (int i = 0; i < AllDboj.Length; i++)
                {
                    if (AllDat[i] != null)
                        if (AllDat[i].Rows.Count > 0)//there are changes
                        {
                            // Collects the live table's rows that are not Unchanged; there are as
                            // many as the GetChanges copy holds, so the array is filled exactly.
                            DataRow[] dra = new DataRow[AllDat[i].Rows.Count];
                            int ii = 0;
                            for (int j = 0; j < AllDboj[i].Table.Rows.Count; j++)
                            {
                                DataRow dr = AllDboj[i].Table.Rows[j];
                                if (dr.RowState != DataRowState.Unchanged)
                                {
                                    dra[ii] = dr;
                                    ii++;
                                }
                            }
                            // The adapter writes those rows, then AcceptChanges marks every row of
                            // the table Unchanged.
                            AllDboj[i].Adapter.Update(dra);//apply all changes
                            AllDboj[i].Table.AcceptChanges();
                        }
                }
            }
            catch (Exception ex)
            {
                // A failure in either table stops the save; a table not yet accepted keeps its
                // pending changes, and the form stays open if this happened while closing.
                MessageBox.Show("Error saving: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return SaveResultEnum.ErrorSaving;
            }
            //Repull the data
            dbAccess dba = new dbAccess(false);
            // The tables are replaced by a fresh query for this job; the question controls keep
            // their current values and are not rebuilt.
            dboJobData = dba.CreateDBObjects("SELECT * FROM JobData WHERE JobGUID='" + m_JobGuid.ToString() + "'", "ID", "JobData");
            dboImageData = dba.CreateDBObjects("SELECT * FROM ImageData WHERE JobGUID='" + m_JobGuid.ToString() + "'", "ID", "ImageData");
            if (JobSavedEvent != null)
                JobSavedEvent(m_JobGuid);
            MessageBox.Show("Changes Saved", "Saved");
            #endregion
            return SaveResultEnum.Saved;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Base handlers run first; SaveChanges with AskUser true then asks whether to save any
            // changes, and e.Cancel keeps the form open on Cancel or a failed save.
            base.OnClosing(e);
            SaveResultEnum sr = SaveChanges(true);
            if (sr == SaveResultEnum.ErrorSaving || sr == SaveResultEnum.CancelPressed)
            {
                e.Cancel = true;
            }
        }
        
        private void CloseTSB_Click(object sender, EventArgs e)
        {
            // Close raises OnClosing, so this path also offers to save.
            Close();
        }
    }
}

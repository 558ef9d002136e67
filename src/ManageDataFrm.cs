/*
 * Shows a list of jobs in a grid and manages it. The grid is bound to a DataTable that dbAccess
 * builds from a ListOfJobs query. New rows are added in memory from the chosen template, and edits
 * reach the database only through SaveChanges, which sends changed rows through the adapter.
 * Templates come from compressed XML files in a configured folder, and Find builds a LIKE query on
 * the column chosen in FindCmB. Delete and Show Data call SaveChanges with a prompt first and go
 * on only after Saved or NoDataToSave; closing is stopped only by an error or Cancel. Every query
 * goes through GetDataAndBind, which replaces the shared dbo, so later saves and lookups act on
 * whichever table was bound last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace DataGatherer
{
    public class ManageDataFrm : System.Windows.Forms.Form
    {

        #region Events

        #endregion

        #region Class/Private Variables


        /// <summary>
        /// Created once in the constructor and reused for every query and delete statement the form
        /// runs.
        /// </summary>
        private dbAccess dba;
        /// <summary>
        /// Replaced on each GetDataAndBind call; SaveChanges, AddDataTSB_Click, the delete loop and
        /// the job-saved handler all work on whichever table this holds at that moment.
        /// </summary>
        private dbAccess.dbObjects dbo;

        #endregion


        #region Designer Generated Code

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private IContainer components;
        internal System.Windows.Forms.ToolStripButton SaveTSB;
        internal System.Windows.Forms.ToolStripButton CloseTSB;
        internal System.Windows.Forms.ToolStrip ToolStrip1;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.ToolStripButton AddDataTSB;

        internal System.Windows.Forms.ToolStripButton DeleteJobsTSB;
        internal System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        internal System.Windows.Forms.ToolStripButton ListAllTSB;
        /// <summary>
        /// Holds one GeneralComboListItem per searchable column; the item's tag is pasted into the
        /// WHERE clause by FindTSB_Click.
        /// </summary>
        internal System.Windows.Forms.ToolStripComboBox FindCmB;
        internal System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        internal System.Windows.Forms.ToolStripTextBox FindTB;
        internal System.Windows.Forms.ToolStripButton FindTSB;
        internal System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        internal System.Windows.Forms.ToolStripButton ShowDataTSB;
        internal System.Windows.Forms.DataGridView JobListDG;
        /// <summary>
        /// Holds one GeneralComboListItem per template file, filled by FillTemplateListBox;
        /// AddDataTSB_Click copies the selected item's name and Guid into a new row.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox TemplateListCmB;
        private System.Windows.Forms.DataGridViewTextBoxColumn JobDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn TemplateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateCreated;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateLastModified;

        /// <summary>
        /// The four designer columns bind by DataPropertyName to the table's columns.
        /// AllowUserToAddRows is false, so new rows enter the table only through AddDataTSB_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGatherer.ManageDataFrm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.SaveTSB = new System.Windows.Forms.ToolStripButton();
            this.CloseTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ListAllTSB = new System.Windows.Forms.ToolStripButton();
            this.FindCmB = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.FindTB = new System.Windows.Forms.ToolStripTextBox();
            this.FindTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ShowDataTSB = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TemplateListCmB = new System.Windows.Forms.ToolStripComboBox();
            this.AddDataTSB = new System.Windows.Forms.ToolStripButton();
            this.DeleteJobsTSB = new System.Windows.Forms.ToolStripButton();
            this.JobListDG = new System.Windows.Forms.DataGridView();
            this.JobDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TemplateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateCreated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateLastModified = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.JobListDG)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.AllowItemReorder = true;
            this.ToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveTSB,
            this.CloseTSB,
            this.toolStripSeparator2,
            this.ListAllTSB,
            this.FindCmB,
            this.toolStripSeparator3,
            this.FindTB,
            this.FindTSB,
            this.toolStripSeparator4,
            this.ShowDataTSB,
            this.ToolStripSeparator1,
            this.TemplateListCmB,
            this.AddDataTSB,
            this.DeleteJobsTSB});
            this.ToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(864, 36);
            this.ToolStrip1.TabIndex = 10;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // SaveTSB
            // 
            this.SaveTSB.Image = ((System.Drawing.Image)(resources.GetObject("SaveTSB.Image")));
            this.SaveTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveTSB.Name = "SaveTSB";
            this.SaveTSB.Size = new System.Drawing.Size(35, 33);
            this.SaveTSB.Text = "Save";
            this.SaveTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SaveTSB.ToolTipText = "Save Data";
            this.SaveTSB.Click += new System.EventHandler(this.SaveTSB_Click);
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
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 36);
            // 
            // ListAllTSB
            // 
            this.ListAllTSB.Image = ((System.Drawing.Image)(resources.GetObject("ListAllTSB.Image")));
            this.ListAllTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ListAllTSB.Name = "ListAllTSB";
            this.ListAllTSB.Size = new System.Drawing.Size(67, 33);
            this.ListAllTSB.Text = "List All Data";
            this.ListAllTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ListAllTSB.ToolTipText = "List All Data";
            this.ListAllTSB.Click += new System.EventHandler(this.ListAllTSB_Click);
            // 
            // FindCmB
            // 
            this.FindCmB.Name = "FindCmB";
            this.FindCmB.Size = new System.Drawing.Size(121, 36);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 36);
            // 
            // FindTB
            // 
            // Mono sizes a ToolStripTextBox to its text, which leaves an empty box no width.
            this.FindTB.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
            this.FindTB.Name = "FindTB";
            this.FindTB.Size = new System.Drawing.Size(100, 36);
            this.FindTB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FindTB_KeyDown);
            // 
            // FindTSB
            // 
            this.FindTSB.Image = ((System.Drawing.Image)(resources.GetObject("FindTSB.Image")));
            this.FindTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FindTSB.Name = "FindTSB";
            this.FindTSB.Size = new System.Drawing.Size(31, 33);
            this.FindTSB.Text = "Find";
            this.FindTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.FindTSB.ToolTipText = "Find Assessessment";
            this.FindTSB.Click += new System.EventHandler(this.FindTSB_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 36);
            // 
            // ShowDataTSB
            // 
            this.ShowDataTSB.Image = ((System.Drawing.Image)(resources.GetObject("ShowDataTSB.Image")));
            this.ShowDataTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ShowDataTSB.Name = "ShowDataTSB";
            this.ShowDataTSB.Size = new System.Drawing.Size(90, 33);
            this.ShowDataTSB.Text = "Show Data Form";
            this.ShowDataTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ShowDataTSB.ToolTipText = "Show Form Data";
            this.ShowDataTSB.Click += new System.EventHandler(this.ShowDataTSB_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // TemplateListCmB
            // 
            this.TemplateListCmB.DropDownWidth = 250;
            this.TemplateListCmB.Name = "TemplateListCmB";
            this.TemplateListCmB.Size = new System.Drawing.Size(121, 36);
            // 
            // AddDataTSB
            // 
            this.AddDataTSB.Image = ((System.Drawing.Image)(resources.GetObject("AddDataTSB.Image")));
            this.AddDataTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddDataTSB.Name = "AddDataTSB";
            this.AddDataTSB.Size = new System.Drawing.Size(74, 33);
            this.AddDataTSB.Text = "Add New Job";
            this.AddDataTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddDataTSB.ToolTipText = "Open or Edit Survey Data";
            this.AddDataTSB.Click += new System.EventHandler(this.AddDataTSB_Click);
            // 
            // DeleteJobsTSB
            // 
            this.DeleteJobsTSB.Image = ((System.Drawing.Image)(resources.GetObject("DeleteJobsTSB.Image")));
            this.DeleteJobsTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteJobsTSB.Name = "DeleteJobsTSB";
            this.DeleteJobsTSB.Size = new System.Drawing.Size(111, 33);
            this.DeleteJobsTSB.Text = "Delete Selected Jobs";
            this.DeleteJobsTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.DeleteJobsTSB.ToolTipText = "Delete Selected Surveys";
            this.DeleteJobsTSB.Click += new System.EventHandler(this.DeleteJobsTSB_Click);
            // 
            // JobListDG
            // 
            this.JobListDG.AllowUserToAddRows = false;
            this.JobListDG.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Silver;
            this.JobListDG.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.JobListDG.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.JobListDG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.JobListDG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.JobDescription,
            this.TemplateName,
            this.DateCreated,
            this.DateLastModified});
            this.JobListDG.Location = new System.Drawing.Point(0, 36);
            this.JobListDG.Name = "JobListDG";
            this.JobListDG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.JobListDG.Size = new System.Drawing.Size(864, 357);
            this.JobListDG.TabIndex = 11;
            // 
            // JobDescription
            // 
            this.JobDescription.DataPropertyName = "JobDescription";
            this.JobDescription.HeaderText = "Description";
            this.JobDescription.Name = "JobDescription";
            this.JobDescription.Width = 200;
            // 
            // TemplateName
            // 
            this.TemplateName.DataPropertyName = "TemplateName";
            this.TemplateName.HeaderText = "Template";
            this.TemplateName.Name = "TemplateName";
            this.TemplateName.ReadOnly = true;
            this.TemplateName.Width = 200;
            // 
            // DateCreated
            // 
            this.DateCreated.DataPropertyName = "DateCreated";
            this.DateCreated.HeaderText = "Date Created";
            this.DateCreated.Name = "DateCreated";
            this.DateCreated.Width = 150;
            // 
            // DateLastModified
            // 
            this.DateLastModified.DataPropertyName = "DateLastModified";
            this.DateLastModified.HeaderText = "Date Last Modified";
            this.DateLastModified.Name = "DateLastModified";
            this.DateLastModified.Width = 150;
            // 
            // ManageDataFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(864, 390);
            this.Controls.Add(this.JobListDG);
            this.Controls.Add(this.ToolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ManageDataFrm";
            this.Text = "Manage Data";
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.JobListDG)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        /// <summary>
        /// Combo box entry. ToString returns DisplayText, so that text is what the combo shows.
        /// Guid carries a template's id, and tag carries a column name for the find query.
        /// </summary>
        class GeneralComboListItem
        {
            private Guid m_Guid = Guid.Empty;
            private string m_DisplayText = string.Empty;
            private string m_tag = string.Empty;

            public Guid Guid
            {
                get { return m_Guid; }
                set { m_Guid = value; }
            }
            public string DisplayText
            {
                get { return m_DisplayText; }
                set { m_DisplayText = value; }
            }
            public string tag
            {
                get { return m_tag; }
                set { m_tag = value; }
            }

            public override string ToString()
            {
                return m_DisplayText;
            }
        }

        /// <summary>
        /// Steps run in this order so that dbo is assigned before any toolbar handler can use it.
        /// </summary>
        public ManageDataFrm()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            WindowState = FormWindowState.Maximized;

            dba = new dbAccess(false);

            // Binds through the same path as a search, filtered on Guid.Empty, so the grid and
            // dbo.Table exist from the start, before the user lists or finds anything.
            string SelectString = "SELECT * FROM ListOfJobs WHERE JobGUID='" + Guid.Empty.ToString() + "'";
            GetDataAndBind(SelectString);

            //Fill the combobox of templates with what is in the templates directory
            FillTemplateListBox();

            GeneralComboListItem gComboItem;

            // Each tag must match a ListOfJobs column name, because FindTSB_Click uses it unquoted
            // as the column in the WHERE clause.
            gComboItem = new GeneralComboListItem();
            gComboItem.DisplayText = "Description";
            gComboItem.tag = "JobDescription";
            this.FindCmB.Items.Add(gComboItem);

            gComboItem = new GeneralComboListItem();
            gComboItem.DisplayText = "Template";
            gComboItem.tag = "TemplateName";
            this.FindCmB.Items.Add(gComboItem);

            gComboItem = new GeneralComboListItem();
            gComboItem.DisplayText = "Date Created";
            gComboItem.tag = "DateCreated";
            this.FindCmB.Items.Add(gComboItem);

            gComboItem = new GeneralComboListItem();
            gComboItem.DisplayText = "Date Last Modified";
            gComboItem.tag = "DateLastModified";
            this.FindCmB.Items.Add(gComboItem);
        }

        private void FillTemplateListBox()
        {
            // The setting may contain the placeholder [MyDocuments], which is replaced by the
            // user's Personal folder path before the directory is checked.
            DirectoryInfo TemplateDir = new DirectoryInfo(Properties.Settings.Default.xmlTemplateFolder.Replace("[MyDocuments]", Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            if (TemplateDir.Exists)
            {
                XmlDocument xmlDoc;
                GeneralComboListItem gComboListItem;
                XmlNode tempNode;

                // Every file in the folder is treated as a compressed template, whatever its
                // extension. A file that fails to decompress or parse throws out of this method
                // and out of the constructor.
                foreach (FileInfo templateFile in TemplateDir.GetFiles())
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.Load(Compression.DecompressFile(templateFile.FullName));

                    gComboListItem = new GeneralComboListItem();

                    // A file without TemplateGUID keeps Guid.Empty, and one without TemplateName
                    // shows an empty entry. Text in TemplateGUID that is not a valid Guid makes
                    // the Guid constructor throw.
                    tempNode = xmlDoc.DocumentElement.SelectSingleNode("TemplateGUID");
                    if (tempNode != null)
                    {
                        gComboListItem.Guid = new Guid(tempNode.InnerText);
                    }
                    tempNode = xmlDoc.DocumentElement.SelectSingleNode("TemplateName");
                    if (tempNode != null)
                    {
                        gComboListItem.DisplayText = tempNode.InnerText;
                    }

                    TemplateListCmB.Items.Add(gComboListItem);
                }
            }
            // Preselecting the first template lets Add New Job work at once. With no templates,
            // SelectedIndex stays -1 and AddDataTSB_Click shows its warning.
            if (TemplateListCmB.Items.Count > 0)
            {
                TemplateListCmB.SelectedIndex = 0;
            }
        }

        private void ListAllTSB_Click(object sender, EventArgs e)
        {
            GetDataAndBind("SELECT * FROM ListOfJobs");
        }

        private void GetDataAndBind(string SelectString)
        {
            // The new dbo replaces the old one, so rows that were changed but not saved in the
            // previous table are no longer reachable by SaveChanges.
            dbo = dba.CreateDBObjects(SelectString, "JobGUID", "ListOfJobs");
            JobListDG.DataSource = dbo.Table;

            foreach (DataGridViewColumn dgvColumn in JobListDG.Columns)
            {
                // The match ignores case, so any bound column whose name contains "guid" (JobGUID,
                // for one) is hidden but stays in the row for the handlers that read
                // Cells["JobGUID"].
                if (dgvColumn.Name.ToLower().IndexOf("guid") > -1)
                {
                    dgvColumn.Visible = false;
                }
            }
        }

        private void AddDataTSB_Click(object sender, EventArgs e)
        {
            if (TemplateListCmB.SelectedIndex < 0)
            {
                MessageBox.Show("You must first create templates to be able to add jobs", "No Templates Found", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // The values are assigned by position, so they depend on ListOfJobs column order: id,
            // description, template name, template Guid, created, last modified. The row exists
            // only in memory until SaveChanges sends it.
            if (dbo.Table != null)
            {
                GeneralComboListItem gComboListItem = (GeneralComboListItem)TemplateListCmB.SelectedItem;
                DataRow dr = dbo.Table.NewRow();
                dr[0] = Guid.NewGuid();
                dr[1] = "Blank";
                dr[2] = gComboListItem.DisplayText;
                dr[3] = gComboListItem.Guid;
                dr[4] = DateTime.Now;
                dr[5] = DateTime.Now;
                dbo.Table.Rows.Add(dr);
            }
        }

        private void DeleteJobsTSB_Click(object sender, EventArgs e)
        {
            if (JobListDG.SelectedRows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("No rows selected, click on row header to select a job", "No Rows", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1,
                    System.Windows.Forms.MessageBoxOptions.RightAlign, false);
                return;
            }

            // Pending edits are saved first because the loop below calls AcceptChanges on the
            // whole table. That would mark any unsaved added or edited rows as unchanged, and they
            // would never be written.
            SaveResultEnum Result = SaveChanges(true);
            if (Result == SaveResultEnum.SaveNotWanted ||
                Result == SaveResultEnum.ErrorSaving ||
                Result == SaveResultEnum.CancelPressed)
            {
                return;
            }

            // For example, three selected rows give "3 jobs have been selected."; one row keeps
            // the singular text.
            string sNumRows = "1 job has been selected.";
            if (JobListDG.SelectedRows.Count > 1)
            {
                sNumRows = JobListDG.SelectedRows.Count.ToString() + " jobs have been selected.";
            }

            if (MessageBox.Show("Are you sure want to delete the selected jobs? " + sNumRows, "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                    System.Windows.Forms.MessageBoxOptions.RightAlign, false) == DialogResult.Yes)
            {
                //Display an hour glass
                Cursor = Cursors.WaitCursor;

                foreach (DataGridViewRow dgvRow in JobListDG.SelectedRows)
                {
                    if (dgvRow.Cells["JobGUID"].Value != DBNull.Value)
                    {
                        Guid JobGuid = (Guid)dgvRow.Cells["JobGUID"].Value;

                        //delete the selected row
                        DataRow drJob = dbo.Table.Rows.Find(JobGuid);
                        if (drJob != null)
                        {
                            drJob.Delete();
                        }

                        // The job's rows go from ListOfJobs, JobData and ImageData, each matched
                        // on the same JobGUID.
                        dba.ExecuteNonQuery("DELETE FROM ListOfJobs WHERE JobGUID='" + JobGuid.ToString() + "'");
                        dba.ExecuteNonQuery("DELETE FROM JobData WHERE JobGUID='" + JobGuid.ToString() + "'");
                        dba.ExecuteNonQuery("DELETE FROM ImageData WHERE JobGUID='" + JobGuid.ToString() + "'");

                        // The local row was already removed from the database directly, so
                        // AcceptChanges drops the Deleted row from the table instead of leaving it
                        // for the adapter.
                        dbo.Table.AcceptChanges();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Invalid job reference.", "Invalid Reference", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1,
                            System.Windows.Forms.MessageBoxOptions.RightAlign, false);

                    }
                }
                Cursor = Cursors.Default;
            }
        }

        private void CloseTSB_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SaveTSB_Click(object sender, EventArgs e)
        {
            SaveChanges(false);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Runs the prompt after the base handling. Only an error or Cancel keeps the form
            // open; answering No closes it without saving.
            base.OnClosing(e);

            SaveResultEnum Result = SaveChanges(true);
            if (Result == SaveResultEnum.ErrorSaving ||
                Result == SaveResultEnum.CancelPressed)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Commits grid edits, collects changed rows and sends them through the adapter. With
        /// AskUser true it asks Yes/No/Cancel first; with false it saves straight away and reports
        /// when there is nothing to save.
        /// </summary>
        private SaveResultEnum SaveChanges(bool AskUser)
        {
            JobListDG.EndEdit();
            // The array holds only dbo, but every step loops over it, so another table could be
            // saved the same way.
            dbAccess.dbObjects[] AllDbObjs = { dbo };

            System.Data.DataTable[] DTChanges = new DataTable[AllDbObjs.Length];

            bool AreThereChanges = false;
            int i;

            for (i = 0; i < AllDbObjs.Length; i++)
            {
                // A missing table stops collection in both modes. AreThereChanges then stays false
                // and NoDataToSave is returned below; an explicit Save shows this message and then
                // "No changes found." as well.
                if (AllDbObjs[i].Table == null)
                {
                    if (AskUser)
                    {
                        break;
                    }
                    else
                    {
                        MessageBox.Show("No Data to save", "No changes", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1,
                            System.Windows.Forms.MessageBoxOptions.RightAlign, false);
                    }
                    break;
                }

                // Ends the binding's current edit and then each row's edit, so a cell still being
                // typed into counts as a change before GetChanges is called.
                BindingContext[AllDbObjs[i].Table].EndCurrentEdit();

                foreach (DataRow dr in AllDbObjs[i].Table.Rows)
                {
                    dr.EndEdit();
                }

                // GetChanges returns null when nothing changed, which the check below treats the
                // same as an empty result.
                DTChanges[i] = AllDbObjs[i].Table.GetChanges();
                if (DTChanges[i] != null && DTChanges[i].Rows.Count > 0)
                {
                    AreThereChanges = true;
                }
            }

            if (AskUser)
            {
                if (AreThereChanges)
                {
                    DialogResult Result;
                    Result = MessageBox.Show("Do you want to save changes to the job list?", "Save changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                    if (Result == DialogResult.No)
                    {
                        return SaveResultEnum.SaveNotWanted;
                    }
                    else if (Result == DialogResult.Cancel)
                    {
                        return SaveResultEnum.CancelPressed;
                    }
                }
            }

            if (AreThereChanges == false)
            {
                if (AskUser == false)
                {
                    MessageBox.Show("No changes found.", "No changes", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                return SaveResultEnum.NoDataToSave;
            }


            try
            {
                for (i = 0; i < AllDbObjs.Length; i++)
                {
                    if (DTChanges[i] != null && DTChanges[i].Rows.Count > 0)
                    {
                        // The array is sized from the change count, which is also the number of
                        // rows whose state is Added, Modified or Deleted. Rows marked Deleted stay
                        // in Rows until AcceptChanges, so they are collected here too.
                        DataRow[] Rows = new DataRow[DTChanges[i].Rows.Count];
                        int count = 0;

                        for (int j = 0; j < AllDbObjs[i].Table.Rows.Count; j++)
                        {
                            DataRow dRow = AllDbObjs[i].Table.Rows[j];
                            if (dRow.RowState != DataRowState.Unchanged)
                            {
                                Rows[count] = dRow;
                                count++;
                            }
                        }

                        // The adapter inserts, updates or deletes each row according to its
                        // RowState. AcceptChanges then marks them unchanged, so the next call
                        // finds no changes.
                        AllDbObjs[i].Adapter.Update(Rows);
                        AllDbObjs[i].Table.AcceptChanges();
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error saving: " + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return SaveResultEnum.ErrorSaving;
            }

            MessageBox.Show("Changes Saved", "Saved", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            return SaveResultEnum.Saved;
        }

        /// <summary>
        /// Callers test these values: Saved and NoDataToSave let an action go on, while ErrorSaving
        /// and CancelPressed stop it. SaveNotWanted stops delete and show-data but not closing.
        /// </summary>
        enum SaveResultEnum
        {
            Saved = 0,
            ErrorSaving,
            NoDataToSave,
            CancelPressed,
            SaveNotWanted
        }

        private void FindTSB_Click(object sender, EventArgs e)
        {
            if (FindCmB.SelectedIndex < 0)
            {
                MessageBox.Show("You must first select a find category to continue.", "No Find Category", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (FindTB.Text.Length == 0)
            {
                MessageBox.Show("You must first enter a search string to continue.", "No Search String", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            // Doubling single quotes keeps the text inside the quoted literal, for example O'Neil
            // becomes 'O''Neil'. The % on both sides matches the text anywhere in the column.
            string SelectString = "SELECT * FROM ListOfJobs WHERE " + ((GeneralComboListItem)FindCmB.SelectedItem).tag + " LIKE '%" + FindTB.Text.Replace("'", "''") + "%'";
            GetDataAndBind(SelectString);
        }

        private void ShowDataTSB_Click(object sender, EventArgs e)
        {
            // Saving comes first so the data form opens on a job row that is already in the
            // database.
            SaveResultEnum Result = SaveChanges(true);
            if (Result == SaveResultEnum.SaveNotWanted ||
                Result == SaveResultEnum.ErrorSaving ||
                Result == SaveResultEnum.CancelPressed)
            {
                return;
            }

            if (JobListDG.SelectedRows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("No rows selected, click on row header to select a job", "No Rows", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1,
                    System.Windows.Forms.MessageBoxOptions.RightAlign, false);
                return;
            }

            // Opens one data form for each selected row. Each form shares this form's MdiParent
            // and reports back through JobSavedEvent.
            foreach (DataGridViewRow dgvRow in JobListDG.SelectedRows)
            {
                if (dgvRow.Cells["JobGUID"].Value != DBNull.Value &&
                    dgvRow.Cells["TemplateName"].Value != null &&
                    dgvRow.Cells["TemplateName"].Value.ToString().Length != 0)
                {
                    Guid JobGuid = (Guid)dgvRow.Cells["JobGUID"].Value;
                    string TemplateName = dgvRow.Cells["TemplateName"].Value.ToString();

                    DataCollectionFrm dataForm = new DataCollectionFrm(JobGuid, TemplateName);
                    dataForm.JobSavedEvent += new DataCollectionFrm.JobSavedDelegate(this.DataCollectionForm_JobSavedEvent);
                    dataForm.MdiParent = MdiParent;
                    dataForm.Show();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Invalid job reference.", "Invalid Reference", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1,
                        System.Windows.Forms.MessageBoxOptions.RightAlign, false);
                }
            }
        }

        /// <summary>
        /// Setting the date marks the row Modified, so the next save or close prompt offers to
        /// write it. If the job is not in the currently bound table, nothing changes.
        /// </summary>
        private void DataCollectionForm_JobSavedEvent(Guid JobGuid)
        {
            DataRow drList = dbo.Table.Rows.Find(JobGuid);
            if (drList != null)
            {
                drList["DateLastModified"] = DateTime.Now;
            }
        }

        private void FindTB_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same checks and query as the Find button.
            if (e.KeyCode == Keys.Return)
            {
                FindTSB_Click(this, EventArgs.Empty);
            }
        }
    }
}

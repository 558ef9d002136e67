/*
 * Edits a template stored as a compressed XML file. The constructor loads the decompressed
 * document, appends any missing header elements with defaults, and builds one QuestionClass per
 * Question element in a table panel. Clicking a question selects it and hands its QuestionXML,
 * plus the drop-down questions it may depend on, to the configurator pane. Add, remove and move
 * change both the XML document and the panel, keeping the panel order equal to the order of
 * Question elements. Save clears responses, writes and compresses the file and resets the change
 * flags, and closing prompts when the form or any question reports changes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace DataGatherer
{
    public class TemplateForm : Form
    {
        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        internal ToolStripButton AddQuestionTSB;
        private TableLayoutPanel tableLayoutPanel1;
        private SplitContainer splitContainer1;
        private QuestionConfiguratorUC questionConfiguratorUC1;
        internal ToolStripButton saveTSB;
        internal ToolStripButton RemoveQuestionTSB;
        private ToolStripSeparator toolStripSeparator2;
        internal ToolStripButton MoveUpTSB;
        internal ToolStripButton MoveDownTSB;
        internal ToolStripButton CloseTSB;

        private Panel[] panels = new Panel[1];
        /// <summary>
        /// Each question control's qXML.xmlElem is an element of this document, and the add, remove
        /// and move handlers edit the document in place.
        /// </summary>
        private XmlDocument xd;
        private FileInfo m_fi;
        /// <summary>
        /// The selected question, or null when none is selected; the remove and move buttons do
        /// nothing while it is null.
        /// </summary>
        private QuestionClass CurrentlyClickedQC;
        /// <summary>
        /// Set by add, remove and move, which change the document's structure; edits inside a
        /// question are tracked by that question's own HasChanges, and closing checks both.
        /// </summary>
        private bool HasChanges;

        public TemplateForm(FileInfo fi)
        {
            this.InitializeComponent();
            this.splitContainer1.Panel1.Click += new EventHandler(Panel1_Click);
            this.FormClosing += new FormClosingEventHandler(TemplateForm_FormClosing);

            this.m_fi = fi;
            this.xd = new XmlDocument();
            xd.Load(Compression.DecompressFile(fi.FullName));

            //Job Description
            XmlNode tmp = xd.DocumentElement.SelectSingleNode("JobDescription");
            // Each header element that is missing is appended with a default, so the saved file
            // carries the full set; values that are already present are left untouched.
            if (tmp == null)
            {
                XmlElement xe;
                xe = xd.CreateElement("JobDescription");
                xe.InnerText = "BLANK";
                tmp = xd.DocumentElement.AppendChild(xe);
            }

            tmp = xd.DocumentElement.SelectSingleNode("JobGUID");
            if (tmp == null)
            {
                XmlElement xe;
                xe = xd.CreateElement("JobGUID");
                xe.InnerText = Guid.Empty.ToString();
                tmp = xd.DocumentElement.AppendChild(xe);
            }
            //TemplateGUID
            tmp = xd.DocumentElement.SelectSingleNode("TemplateGUID");
            if (tmp == null)
            {
                XmlElement xe;
                xe = xd.CreateElement("TemplateGUID");
                // A fresh GUID is made only when the element is missing, so a template keeps the
                // same GUID across later loads and saves.
                xe.InnerText = Guid.NewGuid().ToString();
                tmp = xd.DocumentElement.AppendChild(xe);
            }
            //TemplateName
            tmp = xd.DocumentElement.SelectSingleNode("TemplateName");
            if (tmp == null)
            {
                XmlElement xe;
                xe = xd.CreateElement("TemplateName");
                // Strips the extension from the file name: "Survey.xml" has length 10 and an
                // extension of length 4, giving Substring(0, 6), which is "Survey".
                xe.InnerText = fi.Name.Substring(0, fi.Name.Length-fi.Extension.Length);
                tmp = xd.DocumentElement.AppendChild(xe);
            }
            //DateCreated
            tmp = xd.DocumentElement.SelectSingleNode("DateCreated");
            if (tmp == null)
            {
                XmlElement xe;
                xe = xd.CreateElement("DateCreated");
                xe.InnerText = "";
                tmp = xd.DocumentElement.AppendChild(xe);
            }
            //DateLastModified
            tmp = xd.DocumentElement.SelectSingleNode("DateLastModified");
            if (tmp == null)
            {
                XmlElement xe;
                xe = xd.CreateElement("DateLastModified");
                xe.InnerText = "";
                tmp = xd.DocumentElement.AppendChild(xe);
            }

            // Headers are appended after any existing Question elements, which does not disturb
            // moves, since those look only at Question siblings.
            this.PopulatePanels();
            this.Text = this.Text + " - " + fi.Name;
            this.WindowState = FormWindowState.Maximized;



        }
        /// <summary>
        /// Clicking the empty part of the question pane clears the selection and disables the
        /// configurator.
        /// </summary>
        private void Panel1_Click(object sender, EventArgs e)
        {
            if (CurrentlyClickedQC != null)
            {
                this.questionConfiguratorUC1.Enabled = false;
                this.CurrentlyClickedQC.UnclickMe();
                CurrentlyClickedQC = null;
            }
        }
        private void TemplateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool DoPrompt = false;
            // The cast assumes every control in the table panel is a QuestionClass; any other
            // control placed there would make this loop, and the others like it, throw.
            foreach (QuestionClass qc in this.tableLayoutPanel1.Controls)
            {
                if (qc.HasChanges)
                {
                    DoPrompt = true;
                    break;
                }
            }
            if(DoPrompt || HasChanges)
            {
                DialogResult dr = MessageBox.Show("Changes found, do you want to save changes?","Save Changes",MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
                // Yes saves and lets the close proceed, No closes without saving, and Cancel keeps
                // the form open.
                switch (dr)
                {
                    case DialogResult.Yes:
                        saveTSB_Click(this, EventArgs.Empty);
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }
        private void PopulatePanels()
        {
            // One QuestionClass is made per Question element in document order, so panel index n
            // is the n-th Question element, which the move handlers rely on.
            XmlNodeList xnl = xd.DocumentElement.SelectNodes("Question");

            if (xnl.Count > 0)
            {

                for (int d = 0; d < xnl.Count; d++)
                {
                    XmlNode xn = xnl[d];

                    QuestionXML qXML = new QuestionXML(ref xn);
                    QuestionClass qc = new QuestionClass(ref qXML, true,false,ref this.tableLayoutPanel1);
                    qc.Margin = new Padding(0);
                    this.tableLayoutPanel1.Controls.Add(qc);
                    qc.Width = this.tableLayoutPanel1.Width;
                    qc.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                    
                    qc.Click += new EventHandler(qc_Click);
                }
            }
        }
        /// <summary>
        /// Sets up a question control the same way as the loop in PopulatePanels; the two must stay
        /// alike so that added and loaded questions behave the same.
        /// </summary>
        private QuestionClass AddQuestionToTablePanel(QuestionXML qXML)
        {
            QuestionClass qc = new QuestionClass(ref qXML, true, false, ref this.tableLayoutPanel1);
            qc.Margin = new Padding(0);
            this.tableLayoutPanel1.Controls.Add(qc);
            qc.Width = this.tableLayoutPanel1.Width;
            qc.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);

            qc.Click += new EventHandler(qc_Click);
            return qc;
        }

        private void CloseTSB_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        private void qc_Click(object sender, EventArgs e)
        {
            // Clicking the already selected question does not unclick it; it only reloads the
            // configurator.
            if (CurrentlyClickedQC != null && CurrentlyClickedQC != sender)
            {
                CurrentlyClickedQC.UnclickMe();
            }
            CurrentlyClickedQC = (QuestionClass)sender;
            QuestionXML qxml = CurrentlyClickedQC.qXML;
            this.questionConfiguratorUC1.SetInitialValues(ref qxml, GetPossibleDependancyQuestions());
        }

        /// <summary>
        /// Lists every drop-down question other than the selected one, with its combo entries as
        /// answers, or an empty answer array when it has none. For example, with three drop-downs
        /// and one of them selected, two entries come back.
        /// </summary>
        private DependancyEntry[] GetPossibleDependancyQuestions()
        {
            ArrayList al = new ArrayList();
            
            foreach (QuestionClass qc in this.tableLayoutPanel1.Controls)
            {
                if (qc != CurrentlyClickedQC && qc.qXML.InputControlType == "Drop Down List")
                {
                    QuestionXML qXML = qc.qXML;
                    Answer[] answers = new Answer[0];
                    if (qXML.ComboEntries != null)
                    {
                        answers = new Answer[qXML.ComboEntries.Length];
                        for (int d = 0; d < qXML.ComboEntries.Length; d++)
                        {
                            answers[d] = new Answer(qXML.ComboEntries[d]);
                        }
                    }
                    DependancyEntry dq = new DependancyEntry(qXML.QuestionText, answers, qXML.QuestionGUID);
                    
                    al.Add(dq);
                }
            }

            DependancyEntry[] de = new DependancyEntry[al.Count];
            al.CopyTo(de);
            return de;
        }

        

        private void AddQuestionTSB_Click(object sender, EventArgs e)
        {
            if (CurrentlyClickedQC != null)
            {
                CurrentlyClickedQC.UnclickMe();
                CurrentlyClickedQC = null;
            }
            // The new element is appended at the document end and its control at the panel end, so
            // both orders stay in step; it is then selected as if it had been clicked.
            QuestionXML qXML = new QuestionXML(this.xd);
            this.xd.DocumentElement.AppendChild(qXML.xmlElem);
            QuestionClass qc1 = this.AddQuestionToTablePanel(qXML);
            qc1.ClickMe();
            this.qc_Click(qc1, EventArgs.Empty);
            HasChanges = true;
        }

        private void RemoveQuestionTSB_Click(object sender, EventArgs e)
        {
            if (CurrentlyClickedQC == null)
                return;
            // The prompt defaults to No. The element and the control are both removed so that the
            // two orders stay matched.
            if (MessageBox.Show("Are you sure you want to delete the selected question?", "Delete Question?", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.xd.DocumentElement.RemoveChild(CurrentlyClickedQC.qXML.xmlElem);
                this.tableLayoutPanel1.Controls.Remove(CurrentlyClickedQC);
                this.CurrentlyClickedQC = null;
                this.questionConfiguratorUC1.Enabled = false;
                HasChanges = true;
            }
        }

        private void MoveUpTSB_Click(object sender, EventArgs e)
        {
            if (CurrentlyClickedQC != null)
            {
                // Bounds are checked on the panel index. The XML move swaps the element with the
                // nearest Question before it, past any header nodes, so both orders still match.
                int currentPosition = this.tableLayoutPanel1.Controls.IndexOf(CurrentlyClickedQC);

                if (currentPosition > 0)
                {
                    // Example: with Questions A, B, C and C selected at index 2, previousSib is B,
                    // so C is reinserted before it, giving A, C, B, and the control moves to index
                    // 1.
                    XmlNode previousSib = CurrentlyClickedQC.qXML.xmlElem.SelectSingleNode("preceding-sibling::Question[1]");
                    xd.DocumentElement.RemoveChild(CurrentlyClickedQC.qXML.xmlElem);
                    xd.DocumentElement.InsertBefore(CurrentlyClickedQC.qXML.xmlElem, previousSib);

                    this.tableLayoutPanel1.Controls.SetChildIndex(CurrentlyClickedQC, currentPosition - 1);
                    HasChanges = true;
                }
            }
        }

        private void MoveDownTSB_Click(object sender, EventArgs e)
        {
            if (CurrentlyClickedQC != null)
            {
                int currentPosition = this.tableLayoutPanel1.Controls.IndexOf(CurrentlyClickedQC);

                if (currentPosition < this.tableLayoutPanel1.Controls.Count - 1)
                {
                    // Example: with A, B, C and A selected at index 0, nextSib is B, so A goes
                    // after it, giving B, A, C, and the control moves to index 1.
                    XmlNode nextSib = CurrentlyClickedQC.qXML.xmlElem.SelectSingleNode("following-sibling::Question[1]");
                    xd.DocumentElement.RemoveChild(CurrentlyClickedQC.qXML.xmlElem);
                    // After the remove, inserting after the next Question swaps the two questions.
                    xd.DocumentElement.InsertAfter(CurrentlyClickedQC.qXML.xmlElem, nextSib);
                    
                    this.tableLayoutPanel1.Controls.SetChildIndex(CurrentlyClickedQC, currentPosition + 1);
                    HasChanges = true;
                }
            }
        }

        private void saveTSB_Click(object sender, EventArgs e)
        {
            // Responses are cleared in the in-memory document before writing, so a saved template
            // carries no answers. This also clears them from the open form. The comment goes
            // first: clearing it rebuilds the control, which fills in a default answer again.
            foreach (QuestionClass qc in this.tableLayoutPanel1.Controls)
            {
                qc.qXML.UserComment = "";
                qc.qXML.UserResponse = "";
                qc.qXML.ValidatorIsValid = false;
            }
            // FileMode.Truncate needs the file to exist and empties it. The plain XML is written
            // and the stream closed, and only then is the path passed to CompressFile.
            FileStream fs = new FileStream(m_fi.FullName, FileMode.Truncate, FileAccess.Write, FileShare.ReadWrite);
            this.xd.Save(fs);
            fs.Close();
            Compression.CompressFile(m_fi.FullName);
            // Flags are reset after the write so that a later close does not prompt again for what
            // was just saved.
            foreach (QuestionClass qc in this.tableLayoutPanel1.Controls)
            {
                qc.HasChanges = false;
            }
            HasChanges = false;
            MessageBox.Show("Template Saved", "Saved", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.saveTSB = new System.Windows.Forms.ToolStripButton();
            this.CloseTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AddQuestionTSB = new System.Windows.Forms.ToolStripButton();
            this.RemoveQuestionTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MoveUpTSB = new System.Windows.Forms.ToolStripButton();
            this.MoveDownTSB = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.questionConfiguratorUC1 = new DataGatherer.QuestionConfiguratorUC();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveTSB,
            this.CloseTSB,
            this.toolStripSeparator1,
            this.AddQuestionTSB,
            this.RemoveQuestionTSB,
            this.toolStripSeparator2,
            this.MoveUpTSB,
            this.MoveDownTSB});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(796, 36);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // saveTSB
            // 
            this.saveTSB.Image = ((System.Drawing.Image)(resources.GetObject("saveTSB.Image")));
            this.saveTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveTSB.Name = "saveTSB";
            this.saveTSB.Size = new System.Drawing.Size(35, 33);
            this.saveTSB.Text = "Save";
            this.saveTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.saveTSB.ToolTipText = "Save";
            this.saveTSB.Click += new System.EventHandler(this.saveTSB_Click);
            // 
            // CloseTSB
            // 
            this.CloseTSB.Image = ((System.Drawing.Image)(resources.GetObject("CloseTSB.Image")));
            this.CloseTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CloseTSB.Name = "CloseTSB";
            this.CloseTSB.Size = new System.Drawing.Size(37, 33);
            this.CloseTSB.Text = "Close";
            this.CloseTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CloseTSB.ToolTipText = "Close";
            this.CloseTSB.Click += new System.EventHandler(this.CloseTSB_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // AddQuestionTSB
            // 
            this.AddQuestionTSB.Image = ((System.Drawing.Image)(resources.GetObject("AddQuestionTSB.Image")));
            this.AddQuestionTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddQuestionTSB.Name = "AddQuestionTSB";
            this.AddQuestionTSB.Size = new System.Drawing.Size(100, 33);
            this.AddQuestionTSB.Text = "Add New Question";
            this.AddQuestionTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddQuestionTSB.ToolTipText = "Add New Question";
            this.AddQuestionTSB.Click += new System.EventHandler(this.AddQuestionTSB_Click);
            // 
            // RemoveQuestionTSB
            // 
            this.RemoveQuestionTSB.Image = ((System.Drawing.Image)(resources.GetObject("RemoveQuestionTSB.Image")));
            this.RemoveQuestionTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RemoveQuestionTSB.Name = "RemoveQuestionTSB";
            this.RemoveQuestionTSB.Size = new System.Drawing.Size(96, 33);
            this.RemoveQuestionTSB.Text = "Remove Question";
            this.RemoveQuestionTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.RemoveQuestionTSB.ToolTipText = "Remove Selected Question Element";
            this.RemoveQuestionTSB.Click += new System.EventHandler(this.RemoveQuestionTSB_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 36);
            // 
            // MoveUpTSB
            // 
            this.MoveUpTSB.Image = ((System.Drawing.Image)(resources.GetObject("MoveUpTSB.Image")));
            this.MoveUpTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MoveUpTSB.Name = "MoveUpTSB";
            this.MoveUpTSB.Size = new System.Drawing.Size(53, 33);
            this.MoveUpTSB.Text = "Move Up";
            this.MoveUpTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.MoveUpTSB.ToolTipText = "Move Up";
            this.MoveUpTSB.Click += new System.EventHandler(this.MoveUpTSB_Click);
            // 
            // MoveDownTSB
            // 
            this.MoveDownTSB.Image = ((System.Drawing.Image)(resources.GetObject("MoveDownTSB.Image")));
            this.MoveDownTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MoveDownTSB.Name = "MoveDownTSB";
            this.MoveDownTSB.Size = new System.Drawing.Size(67, 33);
            this.MoveDownTSB.Text = "Move Down";
            this.MoveDownTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.MoveDownTSB.ToolTipText = "Move Down";
            this.MoveDownTSB.Click += new System.EventHandler(this.MoveDownTSB_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(340, 2);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 36);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel2.Controls.Add(this.questionConfiguratorUC1);
            this.splitContainer1.Size = new System.Drawing.Size(796, 461);
            this.splitContainer1.SplitterDistance = 344;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 2;
            // 
            // questionConfiguratorUC1
            // 
            this.questionConfiguratorUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.questionConfiguratorUC1.Enabled = false;
            this.questionConfiguratorUC1.Location = new System.Drawing.Point(0, 0);
            this.questionConfiguratorUC1.Name = "questionConfiguratorUC1";
            this.questionConfiguratorUC1.Size = new System.Drawing.Size(446, 457);
            this.questionConfiguratorUC1.TabIndex = 0;
            // 
            // TemplateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(796, 497);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TemplateForm";
            this.Text = "Edit/Create Template";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}

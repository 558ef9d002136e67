/*
 * Shows one question's settings in editable fields and writes each change into the QuestionXML
 * held in m_qXML. SetInitialValues must run first. It stores the question and the other questions
 * it may depend on, fills every field while m_Loading holds the change handlers back, builds the
 * dependency tree and enables the control. After that, each handler copies its field's value into
 * the matching QuestionXML property. The tree's nodes carry the DependancyEntry and Answer objects
 * themselves in their Tag, so ticking a node flips flags on those objects, and the ticked entries
 * are then stored as the question's dependency list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DataGatherer
{
    /// <summary>
    /// The template editor's settings panel for the selected question. Every edit goes straight
    /// through the QuestionXML setters, which rewrite the question's XML and raise PropertyChanged,
    /// so the question's panel redraws and counts as changed.
    /// </summary>
    public class QuestionConfiguratorUC : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label QuestionTextLbl;
        internal System.Windows.Forms.TextBox QuestionTextTB;
        private System.Windows.Forms.Label FontLbl;
        internal System.Windows.Forms.Button FontBtn;
        private System.Windows.Forms.Label FontNameLbl;
        private System.Windows.Forms.Label ColoursLbl;
        internal System.Windows.Forms.Button ForeColourBtn;
        internal System.Windows.Forms.Button BackColourBtn;
        internal System.Windows.Forms.CheckBox ShowInfoButtonCB;
        internal System.Windows.Forms.CheckBox ShowCommentButtonCB;
        private System.Windows.Forms.Label InfoTextLbl;
        internal System.Windows.Forms.TextBox InfoTextTB;
        private System.Windows.Forms.Label InputControlTypeLbl;
        internal System.Windows.Forms.ComboBox InputControlTypeCmB;
        private System.Windows.Forms.Label PercentageWidthLbl;
        internal System.Windows.Forms.NumericUpDown PercentageWidthNUD;
        private System.Windows.Forms.Label AllowLbl;
        internal System.Windows.Forms.CheckBox AllowNumberCB;
        internal System.Windows.Forms.CheckBox AllowDecimalPointCB;
        internal System.Windows.Forms.CheckBox AllowLetterCB;
        internal System.Windows.Forms.CheckBox AllowSymbolCB;
        internal System.Windows.Forms.CheckBox ForceMaxLengthCB;
        private System.Windows.Forms.Label MaxCharactersLbl;
        internal System.Windows.Forms.NumericUpDown MaxCharactersNUD;
        private System.Windows.Forms.Label NumberOfLinesLbl;
        internal System.Windows.Forms.NumericUpDown NumberOfLinesNUD;
        private System.Windows.Forms.Label ComboEntriesLbl;
        internal System.Windows.Forms.TextBox ComboEntriesTB;
        private System.Windows.Forms.Label DefaultComboEntryLbl;
        internal System.Windows.Forms.ComboBox DefaultComboEntryCmB;
        internal System.Windows.Forms.CheckBox InitialCheckStateCB;
        private System.Windows.Forms.Label DependanciesLbl;
        internal System.Windows.Forms.TreeView DependanciesTV;

        /// <summary>
        /// The question being edited. It is null until SetInitialValues runs, and every handler
        /// relies on that call having come first.
        /// </summary>
        private QuestionXML m_qXML;
        /// <summary>
        /// The same objects are placed in the tree nodes' Tag properties, so flag changes made in
        /// AfterCheck show up when this array is scanned.
        /// </summary>
        private DependancyEntry[] m_PossibleDependancies;
        // Set while the fields are loaded, so that loading is not taken for an edit.
        private bool m_Loading;

        public QuestionConfiguratorUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the question into the fields and enables the control. PossibleDependancies are the
        /// other drop-down questions; the question's stored dependencies are ticked among them,
        /// matched by QuestionGUID and their answers by AnswerStr.
        /// </summary>
        public void SetInitialValues(ref QuestionXML qXML, DependancyEntry[] PossibleDependancies)
        {
            // Raised before any field is set, because assigning Text, Checked, Value or
            // SelectedItem fires the same change events that an edit would.
            m_Loading = true;
            m_qXML = qXML;
            m_PossibleDependancies = PossibleDependancies;

            QuestionTextTB.Text = qXML.QuestionText;
            ShowFont(qXML.QuestionTextFont);
            ForeColourBtn.ForeColor = qXML.QuestionTextForeColour;
            BackColourBtn.BackColor = qXML.QuestionTextBackColour;
            ShowInfoButtonCB.Checked = qXML.ShowInfoButton;
            InfoTextTB.Text = qXML.InfoText;
            ShowCommentButtonCB.Checked = qXML.ShowCommentButton;
            InputControlTypeCmB.SelectedItem = qXML.InputControlType;
            // A clamped value is not written back to the question, since m_Loading keeps
            // ValueChanged from storing it.
            ShowNumber(PercentageWidthNUD, qXML.PercentageWidthOfControl);
            AllowNumberCB.Checked = qXML.AllowNumber;
            AllowDecimalPointCB.Checked = qXML.AllowDecimalPoint;
            AllowLetterCB.Checked = qXML.AllowLetter;
            AllowSymbolCB.Checked = qXML.AllowSymbol;
            ForceMaxLengthCB.Checked = qXML.ForceMaxLength;
            ShowNumber(MaxCharactersNUD, qXML.MaximumAllowableInputCharacters);
            ShowNumber(NumberOfLinesNUD, qXML.NumberOfLinesAvailableToTypeInto);
            // A question with no entries may hold null here, and Lines then gets an empty array.
            ComboEntriesTB.Lines = (qXML.ComboEntries == null) ? new string[0] : qXML.ComboEntries;
            // The choices are filled before the default's text is set, so a stored default that is
            // one of the entries appears among them.
            FillDefaultComboEntries();
            DefaultComboEntryCmB.Text = qXML.DefaultComboEntry;
            InitialCheckStateCB.Checked = qXML.InitialCheckState;

            // Clearing first keeps the nodes of a previously loaded question out of the tree.
            DependanciesTV.Nodes.Clear();
            foreach (DependancyEntry de in PossibleDependancies)
            {
                // Marking runs before the nodes are built so their Checked states come from the
                // flags it sets. Setting Checked while loading fires AfterCheck, which returns at
                // once.
                MarkStoredDependancy(de, qXML.DependancyEntries);
                TreeNode QuestionNode = DependanciesTV.Nodes.Add(de.QuestionText);
                QuestionNode.Tag = de;
                QuestionNode.Checked = de.IsDependancy;
                foreach (Answer a in de.PossibleAnswers)
                {
                    TreeNode AnswerNode = QuestionNode.Nodes.Add(a.AnswerStr);
                    AnswerNode.Tag = a;
                    AnswerNode.Checked = a.IsSelected;
                }
            }
            DependanciesTV.ExpandAll();

            this.Enabled = true;
            m_Loading = false;
        }

        /// <summary>
        /// Ticks the entry and its answers if the question has them stored. Stored entries are
        /// matched by QuestionGUID and answers by AnswerStr. They come from ParseXML, with only the
        /// stored answers, or from an earlier edit here, with every answer; so only a stored answer
        /// with IsSelected set counts.
        /// </summary>
        private static void MarkStoredDependancy(DependancyEntry de, DependancyEntry[] StoredEntries)
        {
            // With nothing stored, every entry keeps the flags it came in with; this method only
            // ever sets flags and never clears them.
            if (StoredEntries == null) return;
            foreach (DependancyEntry stored in StoredEntries)
            {
                if (stored.QuestionGUID != de.QuestionGUID) continue;
                de.IsDependancy = true;
                foreach (Answer a in de.PossibleAnswers)
                {
                    foreach (Answer storedAnswer in stored.PossibleAnswers)
                    {
                        // Matching uses exact, case-sensitive string equality. For a stored entry
                        // holding Yes as selected and No as not selected, only the possible answer
                        // Yes gets ticked.
                        if (storedAnswer.IsSelected && storedAnswer.AnswerStr == a.AnswerStr) a.IsSelected = true;
                    }
                }
            }
        }

        private void ShowFont(Font font)
        {
            // Shows the font's name, a comma and its size in points, for example 9.75.
            // SizeInPoints is used whatever unit the font was created in.
            FontNameLbl.Text = font.Name + ", " + font.SizeInPoints.ToString();
        }

        /// <summary>
        /// Shows a stored number, held within the field's range.
        /// </summary>
        private static void ShowNumber(NumericUpDown field, int value)
        {
            // For example, a stored width of 150 shows as 100, the width field's default maximum,
            // and a stored 0 lines shows as 1, since that field's minimum is 1.
            field.Value = Math.Max(field.Minimum, Math.Min(field.Maximum, value));
        }

        /// <summary>
        /// Rebuilt from m_qXML rather than from the text box, so the choices match what the
        /// question actually holds.
        /// </summary>
        private void FillDefaultComboEntries()
        {
            DefaultComboEntryCmB.Items.Clear();
            // The stored entries, which leave out blank lines.
            if (m_qXML.ComboEntries != null) DefaultComboEntryCmB.Items.AddRange(m_qXML.ComboEntries);
        }

        private void QuestionTextTB_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so each typed character rewrites the question's XML.
            if (!m_Loading) m_qXML.QuestionText = QuestionTextTB.Text;
        }

        private void FontBtn_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current font. Cancel leaves both the question and the label
            // unchanged.
            FontDialog dialog = new FontDialog();
            dialog.Font = m_qXML.QuestionTextFont;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // No m_Loading check is needed here, because this value only changes through the
                // dialog and never while loading.
                m_qXML.QuestionTextFont = dialog.Font;
                ShowFont(dialog.Font);
            }
        }

        private void ForeColourBtn_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.Color = m_qXML.QuestionTextForeColour;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                m_qXML.QuestionTextForeColour = dialog.Color;
                // The button's own text colour previews the chosen colour; the back-colour button
                // below does the same with its background.
                ForeColourBtn.ForeColor = dialog.Color;
            }
        }

        private void BackColourBtn_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.Color = m_qXML.QuestionTextBackColour;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                m_qXML.QuestionTextBackColour = dialog.Color;
                BackColourBtn.BackColor = dialog.Color;
            }
        }

        private void ShowInfoButtonCB_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_Loading) m_qXML.ShowInfoButton = ShowInfoButtonCB.Checked;
        }

        private void ShowCommentButtonCB_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_Loading) m_qXML.ShowCommentButton = ShowCommentButtonCB.Checked;
        }

        private void InfoTextTB_TextChanged(object sender, EventArgs e)
        {
            if (!m_Loading) m_qXML.InfoText = InfoTextTB.Text;
        }

        private void InputControlTypeCmB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The question's panel clears its answer and rebuilds its control for the new type.
            if (!m_Loading) m_qXML.InputControlType = InputControlTypeCmB.SelectedItem.ToString();
        }

        private void PercentageWidthNUD_ValueChanged(object sender, EventArgs e)
        {
            // NumericUpDown values are decimal, and the int cast drops any fraction; these fields
            // show no decimal places.
            if (!m_Loading) m_qXML.PercentageWidthOfControl = (int)PercentageWidthNUD.Value;
        }

        private void AllowNumberCB_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_Loading) m_qXML.AllowNumber = AllowNumberCB.Checked;
        }

        private void AllowDecimalPointCB_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_Loading) m_qXML.AllowDecimalPoint = AllowDecimalPointCB.Checked;
        }

        private void AllowLetterCB_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_Loading) m_qXML.AllowLetter = AllowLetterCB.Checked;
        }

        private void AllowSymbolCB_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_Loading) m_qXML.AllowSymbol = AllowSymbolCB.Checked;
        }

        private void ForceMaxLengthCB_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_Loading) m_qXML.ForceMaxLength = ForceMaxLengthCB.Checked;
        }

        private void MaxCharactersNUD_ValueChanged(object sender, EventArgs e)
        {
            if (!m_Loading) m_qXML.MaximumAllowableInputCharacters = (int)MaxCharactersNUD.Value;
        }

        private void NumberOfLinesNUD_ValueChanged(object sender, EventArgs e)
        {
            if (!m_Loading) m_qXML.NumberOfLinesAvailableToTypeInto = (int)NumberOfLinesNUD.Value;
        }

        private void ComboEntriesTB_TextChanged(object sender, EventArgs e)
        {
            // Blank lines are dropped, so an empty box stores an empty array rather than null.
            // Lines are kept untrimmed, so text typed with a leading space is stored with it. For
            // example, lines A, blank and B store two entries, A and B.
            if (m_Loading) return;
            // Blank lines are not entries.
            ArrayList al = new ArrayList();
            foreach (string line in ComboEntriesTB.Lines)
            {
                if (line.Trim().Length > 0) al.Add(line);
            }
            m_qXML.ComboEntries = (string[])al.ToArray(typeof(string));
            // The choices follow the edit at once.
            FillDefaultComboEntries();
        }

        private void DefaultComboEntryCmB_TextChanged(object sender, EventArgs e)
        {
            // Fires both when a default is typed and when one is picked from the list.
            if (!m_Loading) m_qXML.DefaultComboEntry = DefaultComboEntryCmB.Text;
        }

        private void InitialCheckStateCB_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_Loading) m_qXML.InitialCheckState = InitialCheckStateCB.Checked;
        }

        /// <summary>
        /// A ticked question is one this question depends on, and its ticked answers are the ones
        /// that make this question show. Ticking an answer ticks its question too.
        /// </summary>
        private void DependanciesTV_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (m_Loading) return;
            // Answer nodes are the children, and question nodes hold a DependancyEntry. Unticking
            // a question leaves its answers' flags as they are; only IsDependancy decides whether
            // the entry is stored.
            if (e.Node.Tag is Answer)
            {
                ((Answer)e.Node.Tag).IsSelected = e.Node.Checked;
                // For example, ticking an answer under an unticked question stores the answer's
                // flag and then ticks the parent. The parent's AfterCheck sets IsDependancy and
                // rebuilds the list, so this call returns rather than doing that twice.
                if (e.Node.Checked && !e.Node.Parent.Checked)
                {
                    // Raises AfterCheck for the question, which stores the entries.
                    e.Node.Parent.Checked = true;
                    return;
                }
            }
            else
            {
                ((DependancyEntry)e.Node.Tag).IsDependancy = e.Node.Checked;
            }
            // Rebuilt from the whole array on every tick, in array order. A ticked question is
            // stored even when none of its answers is ticked.
            ArrayList al = new ArrayList();
            foreach (DependancyEntry de in m_PossibleDependancies)
            {
                if (de.IsDependancy) al.Add(de);
            }
            // Assigning goes through the QuestionXML setter, so unticking the last question stores
            // an empty array.
            m_qXML.DependancyEntries = (DependancyEntry[])al.ToArray(typeof(DependancyEntry));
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
            this.QuestionTextLbl = new System.Windows.Forms.Label();
            this.QuestionTextTB = new System.Windows.Forms.TextBox();
            this.FontLbl = new System.Windows.Forms.Label();
            this.FontBtn = new System.Windows.Forms.Button();
            this.FontNameLbl = new System.Windows.Forms.Label();
            this.ColoursLbl = new System.Windows.Forms.Label();
            this.ForeColourBtn = new System.Windows.Forms.Button();
            this.BackColourBtn = new System.Windows.Forms.Button();
            this.ShowInfoButtonCB = new System.Windows.Forms.CheckBox();
            this.ShowCommentButtonCB = new System.Windows.Forms.CheckBox();
            this.InfoTextLbl = new System.Windows.Forms.Label();
            this.InfoTextTB = new System.Windows.Forms.TextBox();
            this.InputControlTypeLbl = new System.Windows.Forms.Label();
            this.InputControlTypeCmB = new System.Windows.Forms.ComboBox();
            this.PercentageWidthLbl = new System.Windows.Forms.Label();
            this.PercentageWidthNUD = new System.Windows.Forms.NumericUpDown();
            this.AllowLbl = new System.Windows.Forms.Label();
            this.AllowNumberCB = new System.Windows.Forms.CheckBox();
            this.AllowDecimalPointCB = new System.Windows.Forms.CheckBox();
            this.AllowLetterCB = new System.Windows.Forms.CheckBox();
            this.AllowSymbolCB = new System.Windows.Forms.CheckBox();
            this.ForceMaxLengthCB = new System.Windows.Forms.CheckBox();
            this.MaxCharactersLbl = new System.Windows.Forms.Label();
            this.MaxCharactersNUD = new System.Windows.Forms.NumericUpDown();
            this.NumberOfLinesLbl = new System.Windows.Forms.Label();
            this.NumberOfLinesNUD = new System.Windows.Forms.NumericUpDown();
            this.ComboEntriesLbl = new System.Windows.Forms.Label();
            this.ComboEntriesTB = new System.Windows.Forms.TextBox();
            this.DefaultComboEntryLbl = new System.Windows.Forms.Label();
            this.DefaultComboEntryCmB = new System.Windows.Forms.ComboBox();
            this.InitialCheckStateCB = new System.Windows.Forms.CheckBox();
            this.DependanciesLbl = new System.Windows.Forms.Label();
            this.DependanciesTV = new System.Windows.Forms.TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.PercentageWidthNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxCharactersNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOfLinesNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // QuestionTextLbl
            // 
            this.QuestionTextLbl.Location = new System.Drawing.Point(3, 6);
            this.QuestionTextLbl.Name = "QuestionTextLbl";
            this.QuestionTextLbl.Size = new System.Drawing.Size(130, 13);
            this.QuestionTextLbl.TabIndex = 0;
            this.QuestionTextLbl.Text = "Question Text";
            // 
            // QuestionTextTB
            // 
            this.QuestionTextTB.Multiline = true;
            this.QuestionTextTB.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.QuestionTextTB.Location = new System.Drawing.Point(140, 3);
            this.QuestionTextTB.Name = "QuestionTextTB";
            this.QuestionTextTB.Size = new System.Drawing.Size(280, 46);
            this.QuestionTextTB.TabIndex = 1;
            this.QuestionTextTB.TextChanged += new System.EventHandler(this.QuestionTextTB_TextChanged);
            // 
            // FontLbl
            // 
            this.FontLbl.Location = new System.Drawing.Point(3, 58);
            this.FontLbl.Name = "FontLbl";
            this.FontLbl.Size = new System.Drawing.Size(130, 13);
            this.FontLbl.TabIndex = 2;
            this.FontLbl.Text = "Font";
            // 
            // FontBtn
            // 
            this.FontBtn.UseVisualStyleBackColor = true;
            this.FontBtn.Location = new System.Drawing.Point(140, 53);
            this.FontBtn.Name = "FontBtn";
            this.FontBtn.Size = new System.Drawing.Size(75, 23);
            this.FontBtn.TabIndex = 3;
            this.FontBtn.Text = "Font...";
            this.FontBtn.Click += new System.EventHandler(this.FontBtn_Click);
            // 
            // FontNameLbl
            // 
            this.FontNameLbl.AutoEllipsis = true;
            this.FontNameLbl.Location = new System.Drawing.Point(221, 58);
            this.FontNameLbl.Name = "FontNameLbl";
            this.FontNameLbl.Size = new System.Drawing.Size(199, 13);
            this.FontNameLbl.TabIndex = 4;
            this.FontNameLbl.Text = "";
            // 
            // ColoursLbl
            // 
            this.ColoursLbl.Location = new System.Drawing.Point(3, 87);
            this.ColoursLbl.Name = "ColoursLbl";
            this.ColoursLbl.Size = new System.Drawing.Size(130, 13);
            this.ColoursLbl.TabIndex = 5;
            this.ColoursLbl.Text = "Colours";
            // 
            // ForeColourBtn
            // 
            this.ForeColourBtn.Location = new System.Drawing.Point(140, 82);
            this.ForeColourBtn.Name = "ForeColourBtn";
            this.ForeColourBtn.Size = new System.Drawing.Size(90, 23);
            this.ForeColourBtn.TabIndex = 6;
            this.ForeColourBtn.Text = "Text Colour";
            this.ForeColourBtn.Click += new System.EventHandler(this.ForeColourBtn_Click);
            // 
            // BackColourBtn
            // 
            this.BackColourBtn.Location = new System.Drawing.Point(236, 82);
            this.BackColourBtn.Name = "BackColourBtn";
            this.BackColourBtn.Size = new System.Drawing.Size(90, 23);
            this.BackColourBtn.TabIndex = 7;
            this.BackColourBtn.Text = "Back Colour";
            this.BackColourBtn.Click += new System.EventHandler(this.BackColourBtn_Click);
            // 
            // ShowInfoButtonCB
            // 
            this.ShowInfoButtonCB.UseVisualStyleBackColor = true;
            this.ShowInfoButtonCB.Location = new System.Drawing.Point(140, 111);
            this.ShowInfoButtonCB.Name = "ShowInfoButtonCB";
            this.ShowInfoButtonCB.Size = new System.Drawing.Size(140, 17);
            this.ShowInfoButtonCB.TabIndex = 8;
            this.ShowInfoButtonCB.Text = "Show Info Button";
            this.ShowInfoButtonCB.CheckedChanged += new System.EventHandler(this.ShowInfoButtonCB_CheckedChanged);
            // 
            // ShowCommentButtonCB
            // 
            this.ShowCommentButtonCB.UseVisualStyleBackColor = true;
            this.ShowCommentButtonCB.Location = new System.Drawing.Point(286, 111);
            this.ShowCommentButtonCB.Name = "ShowCommentButtonCB";
            this.ShowCommentButtonCB.Size = new System.Drawing.Size(140, 17);
            this.ShowCommentButtonCB.TabIndex = 9;
            this.ShowCommentButtonCB.Text = "Show Comment Button";
            this.ShowCommentButtonCB.CheckedChanged += new System.EventHandler(this.ShowCommentButtonCB_CheckedChanged);
            // 
            // InfoTextLbl
            // 
            this.InfoTextLbl.Location = new System.Drawing.Point(3, 137);
            this.InfoTextLbl.Name = "InfoTextLbl";
            this.InfoTextLbl.Size = new System.Drawing.Size(130, 13);
            this.InfoTextLbl.TabIndex = 10;
            this.InfoTextLbl.Text = "Info Text";
            // 
            // InfoTextTB
            // 
            this.InfoTextTB.Multiline = true;
            this.InfoTextTB.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.InfoTextTB.Location = new System.Drawing.Point(140, 134);
            this.InfoTextTB.Name = "InfoTextTB";
            this.InfoTextTB.Size = new System.Drawing.Size(280, 46);
            this.InfoTextTB.TabIndex = 11;
            this.InfoTextTB.TextChanged += new System.EventHandler(this.InfoTextTB_TextChanged);
            // 
            // InputControlTypeLbl
            // 
            this.InputControlTypeLbl.Location = new System.Drawing.Point(3, 189);
            this.InputControlTypeLbl.Name = "InputControlTypeLbl";
            this.InputControlTypeLbl.Size = new System.Drawing.Size(130, 13);
            this.InputControlTypeLbl.TabIndex = 12;
            this.InputControlTypeLbl.Text = "Input Type";
            // 
            // InputControlTypeCmB
            // 
            this.InputControlTypeCmB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InputControlTypeCmB.Items.AddRange(new object[] {
            "N/A",
            "Free Text",
            "Drop Down List",
            "Validator",
            "Checkbox",
            "Date",
            "Get GPS Button",
            "Get Picture Button",
            "Get Signature Button"});
            this.InputControlTypeCmB.Location = new System.Drawing.Point(140, 186);
            this.InputControlTypeCmB.Name = "InputControlTypeCmB";
            this.InputControlTypeCmB.Size = new System.Drawing.Size(186, 21);
            this.InputControlTypeCmB.TabIndex = 13;
            this.InputControlTypeCmB.SelectedIndexChanged += new System.EventHandler(this.InputControlTypeCmB_SelectedIndexChanged);
            // 
            // PercentageWidthLbl
            // 
            this.PercentageWidthLbl.Location = new System.Drawing.Point(3, 215);
            this.PercentageWidthLbl.Name = "PercentageWidthLbl";
            this.PercentageWidthLbl.Size = new System.Drawing.Size(130, 13);
            this.PercentageWidthLbl.TabIndex = 14;
            this.PercentageWidthLbl.Text = "Control Width (%)";
            // 
            // PercentageWidthNUD
            // 
            this.PercentageWidthNUD.Location = new System.Drawing.Point(140, 213);
            this.PercentageWidthNUD.Name = "PercentageWidthNUD";
            this.PercentageWidthNUD.Size = new System.Drawing.Size(60, 20);
            this.PercentageWidthNUD.TabIndex = 15;
            this.PercentageWidthNUD.ValueChanged += new System.EventHandler(this.PercentageWidthNUD_ValueChanged);
            // 
            // AllowLbl
            // 
            this.AllowLbl.Location = new System.Drawing.Point(3, 241);
            this.AllowLbl.Name = "AllowLbl";
            this.AllowLbl.Size = new System.Drawing.Size(130, 13);
            this.AllowLbl.TabIndex = 16;
            this.AllowLbl.Text = "Allow";
            // 
            // AllowNumberCB
            // 
            this.AllowNumberCB.UseVisualStyleBackColor = true;
            this.AllowNumberCB.Location = new System.Drawing.Point(140, 240);
            this.AllowNumberCB.Name = "AllowNumberCB";
            this.AllowNumberCB.Size = new System.Drawing.Size(70, 17);
            this.AllowNumberCB.TabIndex = 17;
            this.AllowNumberCB.Text = "Numbers";
            this.AllowNumberCB.CheckedChanged += new System.EventHandler(this.AllowNumberCB_CheckedChanged);
            // 
            // AllowDecimalPointCB
            // 
            this.AllowDecimalPointCB.UseVisualStyleBackColor = true;
            this.AllowDecimalPointCB.Location = new System.Drawing.Point(210, 240);
            this.AllowDecimalPointCB.Name = "AllowDecimalPointCB";
            this.AllowDecimalPointCB.Size = new System.Drawing.Size(95, 17);
            this.AllowDecimalPointCB.TabIndex = 18;
            this.AllowDecimalPointCB.Text = "Decimal Point";
            this.AllowDecimalPointCB.CheckedChanged += new System.EventHandler(this.AllowDecimalPointCB_CheckedChanged);
            // 
            // AllowLetterCB
            // 
            this.AllowLetterCB.UseVisualStyleBackColor = true;
            this.AllowLetterCB.Location = new System.Drawing.Point(305, 240);
            this.AllowLetterCB.Name = "AllowLetterCB";
            this.AllowLetterCB.Size = new System.Drawing.Size(65, 17);
            this.AllowLetterCB.TabIndex = 19;
            this.AllowLetterCB.Text = "Letters";
            this.AllowLetterCB.CheckedChanged += new System.EventHandler(this.AllowLetterCB_CheckedChanged);
            // 
            // AllowSymbolCB
            // 
            this.AllowSymbolCB.UseVisualStyleBackColor = true;
            this.AllowSymbolCB.Location = new System.Drawing.Point(370, 240);
            this.AllowSymbolCB.Name = "AllowSymbolCB";
            this.AllowSymbolCB.Size = new System.Drawing.Size(70, 17);
            this.AllowSymbolCB.TabIndex = 20;
            this.AllowSymbolCB.Text = "Symbols";
            this.AllowSymbolCB.CheckedChanged += new System.EventHandler(this.AllowSymbolCB_CheckedChanged);
            // 
            // ForceMaxLengthCB
            // 
            this.ForceMaxLengthCB.UseVisualStyleBackColor = true;
            this.ForceMaxLengthCB.Location = new System.Drawing.Point(140, 263);
            this.ForceMaxLengthCB.Name = "ForceMaxLengthCB";
            this.ForceMaxLengthCB.Size = new System.Drawing.Size(140, 17);
            this.ForceMaxLengthCB.TabIndex = 21;
            this.ForceMaxLengthCB.Text = "Force Max Length";
            this.ForceMaxLengthCB.CheckedChanged += new System.EventHandler(this.ForceMaxLengthCB_CheckedChanged);
            // 
            // MaxCharactersLbl
            // 
            this.MaxCharactersLbl.Location = new System.Drawing.Point(3, 289);
            this.MaxCharactersLbl.Name = "MaxCharactersLbl";
            this.MaxCharactersLbl.Size = new System.Drawing.Size(130, 13);
            this.MaxCharactersLbl.TabIndex = 22;
            this.MaxCharactersLbl.Text = "Max Characters";
            // 
            // MaxCharactersNUD
            // 
            this.MaxCharactersNUD.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.MaxCharactersNUD.Location = new System.Drawing.Point(140, 287);
            this.MaxCharactersNUD.Name = "MaxCharactersNUD";
            this.MaxCharactersNUD.Size = new System.Drawing.Size(60, 20);
            this.MaxCharactersNUD.TabIndex = 23;
            this.MaxCharactersNUD.ValueChanged += new System.EventHandler(this.MaxCharactersNUD_ValueChanged);
            // 
            // NumberOfLinesLbl
            // 
            this.NumberOfLinesLbl.Location = new System.Drawing.Point(3, 315);
            this.NumberOfLinesLbl.Name = "NumberOfLinesLbl";
            this.NumberOfLinesLbl.Size = new System.Drawing.Size(130, 13);
            this.NumberOfLinesLbl.TabIndex = 24;
            this.NumberOfLinesLbl.Text = "Lines To Type Into";
            // 
            // NumberOfLinesNUD
            // 
            this.NumberOfLinesNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumberOfLinesNUD.Location = new System.Drawing.Point(140, 313);
            this.NumberOfLinesNUD.Name = "NumberOfLinesNUD";
            this.NumberOfLinesNUD.Size = new System.Drawing.Size(60, 20);
            this.NumberOfLinesNUD.TabIndex = 25;
            this.NumberOfLinesNUD.ValueChanged += new System.EventHandler(this.NumberOfLinesNUD_ValueChanged);
            // 
            // ComboEntriesLbl
            // 
            this.ComboEntriesLbl.Location = new System.Drawing.Point(3, 342);
            this.ComboEntriesLbl.Name = "ComboEntriesLbl";
            this.ComboEntriesLbl.Size = new System.Drawing.Size(130, 26);
            this.ComboEntriesLbl.TabIndex = 26;
            this.ComboEntriesLbl.Text = "Drop Down Entries\r\n(one a line)";
            // 
            // ComboEntriesTB
            // 
            this.ComboEntriesTB.Multiline = true;
            this.ComboEntriesTB.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ComboEntriesTB.Location = new System.Drawing.Point(140, 339);
            this.ComboEntriesTB.Name = "ComboEntriesTB";
            this.ComboEntriesTB.Size = new System.Drawing.Size(280, 60);
            this.ComboEntriesTB.TabIndex = 27;
            this.ComboEntriesTB.TextChanged += new System.EventHandler(this.ComboEntriesTB_TextChanged);
            // 
            // DefaultComboEntryLbl
            // 
            this.DefaultComboEntryLbl.Location = new System.Drawing.Point(3, 408);
            this.DefaultComboEntryLbl.Name = "DefaultComboEntryLbl";
            this.DefaultComboEntryLbl.Size = new System.Drawing.Size(130, 13);
            this.DefaultComboEntryLbl.TabIndex = 28;
            this.DefaultComboEntryLbl.Text = "Default Entry";
            // 
            // DefaultComboEntryCmB
            // 
            this.DefaultComboEntryCmB.Location = new System.Drawing.Point(140, 405);
            this.DefaultComboEntryCmB.Name = "DefaultComboEntryCmB";
            this.DefaultComboEntryCmB.Size = new System.Drawing.Size(186, 21);
            this.DefaultComboEntryCmB.TabIndex = 29;
            this.DefaultComboEntryCmB.TextChanged += new System.EventHandler(this.DefaultComboEntryCmB_TextChanged);
            // 
            // InitialCheckStateCB
            // 
            this.InitialCheckStateCB.UseVisualStyleBackColor = true;
            this.InitialCheckStateCB.Location = new System.Drawing.Point(140, 432);
            this.InitialCheckStateCB.Name = "InitialCheckStateCB";
            this.InitialCheckStateCB.Size = new System.Drawing.Size(140, 17);
            this.InitialCheckStateCB.TabIndex = 30;
            this.InitialCheckStateCB.Text = "Initially Checked";
            this.InitialCheckStateCB.CheckedChanged += new System.EventHandler(this.InitialCheckStateCB_CheckedChanged);
            // 
            // DependanciesLbl
            // 
            this.DependanciesLbl.Location = new System.Drawing.Point(3, 458);
            this.DependanciesLbl.Name = "DependanciesLbl";
            this.DependanciesLbl.Size = new System.Drawing.Size(130, 13);
            this.DependanciesLbl.TabIndex = 31;
            this.DependanciesLbl.Text = "Show Only When";
            // 
            // DependanciesTV
            // 
            this.DependanciesTV.CheckBoxes = true;
            this.DependanciesTV.Location = new System.Drawing.Point(140, 455);
            this.DependanciesTV.Name = "DependanciesTV";
            this.DependanciesTV.Size = new System.Drawing.Size(280, 120);
            this.DependanciesTV.TabIndex = 32;
            this.DependanciesTV.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.DependanciesTV_AfterCheck);
            // 
            // QuestionConfiguratorUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.QuestionTextLbl);
            this.Controls.Add(this.QuestionTextTB);
            this.Controls.Add(this.FontLbl);
            this.Controls.Add(this.FontBtn);
            this.Controls.Add(this.FontNameLbl);
            this.Controls.Add(this.ColoursLbl);
            this.Controls.Add(this.ForeColourBtn);
            this.Controls.Add(this.BackColourBtn);
            this.Controls.Add(this.ShowInfoButtonCB);
            this.Controls.Add(this.ShowCommentButtonCB);
            this.Controls.Add(this.InfoTextLbl);
            this.Controls.Add(this.InfoTextTB);
            this.Controls.Add(this.InputControlTypeLbl);
            this.Controls.Add(this.InputControlTypeCmB);
            this.Controls.Add(this.PercentageWidthLbl);
            this.Controls.Add(this.PercentageWidthNUD);
            this.Controls.Add(this.AllowLbl);
            this.Controls.Add(this.AllowNumberCB);
            this.Controls.Add(this.AllowDecimalPointCB);
            this.Controls.Add(this.AllowLetterCB);
            this.Controls.Add(this.AllowSymbolCB);
            this.Controls.Add(this.ForceMaxLengthCB);
            this.Controls.Add(this.MaxCharactersLbl);
            this.Controls.Add(this.MaxCharactersNUD);
            this.Controls.Add(this.NumberOfLinesLbl);
            this.Controls.Add(this.NumberOfLinesNUD);
            this.Controls.Add(this.ComboEntriesLbl);
            this.Controls.Add(this.ComboEntriesTB);
            this.Controls.Add(this.DefaultComboEntryLbl);
            this.Controls.Add(this.DefaultComboEntryCmB);
            this.Controls.Add(this.InitialCheckStateCB);
            this.Controls.Add(this.DependanciesLbl);
            this.Controls.Add(this.DependanciesTV);
            this.Name = "QuestionConfiguratorUC";
            this.Size = new System.Drawing.Size(446, 580);
            ((System.ComponentModel.ISupportInitialize)(this.PercentageWidthNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxCharactersNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOfLinesNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

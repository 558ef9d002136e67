/*
 * Lets the user edit the three folder paths, three connection strings and database choice kept in
 * the application settings. The constructor copies each setting into its control, and Save copies
 * them back, persists them, then builds a dbAccess and shows either the exception's message or a
 * success box. Close only closes the form, so edits are kept only if Save was clicked first.
 */
using System;
using System.Windows.Forms;

namespace DataGatherer
{
    /// <summary>
    /// Tools > Options: the folders, the connection string of each database type and the database
    /// to use. Save stores them and creates the chosen file database, as MainFrm does at start.
    /// </summary>
    public class SettingsFrm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip ToolStrip1;
        internal System.Windows.Forms.ToolStripButton SaveTSB;
        internal System.Windows.Forms.ToolStripButton CloseTSB;
        private System.Windows.Forms.Label DatabaseToUseLbl;
        internal System.Windows.Forms.ComboBox DatabaseToUseCmB;
        private System.Windows.Forms.Label TemplateFolderLbl;
        internal System.Windows.Forms.TextBox TemplateFolderTB;
        private System.Windows.Forms.Label DataFolderLbl;
        internal System.Windows.Forms.TextBox DataFolderTB;
        private System.Windows.Forms.Label PDASyncFolderLbl;
        internal System.Windows.Forms.TextBox PDASyncFolderTB;
        private System.Windows.Forms.Label MSAccessConnectionLbl;
        internal System.Windows.Forms.TextBox MSAccessConnectionTB;
        private System.Windows.Forms.Label SQLCompactConnectionLbl;
        internal System.Windows.Forms.TextBox SQLCompactConnectionTB;
        private System.Windows.Forms.Label MSSQLConnectionLbl;
        internal System.Windows.Forms.TextBox MSSQLConnectionTB;

        /// <summary>
        /// A stored DatabaseToUse outside -1 to 2 makes the SelectedIndex assignment throw
        /// ArgumentOutOfRangeException, so the form cannot open.
        /// </summary>
        public SettingsFrm()
        {
            // This must run first: the controls are null, and the combo box has no items, until it
            // creates them.
            InitializeComponent();

            TemplateFolderTB.Text = Properties.Settings.Default.xmlTemplateFolder;
            DataFolderTB.Text = Properties.Settings.Default.xmlDataFolder;
            PDASyncFolderTB.Text = Properties.Settings.Default.PDASyncFolder;
            MSAccessConnectionTB.Text = Properties.Settings.Default.MSAccessConnectionString;
            SQLCompactConnectionTB.Text = Properties.Settings.Default.SQLCompactConnectionString;
            MSSQLConnectionTB.Text = Properties.Settings.Default.MicrosoftSQLServerConnectionString;
            // The items follow the order of dbAccess.DatabaseTypeEnum, so the index is the setting.
            DatabaseToUseCmB.SelectedIndex = Properties.Settings.Default.DatabaseToUse;
        }

        private void SaveTSB_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.xmlTemplateFolder = TemplateFolderTB.Text;
            Properties.Settings.Default.xmlDataFolder = DataFolderTB.Text;
            Properties.Settings.Default.PDASyncFolder = PDASyncFolderTB.Text;
            Properties.Settings.Default.MSAccessConnectionString = MSAccessConnectionTB.Text;
            Properties.Settings.Default.SQLCompactConnectionString = SQLCompactConnectionTB.Text;
            Properties.Settings.Default.MicrosoftSQLServerConnectionString = MSSQLConnectionTB.Text;
            // The index is stored as it is, so choosing "SQL Compact" saves 1.
            Properties.Settings.Default.DatabaseToUse = DatabaseToUseCmB.SelectedIndex;
            // The values set above are held only in memory until this call writes them to the
            // settings store.
            Properties.Settings.Default.Save();

            // Creates the chosen file database now, so that a change of database can be used at
            // once.
            try
            {
                // Only the constructor's effect matters here, and any exception it throws is
                // caught below.
                dbAccess db = new dbAccess(true);
            }
            catch (Exception ex)
            {
                // The settings were already saved above, so on this path the new values stay
                // stored even though the database step failed.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            MessageBox.Show("Settings Saved", "Saved", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        private void CloseTSB_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only when disposing is true; the base class then releases
            // the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo box items are added in the order the constructor and Save use as DatabaseToUse
        /// values, so reordering them changes which database a stored number picks.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsFrm));
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.SaveTSB = new System.Windows.Forms.ToolStripButton();
            this.CloseTSB = new System.Windows.Forms.ToolStripButton();
            this.DatabaseToUseLbl = new System.Windows.Forms.Label();
            this.DatabaseToUseCmB = new System.Windows.Forms.ComboBox();
            this.TemplateFolderLbl = new System.Windows.Forms.Label();
            this.TemplateFolderTB = new System.Windows.Forms.TextBox();
            this.DataFolderLbl = new System.Windows.Forms.Label();
            this.DataFolderTB = new System.Windows.Forms.TextBox();
            this.PDASyncFolderLbl = new System.Windows.Forms.Label();
            this.PDASyncFolderTB = new System.Windows.Forms.TextBox();
            this.MSAccessConnectionLbl = new System.Windows.Forms.Label();
            this.MSAccessConnectionTB = new System.Windows.Forms.TextBox();
            this.SQLCompactConnectionLbl = new System.Windows.Forms.Label();
            this.SQLCompactConnectionTB = new System.Windows.Forms.TextBox();
            this.MSSQLConnectionLbl = new System.Windows.Forms.Label();
            this.MSSQLConnectionTB = new System.Windows.Forms.TextBox();
            this.ToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveTSB,
            this.CloseTSB});
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(570, 36);
            this.ToolStrip1.TabIndex = 0;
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
            this.SaveTSB.ToolTipText = "Save Settings";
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
            // TemplateFolderLbl
            // 
            this.TemplateFolderLbl.Location = new System.Drawing.Point(12, 53);
            this.TemplateFolderLbl.Name = "TemplateFolderLbl";
            this.TemplateFolderLbl.Size = new System.Drawing.Size(140, 13);
            this.TemplateFolderLbl.TabIndex = 1;
            this.TemplateFolderLbl.Text = "Template Folder";
            // 
            // TemplateFolderTB
            // 
            this.TemplateFolderTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TemplateFolderTB.Location = new System.Drawing.Point(158, 50);
            this.TemplateFolderTB.Name = "TemplateFolderTB";
            this.TemplateFolderTB.Size = new System.Drawing.Size(400, 20);
            this.TemplateFolderTB.TabIndex = 2;
            // 
            // DataFolderLbl
            // 
            this.DataFolderLbl.Location = new System.Drawing.Point(12, 79);
            this.DataFolderLbl.Name = "DataFolderLbl";
            this.DataFolderLbl.Size = new System.Drawing.Size(140, 13);
            this.DataFolderLbl.TabIndex = 3;
            this.DataFolderLbl.Text = "Data File Folder";
            // 
            // DataFolderTB
            // 
            this.DataFolderTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataFolderTB.Location = new System.Drawing.Point(158, 76);
            this.DataFolderTB.Name = "DataFolderTB";
            this.DataFolderTB.Size = new System.Drawing.Size(400, 20);
            this.DataFolderTB.TabIndex = 4;
            // 
            // PDASyncFolderLbl
            // 
            this.PDASyncFolderLbl.Location = new System.Drawing.Point(12, 105);
            this.PDASyncFolderLbl.Name = "PDASyncFolderLbl";
            this.PDASyncFolderLbl.Size = new System.Drawing.Size(140, 13);
            this.PDASyncFolderLbl.TabIndex = 5;
            this.PDASyncFolderLbl.Text = "PDA Sync Folder";
            // 
            // PDASyncFolderTB
            // 
            this.PDASyncFolderTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PDASyncFolderTB.Location = new System.Drawing.Point(158, 102);
            this.PDASyncFolderTB.Name = "PDASyncFolderTB";
            this.PDASyncFolderTB.Size = new System.Drawing.Size(400, 20);
            this.PDASyncFolderTB.TabIndex = 6;
            // 
            // MSAccessConnectionLbl
            // 
            this.MSAccessConnectionLbl.Location = new System.Drawing.Point(12, 131);
            this.MSAccessConnectionLbl.Name = "MSAccessConnectionLbl";
            this.MSAccessConnectionLbl.Size = new System.Drawing.Size(140, 13);
            this.MSAccessConnectionLbl.TabIndex = 7;
            this.MSAccessConnectionLbl.Text = "MS Access Connection";
            // 
            // MSAccessConnectionTB
            // 
            this.MSAccessConnectionTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MSAccessConnectionTB.Location = new System.Drawing.Point(158, 128);
            this.MSAccessConnectionTB.Name = "MSAccessConnectionTB";
            this.MSAccessConnectionTB.Size = new System.Drawing.Size(400, 20);
            this.MSAccessConnectionTB.TabIndex = 8;
            // 
            // SQLCompactConnectionLbl
            // 
            this.SQLCompactConnectionLbl.Location = new System.Drawing.Point(12, 157);
            this.SQLCompactConnectionLbl.Name = "SQLCompactConnectionLbl";
            this.SQLCompactConnectionLbl.Size = new System.Drawing.Size(140, 13);
            this.SQLCompactConnectionLbl.TabIndex = 9;
            this.SQLCompactConnectionLbl.Text = "SQL Compact Connection";
            // 
            // SQLCompactConnectionTB
            // 
            this.SQLCompactConnectionTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SQLCompactConnectionTB.Location = new System.Drawing.Point(158, 154);
            this.SQLCompactConnectionTB.Name = "SQLCompactConnectionTB";
            this.SQLCompactConnectionTB.Size = new System.Drawing.Size(400, 20);
            this.SQLCompactConnectionTB.TabIndex = 10;
            // 
            // MSSQLConnectionLbl
            // 
            this.MSSQLConnectionLbl.Location = new System.Drawing.Point(12, 183);
            this.MSSQLConnectionLbl.Name = "MSSQLConnectionLbl";
            this.MSSQLConnectionLbl.Size = new System.Drawing.Size(140, 13);
            this.MSSQLConnectionLbl.TabIndex = 11;
            this.MSSQLConnectionLbl.Text = "SQL Server Connection";
            // 
            // MSSQLConnectionTB
            // 
            this.MSSQLConnectionTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MSSQLConnectionTB.Location = new System.Drawing.Point(158, 180);
            this.MSSQLConnectionTB.Name = "MSSQLConnectionTB";
            this.MSSQLConnectionTB.Size = new System.Drawing.Size(400, 20);
            this.MSSQLConnectionTB.TabIndex = 12;
            // 
            // DatabaseToUseLbl
            // 
            this.DatabaseToUseLbl.Location = new System.Drawing.Point(12, 209);
            this.DatabaseToUseLbl.Name = "DatabaseToUseLbl";
            this.DatabaseToUseLbl.Size = new System.Drawing.Size(140, 13);
            this.DatabaseToUseLbl.TabIndex = 13;
            this.DatabaseToUseLbl.Text = "Database To Use";
            // 
            // DatabaseToUseCmB
            // 
            this.DatabaseToUseCmB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DatabaseToUseCmB.Items.AddRange(new object[] {
            "MS Access",
            "SQL Compact",
            "Microsoft SQL Server"});
            this.DatabaseToUseCmB.Location = new System.Drawing.Point(158, 206);
            this.DatabaseToUseCmB.Name = "DatabaseToUseCmB";
            this.DatabaseToUseCmB.Size = new System.Drawing.Size(200, 21);
            this.DatabaseToUseCmB.TabIndex = 14;
            // 
            // SettingsFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(570, 240);
            this.Controls.Add(this.TemplateFolderLbl);
            this.Controls.Add(this.TemplateFolderTB);
            this.Controls.Add(this.DataFolderLbl);
            this.Controls.Add(this.DataFolderTB);
            this.Controls.Add(this.PDASyncFolderLbl);
            this.Controls.Add(this.PDASyncFolderTB);
            this.Controls.Add(this.MSAccessConnectionLbl);
            this.Controls.Add(this.MSAccessConnectionTB);
            this.Controls.Add(this.SQLCompactConnectionLbl);
            this.Controls.Add(this.SQLCompactConnectionTB);
            this.Controls.Add(this.MSSQLConnectionLbl);
            this.Controls.Add(this.MSSQLConnectionTB);
            this.Controls.Add(this.DatabaseToUseLbl);
            this.Controls.Add(this.DatabaseToUseCmB);
            this.Controls.Add(this.ToolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SettingsFrm";
            this.Text = "Options";
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

namespace DataGatherer
{
    partial class MainFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileMI = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DataMI = new System.Windows.Forms.ToolStripMenuItem();
            this.ManageDataMI = new System.Windows.Forms.ToolStripMenuItem();
            this.ManagePDAsMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMI = new System.Windows.Forms.ToolStripMenuItem();
            this.OptionsMI = new System.Windows.Forms.ToolStripMenuItem();
            this.templatesMI = new System.Windows.Forms.ToolStripMenuItem();
            this.createNewTemplateMI = new System.Windows.Forms.ToolStripMenuItem();
            this.editExistingTemplateMI = new System.Windows.Forms.ToolStripMenuItem();
            this.WindowMI = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMI = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitTSB = new System.Windows.Forms.ToolStripButton();
            this.ManageDataTSB = new System.Windows.Forms.ToolStripButton();
            this.ManagePDAsTSB = new System.Windows.Forms.ToolStripButton();
            this.NewTemplateTSB = new System.Windows.Forms.ToolStripButton();
            this.OpenTemplateTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExitTSB,
            this.toolStripSeparator1,
            this.ManageDataTSB,
            this.ManagePDAsTSB,
            this.toolStripSeparator2,
            this.NewTemplateTSB,
            this.OpenTemplateTSB});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(859, 36);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 36);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMI,
            this.DataMI,
            this.toolsMI,
            this.templatesMI,
            this.WindowMI,
            this.aboutMI});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.MdiWindowListItem = this.WindowMI;
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(859, 24);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileMI
            // 
            this.fileMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem});
            this.fileMI.Name = "fileMI";
            this.fileMI.Size = new System.Drawing.Size(35, 20);
            this.fileMI.Text = "&File";
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // DataMI
            // 
            this.DataMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ManageDataMI,
            this.ManagePDAsMI});
            this.DataMI.Name = "DataMI";
            this.DataMI.Size = new System.Drawing.Size(42, 20);
            this.DataMI.Text = "Data";
            // 
            // ManageDataMI
            // 
            this.ManageDataMI.Name = "ManageDataMI";
            this.ManageDataMI.Size = new System.Drawing.Size(171, 22);
            this.ManageDataMI.Text = "&Manage/Edit Data";
            this.ManageDataMI.Click += new System.EventHandler(this.ManageDataMI_Click);
            // 
            // ManagePDAsMI
            // 
            this.ManagePDAsMI.Name = "ManagePDAsMI";
            this.ManagePDAsMI.Size = new System.Drawing.Size(171, 22);
            this.ManagePDAsMI.Text = "Manage PDAs";
            this.ManagePDAsMI.Click += new System.EventHandler(this.ManagePDAsMI_Click);
            // 
            // toolsMI
            // 
            this.toolsMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OptionsMI});
            this.toolsMI.Name = "toolsMI";
            this.toolsMI.Size = new System.Drawing.Size(44, 20);
            this.toolsMI.Text = "T&ools";
            // 
            // OptionsMI
            // 
            this.OptionsMI.Name = "OptionsMI";
            this.OptionsMI.Size = new System.Drawing.Size(122, 22);
            this.OptionsMI.Text = "&Options";
            this.OptionsMI.Click += new System.EventHandler(this.OptionsMI_Click);
            // 
            // templatesMI
            // 
            this.templatesMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createNewTemplateMI,
            this.editExistingTemplateMI});
            this.templatesMI.Name = "templatesMI";
            this.templatesMI.Size = new System.Drawing.Size(68, 20);
            this.templatesMI.Text = "&Templates";
            // 
            // createNewTemplateMI
            // 
            this.createNewTemplateMI.Name = "createNewTemplateMI";
            this.createNewTemplateMI.Size = new System.Drawing.Size(190, 22);
            this.createNewTemplateMI.Text = "&Create New Template";
            this.createNewTemplateMI.Click += new System.EventHandler(this.createNewTemplateMI_Click);
            // 
            // editExistingTemplateMI
            // 
            this.editExistingTemplateMI.Name = "editExistingTemplateMI";
            this.editExistingTemplateMI.Size = new System.Drawing.Size(190, 22);
            this.editExistingTemplateMI.Text = "&Edit Existing Template";
            this.editExistingTemplateMI.Click += new System.EventHandler(this.editExistingTemplateMI_Click);
            // 
            // WindowMI
            // 
            this.WindowMI.Name = "WindowMI";
            this.WindowMI.Size = new System.Drawing.Size(57, 20);
            this.WindowMI.Text = "&Window";
            // 
            // aboutMI
            // 
            this.aboutMI.Name = "aboutMI";
            this.aboutMI.Size = new System.Drawing.Size(48, 20);
            this.aboutMI.Text = "&About";
            this.aboutMI.Click += new System.EventHandler(this.aboutMI_Click);
            // 
            // ExitTSB
            // 
            this.ExitTSB.Image = ((System.Drawing.Image)(resources.GetObject("ExitTSB.Image")));
            this.ExitTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExitTSB.Name = "ExitTSB";
            this.ExitTSB.Size = new System.Drawing.Size(29, 33);
            this.ExitTSB.Text = "Exit";
            this.ExitTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ExitTSB.ToolTipText = "Exit";
            this.ExitTSB.Click += new System.EventHandler(this.ExitTSB_Click);
            // 
            // ManageDataTSB
            // 
            this.ManageDataTSB.Image = ((System.Drawing.Image)(resources.GetObject("ManageDataTSB.Image")));
            this.ManageDataTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ManageDataTSB.Name = "ManageDataTSB";
            this.ManageDataTSB.Size = new System.Drawing.Size(75, 33);
            this.ManageDataTSB.Text = "Manage Data";
            this.ManageDataTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ManageDataTSB.ToolTipText = "Manage/Edit Data";
            this.ManageDataTSB.Click += new System.EventHandler(this.ManageDataTSB_Click);
            // 
            // ManagePDAsTSB
            // 
            this.ManagePDAsTSB.Image = ((System.Drawing.Image)(resources.GetObject("ManagePDAsTSB.Image")));
            this.ManagePDAsTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ManagePDAsTSB.Name = "ManagePDAsTSB";
            this.ManagePDAsTSB.Size = new System.Drawing.Size(77, 33);
            this.ManagePDAsTSB.Text = "Manage PDAs";
            this.ManagePDAsTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ManagePDAsTSB.ToolTipText = "Move data to and from the PDAs";
            this.ManagePDAsTSB.Click += new System.EventHandler(this.ManagePDAsTSB_Click);
            // 
            // NewTemplateTSB
            // 
            this.NewTemplateTSB.Image = ((System.Drawing.Image)(resources.GetObject("NewTemplateTSB.Image")));
            this.NewTemplateTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewTemplateTSB.Name = "NewTemplateTSB";
            this.NewTemplateTSB.Size = new System.Drawing.Size(79, 33);
            this.NewTemplateTSB.Text = "New Template";
            this.NewTemplateTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.NewTemplateTSB.ToolTipText = "Create New Template";
            this.NewTemplateTSB.Click += new System.EventHandler(this.NewTemplateTSB_Click);
            // 
            // OpenTemplateTSB
            // 
            this.OpenTemplateTSB.Image = ((System.Drawing.Image)(resources.GetObject("OpenTemplateTSB.Image")));
            this.OpenTemplateTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OpenTemplateTSB.Name = "OpenTemplateTSB";
            this.OpenTemplateTSB.Size = new System.Drawing.Size(84, 33);
            this.OpenTemplateTSB.Text = "Open Template";
            this.OpenTemplateTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.OpenTemplateTSB.ToolTipText = "Open Existing Template";
            this.OpenTemplateTSB.Click += new System.EventHandler(this.OpenTemplateTSB_Click);
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(859, 619);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Form1";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        internal System.Windows.Forms.ToolStripButton ExitTSB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal System.Windows.Forms.ToolStripButton NewTemplateTSB;
        internal System.Windows.Forms.ToolStripButton OpenTemplateTSB;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileMI;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem templatesMI;
        private System.Windows.Forms.ToolStripMenuItem createNewTemplateMI;
        private System.Windows.Forms.ToolStripMenuItem editExistingTemplateMI;
        private System.Windows.Forms.ToolStripMenuItem aboutMI;
        private System.Windows.Forms.ToolStripMenuItem toolsMI;
        private System.Windows.Forms.ToolStripMenuItem OptionsMI;
        internal System.Windows.Forms.ToolStripButton ManageDataTSB;
        internal System.Windows.Forms.ToolStripButton ManagePDAsTSB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem DataMI;
        private System.Windows.Forms.ToolStripMenuItem ManageDataMI;
        private System.Windows.Forms.ToolStripMenuItem ManagePDAsMI;
        private System.Windows.Forms.ToolStripMenuItem WindowMI;
    }
}

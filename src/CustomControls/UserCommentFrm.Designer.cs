namespace DataGatherer.CustomControls
{
    partial class UserCommentFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        internal System.Windows.Forms.ToolStripButton CancelTSB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal System.Windows.Forms.ToolStripButton AcceptTSB;
        private System.Windows.Forms.TextBox CommentTB;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserCommentFrm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.CancelTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AcceptTSB = new System.Windows.Forms.ToolStripButton();
            this.CommentTB = new System.Windows.Forms.TextBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CancelTSB,
            this.toolStripSeparator1,
            this.AcceptTSB});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(292, 36);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // CancelTSB
            // 
            this.CancelTSB.Image = ((System.Drawing.Image)(resources.GetObject("CancelTSB.Image")));
            this.CancelTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CancelTSB.Name = "CancelTSB";
            this.CancelTSB.Size = new System.Drawing.Size(43, 33);
            this.CancelTSB.Text = "Cancel";
            this.CancelTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CancelTSB.ToolTipText = "Cancel signature capture";
            this.CancelTSB.Click += new System.EventHandler(this.CancelTSB_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // AcceptTSB
            // 
            this.AcceptTSB.Image = ((System.Drawing.Image)(resources.GetObject("AcceptTSB.Image")));
            this.AcceptTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AcceptTSB.Name = "AcceptTSB";
            this.AcceptTSB.Size = new System.Drawing.Size(44, 33);
            this.AcceptTSB.Text = "Accept";
            this.AcceptTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AcceptTSB.ToolTipText = "Accept signature";
            this.AcceptTSB.Click += new System.EventHandler(this.AcceptTSB_Click);
            // 
            // CommentTB
            // 
            this.CommentTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentTB.Location = new System.Drawing.Point(0, 36);
            this.CommentTB.MaxLength = 255;
            this.CommentTB.Multiline = true;
            this.CommentTB.Name = "CommentTB";
            this.CommentTB.Size = new System.Drawing.Size(292, 230);
            this.CommentTB.TabIndex = 2;
            // 
            // UserCommentFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.CommentTB);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserCommentFrm";
            this.Text = "User Comment";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

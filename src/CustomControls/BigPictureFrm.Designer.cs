namespace DataGatherer.CustomControls
{
    partial class BigPictureFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.MenuItem CloseMI;
        private System.Windows.Forms.MainMenu mainMenu1;
        internal System.Windows.Forms.MenuItem DeleteMI;
        internal System.Windows.Forms.PictureBox BigPicturePB;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BigPictureFrm));
            this.CloseMI = new System.Windows.Forms.MenuItem();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.DeleteMI = new System.Windows.Forms.MenuItem();
            this.BigPicturePB = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.BigPicturePB)).BeginInit();
            this.SuspendLayout();
            // 
            // CloseMI
            // 
            this.CloseMI.Index = 1;
            this.CloseMI.Text = "&Close";
            this.CloseMI.Click += new System.EventHandler(this.CloseMI_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.DeleteMI,
            this.CloseMI});
            // 
            // DeleteMI
            // 
            this.DeleteMI.Index = 0;
            this.DeleteMI.Text = "&Delete";
            this.DeleteMI.Click += new System.EventHandler(this.DeleteMI_Click);
            // 
            // BigPicturePB
            // 
            this.BigPicturePB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BigPicturePB.Location = new System.Drawing.Point(0, 0);
            this.BigPicturePB.Name = "BigPicturePB";
            this.BigPicturePB.Size = new System.Drawing.Size(560, 455);
            this.BigPicturePB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.BigPicturePB.TabIndex = 1;
            this.BigPicturePB.TabStop = false;
            // 
            // BigPictureFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 455);
            this.Controls.Add(this.BigPicturePB);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "BigPictureFrm";
            this.Text = "Big Picture";
            ((System.ComponentModel.ISupportInitialize)(this.BigPicturePB)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

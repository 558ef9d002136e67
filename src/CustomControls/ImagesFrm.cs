/*
 * Shows a set of images, passed in as one base64 string, in an ImagesUC placed under a toolbar,
 * and lets the user cancel, accept or export them. Accept raises ImagesClosed with the control's
 * getB64Images result and then closes, while Cancel closes without raising it. Export decodes each
 * entry of getB64ImageList and saves it as a numbered JPEG in a chosen folder, moving past numbers
 * whose files already exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace DataGatherer.CustomControls
{
    public class ImagesFrm:Form
    {
        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        internal ToolStripButton CancelTSB;
        private ToolStripSeparator toolStripSeparator1;
        internal ToolStripButton AcceptTSB;
        private ToolStripSeparator toolStripSeparator2;
        internal ToolStripButton ExportTSB;
        public delegate void ImagesClosedDelegate(string b64Images);
        /// <summary>
        /// Raised only from the Accept button, before the form closes; with no subscriber, Accept
        /// just closes.
        /// </summary>
        public event ImagesClosedDelegate ImagesClosed;
        private ImagesUC iuc;
    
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImagesFrm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.CancelTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AcceptTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ExportTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CancelTSB,
            this.toolStripSeparator1,
            this.AcceptTSB,
            this.toolStripSeparator2,
            this.ExportTSB});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(292, 36);
            this.toolStrip1.TabIndex = 2;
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
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 36);
            // 
            // ExportTSB
            // 
            this.ExportTSB.Image = ((System.Drawing.Image)(resources.GetObject("ExportTSB.Image")));
            this.ExportTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExportTSB.Name = "ExportTSB";
            this.ExportTSB.Size = new System.Drawing.Size(43, 33);
            this.ExportTSB.Text = "Export";
            this.ExportTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ExportTSB.ToolTipText = "Export images to file";
            this.ExportTSB.Click += new System.EventHandler(this.ExportTSB_Click);
            // 
            // ImagesFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImagesFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Images";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public ImagesFrm(string b64Images)
	    {
            this.InitializeComponent();
            this.iuc = new ImagesUC(b64Images);
            // This runs after InitializeComponent because it needs the toolbar's final height; the
            // anchors then keep the control filling the space below the toolbar as the form
            // resizes.
            this.iuc.Height = this.ClientRectangle.Height - this.toolStrip1.Height;
            this.iuc.Width = this.ClientRectangle.Width;
            this.iuc.Location = new System.Drawing.Point(0, this.toolStrip1.Bottom);
            this.iuc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.iuc.Parent = this;
	    }

        private void CancelTSB_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AcceptTSB_Click(object sender, EventArgs e)
        {
            if (ImagesClosed != null)
            {
                ImagesClosed(this.iuc.getB64Images());
            }
            this.Close();
        }

        private void ExportTSB_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            DialogResult dr = fbd.ShowDialog(this);
            // The index carries over between images: with image_1 and image_2 already present, the
            // first image goes to image_3, and the next search starts at 3, finds that file and
            // moves on to 4.
            int fileIndex = 1;
            if (dr != DialogResult.Cancel)
            {
                string[] b64Images = this.iuc.getB64ImageList();
                foreach (string str in b64Images)
                {
                    byte[] imageBytes = Convert.FromBase64String(str);
                    MemoryStream ms = new MemoryStream(imageBytes);
                    Bitmap bmp = new Bitmap(ms);
                    //make sure we don't overwrite any images
                    fileIndex = getFileNameIndex(fileIndex,fbd.SelectedPath);
                    FileInfo fi = new FileInfo(fbd.SelectedPath+"\\image_"+fileIndex.ToString()+".jpg");
                    bmp.Save(fi.FullName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    bmp.Dispose();
                    ms.Dispose();
                    
                }
                MessageBox.Show("Image(s) saved", "Saved", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

            }
        }
        /// <summary>
        /// Returns the first number at or above index whose image_N.jpg is absent from path,
        /// recursing once for each existing file.
        /// </summary>
        private int getFileNameIndex(int index, string path)
        {
            int rIndex = index;
            FileInfo fi = new FileInfo(path + "\\image_" + index.ToString() + ".jpg");
            if (fi.Exists)
            {
                rIndex = getFileNameIndex(index + 1, path);
            }
            return rIndex;
        }
}
}

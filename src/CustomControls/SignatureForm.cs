/*
 * Hosts a SignatureControl filling the window beneath a toolbar that cancels, clears, accepts or
 * exports the signature. Cancel and Accept report through the SignatureClosed event, with the
 * outcome and, on accept, the control's current bitmap, and then close the form; a caller can seed
 * the control beforehand with SetInitialBitmap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataGatherer.CustomControls
{
	public class SignatureForm : System.Windows.Forms.Form
	{
		//Required by the Windows Form Designer
		private System.ComponentModel.Container components = null;

		public SignatureForm()
		{
			//Required for Windows Form Designer support
			InitializeComponent();

			// The control is created in its field initializer, outside InitializeComponent, so it
			// is docked and parented here.
			signatureControl1.Dock = DockStyle.Fill;
			signatureControl1.Parent = this;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignatureForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.CancelTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ClearTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.AcceptTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ExportTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CancelTSB,
            this.toolStripSeparator1,
            this.ClearTSB,
            this.toolStripSeparator2,
            this.AcceptTSB,
            this.toolStripSeparator3,
            this.ExportTSB});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(498, 36);
            this.toolStrip1.TabIndex = 0;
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
            // ClearTSB
            // 
            this.ClearTSB.Image = ((System.Drawing.Image)(resources.GetObject("ClearTSB.Image")));
            this.ClearTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ClearTSB.Name = "ClearTSB";
            this.ClearTSB.Size = new System.Drawing.Size(36, 33);
            this.ClearTSB.Text = "Clear";
            this.ClearTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ClearTSB.ToolTipText = "Clear current signature";
            this.ClearTSB.Click += new System.EventHandler(this.ClearTSB_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 36);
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 36);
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
            // SignatureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(498, 264);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SignatureForm";
            this.Text = "SignatureForm";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public delegate void SignatureClosedDelegate(SignatureCompleteEnum sce, Bitmap signature);

		public enum SignatureCompleteEnum
		{
			Cancelled, Accepted}
			;

		/// <summary>
		/// Raised only by the Cancel and Accept buttons, before the form closes; closing the window
		/// any other way raises nothing in this class.
		/// </summary>
		public event SignatureClosedDelegate SignatureClosed ;

		SignatureControl signatureControl1 = new SignatureControl();
		private System.Windows.Forms.ToolStrip toolStrip1;
		internal System.Windows.Forms.ToolStripButton CancelTSB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		internal System.Windows.Forms.ToolStripButton AcceptTSB;
		internal System.Windows.Forms.ToolStripButton ClearTSB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		internal System.Windows.Forms.ToolStripButton ExportTSB;

		public void SetInitialBitmap(Bitmap signature)
		{
			signatureControl1.SignatureBMP = signature;
		}

		private void CancelTSB_Click(object sender, EventArgs e)
		{
			// Cancelled always carries a null bitmap.
			if(SignatureClosed != null)SignatureClosed(SignatureCompleteEnum.Cancelled, null);
			Close();
		}

		private void ClearTSB_Click(object sender, EventArgs e)
		{
			signatureControl1.Clear();
		}

		private void AcceptTSB_Click(object sender, EventArgs e)
		{
					if(SignatureClosed != null)SignatureClosed(SignatureCompleteEnum.Accepted, signatureControl1.SignatureBMP);
			Close();
		}

		private void ExportTSB_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "jpg images (*.jpg)|*.jpg";
			DialogResult dr = dlg.ShowDialog(this);
			if(dr != DialogResult.Cancel)
			{
				// Saving neither closes the form nor raises SignatureClosed.
				signatureControl1.SignatureBMP.Save(dlg.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
				MessageBox.Show("Signature saved", "Saved", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1); 
			}
		}
	}
}

/*
 * Shows an about window whose label is filled at load with the application's company, product name
 * and version; the OK button closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataGatherer
{
	public class AboutFrm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;

		public AboutFrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			// With ControlBox set to false the title bar has no close button, so this handler is
			// the form's own way to close.
			Close();
		}

		private void AboutFrm_Load(object sender, System.EventArgs e)
		{
			// Three lines joined with CR LF; the label's 200-pixel maximum width wraps any longer
			// line.
			VersionLbl.Text = Application.CompanyName + "\r\n" +  Application.ProductName + "\r\nVersion " + Application.ProductVersion;
			
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutFrm));
            this.OKBtn = new System.Windows.Forms.Button();
            this.VersionLbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new System.Drawing.Point(205, 231);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 0;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // VersionLbl
            // 
            this.VersionLbl.AutoSize = true;
            this.VersionLbl.Location = new System.Drawing.Point(33, 44);
            this.VersionLbl.MaximumSize = new System.Drawing.Size(200, 0);
            this.VersionLbl.Name = "VersionLbl";
            this.VersionLbl.Size = new System.Drawing.Size(35, 13);
            this.VersionLbl.TabIndex = 1;
            this.VersionLbl.Text = "label1";
            // 
            // AboutFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.ControlBox = false;
            this.Controls.Add(this.VersionLbl);
            this.Controls.Add(this.OKBtn);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AboutFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.Load += new System.EventHandler(this.AboutFrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private Button OKBtn;
        private Label VersionLbl;
	}
}

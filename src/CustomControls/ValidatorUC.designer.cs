using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataGatherer.CustomControls
{
    partial class ValidatorUC
    {
        private IContainer components;

        internal Button AcceptBtn;
        internal TextBox ValidatorTB;
        internal TextBox DataTB;

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.AcceptBtn = new System.Windows.Forms.Button();
            this.ValidatorTB = new System.Windows.Forms.TextBox();
            this.DataTB = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            //AcceptBtn
            //
            this.AcceptBtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.AcceptBtn.Location = new System.Drawing.Point(126, 3);
            this.AcceptBtn.Name = "AcceptBtn";
            this.AcceptBtn.Size = new System.Drawing.Size(62, 47);
            this.AcceptBtn.TabIndex = 5;
            this.AcceptBtn.Text = "Accept";
            this.AcceptBtn.Click += new System.EventHandler(this.AcceptBtn_Click);
            //
            //ValidatorTB
            //
            this.ValidatorTB.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ValidatorTB.Location = new System.Drawing.Point(3, 30);
            this.ValidatorTB.Name = "ValidatorTB";
            this.ValidatorTB.Size = new System.Drawing.Size(117, 20);
            this.ValidatorTB.TabIndex = 4;
            this.ValidatorTB.Visible = false;
            //
            //DataTB
            //
            this.DataTB.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.DataTB.Location = new System.Drawing.Point(3, 3);
            this.DataTB.Name = "DataTB";
            this.DataTB.Size = new System.Drawing.Size(117, 20);
            this.DataTB.TabIndex = 3;
            //
            //ValidatorUC
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.AcceptBtn);
            this.Controls.Add(this.ValidatorTB);
            this.Controls.Add(this.DataTB);
            this.Name = "ValidatorUC";
            this.Size = new System.Drawing.Size(191, 53);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

/*
 * Holds a set of pictures as base64 strings, shows them as clickable 64-by-64 thumbnails, and lets
 * the user add pictures from disk or delete one from an enlarged view. The constructor splits a
 * ¦-separated string into the b64Images list and draws the thumbnails; every later change edits
 * that list and calls CreateThumbnails, which rebuilds the panel from it. Each thumbnail's Tag
 * holds its source string, and the two getters read those Tags back, so they return only images
 * that decoded and were drawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
 
namespace DataGatherer.CustomControls 
{
	public class ImagesUC : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// The source list of base64 image strings that the panel is rebuilt from; it may hold
        /// entries that failed to decode and so have no thumbnail.
        /// </summary>
        System.Collections.ArrayList b64Images = new ArrayList();
		//Required by the Windows Form Designer
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Joins the thumbnails' Tags with ¦ in panel order, the format the constructor splits;
        /// three thumbnails a, b, c give "a¦b¦c", and no thumbnails give an empty string.
        /// </summary>
        public string getB64Images()
        {
            System.Text.StringBuilder strReturn = new System.Text.StringBuilder();
            for (int i = 0; i < PicturePnl.Controls.Count; i++)
            {
                strReturn.Append(PicturePnl.Controls[i].Tag.ToString());
                // Adds a separator after every entry except the last.
                if (PicturePnl.Controls.Count > 1 && i< PicturePnl.Controls.Count-1) strReturn.Append("¦");
            }
            return strReturn.ToString();
        }

        public string[] getB64ImageList()
        {
            string[] ret;
            ret = new string[PicturePnl.Controls.Count];
            for (int i=0; i<PicturePnl.Controls.Count;i++)
            {
                ret[i] = PicturePnl.Controls[i].Tag.ToString();
            }
            return ret;
        }

		public ImagesUC(string encodedImages)
        {
			//Required for Windows Form Designer support
			InitializeComponent();

            // An empty string leaves the list empty, since Split would otherwise yield one empty
            // entry that fails to load as an image.
            if (encodedImages.Length > 0)
            {
                string[] imgArray;
                imgArray = encodedImages.Split("¦".ToCharArray());
                foreach (string s in imgArray)
                {
			         b64Images.Add(s);
                }
            }
            CreateThumbnails();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

	
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		internal System.Windows.Forms.Button TakePictureBtn;
		internal System.Windows.Forms.Panel PicturePnl;
		private void InitializeComponent()
		{
            this.TakePictureBtn = new System.Windows.Forms.Button();
            this.PicturePnl = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // TakePictureBtn
            // 
            this.TakePictureBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TakePictureBtn.Location = new System.Drawing.Point(0, 241);
            this.TakePictureBtn.Name = "TakePictureBtn";
            this.TakePictureBtn.Size = new System.Drawing.Size(381, 26);
            this.TakePictureBtn.TabIndex = 5;
            this.TakePictureBtn.Text = "Find a Picture";
            this.TakePictureBtn.Click += new System.EventHandler(this.TakePictureBtn_Click);
            // 
            // PicturePnl
            // 
            this.PicturePnl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.PicturePnl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.PicturePnl.Location = new System.Drawing.Point(0, 0);
            this.PicturePnl.Name = "PicturePnl";
            this.PicturePnl.Size = new System.Drawing.Size(381, 241);
            this.PicturePnl.TabIndex = 4;
            // 
            // ImagesUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TakePictureBtn);
            this.Controls.Add(this.PicturePnl);
            this.Name = "ImagesUC";
            this.Size = new System.Drawing.Size(381, 266);
            this.ResumeLayout(false);
		}

		public void CreateThumbnails()
		{
            
            if (b64Images == null) return;
            // The old thumbnails are disposed with their bitmaps once the panel is cleared.
            Control[] OldThumbs = new Control[PicturePnl.Controls.Count];
            PicturePnl.Controls.CopyTo(OldThumbs, 0);
            PicturePnl.Controls.Clear();
            foreach (PictureBox OldThumb in OldThumbs)
            {
                OldThumb.Image.Dispose();
                OldThumb.Dispose();
            }
            PicturePnl.AutoScroll = false;
            Size thumbSize = new Size(64, 64);
            int xCoord = 0;
            int yCoord = 0;
            foreach (string b64Img in b64Images)
            {
                try
                {
                    byte[] imageBytes = Convert.FromBase64String(b64Img);
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(imageBytes);
                    Bitmap img = new Bitmap(ms);
                    Bitmap thumb = new Bitmap(thumbSize.Width, thumbSize.Height);
                    Graphics g = System.Drawing.Graphics.FromImage(thumb);
                    // Stretches the whole source image to 64 by 64 without keeping its aspect
                    // ratio.
                    g.DrawImage(img, new Rectangle(0, 0, thumbSize.Width, thumbSize.Height), new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
                    g.Dispose();
                    img.Dispose();
                    PictureBox pb = new PictureBox();
                    pb.Size = thumbSize;
                    pb.Location = new Point(xCoord, yCoord);
                    pb.Image = thumb;
                    // Setting Parent adds the box to PicturePnl.Controls, and that order is the
                    // order the getters return.
                    pb.Parent = PicturePnl;
                    pb.Tag = b64Img;
                    pb.BorderStyle = BorderStyle.FixedSingle;
                    pb.Click += new EventHandler(pb_Click);
                    xCoord = xCoord + thumbSize.Width + 2;
                    // Wraps to the next row, 66 pixels down, when another thumbnail would cross
                    // the panel's right edge; with the 381-pixel panel x runs 0, 66, 132, 198,
                    // 264, then 330 + 64 > 381 starts a new row, so five fit per row.
                    if (xCoord + thumbSize.Width > PicturePnl.Width)
                    {
                        xCoord = 0;
                        yCoord = yCoord + thumbSize.Height + 2;
                    }
                }
                catch (Exception ex)
                {
                    // A string that fails to decode gets a message and no thumbnail, and the loop
                    // goes on with the next one.
                    MessageBox.Show("Error displaying image:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
            }
            PicturePnl.AutoScroll = true;
                  
		}

        /// <summary>
        /// Decodes the clicked thumbnail's full image for BigPictureFrm; if that form reports
        /// DeletePressed, removes the first list entry equal to this Tag and rebuilds the
        /// thumbnails.
        /// </summary>
        private void pb_Click(object sender, EventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            byte[] imageBytes = Convert.FromBase64String(pb.Tag.ToString());
            System.IO.MemoryStream ms = new System.IO.MemoryStream(imageBytes);
            Bitmap img = new Bitmap(ms);
            BigPictureFrm bpf = new BigPictureFrm(img);
            bpf.ShowDialog();
            bpf.Dispose();
            img.Dispose();
            if(bpf.DeletePressed)
            {
                b64Images.Remove(pb.Tag);
                CreateThumbnails();
            }
        }

		private void TakePictureBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
                dlg.Multiselect = true;
				dlg.Filter = "Picture files|*.gif;*.jpg;*.bmp;*.jpeg;*.png;*.tif;*.tiff";
				DialogResult dr = dlg.ShowDialog();
				dlg.Dispose();
				if (dr!= DialogResult.Cancel)
				{
                    try
                    {
                        foreach (string thePicture in dlg.FileNames)
                        {
                            FileInfo thePictureFileInfo = new FileInfo(thePicture);
                            // Names that no longer exist are skipped.
                            if (thePictureFileInfo.Exists == true)
                            {
                                // Each chosen file is re-encoded as JPEG before base64 encoding,
                                // whatever its original format.
                                Bitmap image = new Bitmap(thePicture);
                                System.IO.MemoryStream ms1 = new System.IO.MemoryStream();
                                image.Save(ms1, System.Drawing.Imaging.ImageFormat.Jpeg);
                                image.Dispose();
                                b64Images.Add(Convert.ToBase64String(ms1.ToArray()));
                                // Thumbnails are rebuilt after each file, so an exception on a
                                // later file leaves the earlier ones added and shown.
                                CreateThumbnails();
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error saving image:" + ex.Message,"Error",MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    }
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Error saving image:" + ex.Message,"Error",MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				
			}
		}

	}
}

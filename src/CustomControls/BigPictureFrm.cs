/*
 * Shows one bitmap stretched to fill the window, with menu items to close or delete it. Delete
 * sets a flag before closing, and DeletePressed exposes that flag for reading after the form has
 * closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DataGatherer.CustomControls
{
    public partial class BigPictureFrm : Form
    {
        private bool m_DeletePressed = false;

        public BigPictureFrm(Bitmap bmp)
        {
            InitializeComponent();
            BigPicturePB.Size = bmp.Size;
            BigPicturePB.Image = bmp;
        }

        private void CloseMI_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DeleteMI_Click(object sender, EventArgs e)
        {
            m_DeletePressed = true;
            Close();
        }

        public bool DeletePressed
        {
            get { return m_DeletePressed; }
        }
    }
}

/*
 * Edits a comment of at most 255 characters in a multiline box that starts with the given text.
 * Accept raises UserCommentClosed with the edited text, when a handler is attached, and then
 * closes. Cancel closes without raising it, so no text is passed out.
 */
using System;
using System.Windows.Forms;

namespace DataGatherer.CustomControls
{
    public partial class UserCommentFrm : Form
    {
        public UserCommentFrm(string InitialString)
        {
            InitializeComponent();
            CommentTB.Text = InitialString;
        }
        
        public delegate void UserCommentClosedDelegate(string Comment);
        public event UserCommentClosedDelegate UserCommentClosed;

        private void CancelTSB_Click(object sender, EventArgs e)
        {            
            Close();
        }

        private void AcceptTSB_Click(object sender, EventArgs e)
        {
            if (UserCommentClosed!=null)            
                UserCommentClosed(CommentTB.Text);
            Close();
        }
    }
}

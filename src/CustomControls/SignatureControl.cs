/*
 * Captures a freehand signature: a press followed by drags draws black line segments onto an
 * off-screen white bitmap sized to the control, and painting copies the invalidated part of that
 * bitmap to the screen. StartPoint holds the last pointer position while the button is down and is
 * emptied on release, so moves without a press draw nothing. The bitmap and its Graphics exist
 * only after the first resize, and Clear and the SignatureBMP setter use that Graphics.
 */
using System;
using System.Drawing;

namespace DataGatherer.CustomControls
{
    class SignatureControl : System.Windows.Forms.PictureBox
    {
        #region  Variable Declarations
        private Bitmap m_SignatureBMP;
        private Graphics SignatureGraphic;
        private Point StartPoint = Point.Empty;
        private Pen SignaturePen = new Pen(Color.Black, 1);
        #endregion
        #region custom methods
        private void DrawLine(System.Windows.Forms.MouseEventArgs e)
        {
            if (StartPoint != Point.Empty && SignatureGraphic != null)
            {
                SignatureGraphic.DrawLine(SignaturePen, StartPoint.X, StartPoint.Y,
                    e.X, e.Y);
                // The repaint area spans both endpoints with one pixel of margin; a segment from
                // (10,20) to (14,18) gives x 9, y 17, width 6, height 4.
                Rectangle BoundingRectangle = new Rectangle(
                    (Math.Min(StartPoint.X, e.X) - 1),
                    (Math.Min(StartPoint.Y, e.Y) - 1),
                    (Math.Abs(StartPoint.X - e.X) + 2),
                    (Math.Abs(StartPoint.Y - e.Y) + 2));
                // The end point becomes the start of the next segment, so successive moves join
                // into one stroke.
                StartPoint.X = e.X;
                StartPoint.Y = e.Y;
                Invalidate(BoundingRectangle);
            }
        }
        public void Clear()
        {
            SignatureGraphic.Clear(Color.White);
            this.Invalidate();
        }
        #endregion
        #region Overrides
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Each resize replaces the bitmap with a blank one, so any signature drawn is lost. The
            // old bitmap and its Graphics are released first.
            if (m_SignatureBMP != null)
            {
                SignatureGraphic.Dispose();
                m_SignatureBMP.Dispose();
            }
            m_SignatureBMP = new Bitmap(this.Width, this.Height);
            SignatureGraphic = Graphics.FromImage(m_SignatureBMP);
            SignatureGraphic.Clear(Color.White);
            this.Invalidate();
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_SignatureBMP != null)
            {
                // Only the clip region is copied, pixel for pixel, matching the small rectangles
                // DrawLine invalidates.
                e.Graphics.DrawImage(m_SignatureBMP, e.ClipRectangle,
                    e.ClipRectangle, GraphicsUnit.Pixel);
            }
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            StartPoint = new Point(e.X, e.Y);
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            DrawLine(e);
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            DrawLine(e);
            StartPoint = Point.Empty;
        }
        #endregion
        #region Constructor
        public SignatureControl(int Width, int Height)
        {
            this.Size = new Size(Width, Height);
        }
        public SignatureControl()
        {
            this.Dock = System.Windows.Forms.DockStyle.Fill;
        }
        #endregion
        #region Public Properties

        public Bitmap SignatureBMP
        {
            get { return m_SignatureBMP; }
            set
            {
                // Setting draws the given image over the current bitmap at the top-left corner
                // instead of replacing it; the getter hands out the live bitmap field itself.
                SignatureGraphic.DrawImage(value, new Point(0, 0));
            }
        }
        #endregion
    }
}

/*
 * A small control that never takes tab focus and paints one of two bitmaps at its top-left corner,
 * chosen by OpenState: in the Close state it draws the open bitmap, and otherwise the close
 * bitmap.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace SoapPanda
{
    class OpenCloseButton : Control
    {
        Bitmap openBmp;
        Bitmap closeBmp;
        private OpenCloseState openState;
        private PushButtonState state = PushButtonState.Disabled;

        #region Properties
        /// <summary>
        /// Setting this does not repaint the control, so callers call Refresh afterwards to show
        /// the new image.
        /// </summary>
        public OpenCloseState OpenState
        {
            get { return openState; }
            set { openState = value; }
        }
        #endregion

        public OpenCloseButton()
        {
            this.TabStop = false;
            this.Size = new Size(13, 14);
            
            openBmp = Resource.open;
            openBmp.MakeTransparent();
            closeBmp = Resource.close;
            closeBmp.MakeTransparent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (openState == OpenCloseState.Close)
            {
                e.Graphics.DrawImage(openBmp, new Point(0, 0));
            }
            else
            {
                e.Graphics.DrawImage(closeBmp, new Point(0, 0));
            }
        }

        /// <summary>
        /// Both bitmaps are released only on explicit disposal, before the base control is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                openBmp.Dispose();
                closeBmp.Dispose();
            }
            base.Dispose(disposing);
        }
    } 
}

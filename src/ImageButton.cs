/*
 * Small 14 by 14 control, skipped by Tab, that paints its bitmap at its top-left corner.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace SoapPanda
{
    class ImageButton : Control
    {
        Bitmap imageBmp;

        PushButtonState state = PushButtonState.Disabled;

        public ImageButton(Bitmap imageBmp)
        {
            TabStop = false;
            Size = new Size(14, 14);
            this.imageBmp = imageBmp;
            // This changes the caller's bitmap itself, not a copy.
            this.imageBmp.MakeTransparent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawImage(imageBmp, new Point(0, 0));
        }
    }
}

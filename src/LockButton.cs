/*
 * A small, fixed-size control that paints either a lock or an unlock bitmap, depending on its
 * LockState. It also holds a dictionary of lock fields that the constructor receives. Both bitmaps
 * are loaded from resources once and made transparent in the constructor. OnPaint then draws one
 * of them at the control's origin.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace SoapPanda
{
    /// <summary>
    /// Class for creating Lock Image
    /// </summary>
    class LockButton : Control
    {
        private SerializableDictionary<string, object> lockFieldDictionary;
        public SerializableDictionary<string, object> LockFieldDictionary
        {
            get
            {
                return lockFieldDictionary;
            }
            set
            {
                lockFieldDictionary = value;
            }
        }

        //state of the lock
        private PushButtonState state = PushButtonState.Disabled;

        /// <summary>
        /// This starts as Unlock, so the unlock bitmap is drawn until a caller sets Lock.
        /// </summary>
        private LockState lockState = LockState.Unlock; 
        public LockState LockState
        {
            get 
            {
                return lockState;
            }

            // The setter does not invalidate the control, so the image changes only on the next
            // repaint.
            set
            {
                lockState = value;
            }
        }

        private Bitmap lockBmp, unlockBmp;

        public LockButton(SerializableDictionary<string, object> lockFieldDictionary)
        {
            TabStop = false;
            // Both bitmaps are drawn from the top-left corner, so anything beyond this 13 by 14
            // pixel area is clipped.
            Size = new Size(13, 14);

            // This keeps the caller's dictionary instance, so changes made on either side are seen
            // by both.
            this.lockFieldDictionary = lockFieldDictionary;

            //load image from the resource file

            //make transparent image
            lockBmp = Resource.lock_gif_small;
            lockBmp.MakeTransparent();

            //make transparent image
            unlockBmp = Resource.unlock_gif_small;
            unlockBmp.MakeTransparent();

            // The white background shows through the pixels that MakeTransparent cleared.
            BackColor = Color.White;            
        }

        //handels "onpaint" notification
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //if locked draw lock image
            if (LockState == LockState.Lock)
                e.Graphics.DrawImage(lockBmp, new Point(0, 0));

            else
             //draw unlock image   
                e.Graphics.DrawImage(unlockBmp, new Point(0, 0));
        }
    }//LockButton
}//SoapPanda

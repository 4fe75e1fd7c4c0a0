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
        //TF - 1.II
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

        //TF - 1.III
        //state of the lock
        private PushButtonState state = PushButtonState.Disabled;

        //TF - 1.IV
        private LockState lockState = LockState.Unlock; 
        public LockState LockState
        {
            get 
            {
                return lockState;
            }

            set
            {
                lockState = value;
            }
        }

        //TF - 1.V
        private Bitmap lockBmp, unlockBmp;

        //TF - 1.I
        public LockButton(SerializableDictionary<string, object> lockFieldDictionary)
        {
            TabStop = false;
            Size = new Size(13, 14);

            //TF - 1.II
            this.lockFieldDictionary = lockFieldDictionary;

            //TF - 1.V
            //load image from the resource file

            //make transparent image
            lockBmp = Resource.lock_gif_small;
            lockBmp.MakeTransparent();

            //TF - 1.V
            //make transparent image
            unlockBmp = Resource.unlock_gif_small;
            unlockBmp.MakeTransparent();

            BackColor = Color.White;            
        }

        //TF - 1.VI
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

/*
 * Panel that holds one object for the controls placed on it, shifts its children vertically when
 * one of them grows or shrinks, and is emptied by Reset.
 */
using System.Windows.Forms;

namespace SoapPanda
{
    public class ObjectPanel : Panel 
    {
        private object instance;

        public object Instance
        {
            get
            {
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        public ObjectPanel()
        {
        }

        public ObjectPanel(object obj)
        {
            instance = obj;
        }

        /// <summary>
        /// Moves each other control whose Top is below child's Top by newCtl.Height, down when
        /// bExpand and up otherwise; with child at 10, a control at 40 and height 25, it goes to 65
        /// or 15.
        /// </summary>
        public void ReLayoutChild(Control child, Control newCtl, bool bExpand)
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                if (child != Controls[i] && Controls[i].Top > (child.Top))
                {
                    if (bExpand)
                    {
                        this.Controls[i].Top += newCtl.Height;
                    }
                    else
                    {
                        Controls[i].Top -= newCtl.Height;
                    }
                }
            }
        }

        public virtual void Reset()
        {
            instance = null;
            this.Tag = null;
            // Disposing a child removes it and frees its handle.
            while (Controls.Count > 0)
            {
                Controls[0].Dispose();
            }
        }

    }
}

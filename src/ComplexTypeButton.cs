using System;
using System.Windows.Forms;

namespace SoapPanda
{
    /// <summary>
    /// Button of a complex-typed member: its Tag holds the object, UserControl the editor that
    /// opens below it.
    /// </summary>
    public class ComplexTypeButton : Button
    {
        private OpenCloseState openState = OpenCloseState.Close;
        private ComplexType userControl;

        public OpenCloseState OpenState
        {
            get { return openState; }
            set { openState = value; }
        }

        public ComplexType UserControl
        {
            get { return userControl; }
            set { userControl = value; }
        }

        public ComplexTypeButton()
        {
            Size = new System.Drawing.Size(MainForm.LABEL_WIDTH + MainForm.COMPLEX_BUTTON_WIDTH, MainForm.CONTROL_HEIGHT);
        }

        /// <summary>
        /// The Tag is set before the button is added, so the caption is made then.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (string.IsNullOrEmpty(Text) && Tag != null)
            {
                Text = string.Format("Set {0} Instance Field Members", Tag.GetType().Name);
            }
        }
    }
}

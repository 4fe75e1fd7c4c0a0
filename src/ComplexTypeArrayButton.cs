using System;
using System.Windows.Forms;

namespace SoapPanda
{
    /// <summary>
    /// Button of an array-typed member: its Tag holds the items as an ArrayList, ArrayType their
    /// element type and UserControl the editor that opens below it.
    /// </summary>
    public class ComplexTypeArrayButton : Button
    {
        private OpenCloseState openState = OpenCloseState.Close;
        private ComplexTypeArray userControl;
        private Type arrayType;

        public OpenCloseState OpenState
        {
            get { return openState; }
            set { openState = value; }
        }

        public ComplexTypeArray UserControl
        {
            get { return userControl; }
            set { userControl = value; }
        }

        public Type ArrayType
        {
            get { return arrayType; }
            set { arrayType = value; }
        }

        public ComplexTypeArrayButton()
        {
            Size = new System.Drawing.Size(MainForm.LABEL_WIDTH + MainForm.COMPLEX_BUTTON_WIDTH, MainForm.CONTROL_HEIGHT);
        }

        /// <summary>
        /// The ArrayType is set before the button is added, so the caption is made then.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (string.IsNullOrEmpty(Text) && arrayType != null)
            {
                Text = string.Format("Add or Remove {0} Instance Array Objects", arrayType.Name);
            }
        }
    }
}

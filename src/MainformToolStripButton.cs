using System;
using System.Windows.Forms;

namespace SoapPanda
{
    /// <summary>
    /// Button on the main window's second tool strip for one plan window; a click brings that
    /// window forward.
    /// </summary>
    public class MainformToolStripButton : ToolStripButton
    {
        private Form launchForm;

        public Form LaunchForm
        {
            get { return launchForm; }
            set { launchForm = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (launchForm != null)
            {
                launchForm.Activate();
            }
        }
    }
}

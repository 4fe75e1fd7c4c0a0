using System.Collections.Generic;
using System.Windows.Forms;

namespace SoapPanda
{
    // SKELETON - to be written
    public class RunTestPlanDlg : Form
    {
        public RunTestPlanDlg(List<TestCase> tests) { }
    }
}

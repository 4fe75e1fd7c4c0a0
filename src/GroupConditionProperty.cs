using System.Windows.Forms;

namespace SoapPanda
{
    // SKELETON - to be written
    public class GroupConditionProperty : Form
    {
        public GroupConditionProperty(string actualResponse) { }
        public GroupCondition GrpCondition { get; set; }
        public bool IsChanged { get; set; }
    }
}

using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace SoapPanda
{
    /// <summary>
    /// State of the node lock
    /// </summary>
    public enum LockState { Lock = 0, Unlock = 1 };
}

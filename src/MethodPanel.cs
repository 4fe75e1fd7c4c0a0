/*
 * Panel that carries a reflected MethodInfo alongside the object kept by ObjectPanel; Reset clears
 * the base instance, tag and child controls, then drops the MethodInfo.
 */
using System.Reflection;

namespace SoapPanda
{
    public class MethodPanel : ObjectPanel
    {
        private MethodInfo methodInfo;

        public MethodInfo MethodInfo
        {
            get
            {
                return methodInfo;
            }
            set
            {
                methodInfo = value;
            }
        }
        public MethodPanel(){
        }

        public MethodPanel(object obj, MethodInfo mi)
            : base(obj)
        {
            methodInfo = mi;
        }

    

        public override void Reset()
        {
            base.Reset();
            methodInfo = null;
        }
    }
}

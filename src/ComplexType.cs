using System.Reflection;
using System.Windows.Forms;

namespace SoapPanda
{
    // SKELETON - to be written
    public class ComplexType : ObjectPanel
    {
        public ComplexType(Assembly assembly, object obj, Control parent, SerializableDictionary<string, object> lockFieldDictionary, bool b1, bool b2) : base(obj) { }
        public void SetAll(object obj) { }
        public void GetAll(object obj) { }
    }
}

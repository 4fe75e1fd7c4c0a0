using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace SoapPanda
{
    // SKELETON - to be written
    public class ComplexTypeArray : ObjectPanel
    {
        public ComplexTypeArray(Assembly assembly, ArrayList list, Type elementType, Control parent, SerializableDictionary<string, object> lockFieldDictionary, bool b1, bool b2) : base(list) { }
        public void SetAll() { }
        public void GetAll() { }
    }
}

/*
 * Provides a dialog that edits one object or array in place, plus static helpers used by editor
 * controls. ComplexProperty builds its editor on Load. It uses ComplexTypeArray for arrays and
 * ComplexType otherwise, and binds both to the active main form's lock dictionary. On OK it writes
 * the edited values back into the object it was given. Util copies fields between objects by
 * reflection, keeps each field's companion Specified check box in step with its input control,
 * converts text to a parameter type, records locked field values by control name, and collects the
 * namespace declarations of an XML document.
 */
namespace SoapPanda
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Modal-style editor for a single object; Cancel closes without writing anything, OK writes
    /// back through whichever editor Load created.
    /// </summary>
    public class ComplexProperty : Form
    {
        private IContainer components;
        /// <summary>
        /// The object being edited; it must be non-null because Load calls GetType on it without a
        /// check.
        /// </summary>
        private object obj;
        private System.Reflection.Assembly assembly;
        private FlowLayoutPanel flowLayoutPanel1;
        private ObjectPanel objPanel;
        private Panel botPanel;
        private Button btnOK;
        private Button btnCancel;
        private MainForm activeForm;
        /// <summary>
        /// Only one of cmplxArray and cmplx is created, chosen by obj.GetType().IsArray;
        /// btnOK_Click repeats the same test to pick the same one.
        /// </summary>
        private ComplexTypeArray cmplxArray;
        private ComplexType cmplx;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a 731 by 468 client area with 10 pixels of padding; no child controls are created
        /// here, Load adds them all.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x2db, 0x1d4);
            this.Name = "ComplexProperty";
            base.Padding = new Padding(10);
            base.SizeGripStyle = SizeGripStyle.Show;
            this.Text = "ComplexProperty";
            base.Load += new EventHandler(this.ComplexProperty_Load);
            base.ResumeLayout(false);
            // Mono scales the form to its font in ResumeLayout; the panels that Resize lays out
            // exist only from Load on.
            base.Resize += new EventHandler(this.ComplexProperty_Resize);
        }

        /// <summary>
        /// Fields are stored before InitializeComponent so they are in place when the Load handler
        /// it wires up later runs.
        /// </summary>
        public ComplexProperty(System.Reflection.Assembly assembly, object obj)
        {
            this.obj = obj;
            this.assembly = assembly;
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the whole control tree: the editor inside objPanel, objPanel inside a scrolling
        /// flow panel, and the OK and Cancel buttons in a bottom panel.
        /// </summary>
        private void ComplexProperty_Load(object sender, EventArgs e)
        {
            // The lock dictionary of this main form is handed to the editor, so fields locked
            // there show up in this dialog too.
            this.activeForm = MainForm.GetActiveMainForm();
            this.objPanel = new ObjectPanel(this.obj);
            this.objPanel.AutoSize = true;
            this.objPanel.Location = new Point(0, 0);
            this.objPanel.Name = "topPanel";
            if (this.obj.GetType().IsArray)
            {
                // The element type is passed separately because the ArrayList copy no longer
                // carries the array's element type.
                this.cmplxArray = new ComplexTypeArray(this.assembly, new ArrayList((Array)this.obj), this.obj.GetType().GetElementType(), this.objPanel, this.activeForm.LockFieldDictionary, true, false);
                this.objPanel.Controls.Add(this.cmplxArray);
            }
            else
            {
                this.cmplx = new ComplexType(this.assembly, this.obj, this.objPanel, this.activeForm.LockFieldDictionary, true, false);
                this.objPanel.Controls.Add(this.cmplx);
            }
            this.botPanel = new Panel();
            this.botPanel.Dock = DockStyle.Bottom;
            this.botPanel.Name = "botPanel";
            this.btnOK = new Button();
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "Ok";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel = new Button();
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.botPanel.Controls.Add(this.btnOK);
            this.botPanel.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Name = "fPanel1";
            this.flowLayoutPanel1.Controls.Add(this.objPanel);
            base.Controls.Add(this.flowLayoutPanel1);
            base.Controls.Add(this.botPanel);
            // Runs the layout once by hand, because the Resize handler only fires on later size
            // changes.
            this.ComplexProperty_Resize(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Writes back and then closes; if obj is null it closes without writing.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.obj != null)
            {
                if (this.obj.GetType().IsArray)
                {
                    // SetAll runs before the copy below reads Instance. Example: editing a
                    // 3-element array into 5 entries copies only the first 3; shrinking it to 2
                    // overwrites positions 0 and 1 and leaves position 2 unchanged.
                    this.cmplxArray.SetAll();
                    // The editor works on a copy; the stored array keeps its length.
                    ((ArrayList)this.cmplxArray.Instance).CopyTo(0, (Array)this.obj, 0, Math.Min(((ArrayList)this.cmplxArray.Instance).Count, ((Array)this.obj).Length));
                }
                else
                {
                    // The non-array editor writes straight into the original object, so the caller
                    // sees the changes without receiving a new reference.
                    this.cmplx.SetAll(this.obj);
                }
            }
            base.Close();
        }

        /// <summary>
        /// Lays out from the outer Width and Height of the form. Example: at width 731 the OK
        /// button sits at x 165 (365 minus 200) and Cancel at x 415; the flow panel takes the
        /// height minus 90, and a 50 pixel bottom panel starts 70 pixels above the bottom.
        /// </summary>
        private void ComplexProperty_Resize(object sender, EventArgs e)
        {
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.Size = new Size(base.Width - 10, base.Height - 90);
            this.botPanel.Location = new Point(3, base.Height - 70);
            this.botPanel.Size = new Size(base.Width, 0x32);
            this.btnOK.Location = new Point((base.Width / 2) - 200, 15);
            this.btnCancel.Location = new Point((base.Width / 2) + 50, 15);
        }
    }

    public class Util
    {
        /// <summary>
        /// Copies every instance field, public and non-public, from src onto the member with the
        /// same name on dest, and returns dest. A non-array object value is replaced by a fresh
        /// instance from assembly, filled recursively, when assembly can create its type; otherwise
        /// the source reference itself is assigned. A field that dest lacks, or that fails to copy,
        /// is skipped by the empty catch, so the remaining fields are still copied.
        /// </summary>
        public static object Clone(System.Reflection.Assembly assembly, object src, object dest)
        {
            FieldInfo[] fields = src.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (src.GetType().IsEnum)
            {
                // Enums skip the field loop: the same value is re-created from its name and
                // returned in place of dest.
                return Enum.Parse(src.GetType(), src.ToString());
            }
            foreach (FieldInfo info in fields)
            {
                try
                {
                    object value = info.GetValue(src);
                    // Null source fields are not written, so dest keeps whatever value that field
                    // already had.
                    if (value != null)
                    {
                        if (info.FieldType.IsArray)
                        {
                            Array array = (Array)value;
                            // The copy has the source length and the field's declared element
                            // type, not the runtime type of each element.
                            Array copy = Array.CreateInstance(info.FieldType.GetElementType(), array.Length);
                            for (int i = 0; i < array.Length; i++)
                            {
                                object valueToCopy = array.GetValue(i);
                                if (valueToCopy != null)
                                {
                                    if (IsBasicType(valueToCopy.GetType()))
                                    {
                                        copy.SetValue(valueToCopy, i);
                                    }
                                    else
                                    {
                                        // Elements that are not basic types are created from the
                                        // declared element type. If assembly cannot create that
                                        // type, the slot in the copy becomes null rather than
                                        // sharing the source element.
                                        object objInstance = assembly.CreateInstance(info.FieldType.GetElementType().FullName);
                                        if ((objInstance != null) && !valueToCopy.Equals(objInstance))
                                        {
                                            Clone(assembly, valueToCopy, objInstance);
                                        }
                                        copy.SetValue(objInstance, i);
                                    }
                                }
                                else
                                {
                                    copy.SetValue(null, i);
                                }
                            }
                            value = copy;
                        }
                        else
                        {
                            // Types not defined in assembly, such as strings or other framework
                            // types, give null here, so the original value is assigned as-is.
                            object fieldInstance = assembly.CreateInstance(value.GetType().FullName);
                            if ((fieldInstance != null) && !value.Equals(fieldInstance))
                            {
                                value = Clone(assembly, value, fieldInstance);
                            }
                        }
                        // SetField together with SetProperty lets the name bind to either a field
                        // or a property on dest.
                        dest.GetType().InvokeMember(info.Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.SetField | BindingFlags.SetProperty, null, dest, new object[] { value });
                    }
                }
                catch (Exception)
                {
                }
            }
            return dest;
        }

        /// <summary>
        /// Control names follow a "&lt;field&gt;_&lt;suffix&gt;" pattern. Example: clicking
        /// "Age_chk" looks among its direct siblings for "AgeSpecified_chk" and ticks it. It only
        /// ever ticks, never unticks.
        /// </summary>
        public static void chk_Click(object sender, EventArgs e)
        {
            CheckBox box = (CheckBox)sender;
            if (box.Parent != null)
            {
                string[] strArray = box.Name.Split(new char[] { '_' });
                if (strArray.Length > 0)
                {
                    Control[] controlArray = box.Parent.Controls.Find(string.Format("{0}Specified_chk", strArray[0]), false);
                    if ((controlArray != null) && (controlArray.Length > 0))
                    {
                        CheckBox specifiedBox = (CheckBox)controlArray[0];
                        if ((specifiedBox != null) && !specifiedBox.Checked)
                        {
                            specifiedBox.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same sibling lookup as chk_Click, triggered by a combo box: any click marks the field as
        /// specified.
        /// </summary>
        public static void cmb_Click(object sender, EventArgs e)
        {
            ComboBox box = (ComboBox)sender;
            if (box.Parent != null)
            {
                string[] strArray = box.Name.Split(new char[] { '_' });
                if (strArray.Length > 0)
                {
                    Control[] controlArray = box.Parent.Controls.Find(string.Format("{0}Specified_chk", strArray[0]), false);
                    if ((controlArray != null) && (controlArray.Length > 0))
                    {
                        CheckBox specifiedBox = (CheckBox)controlArray[0];
                        if ((specifiedBox != null) && !specifiedBox.Checked)
                        {
                            specifiedBox.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the click handlers, this handler also unticks. Text that is empty or only
        /// whitespace clears the sibling Specified box, and any other text ticks it.
        /// </summary>
        public static void txt_TextChanged(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            if (box.Parent != null)
            {
                string[] strArray = box.Name.Split(new char[] { '_' });
                if (strArray.Length > 0)
                {
                    Control[] controlArray = box.Parent.Controls.Find(string.Format("{0}Specified_chk", strArray[0]), false);
                    if ((controlArray != null) && (controlArray.Length > 0))
                    {
                        CheckBox specifiedBox = (CheckBox)controlArray[0];
                        if (specifiedBox != null)
                        {
                            if (string.IsNullOrEmpty(box.Text.Trim()))
                            {
                                specifiedBox.Checked = false;
                            }
                            else
                            {
                                specifiedBox.Checked = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no converter exists or conversion throws. Example: "42" with Int32
        /// gives 42, while "abc" gives null, the same result as a converted null.
        /// </summary>
        public static object ConvertTextToParameterType(string value, Type paramType)
        {
            object result = null;
            try
            {
                TypeConverter converter = TypeDescriptor.GetConverter(paramType);
                if (converter != null)
                {
                    result = converter.ConvertFromString(value);
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// The button's Tag holds the input control it guards, and that control's Name is the
        /// dictionary key. Nothing happens without a dictionary.
        /// </summary>
        public static void btnLockUnlock_Click(object sender, EventArgs e)
        {
            LockButton button = (LockButton)sender;
            if (button.LockFieldDictionary != null)
            {
                Control tag = (Control)button.Tag;
                if (button.LockState == LockState.Unlock)
                {
                    button.LockState = LockState.Lock;
                    // Any old entry is removed first, so locking the same field twice does not
                    // fail on a duplicate key.
                    if (button.LockFieldDictionary.ContainsKey(tag.Name))
                    {
                        button.LockFieldDictionary.Remove(tag.Name);
                    }
                    // Complex editors store the object held in their Tag, check boxes their
                    // Checked, text boxes and enum combo boxes their text.
                    if (tag is ComplexTypeButton || tag is ComplexTypeArrayButton)
                    {
                        button.LockFieldDictionary.Add(tag.Name, tag.Tag);
                    }
                    else if (tag is CheckBox)
                    {
                        button.LockFieldDictionary.Add(tag.Name, ((CheckBox)tag).Checked);
                    }
                    else if (tag is TextBox || tag is ComboBox)
                    {
                        button.LockFieldDictionary.Add(tag.Name, tag.Text);
                    }
                }
                else
                {
                    // Remove on a missing key is harmless, so unlocking a control whose type
                    // stored nothing still works.
                    button.LockState = LockState.Unlock;
                    button.LockFieldDictionary.Remove(tag.Name);
                }
                // Redraws the button so it shows its new lock state at once.
                button.Refresh();
            }
        }

        /// <summary>
        /// Parses the document with no resolver, so external references are not fetched. It then
        /// visits the root and all its descendant elements and gathers the namespace declarations
        /// made on each one. When a prefix is declared more than once, the first declaration in
        /// document order wins.
        /// </summary>
        public static IDictionary<string, string> GetAllNamespaces(string xmlDoc)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xmlDoc);
            System.Xml.XPath.XPathNavigator navigator = document.DocumentElement.CreateNavigator();
            System.Xml.XPath.XPathNodeIterator iterator = navigator.SelectDescendants(System.Xml.XPath.XPathNodeType.Element, true);
            IDictionary<string, string> dictionary = new Dictionary<string, string>();
            while (iterator.MoveNext())
            {
                IDictionary<string, string> namespacesInScope = iterator.Current.GetNamespacesInScope(XmlNamespaceScope.Local);
                foreach (KeyValuePair<string, string> pair in namespacesInScope)
                {
                    if (!dictionary.ContainsKey(pair.Key))
                    {
                        dictionary.Add(pair);
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Enums count as basic, along with types whose short name is String, Boolean, Int32,
        /// Int16, Int64 or Double. Anything else, such as DateTime or Decimal, is treated by Clone
        /// as an object to copy field by field.
        /// </summary>
        public static bool IsBasicType(System.Type type)
        {
            if (type.IsEnum)
            {
                return true;
            }
            string name = type.Name;
            switch (name)
            {
                case "string":
                case "String":
                case "bool":
                case "Boolean":
                case "int":
                case "Int32":
                case "Int16":
                case "Int64":
                case "double":
                case "Double":
                    return true;
            }
            return false;
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SoapPanda
{
    /// <summary>
    /// Editor of one object's public fields and properties, one row per member laid out as the
    /// main form lays out a member. Complex and array members open nested editors inside this one,
    /// below their button. A value of a basic type (a string or int reply, an array item) gets a
    /// single row, and SetAll then replaces Instance instead of writing into it.
    /// </summary>
    public class ComplexType : ObjectPanel
    {
        private Assembly assembly;
        private SerializableDictionary<string, object> lockFieldDictionary;
        private bool bReserved;
        private bool bApplyLocked;
        // Row i edits members[i] through inputs[i]; the single row of a basic value has no member.
        private List<MemberInfo> members = new List<MemberInfo>();
        private List<Control> inputs = new List<Control>();

        /// <param name="bReserved">True at every call; only handed on to nested editors.</param>
        /// <param name="bApplyLocked">Locked values (keyed by control name) fill the rows and obj;
        /// otherwise obj's own values are shown.</param>
        public ComplexType(Assembly assembly, object obj, Control parent, SerializableDictionary<string, object> lockFieldDictionary, bool bReserved, bool bApplyLocked) : base(obj)
        {
            this.assembly = assembly;
            this.lockFieldDictionary = lockFieldDictionary;
            this.bReserved = bReserved;
            this.bApplyLocked = bApplyLocked;
            BorderStyle = BorderStyle.FixedSingle;
            Build(obj, bApplyLocked);
            if (bApplyLocked) SetAll(obj);
        }

        /// <summary>
        /// The same test as the main form's complex-type branch.
        /// </summary>
        internal static bool IsComplex(Type type)
        {
            return type.Namespace != null && !type.Namespace.StartsWith("System") && type.IsClass;
        }

        private static Type MemberType(MemberInfo member)
        {
            return member is FieldInfo ? ((FieldInfo)member).FieldType : ((PropertyInfo)member).PropertyType;
        }

        private void Build(object obj, bool bLocked)
        {
            Instance = obj;
            members.Clear();
            inputs.Clear();
            Type type = obj.GetType();
            if (!IsComplex(type))
            {
                members.Add(null);
            }
            else
            {
                members.AddRange(type.GetFields(BindingFlags.Public | BindingFlags.Instance));
                foreach (PropertyInfo pi in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (pi.CanRead && pi.GetSetMethod() != null && pi.GetIndexParameters().Length == 0) members.Add(pi);
                }
            }
            int top = MainForm.OFFSET;
            foreach (MemberInfo member in members)
            {
                if (member == null)
                {
                    AddRow(type.Name, type, obj, top, bLocked);
                }
                else
                {
                    AddRow(member.Name, MemberType(member), type.InvokeMember(member.Name, BindingFlags.GetField | BindingFlags.GetProperty
                        | BindingFlags.Public | BindingFlags.Instance, null, obj, null), top, bLocked);
                }
                top += MainForm.CONTROL_HEIGHT + MainForm.OFFSET;
            }
            Size = new Size(3 * MainForm.OFFSET + MainForm.LABEL_WIDTH + MainForm.TEXTBOX_WIDTH + 20, top);
        }

        /// <summary>
        /// Every control gets its value before it is added, so the change handlers fired meanwhile
        /// find no parent and write nothing.
        /// </summary>
        private void AddRow(string name, Type type, object value, int top, bool bLocked)
        {
            string suffix = type.IsArray || IsComplex(type) ? "_btn" : type == typeof(bool) ? "_chk" : type.IsEnum ? "_cmb" : "_txt";
            object locked = null;
            bool bIsLocked = lockFieldDictionary != null && lockFieldDictionary.TryGetValue(name + suffix, out locked);
            if (!bLocked) locked = null;
            Control input;
            if (type.IsArray)
            {
                ComplexTypeArrayButton arrBtn = new ComplexTypeArrayButton();
                arrBtn.ArrayType = type.GetElementType();
                // A locked array is kept as the button's ArrayList.
                ICollection items = (locked as ICollection) ?? (value as ICollection);
                arrBtn.Tag = items == null ? new ArrayList() : new ArrayList(items);
                arrBtn.Click += arr_btn_Click;
                input = arrBtn;
            }
            else if (suffix == "_btn")
            {
                ComplexTypeButton cmplxBtn = new ComplexTypeButton();
                cmplxBtn.Tag = locked != null && locked.GetType() == type ? locked : value ?? Activator.CreateInstance(type);
                cmplxBtn.Click += cmplx_btn_Click;
                input = cmplxBtn;
            }
            else if (suffix == "_chk")
            {
                CheckBox chk = new CheckBox();
                chk.Checked = (bool)(locked ?? value);
                chk.Click += Util.chk_Click;
                chk.CheckedChanged += input_Changed;
                input = chk;
            }
            else if (suffix == "_cmb")
            {
                ComboBox cmb = new ComboBox();
                cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                cmb.Items.AddRange(Enum.GetNames(type));
                cmb.SelectedItem = (locked ?? value).ToString();
                cmb.Click += Util.cmb_Click;
                cmb.SelectedIndexChanged += input_Changed;
                input = cmb;
            }
            else
            {
                TextBox txt = new TextBox();
                txt.Text = Convert.ToString(locked ?? value);
                txt.TextChanged += Util.txt_TextChanged;
                txt.TextChanged += input_Changed;
                input = txt;
            }
            input.Name = name + suffix;
            // Buttons take the label's place and push the label right of them, as in the main form;
            // every lock button stands in one column.
            bool bButton = suffix == "_btn";
            input.Location = new Point(bButton ? MainForm.OFFSET : 2 * MainForm.OFFSET + MainForm.LABEL_WIDTH, top);
            if (!bButton) input.Size = new Size(MainForm.TEXTBOX_WIDTH, MainForm.CONTROL_HEIGHT);

            Label lbl = new Label();
            lbl.Location = new Point(bButton ? 2 * MainForm.OFFSET + MainForm.LABEL_WIDTH + MainForm.COMPLEX_BUTTON_WIDTH : MainForm.OFFSET, top);
            lbl.Name = string.Format("{0}_lbl", name);
            lbl.Size = new Size(bButton ? MainForm.TEXTBOX_WIDTH - MainForm.COMPLEX_BUTTON_WIDTH - MainForm.OFFSET : MainForm.LABEL_WIDTH, MainForm.CONTROL_HEIGHT);
            lbl.Text = string.Format("{0}({1})", name, type.Name);

            LockButton lockBtn = new LockButton(lockFieldDictionary);
            lockBtn.Location = new Point(2 * MainForm.OFFSET + MainForm.LABEL_WIDTH + MainForm.TEXTBOX_WIDTH, top);
            lockBtn.Name = string.Format("{0}_btn_lock_unlock", name);
            lockBtn.Tag = input;
            lockBtn.LockState = bIsLocked ? LockState.Lock : LockState.Unlock;
            lockBtn.Click += Util.btnLockUnlock_Click;

            Controls.Add(lbl);
            Controls.Add(input);
            Controls.Add(lockBtn);
            inputs.Add(input);
        }

        private void input_Changed(object sender, EventArgs e)
        {
            WriteThrough(((Control)sender).Parent);
        }

        /// <summary>
        /// The main form hands an array editor's list to the call without SetAll, so on the method
        /// panel every edit is written at once through the outermost editor into the objects.
        /// Elsewhere (replies, stored test data) only SetAll writes, so Cancel leaves the object
        /// as it was.
        /// </summary>
        internal static void WriteThrough(Control editor)
        {
            while (editor != null && (editor.Parent is ComplexType || editor.Parent is ComplexTypeArray)) editor = editor.Parent;
            if (editor == null || !(editor.Parent is MethodPanel)) return;
            if (editor is ComplexType)
            {
                ((ComplexType)editor).SetAll(((ComplexType)editor).Instance);
            }
            else
            {
                ((ComplexTypeArray)editor).SetAll();
            }
        }

        /// <summary>
        /// Moves panel's controls below child by nested's height, grows or shrinks panel by as much
        /// and makes the panels around it do the same, up to the one holding the outermost editor,
        /// so an editor's Height is always what was shifted for it.
        /// </summary>
        internal static void Grow(ObjectPanel panel, Control child, Control nested, bool bExpand)
        {
            panel.ReLayoutChild(child, nested, bExpand);
            panel.Height += bExpand ? nested.Height : -nested.Height;
            if (panel.Parent is ComplexType || panel.Parent is ComplexTypeArray)
            {
                Grow((ObjectPanel)panel.Parent, panel, nested, bExpand);
            }
            else if (panel.Parent is ObjectPanel)
            {
                ((ObjectPanel)panel.Parent).ReLayoutChild(panel, nested, bExpand);
            }
        }

        /// <summary>
        /// Widens the editors around a nested one that reaches past their right edge.
        /// </summary>
        internal static void Fit(Control editor)
        {
            for (Control c = editor; c.Parent is ComplexType || c.Parent is ComplexTypeArray; c = c.Parent)
            {
                c.Parent.Width = Math.Max(c.Parent.Width, c.Right + MainForm.OFFSET);
            }
        }

        private void cmplx_btn_Click(object sender, EventArgs e)
        {
            ComplexTypeButton btn = (ComplexTypeButton)sender;
            if (btn.UserControl == null)
            {
                btn.UserControl = new ComplexType(assembly, btn.Tag, this, lockFieldDictionary, bReserved, bApplyLocked);
            }
            btn.OpenState = OpenClose(btn, btn.UserControl, btn.OpenState == OpenCloseState.Close);
        }

        private void arr_btn_Click(object sender, EventArgs e)
        {
            ComplexTypeArrayButton btn = (ComplexTypeArrayButton)sender;
            if (btn.UserControl == null)
            {
                btn.UserControl = new ComplexTypeArray(assembly, (ArrayList)btn.Tag, btn.ArrayType, this, lockFieldDictionary, bReserved, bApplyLocked);
            }
            btn.OpenState = OpenClose(btn, btn.UserControl, btn.OpenState == OpenCloseState.Close);
            btn.Text = btn.OpenState == OpenCloseState.Open ? "Click here to go back to method" : string.Format("Add or Remove {0} Instance Array Objects", btn.ArrayType.Name);
        }

        /// <summary>
        /// The rows below the button are moved before the nested editor is added below it, and
        /// moved back after it is removed, so the editor itself is never shifted.
        /// </summary>
        private OpenCloseState OpenClose(Control btn, ObjectPanel editor, bool bOpen)
        {
            if (!bOpen) Controls.Remove(editor);
            Grow(this, btn, editor, bOpen);
            if (bOpen)
            {
                editor.Location = new Point(MainForm.OFFSET, btn.Top + MainForm.CONTROL_HEIGHT);
                Controls.Add(editor);
                Fit(editor);
            }
            return bOpen ? OpenCloseState.Open : OpenCloseState.Close;
        }

        private static object ValueOf(Control input, Type type)
        {
            if (input is CheckBox) return ((CheckBox)input).Checked;
            if (input is ComboBox) return Enum.Parse(type, ((ComboBox)input).SelectedItem.ToString());
            if (input is TextBox) return Util.ConvertTextToParameterType(input.Text, type);
            if (input is ComplexTypeButton)
            {
                ComplexTypeButton btn = (ComplexTypeButton)input;
                if (btn.UserControl != null) btn.UserControl.SetAll(btn.Tag);
                return btn.Tag;
            }
            ComplexTypeArrayButton arrBtn = (ComplexTypeArrayButton)input;
            if (arrBtn.UserControl != null) arrBtn.UserControl.SetAll();
            return ((ArrayList)arrBtn.Tag).ToArray(arrBtn.ArrayType);
        }

        /// <summary>
        /// Writes every row, nested editors included, into obj; the Specified members are rows of
        /// their own, so they follow their check boxes. Text that does not convert leaves its
        /// member as it was.
        /// </summary>
        public void SetAll(object obj)
        {
            Instance = obj;
            for (int i = 0; i < inputs.Count; i++)
            {
                object value = ValueOf(inputs[i], members[i] == null ? obj.GetType() : MemberType(members[i]));
                if (value == null) continue;
                if (members[i] == null)
                {
                    Instance = value;
                }
                else
                {
                    obj.GetType().InvokeMember(members[i].Name, BindingFlags.SetField | BindingFlags.SetProperty
                        | BindingFlags.Public | BindingFlags.Instance, null, obj, new object[] { value });
                }
            }
        }

        /// <summary>
        /// Open nested editors are closed first, so this editor and those around it shrink back to
        /// its own rows, which are then built anew from obj.
        /// </summary>
        public void GetAll(object obj)
        {
            foreach (Control control in new ArrayList(Controls))
            {
                if (control is ComplexTypeButton && ((ComplexTypeButton)control).OpenState == OpenCloseState.Open) cmplx_btn_Click(control, null);
                if (control is ComplexTypeArrayButton && ((ComplexTypeArrayButton)control).OpenState == OpenCloseState.Open) arr_btn_Click(control, null);
            }
            Controls.Clear();
            Build(obj, false);
        }
    }
}

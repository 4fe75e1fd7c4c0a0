using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SoapPanda
{
    /// <summary>
    /// Editor of the items of an ArrayList (its Instance): one ComplexType per item, a single row
    /// for items of a basic type, each with a Remove button at its left, and an Add button below
    /// them. Add and Remove change the list at once; SetAll writes the editors into the items.
    /// </summary>
    public class ComplexTypeArray : ObjectPanel
    {
        private static int ARRAY_BUTTON_WIDTH = 70;
        private Assembly assembly;
        private Type elementType;
        private SerializableDictionary<string, object> lockFieldDictionary;
        private bool bReserved;
        private bool bApplyLocked;
        // editors[i] edits item i of the list.
        private List<ComplexType> editors = new List<ComplexType>();
        private Button btnAdd = new Button();

        public ComplexTypeArray(Assembly assembly, ArrayList list, Type elementType, Control parent, SerializableDictionary<string, object> lockFieldDictionary, bool bReserved, bool bApplyLocked) : base(list)
        {
            this.assembly = assembly;
            this.elementType = elementType;
            this.lockFieldDictionary = lockFieldDictionary;
            this.bReserved = bReserved;
            this.bApplyLocked = bApplyLocked;
            BorderStyle = BorderStyle.FixedSingle;
            btnAdd.Location = new Point(MainForm.OFFSET, MainForm.OFFSET);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(ARRAY_BUTTON_WIDTH, MainForm.CONTROL_HEIGHT);
            btnAdd.Text = "Add";
            btnAdd.Click += btnAdd_Click;
            Controls.Add(btnAdd);
            Size = new Size(3 * MainForm.OFFSET + ARRAY_BUTTON_WIDTH, 2 * MainForm.OFFSET + MainForm.CONTROL_HEIGHT);
            GetAll();
            if (bApplyLocked) SetAll();
        }

        /// <summary>
        /// The new item's editor takes the Add button's place and the Add button moves below it.
        /// The editor and its Remove button hold each other in their Tags.
        /// </summary>
        private void AddEditor(object item)
        {
            ComplexType editor = new ComplexType(assembly, item, this, lockFieldDictionary, bReserved, bApplyLocked);
            editor.Location = new Point(2 * MainForm.OFFSET + ARRAY_BUTTON_WIDTH, btnAdd.Top);
            Button btnRemove = new Button();
            btnRemove.Location = new Point(MainForm.OFFSET, btnAdd.Top);
            btnRemove.Size = btnAdd.Size;
            btnRemove.Text = "Remove";
            btnRemove.Tag = editor;
            btnRemove.Click += btnRemove_Click;
            editor.Tag = btnRemove;
            btnAdd.Top += editor.Height;
            ComplexType.Grow(this, btnAdd, editor, true);
            Controls.Add(btnRemove);
            Controls.Add(editor);
            ComplexType.Fit(editor);
            editors.Add(editor);
        }

        private void RemoveEditor(ComplexType editor)
        {
            Button btnRemove = (Button)editor.Tag;
            Controls.Remove(editor);
            Controls.Remove(btnRemove);
            editors.Remove(editor);
            ComplexType.Grow(this, btnRemove, editor, false);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            object item = elementType == typeof(string) ? string.Empty : Activator.CreateInstance(elementType);
            ((ArrayList)Instance).Add(item);
            AddEditor(item);
            ComplexType.WriteThrough(this);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            ComplexType editor = (ComplexType)((Button)sender).Tag;
            ((ArrayList)Instance).RemoveAt(editors.IndexOf(editor));
            RemoveEditor(editor);
            ComplexType.WriteThrough(this);
        }

        /// <summary>
        /// Items of a basic type are replaced in the list by their editor's value.
        /// </summary>
        public void SetAll()
        {
            ArrayList list = (ArrayList)Instance;
            for (int i = 0; i < editors.Count; i++)
            {
                editors[i].SetAll(list[i]);
                list[i] = editors[i].Instance;
            }
        }

        /// <summary>
        /// Removes every item editor (shrinking as it goes) and builds one for each list item.
        /// </summary>
        public void GetAll()
        {
            while (editors.Count > 0) RemoveEditor(editors[0]);
            foreach (object item in (ArrayList)Instance) AddEditor(item);
        }
    }
}

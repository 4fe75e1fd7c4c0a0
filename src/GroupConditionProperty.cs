/*
 * Edits a GroupCondition held by reference. The constructor fills the operator list from the
 * LOGICAL_OPERATOR_TYPE names, shows the given reply read-only and installs a fresh group with the
 * And operator, which a caller may replace by assigning GrpCondition. The setter selects the
 * group's operator in the combo and redraws the list of conditions. Add, Edit and Remove change
 * the group's Conditions list at once and redraw it, while only OK writes the operator back.
 * Callers read GrpCondition and IsChanged after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SoapPanda
{
    /// <summary>
    /// Dialog for editing one GroupCondition: its logical operator and its list of conditions.
    /// The reply the test case got is shown so that XPaths can be written against it.
    /// </summary>
    public class GroupConditionProperty : System.Windows.Forms.Form
    {
        // Fields
        private GroupCondition grpCondition;
        /// <summary>
        /// Set by Add, Edit, Remove and by a changed operator on OK; nothing clears it, not even
        /// assigning a new GrpCondition.
        /// </summary>
        private bool isChanged;

        // Methods
        public GroupConditionProperty(string actualResponse)
        {
            this.InitializeComponent();
            // The names are in enum order, so an operator's index is its LogicType's value.
            this.cmbOperator.Items.AddRange(Enum.GetNames(typeof(LOGICAL_OPERATOR_TYPE)));
            this.txtResponse.Text = actualResponse;
            GroupCondition group = new GroupCondition();
            group.GroupOperator = new LogicalOperator(LOGICAL_OPERATOR_TYPE.And);
            // Going through the setter rather than the field selects And in the combo and empties
            // the list, so InitializeComponent and the combo items above must exist first.
            this.GrpCondition = group;
        }

        public GroupCondition GrpCondition
        {
            get { return this.grpCondition; }
            set
            {
                this.grpCondition = value;
                // Throws if LogicType's value is not an index of the combo items, so the items
                // must be filled before any assignment; value and its GroupOperator must not be
                // null.
                this.cmbOperator.SelectedIndex = (int)value.GroupOperator.LogicType;
                this.LoadConditions();
            }
        }

        /// <summary>
        /// True once the operator was changed or a condition added, edited or removed. Conditions
        /// are changed in place in the group, so they stay changed even when Cancel is pressed.
        /// </summary>
        public bool IsChanged
        {
            get { return this.isChanged; }
        }

        private void LoadConditions()
        {
            this.listView1.Items.Clear();
            // The list is rebuilt from scratch, so rows always follow the order of Conditions.
            foreach (Condition condition in this.grpCondition.Conditions)
            {
                ListViewItem item = this.listView1.Items.Add(new ListViewItem(new string[] { condition.XPath, Enum.GetName(typeof(ARITHMATIC_OPERATOR_TYPE), condition.ConditionOperator.OperatorType), Enum.GetName(typeof(ValueType), condition.ConditionValueType), condition.ExpectedValue }));
                // Edit and Remove read the Condition back from this Tag.
                item.Tag = condition;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The new condition joins the group only when its dialog returns OK.
            Condition condition = new Condition();
            // On Cancel the new Condition is simply dropped and nothing changes.
            if (new ConditionProperty(condition, false).ShowDialog() == DialogResult.OK)
            {
                this.grpCondition.Conditions.Add(condition);
                this.isChanged = true;
                this.LoadConditions();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Also runs on a double-click in the list. The dialog edits the tagged Condition,
            // which is the same object as the one in the group, so OK only needs a redraw; with no
            // row selected nothing happens.
            if (this.listView1.SelectedItems.Count > 0 && new ConditionProperty((Condition)this.listView1.SelectedItems[0].Tag, false).ShowDialog() == DialogResult.OK)
            {
                this.isChanged = true;
                this.LoadConditions();
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count > 0)
            {
                // Removes by reference, using the Tag object; with MultiSelect off, at most one
                // row can be selected.
                this.grpCondition.Conditions.Remove((Condition)this.listView1.SelectedItems[0].Tag);
                this.isChanged = true;
                this.LoadConditions();
            }
        }

        /// <summary>
        /// Runs before the form closes with OK, since btnOK's DialogResult is OK; Cancel skips it,
        /// so a changed combo is then lost.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Like ConditionProperty, a changed operator is replaced by a new one on OK only.
            if (this.cmbOperator.SelectedIndex != (int)this.grpCondition.GroupOperator.LogicType)
            {
                // Example: picking the second name gives index 1, which is cast to the
                // LOGICAL_OPERATOR_TYPE whose value is 1.
                this.grpCondition.GroupOperator = new LogicalOperator((LOGICAL_OPERATOR_TYPE)this.cmbOperator.SelectedIndex);
                this.isChanged = true;
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbOperator;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnXPath;
        private System.Windows.Forms.ColumnHeader columnOperator;
        private System.Windows.Forms.ColumnHeader columnType;
        private System.Windows.Forms.ColumnHeader columnValue;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtResponse;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnXPath = new System.Windows.Forms.ColumnHeader();
            this.columnOperator = new System.Windows.Forms.ColumnHeader();
            this.columnType = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtResponse = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Group Operator";
            // 
            // cmbOperator
            // 
            this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator.FormattingEnabled = true;
            this.cmbOperator.Location = new System.Drawing.Point(100, 12);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new System.Drawing.Size(87, 21);
            this.cmbOperator.TabIndex = 1;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnXPath,
            this.columnOperator,
            this.columnType,
            this.columnValue});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(12, 42);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(560, 160);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.btnEdit_Click);
            // 
            // columnXPath
            // 
            this.columnXPath.Text = "XPath";
            this.columnXPath.Width = 250;
            // 
            // columnOperator
            // 
            this.columnOperator.Text = "Operator";
            this.columnOperator.Width = 70;
            // 
            // columnType
            // 
            this.columnType.Text = "Type";
            this.columnType.Width = 50;
            // 
            // columnValue
            // 
            this.columnValue.Text = "Expected Value";
            this.columnValue.Width = 180;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(584, 42);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(65, 24);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(584, 72);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(65, 24);
            this.btnEdit.TabIndex = 4;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(584, 102);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(65, 24);
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 212);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Actual Response";
            // 
            // txtResponse
            // 
            this.txtResponse.Location = new System.Drawing.Point(12, 228);
            this.txtResponse.Multiline = true;
            this.txtResponse.Name = "txtResponse";
            this.txtResponse.ReadOnly = true;
            this.txtResponse.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtResponse.Size = new System.Drawing.Size(560, 160);
            this.txtResponse.TabIndex = 7;
            this.txtResponse.WordWrap = false;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(584, 334);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(65, 24);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(584, 364);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 24);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // GroupConditionProperty
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(661, 400);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtResponse);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.cmbOperator);
            this.Controls.Add(this.label1);
            this.Name = "GroupConditionProperty";
            this.Text = "Group Condition Property";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

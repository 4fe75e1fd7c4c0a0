/*
 * Read-only results window for one test case. On Load it lists the conditions of each And or Or
 * group in the test case's expression in a grouped, sorted details view, one row per condition,
 * coloured green when its status is true and red otherwise. Each row keeps its Condition in Tag,
 * so a double-click opens that condition in a read-only ConditionProperty dialog. The list is
 * resized along with the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SoapPanda
{
    public class ViewTestCaseResults : System.Windows.Forms.Form
    {
        // Fields
        private TestCase testCase;

        // Methods
        public ViewTestCaseResults(TestCase testCase)
        {
            this.InitializeComponent();
            // The list is filled in the Load handler, not here, so this field only has to be set
            // before the form is shown.
            this.testCase = testCase;
        }

        private void ViewTestCaseResults_Load(object sender, EventArgs e)
        {
            #region GetTestCaseResults
            this.Text = this.testCase.Name + " Results";
            // Clear removes columns as well as items, so the columns are created again after it.
            this.listView1.Clear();
            this.listView1.View = View.Details;
            this.listView1.FullRowSelect = true;
            // Ascending order compares the first column, the XPath, so rows do not keep the order
            // of the condition list.
            this.listView1.Sorting = SortOrder.Ascending;
            this.CreateColumns();
            this.LoadGroupConditions();
            #endregion
        }

        private void CreateColumns()
        {
            ColumnHeader header = new ColumnHeader();
            header.Text = "XPath";
            header.Width = 200;
            ColumnHeader header2 = new ColumnHeader();
            header2.Text = "Operator";
            header2.Width = 70;
            ColumnHeader header3 = new ColumnHeader();
            header3.Text = "Type";
            header3.Width = 50;
            ColumnHeader header4 = new ColumnHeader();
            header4.Text = "Status";
            header4.Width = 50;
            ColumnHeader header5 = new ColumnHeader();
            header5.Text = "Expected Value";
            header5.Width = 200;
            ColumnHeader header6 = new ColumnHeader();
            header6.Text = "Actual Value";
            header6.Width = 200;
            this.listView1.Columns.AddRange(new ColumnHeader[] { header, header2, header3, header4, header5, header6 });
        }

        /// <summary>
        /// Adds a titled group only for an And or Or group operator. A null group, a null operator
        /// or any other logic type adds neither the group nor any of its conditions.
        /// </summary>
        private void AddGroupCondition(GroupCondition grpCondition)
        {
            if (grpCondition != null)
            {
                string header = string.Empty;
                if ((grpCondition.GroupOperator != null) && (grpCondition.GroupOperator.LogicType == LOGICAL_OPERATOR_TYPE.And))
                {
                    header = "All conditions must be true in this Group";
                }
                else if ((grpCondition.GroupOperator != null) && (grpCondition.GroupOperator.LogicType == LOGICAL_OPERATOR_TYPE.Or))
                {
                    header = "Any one of the condition must be true";
                }
                else
                {
                    return;
                }
                ListViewGroup group = new ListViewGroup(header);
                group.Tag = grpCondition;
                this.listView1.Groups.Add(group);
                foreach (Condition condition in grpCondition.Conditions)
                {
                    // Cell order matches the headers from CreateColumns: XPath, operator, value
                    // type, status, expected value and actual value.
                    string[] items = new string[] { condition.XPath, Enum.GetName(typeof(ARITHMATIC_OPERATOR_TYPE), condition.ConditionOperator.OperatorType), Enum.GetName(typeof(ValueType), condition.ConditionValueType), condition.Status.ToString(), condition.ExpectedValue, condition.ActualValue };
                    ListViewItem item = this.listView1.Items.Add(new ListViewItem(items, group));
                    if (condition.Status)
                    {
                        item.ForeColor = Color.Green;
                    }
                    else
                    {
                        item.ForeColor = Color.Red;
                    }
                    // The double-click handler reads this Tag back as a Condition.
                    item.Tag = condition;
                }
            }
        }

        private void LoadGroupConditions()
        {
            for (int i = 0; i < this.testCase.Expression.GroupConditions.Count; i++)
            {
                this.AddGroupCondition(this.testCase.Expression.GroupConditions[i]);
            }
        }

        private void ViewTestCaseResults_Resize(object sender, EventArgs e)
        {
            // Keeps fixed margins from the outer form size: a form of 800 by 400 gives a list of
            // 770 by 340.
            this.listView1.Size = new Size(base.Size.Width - 30, base.Size.Height - 60);
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.listView1.SelectedItems.Count > 0)
            {
                // Passing true hides Ok, so the results cannot be edited from here.
                ConditionProperty property = new ConditionProperty((Condition)this.listView1.SelectedItems[0].Tag, true);
                property.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                property.Dispose();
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
            // InitializeComponent never assigns components, so only the base disposal runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewTestCaseResults));
            this.listView1 = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Location = new System.Drawing.Point(10, 24);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(764, 294);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Double click to view condition property";
            // 
            // ViewTestCaseResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(786, 330);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ViewTestCaseResults";
            this.Text = "View Testcase Results";
            this.Load += new System.EventHandler(this.ViewTestCaseResults_Load);
            this.Resize += new System.EventHandler(this.ViewTestCaseResults_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

/*
 * Edits a test case's name and the groups of conditions used to check its response, in a modal
 * dialog. The constructor decides whether the name may still be changed, then fills the list view
 * with one view group per And/Or group condition. The add, edit and remove handlers change
 * testCase.Expression.GroupConditions and the list view together, and each marks the active
 * MainForm's test plan dirty. The OK handler checks the name against the active MDI pane's test
 * cases, then writes it back to the test case.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using System.Xml.Xsl;
using System.Xml.Schema;
using System.Xml.XPath;

namespace SoapPanda
{
    public partial class TestCaseProperty : Form
    {
        /// <summary>
        /// Filled from the test case only when the name is locked; otherwise it stays null until OK
        /// copies the text box into it.
        /// </summary>
        private string testCaseName;
        public string TestCaseName
        {
            get { return testCaseName; }
            set { testCaseName = value; }
        }
        
        private TestCase testCase;
        public TestCaseProperty(TestCase testCase)
        {
            InitializeComponent();

            this.testCase = testCase;
            // A name equal to MethodName plus an underscore counts as unnamed. With MethodName
            // "GetUser", the name "GetUser_" stays editable, while "LoginCheck" is locked
            // read-only.
            if (!string.IsNullOrEmpty(testCase.Name) && String.Compare(string.Format("{0}_",testCase.MethodName), testCase.Name) != 0)
            {
                txtTestCaseName.ReadOnly = true;
                txtTestCaseName.Text = testCase.Name;
                testCaseName = testCase.Name;
            }
            txtTestCaseName.Text = testCase.Name;
            // Clear drops columns as well as items, so the columns are created afresh after it.
            listView1.Clear();

            CreateColumns();
            LoadGroupConditions();
        }

        private void CreateColumns()
        {
            ColumnHeader ch1 = new ColumnHeader();
            ch1.Text = "XPath";
            ch1.Width = 300;

            ColumnHeader ch2 = new ColumnHeader();
            ch2.Text = "Operator";
            ch2.Width = 70;

            ColumnHeader ch3 = new ColumnHeader();
            ch3.Text = "Type";
            ch3.Width =50;

            ColumnHeader ch4 = new ColumnHeader();
            ch4.Text = "Value";
            ch4.Width = 300;

            this.listView1.Columns.AddRange(new ColumnHeader[] { ch1, ch2, ch3, ch4 });
        }

        /// <summary>
        /// Adds one view group and one row per condition. A group whose operator is null, or
        /// neither And nor Or, is skipped and never shown, though it stays in the test case.
        /// </summary>
        private void AddGroupCondition(GroupCondition grpCondition)
        {
            string text = string.Empty;
            if (grpCondition.GroupOperator != null && grpCondition.GroupOperator.LogicType == LOGICAL_OPERATOR_TYPE.And)
            {                
               text = "All conditions must be true in this Group";
            }
            else if (grpCondition.GroupOperator != null && grpCondition.GroupOperator.LogicType == LOGICAL_OPERATOR_TYPE.Or)
            {
                text = "Any one of the condition must be true";
            }
            else
            {
                return;
            }

            ListViewGroup group = new ListViewGroup(text );
            // Each row's Tag points to its whole group condition, not to the single condition, so
            // edit and remove always act on an entire group.
            group.Tag = grpCondition;
            listView1.Groups.Add(group);

            foreach (Condition condition in grpCondition.Conditions)
            {
                ListViewItem lItem = listView1.Items.Add(new ListViewItem(new string[] { condition.XPath,
                    Enum.GetName(typeof(ARITHMATIC_OPERATOR_TYPE),
                    condition.ConditionOperator.OperatorType),
                    Enum.GetName(typeof(ValueType), condition.ConditionValueType),
                    condition.ExpectedValue }, group));
                lItem.Tag = grpCondition;
            }
        }

        private void LoadGroupConditions()
        {
            for(int i=0;i<testCase.Expression.GroupConditions.Count;i++)
            {
                AddGroupCondition(testCase.Expression.GroupConditions[i]);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A locked name has already been saved, so OK only closes the dialog, without checking
            // duplicates or marking the plan dirty. The OK button carries no DialogResult, so that
            // the returns below keep the dialog open; setting it here closes the dialog.
            if (txtTestCaseName.ReadOnly==true)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            if (string.IsNullOrEmpty(txtTestCaseName.Text))
            {
                MessageBox.Show(this,"Please enter test case name.", "");                
                return;
            }
            this.TestCaseName = txtTestCaseName.Text;

            foreach(Form form in Application.OpenForms)
            {
                if(form.ActiveMdiChild != null && form.ActiveMdiChild is MainForm)
                {
                    MainForm testPane=(MainForm)form.ActiveMdiChild;
                    // Every open form is scanned, and each one whose active MDI child is a
                    // MainForm has that pane's TestCases keys checked for the name. Answering No
                    // keeps the dialog open; Yes goes on to rename.
                    if (testPane.Test.TestCases.ContainsKey (txtTestCaseName.Text) )
                    {
                        if (DialogResult.No == MessageBox.Show(this, "This testcase name is already taken. Do you wish to replace the testcase with this one?", "",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
                            return;
                    }
                }
            }
            this.testCase.Name  = TestCaseName;
            MainForm.GetActiveMainForm().IsTestPlanDirty = true;

            this.DialogResult = DialogResult.OK;
        }

        private void TestCaseProperty_Load(object sender, EventArgs e)
        {

        }

        private void addGroup_Click(object sender, EventArgs e)
        {
            // The captured response text is handed to the condition dialog. Cancelling it changes
            // nothing.
            GroupConditionProperty grpPropertyDlg = new GroupConditionProperty(testCase.ActualResponse.ToString());
            if(DialogResult.OK==grpPropertyDlg.ShowDialog())
            {
                if (testCase.Expression.GroupConditions == null)
                    testCase.Expression.GroupConditions = new List<GroupCondition>();

                testCase.Expression.GroupConditions.Add(grpPropertyDlg.GrpCondition);
                AddGroupCondition(grpPropertyDlg.GrpCondition);

                MainForm.GetActiveMainForm().IsTestPlanDirty = true;
            }
        }

        private void editGroup_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems == null || this.listView1.SelectedItems.Count <= 0)
                return;

            GroupConditionProperty grpPropertyDlg = new GroupConditionProperty(testCase.ActualResponse.ToString());
            // The dialog gets the group object taken from the selected row's Tag.
            grpPropertyDlg.GrpCondition = (GroupCondition)this.listView1.SelectedItems[0].Tag;
            grpPropertyDlg.ShowDialog();

            if (grpPropertyDlg.IsChanged)
            {
                // Reuses removeGroup_Click, which relies on the same row still being selected, to
                // drop the old rows and the old group. The edited group is then appended, so it
                // moves to the end of the list.
                removeGroup_Click(sender, e);

                testCase.Expression.GroupConditions.Add(grpPropertyDlg.GrpCondition);
                AddGroupCondition(grpPropertyDlg.GrpCondition);

                MainForm.GetActiveMainForm().IsTestPlanDirty = true;

            }
        }

        private void removeGroup_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems == null || this.listView1.SelectedItems.Count < 1)
                return;
            GroupCondition grpCondition = (GroupCondition)this.listView1.SelectedItems[0].Tag;
            if (this.listView1.SelectedItems[0].Group != null)
            {
                ListViewGroup lvGroup = this.listView1.SelectedItems[0].Group;
                // Walks backwards so that the remaining indices stay valid if each removal also
                // shrinks the group's item list.
                for (int i = lvGroup.Items.Count - 1; i >= 0; i--)
                {
                    this.listView1.Items.Remove(lvGroup.Items[i]);
                }
            }
            else
                this.listView1.Items.Remove(this.listView1.SelectedItems[0]);

            // Removes the model entry by reference, so only the group object taken from the row's
            // Tag is dropped.
            testCase.Expression.GroupConditions.Remove(grpCondition);
            MainForm.GetActiveMainForm().IsTestPlanDirty = true;
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Goes through the edit button, so a double-click with no row selected does nothing.
            this.editGroup.PerformClick();
        }

    }
}

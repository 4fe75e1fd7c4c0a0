/*
 * Runs a list of test cases one after another on the UI thread once the dialog first appears,
 * adding one coloured row per case and keeping a running count of passes and failures. The cases
 * come from the constructor and are only read when the dialog is shown. Reason turns a case's
 * state into the last column's text, and a double-click on a row opens ViewTestCaseResults for the
 * case stored in its Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SoapPanda
{
    /// <summary>
    /// Runs the given test cases once the dialog is shown and lists each one's result.
    /// </summary>
    public class RunTestPlanDlg : System.Windows.Forms.Form
    {
        // Fields
        private List<TestCase> tests;

        // Methods
        public RunTestPlanDlg(List<TestCase> tests)
        {
            this.InitializeComponent();
            // Kept by reference, so cases added or changed before the dialog is shown are run too.
            this.tests = tests;
        }

        private void RunTestPlanDlg_Shown(object sender, EventArgs e)
        {
            // Run after the dialog is on screen, so each row shows up as its case finishes.
            int passed = 0;
            // Cases that end neither Passed nor Failed keep the default colour and count toward
            // neither total.
            int failed = 0;
            this.Cursor = Cursors.WaitCursor;
            foreach (TestCase testCase in this.tests)
            {
                object ret;
                // The returned value is not used here; the row is built from the case's fields as
                // they stand after Run returns.
                testCase.Run(out ret);
                // The order of these values must match the columns of listView1.
                ListViewItem item = this.listView1.Items.Add(new ListViewItem(new string[] { testCase.Name, testCase.TypeName, testCase.MethodName, Enum.GetName(typeof(TestCaseStatus), testCase.Status), Reason(testCase) }));
                // The double-click handler reads the TestCase back from this Tag.
                item.Tag = testCase;
                // Green marks a passed case and red a failed one, as in ViewTestCaseResults.
                if (testCase.Status == TestCaseStatus.Passed)
                {
                    item.ForeColor = Color.Green;
                    passed++;
                }
                else if (testCase.Status == TestCaseStatus.Failed)
                {
                    item.ForeColor = Color.Red;
                    failed++;
                }
                // Example: after three passes and one failure the label reads "Passed: 3
                // Failed: 1".
                this.lblCount.Text = string.Format("Passed: {0}    Failed: {1}", passed, failed);
                // The loop blocks the message loop, so Update repaints now; without it the rows
                // and the count would show only when all cases are done.
                this.Update();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// A case that fails on its conditions has no error message: its failed conditions are the
        /// reason.
        /// </summary>
        private static string Reason(TestCase testCase)
        {
            // A case that is not Failed, or that failed with a message, gets its ErrorMessage
            // unchanged, which may be null or empty.
            if (testCase.Status != TestCaseStatus.Failed || !string.IsNullOrEmpty(testCase.ErrorMessage))
            {
                return testCase.ErrorMessage;
            }
            List<string> failed = new List<string>();
            foreach (GroupCondition group in testCase.Expression.GroupConditions)
            {
                foreach (Condition condition in group.Conditions)
                {
                    if (!condition.Status)
                    {
                        // Example: a failed condition with XPath //Total, expected 5 and actual 4
                        // gives "//Total <operator name> 5, actual 4".
                        failed.Add(string.Format("{0} {1} {2}, actual {3}", condition.XPath, condition.ConditionOperator.OperatorType, condition.ExpectedValue, condition.ActualValue));
                    }
                }
            }
            // A failed case with no failed condition, such as one with no conditions at all, gets
            // an empty string.
            return string.Join("; ", failed.ToArray());
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.listView1.SelectedItems.Count > 0)
            {
                // The dialog is modal, so this list waits until the results window is closed.
                new ViewTestCaseResults((TestCase)this.listView1.SelectedItems[0].Tag).ShowDialog();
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
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnType;
        private System.Windows.Forms.ColumnHeader columnMethod;
        private System.Windows.Forms.ColumnHeader columnStatus;
        private System.Windows.Forms.ColumnHeader columnMessage;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnType = new System.Windows.Forms.ColumnHeader();
            this.columnMethod = new System.Windows.Forms.ColumnHeader();
            this.columnStatus = new System.Windows.Forms.ColumnHeader();
            this.columnMessage = new System.Windows.Forms.ColumnHeader();
            this.lblCount = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Double click a testcase to view its results";
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnType,
            this.columnMethod,
            this.columnStatus,
            this.columnMessage});
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(10, 24);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(764, 294);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            // 
            // columnName
            // 
            this.columnName.Text = "TestCaseName";
            this.columnName.Width = 150;
            // 
            // columnType
            // 
            this.columnType.Text = "TypeName";
            this.columnType.Width = 120;
            // 
            // columnMethod
            // 
            this.columnMethod.Text = "MethodName";
            this.columnMethod.Width = 100;
            // 
            // columnStatus
            // 
            this.columnStatus.Text = "TestStatus";
            this.columnStatus.Width = 70;
            // 
            // columnMessage
            // 
            this.columnMessage.Text = "ErrorMessage";
            this.columnMessage.Width = 300;
            // 
            // lblCount
            // 
            this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(12, 331);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(120, 13);
            this.lblCount.TabIndex = 2;
            this.lblCount.Text = "Passed: 0    Failed: 0";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(709, 326);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(65, 24);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // RunTestPlanDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(786, 360);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label1);
            this.Name = "RunTestPlanDlg";
            this.Text = "Run Testcases";
            this.Shown += new System.EventHandler(this.RunTestPlanDlg_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

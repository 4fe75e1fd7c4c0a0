/*
 * Dialog listing TestCase objects from a dictionary, filtered by an optional type name and method
 * name. Each row keeps its TestCase in Tag; selecting a row fills the lower list with that case's
 * input data, and Edit, Remove and Run act on the selected case. Load builds the columns and rows,
 * then, where visual-style themes are available, builds one group table per column so column
 * clicks can regroup and reorder the rows. Resize keeps both lists and the buttons placed against
 * the window's bottom edge.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;


#endregion


namespace SoapPanda
{
	public class TestPlanTestCases : System.Windows.Forms.Form
	{
        #region Private members

        /// <summary>
        /// Gates all grouping: groupTables is only built, and SetGroups only called, when the
        /// themes feature is present.
        /// </summary>
        private bool isRunningXPOrLater = OSFeature.Feature.IsPresent(OSFeature.Themes);
		string typeName;
		string methodName;
		SerializableDictionary<string, TestCase> testCases;
        TestCase selectedTestCase;
        /// <summary>
        /// One Hashtable per column, built once in Load after the rows exist, mapping each distinct
        /// cell text (first character for column 0) to its ListViewGroup.
        /// </summary>
        Hashtable[] groupTables;
        /// <summary>
        /// Column the rows are grouped by; it starts at 0, matching SetGroups(0) in Load, and
        /// ColumnClick compares against it to choose the sort direction.
        /// </summary>
        int groupColumn;

		#endregion

        #region Public members

        public TestCase SelectedTestCase
        {
            get { return selectedTestCase; }
            set { selectedTestCase = value; }
        }

        #endregion

        #region Constructors & Destructors

        public TestPlanTestCases(SerializableDictionary<string, TestCase> testCases, string typeName, string methodName)
		{
            this.methodName = methodName;
            this.typeName = typeName;
            this.testCases = testCases;
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void TestPlanTestCases_Load(object sender, EventArgs e)
        {
            myListView.FullRowSelect = true;
            myListView.Sorting = SortOrder.Ascending;
            // Create columns for the items and subitems.
            ColumnHeader header1 = new ColumnHeader();
            header1.Text = "TestCaseName";
            header1.Width = 200;

            ColumnHeader header2 = new ColumnHeader();
            header2.Text = "TypeName";
            header2.Width = 150;

            ColumnHeader header3 = new ColumnHeader();
            header3.Text = "MethodName";
            header3.Width = 100;

            ColumnHeader header4 = new ColumnHeader();
            header4.Text = "TestStatus";
            header4.Width = 100;

            ColumnHeader header5 = new ColumnHeader();
            header5.Text = "AssemblyName";
            header5.Width = 100;

            ColumnHeader header6 = new ColumnHeader();
            header6.Text = "AssemblyPath";
            header6.Width = 200;

            // Column order must match the subitem order built in LoadTestCases, since SetGroups
            // and CreateGroupsTable index subitems by column.
            myListView.Columns.AddRange(new ColumnHeader[] {
                header1,
                header2,
                header3,
                header4,
                header5,
                header6});
            myListView.ColumnClick += new ColumnClickEventHandler(myListView_ColumnClick);
            // Rows must exist before the group tables are built, because CreateGroupsTable reads
            // the current items.
            LoadTestCases();

            if (isRunningXPOrLater)
            {
                groupTables = new Hashtable[myListView.Columns.Count];
                for (int index = 0; index < myListView.Columns.Count; index++)
                {
                    groupTables[index] = CreateGroupsTable(index);
                }
                this.SetGroups(0);
            }
        }

        private void LoadTestCases()
        {
            TestCase testCase;
            ListViewItem item;
            foreach (KeyValuePair<string, TestCase> kv in testCases)
            {
                testCase = null;
                // An empty typeName shows every case; otherwise the filter must contain the case's
                // TypeName as a substring, so filter "Lib.Calculator" matches a TypeName of
                // "Calculator" or "Calc".
                if (String.IsNullOrEmpty(typeName))
                {
                    testCase = kv.Value;
                }
                else if (typeName.Contains(kv.Value.TypeName))
                {
                    // After a type match, an empty methodName accepts every method; otherwise the
                    // names must compare equal under string.CompareTo.
                    if (String.IsNullOrEmpty(methodName))
                    {
                        testCase = kv.Value;
                    }
                    else if (methodName.CompareTo(kv.Value.MethodName) == 0)
                    {
                        testCase = kv.Value;
                    }
                }

                if (testCase != null)
                {
                    item = myListView.Items.Add(new ListViewItem(
                                new string[] {
                                        testCase.Name,
                                        testCase.TypeName,
                                        testCase.MethodName,
                                        Enum.GetName(typeof(TestCaseStatus), testCase.Status),
                                        testCase.AssemblyName,
                                        testCase.AssemblyPath
                                    }
                                ));
                    item.Tag = testCase;
                }
            }
        }

        private void myListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection returns early, so selectedTestCase still holds the last
            // selected case and the data list keeps its rows.
            if (myListView.SelectedItems.Count == 0)
            {
                return;
            }

            selectedTestCase = (TestCase) myListView.SelectedItems[0].Tag;

            testDataList.Items.Clear();

            ListViewItem item;
            foreach (KeyValuePair<string, object> kv in selectedTestCase.TestData)
            {
                item = testDataList.Items.Add(new ListViewItem(
                                                    new string[] {   
                                                            kv.Key, 
                                                            (kv.Value == null) ? "null" : kv.Value.ToString()
                                                        }
                                              ));
                // Tag keeps the raw value, including null, for the double-click editor; the shown
                // text is only its ToString.
                item.Tag = kv.Value;
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
        }

        private void editTestcase_Click(object sender, EventArgs e)
        {
            if (selectedTestCase == null)
            {
                return;
            }

            TestCaseProperty dlg = new TestCaseProperty(selectedTestCase);
            dlg.ShowDialog();
        }

        private void removeTestcase_Click(object sender, EventArgs e)
        {
            if (selectedTestCase == null || myListView.SelectedItems.Count == 0)
            {
                return;
            }

            string message = String.Format("Are you sure you want to delete '{0}' test case from the test plan?", 
                                        selectedTestCase.Name);

            // Button2 makes No the default answer, so pressing Enter keeps the case.
            if (DialogResult.No == MessageBox.Show(message, "Remove Testcase", 
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                return;
            }

            // The case's Name is used as the dictionary key for removal; the row goes last, while
            // SelectedItems[0] still refers to it.
            testCases.Remove(SelectedTestCase.Name);
            selectedTestCase = null;
            testDataList.Items.Clear();
            myListView.Items.Remove(myListView.SelectedItems[0]);
        }

        private void runTestcase_Click(object sender, EventArgs e)
        {
            if (SelectedTestCase == null)
            {
                return;
            }

            object resultReturn;
            // Run's out value is discarded; results are shown by passing the TestCase itself to
            // ViewTestCaseResults.
            SelectedTestCase.Run(out resultReturn);

            ViewTestCaseResults vt = new ViewTestCaseResults(SelectedTestCase);
            vt.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Orders groups by header with String.Compare, negating the result for any order other
        /// than Ascending; SetGroups passes the list's current Sorting.
        /// </summary>
        class ListViewGroupSorter : IComparer<ListViewGroup> 
        {
            private SortOrder order;
            public ListViewGroupSorter(SortOrder theOrder) : base() 
            {
                order = theOrder;
            }

            public int Compare(ListViewGroup x, ListViewGroup y) 
            {
                int result;
                result = String.Compare(x.Header, y.Header);
                if (order == SortOrder.Ascending)
                    return result;
                else
                    return -result;
            }
        }

        void myListView_ColumnClick(object sender, ColumnClickEventArgs e) 
        {
            // Clicking a new column while grouping starts ascending, and clicking the same column
            // again flips the direction. Starting ascending on column 0, a click on 0 gives
            // Descending, and then a click on 2 gives Ascending. Without grouping, every click
            // flips.
            if (myListView.Sorting == SortOrder.Descending || (isRunningXPOrLater && e.Column != this.groupColumn))
            {
                myListView.Sorting = SortOrder.Ascending;
            }
            else
            {
                myListView.Sorting = SortOrder.Descending;
            }
            this.groupColumn = e.Column;
            if (isRunningXPOrLater)
            {
                this.SetGroups(e.Column);
            }
        }

        private void SetGroups(int column) 
        {
            // Groups from the previous column must be cleared before the new ones are added. Mono
            // lays the list out again on each item's new group while the others still point at the
            // cleared ones, so the layout waits until every item has its group.
            myListView.BeginUpdate();
            myListView.Groups.Clear();
            // Items find their group by the same key CreateGroupsTable used, so with column 0
            // "Add1" and "Avg" share group "A".
            Hashtable groups = this.groupTables[column];
            ListViewGroup[] groupsArray = new ListViewGroup[groups.Count];
            groups.Values.CopyTo(groupsArray, 0);
            Array.Sort(groupsArray, new ListViewGroupSorter(myListView.Sorting));
            myListView.Groups.AddRange(groupsArray);
            foreach (ListViewItem item in myListView.Items)
            {
                string value = item.SubItems[column].Text;
                if (column == 0)
                {
                    value = value.Substring(0, 1);
                }
                item.Group = (ListViewGroup) groups[value];
            }
            myListView.EndUpdate();
        }

        /// <summary>
        /// Keys compare case-sensitively, so names starting with "a" and "A" land in separate
        /// groups; each group's header is its key.
        /// </summary>
        private Hashtable CreateGroupsTable(int column)
        {
            Hashtable groups = new Hashtable();
            foreach (ListViewItem item in myListView.Items)
            {
                string value = item.SubItems[column].Text;
                if (column == 0)
                {
                    value = value.Substring(0, 1);
                }
                if (!groups.Contains(value))
                {
                    groups.Add(value, new ListViewGroup(value, HorizontalAlignment.Left));
                }
            }
            return groups;
        }

        private void testDataList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView clickedListView = (ListView)sender;
            // Nothing opens without an active MainForm or when the row's value is null, shown in
            // the list as "null".
            MainForm mf = MainForm.GetActiveMainForm();
            if (mf != null && clickedListView.SelectedItems[0].Tag != null)
            {
                ComplexProperty complexProperty = new ComplexProperty(mf.SoapAssembly, clickedListView.SelectedItems[0].Tag);
                // Title is the value's type name, then the case name, e.g. "Int32 of Add1 Testcase
                // ".
                complexProperty.Text = clickedListView.SelectedItems[0].Tag.GetType().Name + " of " + selectedTestCase.Name + " Testcase ";
                complexProperty.ShowDialog();
            }

        }

        private void TestPlanTestCases_Resize(object sender, EventArgs e)
        {

            // Enforces a 600 by 500 minimum by snapping to exactly that size when either side is
            // smaller, so 900 by 400 becomes 600 by 500; setting Size raises Resize again before
            // this call continues.
            if (!(this.Size.Height >= 500 && Size.Width >= 600))
                this.Size = new Size(600, 500);

            // Offsets are measured from the outer window size: the buttons sit 60 above the
            // bottom, the main list is Height - 278 tall, and the data list starts 218 above the
            // bottom with label1 20 higher. At height 500 that gives buttons at 440, list height
            // 222, data list at 282 and label at 262.
            int stVert = 20;
            int fTop = 60;
            int fcenter = 278;

            btnOk.Location = new Point(btnOk.Location.X, Size.Height - fTop);
            editTestcase.Location = new Point(editTestcase.Location.X, Size.Height - fTop);
            removeTestcase.Location = new Point(removeTestcase.Location.X, Size.Height - fTop);
            Cancel.Location = new Point(Cancel.Location.X, Size.Height - fTop);
            runTestcase.Location = new Point(runTestcase.Location.X, Size.Height - fTop);


            label1.Location = new Point(label1.Location.X, Size.Height - fcenter + fTop - 20);
            testDataList.Location = new Point(testDataList.Location.X, Size.Height - fcenter + fTop);

            testDataList.Size = new Size(Size.Width - stVert, testDataList.Size.Height);
            myListView.Size = new Size(Size.Width - stVert, Size.Height - fcenter);

        }

        private void myListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking a row reuses the Edit button's handler, including its null check.
            editTestcase.PerformClick();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView testDataList;
        private System.Windows.Forms.ColumnHeader key;
        private System.Windows.Forms.ColumnHeader value;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.Button editTestcase;
        private System.Windows.Forms.Button removeTestcase;
        private System.Windows.Forms.Button runTestcase;
        private ListView myListView;

        protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Designer generated code

		/// <summary>
		/// Only testDataList gets its Key and Value columns here, while myListView's columns are
		/// added in Load; Cancel and OK carry DialogResult values, which close the form when it is
		/// shown with ShowDialog.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestPlanTestCases));
            this.testDataList = new System.Windows.Forms.ListView();
            this.key = new System.Windows.Forms.ColumnHeader();
            this.value = new System.Windows.Forms.ColumnHeader();
            this.Cancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.typeLabel = new System.Windows.Forms.Label();
            this.editTestcase = new System.Windows.Forms.Button();
            this.removeTestcase = new System.Windows.Forms.Button();
            this.runTestcase = new System.Windows.Forms.Button();
            this.myListView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // testDataList
            // 
            this.testDataList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.key,
            this.value});
            this.testDataList.FullRowSelect = true;
            this.testDataList.Location = new System.Drawing.Point(6, 278);
            this.testDataList.MultiSelect = false;
            this.testDataList.Name = "testDataList";
            this.testDataList.Size = new System.Drawing.Size(728, 137);
            this.testDataList.TabIndex = 0;
            this.testDataList.UseCompatibleStateImageBehavior = false;
            this.testDataList.View = System.Windows.Forms.View.Details;
            this.testDataList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.testDataList_MouseDoubleClick);
            // 
            // key
            // 
            this.key.Text = "Key";
            this.key.Width = 120;
            // 
            // value
            // 
            this.value.Text = "Value";
            this.value.Width = 315;
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(573, 424);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(70, 22);
            this.Cancel.TabIndex = 5;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(101, 424);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(70, 22);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 267);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(341, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Testcase Input Data - Double click below to view or change input data";
            // 
            // typeLabel
            // 
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new System.Drawing.Point(8, 14);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(56, 13);
            this.typeLabel.TabIndex = 7;
            this.typeLabel.Text = "Testcases";
            // 
            // editTestcase
            // 
            this.editTestcase.Location = new System.Drawing.Point(219, 424);
            this.editTestcase.Name = "editTestcase";
            this.editTestcase.Size = new System.Drawing.Size(70, 22);
            this.editTestcase.TabIndex = 8;
            this.editTestcase.Text = "Edit";
            this.editTestcase.UseVisualStyleBackColor = true;
            this.editTestcase.Click += new System.EventHandler(this.editTestcase_Click);
            // 
            // removeTestcase
            // 
            this.removeTestcase.Location = new System.Drawing.Point(455, 424);
            this.removeTestcase.Name = "removeTestcase";
            this.removeTestcase.Size = new System.Drawing.Size(70, 22);
            this.removeTestcase.TabIndex = 9;
            this.removeTestcase.Text = "Remove";
            this.removeTestcase.UseVisualStyleBackColor = true;
            this.removeTestcase.Click += new System.EventHandler(this.removeTestcase_Click);
            // 
            // runTestcase
            // 
            this.runTestcase.Location = new System.Drawing.Point(337, 424);
            this.runTestcase.Name = "runTestcase";
            this.runTestcase.Size = new System.Drawing.Size(70, 22);
            this.runTestcase.TabIndex = 10;
            this.runTestcase.Text = "Run";
            this.runTestcase.UseVisualStyleBackColor = true;
            this.runTestcase.Click += new System.EventHandler(this.runTestcase_Click);
            // 
            // myListView
            // 
            this.myListView.Location = new System.Drawing.Point(6, 31);
            this.myListView.Name = "myListView";
            this.myListView.Size = new System.Drawing.Size(728, 219);
            this.myListView.TabIndex = 11;
            this.myListView.UseCompatibleStateImageBehavior = false;
            this.myListView.View = System.Windows.Forms.View.Details;
            this.myListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.myListView_MouseDoubleClick);
            this.myListView.SelectedIndexChanged += new System.EventHandler(this.myListView_SelectedIndexChanged);
            // 
            // TestPlanTestCases
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 467);
            this.Controls.Add(this.myListView);
            this.Controls.Add(this.runTestcase);
            this.Controls.Add(this.removeTestcase);
            this.Controls.Add(this.editTestcase);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.testDataList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TestPlanTestCases";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Testcases";
            this.Load += new System.EventHandler(this.TestPlanTestCases_Load);
            this.Resize += new System.EventHandler(this.TestPlanTestCases_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

    }
}

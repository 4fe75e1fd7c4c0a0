/*
 * Covers the test cases of a plan: saving one through the nested dialogs, listing them grouped by
 * a column, removing one from the list, and cloning a complex input. The hooks given to Dialogs
 * answer each window as it opens, so a single Save click walks through the test case, group and
 * condition dialogs in the order they appear. Cases built in code take their assembly path and
 * name from form.Test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SoapPanda.Tests {
	public class Scale {
		public double[] Weights;
	}

	public class TestCaseTests : IClassFixture<SampleServiceFixture> {
		private readonly SampleServiceFixture service;

		public TestCaseTests(SampleServiceFixture service) {
			this.service = service;
		}

		/// <summary>
		/// Save Testcase keeps the form's inputs under the name given in its dialog, with the group
		/// of conditions added through the group and condition dialogs; the saved case passes. An
		/// empty name keeps the dialog open.
		/// </summary>
		[Fact]
		public void SavedTestCaseWithGroupConditionPasses() {
			Ui.Run(() => {
				// closedOnEmptyName starts true, so the assertion fails unless the empty-name
				// attempt is seen to leave the dialog open.
				bool closed = false, closedOnEmptyName = true;
				Action<Form> answer = dialog => {
					if (dialog is TestCaseProperty) {
						dialog.FormClosed += delegate { closed = true; };
						// The first OK with an empty name should bring up a message and keep the
						// dialog; closed records whether FormClosed had fired by then.
						Ui.Get<TextBox>(dialog, "txtTestCaseName").Text = "";
						Ui.Get<Button>(dialog, "btnOk").PerformClick();
						closedOnEmptyName = closed;
						Ui.Get<TextBox>(dialog, "txtTestCaseName").Text = "RepeatAbab";
						// Adding a group opens GroupConditionProperty, whose Add opens
						// ConditionProperty; the branches below answer both before OK is pressed
						// here.
						Ui.Call(dialog, "addGroup_Click", null, EventArgs.Empty);
						Ui.Get<Button>(dialog, "btnOk").PerformClick();
					}
					else if (dialog is GroupConditionProperty) {
						Ui.Get<Button>(dialog, "btnAdd").PerformClick();
						Ui.Get<Button>(dialog, "btnOK").PerformClick();
					}
					else if (dialog is ConditionProperty) {
						// /string selects the string root of the reply; with text "ab" and count
						// 2, Repeat returns "abab".
						Ui.Get<TextBox>(dialog, "txtXPath").Text = "/string";
						Ui.Get<TextBox>(dialog, "txtExpVal").Text = "abab";
						Ui.Get<Button>(dialog, "btnOK").PerformClick();
					}
				};
				using (Dialogs dialogs = new Dialogs(answer)) {
					MdiForm mdi = Ui.ShowMain();
					MainForm form = mdi.NewTestPlan("CasePlan", service.WsdlUrl, service.Url, "", "", true);
					TreeNode methods = Ui.Get<TreeView>(form, "treeView1").Nodes[0].Nodes[0].Nodes[0];
					Ui.Get<TreeView>(form, "treeView1").SelectedNode = methods.Nodes.Cast<TreeNode>().Single(n => n.Text == "Repeat");
					Ui.Pump();
					MethodPanel panel1 = Ui.Get<MethodPanel>(form, "panel1");
					panel1.Controls["text_txt"].Text = "ab";
					panel1.Controls["count_txt"].Text = "2";
					Ui.Call(form, "SaveTestcase_Click", null, EventArgs.Empty);

					// The only message expected is the one for the empty name.
					Assert.Equal(new[] { "Please enter test case name." }, dialogs.Messages);
					Assert.False(closedOnEmptyName);
					Assert.Equal(new[] { "RepeatAbab" }, form.Test.TestCases.Keys);
					TestCase testCase = form.Test.TestCases["RepeatAbab"];
					GroupCondition group = testCase.Expression.GroupConditions.Single();
					Assert.Equal(LOGICAL_OPERATOR_TYPE.And, group.GroupOperator.LogicType);
					object ret;
					// Run sends the saved inputs to the service and fills in each condition's
					// ActualValue, which is checked below.
					Assert.True(testCase.Run(out ret));
					Assert.Equal(TestCaseStatus.Passed, testCase.Status);
					Assert.Equal("abab", group.Conditions.Single().ActualValue);
				}
			});
		}

		/// <summary>
		/// View Testcases regroups the cases by the clicked column, with visual styles on as
		/// Program.Main sets them.
		/// </summary>
		[Fact]
		public void ViewTestcasesGroupsByClickedColumn() {
			Ui.Run(() => {
				Application.EnableVisualStyles();
				ListViewItem[] items = null;
				Action<Form> answer = dialog => {
					if (dialog is TestPlanTestCases) {
						ListView list = Ui.Get<ListView>(dialog, "myListView");
						// After column 2 is clicked, subitem 2 of each item is compared with its
						// group's header.
						Ui.Call(dialog, "myListView_ColumnClick", list, new ColumnClickEventArgs(2));
						items = list.Items.Cast<ListViewItem>().ToArray();
					}
				};
				using (new Dialogs(answer)) {
					MdiForm mdi = Ui.ShowMain();
					MainForm form = mdi.NewTestPlan("ViewPlan", service.WsdlUrl, service.Url, "", "", true);
					foreach (string name in new[] { "Ra", "Rb", "Da", "Db", "Qa", "Qb" }) {
						// The first letter picks the method: R gives Repeat, D gives Divide, and
						// anything else (here Q) gives Range, so there are two cases for each.
						string method = name[0] == 'R' ? "Repeat" : name[0] == 'D' ? "Divide" : "Range";
						// Data and expression are null: these cases are only listed, never run.
						form.Test.TestCases.Add(name, new TestCase(name, form.Test.AssemblyPath, form.Test.AssemblyName, "SampleService", method, null, null, ""));
					}
					Ui.Call(form, "viewToolStripMenuItem_Click", null, EventArgs.Empty);

					Assert.Equal(6, items.Length);
					Assert.All(items, item => Assert.Equal(item.SubItems[2].Text, item.Group.Header));
				}
			});
		}

		/// <summary>
		/// After Remove, with no other case selected, Run and Edit in View Testcases act on none.
		/// </summary>
		[Fact]
		public void RemovedTestCaseIsNeitherRunNorEdited() {
			Ui.Run(() => {
				List<Form> shown = new List<Form>();
				Action<Form> answer = dialog => {
					shown.Add(dialog);
					if (dialog is TestPlanTestCases) {
						// Selecting the item gives Remove something to act on; after removal
						// nothing is selected, so Run and Edit have no case to act on.
						Ui.Get<ListView>(dialog, "myListView").Items[0].Selected = true;
						Ui.Call(dialog, "removeTestcase_Click", null, EventArgs.Empty);
						Ui.Call(dialog, "runTestcase_Click", null, EventArgs.Empty);
						Ui.Call(dialog, "editTestcase_Click", null, EventArgs.Empty);
					}
					else if (dialog.GetType().Name == "MessageBoxForm") {
						dialog.DialogResult = DialogResult.Yes;
					}
				};
				using (new Dialogs(answer)) {
					MdiForm mdi = Ui.ShowMain();
					MainForm form = mdi.NewTestPlan("RemovePlan", service.WsdlUrl, service.Url, "", "", true);
					SerializableDictionary<string, object> data = new SerializableDictionary<string, object>();
					data.Add("text_txt", "ab");
					data.Add("count_txt", 2);
					TestCase removed = new TestCase("Ra", form.Test.AssemblyPath, form.Test.AssemblyName, "SampleService", "Repeat", data, new TestExpression(), "");
					form.Test.TestCases.Add("Ra", removed);
					Ui.Call(form, "viewToolStripMenuItem_Click", null, EventArgs.Empty);

					Assert.Empty(form.Test.TestCases);
					// ReadyToRun shows that Run never executed the removed case, and the list of
					// shown forms shows that Edit opened no window.
					Assert.Equal(TestCaseStatus.ReadyToRun, removed.Status);
					Assert.Equal(new[] { "TestPlanTestCases", "MessageBoxForm" }, shown.Select(f => f.GetType().Name));
				}
			});
		}

		/// <summary>
		/// Save Testcase keeps a clone of a complex input: the items of its arrays of basic
		/// values, doubles among them, keep their values.
		/// </summary>
		[Fact]
		public void CloneKeepsItemsOfBasicArrays() {
			// Clone gets the assembly of Scale, the filled object and an empty Scale, and the
			// result is cast back. The values 0.5 and 1.5 have fractional parts, so they compare
			// equal only if the doubles were copied unchanged.
			Scale clone = (Scale) Util.Clone(typeof(Scale).Assembly, new Scale { Weights = new[] { 0.5, 1.5 } }, new Scale());
			Assert.Equal(new[] { 0.5, 1.5 }, clone.Weights);
		}
	}
}

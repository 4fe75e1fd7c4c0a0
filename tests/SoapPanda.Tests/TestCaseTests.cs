using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SoapPanda.Tests {
	public class TestCaseTests : IClassFixture<SampleServiceFixture> {
		private readonly SampleServiceFixture service;

		public TestCaseTests(SampleServiceFixture service) {
			this.service = service;
		}

		/// <summary>
		/// Save Testcase keeps the form's inputs under the name given in its dialog, with the group
		/// of conditions added through the group and condition dialogs; the saved case passes.
		/// </summary>
		[Fact]
		public void SavedTestCaseWithGroupConditionPasses() {
			Ui.Run(() => {
				Action<Form> answer = dialog => {
					if (dialog is TestCaseProperty) {
						Ui.Get<TextBox>(dialog, "txtTestCaseName").Text = "RepeatAbab";
						Ui.Call(dialog, "addGroup_Click", null, EventArgs.Empty);
						Ui.Get<Button>(dialog, "btnOk").PerformClick();
					}
					else if (dialog is GroupConditionProperty) {
						Ui.Get<Button>(dialog, "btnAdd").PerformClick();
						Ui.Get<Button>(dialog, "btnOK").PerformClick();
					}
					else if (dialog is ConditionProperty) {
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

					Assert.Empty(dialogs.Messages);
					TestCase testCase = form.Test.TestCases["RepeatAbab"];
					GroupCondition group = testCase.Expression.GroupConditions.Single();
					Assert.Equal(LOGICAL_OPERATOR_TYPE.And, group.GroupOperator.LogicType);
					object ret;
					Assert.True(testCase.Run(out ret));
					Assert.Equal(TestCaseStatus.Passed, testCase.Status);
					Assert.Equal("abab", group.Conditions.Single().ActualValue);
				}
			});
		}
	}
}

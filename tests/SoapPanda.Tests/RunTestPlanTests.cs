/*
 * Runs a whole test plan built from two Repeat cases made in code. Both cases send text "ab" and
 * count 2 and differ only in the expected value of their /string condition. Running all cases
 * shows a RunTestPlanDlg, and the dialog hook copies its rows and count label while it is open.
 * The case expecting "abab" passes. The one expecting "ab" fails, with the condition and the
 * actual value as its reason.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SoapPanda.Tests {
	public class RunTestPlanTests : IClassFixture<SampleServiceFixture> {
		private readonly SampleServiceFixture service;

		public RunTestPlanTests(SampleServiceFixture service) {
			this.service = service;
		}

		/// <summary>
		/// The data keys are the editor names the method panel uses (parameter plus _txt), and
		/// count is stored as an int. Repeat("ab", 2) gives "abab", so the expected value alone
		/// decides pass or fail.
		/// </summary>
		private static TestCase NewRepeatCase(MainForm form, string name, string expected) {
			SerializableDictionary<string, object> data = new SerializableDictionary<string, object>();
			data.Add("text_txt", "ab");
			data.Add("count_txt", 2);
			GroupCondition group = new GroupCondition();
			group.GroupOperator = new LogicalOperator(LOGICAL_OPERATOR_TYPE.And);
			group.Conditions.Add(new Condition { XPath = "/string", ExpectedValue = expected });
			TestExpression expression = new TestExpression();
			expression.GroupConditions.Add(group);
			return new TestCase(name, form.Test.AssemblyPath, form.Test.AssemblyName, "SampleService", "Repeat", data, expression, string.Empty);
		}

		/// <summary>
		/// Run Testcases runs every case of the plan and lists each one's status, with the count
		/// of passed and failed cases and the failed condition as the reason.
		/// </summary>
		[Fact]
		public void RunTestcasesListsEachCaseStatusAndCount() {
			Ui.Run(() => {
				string[][] rows = null;
				string count = null;
				Action<Form> answer = dialog => {
					if (dialog is RunTestPlanDlg) {
						// Subitems 3 and 4 of each row hold the status and the reason, as the
						// asserted rows show.
						rows = Ui.Get<ListView>(dialog, "listView1").Items.Cast<ListViewItem>().Select(i => new[] { i.Text, i.SubItems[3].Text, i.SubItems[4].Text }).ToArray();
						count = Ui.Get<Label>(dialog, "lblCount").Text;
					}
				};
				using (Dialogs dialogs = new Dialogs(answer)) {
					MdiForm mdi = Ui.ShowMain();
					MainForm form = mdi.NewTestPlan("RunPlan", service.WsdlUrl, service.Url, "", "", true);
					form.Test.TestCases.Add("Good", NewRepeatCase(form, "Good", "abab"));
					form.Test.TestCases.Add("Bad", NewRepeatCase(form, "Bad", "ab"));
					Ui.Call(form, "runAllToolStripMenuItem_Click", null, EventArgs.Empty);

					Assert.Empty(dialogs.Messages);
					Assert.Equal(new[] { new[] { "Good", "Passed", "" }, new[] { "Bad", "Failed", "/string Equals ab, actual abab" } }, rows);
					Assert.Equal("Passed: 1    Failed: 1", count);
				}
			});
		}
	}
}

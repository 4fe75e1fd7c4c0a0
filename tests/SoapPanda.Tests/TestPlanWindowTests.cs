using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SoapPanda.Tests {
	public class TestPlanWindowTests : IClassFixture<SampleServiceFixture> {
		private readonly SampleServiceFixture service;

		public TestPlanWindowTests(SampleServiceFixture service) {
			this.service = service;
		}

		private static TreeNode Child(TreeNode node, string text) {
			return node.Nodes.Cast<TreeNode>().SingleOrDefault(n => n.Text == text);
		}

		/// <summary>
		/// A new plan shows the proxy class with its web methods; Properties and Fields only when
		/// the plan is not for web methods only, and the data classes only then too.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void NewPlanShowsProxyClassAndMethods(bool isWebMethodOnly) {
			Ui.Run(() => {
				using (Dialogs dialogs = new Dialogs()) {
					MdiForm mdi = Ui.ShowMain();
					MainForm form = mdi.NewTestPlan("TreePlan", service.WsdlUrl, service.Url, "", "", isWebMethodOnly);
					Ui.Pump();

					Assert.Empty(dialogs.Messages);
					TreeNode root = Ui.Get<TreeView>(form, "treeView1").Nodes.Cast<TreeNode>().Single();
					TreeNode proxy = Child(root, "TreePlan.SampleService");
					Assert.NotNull(proxy);
					string[] methods = Child(proxy, "Methods").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
					Assert.Superset(new[] { "Describe", "Divide", "Range", "Repeat", "Summarize" }.ToHashSet(), methods.ToHashSet());
					Assert.Equal(!isWebMethodOnly, Child(proxy, "Properties") != null);
					Assert.Equal(!isWebMethodOnly, Child(proxy, "Fields") != null);
					Assert.Equal(!isWebMethodOnly, Child(root, "TreePlan.Order") != null);
				}
			});
		}

		/// <summary>
		/// A plan name that is no namespace name, or a WSDL location that holds no WSDL, gives a
		/// message and no plan window.
		/// </summary>
		[Fact]
		public void NewPlanThatCannotBeGeneratedOpensNoWindow() {
			Ui.Run(() => {
				using (Dialogs dialogs = new Dialogs()) {
					string page = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NotWsdl.html");
					File.WriteAllText(page, "<html><body>Service</body></html>");
					MdiForm mdi = Ui.ShowMain();
					Assert.Null(mdi.NewTestPlan("My Plan", service.WsdlUrl, service.Url, "", "", true));
					Assert.Null(mdi.NewTestPlan("PagePlan", page, service.Url, "", "", true));
					Assert.Equal(2, dialogs.Messages.Count);
					Assert.Contains("\"My Plan\"", dialogs.Messages[0]);
					Assert.Empty(mdi.MdiChildren);
				}
			});
		}

		/// <summary>
		/// Each plan window has its button on the main window's second tool strip, until it closes.
		/// The main window closes with two plan windows open and writes the address history.
		/// </summary>
		[Fact]
		public void PlanWindowsHaveButtonsOnSecondToolStrip() {
			Ui.Run(() => {
				using (Dialogs dialogs = new Dialogs()) {
					string history = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "suggestion_dictionary.xml");
					File.Delete(history);
					MdiForm mdi = Ui.ShowMain();
					MainForm first = mdi.NewTestPlan("FirstPlan", service.WsdlUrl, service.Url, "", "", true);
					MainForm second = mdi.NewTestPlan("SecondPlan", service.WsdlUrl, service.Url, "", "", true);
					Ui.Pump();
					Assert.Equal(new[] { "FirstPlan", "SecondPlan" }, mdi.ToolStrip2.Items.Cast<ToolStripItem>().Select(i => i.Text));
					Assert.Same(second, ((MainformToolStripButton) mdi.ToolStrip2.Items[1]).LaunchForm);
					// Ctrl+T (View Testcases), as the plan in front receives it, names that plan.
					Func<MainForm, string> viewTestcasesKey = front => {
						Message key = Message.Create(front.Handle, 0x100, (IntPtr) Keys.T, IntPtr.Zero);
						Assert.True((bool) Ui.Call(front, "ProcessCmdKey", key, Keys.Control | Keys.T));
						return dialogs.Messages.Last();
					};
					Assert.Equal("Test Plan 'SecondPlan' doesn't have any test cases to view.", viewTestcasesKey(second));
					// The Window menu lists the plans; its first item brings FirstPlan forward.
					ToolStripMenuItem windowMenu = Ui.Get<ToolStripMenuItem>(mdi, "windowMenuItem");
					windowMenu.ShowDropDown();
					windowMenu.DropDownItems[0].PerformClick();
					Ui.Pump();
					Assert.Equal("Test Plan 'FirstPlan' doesn't have any test cases to view.", viewTestcasesKey(first));

					first.Close();
					Ui.Pump();
					Assert.Same(second, ((MainformToolStripButton) mdi.ToolStrip2.Items.Cast<ToolStripItem>().Single()).LaunchForm);
					Assert.Equal("Test Plan 'SecondPlan' doesn't have any test cases to view.", viewTestcasesKey(second));

					mdi.NewTestPlan("ThirdPlan", service.WsdlUrl, service.Url, "", "", true);
					mdi.Close();
					Ui.Pump();
					Assert.True(File.Exists(history));
				}
			});
		}
	}
}

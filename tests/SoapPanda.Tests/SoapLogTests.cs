/*
 * Checks that invoking a method writes the SOAP traffic to a log named after the plan, LogPlan.txt
 * in the working directory. The old file is deleted first, so only this call's text can satisfy
 * the checks. Repeat("log", 2) must leave both the request with its parameters and the reply
 * "loglog" in the log.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SoapPanda.Tests {
	public class SoapLogTests : IClassFixture<SampleServiceFixture> {
		private readonly SampleServiceFixture service;

		public SoapLogTests(SampleServiceFixture service) {
			this.service = service;
		}

		/// <summary>
		/// Invoke Method through a generated proxy: the request and the computed reply are both
		/// written to the plan's log, and the call still gets its reply.
		/// </summary>
		[Fact]
		public void InvokedCallLogsRequestAndReply() {
			Ui.Run(() => {
				using (Dialogs dialogs = new Dialogs()) {
					File.Delete("LogPlan.txt");
					MdiForm mdi = Ui.ShowMain();
					MainForm form = mdi.NewTestPlan("LogPlan", service.WsdlUrl, service.Url, "", "", true);
					TreeView tree = Ui.Get<TreeView>(form, "treeView1");
					tree.ExpandAll();
					// The expanded tree is searched at every depth instead of by fixed node
					// indexes.
					tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(Descendants).Single(n => n.Text == "Repeat");
					MethodPanel panel = Ui.Get<MethodPanel>(form, "panel1");
					panel.Controls["text_txt"].Text = "log";
					panel.Controls["count_txt"].Text = "2";
					Ui.Call(form, "InvokeMethod_Click", null, null);

					Assert.Empty(dialogs.Messages);
					string log = File.ReadAllText("LogPlan.txt");
					Assert.Contains("SoapRequest", log);
					// The request's parameter elements are expected adjacent, with no whitespace
					// between them.
					Assert.Contains("<text>log</text><count>2</count>", log);
					Assert.Contains("SoapResponse", log);
					Assert.Contains("<RepeatResult>loglog</RepeatResult>", log);
				}
			});
		}

		/// <summary>
		/// Depth first: the node itself, then each child's descendants in order.
		/// </summary>
		private static System.Collections.Generic.IEnumerable<TreeNode> Descendants(TreeNode node) {
			return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Descendants));
		}
	}
}

/*
 * Drives the member editors of a generated test plan. SetThenGet selects a Properties or Fields
 * node, types a value, presses Set, clears the box and presses Get, so the text it returns can
 * only have come back from the member. The test uses it on the proxy's Timeout property and on
 * nameField of the data class. It then presses Set on CookieContainer and checks that the object
 * assigned just before is still the one in place.
 */
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Xunit;

namespace SoapPanda.Tests {
	public class MemberEditorTests : IClassFixture<SampleServiceFixture> {
		private readonly SampleServiceFixture service;

		public MemberEditorTests(SampleServiceFixture service) {
			this.service = service;
		}

		private static string SetThenGet(MainForm form, TreeNode membersNode, string member, string value) {
			// panel1 is read only after the selection, so it holds the editors of the chosen node.
			Ui.Get<TreeView>(form, "treeView1").SelectedNode = membersNode;
			MethodPanel panel = Ui.Get<MethodPanel>(form, "panel1");
			panel.Controls[member + "_txt"].Text = value;
			((Button) panel.Controls[member + "_btnset"]).PerformClick();
			// Clearing the box before Get means a box left untouched cannot pass for a value read
			// back.
			panel.Controls[member + "_txt"].Text = string.Empty;
			((Button) panel.Controls[member + "_btnget"]).PerformClick();
			return panel.Controls[member + "_txt"].Text;
		}

		/// <summary>
		/// The Properties editor of the proxy and the Fields editor of a data class write a
		/// member with Set and read it back with Get; Set leaves a member whose type can't be
		/// converted from text as it was.
		/// </summary>
		[Fact]
		public void SetWritesAndGetReadsPropertiesAndFields() {
			Ui.Run(() => {
				using (Dialogs dialogs = new Dialogs()) {
					MdiForm mdi = Ui.ShowMain();
					MainForm form = mdi.NewTestPlan("MemberPlan", service.WsdlUrl, service.Url, "", "", false);
					TreeNode root = Ui.Get<TreeView>(form, "treeView1").Nodes[0];
					// Nodes are found by text, since the proxy and data class names carry the plan
					// name as a prefix.
					TreeNode proxy = root.Nodes.Cast<TreeNode>().Single(n => n.Text == "MemberPlan.SampleService");
					TreeNode item = root.Nodes.Cast<TreeNode>().Single(n => n.Text == "MemberPlan.Item");

					Assert.Equal("5000", SetThenGet(form, proxy.Nodes.Cast<TreeNode>().Single(n => n.Text == "Properties"), "Timeout", "5000"));
					Assert.Equal("pen", SetThenGet(form, item.Nodes.Cast<TreeNode>().Single(n => n.Text == "Fields"), "nameField", "pen"));
					Assert.Empty(dialogs.Messages);

					Ui.Get<TreeView>(form, "treeView1").SelectedNode = proxy.Nodes.Cast<TreeNode>().Single(n => n.Text == "Properties");
					SoapHttpClientProtocol client = (SoapHttpClientProtocol) Ui.Get<MethodPanel>(form, "panel1").Instance;
					// A known container is assigned first, so Assert.Same can tell whether Set
					// replaced it.
					CookieContainer cookies = client.CookieContainer = new CookieContainer();
					((Button) Ui.Get<MethodPanel>(form, "panel1").Controls["CookieContainer_btnset"]).PerformClick();
					Assert.Same(cookies, client.CookieContainer);
				}
			});
		}
	}
}

using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SoapPanda.Tests {
	public class Shelf {
		public Crate Top;
		public string Label;
	}

	public class Crate {
		public int[] Counts;
		public string Name;
	}

	public class ComplexTypeTests : IClassFixture<SampleServiceFixture> {
		private readonly SampleServiceFixture service;

		public ComplexTypeTests(SampleServiceFixture service) {
			this.service = service;
		}

		private static object Field(object instance, string name) {
			return instance.GetType().GetProperty(name).GetValue(instance);
		}

		/// <summary>
		/// An Order typed into the nested editors, its items added through the array editor, reaches
		/// the service through Invoke Method, which reads the open array editor's list without SetAll.
		/// A locked check box and a locked enum are set again when their method's form is rebuilt.
		/// </summary>
		[Fact]
		public void OrderFilledInEditorsReachesSummarize() {
			Ui.Run(() => {
				using (Dialogs dialogs = new Dialogs()) {
					MdiForm mdi = Ui.ShowMain();
					MainForm form = mdi.NewTestPlan("EditPlan", service.WsdlUrl, service.Url, "", "", true);
					TreeNode methods = Ui.Get<TreeView>(form, "treeView1").Nodes[0].Nodes[0].Nodes[0];
					Ui.Get<TreeView>(form, "treeView1").SelectedNode = methods.Nodes.Cast<TreeNode>().Single(n => n.Text == "Summarize");
					Ui.Pump();
					MethodPanel panel1 = Ui.Get<MethodPanel>(form, "panel1");

					ComplexTypeButton orderButton = (ComplexTypeButton) panel1.Controls["order_btn"];
					orderButton.PerformClick();
					orderButton.UserControl.Controls["Customer_txt"].Text = "Ann";
					ComplexTypeArrayButton itemsButton = (ComplexTypeArrayButton) orderButton.UserControl.Controls["Items_btn"];
					itemsButton.PerformClick();
					ComplexTypeArray items = itemsButton.UserControl;
					((Button) items.Controls["btnAdd"]).PerformClick();
					((Button) items.Controls["btnAdd"]).PerformClick();
					Ui.Pump();
					ComplexType[] itemEditors = items.Controls.OfType<ComplexType>().OrderBy(c => c.Top).ToArray();
					itemEditors[0].Controls["Name_txt"].Text = "pen";
					itemEditors[0].Controls["Quantity_txt"].Text = "2";
					itemEditors[1].Controls["Name_txt"].Text = "ink";
					itemEditors[1].Controls["Quantity_txt"].Text = "3";
					Ui.Call(form, "InvokeMethod_Click", null, EventArgs.Empty);

					Assert.Empty(dialogs.Messages);
					object summary = Ui.Get<object>(form, "responseObject");
					Assert.Equal("Ann", Field(summary, "Customer"));
					Assert.Equal(2, Field(summary, "ItemCount"));
					Assert.Equal(5, Field(summary, "TotalQuantity"));
					Assert.Equal("pen, ink", Field(summary, "Names"));

					TreeNode describe = methods.Nodes.Cast<TreeNode>().Single(n => n.Text == "Describe");
					Ui.Get<TreeView>(form, "treeView1").SelectedNode = describe;
					Assert.True(orderButton.IsDisposed && itemsButton.IsDisposed);
					((CheckBox) panel1.Controls["loud_chk"]).Checked = true;
					panel1.Controls["shade_cmb"].Text = "Blue";
					Ui.Call(panel1.Controls["loud_btn_lock_unlock"], "OnClick", EventArgs.Empty);
					Ui.Call(panel1.Controls["shade_btn_lock_unlock"], "OnClick", EventArgs.Empty);
					Ui.Get<TreeView>(form, "treeView1").SelectedNode = methods.Nodes.Cast<TreeNode>().Single(n => n.Text == "Summarize");
					Ui.Get<TreeView>(form, "treeView1").SelectedNode = describe;
					Ui.Pump();
					Assert.True(((CheckBox) panel1.Controls["loud_chk"]).Checked);
					Assert.Equal("Blue", panel1.Controls["shade_cmb"].Text);
				}
			});
		}

		/// <summary>
		/// Opening nested editors two levels deep moves the rows below them, and the control below
		/// the outermost editor, by exactly the growth; closing them puts everything back.
		/// </summary>
		[Fact]
		public void NestedEditorsMoveRowsBelowAndBack() {
			Ui.Run(() => {
				Form host = new Form();
				ObjectPanel panel = new ObjectPanel();
				panel.Size = new System.Drawing.Size(1000, 800);
				host.Controls.Add(panel);
				ComplexType shelf = new ComplexType(null, new Shelf(), panel, null, true, false);
				Label below = new Label();
				below.Top = shelf.Height;
				panel.Controls.Add(shelf);
				panel.Controls.Add(below);
				host.Show();
				int shelfHeight = shelf.Height, labelTop = shelf.Controls["Label_txt"].Top;

				ComplexTypeButton top = (ComplexTypeButton) shelf.Controls["Top_btn"];
				top.PerformClick();
				ComplexTypeArrayButton counts = (ComplexTypeArrayButton) top.UserControl.Controls["Counts_btn"];
				counts.PerformClick();
				((Button) counts.UserControl.Controls["btnAdd"]).PerformClick();
				Ui.Pump();

				Assert.True(top.UserControl.Controls["Name_txt"].Top >= counts.UserControl.Bottom);
				Assert.True(shelf.Controls["Label_txt"].Top >= top.UserControl.Bottom);
				Assert.Equal(shelf.Height - shelfHeight, shelf.Controls["Label_txt"].Top - labelTop);
				Assert.Equal(shelf.Bottom, below.Top);

				top.PerformClick();
				Assert.Equal(shelfHeight, shelf.Height);
				Assert.Equal(labelTop, shelf.Controls["Label_txt"].Top);
				Assert.Equal(shelf.Bottom, below.Top);
			});
		}

		/// <summary>
		/// Invoke Method reads an array parameter's list without SetAll, so on the method panel an
		/// array editor keeps its list current: typed basic items replace their entries, Add adds
		/// one; GetAll shows the list's new values.
		/// </summary>
		[Fact]
		public void ArrayEditorOnMethodPanelKeepsListCurrent() {
			Ui.Run(() => {
				ArrayList list = new ArrayList { 1, 2 };
				MethodPanel panel = new MethodPanel();
				ComplexTypeArray array = new ComplexTypeArray(null, list, typeof(int), panel, null, true, false);
				panel.Controls.Add(array);
				array.Controls.OfType<ComplexType>().OrderBy(c => c.Top).Last().Controls["Int32_txt"].Text = "5";
				Assert.Equal(new object[] { 1, 5 }, list.ToArray());
				Ui.Call(array, "btnAdd_Click", null, EventArgs.Empty);
				Assert.Equal(new object[] { 1, 5, 0 }, list.ToArray());

				list[0] = 7;
				array.GetAll();
				Assert.Equal(new[] { "7", "5", "0" }, array.Controls.OfType<ComplexType>().OrderBy(c => c.Top).Select(c => c.Controls["Int32_txt"].Text));
			});
		}
	}
}

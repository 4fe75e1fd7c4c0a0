using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SoapPanda.Tests {
	public class MainWindowTests {
		/// <summary>
		/// Program.Main runs the main window; what it shows is read while it runs, then it is
		/// closed, which ends Main.
		/// </summary>
		[Fact]
		public void ProgramShowsMainWindowWithToolStripAndMenus() {
			Ui.Run(() => {
				MdiForm mdi = null;
				bool visible = false;
				string[] tools = null, menus = null, fileItems = null;
				Timer timer = new Timer();
				timer.Interval = 200;
				timer.Tick += delegate {
					mdi = Application.OpenForms.OfType<MdiForm>().FirstOrDefault();
					if (mdi != null) {
						timer.Stop();
						visible = mdi.Visible;
						// The main window keeps a hidden item merged into its tool strip.
						tools = mdi.ToolStrip1.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text).ToArray();
						menus = mdi.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
						fileItems = ((ToolStripMenuItem) mdi.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
						mdi.Close();
					}
				};
				timer.Start();
				typeof(MdiForm).Assembly.EntryPoint.Invoke(null, null);
				timer.Dispose();

				Assert.NotNull(mdi);
				Assert.True(visible);
				Assert.True(mdi.IsMdiContainer);
				Assert.Equal(new[] { "New", "Open" }, tools);
				Assert.Equal(new[] { "&File", "&Window" }, menus);
				Assert.Equal(new[] { "&New Test Plan", "&Open Test Plan", "", "E&xit" }, fileItems);
				Assert.Equal("&Window", mdi.MainMenuStrip.MdiWindowListItem.Text);
			});
		}
	}
}

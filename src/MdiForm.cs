using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace SoapPanda {
	/// <summary>
	/// The main window: an MDI container with one plan window (MainForm) a test plan. It keeps
	/// the history of typed addresses between runs.
	/// </summary>
	public partial class MdiForm : Form {
		/// <summary>
		/// The history of addresses is kept beside the executable.
		/// </summary>
		private static string suggestionDictionaryPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "suggestion_dictionary.xml");
		private SerializableDictionary<string, object> suggestionDictionary;
		/// <summary>
		/// Mono's RevertMerge(target) throws when nothing is merged into the target, and every
		/// plan window reverts before it merges: this strip, with one hidden item (an empty strip
		/// does not merge), stands merged while no plan window's tool strip is.
		/// </summary>
		private ToolStrip emptyToolStrip = new ToolStrip();

		public MdiForm() {
			InitializeComponent();
			this.Icon = Resource.soap2;
			emptyToolStrip.Items.Add(new ToolStripSeparator() { Available = false });
			ToolStripManager.Merge(emptyToolStrip, toolStrip1);
			// Mono merges a plan window's menus here before or after MdiChildActivate, or with no such
			// event when another window closes; each merge and revert lays this strip out again.
			menuStrip1.Layout += delegate { EnableFrontMenus(); };
			suggestionDictionary = LoadDictionary(suggestionDictionaryPath);
			if (!suggestionDictionary.ContainsKey("ComboBoxUrlHistory")) {
				suggestionDictionary["ComboBoxUrlHistory"] = new List<string>();
			}
		}

		public static void SaveDictionary(string path, SerializableDictionary<string, object> dict) {
			XmlSerializer serializer = new XmlSerializer(typeof(SerializableDictionary<string, object>));
			using (XmlWriter writer = XmlWriter.Create(path)) {
				serializer.Serialize(writer, dict);
			}
		}

		/// <summary>
		/// Reads a dictionary written by SaveDictionary; a missing file gives an empty one.
		/// </summary>
		public static SerializableDictionary<string, object> LoadDictionary(string path) {
			if (!File.Exists(path)) {
				return new SerializableDictionary<string, object>();
			}
			XmlSerializer serializer = new XmlSerializer(typeof(SerializableDictionary<string, object>));
			using (XmlReader reader = XmlReader.Create(path)) {
				return (SerializableDictionary<string, object>) serializer.Deserialize(reader);
			}
		}

		/// <summary>
		/// Generates the proxy for a new plan and opens its plan window; null when the proxy could
		/// not be made (the generator has already said why).
		/// </summary>
		public MainForm NewTestPlan(string name, string wsdl, string targetUrl, string username, string password, bool isWebMethodOnly) {
			Assembly assembly = GenrateWebServiceAssembly.GetWebReferenceAssemblyFromWsdl(name, wsdl, username, password, "Soap");
			if (assembly == null) {
				return null;
			}
			TestPlan test = new TestPlan(name, wsdl, targetUrl, username, password, assembly.FullName, assembly.Location, isWebMethodOnly);
			return ShowTestPlan(test, assembly, null);
		}

		/// <summary>
		/// Opens a saved plan in a new plan window; null when it could not be read (LoadTestPlan
		/// has said why). Its proxy assembly is loaded first, so that the complex types of its
		/// test data are found while the plan is read.
		/// </summary>
		public MainForm OpenTestPlan(string path) {
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			string assemblyPath = doc.SelectSingleNode("/TestPlan/AssemblyPath").InnerText;
			Assembly assembly = Assembly.LoadFrom(assemblyPath);
			return ShowTestPlan(new TestPlan(null, null, null, null, null, assembly.FullName, assemblyPath, false), assembly, path);
		}

		private MainForm ShowTestPlan(TestPlan test, Assembly assembly, string path) {
			MainForm form = new MainForm(suggestionDictionary);
			form.Test = test;
			form.SoapAssembly = assembly;
			foreach (Type type in assembly.GetTypes()) {
				if (type.IsSubclassOf(typeof(SoapHttpClientProtocol))) {
					form.SoapClientNamespace = type.Namespace;
				}
			}
			if (path != null) {
				form.LoadTestPlan(path);
				if (form.Test.Name == null) {
					return null;
				}
			}
			form.LockFieldDictionary = LoadDictionary(form.DefaultDirectory + string.Format("\\{0}_lockedfield_dictionary.xml", form.Test.Name));
			form.PopulateTree(assembly);
			form.Text = form.Test.Name + " Soap Tester";
			form.MdiParent = this;
			// The plan window's own FormClosing has reverted the merge, whichever window is in front.
			form.FormClosing += delegate { MergeFrontToolStrip(form); };
			form.Show();

			MainformToolStripButton button = new MainformToolStripButton();
			button.LaunchForm = form;
			button.Text = form.Test.Name;
			toolStrip2.Items.Add(button);
			// Save As renames the plan and its window.
			form.TextChanged += delegate { button.Text = form.Test.Name; };
			return form;
		}

		/// <summary>
		/// Mono raises a plan window's Activated on some switches only (none when another closes),
		/// so the tool strip of the plan window in front is merged here on every switch.
		/// </summary>
		private void MdiForm_MdiChildActivate(object sender, EventArgs e) {
			ToolStripManager.RevertMerge(toolStrip1);
			MergeFrontToolStrip(null);
		}

		/// <summary>
		/// Mono gives a menu shortcut to the first enabled item of this window that has it, merged
		/// or not: only the menus merged here, the front plan window's, stay enabled.
		/// </summary>
		private void EnableFrontMenus() {
			List<ToolStrip> strips = new List<ToolStrip>(Array.ConvertAll(MdiChildren, child => child.MainMenuStrip));
			strips.Add(menuStrip1);
			foreach (ToolStrip strip in strips) {
				foreach (ToolStripItem item in strip.Items) {
					ToolStripMenuItem menu = item as ToolStripMenuItem;
					if (menu != null && menu.HasDropDownItems) {
						menu.DropDown.Enabled = strip == menuStrip1;
					}
				}
			}
		}

		/// <summary>
		/// Merges the tool strip of the plan window in front, unless that is the closing one; with
		/// none, the hidden strip.
		/// </summary>
		private void MergeFrontToolStrip(Form closing) {
			MainForm front = ActiveMdiChild as MainForm;
			ToolStripManager.Merge(front != null && front != closing ? front.ToolStrip1 : emptyToolStrip, toolStrip1);
		}

		private void newTestPlanMenuItem_Click(object sender, EventArgs e) {
			TestPlanProperty frm = new TestPlanProperty((List<string>) suggestionDictionary["ComboBoxUrlHistory"]);
			if (frm.ShowDialog() == DialogResult.OK) {
				NewTestPlan(frm.TestPlanName, frm.WsdlLocation, frm.TargetUrl, frm.Username, frm.Password, frm.IsWebMethodOnly);
			}
		}

		private void openTestPlanMenuItem_Click(object sender, EventArgs e) {
			OpenFileDialog df = new OpenFileDialog();
			df.Filter = "soap panda files (*.spxml)|*.spxml|All files (*.*)|*.*";
			df.FilterIndex = 1;
			df.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
			if (df.ShowDialog() == DialogResult.OK) {
				try {
					OpenTestPlan(df.FileName);
				}
				catch (Exception ex) {
					MessageBox.Show(ex.Message, this.Text);
				}
			}
		}

		private void exitMenuItem_Click(object sender, EventArgs e) {
			Close();
		}

		private void MdiForm_FormClosed(object sender, FormClosedEventArgs e) {
			SaveDictionary(suggestionDictionaryPath, suggestionDictionary);
		}
	}
}

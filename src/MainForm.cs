/*
 * Lets a user explore a loaded SOAP client assembly, call its methods and record those calls as
 * test cases in a serializable plan. PopulateTree builds a reflection tree whose nodes carry live
 * type instances and member infos. Selecting a node makes one of the Add*Controls methods lay out
 * input rows on panel1, and stores the target instance and method on panel1. The invoke, save and
 * run handlers then find each parameter's control by the names "{name}_txt", "_chk", "_btn" or
 * "_cmb". Test and lockFieldDictionary must be set before the tree or any controls are built, and
 * the form must be an MdiForm child.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;

namespace SoapPanda {
	public partial class MainForm : Form {
		#region Misc properties
		/// <summary>
		/// Pixel gap used between controls and as the starting margin and top of the first row.
		/// Each row advances by CONTROL_HEIGHT + OFFSET, so with the defaults rows sit at y 10, 45,
		/// 80 and so on.
		/// </summary>
		public static int OFFSET = 10;
		public static int BORDER_OFFSET = 20;
		/// <summary>
		/// Height of every input row, and the vertical offset at which an opened complex or array
		/// editor is placed below its button.
		/// </summary>
		public static int CONTROL_HEIGHT = 25;
		/// <summary>
		/// Fixed label width, so every input control in a row starts at x = 10 + 200 + 10 = 220
		/// with the default sizes.
		/// </summary>
		public static int LABEL_WIDTH = 200;
		/// <summary>
		/// Width shared by text boxes, check boxes and combo boxes. The lock button is placed at 10
		/// + 200 + 400 + 10 = 620, directly after the 400-pixel input that starts at 220.
		/// </summary>
		public static int TEXTBOX_WIDTH = 400;
		public static int COMPLEX_BUTTON_WIDTH = 100;
		/// <summary>
		/// Width of the Get and Set buttons. With the defaults, Get lands at 640 and Set at 690 on
		/// primitive rows. The Set All button lands at 10 + 50 + 400 + 10 = 470.
		/// </summary>
		public static int GET_SET_BUTTON_WIDTH = 50;
		public static int LOCK_WIDTH = 16;
		/// <summary>
		/// These indexes point into imageList1, whose keys are Curly.ico, class.ico, method.ico,
		/// MethodName.ico, propertysheets.ico and Fields.ico in that order. The Properties and
		/// Fields header nodes share an image with their member nodes.
		/// </summary>
		public static int IMAGE_INDEX_MODULE = 0;
		public static int IMAGE_INDEX_CLASS = 1;
		public static int IMAGE_INDEX_METHOD = 2;
		public static int IMAGE_INDEX_METHOD_NAME = 3;
		public static int IMAGE_INDEX_PROPERTIES = 4;
		public static int IMAGE_INDEX_PROPERTY_NAME = 4;
		public static int IMAGE_INDEX_FIELDS = 5;
		public static int IMAGE_INDEX_FIELD_NAME = 5;

		/// <summary>
		/// Current response display mode. It is passed to every new ResponsePanel and flipped by
		/// displayFormOrXml_Click. It starts as XML while the button reads "Display Form", so the
		/// button always names the mode a click will switch to.
		/// </summary>
		public DisplayFormOrXml displayFormOrXml = DisplayFormOrXml.DisplayXml;
		#endregion

		// for Test Plan operation
		private string defaultDirectory = AppDomain.CurrentDomain.BaseDirectory;
		#region private fields
		/// <summary>
		/// Result of the last reflective invoke or test-case run. DisplayResult renders it, and
		/// does nothing while it is null, for example after a void method.
		/// </summary>
		private object responseObject = null;
		/// <summary>
		/// When true, members from any module are listed and get controls. When false, only members
		/// whose module name equals the type's own module name are kept, which drops members
		/// inherited from framework base classes.
		/// </summary>
		private bool bAddInherritedMethodFromAnotherAssembly = true;
		private bool bAddPublicMethodOnly = false;
		private bool bHideAsyncMethods = true;
		/// <summary>
		/// Method names kept out of the tree. IsMethodIgnored compares them with string.CompareTo,
		/// so a name must match exactly, including case, to be hidden.
		/// </summary>
		private string[] ignoreMethodList = new string[]{"Abort", "Equals", "GetType", "Discover", "Dispose", "ToString", 
			"GetHashCode", "CreateObjRef", "GetLifetimeService", "InitializeLifetimeService",
		"GetClientCredential",  "SetClientCredential",  "GetServiceCredential",  "SetServiceCredential",  "GetPolicy",  "SetPolicy"};
		/// <summary>
		/// Set when a test case is added or the proxy assembly is regenerated. Cleared after a
		/// successful SaveTestPlan or LoadTestPlan. New, open, save-as and closing all check it to
		/// offer a save first.
		/// </summary>
		private bool isTestPlanDirty = false;
		/// <summary>
		/// The proxy assembly. Complex-type editors receive it, and saving or running test cases
		/// creates fresh instances from it by type name, so parameter types must be resolvable in
		/// it.
		/// </summary>
		private Assembly soapAssembly = null;
		/// <summary>
		/// PopulateTree skips non-proxy types only when the plan is web-method-only and this value
		/// is non-empty. With its empty default, every type that can be instantiated is listed.
		/// </summary>
		private string soapClientNamespace = string.Empty;
		/// <summary>
		/// Maps control names such as "count_txt" or "order_btn" to locked values used to prefill
		/// controls. It starts null, so it must be assigned before any Add*Controls call, because
		/// they call ContainsKey on it. It is written to disk on close when non-null.
		/// </summary>
		private SerializableDictionary<string, object> lockFieldDictionary = null;
		/// <summary>
		/// Replaced by the constructor argument. Its "ComboBoxUrlHistory" entry must exist and be a
		/// List&lt;string&gt;, because both plan-property dialogs cast it directly.
		/// </summary>
		private SerializableDictionary<string, object> suggestionDictionary = new SerializableDictionary<string, object>();
		/// <summary>
		/// Built with debugging enabled, loaded once in the constructor, and handed to each
		/// ResponsePanel that renders a response.
		/// </summary>
		private XslCompiledTransform xsltTransform = new XslCompiledTransform(true);
		/// <summary>
		/// The current test plan. PopulateTree, the save paths and most menu handlers dereference
		/// it, so it must be assigned before any of them run.
		/// </summary>
		private TestPlan test = null;
		/// <summary>
		/// A single credential cache, created on the first SetCredentials call and then reused and
		/// updated for every later invocation.
		/// </summary>
		private CredentialCache credentials = null;
		private string certificateFileLocation;
		private string certificatePassword;
		/// <summary>
		/// Certificate token set through Add Security Header. While it is non-null, SetCredentials
		/// attaches it and a signature to WSE client proxies.
		/// </summary>
		private Microsoft.Web.Services3.Security.Tokens.X509SecurityToken clientToken = null;
		/// <summary>
		/// True after a saved test case has been loaded and run, and reset to false by every tree
		/// selection. Editors are built with its negation as their last argument, so editors opened
		/// after a run get false.
		/// </summary>
		private bool bRunTestCase = false;
		#endregion

		#region Constructor
		/// <summary>
		/// InitializeComponent must run first so that the designer fields exist before anything
		/// touches them. The XSLT is then compiled from the embedded resource, and the caller's
		/// suggestion dictionary replaces the default empty one.
		/// </summary>
		public MainForm(SerializableDictionary<string, object> suggestionDictionary) {
			InitializeComponent();
			// With XmlNodeType.Document, the reader parses the resource string itself as a whole
			// XML document, rather than treating it as a file path or URL.
			XmlTextReader xReader = new XmlTextReader(Resource.XSLTTransform, System.Xml.XmlNodeType.Document, null);
			xsltTransform.Load(xReader);
			this.suggestionDictionary  = suggestionDictionary;
			WindowState = FormWindowState.Maximized;
		}
		#endregion

		#region private method
		/// <summary>
		/// Rebuilds the whole tree: one root per loaded module, one child per type that can be
		/// instantiated, and Methods, Properties and Fields groups under each type. It reads Test,
		/// so a plan must be assigned before this is called.
		/// </summary>
		public void PopulateTree(Assembly ass) {
			// Call GetTypes to get a list of the types in the assembly.
			this.treeView1.Nodes.Clear();
			// Only modules already loaded into the assembly are walked. Each becomes a root node
			// tagged with its Module object.
			Module[] modules = ass.GetLoadedModules();

			foreach (Module module in modules) {
				TreeNode root = treeView1.Nodes.Add(module.Name);
				root.ImageIndex = IMAGE_INDEX_MODULE;
				root.SelectedImageIndex = IMAGE_INDEX_MODULE;
				root.Tag = module;
				// Print the name of each type, if a type has one or more methods 
				// that match each attribute value specified, then indicate this.
				Type[] types = module.GetTypes();

				foreach (Type type in types) {
					object typeInstance = null;
					try {
						// A default-constructed instance of every type is made here. If
						// construction throws, for example because there is no public
						// parameterless constructor, a message box is shown for that type and it
						// gets no node. The instance created here is the object that later calls
						// and Get/Set act on.
						typeInstance = ass.CreateInstance(type.FullName);
					} catch (Exception e) {
						MessageBox.Show(e.Message);
						continue;
					}
					TreeNode typeNode = null;
					// Print the module name, the class name, and whether or not it is a subclass of SoapHttpClientProtocol
					if (typeInstance is SoapHttpClientProtocol) {
						// Proxy classes derived from SoapHttpClientProtocol are drawn in blue, and
						// the status bar shows the plan's target URL.
						typeNode = root.Nodes.Add(type.FullName);
						typeNode.ForeColor = System.Drawing.Color.Blue;
						typeNode.ImageIndex = IMAGE_INDEX_CLASS;
						typeNode.SelectedImageIndex = IMAGE_INDEX_CLASS;
						toolStripTargetIPAddress.Text = Test.TargetUrl;
					} else {
						//if  stand alone soap client and class is not client proxy then skip
						if (Test.IsWebMethodOnly && !string.IsNullOrEmpty(soapClientNamespace)) {
							// In web-method-only mode with a non-empty namespace, types that are
							// not proxies are left out of the tree entirely.
							continue;
						}
						typeNode = root.Nodes.Add(type.FullName);
						typeNode.ImageIndex = IMAGE_INDEX_CLASS;
						typeNode.SelectedImageIndex = IMAGE_INDEX_CLASS;
					}
					// The type node and its Methods, Properties and Fields headers all carry the
					// same instance. AfterSelect reads it from the header nodes or from a method
					// node's parent.
					typeNode.Tag = typeInstance;
					AddMethods(type, typeNode, typeInstance);
					// Web-method-only plans show only methods. Without a Properties or Fields
					// header there, AfterSelect never builds property or field controls.
					if (!Test.IsWebMethodOnly) {
						AddProperties(type, typeNode, typeInstance);
						AddFields(type, typeNode, typeInstance);
					}
				}
			}
			// Sort orders every level alphabetically by node text. In web-method-only mode the
			// tree is also fully expanded, so every web method is visible at once.
			this.treeView1.Sort();
			if (Test.IsWebMethodOnly) {
				this.treeView1.ExpandAll();
			}
		}

		/// <summary>
		/// Lists the public methods of the type returned by GetMethods, tagging each node with its
		/// MethodInfo. Overloads produce several nodes with the same text, each with its own
		/// MethodInfo.
		/// </summary>
		private void AddMethods(Type moduleType, TreeNode nodeType, Object objOfType) {
			TreeNode methodsNode = nodeType.Nodes.Add("Methods");
			methodsNode.ImageIndex = IMAGE_INDEX_METHOD;
			methodsNode.SelectedImageIndex = IMAGE_INDEX_METHOD;
			methodsNode.Tag = objOfType;
			// Make a TreeNode for all the methods to hangup
			MethodInfo[] methods = moduleType.GetMethods();
			TreeNode methodNode;
			foreach (MethodInfo memberInfo in methods) {
				// Methods flagged SpecialName, such as property getters and setters, event
				// accessors and operators, are excluded, so only ordinary methods reach the tree.
				if ((memberInfo.Attributes & MethodAttributes.SpecialName) != MethodAttributes.SpecialName) {
					//DA NOT DISPLAY SPACIAL ATTRIBUTE METHODS SUCH AS GET AND SET
					if (IsMethodIgnored(memberInfo.Name)) {
						continue;
					}
					if (this.bAddInherritedMethodFromAnotherAssembly) {
						if (bAddPublicMethodOnly && memberInfo.IsPublic) {
							methodNode = methodsNode.Nodes.Add(memberInfo.Name);
							methodNode.ImageIndex = IMAGE_INDEX_METHOD_NAME;
							methodNode.SelectedImageIndex = IMAGE_INDEX_METHOD_NAME;
							methodNode.Tag = memberInfo;
						}
						else {
							methodNode = methodsNode.Nodes.Add(memberInfo.Name);
							methodNode.ImageIndex = IMAGE_INDEX_METHOD_NAME;
							methodNode.SelectedImageIndex = IMAGE_INDEX_METHOD_NAME;
							methodNode.Tag = memberInfo;
						}
					}
					else {
						//NOW CHECK IF METHODS FROM INHERRIT ASSEMBLY WITHIN A SAME FILE
						//IE. WEB METHODS ARE RIGHT UNDER WEB SERVICES XXX
						if (moduleType.Module.Name.CompareTo(memberInfo.Module.Name) == 0) {
							// Inherited methods whose module name differs from the type's module
							// are skipped in this mode.
							methodNode = methodsNode.Nodes.Add(memberInfo.Name);
							methodNode.ImageIndex = IMAGE_INDEX_METHOD_NAME;
							methodNode.SelectedImageIndex = IMAGE_INDEX_METHOD_NAME;
							methodNode.Tag = memberInfo;
						}
					}
				}
			}
		}

		/// <summary>
		/// GetProperties returns only public instance and static properties. Each node's Tag is the
		/// PropertyInfo, and the header carries the instance that AfterSelect hands to panel1.
		/// </summary>
		private void AddProperties(Type moduleType, TreeNode nodeType, Object objOfType) {
			// AfterSelect recognises this header by its exact text "Properties", so the text must
			// stay unchanged.
			TreeNode propertiesNode = nodeType.Nodes.Add("Properties");
			propertiesNode.Tag = objOfType;
			propertiesNode.ImageIndex = IMAGE_INDEX_PROPERTIES;
			propertiesNode.SelectedImageIndex = IMAGE_INDEX_PROPERTIES;

			// Make a TreeNode for all the methods to hangup
			PropertyInfo[] properties = moduleType.GetProperties();
			TreeNode propertyNode;
			foreach (PropertyInfo memberInfo in properties) {
				if (this.bAddInherritedMethodFromAnotherAssembly) {
					propertyNode = propertiesNode.Nodes.Add(memberInfo.Name);
					propertyNode.Tag = memberInfo;
					propertyNode.ImageIndex = IMAGE_INDEX_PROPERTY_NAME;
					propertyNode.SelectedImageIndex = IMAGE_INDEX_PROPERTY_NAME;
				}
				else {
					//NOW CHECK IF METHODS FROM INHERRIT ASSEMBLY WITHIN A SAME FILE
					//IE. WEB METHODS ARE RIGHT UNDER WEB SERVICES XXX
					if (moduleType.Module.Name.CompareTo(memberInfo.Module.Name) == 0) {
						propertyNode = propertiesNode.Nodes.Add(memberInfo.Name);
						propertyNode.Tag = memberInfo;
						propertyNode.ImageIndex = IMAGE_INDEX_PROPERTY_NAME;
						propertyNode.SelectedImageIndex = IMAGE_INDEX_PROPERTY_NAME;
					}
				}
			}
		}

		/// <summary>
		/// Fields are taken with Public, NonPublic and Instance flags, so private instance fields,
		/// including compiler-generated backing fields, appear. Static fields do not.
		/// </summary>
		private void AddFields(Type moduleType, TreeNode nodeType, Object objOfType) {
			// AfterSelect recognises this header by its exact text "Fields".
			TreeNode fieldsNode = nodeType.Nodes.Add("Fields");
			fieldsNode.ImageIndex = IMAGE_INDEX_FIELDS;
			fieldsNode.SelectedImageIndex = IMAGE_INDEX_FIELDS;

			fieldsNode.Tag = objOfType;
			// Make a TreeNode for all the methods to hangup
			FieldInfo[] fields = moduleType.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			TreeNode fieldNode;
			foreach (FieldInfo memberInfo in fields) {
				if (this.bAddInherritedMethodFromAnotherAssembly) {
					fieldNode = fieldsNode.Nodes.Add(memberInfo.Name);
					fieldNode.Tag = memberInfo;
					fieldNode.ImageIndex = IMAGE_INDEX_FIELD_NAME;
					fieldNode.SelectedImageIndex = IMAGE_INDEX_FIELD_NAME;
				}
				else {
					//NOW CHECK IF METHODS FROM INHERRIT ASSEMBLY WITHIN A SAME FILE
					//IE. WEB METHODS ARE RIGHT UNDER WEB SERVICES XXX
					if (moduleType.Module.Name.CompareTo(memberInfo.Module.Name) == 0) {
						fieldNode = fieldsNode.Nodes.Add(memberInfo.Name);
						fieldNode.Tag = memberInfo;
						fieldNode.ImageIndex = IMAGE_INDEX_FIELD_NAME;
						fieldNode.SelectedImageIndex = IMAGE_INDEX_FIELD_NAME;
					}
				}
			}
		}

		/// <summary>
		/// Chooses which input view to build from the selected node. Method nodes are detected
		/// because their Tag's runtime type name contains "MethodInfo", as with RuntimeMethodInfo.
		/// Module, type, Methods-header, property and field nodes match none of the branches and
		/// change nothing.
		/// </summary>
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
			//node selected is method
			if (e.Node.Tag.GetType().Name.Contains("MethodInfo")) {
				bRunTestCase = false;
				// panel1 is reset before the new rows are added, and bRunTestCase is cleared, so
				// each selection starts in manual mode.
				panel1.Reset();
				AddMethodControls((MethodInfo) e.Node.Tag, panel1);
				// The parent of a method node is the Methods header, whose Tag is the instance
				// created in PopulateTree, so the method is invoked on that object.
				panel1.Instance = e.Node.Parent.Tag;
				panel1.MethodInfo = (MethodInfo) e.Node.Tag;
				// panel1.Tag records which view is shown: "Method", "Properties" or "Fields".
				panel1.Tag = "Method";
				// Tab 0 is the Request Form page.
				tabControl1.SelectTab(0);

				// Only the method view enables Invoke, Run and Save. Those handlers also refuse to
				// act while panel1.MethodInfo is null.
				btnInvokeMethod.Enabled = true;
				btnRunTestcase.Enabled = true;
				btnSaveTestcase.Enabled = true;
			}
			//node selected is properties header
			else if (e.Node.Text.CompareTo("Properties") == 0) {
				bRunTestCase = false;
				panel1.Reset();
				// Controls are built from the instance's runtime type, so members of a derived
				// type are included.
				AddPropertiesControls(e.Node.Tag.GetType(), panel1);
				panel1.Instance = e.Node.Tag;
				panel1.MethodInfo = null;
				panel1.Tag = "Properties";
				tabControl1.SelectTab(0);

				btnInvokeMethod.Enabled = false;
				btnRunTestcase.Enabled = false;
				btnSaveTestcase.Enabled = false;
			}
			//node selected is Fields
			else if (e.Node.Text.CompareTo("Fields") == 0) {
				bRunTestCase = false;
				panel1.Reset();
				AddFieldControls(e.Node.Tag.GetType(), panel1);
				panel1.Instance = e.Node.Tag;
				panel1.MethodInfo = null;
				panel1.Tag = "Fields";
				tabControl1.SelectTab(0);

				btnInvokeMethod.Enabled = false;
				btnRunTestcase.Enabled = false;
				btnSaveTestcase.Enabled = false;
			}
		}

		/// <summary>
		/// Adds one row per instance field and picks the widget by field type. A non-System array
		/// gets an array button, a non-System class gets a complex button over a new instance, a
		/// bool gets a check box, and everything else gets a text box with Get and Set buttons. A
		/// final row holds Get All and Set All.
		/// </summary>
		public void AddFieldControls(Type moduleType, Panel panl) {
			FieldInfo[] fields = moduleType.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			// offset1 is the gap between controls, offset2 the left margin, and offset3 the
			// running y position of the next row.
			int offset1 = OFFSET;
			int offset2 = OFFSET;
			int offset3 = OFFSET;
			int labelWidth = LABEL_WIDTH;
			int ctrHeight = CONTROL_HEIGHT;
			int txtWidth = TEXTBOX_WIDTH;
			int btnWidth = GET_SET_BUTTON_WIDTH;
			foreach (FieldInfo fi in fields) {
				if (bAddInherritedMethodFromAnotherAssembly || moduleType.Module.Name.CompareTo(fi.Module.Name) == 0) {
					//ARRAY
					if (fi.FieldType.Namespace != null && !fi.FieldType.Namespace.StartsWith("System") && fi.FieldType.IsArray) {
						// An array's Namespace is its element's namespace, so string[] or int[]
						// fall through to the text-box branch, while an array of a proxy type
						// lands here.
						ComplexTypeArrayButton arr_btn = new ComplexTypeArrayButton();
						// Starts as an empty list. A locked value of the same type name replaces
						// it just below.
						arr_btn.Tag = new ArrayList();
						arr_btn.ArrayType = fi.FieldType.GetElementType();
						arr_btn.Location = new System.Drawing.Point(offset2, offset3);
						arr_btn.Name = string.Format("{0}_btn", fi.Name);
						arr_btn.Click += new EventHandler(arr_btn_Click);


						Label arr_lbl = new Label();
						arr_lbl.Location = new System.Drawing.Point(offset2 + arr_btn.Width + offset1, offset3);
						arr_lbl.Name = string.Format("{0}_lbl", fi.Name);
						arr_lbl.AutoSize = true;
						arr_lbl.Text = string.Format("{0}({1})", fi.Name, fi.FieldType.Name);
						panl.Controls.Add(arr_lbl);

						// The lock button shares lockFieldDictionary, and its Tag ties it to the
						// input control whose value it locks. Util.btnLockUnlock_Click handles the
						// toggle.
						LockButton ckbox = new LockButton(lockFieldDictionary);
						ckbox.Location = new System.Drawing.Point(offset2 + arr_btn.Width + offset1 + arr_lbl.Width + offset1, offset3);
						ckbox.Name = string.Format("{0}_btn_lock_unlock", fi.Name);
						ckbox.Click += Util.btnLockUnlock_Click;

						//LOCKED IF USER HAS PRIVIOUSLY LOCKED THE FIELD
						if (lockFieldDictionary.ContainsKey(arr_btn.Name)
							&& (LockFieldDictionary[arr_btn.Name].GetType().Name == fi.FieldType.Name)) {
							// Restored only when the stored value's runtime type name equals the
							// field's type name, for example "Item[]" and "Item[]", so an entry
							// left from another type under the same control name is ignored.
							arr_btn.Tag = lockFieldDictionary[arr_btn.Name];
							ckbox.Tag = arr_btn;
							ckbox.LockState = LockState.Lock;
						}
						else {
							ckbox.Tag = arr_btn;
							ckbox.LockState = LockState.Unlock;
						}

						// The row counter advances only after a row is laid out. Each row is 25
						// pixels high plus the 10-pixel gap.
						offset3 = offset3 + ctrHeight + offset1;
						panl.Controls.Add(ckbox);
						panl.Controls.Add(arr_btn);
					}
					//COMPLEX TYPE
					else if (fi.FieldType.Namespace != null && !fi.FieldType.Namespace.StartsWith("System") && fi.FieldType.IsClass) {
						// A fresh instance of the field's type is created from that type's own
						// assembly. If creation throws, a message is shown and the field gets no
						// row, and the y position does not advance.
						ComplexTypeButton cmplx_btn = new ComplexTypeButton();
						try {
							cmplx_btn.Tag = Assembly.GetAssembly(fi.FieldType).CreateInstance(fi.FieldType.FullName);
						}	catch (Exception e) {
							MessageBox.Show(e.Message);
							continue;
						}
						cmplx_btn.Location = new System.Drawing.Point(offset2, offset3);
						cmplx_btn.Name = string.Format("{0}_btn", fi.Name);
						cmplx_btn.Click += new EventHandler(cmplx_btn_Click);

						Label cmplx_lbl = new Label();
						cmplx_lbl.Location = new System.Drawing.Point(offset2 + cmplx_btn.Width + offset1, offset3);
						cmplx_lbl.Name = string.Format("{0}_lbl", fi.Name);
						cmplx_lbl.AutoSize = true;
						cmplx_lbl.Text = string.Format("{0}({1})", fi.Name, fi.FieldType.Name);
						panl.Controls.Add(cmplx_lbl);

						LockButton ckbox = new LockButton(lockFieldDictionary);
						ckbox.Location = new System.Drawing.Point(offset2 + cmplx_btn.Width + offset1 + cmplx_lbl.Width + offset1, offset3);
						ckbox.Name = string.Format("{0}_btn_lock_unlock", fi.Name);
						ckbox.Click += Util.btnLockUnlock_Click;

						//LOCKED IF USER HAS PRIVIOUSLY LOCKED THE FIELD
						if (LockFieldDictionary.ContainsKey(cmplx_btn.Name)
							&& (LockFieldDictionary[cmplx_btn.Name].GetType().Name == fi.FieldType.Name)) {
							cmplx_btn.Tag = LockFieldDictionary[cmplx_btn.Name];
							ckbox.Tag = cmplx_btn;
							ckbox.LockState = LockState.Lock;
						}
						else {
							ckbox.Tag = cmplx_btn;
							ckbox.LockState = LockState.Unlock;
						}

						offset3 = offset3 + ctrHeight + offset1;
						panl.Controls.Add(cmplx_btn);
						panl.Controls.Add(ckbox);
					}
					//BOOLEANS
					else if (fi.FieldType == typeof(System.Boolean) || fi.FieldType == typeof(Boolean)) {
						// Boolean fields get a label and a check box at the shared label and input
						// columns.
						Label lbl = new Label();
						lbl.Location = new System.Drawing.Point(offset2, offset3);
						lbl.Name = string.Format("{0}_lbl", fi.Name);
						lbl.Size = new System.Drawing.Size(labelWidth, ctrHeight);
						lbl.Text = string.Format("{0}({1})", fi.Name, fi.FieldType.Name);
						panl.Controls.Add(lbl);

						CheckBox chk = new CheckBox();
						chk.Location = new System.Drawing.Point(offset2 + labelWidth + offset1, offset3);
						chk.Name = string.Format("{0}_chk", fi.Name);
						chk.Size = new System.Drawing.Size(txtWidth, ctrHeight);
						chk.Click += Util.chk_Click;
						panl.Controls.Add(chk);

						LockButton ckbox = new LockButton(lockFieldDictionary);
						ckbox.Location = new System.Drawing.Point(offset2 + labelWidth + txtWidth + offset1, offset3);
						ckbox.Name = string.Format("{0}_btn_lock_unlock", fi.Name);
						ckbox.Click += Util.btnLockUnlock_Click;
						panl.Controls.Add(ckbox);

						//LOCKED IF USER HAS PRIVIOUSLY LOCKED THE FIELD
						if (LockFieldDictionary.ContainsKey(chk.Name)) {
							// The stored value is unboxed to bool, so an entry under this name
							// holding anything else throws InvalidCastException. Setting Checked
							// in code does not raise Click, so Util.chk_Click does not run for the
							// restored value.
							ckbox.LockState = LockState.Lock;
							chk.Tag = LockFieldDictionary[chk.Name];
							chk.Checked = (bool) LockFieldDictionary[chk.Name];
							ckbox.Tag = chk;
						}
						else {
							ckbox.LockState = LockState.Unlock;
							ckbox.Tag = chk;
							chk.Tag = null;
						}

						offset3 = offset3 + ctrHeight + offset1;
					}
					//ALL OTHERS PRIMITVIE TYPES
					else {
						// Every remaining field type, including strings, numbers, enums and types
						// with a null namespace, is edited as text and converted when Set is
						// pressed.
						Label lbl = new Label();
						lbl.Location = new System.Drawing.Point(offset2, offset3);
						lbl.Name = string.Format("{0}_lbl", fi.Name);
						lbl.Size = new System.Drawing.Size(labelWidth, ctrHeight);
						lbl.Text = string.Format("{0}({1})", fi.Name, fi.FieldType.Name);
						panl.Controls.Add(lbl);

						TextBox txt = new TextBox();
						txt.Location = new System.Drawing.Point(offset2 + labelWidth + offset1, offset3);
						txt.Name = string.Format("{0}_txt", fi.Name);
						txt.Size = new System.Drawing.Size(txtWidth, ctrHeight);
						// TextChanged is wired before a locked value is restored below, so
						// Util.txt_TextChanged also runs for that restored text.
						txt.TextChanged += Util.txt_TextChanged;
						panl.Controls.Add(txt);

						LockButton ckbox = new LockButton(lockFieldDictionary);
						ckbox.Location = new System.Drawing.Point(offset2 + labelWidth + txtWidth + offset1, offset3);
						ckbox.Name = string.Format("{0}_btn_lock_unlock", fi.Name);
						ckbox.Click += Util.btnLockUnlock_Click;
						panl.Controls.Add(ckbox);

						//LOCKED IF USER HAS PRIVIOUSLY LOCKED THE FIELD
						if (LockFieldDictionary.ContainsKey(txt.Name)) {
							ckbox.LockState = LockState.Lock;
							txt.Tag = LockFieldDictionary[txt.Name];
							txt.Text = LockFieldDictionary[txt.Name].ToString();
							ckbox.Tag = txt;
						}
						else {
							ckbox.LockState = LockState.Unlock;
							ckbox.Tag = txt;
							txt.Tag = null;
						}

						System.Windows.Forms.Button btnGet = new Button();
						// The extra 20 pixels keep the lock button's column free. With the
						// defaults the lock button sits at 620 and Get starts at 640.
						btnGet.Location = new System.Drawing.Point(offset2 + labelWidth + 20 + txtWidth + offset1, offset3);
						btnGet.Name = string.Format("{0}_btnget", fi.Name);
						btnGet.Text = "Get";
						btnGet.Size = new System.Drawing.Size(btnWidth, ctrHeight);
						// btnGet_Click and btnSet_Click read the member name and type back from
						// this FieldInfo Tag.
						btnGet.Tag = fi;
						btnGet.Click += new EventHandler(btnGet_Click);
						panl.Controls.Add(btnGet);

						System.Windows.Forms.Button btnSet = new Button();
						btnSet.Location = new System.Drawing.Point(offset2 + labelWidth + 20 + btnWidth + txtWidth + offset1, offset3);
						btnSet.Name = string.Format("{0}_btnset", fi.Name);
						btnSet.Text = "Set";
						btnSet.Size = new System.Drawing.Size(btnWidth, ctrHeight);
						btnSet.Tag = fi;
						btnSet.Click += new EventHandler(btnSet_Click);
						panl.Controls.Add(btnSet);
						offset3 = offset3 + ctrHeight + offset1;
					}
				}
			}//END OF FOR
			{
				// Get All and Set All are tagged with the whole fields array, including fields
				// that got no Get or Set button. Their handlers skip any name without a matching
				// "_btnget" or "_btnset" control.
				System.Windows.Forms.Button btnGetAllFields = new Button();
				btnGetAllFields.Location = new System.Drawing.Point(offset2, offset3);
				btnGetAllFields.Name = string.Format("fields_btnget_all");
				btnGetAllFields.Text = "Get All";
				btnGetAllFields.Size = new System.Drawing.Size(btnWidth, ctrHeight);
				btnGetAllFields.Tag = fields;
				btnGetAllFields.Click += new EventHandler(btnGetAll_Click);

				System.Windows.Forms.Button btnSetAllFields = new Button();
				btnSetAllFields.Location = new System.Drawing.Point(offset2 + btnWidth + txtWidth + offset1, offset3);
				btnSetAllFields.Name = string.Format("fields_btnset_all");
				btnSetAllFields.Text = "Set All";
				btnSetAllFields.Size = new System.Drawing.Size(btnWidth, ctrHeight);
				btnSetAllFields.Tag = fields;
				btnSetAllFields.Click += new EventHandler(btnSetAll_Click);

				panl.Controls.Add(btnGetAllFields);
				panl.Controls.Add(btnSetAllFields);
			}
		}

		/// <summary>
		/// Adds rows like AddFieldControls, but for public properties. Array-like types get an
		/// array button at the input column with no label, and primitive rows keep the Get and Set
		/// buttons. Read-only properties still get a Set button, and the error from setting them is
		/// shown by btnSet_Click.
		/// </summary>
		public void AddPropertiesControls(Type moduleType, Panel panl) {
			PropertyInfo[] properties = moduleType.GetProperties();
			int offset1 = OFFSET;
			int offset2 = OFFSET;
			int offset3 = OFFSET;
			int labelWidth = LABEL_WIDTH;
			int ctrHeight = CONTROL_HEIGHT;
			int txtWidth = TEXTBOX_WIDTH;
			int btnWidth = GET_SET_BUTTON_WIDTH;
			foreach (PropertyInfo pi in properties) {
				if (this.bAddInherritedMethodFromAnotherAssembly || moduleType.Module.Name.CompareTo(pi.Module.Name) == 0) {
					//ARRAY
					if (pi.PropertyType.Namespace != null && !pi.PropertyType.Namespace.StartsWith("System")) {
						// HasElementType is also true for pointer and by-ref types, so those take
						// the array path too. The continue keeps an array row from also falling
						// into the complex-type check below.
						if (pi.PropertyType.IsArray || pi.PropertyType.HasElementType) {
							ComplexTypeArrayButton arr_btn = new ComplexTypeArrayButton();
							arr_btn.Tag = new ArrayList();
							arr_btn.ArrayType = pi.PropertyType.GetElementType();
							// The array button sits in the input column at x 220 and has no label
							// beside it.
							arr_btn.Location = new System.Drawing.Point(offset2 + labelWidth + offset1, offset3);
							arr_btn.Name = string.Format("{0}_btn", pi.Name);
							arr_btn.Click += new EventHandler(arr_btn_Click);
							panl.Controls.Add(arr_btn);

							LockButton ckbox = new LockButton(lockFieldDictionary);
							ckbox.Location = new System.Drawing.Point(offset2 + labelWidth + txtWidth + offset1, offset3);
							ckbox.Name = string.Format("{0}_btn_lock_unlock", pi.Name);
							ckbox.Click += Util.btnLockUnlock_Click;
							panl.Controls.Add(ckbox);

							//LOCKED IF USER HAS PRIVIOUSLY LOCKED THE FIELD
							if (lockFieldDictionary.ContainsKey(arr_btn.Name)
								&& (LockFieldDictionary[arr_btn.Name].GetType().Name == pi.PropertyType.Name)) {
								arr_btn.Tag = lockFieldDictionary[arr_btn.Name];
								ckbox.Tag = arr_btn;
								ckbox.LockState = LockState.Lock;
							}
							else {
								ckbox.Tag = arr_btn;
								ckbox.LockState = LockState.Unlock;
							}

							offset3 = offset3 + ctrHeight + offset1;
							continue;
						}
					}
					//COMPLEX TYPE
					if (pi.PropertyType.Namespace != null && !pi.PropertyType.Namespace.StartsWith("System") && pi.PropertyType.IsClass) {
						// This check is a plain if rather than else-if. A non-System type that is
						// not a class, such as a struct or enum, falls through to the Boolean or
						// text branches.
						ComplexTypeButton cmplx_btn = new ComplexTypeButton();
						try {
							cmplx_btn.Tag = Assembly.GetAssembly(pi.PropertyType).CreateInstance(pi.PropertyType.FullName);
						} catch (Exception e) {
							MessageBox.Show(e.Message);
							continue;
						}
						cmplx_btn.Location = new System.Drawing.Point(offset2, offset3);
						cmplx_btn.Name = string.Format("{0}_btn", pi.Name);
						cmplx_btn.Click += new EventHandler(cmplx_btn_Click);
						panl.Controls.Add(cmplx_btn);

						Label cmplx_lbl = new Label();
						cmplx_lbl.Location = new System.Drawing.Point(offset2 + cmplx_btn.Width + offset1, offset3);
						cmplx_lbl.AutoSize = true;
						cmplx_lbl.Name = string.Format("{0}_lbl", pi.Name);
						cmplx_lbl.Text = string.Format("{0}({1})", pi.Name, pi.PropertyType.Name);
						panl.Controls.Add(cmplx_lbl);

						LockButton ckbox = new LockButton(lockFieldDictionary);
						ckbox.Location = new System.Drawing.Point(offset2 + cmplx_btn.Width + cmplx_lbl.Width + offset1 + offset1, offset3);
						ckbox.Name = string.Format("{0}_btn_lock_unlock", pi.Name);
						ckbox.Click += Util.btnLockUnlock_Click;
						panl.Controls.Add(ckbox);

						//LOCKED IF USER HAS PRIVIOUSLY LOCKED THE FIELD
						if (LockFieldDictionary.ContainsKey(cmplx_btn.Name)
							&& (LockFieldDictionary[cmplx_btn.Name].GetType().Name == pi.PropertyType.Name)) {
							cmplx_btn.Tag = LockFieldDictionary[cmplx_btn.Name];
							ckbox.Tag = cmplx_btn;
							ckbox.LockState = LockState.Lock;
						}
						else {
							ckbox.Tag = cmplx_btn;
							ckbox.LockState = LockState.Unlock;
						}

						offset3 = offset3 + ctrHeight + offset1;
					}
					//BOOLEANS
					else if (pi.PropertyType == typeof(System.Boolean) || pi.PropertyType == typeof(Boolean)) {
						Label lbl = new Label();
						lbl.Location = new System.Drawing.Point(offset2, offset3);
						lbl.Name = string.Format("{0}_lbl", pi.Name);
						lbl.Size = new System.Drawing.Size(labelWidth, ctrHeight);
						lbl.Text = string.Format("{0}({1})", pi.Name, pi.PropertyType.Name);
						panl.Controls.Add(lbl);

						CheckBox chk = new CheckBox();
						chk.Location = new System.Drawing.Point(offset2 + labelWidth + offset1, offset3);
						chk.Name = string.Format("{0}_chk", pi.Name);
						chk.Size = new System.Drawing.Size(txtWidth, ctrHeight);
						chk.Click += Util.chk_Click;
						panl.Controls.Add(chk);

						LockButton ckbox = new LockButton(lockFieldDictionary);
						ckbox.Location = new System.Drawing.Point(offset2 + labelWidth + txtWidth + offset1, offset3);
						ckbox.Name = string.Format("{0}_btn_lock_unlock", pi.Name);
						ckbox.Click += Util.btnLockUnlock_Click;
						panl.Controls.Add(ckbox);

						//LOCKED IF USER HAS PRIVIOUSLY LOCKED THE FIELD
						if (LockFieldDictionary.ContainsKey(chk.Name)) {
							ckbox.LockState = LockState.Lock;
							chk.Tag = LockFieldDictionary[chk.Name];
							chk.Checked = (bool) LockFieldDictionary[chk.Name];
							ckbox.Tag = chk;
						}
						else {
							ckbox.LockState = LockState.Unlock;
							ckbox.Tag = chk;
							chk.Tag = null;
						}

						offset3 = offset3 + ctrHeight + offset1;
					}
					//ALL OTHER PRIMITIVES
					else {
						Label lbl = new Label();
						lbl.Location = new System.Drawing.Point(offset2, offset3);
						lbl.Name = string.Format("{0}_lbl", pi.Name);
						lbl.Size = new System.Drawing.Size(labelWidth, ctrHeight);
						lbl.Text = string.Format("{0}({1})", pi.Name, pi.PropertyType.Name);
						panl.Controls.Add(lbl);

						TextBox txt = new TextBox();
						txt.Location = new System.Drawing.Point(offset2 + labelWidth + offset1, offset3);
						txt.Name = string.Format("{0}_txt", pi.Name);
						txt.Size = new System.Drawing.Size(txtWidth, ctrHeight);
						txt.TextChanged += Util.txt_TextChanged;
						panl.Controls.Add(txt);

						LockButton ckbox = new LockButton(lockFieldDictionary);
						ckbox.Location = new System.Drawing.Point(offset2 + labelWidth + txtWidth + offset1, offset3);
						ckbox.Name = string.Format("{0}_btn_lock_unlock", pi.Name);
						ckbox.Click += Util.btnLockUnlock_Click;
						panl.Controls.Add(ckbox);

						//LOCKED IF USER HAS PRIVIOUSLY LOCKED THE FIELD
						if (LockFieldDictionary.ContainsKey(txt.Name)) {
							ckbox.LockState = LockState.Lock;
							txt.Tag = LockFieldDictionary[txt.Name];
							txt.Text = LockFieldDictionary[txt.Name].ToString();
							ckbox.Tag = txt;
						}
						else {
							ckbox.LockState = LockState.Unlock;
							ckbox.Tag = txt;
							txt.Tag = null;
						}

						System.Windows.Forms.Button btnGet = new Button();
						btnGet.Location = new System.Drawing.Point(offset2 + labelWidth + 20 + txtWidth + offset1, offset3);
						btnGet.Name = string.Format("{0}_btnget", pi.Name);
						btnGet.Text = "Get";
						btnGet.Size = new System.Drawing.Size(btnWidth, ctrHeight);
						btnGet.Tag = pi;
						btnGet.Click += new EventHandler(btnGet_Click);
						panl.Controls.Add(btnGet);

						System.Windows.Forms.Button btnSet = new Button();
						btnSet.Location = new System.Drawing.Point(offset2 + labelWidth + 20 + btnWidth + txtWidth + offset1, offset3);
						btnSet.Name = string.Format("{0}_btnset", pi.Name);
						btnSet.Text = "Set";
						btnSet.Size = new System.Drawing.Size(btnWidth, ctrHeight);
						btnSet.Tag = pi;
						btnSet.Click += new EventHandler(btnSet_Click);
						panl.Controls.Add(btnSet);

						offset3 = offset3 + ctrHeight + offset1;
					}
				}
			}//END OF FOR
			{
				System.Windows.Forms.Button btnGetAllFields = new Button();
				btnGetAllFields.Location = new System.Drawing.Point(offset2, offset3);
				btnGetAllFields.Name = string.Format("fields_btnget_all");
				btnGetAllFields.Text = "Get All";
				btnGetAllFields.Size = new System.Drawing.Size(btnWidth, ctrHeight);
				// Get All and Set All here carry the PropertyInfo array. Their handlers test the
				// Tag's runtime type name to tell it apart from a field array.
				btnGetAllFields.Tag = properties;
				btnGetAllFields.Click += new EventHandler(btnGetAll_Click);

				System.Windows.Forms.Button btnSetAllFields = new Button();
				btnSetAllFields.Location = new System.Drawing.Point(offset2 + btnWidth + txtWidth + offset1, offset3);
				btnSetAllFields.Name = string.Format("fields_btnset_all");
				btnSetAllFields.Text = "Set All";
				btnSetAllFields.Size = new System.Drawing.Size(btnWidth, ctrHeight);
				btnSetAllFields.Tag = properties;
				btnSetAllFields.Click += new EventHandler(btnSetAll_Click);

				panl.Controls.Add(btnGetAllFields);
				panl.Controls.Add(btnSetAllFields);
			}
		}

		/// <summary>
		/// Adds one row per method parameter, in declaration order. It adds an enum branch with a
		/// drop-down, marks out parameters "(out)", uses multiline text boxes, and has no Get or
		/// Set buttons. InvokeMethod_Click and SaveTestcase_Click later find each control by the
		/// parameter's name.
		/// </summary>
		public void AddMethodControls(MethodInfo mInfo, Panel panl) {
			int offset1 = OFFSET;
			int offset2 = OFFSET;
			int offset3 = OFFSET;
			int labelWidth = LABEL_WIDTH;
			int ctrHeight = CONTROL_HEIGHT;
			int txtWidth = TEXTBOX_WIDTH;
			ParameterInfo[] pInfo;
			pInfo = mInfo.GetParameters();
			foreach (ParameterInfo p in pInfo) {
				//ARRAY
				if (p.ParameterType.Namespace != null && !p.ParameterType.Namespace.StartsWith("System") && p.ParameterType.IsArray) {
					// The array button starts with an empty ArrayList. InvokeMethod_Click turns
					// that list into a typed array of ArrayType.
					ComplexTypeArrayButton arr_btn = new ComplexTypeArrayButton();
					arr_btn.Tag = new ArrayList();
					arr_btn.ArrayType = p.ParameterType.GetElementType();
					arr_btn.Location = new System.Drawing.Point(offset2, offset3);
					arr_btn.Name = string.Format("{0}_btn", p.Name);
					arr_btn.Click += new EventHandler(arr_btn_Click);
					panl.Controls.Add(arr_btn);

					Label arr_lbl = new Label();
					arr_lbl.Location = new System.Drawing.Point(offset2 + arr_btn.Width + offset1, offset3);
					arr_lbl.Name = string.Format("{0}_lbl", p.Name);
					arr_lbl.AutoSize = true;
					if (p.IsOut)
						arr_lbl.Text = string.Format("{0}({1}) (out)", p.Name, p.ParameterType.Name);
					else
						arr_lbl.Text = string.Format("{0}({1})", p.Name, p.ParameterType.Name);
					panl.Controls.Add(arr_lbl);

					LockButton ckbox = new LockButton(lockFieldDictionary);
					ckbox.Location = new System.Drawing.Point(offset2 + arr_btn.Width + offset1 + arr_lbl.Width + offset1, offset3);
					ckbox.Name = string.Format("{0}_btn_lock_unlock", p.Name);
					ckbox.Click += Util.btnLockUnlock_Click;
					panl.Controls.Add(ckbox);

					//LOCKED IF USER HAS PRIVIOUSLY LOCKED THE FIELD
					if (lockFieldDictionary.ContainsKey(arr_btn.Name)
						&& (LockFieldDictionary[arr_btn.Name].GetType().Name == p.ParameterType.Name)) {
						arr_btn.Tag = lockFieldDictionary[arr_btn.Name];
						ckbox.Tag = arr_btn;
						ckbox.LockState = LockState.Lock;
					}
					else {
						ckbox.Tag = arr_btn;
						ckbox.LockState = LockState.Unlock;
					}

					offset3 = offset3 + ctrHeight + offset1;
				}
					//COMPLEX TYPE
				else if (p.ParameterType.Namespace != null && !p.ParameterType.Namespace.StartsWith("System") && p.ParameterType.IsClass) {
					ComplexTypeButton cmplx_btn = new ComplexTypeButton();
					try {
						// A by-ref type's full name ends in '&', for example "Shop.Order&", so
						// stripping it gives "Shop.Order", a name CreateInstance can resolve.
						if (p.IsOut) {
							//BECAUSE OF reference operator in the name it cant create instance
							string assemblyName = p.ParameterType.FullName.Replace('&', ' ').Trim();
							cmplx_btn.Tag = Assembly.GetAssembly(p.ParameterType).CreateInstance(assemblyName);
						}
						else {
							cmplx_btn.Tag = Assembly.GetAssembly(p.ParameterType).CreateInstance(p.ParameterType.FullName);
						}
					}	catch (Exception e) {
						MessageBox.Show(e.Message);
						continue;
					}
					cmplx_btn.Location = new System.Drawing.Point(offset2, offset3);
					cmplx_btn.Name = string.Format("{0}_btn", p.Name);
					cmplx_btn.Click += new EventHandler(cmplx_btn_Click);
					panl.Controls.Add(cmplx_btn);

					Label cmplx_lbl = new Label();
					cmplx_lbl.Location = new System.Drawing.Point(offset2 + cmplx_btn.Width + offset1, offset3);
					cmplx_lbl.Name = string.Format("{0}_lbl", p.Name);
					cmplx_lbl.AutoSize = true;
					if (p.IsOut)
						cmplx_lbl.Text = string.Format("{0}({1}) (out)", p.Name, p.ParameterType.Name);
					else
						cmplx_lbl.Text = string.Format("{0}({1})", p.Name, p.ParameterType.Name);
					panl.Controls.Add(cmplx_lbl);

					LockButton ckbox = new LockButton(lockFieldDictionary);
					ckbox.Location = new System.Drawing.Point(offset2 + cmplx_btn.Width + offset1 + cmplx_lbl.Width + offset1, offset3);
					ckbox.Name = string.Format("{0}_btn_lock_unlock", p.Name);
					ckbox.Click += Util.btnLockUnlock_Click;
					panl.Controls.Add(ckbox);

					//LOCKED IF USER HAS PRIVIOUSLY LOCKED THE FIELD
					if (LockFieldDictionary.ContainsKey(cmplx_btn.Name)
						&& (LockFieldDictionary[cmplx_btn.Name].GetType().Name == p.ParameterType.Name)) {
						cmplx_btn.Tag = LockFieldDictionary[cmplx_btn.Name];
						ckbox.Tag = cmplx_btn;
						ckbox.LockState = LockState.Lock;
					}
					else {
						ckbox.Tag = cmplx_btn;
						ckbox.LockState = LockState.Unlock;
					}

					offset3 = offset3 + ctrHeight + offset1;
				}
					//BOOLEANS
				else if (p.ParameterType == typeof(System.Boolean) || p.ParameterType == typeof(Boolean)) {
					Label lbl = new Label();
					lbl.Location = new System.Drawing.Point(offset2, offset3);
					lbl.Name = string.Format("{0}_lbl", p.Name);
					lbl.Size = new System.Drawing.Size(labelWidth, ctrHeight);
					if (p.IsOut)
						lbl.Text = string.Format("{0}({1}) (out)", p.Name, p.ParameterType.Name);
					else
						lbl.Text = string.Format("{0}({1})", p.Name, p.ParameterType.Name);
					panl.Controls.Add(lbl);

					CheckBox chk = new CheckBox();
					chk.Location = new System.Drawing.Point(offset2 + labelWidth + offset1, offset3);
					chk.Name = string.Format("{0}_chk", p.Name);
					chk.Size = new System.Drawing.Size(txtWidth, ctrHeight);
					chk.Click += Util.chk_Click;
					panl.Controls.Add(chk);

					LockButton ckbox = new LockButton(lockFieldDictionary);
					ckbox.Location = new System.Drawing.Point(offset2 + labelWidth + txtWidth + offset1, offset3);
					ckbox.Name = string.Format("{0}_btn_lock_unlock", p.Name);
					ckbox.Click += Util.btnLockUnlock_Click;
					panl.Controls.Add(ckbox);

					//LOCKED IF USER HAS PRIVIOUSLY LOCKED THE FIELD
					if (LockFieldDictionary.ContainsKey(chk.Name)) {
						ckbox.LockState = LockState.Lock;
						chk.Tag = LockFieldDictionary[chk.Name];
						chk.Checked = (bool) LockFieldDictionary[chk.Name];
						ckbox.Tag = chk;
					}
					else {
						ckbox.LockState = LockState.Unlock;
						ckbox.Tag = chk;
						chk.Tag = null;
					}

					offset3 = offset3 + ctrHeight + offset1;
				}
					//ENUM
				else if (p.ParameterType.IsEnum) {
					// Enum parameters get a drop-down list of the enum's member names.
					Label lbl = new Label();
					lbl.Location = new System.Drawing.Point(offset2, offset3);
					lbl.Name = string.Format("{0}_lbl", p.Name);
					lbl.Size = new System.Drawing.Size(labelWidth, ctrHeight);
					if (p.IsOut) {
						lbl.Text = string.Format("{0}({1}) (out)", p.Name, p.ParameterType.Name);
					}
					else {
						lbl.Text = string.Format("{0}({1})", p.Name, p.ParameterType.Name);
					}
					panl.Controls.Add(lbl);

					ComboBox cmb = new ComboBox();
					// DropDownList restricts the choice to those names, so Enum.Parse in
					// InvokeMethod_Click and SaveTestcase_Click always receives a valid name.
					cmb.DataSource = Enum.GetNames(p.ParameterType);
					cmb.DropDownStyle = ComboBoxStyle.DropDownList;
					cmb.Location = new System.Drawing.Point(offset2 + labelWidth + offset1, offset3);
					cmb.Name = string.Format("{0}_cmb", p.Name);
					cmb.Size = new System.Drawing.Size(txtWidth, ctrHeight);
					panl.Controls.Add(cmb);

					LockButton ckbox = new LockButton(lockFieldDictionary);
					ckbox.Location = new System.Drawing.Point(offset2 + labelWidth + txtWidth + offset1, offset3);
					ckbox.Name = string.Format("{0}_btn_lock_unlock", p.Name);
					ckbox.Click += Util.btnLockUnlock_Click;
					panl.Controls.Add(ckbox);

					//LOCKED IF USER HAS PRIVIOUSLY LOCKED THE FIELD
					if (LockFieldDictionary.ContainsKey(cmb.Name)) {
						ckbox.LockState = LockState.Lock;
						cmb.Tag = LockFieldDictionary[cmb.Name];
						// A locked enum value's ToString gives its name, which matches an entry in
						// the bound list.
						cmb.Text = LockFieldDictionary[cmb.Name].ToString();
						ckbox.Tag = cmb;
					}
					else {
						ckbox.LockState = LockState.Unlock;
						ckbox.Tag = cmb;
						cmb.Tag = null;
					}

					offset3 = offset3 + ctrHeight + offset1;

				}
					//ALL OTHERS
				else {
					Label lbl = new Label();
					lbl.Location = new System.Drawing.Point(offset2, offset3);
					lbl.Name = string.Format("{0}_lbl", p.Name);
					lbl.Size = new System.Drawing.Size(labelWidth, ctrHeight);
					if (p.IsOut) {
						lbl.Text = string.Format("{0}({1}) (out)", p.Name, p.ParameterType.Name);
					}
					else {
						lbl.Text = string.Format("{0}({1})", p.Name, p.ParameterType.Name);
					}
					panl.Controls.Add(lbl);

					TextBox txt = new TextBox();
					txt.Location = new System.Drawing.Point(offset2 + labelWidth + offset1, offset3);
					txt.Name = string.Format("{0}_txt", p.Name);
					txt.Size = new System.Drawing.Size(txtWidth, ctrHeight);
					// Multiline allows pasting long values such as XML fragments. The box keeps
					// the fixed 25-pixel row height.
					txt.Multiline = true;
					txt.TextChanged += Util.txt_TextChanged;
					panl.Controls.Add(txt);

					LockButton ckbox = new LockButton(lockFieldDictionary);
					ckbox.Location = new System.Drawing.Point(offset2 + labelWidth + txtWidth + offset1, offset3);
					ckbox.Name = string.Format("{0}_btn_lock_unlock", p.Name);
					ckbox.Click += Util.btnLockUnlock_Click;
					panl.Controls.Add(ckbox);

					//LOCKED IF USER HAS PRIVIOUSLY LOCKED THE FIELD
					if (LockFieldDictionary.ContainsKey(txt.Name)) {
						ckbox.LockState = LockState.Lock;
						txt.Tag = LockFieldDictionary[txt.Name];
						txt.Text = LockFieldDictionary[txt.Name].ToString();
						ckbox.Tag = txt;
					}
					else {
						ckbox.LockState = LockState.Unlock;
						ckbox.Tag = txt;
						txt.Tag = null;
					}

					offset3 = offset3 + ctrHeight + offset1;
				}
			}
		}

		/// <summary>
		/// Adds a panel for responseObject under the given label. It is inserted at child index 0,
		/// so the newest result sits on top, and earlier results stay until Clear All. It then
		/// switches to the Response tab at index 1.
		/// </summary>
		private void DisplayResult(string label) {
			if (responseObject == null) {
				return;
			}
			respflowLayoutPanel.AutoScroll = true;
			// The response page is widened to the tab control's width before the panel is created.
			respForm.Width = tabControl1.Width;
			ResponsePanel rp = new ResponsePanel(respflowLayoutPanel, responseObject, xsltTransform, soapAssembly, lockFieldDictionary, displayFormOrXml, label);
			rp.Instance = responseObject;
			rp.AutoSize = true;
			respflowLayoutPanel.Controls.Add(rp);
			respflowLayoutPanel.Controls.SetChildIndex(rp, 0);

			//activate response tab
			tabControl1.SelectTab(1);
		}

		/// <summary>
		/// Writes the current plan to path with an XmlSerializer built from its runtime type,
		/// replacing any existing file. Any exception closes the writer and shows a message, and
		/// the dirty flag keeps its value.
		/// </summary>
		public void SaveTestPlan(string path) {
			XmlWriter writer = null;
			try {
				FileInfo fi = new FileInfo(path);
				if (fi.Exists) {
					File.Delete(fi.FullName);
				}
				XmlSerializer serializer = new XmlSerializer(test.GetType());

				writer = XmlWriter.Create(fi.FullName);
				serializer.Serialize(writer, test);

				// The dirty flag is cleared only after Serialize returns without throwing.
				isTestPlanDirty = false;
				writer.Close();

			}	catch (Exception e) {
				if (writer != null)
					writer.Close();
				MessageBox.Show(e.Message, "SoapPanda", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return;
		}

		/// <summary> Load test plan to the TestPlan object.</summary>
		/// <param name="path">path to the test plan .spxml file</param>
		public void LoadTestPlan(string path) {
			// Reads a plan from path and makes it current. A path that does not exist changes
			// nothing except the window title.
			FileStream fs = null;
			try {
				FileInfo fi = new FileInfo(path);
				if (fi.Exists) {
					fs = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read);
					XmlSerializer deserialize = new XmlSerializer(test.GetType());

					TestPlan tp = (TestPlan)deserialize.Deserialize(XmlReader.Create(fs));
					if (tp == null) {
						MessageBox.Show("Deserialization failed to create test plan object.", this.Text);
						return;
					}

					// The proxy assembly is reloaded and the tree rebuilt only when the plan names
					// a different assembly or path. PopulateTree runs before this.test is
					// replaced, so it still reads the previous plan's TargetUrl and
					// IsWebMethodOnly.
					if (tp.AssemblyName.CompareTo(test.AssemblyName) != 0 ||
					 tp.AssemblyPath.CompareTo(test.AssemblyPath) != 0) {
						soapAssembly = Assembly.LoadFrom(tp.AssemblyPath);
						if (soapAssembly == null) {
							MessageBox.Show(string.Format("Fail to load assembly '{0}'", tp.AssemblyPath));
							return;
						}
						PopulateTree(soapAssembly);
					}

					// Making the plan current clears the dirty flag. Its folder becomes
					// defaultDirectory, where plain Save and the locked-field dictionary are later
					// written.
					this.test = tp;
					isTestPlanDirty = false;
					defaultDirectory = fi.DirectoryName;
					fs.Close();
				}
			}	catch (Exception e) {
				if (fs != null)
					fs.Close();
				MessageBox.Show(e.Message, this.Text);
				return;
			}
			// Not reached after an exception, because the catch returns first.
			this.Text = test.Name + " Soap Tester"; //update GUI title
		}

		#endregion

		#region button events
		/// <summary>
		/// Builds the argument array from the parameter controls, sets the URL and credentials on
		/// proxies, and calls the method by reflection on panel1.Instance. It shows any non-null
		/// result, then copies out-parameter values back into their controls.
		/// </summary>
		private void InvokeMethod_Click(object sender, EventArgs e) {
			if (panel1.Instance == null || panel1.MethodInfo == null) {
				MessageBox.Show("Please select method before this operation.");
				return;
			}

			MethodInfo m = panel1.MethodInfo;
			ParameterInfo[] p = m.GetParameters();
			// Arguments stay in declaration order. i is advanced on every path, including skips,
			// so it stays equal to the parameter's position.
			object[] parms = new object[p.Length];
			int i = 0;
			int index = -1;
			foreach (ParameterInfo pp in p) {
				index = -1;
				parms[i] = null;
				// Out parameters are passed as null, and reflection fills them during the call.
				if (pp.IsOut) {
					i++;
					continue;
				}
				// Controls are tried in the order _chk, _txt, _btn, _cmb. For an int parameter
				// named count, "count_txt" is found. A parameter with no control, for example one
				// skipped because its instance could not be created, is passed as null.
				if ((index = panel1.Controls.IndexOfKey(string.Format("{0}_chk", pp.Name))) == -1)
					if ((index = panel1.Controls.IndexOfKey(string.Format("{0}_txt", pp.Name))) == -1)
						if ((index = panel1.Controls.IndexOfKey(string.Format("{0}_btn", pp.Name))) == -1)
							if ((index = panel1.Controls.IndexOfKey(string.Format("{0}_cmb", pp.Name))) == -1) {
								i++;
								continue;
							}

				if (panel1.Controls[index] is ComboBox) {
					// The drop-down text is an enum member name, so Enum.Parse turns it back into
					// the typed value.
					parms[i] = Enum.Parse(pp.ParameterType, panel1.Controls[index].Text);
				}
				else if (panel1.Controls[index] is CheckBox) {
					parms[i] = ((CheckBox) panel1.Controls[index]).Checked;
				}

				else if (panel1.Controls[index] is TextBox) {
					parms[i] = Util.ConvertTextToParameterType(panel1.Controls[index].Text, pp.ParameterType);
				}
				else if (panel1.Controls[index] is ComplexTypeButton) {
					ComplexTypeButton btn = (ComplexTypeButton) panel1.Controls[index];
					// When the editor has been opened, SetAll is called with the button's object
					// before that object becomes the argument.
					if (btn.UserControl != null) {
						btn.UserControl.SetAll(btn.Tag);
					}
					parms[i] = btn.Tag;
				}
				else if (panel1.Controls[index] is ComplexTypeArrayButton) {
					ComplexTypeArrayButton arrbtn = (ComplexTypeArrayButton) panel1.Controls[index];
					ArrayList objs = (ArrayList) arrbtn.Tag;
					// ArrayList.ToArray(Type) builds an array of ArrayType. It throws
					// InvalidCastException if any item is not of that type.
					parms[i] = objs.ToArray(arrbtn.ArrayType);
				}
				i++;
			}

			try {
				if (panel1.Instance is SoapHttpClientProtocol) {
					// SetCredentials also forces the proxy's Url to the plan's TargetUrl before
					// every call.
					SetCredentials(panel1.Instance as SoapHttpClientProtocol);
				}
				// For by-ref and out parameters, MethodInfo.Invoke writes the final values back
				// into parms, which the loop below reads.
				responseObject = m.Invoke(panel1.Instance, parms); //execute method !!!!
				if (responseObject != null) {
					DisplayResult(m.Name);
				}

				//	FOR OUT VARIABLES
				int j = 0;
				// The second pass visits only out parameters that received a non-null value, and
				// uses the same control lookup order as the first pass.
				foreach (ParameterInfo cp in p) {
					index = -1;
					if (!cp.IsOut || parms[j] == null) {
						j++;
						continue;
					}

					if ((index = panel1.Controls.IndexOfKey(string.Format("{0}_chk", cp.Name))) == -1)
						if ((index = panel1.Controls.IndexOfKey(string.Format("{0}_txt", cp.Name))) == -1)
							if ((index = panel1.Controls.IndexOfKey(string.Format("{0}_btn", cp.Name))) == -1)
								if ((index = panel1.Controls.IndexOfKey(string.Format("{0}_cmb", cp.Name))) == -1) {
									j++;
									continue;
								}

					if (panel1.Controls[index] is ComboBox) {
						((ComboBox) panel1.Controls[index]).Text = parms[j].ToString();
					}
					else if (panel1.Controls[index] is CheckBox) {
						((CheckBox) panel1.Controls[index]).Checked = (bool) parms[j];
					}
					else if (panel1.Controls[index] is TextBox) {
						panel1.Controls[index].Text = parms[j].ToString();
					}
					else if (panel1.Controls[index] is ComplexTypeButton) {
						ComplexTypeButton btn = (ComplexTypeButton) panel1.Controls[index];
						// The returned object replaces the button's Tag. An open editor is
						// refreshed from it through GetAll.
						panel1.Controls[index].Tag = parms[j];
						if (btn.UserControl != null) {
							btn.UserControl.GetAll(parms[j]);
						}
					}
					else if (panel1.Controls[index] is ComplexTypeArrayButton) {
						ComplexTypeArrayButton arrbtn = (ComplexTypeArrayButton) panel1.Controls[index];
						// The returned array is copied into the existing ArrayList instead of
						// replacing it, so an open ComplexTypeArray editor built on that list sees
						// the new items before its GetAll refresh.
						System.Array objs = (System.Array) parms[j];
						((ArrayList) panel1.Controls[index].Tag).Clear();
						for (int jj = 0; jj < objs.Length; jj++) {
							((ArrayList) arrbtn.Tag).Add(objs.GetValue(jj));
						}
						if (arrbtn.UserControl != null) {
							arrbtn.UserControl.GetAll();
						}
					}
					j++;
				}
			}	catch (Exception ee) {
				//be safe to use 'is' rather than 'as'
				if (ee is System.Reflection.TargetInvocationException) {
					// Exceptions raised inside the invoked method arrive wrapped in
					// TargetInvocationException, so the inner message is the one shown.
					MessageBox.Show(((System.Reflection.TargetInvocationException) ee).InnerException.Message);
				}
				else {
					MessageBox.Show(ee.Message);
				}
				return;
			}
		}

		/// <summary>
		/// Captures the current inputs as a dictionary keyed by control name, runs a new TestCase
		/// once, and shows its property dialog. On OK, the case is stored under its name, replacing
		/// any case with that name, and the plan is marked dirty.
		/// </summary>
		private void SaveTestcase_Click(object sender, EventArgs e) {
			if (panel1.Instance == null || panel1.MethodInfo == null) {
				MessageBox.Show("Please select method before this operation.");
				return;
			}

			SerializableDictionary<string, Object> testData = new SerializableDictionary<string, Object>();
			MethodInfo m = panel1.MethodInfo;
			ParameterInfo[] p = m.GetParameters();
			int index = -1;
			foreach (ParameterInfo pp in p) {
				index = -1;
				// The lookup order here is _cmb, _chk, _txt, _btn, which differs from
				// InvokeMethod_Click. Parameters with no control are left out of the dictionary.
				if ((index = panel1.Controls.IndexOfKey(string.Format("{0}_cmb", pp.Name))) == -1)
					if ((index = panel1.Controls.IndexOfKey(string.Format("{0}_chk", pp.Name))) == -1)
						if ((index = panel1.Controls.IndexOfKey(string.Format("{0}_txt", pp.Name))) == -1)
							if ((index = panel1.Controls.IndexOfKey(string.Format("{0}_btn", pp.Name))) == -1)
								continue;
				if (pp.IsOut) {
					// Out parameters are stored as null under their control's name.
					// LoadTestcase_Click then leaves those controls as they are.
					testData.Add(panel1.Controls[index].Name, null);
				}
				else if (panel1.Controls[index] is ComboBox) {
					testData.Add(panel1.Controls[index].Name, Enum.Parse(pp.ParameterType, ((ComboBox) panel1.Controls[index]).Text));
				}
				else if (panel1.Controls[index] is CheckBox) {
					testData.Add(panel1.Controls[index].Name, ((CheckBox) panel1.Controls[index]).Checked);
				}
				else if (panel1.Controls[index] is TextBox) {
					testData.Add(panel1.Controls[index].Name, Util.ConvertTextToParameterType(panel1.Controls[index].Text, pp.ParameterType));
				}
				else if (panel1.Controls[index] is ComplexTypeButton) {
					ComplexTypeButton btn = (ComplexTypeButton) panel1.Controls[index];
					if (btn.UserControl != null) {
						btn.UserControl.SetAll(btn.Tag);
					}
					// The complex value is cloned into a fresh instance created from soapAssembly,
					// so later edits in the editor do not change the saved data. The parameter's
					// type must therefore be resolvable in soapAssembly.
					object tt = soapAssembly.CreateInstance(pp.ParameterType.FullName);
					Util.Clone(soapAssembly, btn.Tag, tt);
					testData.Add(btn.Name, tt);
				}
				else if (panel1.Controls[index] is ComplexTypeArrayButton) {
					ComplexTypeArrayButton arrbtn = (ComplexTypeArrayButton) panel1.Controls[index];
					ArrayList objs = (ArrayList) arrbtn.Tag;

					// A typed array of ArrayType is built, and each element is a clone of the list
					// item at the same index.
					System.Array arrayObj = System.Array.CreateInstance(arrbtn.ArrayType, objs.Count);
					for (int jj = 0; jj < objs.Count; jj++) {
						Object tt = soapAssembly.CreateInstance(arrbtn.ArrayType.FullName);
						Util.Clone(soapAssembly, objs[jj], tt);
						arrayObj.SetValue(tt, jj);
					}
					testData.Add(arrbtn.Name, arrayObj);
				}
			}

			// The case starts named after the method plus "_", for example "GetOrder_". It records
			// the instance's assembly location, assembly full name, short type name and method
			// name, with an empty expression.
			TestCase tc = new TestCase(panel1.MethodInfo.Name + "_",
				panel1.Instance.GetType().Assembly.Location, panel1.Instance.GetType().Assembly.FullName,
				panel1.Instance.GetType().Name, panel1.MethodInfo.Name, testData, new TestExpression(), string.Empty);
			this.responseObject = null;
			// The case runs before the dialog opens, so the dialog sees its outcome. The result
			// goes into responseObject but is not displayed here.
			tc.Run(out responseObject);
			{
				TestCaseProperty frm = new TestCaseProperty(tc);
				if (frm.ShowDialog() == DialogResult.Cancel) {
					return;
				}
				// tc.Name is read after the dialog, so a name given in the dialog becomes the key,
				// and an existing case with that key is overwritten.
				if (test.TestCases.ContainsKey(tc.Name)) {
					test.TestCases.Remove(tc.Name);
				}
				test.TestCases.Add(tc.Name, tc);
				isTestPlanDirty = true;
			}
		}

		/// <summary>
		/// Lets the user pick a saved case for the selected type and method, writes its values into
		/// the matching controls, and then runs the case from its own saved data rather than from
		/// the controls. A failure message and the response views follow.
		/// </summary>
		private void LoadTestcase_Click(object sender, EventArgs e) {
			if (panel1.Instance == null || panel1.MethodInfo == null) {
				MessageBox.Show("Please select method before this operation.");
				return;
			}

			SerializableDictionary<string, Object> iDict = null;
			TestPlanTestCases testCaseDlg = new TestPlanTestCases(this.Test.TestCases,
				panel1.Instance.GetType().FullName, panel1.MethodInfo.Name);
			if (testCaseDlg.ShowDialog() == DialogResult.OK) {
				iDict = testCaseDlg.SelectedTestCase.TestData;
				if (iDict == null) {
					return;
				}
				//update test case data to GUI window
				int index = -1;
				foreach (KeyValuePair<string, Object> kd in iDict) {
					// Saved keys are control names such as "order_btn", so they find the control
					// directly.
					index = panel1.Controls.IndexOfKey(kd.Key);
					// An out parameter is saved as null and keeps what its control shows.
					if (index != -1 && kd.Value != null) {
						if (panel1.Controls[index] is ComboBox) {
							((ComboBox) panel1.Controls[index]).Text = kd.Value.ToString();
						}
						else if (panel1.Controls[index] is CheckBox) {
							((CheckBox) panel1.Controls[index]).Checked = (bool) kd.Value;
						}
						else if (panel1.Controls[index] is TextBox && kd.Value != null) {
							panel1.Controls[index].Text = kd.Value.ToString();
						}
						else if (panel1.Controls[index] is ComplexTypeButton) {
							ComplexTypeButton btn = (ComplexTypeButton) panel1.Controls[index];
							// A fresh instance of the saved value's runtime type is cloned from
							// it, so editing the form does not alter the stored test data.
							object cloneObj = soapAssembly.CreateInstance(kd.Value.GetType().FullName);
							Util.Clone(soapAssembly, kd.Value, cloneObj);
							btn.Tag = cloneObj;
							if (btn.OpenState == OpenCloseState.Open && btn.UserControl != null) {
								// An open editor is closed through the click handler, so rows
								// below it move back up. The editor is then dropped, so the next
								// open builds a new one over the new Tag.
								cmplx_btn_Click(btn, null);//close the panel
							}
							btn.UserControl = null;
						}
						else if (panel1.Controls[index] is ComplexTypeArrayButton) {
							ComplexTypeArrayButton arrbtn = (ComplexTypeArrayButton) panel1.Controls[index];
							arrbtn.Tag = new ArrayList();
							if (kd.Value != null && kd.Value is System.Array) {
								System.Array arrayObj = (System.Array) kd.Value;
								for (int i = 0; i < arrayObj.Length; i++) {
									Object cloneObjItem = soapAssembly.CreateInstance(arrbtn.ArrayType.FullName);
									Util.Clone(soapAssembly, arrayObj.GetValue(i), cloneObjItem);
									((ArrayList) arrbtn.Tag).Add(cloneObjItem);
								}
							}
							if (arrbtn.OpenState == OpenCloseState.Open && arrbtn.UserControl != null) {
								arr_btn_Click(arrbtn, null);//close the panel
							}
							arrbtn.UserControl = null;
						}
					}
				}

				// With this flag set, editors opened afterwards are created with false as their
				// last argument, until the next tree selection clears it.
				this.bRunTestCase = true;
				//execute method
				responseObject = null;
				testCaseDlg.SelectedTestCase.Run(out responseObject);
				if (testCaseDlg.SelectedTestCase.Status == TestCaseStatus.Failed) {
					if (!string.IsNullOrEmpty(testCaseDlg.SelectedTestCase.ErrorMessage)) {
						MessageBox.Show(testCaseDlg.SelectedTestCase.ErrorMessage,
							testCaseDlg.SelectedTestCase.Name + " Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}

				if (!string.IsNullOrEmpty(testCaseDlg.SelectedTestCase.ActualResponse.ToString())) {
					// The response panel shows responseObject from this run, labelled for example
					// "Response of GetOrder", before the results dialog opens.
					DisplayResult(string.Format("Response of {0}", testCaseDlg.SelectedTestCase.MethodName));

					ViewTestCaseResults viewTestcaseFrm = new ViewTestCaseResults(testCaseDlg.SelectedTestCase);
					viewTestcaseFrm.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Reads the member named by the button's PropertyInfo or FieldInfo Tag from
		/// panel1.Instance and writes its ToString into "{name}_txt". Read errors are shown, and
		/// null or empty values leave the text box unchanged.
		/// </summary>
		private void btnGet_Click(object sender, EventArgs e) {
			Button b = (Button) sender;
			string name = string.Empty;
			if (b.Tag.GetType().Name.Contains("PropertyInfo")) {
				PropertyInfo pi = (PropertyInfo) b.Tag;
				name = pi.Name;
			}
			else if (b.Tag.GetType().Name.Contains("FieldInfo")) {
				FieldInfo pi = (FieldInfo) b.Tag;
				name = pi.Name;
			}
			object val = string.Empty;
			try {
				// Combining GetProperty and GetField with Public, NonPublic and Instance lets one
				// call read whichever member has that name.
				val = panel1.Instance.GetType().InvokeMember(name, BindingFlags.GetProperty | BindingFlags.GetField
					| BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, panel1.Instance, null);
			}	catch (Exception ee) {
				MessageBox.Show(ee.Message);
				return;
			}
			if (val == null)
				return;
			if (string.IsNullOrEmpty(val.ToString()))
				return;
			int index = panel1.Controls.IndexOfKey(string.Format("{0}_txt", name));

			if (index == -1)
				return;

			panel1.Controls[index].Text = val.ToString();

		}

		/// <summary>
		/// A runtime type name such as "PropertyInfo[]" or "RuntimePropertyInfo[]" contains
		/// "PropertyInfo", so the same test that works on a single member also identifies the
		/// array. Every member with a "_btnget" button is read by simulating its click.
		/// </summary>
		private void btnGetAll_Click(object sender, EventArgs e) {
			Button btn = (Button) sender;
			if (btn.Tag.GetType().Name.Contains("PropertyInfo")) {
				PropertyInfo[] pi = (PropertyInfo[]) btn.Tag;
				foreach (PropertyInfo p in pi) {
					int index = panel1.Controls.IndexOfKey(string.Format("{0}_btnget", p.Name));
					if (index != -1) {
						Button b = (Button) panel1.Controls[index];
						b.PerformClick();
					}
				}
			}
			else if (btn.Tag.GetType().Name.Contains("FieldInfo")) {
				FieldInfo[] fi = (FieldInfo[]) btn.Tag;
				foreach (FieldInfo f in fi) {
					int index = panel1.Controls.IndexOfKey(string.Format("{0}_btnget", f.Name));
					if (index != -1) {
						Button b = (Button) panel1.Controls[index];
						b.PerformClick();
					}
				}
			}
		}

		/// <summary>
		/// Converts the text in "{name}_txt" to the member's type and writes it into
		/// panel1.Instance by reflection. Members with no text box are ignored, and write errors
		/// such as a read-only property are shown.
		/// </summary>
		private void btnSet_Click(object sender, EventArgs e) {
			Button b = (Button) sender;
			string name = string.Empty;
			Type type = null;
			if (b.Tag.GetType().Name.Contains("PropertyInfo")) {
				PropertyInfo pi = (PropertyInfo) b.Tag;
				name = pi.Name;
				type = pi.PropertyType;
			}
			else if (b.Tag.GetType().Name.Contains("FieldInfo")) {
				FieldInfo fi = (FieldInfo) b.Tag;
				name = fi.Name;
				type = fi.FieldType;
			}

			int index = panel1.Controls.IndexOfKey(string.Format("{0}_txt", name));

			if (index == -1)
				return;

			Object val = Util.ConvertTextToParameterType(panel1.Controls[index].Text, type);
			// Any null result from the converter is reported as an unsupported type, and nothing
			// is written.
			if (val == null) {
				MessageBox.Show(string.Format("Type '{0}' not supported. ", type.Name));
				return;
			}
			try {
				panel1.Instance.GetType().InvokeMember(name, BindingFlags.Public | BindingFlags.NonPublic
					| BindingFlags.Instance | BindingFlags.SetProperty | BindingFlags.SetField,
					null, panel1.Instance, new Object[] {val});
			}	catch (Exception ee) {
				MessageBox.Show(ee.Message);
				return;
			}
		}

		/// <summary>
		/// Applies every member that has a "_btnset" button by simulating its click, one at a time
		/// in member order. Each failure shows its own message.
		/// </summary>
		private void btnSetAll_Click(object sender, EventArgs e) {
			Button btn = (Button) sender;
			if (btn.Tag.GetType().Name.Contains("PropertyInfo")) {
				PropertyInfo[] pi = (PropertyInfo[]) btn.Tag;
				foreach (PropertyInfo p in pi) {
					int index = panel1.Controls.IndexOfKey(string.Format("{0}_btnset", p.Name));
					if (index != -1) {
						Button b = (Button) panel1.Controls[index];
						b.PerformClick();
					}
				}
			}
			else if (btn.Tag.GetType().Name.Contains("FieldInfo")) {
				FieldInfo[] fi = (FieldInfo[]) btn.Tag;
				foreach (FieldInfo f in fi) {
					int index = panel1.Controls.IndexOfKey(string.Format("{0}_btnset", f.Name));
					if (index != -1) {
						Button b = (Button) panel1.Controls[index];
						b.PerformClick();
					}
				}
			}
		}

		/// <summary>
		/// Toggles an inline editor for a complex value directly under its button. The editor is
		/// created once, over the button's Tag, and reused on later opens. Opening pushes every
		/// lower control down by the editor's height, and closing removes the editor and pulls
		/// those controls back up.
		/// </summary>
		private void cmplx_btn_Click(object sender, EventArgs e) {
			ComplexTypeButton cmplxBtn = (ComplexTypeButton) sender;
			if (cmplxBtn.OpenState == OpenCloseState.Close) {
				if (cmplxBtn.UserControl == null) {
					ComplexType c = new ComplexType(soapAssembly, cmplxBtn.Tag, panel1, lockFieldDictionary, true, !bRunTestCase);
					// The editor is named "{TypeName}_cmplx".
					c.Name = string.Format("{0}_cmplx", cmplxBtn.Tag.GetType().Name);
					cmplxBtn.UserControl = c;
				}
				// For example, a button at top 45 places the editor at top 70. With a 200-pixel
				// editor, a control at top 80 moves to 280.
				cmplxBtn.UserControl.Location = new System.Drawing.Point(OFFSET, cmplxBtn.Top + CONTROL_HEIGHT);
				panel1.Controls.Add(cmplxBtn.UserControl);
				cmplxBtn.OpenState = OpenCloseState.Open;

				for (int i = 0; i < panel1.Controls.Count; i++) {
					// The editor itself is skipped, because it was just placed below the button
					// and must not be pushed down by its own height.
					if (cmplxBtn.UserControl != null && cmplxBtn.UserControl != panel1.Controls[i] && panel1.Controls[i].Top > cmplxBtn.Top) {
						panel1.Controls[i].Top = panel1.Controls[i].Top + cmplxBtn.UserControl.Height;
					}
				}
			}
			else {
				// Another parameter of the same type has an editor of the same name.
				panel1.Controls.Remove(cmplxBtn.UserControl);
				cmplxBtn.OpenState = OpenCloseState.Close;
				// The button text is reset on close. The editor stays on the button, so reopening
				// shows the same editor with its edits.
				cmplxBtn.Text = string.Format("Set {0} Instance Field Members", cmplxBtn.Tag.GetType().Name);

				for (int i = 0; i < panel1.Controls.Count; i++) {
					if (panel1.Controls[i].Top > cmplxBtn.Top) {
						panel1.Controls[i].Top = panel1.Controls[i].Top - cmplxBtn.UserControl.Height;
					}
				}
			}
		}

		/// <summary>
		/// Works like cmplx_btn_Click for arrays. It also places the editor right after the button
		/// in the panel's child order and uses that order to decide which controls shift.
		/// </summary>
		private void arr_btn_Click(object sender, EventArgs e) {
			ComplexTypeArrayButton arrBtn = (ComplexTypeArrayButton) sender;
			int index = panel1.Controls.GetChildIndex(arrBtn);
			if (arrBtn.OpenState == OpenCloseState.Close) {
				if (arrBtn.UserControl == null) {
					ComplexTypeArray cmplxArray = new ComplexTypeArray(soapAssembly, (ArrayList) arrBtn.Tag, arrBtn.ArrayType
						, panel1, lockFieldDictionary, true, !bRunTestCase);
					// The editor is named after the element type, for example "Item_cmplx".
					cmplxArray.Name = string.Format("{0}_cmplx", arrBtn.ArrayType.Name);
					arrBtn.UserControl = cmplxArray;
				}
				arrBtn.UserControl.Location = new System.Drawing.Point(OFFSET, arrBtn.Location.Y + CONTROL_HEIGHT);
				panel1.Controls.Add(arrBtn.UserControl);
				// Putting the editor at index + 1 keeps the button and its editor out of the shift
				// loop, because only controls at positions above index + 1 move.
				panel1.Controls.SetChildIndex(arrBtn.UserControl, index + 1);
				arrBtn.OpenState = OpenCloseState.Open;
				arrBtn.Text = string.Format("Click here to go back to method");

				for (int i = 0; i < panel1.Controls.Count; i++) {
					if (i > index + 1 && panel1.Controls[i].Top > arrBtn.Top) {
						panel1.Controls[i].Top = panel1.Controls[i].Top + arrBtn.UserControl.Height;
					}
				}
			}
			else {
				// Another parameter of the same element type has an editor of the same name.
				panel1.Controls.Remove(arrBtn.UserControl);
				arrBtn.OpenState = OpenCloseState.Close;
				// On close, every control after the button's position and below its top moves up
				// by the editor's height.
				arrBtn.Text = string.Format("Add or Remove {0} Instance Array Objects", arrBtn.ArrayType.Name);
				for (int i = 0; i < panel1.Controls.Count; i++) {
					if (i > index && panel1.Controls[i].Top > arrBtn.Top) {
						panel1.Controls[i].Top = panel1.Controls[i].Top - arrBtn.UserControl.Height;
					}
				}
			}
		}
		#endregion

		private void ctxMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
			ContextMenuStrip cnt = (ContextMenuStrip) sender;
			TextBox txtbox = (TextBox) cnt.Parent;
			if (lockFieldDictionary[txtbox.Name] == null) {
				cnt.Items["Lock"].Select();
			}
			else {
				cnt.Items["Lock"].Select();
			}
		}

		#region Menu and toolstrip button events
		/// <summary>
		/// Offers to save a dirty plan, with Cancel as the default. It then asks for new plan
		/// settings prefilled from the current plan, and on OK replaces the plan. The loaded
		/// assembly and tree stay as they are.
		/// </summary>
		private void newTestPlanMenuItem_Click(object sender, EventArgs e) {
			if (IsTestPlanDirty) {
				string msg = string.Format("Test Plan '{0}' has one or more test cases that are not saved. Would you like to save them?", test.Name);
				DialogResult result = MessageBox.Show(this, msg, "Unit Tester", MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
				if (DialogResult.Cancel == result) {
					return;
				}
				else if (DialogResult.Yes == result) {
					// For example, defaultDirectory "C:\Plans" and plan "Orders" give
					// "C:\Plans\Orders.spxml".
					SaveTestPlan(defaultDirectory + "\\" + test.Name + ".spxml");
				}
			}
			TestPlanProperty frm = new TestPlanProperty((List<string>) suggestionDictionary["ComboBoxUrlHistory"],
				test.Name, test.WsdlSourceAddress, test.TargetUrl, test.Username, test.Password, Test.IsWebMethodOnly);
			if (frm.ShowDialog() == DialogResult.Cancel) {
				return;
			}

			// The new plan inherits the current assembly name and path, so it still matches
			// soapAssembly and the existing tree.
			Test = new TestPlan(frm.TestPlanName, frm.WsdlLocation, frm.TargetUrl,
				frm.Username, frm.Password, test.AssemblyName, test.AssemblyPath, frm.IsWebMethodOnly);
			this.Text = frm.TestPlanName + " Soap Tester";
			this.Refresh();
		}

		/// <summary>
		/// Offers to save a dirty plan, then asks for a .spxml file and loads it through
		/// LoadTestPlan. Cancelling the file dialog leaves the current plan unchanged.
		/// </summary>
		private void openTestPlanMenuItem_Click(object sender, EventArgs e) {
			if (IsTestPlanDirty) {
				string msg = string.Format("Test Plan '{0}' has one or more test cases that are not saved. Would you like to save them?", test.Name);
				DialogResult result = MessageBox.Show(this, msg, "Unit Tester", MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
				if (DialogResult.Cancel == result) {
					return;
				}
				else if (DialogResult.Yes == result) {
					SaveTestPlan(defaultDirectory + "\\" + test.Name + ".spxml");
				}
			}
			OpenFileDialog df = new OpenFileDialog();
			df.Filter = "soap panda files (*.spxml)|*.spxml|All files (*.*)|*.*";
			df.FilterIndex = 1;
			// The dialog opens in the user's Recent folder.
			df.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Recent);
			df.FileName = null;
			if (df.ShowDialog() == DialogResult.OK) {
				this.LoadTestPlan(df.FileName);
			}
			this.Refresh();
		}

		/// <summary>
		/// Always writes "{defaultDirectory}\{plan name}.spxml" without asking for a location.
		/// </summary>
		private void saveTestPlanMenuItem_Click(object sender, EventArgs e) {
			SaveTestPlan(defaultDirectory + "\\" + test.Name + ".spxml");
		}

		/// <summary>
		/// Confirms saving a plan with no test cases (No is the default), offers to save pending
		/// changes under the current name, and then saves to a chosen file. The chosen file's name
		/// becomes the plan's name and window title.
		/// </summary>
		private void saveTestPlanAsMenuItem_Click(object sender, EventArgs e) {
			#region Validation
			if (test.TestCases.Count == 0) {
				string msg = string.Format("Test Plan '{0}' doesn't have any test cases. Would you like to save it anyway?", test.Name);
				DialogResult result = MessageBox.Show(this, msg, "Soap Panda",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (DialogResult.No == result) {
					return;
				}
			}
			#endregion
			if (isTestPlanDirty) {
				if (MessageBox.Show(string.Format("Test Plan {0} is modified, Do you want to save your changes before saving as new test plan?", test.Name),
				  "Soap Panda", MessageBoxButtons.YesNo) == DialogResult.Yes) {
					SaveTestPlan(defaultDirectory + "\\" + test.Name + ".spxml");
				}
			}
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "soap panda files (*.spxml)|*.spxml|All files (*.*)|*.*";
			dlg.FilterIndex = 2;
			dlg.RestoreDirectory = true;

			dlg.FileName = test.Name + ".spxml";
			dlg.FilterIndex = 0;
			if (dlg.ShowDialog() == DialogResult.OK) {
				//file name without path and extension
				string planName = Path.GetFileName(dlg.FileName);
				// For example, "C:\Plans\Smoke.v2.spxml" gives the file name "Smoke.v2.spxml", and
				// cutting at the last dot gives "Smoke.v2".
				planName = planName.Substring(0, planName.LastIndexOf('.'));

				this.Test.Name = planName;
				this.Text = planName + " Soap Tester";
				this.SaveTestPlan(dlg.FileName);
			}
			this.Refresh();
		}

		/// <summary>
		/// With no cases, shows a notice. Otherwise it opens the case list with null type and
		/// method filters, so every case in the plan is listed.
		/// </summary>
		private void viewToolStripMenuItem_Click(object sender, EventArgs e) {
			if (this.Test.TestCases.Count == 0) {
				string msg = string.Format("Test Plan '{0}' doesn't have any test cases to view.", test.Name);
				DialogResult result = MessageBox.Show(this, msg, "Unit Tester", MessageBoxButtons.OK,
						MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
			else {
				TestPlanTestCases frmTPTestCase = new TestPlanTestCases(this.Test.TestCases, null, null);
				frmTPTestCase.ShowDialog();
			}
		}

		/// <summary>
		/// Hands every case, in the dictionary's value order, to the run dialog, which performs the
		/// run.
		/// </summary>
		private void runAllToolStripMenuItem_Click(object sender, EventArgs e) {
			List<TestCase> tests = this.Test.TestCases.Values.ToList();
			RunTestPlanDlg frmRunTPlan = new RunTestPlanDlg(tests);
			frmRunTPlan.ShowDialog();
		}

		/// <summary>
		/// Edits the current plan's settings with its name locked. On OK it copies the address, URL
		/// and credentials into the plan. When a WSDL update is asked for or the web-method-only
		/// mode changes, it rebuilds the tree, regenerating the proxy assembly first when asked.
		/// </summary>
		private void propertiesToolStripMenuItem_Click(object sender, EventArgs e) {
			TestPlanProperty frm = new TestPlanProperty((List<string>) suggestionDictionary["ComboBoxUrlHistory"],
				test.Name, test.WsdlSourceAddress, test.TargetUrl, test.Username, test.Password, Test.IsWebMethodOnly);
			frm.TxtPlanName.ReadOnly = true;
			frm.BtnUpdateWsdl.Visible = true;
			if (DialogResult.OK == frm.ShowDialog()) {
				test.WsdlSourceAddress = frm.WsdlLocation;
				test.TargetUrl = frm.TargetUrl;
				test.Username = frm.Username;
				test.Password = frm.Password;
				toolStripTargetIPAddress.Text = this.test.TargetUrl;

				// Changing only the mode rebuilds the tree from the existing assembly, which adds
				// or removes the Properties and Fields groups.
				if (frm.UpdateToWsdl || test.IsWebMethodOnly != frm.IsWebMethodOnly) {
					test.IsWebMethodOnly = frm.IsWebMethodOnly;
					//update soap assembly if user request
					if (frm.UpdateToWsdl) {
						// A null result ends the handler before the tree is rebuilt. The URL and
						// credentials copied above still stay in the plan.
						Assembly assembly = GenrateWebServiceAssembly.GetWebReferenceAssemblyFromWsdl(
						  test.Name, test.WsdlSourceAddress, test.Username, test.Password, "Soap");
						if (assembly == null) {
							MessageBox.Show("Fail to generate soap client proxy from wsdl", "Soap Panda",
							  MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
						SoapAssembly = assembly;
						// The new assembly's name and path are stored in the plan. LoadTestPlan
						// compares them to decide whether to reload the assembly.
						this.Test.AssemblyName = assembly.FullName;
						this.Test.AssemblyPath = assembly.Location;
						this.IsTestPlanDirty = true;
					}
					//update tree with new data
					PopulateTree(SoapAssembly);
				}
			}
		}

		/// <summary>
		/// Each time this child is activated, any earlier merge is reverted and this form's toolbar
		/// is merged into the parent's ToolStrip1. Its items use MergeAction Insert with indexes 2
		/// to 5. MdiParent must be an MdiForm, or the cast throws.
		/// </summary>
		private void MainForm_Activated(object sender, EventArgs e) {
			//Merge with the parent form toolstrip, toolstrip1 is global
			ToolStripManager.RevertMerge(((MdiForm) MdiParent).ToolStrip1);
			ToolStripManager.Merge(toolStrip1, ((MdiForm) MdiParent).ToolStrip1);
		}

		/// <summary>
		/// Offers to save a dirty plan, saves the locked-field dictionary, removes this form's
		/// launch button from the parent's second toolbar, and undoes the toolbar merge. Closing
		/// always proceeds, because e.Cancel is never set.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
			#region  Check If Test Plan Is Modified Do You Want To Save IT
			//test plan modified , ask user if they want to save it.
			if (IsTestPlanDirty) {
				if (MessageBox.Show(string.Format("Test Plan {0} is modified, Do you want to save your changes?", test.Name),
				  "Soap Panda", MessageBoxButtons.YesNo) == DialogResult.Yes) {
					SaveTestPlan(defaultDirectory + "\\" + test.Name + ".spxml");
				}
			}
			#endregion
			//SAVE LOCKED FIELDS OF CLASSES
			if (lockFieldDictionary != null) {
				// For example, plan "Orders" gives
				// "{defaultDirectory}\Orders_lockedfield_dictionary.xml".
				MdiForm.SaveDictionary(defaultDirectory + string.Format("\\{0}_lockedfield_dictionary.xml", this.Test.Name), lockFieldDictionary);
			}
			//CLOSE FROM MDI PARENT
			if (MdiParent != null && MdiParent is MdiForm) {
				ToolStrip ts = ((MdiForm) MdiParent).ToolStrip2;
				foreach (ToolStripItem tsi in ts.Items) {
					if (tsi is MainformToolStripButton && ((MainformToolStripButton) tsi).LaunchForm == this) {
						ts.Items.Remove(tsi);
						// Removing an item while the foreach is still enumerating Items would
						// throw InvalidOperationException, so the loop stops after the first
						// match.
						break;
					}
				}
			}
			//Reset
			ToolStripManager.RevertMerge(((MdiForm) MdiParent).ToolStrip1);
		}

		/// <summary>
		/// Sets the form icon and performs the same toolbar merge as Activated, so the buttons
		/// appear before the first activation.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e) {
			this.Icon = Resource.soap2;
			//Merge with the parent form toolstrip, toolstrip1 is global
			ToolStripManager.RevertMerge(((MdiForm) MdiParent).ToolStrip1);
			ToolStripManager.Merge(toolStrip1, ((MdiForm) MdiParent).ToolStrip1);
		}

		/// <summary>
		/// Points the proxy at the plan's TargetUrl and keeps one Basic credential for that URL in
		/// the shared cache, adding or updating it. It then assigns the cache to the proxy, and
		/// attaches the certificate token and a signature to WSE clients.
		/// </summary>
		public void SetCredentials(SoapHttpClientProtocol httpClient) {
			// The URL from the WSDL is replaced with the plan's TargetUrl whenever they differ.
			if (httpClient.Url.CompareTo(test.TargetUrl) != 0) {
				//reset url if different, override whatever came from wsdl file
				httpClient.Url = test.TargetUrl;
			}
			if (credentials != null) {
				//if user changes username password during run time then update them
				if (!string.IsNullOrEmpty(test.Username) && !string.IsNullOrEmpty(test.Password)) {
					// GetCredential returns null when the cache has no entry for this URI and the
					// "Basic" scheme, which leads to adding a new entry.
					NetworkCredential cre = credentials.GetCredential(new Uri(httpClient.Url), "Basic");
					if (cre == null) {
						credentials.Add(new Uri(httpClient.Url), "Basic", new NetworkCredential(test.Username, test.Password));
					}
					else {
						if (test.Username.CompareTo(cre.UserName) != 0) {
							cre.UserName = test.Username;
						}
						if (test.Password.CompareTo(cre.Password) != 0) {
							cre.Password = test.Password;
						}
					}
				}
				//if httpClien't credentials has changed reset object
				if (httpClient.Credentials != credentials) {
					httpClient.Credentials = credentials;
				}
			}
			else {
				//dont have any credential reset it if there are any
				credentials = new CredentialCache();
				httpClient.Credentials = this.credentials;
				if (!string.IsNullOrEmpty(test.Username) && !string.IsNullOrEmpty(test.Password)) {
					credentials.Add(new Uri(httpClient.Url), "Basic", new NetworkCredential(test.Username, test.Password));
				}
			}

			if (clientToken != null && httpClient is Microsoft.Web.Services3.WebServicesClientProtocol) {
				Microsoft.Web.Services3.WebServicesClientProtocol client = (Microsoft.Web.Services3.WebServicesClientProtocol) httpClient;
				// The Contains check makes repeated calls on the same proxy instance add the token
				// and its signature only once.
				if (!client.RequestSoapContext.Security.Tokens.Contains(clientToken)) {
					client.RequestSoapContext.Security.Tokens.Add(clientToken);
					Microsoft.Web.Services3.Security.MessageSignature sig = new Microsoft.Web.Services3.Security.MessageSignature(clientToken);
					// The signature covers the SOAP body and the timestamp.
					sig.SignatureOptions = Microsoft.Web.Services3.Security.SignatureOptions.IncludeSoapBody
											| Microsoft.Web.Services3.Security.SignatureOptions.IncludeTimestamp;
					client.RequestSoapContext.Security.Elements.Add(sig);
				}
			}
		}

		/// <summary>
		/// Returns the first MainForm found as the active MDI child of any open form, or null when
		/// there is none.
		/// </summary>
		public static MainForm GetActiveMainForm() {
			foreach (Form f in Application.OpenForms) {
				if (f.ActiveMdiChild != null && f.ActiveMdiChild is MainForm) {
					return (MainForm) f.ActiveMdiChild;
				}
			}

			return null;
		}

		/// <summary>
		/// Uses the same search as GetActiveMainForm but returns that form's proxy assembly, or
		/// null.
		/// </summary>
		public static Assembly GetActiveAssembly() {
			foreach (Form f in Application.OpenForms) {
				if (f.ActiveMdiChild != null && f.ActiveMdiChild is MainForm) {
					MainForm mainform = (MainForm) f.ActiveMdiChild;
					return mainform.SoapAssembly;
				}
			}
			return null;
		}

		/// <summary>
		/// The toolbar buttons forward to the matching menu handlers, so each action behaves the
		/// same from either place.
		/// </summary>
		private void saveToolStripButton_Click(object sender, EventArgs e) {
			saveTestPlanMenuItem_Click(sender, e);
		}

		private void testPlanStripButton_Click(object sender, System.EventArgs e) {
			viewToolStripMenuItem_Click(sender, e);
		}

		private void runTestplanToolStripButton_Click(object sender, EventArgs e) {
			runAllToolStripMenuItem_Click(sender, e);
		}

		private void propertiesToolStripButton_Click(object sender, EventArgs e) {
			propertiesToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// Builds an X509 token from the chosen certificate file and password. SetCredentials
		/// applies it on the next invocation. Cancelling keeps any earlier token, and a bad file or
		/// password throws from the certificate constructor.
		/// </summary>
		private void addSecurityHeaderToolStripMenuItem_Click(object sender, EventArgs e) {
			GetSecurityFileLocation dlg = new GetSecurityFileLocation();
			if (DialogResult.OK == dlg.ShowDialog()) {
				this.certificateFileLocation = dlg.CertificateFileLocation;
				this.certificatePassword = dlg.CertificatePassword;
				this.clientToken = new Microsoft.Web.Services3.Security.Tokens.X509SecurityToken(
				  new X509Certificate2(certificateFileLocation, certificatePassword));
			}
		}
		#endregion

		private void saveBtn_Click(object sender, EventArgs e) {

		}

		/// <summary>
		/// Switches between form and XML display and relabels the button with the other mode. Every
		/// response panel is re-rendered, relying on DisplayResult adding nothing but ResponsePanel
		/// children.
		/// </summary>
		private void displayFormOrXml_Click(object sender, EventArgs e) {
			if (this.displayFormOrXml == DisplayFormOrXml.DisplayForm) {
				this.displayFormOrXml = DisplayFormOrXml.DisplayXml;
				this.displayFormOrXmlBtn.Text = "Display Form";
			}
			else if (this.displayFormOrXml == DisplayFormOrXml.DisplayXml) {
				this.displayFormOrXml = DisplayFormOrXml.DisplayForm;
				this.displayFormOrXmlBtn.Text = "Display XML";
			}

			for (int i = 0; i < this.respflowLayoutPanel.Controls.Count; i++) {
				ResponsePanel rp = (ResponsePanel) this.respflowLayoutPanel.Controls[i];
				rp.SetDisplay(this.displayFormOrXml);
			}
		}

		/// <summary>
		/// Removes every response panel from the Response tab.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e) {
			this.respflowLayoutPanel.Controls.Clear();
		}

		/// <summary>
		/// The button's own text holds the state. While it reads "Collapse All", a click relabels
		/// it and clicks every panel whose state is Close. While it reads "Expand All", a click
		/// relabels it and clicks every panel whose state is Open.
		/// </summary>
		private void btnCollapseAll_Click(object sender, EventArgs e) {
			bool bCloseAll = false;
			if (string.Compare(this.btnCollapseAll.Text, "Collapse All") == 0) {
				this.btnCollapseAll.Text = "Expand All";
				bCloseAll = true;
			}
			else {
				this.btnCollapseAll.Text = "Collapse All";
				bCloseAll = false;
			}

			for (int i = 0; i < this.respflowLayoutPanel.Controls.Count; i++) {
				ResponsePanel rp = (ResponsePanel) this.respflowLayoutPanel.Controls[i];
				//if not  [+] then set to [+] by pressing OpenCloseButton
				if (rp.OpenCloseBtn.OpenState == OpenCloseState.Open && !bCloseAll) {
					rp.openCloseBtn_Click(null, null);
					//if [+] then set to - by pressing OpenCloseButton
				}
				else if (rp.OpenCloseBtn.OpenState == OpenCloseState.Close) {
					if (bCloseAll) {
						rp.openCloseBtn_Click(null, null);
					}
					//if it's [+] and user clicked expendall don't do anything
				}
			}
		}

		/// <summary>
		/// Focusing an auto-scrolling panel when the pointer enters it lets it receive mouse-wheel
		/// input, so wheel scrolling works without clicking first.
		/// </summary>
		private void flowLayoutPanel_MouseEnter(object sender, EventArgs e) {
			if (((FlowLayoutPanel) sender).CanFocus) {
				((FlowLayoutPanel) sender).Focus();
			}
		}

		/// <summary>
		/// A click gives the panel focus in the same way, which restores wheel scrolling after
		/// focus has moved to a child control.
		/// </summary>
		private void flowLayoutPanel_MouseClick(object sender, MouseEventArgs e) {
			if (((FlowLayoutPanel) sender).CanFocus) {
				((FlowLayoutPanel) sender).Focus();
			}
		}
	}
}

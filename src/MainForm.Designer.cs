using System.Drawing;
namespace SoapPanda {
	partial class MainForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.MenuStrip menuStrip2;
		private System.Windows.Forms.ToolStripMenuItem TestPlanMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveTestPlanMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newTestPlanMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveTestPlanAsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem runAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusTargetIP;
		private System.Windows.Forms.ToolStripMenuItem soapToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage respForm;
		private System.Windows.Forms.TabPage soapRequest;
		private System.Windows.Forms.WebBrowser webBrowserRequest;
		private System.Windows.Forms.TabPage soapResponse;
		private System.Windows.Forms.WebBrowser webBrowserResponse;
		private System.Windows.Forms.TabPage reqForm;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripTargetIPAddress;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton saveToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
		private System.Windows.Forms.ToolStripButton viewTestPlanToolStripButton;
		private System.Windows.Forms.ToolStripButton runTestplanToolStripButton;
		private System.Windows.Forms.ToolStripButton propertiesToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem addSecurityHeaderToolStripMenuItem;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button displayFormOrXmlBtn;
		private System.Windows.Forms.FlowLayoutPanel respflowLayoutPanel;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnCollapseAll;
		private System.Windows.Forms.Panel panel3;
		private SoapPanda.MethodPanel panel1;
		private System.Windows.Forms.Button btnRunTestcase;
		private System.Windows.Forms.Button btnInvokeMethod;
		private System.Windows.Forms.Button btnSaveTestcase;

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusTargetIP = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripTargetIPAddress = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.reqForm = new System.Windows.Forms.TabPage();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.panel1 = new SoapPanda.MethodPanel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnSaveTestcase = new System.Windows.Forms.Button();
			this.btnRunTestcase = new System.Windows.Forms.Button();
			this.btnInvokeMethod = new System.Windows.Forms.Button();
			this.respForm = new System.Windows.Forms.TabPage();
			this.respflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCollapseAll = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.displayFormOrXmlBtn = new System.Windows.Forms.Button();
			this.soapRequest = new System.Windows.Forms.TabPage();
			this.webBrowserRequest = new System.Windows.Forms.WebBrowser();
			this.soapResponse = new System.Windows.Forms.TabPage();
			this.webBrowserResponse = new System.Windows.Forms.WebBrowser();
			this.menuStrip2 = new System.Windows.Forms.MenuStrip();
			this.TestPlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newTestPlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveTestPlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveTestPlanAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.runAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.soapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addSecurityHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.viewTestPlanToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.runTestplanToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.propertiesToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.statusStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.reqForm.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.respForm.SuspendLayout();
			this.panel2.SuspendLayout();
			this.soapRequest.SuspendLayout();
			this.soapResponse.SuspendLayout();
			this.menuStrip2.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusTargetIP,
            this.toolStripTargetIPAddress});
			this.statusStrip1.Location = new System.Drawing.Point(0, 471);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(804, 22);
			this.statusStrip1.TabIndex = 0;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(94, 17);
			this.toolStripStatusLabel1.Text = "Target Ip Address";
			// 
			// toolStripStatusTargetIP
			// 
			this.toolStripStatusTargetIP.Name = "toolStripStatusTargetIP";
			this.toolStripStatusTargetIP.Size = new System.Drawing.Size(0, 17);
			// 
			// toolStripTargetIPAddress
			// 
			this.toolStripTargetIPAddress.Name = "toolStripTargetIPAddress";
			this.toolStripTargetIPAddress.Size = new System.Drawing.Size(109, 17);
			this.toolStripTargetIPAddress.Text = "toolStripStatusLabel2";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
			this.splitContainer1.Size = new System.Drawing.Size(804, 471);
			this.splitContainer1.SplitterDistance = 263;
			this.splitContainer1.SplitterWidth = 3;
			this.splitContainer1.TabIndex = 3;
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.HideSelection = false;
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.ItemHeight = 18;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = 0;
			this.treeView1.Size = new System.Drawing.Size(263, 471);
			this.treeView1.TabIndex = 0;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Curly.ico");
			this.imageList1.Images.SetKeyName(1, "class.ico");
			this.imageList1.Images.SetKeyName(2, "method.ico");
			this.imageList1.Images.SetKeyName(3, "MethodName.ico");
			this.imageList1.Images.SetKeyName(4, "propertysheets.ico");
			this.imageList1.Images.SetKeyName(5, "Fields.ico");
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.reqForm);
			this.tabControl1.Controls.Add(this.respForm);
			this.tabControl1.Controls.Add(this.soapRequest);
			this.tabControl1.Controls.Add(this.soapResponse);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(538, 471);
			this.tabControl1.TabIndex = 1;
			// 
			// reqForm
			// 
			this.reqForm.Controls.Add(this.flowLayoutPanel1);
			this.reqForm.Controls.Add(this.panel3);
			this.reqForm.Location = new System.Drawing.Point(4, 22);
			this.reqForm.Name = "reqForm";
			this.reqForm.Size = new System.Drawing.Size(530, 445);
			this.reqForm.TabIndex = 3;
			this.reqForm.Text = "Request Form";
			this.reqForm.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoScroll = true;
			this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanel1.Controls.Add(this.panel1);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 25);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(530, 420);
			this.flowLayoutPanel1.TabIndex = 1;
			this.flowLayoutPanel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flowLayoutPanel_MouseClick);
			this.flowLayoutPanel1.MouseEnter += new System.EventHandler(this.flowLayoutPanel_MouseEnter);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.Gainsboro;
			this.panel3.Controls.Add(this.btnSaveTestcase);
			this.panel3.Controls.Add(this.btnRunTestcase);
			this.panel3.Controls.Add(this.btnInvokeMethod);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(530, 25);
			this.panel3.TabIndex = 1;
			// 
			// btnSaveTestcase
			// 
			this.btnSaveTestcase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveTestcase.Location = new System.Drawing.Point(200, 0);
			this.btnSaveTestcase.Name = "btnSaveTestcase";
			this.btnSaveTestcase.Size = new System.Drawing.Size(100, 25);
			this.btnSaveTestcase.TabIndex = 2;
			this.btnSaveTestcase.Text = "Save Testcase";
			this.btnSaveTestcase.UseVisualStyleBackColor = true;
			this.btnSaveTestcase.Click += new System.EventHandler(this.SaveTestcase_Click);
			// 
			// btnRunTestcase
			// 
			this.btnRunTestcase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRunTestcase.Location = new System.Drawing.Point(100, 0);
			this.btnRunTestcase.Name = "btnRunTestcase";
			this.btnRunTestcase.Size = new System.Drawing.Size(100, 25);
			this.btnRunTestcase.TabIndex = 1;
			this.btnRunTestcase.Text = "Run Testcase";
			this.btnRunTestcase.UseVisualStyleBackColor = true;
			this.btnRunTestcase.Click += new System.EventHandler(this.LoadTestcase_Click);
			// 
			// btnInvokeMethod
			// 
			this.btnInvokeMethod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnInvokeMethod.Location = new System.Drawing.Point(0, 0);
			this.btnInvokeMethod.Name = "btnInvokeMethod";
			this.btnInvokeMethod.Size = new System.Drawing.Size(100, 25);
			this.btnInvokeMethod.TabIndex = 0;
			this.btnInvokeMethod.Text = "Invoke Method";
			this.btnInvokeMethod.UseVisualStyleBackColor = true;
			this.btnInvokeMethod.Click += new System.EventHandler(this.InvokeMethod_Click);
			// 
			// respForm
			// 
			this.respForm.Controls.Add(this.respflowLayoutPanel);
			this.respForm.Controls.Add(this.panel2);
			this.respForm.Location = new System.Drawing.Point(4, 22);
			this.respForm.Name = "respForm";
			this.respForm.Padding = new System.Windows.Forms.Padding(3);
			this.respForm.Size = new System.Drawing.Size(530, 445);
			this.respForm.TabIndex = 0;
			this.respForm.Text = "Response";
			this.respForm.UseVisualStyleBackColor = true;
			// 
			// respflowLayoutPanel
			// 
			this.respflowLayoutPanel.AutoScroll = true;
			this.respflowLayoutPanel.AutoSize = true;
			this.respflowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.respflowLayoutPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.respflowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.respflowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.respflowLayoutPanel.Location = new System.Drawing.Point(3, 28);
			this.respflowLayoutPanel.Name = "respflowLayoutPanel";
			this.respflowLayoutPanel.Size = new System.Drawing.Size(524, 414);
			this.respflowLayoutPanel.TabIndex = 2;
			this.respflowLayoutPanel.WrapContents = false;
			this.respflowLayoutPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flowLayoutPanel_MouseClick);
			this.respflowLayoutPanel.MouseEnter += new System.EventHandler(this.flowLayoutPanel_MouseEnter);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Gainsboro;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.btnCollapseAll);
			this.panel2.Controls.Add(this.btnClear);
			this.panel2.Controls.Add(this.displayFormOrXmlBtn);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(3, 3);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(524, 25);
			this.panel2.TabIndex = 1;
			// 
			// btnCollapseAll
			// 
			this.btnCollapseAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCollapseAll.Location = new System.Drawing.Point(80, 0);
			this.btnCollapseAll.Name = "btnCollapseAll";
			this.btnCollapseAll.Size = new System.Drawing.Size(80, 25);
			this.btnCollapseAll.TabIndex = 3;
			this.btnCollapseAll.Text = "Collapse All";
			this.btnCollapseAll.UseVisualStyleBackColor = true;
			this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
			// 
			// btnClear
			// 
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClear.Location = new System.Drawing.Point(157, 0);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(80, 25);
			this.btnClear.TabIndex = 2;
			this.btnClear.Text = "Clear All";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// displayFormOrXmlBtn
			// 
			this.displayFormOrXmlBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.displayFormOrXmlBtn.Location = new System.Drawing.Point(0, 0);
			this.displayFormOrXmlBtn.Name = "displayFormOrXmlBtn";
			this.displayFormOrXmlBtn.Size = new System.Drawing.Size(80, 25);
			this.displayFormOrXmlBtn.TabIndex = 1;
			this.displayFormOrXmlBtn.Text = "Display Form";
			this.displayFormOrXmlBtn.UseVisualStyleBackColor = true;
			this.displayFormOrXmlBtn.Click += new System.EventHandler(this.displayFormOrXml_Click);
			// 
			// soapRequest
			// 
			this.soapRequest.Controls.Add(this.webBrowserRequest);
			this.soapRequest.Location = new System.Drawing.Point(4, 22);
			this.soapRequest.Name = "soapRequest";
			this.soapRequest.Padding = new System.Windows.Forms.Padding(3);
			this.soapRequest.Size = new System.Drawing.Size(530, 445);
			this.soapRequest.TabIndex = 1;
			this.soapRequest.Text = "Soap Request";
			this.soapRequest.UseVisualStyleBackColor = true;
			// 
			// webBrowserRequest
			// 
			this.webBrowserRequest.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowserRequest.Location = new System.Drawing.Point(3, 3);
			this.webBrowserRequest.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserRequest.Name = "webBrowserRequest";
			this.webBrowserRequest.Size = new System.Drawing.Size(524, 439);
			this.webBrowserRequest.TabIndex = 0;
			// 
			// soapResponse
			// 
			this.soapResponse.Controls.Add(this.webBrowserResponse);
			this.soapResponse.Location = new System.Drawing.Point(4, 22);
			this.soapResponse.Name = "soapResponse";
			this.soapResponse.Size = new System.Drawing.Size(530, 445);
			this.soapResponse.TabIndex = 2;
			this.soapResponse.Text = "Soap Response";
			this.soapResponse.UseVisualStyleBackColor = true;
			// 
			// webBrowserResponse
			// 
			this.webBrowserResponse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowserResponse.Location = new System.Drawing.Point(0, 0);
			this.webBrowserResponse.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserResponse.Name = "webBrowserResponse";
			this.webBrowserResponse.Size = new System.Drawing.Size(530, 445);
			this.webBrowserResponse.TabIndex = 0;
			// 
			// menuStrip2
			// 
			this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TestPlanMenuItem,
            this.soapToolStripMenuItem});
			this.menuStrip2.Location = new System.Drawing.Point(0, 0);
			this.menuStrip2.Name = "menuStrip2";
			this.menuStrip2.Size = new System.Drawing.Size(804, 24);
			this.menuStrip2.TabIndex = 4;
			this.menuStrip2.Text = "menuStrip2";
			this.menuStrip2.Visible = false;
			// 
			// TestPlanMenuItem
			// 
			this.TestPlanMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newTestPlanMenuItem,
            this.saveTestPlanMenuItem,
            this.saveTestPlanAsMenuItem,
            this.viewToolStripMenuItem,
            this.runAllToolStripMenuItem});
			this.TestPlanMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.TestPlanMenuItem.MergeIndex = 1;
			this.TestPlanMenuItem.Name = "TestPlanMenuItem";
			this.TestPlanMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Alt)));
			this.TestPlanMenuItem.Size = new System.Drawing.Size(63, 20);
			this.TestPlanMenuItem.Text = "&Test Plan";
			// 
			// newTestPlanMenuItem
			// 
			this.newTestPlanMenuItem.Name = "newTestPlanMenuItem";
			this.newTestPlanMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
			this.newTestPlanMenuItem.Size = new System.Drawing.Size(196, 22);
			this.newTestPlanMenuItem.Text = "&New";
			this.newTestPlanMenuItem.Click += new System.EventHandler(this.newTestPlanMenuItem_Click);
			// 
			// saveTestPlanMenuItem
			// 
			this.saveTestPlanMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveTestPlanMenuItem.Image")));
			this.saveTestPlanMenuItem.Name = "saveTestPlanMenuItem";
			this.saveTestPlanMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
			this.saveTestPlanMenuItem.Size = new System.Drawing.Size(196, 22);
			this.saveTestPlanMenuItem.Text = "&Save";
			this.saveTestPlanMenuItem.Click += new System.EventHandler(this.saveTestPlanMenuItem_Click);
			// 
			// saveTestPlanAsMenuItem
			// 
			this.saveTestPlanAsMenuItem.Name = "saveTestPlanAsMenuItem";
			this.saveTestPlanAsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
			this.saveTestPlanAsMenuItem.Size = new System.Drawing.Size(196, 22);
			this.saveTestPlanAsMenuItem.Text = "Save &As";
			this.saveTestPlanAsMenuItem.Click += new System.EventHandler(this.saveTestPlanAsMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("viewToolStripMenuItem.Image")));
			this.viewToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.viewToolStripMenuItem.Text = "&View Testcases";
			this.viewToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
			// 
			// runAllToolStripMenuItem
			// 
			this.runAllToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("runAllToolStripMenuItem.Image")));
			this.runAllToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.runAllToolStripMenuItem.Name = "runAllToolStripMenuItem";
			this.runAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
			this.runAllToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.runAllToolStripMenuItem.Text = "&Run Testcases";
			this.runAllToolStripMenuItem.Click += new System.EventHandler(this.runAllToolStripMenuItem_Click);
			// 
			// soapToolStripMenuItem
			// 
			this.soapToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertiesToolStripMenuItem,
            this.addSecurityHeaderToolStripMenuItem});
			this.soapToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.soapToolStripMenuItem.MergeIndex = 2;
			this.soapToolStripMenuItem.Name = "soapToolStripMenuItem";
			this.soapToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
			this.soapToolStripMenuItem.Text = "Soap";
			// 
			// propertiesToolStripMenuItem
			// 
			this.propertiesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("propertiesToolStripMenuItem.Image")));
			this.propertiesToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
			this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
			this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.propertiesToolStripMenuItem.Text = "Properties";
			this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// addSecurityHeaderToolStripMenuItem
			// 
			this.addSecurityHeaderToolStripMenuItem.Name = "addSecurityHeaderToolStripMenuItem";
			this.addSecurityHeaderToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.addSecurityHeaderToolStripMenuItem.Text = "Add Security Header";
			this.addSecurityHeaderToolStripMenuItem.Click += new System.EventHandler(this.addSecurityHeaderToolStripMenuItem_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripButton,
            this.viewTestPlanToolStripButton,
            this.runTestplanToolStripButton,
            this.propertiesToolStripButton,
            this.toolStripSeparator});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(892, 25);
			this.toolStrip1.TabIndex = 5;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// saveToolStripButton
			// 
			this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
			this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.saveToolStripButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.saveToolStripButton.MergeIndex = 2;
			this.saveToolStripButton.Name = "saveToolStripButton";
			this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.saveToolStripButton.Text = "&Save Testplan";
			this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
			// 
			// viewTestPlanToolStripButton
			// 
			this.viewTestPlanToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.viewTestPlanToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("viewTestPlanToolStripButton.Image")));
			this.viewTestPlanToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.viewTestPlanToolStripButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.viewTestPlanToolStripButton.MergeIndex = 3;
			this.viewTestPlanToolStripButton.Name = "viewTestPlanToolStripButton";
			this.viewTestPlanToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.viewTestPlanToolStripButton.Text = "&View Test Plan";
			this.viewTestPlanToolStripButton.ToolTipText = "View Test Plan";
			this.viewTestPlanToolStripButton.Click += new System.EventHandler(this.testPlanStripButton_Click);
			// 
			// runTestplanToolStripButton
			// 
			this.runTestplanToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.runTestplanToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("runTestplanToolStripButton.Image")));
			this.runTestplanToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.runTestplanToolStripButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.runTestplanToolStripButton.MergeIndex = 4;
			this.runTestplanToolStripButton.Name = "runTestplanToolStripButton";
			this.runTestplanToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.runTestplanToolStripButton.Text = "Run Testplan";
			this.runTestplanToolStripButton.Click += new System.EventHandler(this.runTestplanToolStripButton_Click);
			// 
			// propertiesToolStripButton
			// 
			this.propertiesToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.propertiesToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("propertiesToolStripButton.Image")));
			this.propertiesToolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
			this.propertiesToolStripButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.propertiesToolStripButton.MergeIndex = 5;
			this.propertiesToolStripButton.Name = "propertiesToolStripButton";
			this.propertiesToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.propertiesToolStripButton.Text = "Soap Properties";
			this.propertiesToolStripButton.Click += new System.EventHandler(this.propertiesToolStripButton_Click);
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// panel1
			// 
			this.panel1.AutoSize = true;
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Instance = null;
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.MethodInfo = null;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(0, 0);
			this.panel1.TabIndex = 0;
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(804, 493);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip2;
			this.Name = "MainForm";
			this.Text = "Soap Tester";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.reqForm.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.respForm.ResumeLayout(false);
			this.respForm.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.soapRequest.ResumeLayout(false);
			this.soapResponse.ResumeLayout(false);
			this.menuStrip2.ResumeLayout(false);
			this.menuStrip2.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public System.Windows.Forms.WebBrowser WebBrowserResponse {
			get { return webBrowserResponse; }
			set { webBrowserResponse = value; }
		}
		public System.Windows.Forms.ToolStrip ToolStrip1 {
			get { return toolStrip1; }
		}
		public System.Windows.Forms.WebBrowser WebBrowserRequest {
			get { return webBrowserRequest; }
			set { webBrowserRequest = value; }
		}
		public string DefaultDirectory {
			get { return defaultDirectory; }
			set { defaultDirectory = value; }
		}

		public bool IsTestPlanDirty {
			get { return isTestPlanDirty; }
			set { isTestPlanDirty = value; }
		}

		private bool IsMethodIgnored(string name) {
			foreach (string ignoreMethod in ignoreMethodList) {
				if (ignoreMethod.CompareTo(name) == 0) {
					return true;
				}
			}

			return false;
		}

		public System.Reflection.Assembly SoapAssembly {
			get { return soapAssembly; }
			set { soapAssembly = value; }
		}
		public string SoapClientNamespace {
			get { return soapClientNamespace; }
			set { soapClientNamespace = value; }
		}

		public SerializableDictionary<string, object> LockFieldDictionary {
			get { return lockFieldDictionary; }
			set { lockFieldDictionary = value; }
		}

		public SerializableDictionary<string, object> SuggestionDictionary {
			get { return suggestionDictionary; }
			set { suggestionDictionary = value; }
		}
		public System.Xml.Xsl.XslCompiledTransform XsltTransform {
			get { return xsltTransform; }
			set { xsltTransform = value; }
		}

		public TestPlan Test {
			get { return test; }
			set { test = value; }
		}
		public System.Net.CredentialCache Credentials {
			get { return credentials; }
			set { credentials = value; }
		}
		public string CertificateFileLocation {
			get { return certificateFileLocation; }
			set { certificateFileLocation = value; }
		}
		public string CertificatePassword {
			get { return certificatePassword; }
			set { certificatePassword = value; }
		}
		public Microsoft.Web.Services3.Security.Tokens.X509SecurityToken ClientToken {
			get { return clientToken; }
			set { clientToken = value; }
		}
	}
}

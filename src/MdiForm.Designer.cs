namespace SoapPanda {
	partial class MdiForm {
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
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newTestPlanMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openTestPlanMenuItem;
		private System.Windows.Forms.ToolStripSeparator fileSeparator;
		private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem windowMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton newToolStripButton;
		private System.Windows.Forms.ToolStripButton openToolStripButton;
		private System.Windows.Forms.ToolStrip toolStrip2;

		private void InitializeComponent() {
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newTestPlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openTestPlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.windowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.windowMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.MdiWindowListItem = this.windowMenuItem;
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(892, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newTestPlanMenuItem,
            this.openTestPlanMenuItem,
            this.fileSeparator,
            this.exitMenuItem});
			this.fileMenuItem.Name = "fileMenuItem";
			this.fileMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileMenuItem.Text = "&File";
			// 
			// newTestPlanMenuItem
			// 
			this.newTestPlanMenuItem.Name = "newTestPlanMenuItem";
			this.newTestPlanMenuItem.Size = new System.Drawing.Size(180, 22);
			this.newTestPlanMenuItem.Text = "&New Test Plan";
			this.newTestPlanMenuItem.Click += new System.EventHandler(this.newTestPlanMenuItem_Click);
			// 
			// openTestPlanMenuItem
			// 
			this.openTestPlanMenuItem.Name = "openTestPlanMenuItem";
			this.openTestPlanMenuItem.Size = new System.Drawing.Size(180, 22);
			this.openTestPlanMenuItem.Text = "&Open Test Plan";
			this.openTestPlanMenuItem.Click += new System.EventHandler(this.openTestPlanMenuItem_Click);
			// 
			// fileSeparator
			// 
			this.fileSeparator.Name = "fileSeparator";
			this.fileSeparator.Size = new System.Drawing.Size(177, 6);
			// 
			// exitMenuItem
			// 
			this.exitMenuItem.Name = "exitMenuItem";
			this.exitMenuItem.Size = new System.Drawing.Size(180, 22);
			this.exitMenuItem.Text = "E&xit";
			this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
			// 
			// windowMenuItem
			// 
			this.windowMenuItem.Name = "windowMenuItem";
			this.windowMenuItem.Size = new System.Drawing.Size(63, 20);
			this.windowMenuItem.Text = "&Window";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(892, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// newToolStripButton
			// 
			this.newToolStripButton.Name = "newToolStripButton";
			this.newToolStripButton.Size = new System.Drawing.Size(35, 22);
			this.newToolStripButton.Text = "New";
			this.newToolStripButton.ToolTipText = "New Test Plan";
			this.newToolStripButton.Click += new System.EventHandler(this.newTestPlanMenuItem_Click);
			// 
			// openToolStripButton
			// 
			this.openToolStripButton.Name = "openToolStripButton";
			this.openToolStripButton.Size = new System.Drawing.Size(40, 22);
			this.openToolStripButton.Text = "Open";
			this.openToolStripButton.ToolTipText = "Open Test Plan";
			this.openToolStripButton.Click += new System.EventHandler(this.openTestPlanMenuItem_Click);
			// 
			// toolStrip2
			// 
			this.toolStrip2.Location = new System.Drawing.Point(0, 49);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(892, 25);
			this.toolStrip2.TabIndex = 2;
			this.toolStrip2.Text = "toolStrip2";
			// 
			// MdiForm
			// 
			this.ClientSize = new System.Drawing.Size(892, 566);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MdiForm";
			this.Text = "Soap Panda";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MdiForm_FormClosed);
			this.MdiChildActivate += new System.EventHandler(this.MdiForm_MdiChildActivate);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public System.Windows.Forms.ToolStrip ToolStrip1 {
			get { return toolStrip1; }
		}
		public System.Windows.Forms.ToolStrip ToolStrip2 {
			get { return toolStrip2; }
		}
	}
}

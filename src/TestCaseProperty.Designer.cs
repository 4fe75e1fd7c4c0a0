namespace SoapPanda
{
    partial class TestCaseProperty
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestCaseProperty));
            this.label1 = new System.Windows.Forms.Label();
            this.txtTestCaseName = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.label2 = new System.Windows.Forms.Label();
            this.addGroup = new System.Windows.Forms.Button();
            this.moveUpGroup = new System.Windows.Forms.Button();
            this.moveDownGroup = new System.Windows.Forms.Button();
            this.removeGroup = new System.Windows.Forms.Button();
            this.editGroup = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name of Testcase";
            // 
            // txtTestCaseName
            // 
            this.txtTestCaseName.Location = new System.Drawing.Point(142, 16);
            this.txtTestCaseName.Name = "txtTestCaseName";
            this.txtTestCaseName.Size = new System.Drawing.Size(345, 20);
            this.txtTestCaseName.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(62, 464);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(83, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(762, 464);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(96, 23);
            this.Cancel.TabIndex = 3;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // listView1
            // 
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(13, 65);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(884, 389);
            this.listView1.TabIndex = 4;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Group Conditions";
            // 
            // addGroup
            // 
            this.addGroup.Location = new System.Drawing.Point(161, 464);
            this.addGroup.Name = "addGroup";
            this.addGroup.Size = new System.Drawing.Size(103, 23);
            this.addGroup.TabIndex = 6;
            this.addGroup.Text = "Add Condition";
            this.addGroup.UseVisualStyleBackColor = true;
            this.addGroup.Click += new System.EventHandler(this.addGroup_Click);
            // 
            // moveUpGroup
            // 
            this.moveUpGroup.Location = new System.Drawing.Point(528, 464);
            this.moveUpGroup.Name = "moveUpGroup";
            this.moveUpGroup.Size = new System.Drawing.Size(93, 23);
            this.moveUpGroup.TabIndex = 7;
            this.moveUpGroup.Text = "Move Up/NI";
            this.moveUpGroup.UseVisualStyleBackColor = true;
            // 
            // moveDownGroup
            // 
            this.moveDownGroup.Location = new System.Drawing.Point(645, 464);
            this.moveDownGroup.Name = "moveDownGroup";
            this.moveDownGroup.Size = new System.Drawing.Size(92, 23);
            this.moveDownGroup.TabIndex = 8;
            this.moveDownGroup.Text = "Move Down/NI";
            this.moveDownGroup.UseVisualStyleBackColor = true;
            // 
            // removeGroup
            // 
            this.removeGroup.Location = new System.Drawing.Point(402, 464);
            this.removeGroup.Name = "removeGroup";
            this.removeGroup.Size = new System.Drawing.Size(102, 23);
            this.removeGroup.TabIndex = 9;
            this.removeGroup.Text = "Remove Condition";
            this.removeGroup.UseVisualStyleBackColor = true;
            this.removeGroup.Click += new System.EventHandler(this.removeGroup_Click);
            // 
            // editGroup
            // 
            this.editGroup.Location = new System.Drawing.Point(280, 464);
            this.editGroup.Name = "editGroup";
            this.editGroup.Size = new System.Drawing.Size(107, 23);
            this.editGroup.TabIndex = 10;
            this.editGroup.Text = "Edit Condition";
            this.editGroup.UseVisualStyleBackColor = true;
            this.editGroup.Click += new System.EventHandler(this.editGroup_Click);
            // 
            // TestCaseProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 499);
            this.Controls.Add(this.editGroup);
            this.Controls.Add(this.removeGroup);
            this.Controls.Add(this.moveDownGroup);
            this.Controls.Add(this.moveUpGroup);
            this.Controls.Add(this.addGroup);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtTestCaseName);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TestCaseProperty";
            this.Text = "Testcase Property";
            this.Load += new System.EventHandler(this.TestCaseProperty_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTestCaseName;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button addGroup;
        private System.Windows.Forms.Button moveUpGroup;
        private System.Windows.Forms.Button moveDownGroup;
        private System.Windows.Forms.Button removeGroup;
        private System.Windows.Forms.Button editGroup;
    }
}

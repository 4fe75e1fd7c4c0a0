namespace SoapPanda
{
    partial class TestPlanProperty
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestPlanProperty));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.MaskedTextBox();
            this.browse = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPlanName = new System.Windows.Forms.TextBox();
            this.cmbWsdlLocation = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbTargetUrl = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chbMethod = new System.Windows.Forms.CheckBox();
            this.btnUpdateWsdl = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "URL for WSDL";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "User Name";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(96, 125);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(389, 20);
            this.txtUsername.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 167);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(96, 160);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(390, 20);
            this.txtPassword.TabIndex = 5;
            // 
            // browse
            // 
            this.browse.Location = new System.Drawing.Point(491, 60);
            this.browse.Name = "browse";
            this.browse.Size = new System.Drawing.Size(62, 21);
            this.browse.TabIndex = 3;
            this.browse.TabStop = false;
            this.browse.Text = "Browse";
            this.browse.UseVisualStyleBackColor = true;
            this.browse.Click += new System.EventHandler(this.browse_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(37, 301);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(352, 301);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Test Plan Name";
            // 
            // txtPlanName
            // 
            this.txtPlanName.Location = new System.Drawing.Point(96, 15);
            this.txtPlanName.Name = "txtPlanName";
            this.txtPlanName.Size = new System.Drawing.Size(390, 20);
            this.txtPlanName.TabIndex = 0;
            // 
            // cmbWsdlLocation
            // 
            this.cmbWsdlLocation.FormattingEnabled = true;
            this.cmbWsdlLocation.Location = new System.Drawing.Point(96, 60);
            this.cmbWsdlLocation.Name = "cmbWsdlLocation";
            this.cmbWsdlLocation.Size = new System.Drawing.Size(390, 21);
            this.cmbWsdlLocation.TabIndex = 2;
            this.cmbWsdlLocation.Leave += new System.EventHandler(this.cmbWsdlLocation_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 101);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Target Url";
            // 
            // cmbTargetUrl
            // 
            this.cmbTargetUrl.FormattingEnabled = true;
            this.cmbTargetUrl.Location = new System.Drawing.Point(96, 93);
            this.cmbTargetUrl.Name = "cmbTargetUrl";
            this.cmbTargetUrl.Size = new System.Drawing.Size(388, 21);
            this.cmbTargetUrl.TabIndex = 3;
            this.cmbTargetUrl.Leave += new System.EventHandler(this.cmbTargetUrl_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chbMethod);
            this.groupBox1.Location = new System.Drawing.Point(17, 205);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(468, 73);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Display Properties";
            // 
            // chbMethod
            // 
            this.chbMethod.AutoSize = true;
            this.chbMethod.Location = new System.Drawing.Point(6, 28);
            this.chbMethod.Name = "chbMethod";
            this.chbMethod.Size = new System.Drawing.Size(112, 17);
            this.chbMethod.TabIndex = 0;
            this.chbMethod.Text = "Web Method Only";
            this.chbMethod.UseVisualStyleBackColor = true;
            // 
            // btnUpdateWsdl
            // 
            this.btnUpdateWsdl.Location = new System.Drawing.Point(176, 301);
            this.btnUpdateWsdl.Name = "btnUpdateWsdl";
            this.btnUpdateWsdl.Size = new System.Drawing.Size(103, 24);
            this.btnUpdateWsdl.TabIndex = 12;
            this.btnUpdateWsdl.Text = "Update To WSDL";
            this.btnUpdateWsdl.UseVisualStyleBackColor = true;
            this.btnUpdateWsdl.Visible = false;
            this.btnUpdateWsdl.Click += new System.EventHandler(this.btnUpdateWsdl_Click);
            // 
            // TestPlanProperty
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(565, 349);
            this.Controls.Add(this.btnUpdateWsdl);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbTargetUrl);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbWsdlLocation);
            this.Controls.Add(this.txtPlanName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.browse);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "TestPlanProperty";
            this.Text = "Test Plan Property Info";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MaskedTextBox txtPassword;
        private System.Windows.Forms.Button browse;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPlanName;
        private System.Windows.Forms.ComboBox cmbWsdlLocation;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbTargetUrl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chbMethod;
        private System.Windows.Forms.Button btnUpdateWsdl;
    }
}

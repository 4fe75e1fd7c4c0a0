/*
 * Dialog that shows one Condition's XPath, operator, value type, expected and actual values and
 * status, and on Ok writes the edited fields back into that condition. The constructor stores the
 * condition and builds the controls. The Load handler then fills both drop-down lists from enum
 * names and selects the condition's current values. In read-only mode the Ok button is hidden and
 * Cancel reads Close, so nothing is written back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SoapPanda
{
    public class ConditionProperty : System.Windows.Forms.Form
    {
        // Fields
        private bool bReadOnly;
        private Condition condition;

        // Methods
        public ConditionProperty(Condition cond, bool bReadOnly)
        {
            this.condition = cond;
            // This must run before the read-only branch below, because btnOK and btnCancel are
            // only created here.
            this.InitializeComponent();
            this.bReadOnly = bReadOnly;
            if (bReadOnly)
            {
                this.btnOK.Hide();
                this.btnCancel.Text = "Close";
            }
        }

        private void ConditionProperty_Load(object sender, EventArgs e)
        {
            // The lists are filled before their Text is set below. With the DropDownList style,
            // setting Text selects the entry of that name, so the current values show as the
            // chosen items.
            this.cmbOperator.DataSource = Enum.GetNames(typeof(ARITHMATIC_OPERATOR_TYPE));
            this.cmbValType.DataSource = Enum.GetNames(typeof(ValueType));
            this.txtXPath.Text = this.condition.XPath;
            this.cmbOperator.Text = this.condition.ConditionOperator.OperatorType.ToString();
            this.cmbValType.Text = this.condition.ConditionValueType.ToString();
            this.txtExpVal.Text = this.condition.ExpectedValue;
            this.txtActVal.Text = this.condition.ActualValue;
            // Status is only shown; btnOK_Click does not copy this box back.
            this.txtStatus.Text = this.condition.Status.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Guards the write-back even if this handler is reached in read-only mode.
            if (!this.bReadOnly)
            {
                this.condition.XPath = this.txtXPath.Text;
                this.condition.ExpectedValue = this.txtExpVal.Text;
                this.condition.ActualValue = this.txtActVal.Text;
                // SelectedItem holds an enum name from the list, so Enum.Parse turns it back into
                // the value, and a new ArithmeticOperator replaces the condition's operator
                // object.
                this.condition.ConditionOperator = new ArithmeticOperator((ARITHMATIC_OPERATOR_TYPE)Enum.Parse(typeof(ARITHMATIC_OPERATOR_TYPE), this.cmbOperator.SelectedItem.ToString()));
                this.condition.ConditionValueType = (ValueType)Enum.Parse(typeof(ValueType), this.cmbValType.SelectedItem.ToString());
            }
        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtActVal;
        private System.Windows.Forms.TextBox txtExpVal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbValType;
        private System.Windows.Forms.ComboBox cmbOperator;
        private System.Windows.Forms.TextBox txtXPath;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionProperty));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtActVal = new System.Windows.Forms.TextBox();
            this.txtExpVal = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbValType = new System.Windows.Forms.ComboBox();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.txtXPath = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtStatus);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtActVal);
            this.groupBox1.Controls.Add(this.txtExpVal);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbValType);
            this.groupBox1.Controls.Add(this.cmbOperator);
            this.groupBox1.Controls.Add(this.txtXPath);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(481, 376);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Condition";
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(373, 63);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new System.Drawing.Size(94, 20);
            this.txtStatus.TabIndex = 19;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(330, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Status";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 234);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Actual Value";
            // 
            // txtActVal
            // 
            this.txtActVal.Location = new System.Drawing.Point(6, 250);
            this.txtActVal.Multiline = true;
            this.txtActVal.Name = "txtActVal";
            this.txtActVal.Size = new System.Drawing.Size(461, 122);
            this.txtActVal.TabIndex = 16;
            // 
            // txtExpVal
            // 
            this.txtExpVal.Location = new System.Drawing.Point(6, 103);
            this.txtExpVal.Multiline = true;
            this.txtExpVal.Name = "txtExpVal";
            this.txtExpVal.Size = new System.Drawing.Size(463, 122);
            this.txtExpVal.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 86);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Expected Value";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(160, 66);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Value Type";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Operator";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "XPath Expression";
            // 
            // cmbValType
            // 
            this.cmbValType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValType.FormattingEnabled = true;
            this.cmbValType.Location = new System.Drawing.Point(226, 62);
            this.cmbValType.Name = "cmbValType";
            this.cmbValType.Size = new System.Drawing.Size(98, 21);
            this.cmbValType.TabIndex = 10;
            // 
            // cmbOperator
            // 
            this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator.FormattingEnabled = true;
            this.cmbOperator.Location = new System.Drawing.Point(56, 62);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new System.Drawing.Size(87, 21);
            this.cmbOperator.TabIndex = 7;
            // 
            // txtXPath
            // 
            this.txtXPath.Location = new System.Drawing.Point(6, 37);
            this.txtXPath.Name = "txtXPath";
            this.txtXPath.Size = new System.Drawing.Size(463, 20);
            this.txtXPath.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(509, 21);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(65, 24);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(509, 67);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 24);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ConditionProperty
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(586, 400);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConditionProperty";
            this.Text = "Condition Property";
            this.Load += new System.EventHandler(this.ConditionProperty_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

/*
 * A modal dialog collects a test plan's name, WSDL location, target URL, credentials and a
 * web-method-only flag, starting blank for a new plan or prefilled for an edit. Both combo boxes
 * offer entries from a history list owned by the caller. Leaving either box moves its text to the
 * front of that shared list, which the dialog changes in place. OK validates the name and WSDL
 * location and may delete an existing plan file after confirmation. Only then does it copy the
 * control values into the public properties and close with DialogResult.OK.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SoapPanda
{
    public partial class TestPlanProperty : Form
    {
        private String wsdlLocation = String.Empty;
        private String targetUrl;
        private String username = String.Empty;
        private String password = String.Empty;
        private String testPlanName;
        private Boolean isWebMethodOnly;
        /// <summary>
        /// This is the caller's history list itself, not a copy; the Leave handlers edit it, so the
        /// caller sees the changes after the dialog closes.
        /// </summary>
        private List<String> cmbFieldList;

        /// <summary>
        /// Each combo box gets its own copy, so the two boxes don't share one bound list and its
        /// current position.
        /// </summary>
        private List<String> cmbFieldListURL;
        private List<String> cmbFieldListWSDL;
        
        private Boolean updateToWsdl;
        public String WsdlLocation
        {
            get { return wsdlLocation; }
            set { wsdlLocation = value; }
        }

        public String TargetUrl
        {
            get { return targetUrl; }
            set { targetUrl = value; }
        }

        public String Username
        {
            get { return username; }
            set { username = value; }
        }

        public String Password
        {
            get { return password; }
            set { password = value; }
        }

        public String TestPlanName
        {
            get { return testPlanName; }
            set { testPlanName = value; }
        }

        public Boolean IsWebMethodOnly
        {
            get { return isWebMethodOnly; }
            set { isWebMethodOnly = value; }
        }

        public Boolean UpdateToWsdl
        {
            get { return updateToWsdl; }
            set { updateToWsdl = value; }
        }

        /// <summary>
        /// This constructor will be used when user will create a new testplan
        /// </summary>
        public TestPlanProperty(List<String> cmbUrlHistoryList)
        {
            InitializeComponent();
            cmbFieldList = cmbUrlHistoryList;
            cmbFieldListURL = new List<String>(cmbUrlHistoryList);
            cmbFieldListWSDL = new List<String>(cmbUrlHistoryList);
            cmbWsdlLocation.DataSource = cmbFieldListWSDL;
            cmbWsdlLocation.DisplayMember = "Item";
            cmbTargetUrl.DataSource = cmbFieldListURL;
            cmbTargetUrl.DisplayMember = "Item";
            chbMethod.Checked = true;
        }

        /// <summary>
        /// This constructor will be used when user will edit the testplan
        /// </summary>
        /// <param name="cmbUrlHistoryList"></param>
        /// <param name="name"></param>
        /// <param name="wsdl"></param>
        /// <param name="url"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="bMethod"></param>
        public TestPlanProperty(List<String> cmbUrlHistoryList, String name, String wsdl, String url, String username, String password, Boolean bMethod)
        {
            InitializeComponent();
            cmbFieldList = cmbUrlHistoryList;
            // In edit mode the plan's URL and WSDL location are appended to the caller's history
            // if missing, and each combo box is bound to its own array snapshot. Text is set after
            // DataSource so that the plan's values, not the first list item, are shown.
            if (!cmbUrlHistoryList.Contains(url)) cmbUrlHistoryList.Add(url);
            if (!cmbUrlHistoryList.Contains(wsdl)) cmbUrlHistoryList.Add(wsdl);
            cmbWsdlLocation.DataSource = cmbUrlHistoryList.ToArray();
            cmbTargetUrl.DataSource = cmbUrlHistoryList.ToArray();
            txtPlanName.Text = name;
            txtPassword.Text = password;
            txtUsername.Text = username;
            cmbTargetUrl.Text = url;
            cmbWsdlLocation.Text = wsdl;
            isWebMethodOnly = bMethod;
            chbMethod.Checked = bMethod;
        }

        private void browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The picker opens in the user's Recent folder, and a chosen path becomes the WSDL
            // location text.
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Recent);
            openFileDialog.FileName = null;
            
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                cmbWsdlLocation.Text = openFileDialog.FileName;
            }
            openFileDialog.Dispose();
        }
        
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Each failed check shows a message and returns without setting DialogResult, so the
            // dialog stays open and no property changes.
            if (String.IsNullOrEmpty(cmbWsdlLocation.Text))
            {
                MessageBox.Show(string.Format("Wsdl Location must not be empty"));
                return;
            }
            if (String.IsNullOrEmpty(txtPlanName.Text))
            {
                MessageBox.Show(string.Format("Test plan name must not be empty"));
                return;
            }
            if (txtPlanName.Text.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                MessageBox.Show(string.Format("Test plan name must be a valid file name"));
                return;
            }

            // The plan file lives in the application's base directory as the name plus .spxml; for
            // example, the name Orders gives Orders.spxml.
            FileInfo fileInfo = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "\\" + txtPlanName.Text + ".spxml");
            // The overwrite prompt is skipped when the name box is read-only. On Yes the existing
            // file is deleted right away, before the dialog closes.
            if (!txtPlanName.ReadOnly && fileInfo.Exists)
            {
                DialogResult dr = MessageBox.Show(string.Format("Test plan alreay exist by this name. Do you want to overwrite this plan?"), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr == DialogResult.No) return;
                fileInfo.Delete();
            }

            testPlanName = txtPlanName.Text;
            wsdlLocation = cmbWsdlLocation.Text;
            targetUrl = cmbTargetUrl.Text;
            username = txtUsername.Text;
            password = txtPassword.Text;
            isWebMethodOnly = chbMethod.Checked;
            // Setting DialogResult on a modal form closes it, and it is the value the caller
            // checks.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region properties
        public Button BtnUpdateWsdl
        {
            get { return btnUpdateWsdl; }
            set { btnUpdateWsdl = value; }
        }
        public TextBox TxtPlanName
        {
            get { return txtPlanName; }
            set { txtPlanName = value; }
        }
        #endregion

        private void cmbWsdlLocation_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(cmbWsdlLocation.Text))
            {
                // Every entry equal to the text is removed, walking backwards so removals don't
                // shift indexes not yet visited, and then the text goes to the front. For example,
                // with history A, B, C, leaving the box with B gives B, A, C.
                for (int i = cmbFieldList.Count - 1; i >= 0; i--)
                {
                    if (string.Compare(cmbWsdlLocation.Text, cmbFieldList[i]) == 0)
                    {
                        cmbFieldList.RemoveAt(i);
                    }
                }

                cmbFieldList.Insert(0, cmbWsdlLocation.Text);

                // The WSDL handler trims the shared list to 20 entries, dropping the oldest, while
                // the URL handler allows 30, so the list is cut back to 20 whenever the WSDL box
                // is left.
                while (cmbFieldList.Count > 20)
                {
                    cmbFieldList.RemoveAt(20);
                }
            }
        }

        private void cmbTargetUrl_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(cmbTargetUrl.Text))
            {
                for (int i = cmbFieldList.Count - 1; i >= 0; i--)
                {
                    if (string.Compare(cmbTargetUrl.Text, cmbFieldList[i]) == 0)
                    {
                        cmbFieldList.RemoveAt(i);
                    }
                }

                cmbFieldList.Insert(0, cmbTargetUrl.Text);

                while (cmbFieldList.Count > 30)
                {
                    cmbFieldList.RemoveAt(30);
                }
            }
        }

        private void btnUpdateWsdl_Click(object sender, EventArgs e)
        {
            // The flag is set before the shared OK path runs, so a caller that sees
            // DialogResult.OK can tell a WSDL update from a plain save; it is cleared when that
            // path keeps the dialog open.
            updateToWsdl = true;
            btnOk_Click(sender, e);
            updateToWsdl = this.DialogResult == DialogResult.OK;
        }
  }
}

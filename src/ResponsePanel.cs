/*
 * Shows one response object under a header strip, either as a form built by ComplexType or
 * ComplexTypeArray or as an XSLT-rendered view in an embedded browser. The constructor serializes
 * the object to XML once and keeps that text for saving and copying. It builds both the form and
 * the browser view up front, so SetDisplay only swaps which one is a child control. The header's
 * open/close button hides or restores whichever view is current, and both handlers rely on the
 * displayType field matching the view that is actually attached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Reflection;

namespace SoapPanda
{
    public class ResponsePanel: ObjectPanel
    {
        private WebBrowser browser;
        XslCompiledTransform xsltTransform;
        private ComplexTypeArray complexArray;
        private ComplexType complex;
        /// <summary>
        /// Height of the header strip; the form and browser views are placed at this y offset so
        /// they sit below it.
        /// </summary>
        private int headPanelHeight = 25;
        private Panel headPanel;
        DisplayFormOrXml displayType;
        private SerializableDictionary<string, object> lockFieldDictionary;
        private OpenCloseButton openCloseBtn;
        private ImageButton btnSaveToFile;
        private ImageButton btnCopy;
        private Boolean show;
        private Assembly assembly;
        int buttonWidth = 20;
        /// <summary>
        /// Raw XmlSerializer output of Instance, written unchanged by save and copy; only the
        /// browser gets the XSLT result.
        /// </summary>
        private String instanceXML;
        String label;

        #region Properties

        public WebBrowser Browser
        {
            get { return browser; }
            set { browser = value; }
        }

        internal OpenCloseButton OpenCloseBtn
        {
            get
            {
                return openCloseBtn;
            }
            set
            {
                openCloseBtn = value;
            }
        }

        #endregion

        /// <summary>
        /// The panel takes the parent's width less 30 pixels and half the parent's height, set once
        /// here. Inside the constructor the displayType parameter hides the field, so the view
        /// additions below follow the argument.
        /// </summary>
        public ResponsePanel(Control parent, object obj, XslCompiledTransform xsltTransform, Assembly assembly, SerializableDictionary<string, object> lockFieldDictionary, DisplayFormOrXml displayType, String label)
        {
            // in pixels
            this.Size = new Size(parent.Width - 30,parent.Height/2);

            this.Instance = obj;
            this.xsltTransform = xsltTransform;
            this.assembly = assembly;
            this.lockFieldDictionary = lockFieldDictionary;

            headPanel = new Panel();
            headPanel.Name = "headPanel";
            headPanel.Location = new System.Drawing.Point(0, 0);
            headPanel.Size = new System.Drawing.Size(this.Width, headPanelHeight);
            this.Controls.Add(headPanel);
           
            // Header items run left to right, each 5 pixels after the previous one: with 16-pixel
            // buttons, open/close sits at x 5, save at 26, copy at 47 and the label at 68.
            int offset = 5;
            int size = 16;
            int x = offset;
            openCloseBtn = new OpenCloseButton();
            openCloseBtn.BackColor = Color.White;
            openCloseBtn.Name = "openCloseBtn";
            openCloseBtn.Text = "";
            openCloseBtn.OpenState = OpenCloseState.Close;
            openCloseBtn.Location = new System.Drawing.Point(x, x);
            openCloseBtn.Size = new System.Drawing.Size(size, size);
            openCloseBtn.Click += new EventHandler(openCloseBtn_Click);

            x += size + offset;
            btnSaveToFile = new ImageButton(Resource.Save);
            btnSaveToFile.BackColor = Color.White;
            btnSaveToFile.Name = "saveFile";
            btnSaveToFile.Text = "Save To File";
            btnSaveToFile.Location = new System.Drawing.Point(x, offset);
            btnSaveToFile.Size = new System.Drawing.Size(size, size);
            btnSaveToFile.Click += new EventHandler(btnSaveToFile_Click);

            x += size + offset;
            btnCopy = new ImageButton(Resource.Copy);
            btnCopy.BackColor = Color.White;
            btnCopy.Name = "saveFile";
            btnCopy.Text = "Save To File";
            btnCopy.Location = new System.Drawing.Point(x, offset);
            btnCopy.Size = new System.Drawing.Size(size, size);
            btnCopy.Click += new EventHandler(btnCopy_Click);

            x += size + offset;
            Label lblLabel= new Label();
            lblLabel.Text = this.label = label;
            lblLabel.Location = new System.Drawing.Point(x, offset);
            lblLabel.AutoSize = true;

            x += lblLabel.Width + offset;
            Label lblDateTime = new Label();
            lblDateTime.Text = DateTime.Now.ToString("g") ;
            lblDateTime.Location = new System.Drawing.Point(x, offset);
            lblDateTime.AutoSize = true;

            x += lblDateTime.Width + offset;
            headPanel.Controls.Add(openCloseBtn);
            headPanel.Controls.Add(btnSaveToFile);
            headPanel.Controls.Add(btnCopy);
            headPanel.Controls.Add(lblLabel);
            headPanel.Controls.Add(lblDateTime);

            // Arrays are copied element by element into an ArrayList and handed to
            // ComplexTypeArray together with the element type; any other object goes to
            // ComplexType.
            if (Instance.GetType().IsArray)
            {
                Array o = (Array)Instance;
                ArrayList list = new ArrayList();
                for (int i = 0; i < o.Length; i++)
                {
                    list.Add(o.GetValue(i));
                }
                this.complexArray = new ComplexTypeArray(this.assembly, list, Instance.GetType().GetElementType(), this, this.lockFieldDictionary, true, false);
                this.complexArray.Location = new System.Drawing.Point(0, headPanelHeight);
                if (displayType == DisplayFormOrXml.DisplayForm) this.Controls.Add(this.complexArray);
            }
            else
            {
                this.complex = new ComplexType(this.assembly, Instance, this, this.lockFieldDictionary, true, false);
                this.complex.Location = new System.Drawing.Point(0, headPanelHeight);
                if (displayType == DisplayFormOrXml.DisplayForm) this.Controls.Add(this.complex);
            }

            // The browser is created in every mode, so a later switch to the XML view only needs
            // to attach it; it fills the area below the header.
            browser = new WebBrowser();
            browser.Location = new System.Drawing.Point(0, headPanelHeight);
            browser.Size = new System.Drawing.Size(this.Width, this.Height - headPanelHeight);
            if (displayType == DisplayFormOrXml.DisplayXml) this.Controls.Add(browser);

            XmlSerializer serializer = new XmlSerializer(Instance.GetType());
            MemoryStream memStream = new MemoryStream(2048);
            serializer.Serialize(memStream, Instance);

            UTF8Encoding encoding = new UTF8Encoding();
            // The serialized bytes are decoded as UTF-8 into the string kept for save and copy.
            instanceXML = encoding.GetString(memStream.ToArray());

            // The XML text is parsed as a whole document and fed through the supplied XSLT; the
            // transform's output bytes, decoded as UTF-8, become the browser's HTML.
            XmlReader xmlreader = new XmlTextReader(instanceXML, XmlNodeType.Document, null);

            MemoryStream outStream = new MemoryStream(1024);
            xsltTransform.Transform(xmlreader, null, outStream);
            browser.DocumentText = encoding.GetString(outStream.ToArray());

            // The field still holds its default here, so this call either does nothing or records
            // the mode, re-adds the view already attached and leaves the button in Close; either
            // way the field ends up matching the argument.
            SetDisplay(displayType);


        }

        /// <summary>
        /// Acts only when the mode changes: it removes the form view or the browser and adds the
        /// other. Removing a control that isn't attached, as when the panel is collapsed, has no
        /// effect, so a mode change leaves the new view attached and resets the button to Close to
        /// match.
        /// </summary>
        public void SetDisplay(DisplayFormOrXml displayType)
        {
            if (this.displayType != displayType)
            {
                this.displayType = displayType;
                if (DisplayFormOrXml.DisplayXml == displayType)
                {
                    if (Instance.GetType().IsArray)
                    {
                        this.Controls.Remove(complexArray);
                        this.Controls.Add(this.browser);
                    }
                    else
                    {
                        this.Controls.Remove(complex);
                        this.Controls.Add(this.browser);
                    }
                }
                else
                {
                    if (Instance.GetType().IsArray)
                    {
                        this.Controls.Remove(browser);
                        this.Controls.Add(this.complexArray);
                    }
                    else
                    {
                        this.Controls.Remove(browser);
                        this.Controls.Add(complex);
                    }

                }
                openCloseBtn.OpenState = OpenCloseState.Close;
                openCloseBtn.Refresh();
            }
        }

        /// <summary>
        /// display response panel object in xml / form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void openCloseBtn_Click(object sender, EventArgs e)
        {
            // In the Close state the current view is attached, so the click moves to Open and
            // detaches it; otherwise it moves to Close and attaches the view for the current mode.
            // The header panel is never touched, so its buttons stay usable.
            if (openCloseBtn.OpenState == OpenCloseState.Close)
            {
                openCloseBtn.OpenState = OpenCloseState.Open;
                if (displayType == DisplayFormOrXml.DisplayXml)
                {
                    this.Controls.Remove(browser);
                }
                else
                {
                    if (Instance.GetType().IsArray)
                    {
                        this.Controls.Remove(complexArray);
                    }
                    else
                    {
                        this.Controls.Remove(complex);
                    }
                }
            }
            else
            {
                openCloseBtn.OpenState = OpenCloseState.Close;
                if (displayType == DisplayFormOrXml.DisplayXml)
                {
                    this.Controls.Add(browser);
                }
                else
                {
                    if (Instance.GetType().IsArray)
                    {
                        this.Controls.Add(complexArray);
                    }
                    else
                    {
                        this.Controls.Add(complex);
                    }
                }
            }
            // Refresh repaints the button, because setting OpenState alone does not.
            openCloseBtn.Refresh();
        }


        private void btnSaveToFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog.RestoreDirectory = true;
            // The suggested file name is the header label plus .xml; for example, a label Result
            // gives Result.xml.
            saveFileDialog.FileName = label + ".xml";
            saveFileDialog.FilterIndex = 0 ;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                StreamWriter streamWriter = null;
                try
                {
                    FileInfo fileInfo = new FileInfo(saveFileDialog.FileName);
                    // An existing file is deleted before the writer opens the path.
                    if (fileInfo.Exists) File.Delete(fileInfo.FullName);
                    streamWriter = new StreamWriter(fileInfo.FullName);
                    streamWriter.Write(instanceXML);
                    streamWriter.Close();
                }
                catch (Exception exception)
                {
                    // On any failure the writer, if it was opened, is closed and the exception
                    // message is shown in an error box; nothing is rethrown.
                    if(streamWriter != null) streamWriter.Close();
                    MessageBox.Show(exception.Message, "SoapPanda", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText rejects null or empty text, so the copy is skipped when there is
            // no XML.
            if (!String.IsNullOrEmpty(instanceXML))
            {
                Clipboard.SetText(instanceXML);
            }
        }



        /// <summary>
        /// This only defers to the base class; child sizes set in the constructor are not
        /// recomputed on resize.
        /// </summary>
        protected override void OnResize(EventArgs args)
        {
             base.OnResize(args);
        }
    }
}

using System;
using System.IO;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;

namespace SoapPanda
{
    /// <summary>
    /// The SoapExtension behind SoapLoggerAttribute: appends each request envelope (after
    /// serialization) and each reply envelope (before deserialization) to the attribute's file,
    /// shows them in the active plan window's Soap Request and Soap Response tabs, and passes
    /// both streams on unchanged.
    /// </summary>
    public class SoapLogger : SoapExtension
    {
        private string filename;
        private Stream oldStream;
        private MemoryStream newStream;

        public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
        {
            return ((SoapLoggerAttribute)attribute).Filename;
        }

        public override object GetInitializer(Type serviceType)
        {
            return new SoapLoggerAttribute().Filename;
        }

        public override void Initialize(object initializer)
        {
            filename = (string)initializer;
        }

        public override Stream ChainStream(Stream stream)
        {
            oldStream = stream;
            newStream = new MemoryStream();
            return newStream;
        }

        /// <summary>
        /// The client has flushed the whole request into the chained stream by AfterSerialize;
        /// the reply is read from the network before deserialization.
        /// </summary>
        public override void ProcessMessage(SoapMessage message)
        {
            if (message.Stage == SoapMessageStage.AfterSerialize)
            {
                Log("SoapRequest", newStream.ToArray());
                newStream.WriteTo(oldStream);
            }
            else if (message.Stage == SoapMessageStage.BeforeDeserialize)
            {
                oldStream.CopyTo(newStream);
                Log("SoapResponse", newStream.ToArray());
                newStream.Position = 0;
            }
        }

        private void Log(string stage, byte[] envelope)
        {
            string text = new UTF8Encoding().GetString(envelope);
            using (StreamWriter writer = new StreamWriter(filename, true))
            {
                writer.WriteLine("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), stage);
                writer.WriteLine(text);
                writer.WriteLine();
            }

            MainForm activeForm = MainForm.GetActiveMainForm();
            if (activeForm != null)
            {
                MemoryStream outStream = new MemoryStream(1024);
                activeForm.XsltTransform.Transform(new XmlTextReader(text, XmlNodeType.Document, null), null, outStream);
                string rendered = new UTF8Encoding().GetString(outStream.ToArray());
                if (stage == "SoapRequest")
                {
                    activeForm.WebBrowserRequest.DocumentText = rendered;
                }
                else
                {
                    activeForm.WebBrowserResponse.DocumentText = rendered;
                }
            }
        }
    }
}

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
        private RequestStream newStream;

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
            newStream = new RequestStream(this);
            return newStream;
        }

        public override void ProcessMessage(SoapMessage message)
        {
            if (message.Stage == SoapMessageStage.BeforeSerialize)
            {
                newStream.IsRequest = true;
            }
            else if (message.Stage == SoapMessageStage.BeforeDeserialize)
            {
                oldStream.CopyTo(newStream);
                Log("SoapResponse", newStream.ToArray());
                newStream.Position = 0;
            }
        }

        /// <summary>
        /// The client's XML writer closes the request stream once it has written everything, so
        /// the request is logged and passed on then.
        /// </summary>
        private void RequestClosed()
        {
            byte[] envelope = newStream.ToArray();
            Log("SoapRequest", envelope);
            oldStream.Write(envelope, 0, envelope.Length);
            oldStream.Flush();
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

        private class RequestStream : MemoryStream
        {
            private SoapLogger logger;
            public bool IsRequest;

            public RequestStream(SoapLogger logger)
            {
                this.logger = logger;
            }

            public override void Close()
            {
                if (IsRequest)
                {
                    IsRequest = false;
                    logger.RequestClosed();
                }
                base.Close();
            }
        }
    }
}

// Stand-in for the WSE 3.0 client protocol (Microsoft.Web.Services3), which no registry here
// serves: only the members that the program calls.
using System;
using System.IO;
using System.Net;
using System.Web.Services.Protocols;

namespace Microsoft.Web.Services3
{
    /// <summary>
    /// The SOAP context of a request; its Security holds what the outgoing header carries.
    /// </summary>
    public class SoapContext
    {
        private Security.Security security = new Security.Security();

        public Security.Security Security
        {
            get { return security; }
        }
    }

    /// <summary>
    /// Base class of the generated proxies: a SoapHttpClientProtocol whose requests carry a
    /// WS-Security header when RequestSoapContext.Security holds tokens.
    /// </summary>
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        private SoapContext requestSoapContext = new SoapContext();

        public SoapContext RequestSoapContext
        {
            get { return requestSoapContext; }
        }

        /// <summary>
        /// Mono's client writes the envelope into the request's stream and closes it, so the
        /// header is added by a request whose stream is signed when it closes. Without tokens the
        /// request goes out exactly as the base class makes it.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest request = base.GetWebRequest(uri);
            if (requestSoapContext.Security.Tokens.Count == 0)
            {
                return request;
            }
            return new SecuredWebRequest(request, requestSoapContext.Security);
        }

        /// <summary>
        /// Passes everything the SOAP client uses on to the real request, except the request
        /// stream, which is buffered until it closes.
        /// </summary>
        private class SecuredWebRequest : WebRequest
        {
            private WebRequest inner;
            private Security.Security security;

            public SecuredWebRequest(WebRequest inner, Security.Security security)
            {
                this.inner = inner;
                this.security = security;
            }

            public override string Method
            {
                get { return inner.Method; }
                set { inner.Method = value; }
            }

            public override WebHeaderCollection Headers
            {
                get { return inner.Headers; }
                set { inner.Headers = value; }
            }

            public override string ContentType
            {
                get { return inner.ContentType; }
                set { inner.ContentType = value; }
            }

            public override Uri RequestUri
            {
                get { return inner.RequestUri; }
            }

            public override Stream GetRequestStream()
            {
                return new SigningStream(this);
            }

            // The client casts the response to HttpWebResponse: the real one is returned.
            public override WebResponse GetResponse()
            {
                return inner.GetResponse();
            }

            public override void Abort()
            {
                inner.Abort();
            }

            private class SigningStream : MemoryStream
            {
                private SecuredWebRequest request;

                public SigningStream(SecuredWebRequest request)
                {
                    this.request = request;
                }

                // Close can come more than once (Close, then Dispose); only the first sends.
                public override void Close()
                {
                    if (CanWrite)
                    {
                        byte[] envelope = request.security.Apply(ToArray());
                        using (Stream stream = request.inner.GetRequestStream())
                        {
                            stream.Write(envelope, 0, envelope.Length);
                        }
                    }
                    base.Close();
                }
            }
        }
    }
}

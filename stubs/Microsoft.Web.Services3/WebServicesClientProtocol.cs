// Stand-in for the WSE 3.0 client protocol (Microsoft.Web.Services3), which no registry here
// serves: only the members that the program calls.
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
    }
}

// Stand-in for the WSE 3.0 security types (Microsoft.Web.Services3), which no registry here
// serves: only the members that the program calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace Microsoft.Web.Services3.Security
{
    /// <summary>
    /// Parts of the message that a signature covers.
    /// </summary>
    [Flags]
    public enum SignatureOptions
    {
        /// <summary>
        /// Only two flags are defined in this stub, while WSE's SignatureOptions has more, such as
        /// IncludeAddressing.
        /// </summary>
        IncludeSoapBody = 1,
        IncludeTimestamp = 2
    }

    /// <summary>
    /// The security header of one request: its tokens and its elements (signatures).
    /// </summary>
    public class Security
    {
        private List<Tokens.SecurityToken> tokens = new List<Tokens.SecurityToken>();
        private List<MessageSignature> elements = new List<MessageSignature>();

        public List<Tokens.SecurityToken> Tokens
        {
            get { return tokens; }
        }

        public List<MessageSignature> Elements
        {
            get { return elements; }
        }

        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string WsseNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string WsuNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        private const string X509v3 = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3";

        /// <summary>
        /// Returns the request envelope with a wsse:Security header: the tokens as binary security
        /// tokens, a timestamp when a signature asks for one, and the signatures.
        /// </summary>
        internal byte[] Apply(byte[] envelope)
        {
            XmlDocument document = new XmlDocument();
            // Whitespace is kept, or the body that arrives differs from the body that was signed.
            document.PreserveWhitespace = true;
            document.Load(new MemoryStream(envelope));
            XmlElement root = document.DocumentElement;
            XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
            names.AddNamespace("soap", SoapNamespace);
            XmlElement header = (XmlElement)root.SelectSingleNode("soap:Header", names);
            if (header == null)
            {
                header = (XmlElement)root.PrependChild(document.CreateElement("soap", "Header", SoapNamespace));
            }
            XmlElement security = (XmlElement)header.AppendChild(document.CreateElement("wsse", "Security", WsseNamespace));
            SetAttribute(security, "soap:mustUnderstand", SoapNamespace, "1");
            string bodyId = SetId((XmlElement)root.SelectSingleNode("soap:Body", names), "Id");

            string timestampId = null;
            // The timestamp is added here only when some signature asks for it, so a request with
            // tokens but no such signature goes out without a wsu:Timestamp.
            if (elements.Exists(delegate(MessageSignature signature) { return (signature.SignatureOptions & SignatureOptions.IncludeTimestamp) != 0; }))
            {
                XmlElement timestamp = (XmlElement)security.AppendChild(document.CreateElement("wsu", "Timestamp", WsuNamespace));
                timestampId = SetId(timestamp, "Timestamp");
                DateTime now = DateTime.UtcNow;
                timestamp.AppendChild(document.CreateElement("wsu", "Created", WsuNamespace)).InnerText = now.ToString("yyyy-MM-ddTHH:mm:ssZ");
                timestamp.AppendChild(document.CreateElement("wsu", "Expires", WsuNamespace)).InnerText = now.AddMinutes(5).ToString("yyyy-MM-ddTHH:mm:ssZ");
            }

            Dictionary<Tokens.SecurityToken, string> tokenIds = new Dictionary<Tokens.SecurityToken, string>();
            // Every token is cast to X509SecurityToken in this stub, so any other token kind
            // throws InvalidCastException, whereas WSE also writes other kinds, such as username
            // tokens.
            foreach (Tokens.X509SecurityToken token in tokens)
            {
                XmlElement binaryToken = (XmlElement)security.AppendChild(document.CreateElement("wsse", "BinarySecurityToken", WsseNamespace));
                binaryToken.SetAttribute("ValueType", X509v3);
                binaryToken.SetAttribute("EncodingType", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary");
                tokenIds[token] = SetId(binaryToken, "SecurityToken");
                binaryToken.InnerText = Convert.ToBase64String(token.Certificate.RawData);
            }

            foreach (MessageSignature signature in elements)
            {
                SignedXml signedXml = new WsuSignedXml(document);
                signedXml.SigningKey = ((Tokens.X509SecurityToken)signature.SecurityToken).Certificate.PrivateKey;
                signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
                signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
                if ((signature.SignatureOptions & SignatureOptions.IncludeSoapBody) != 0)
                {
                    AddReference(signedXml, bodyId);
                }
                if ((signature.SignatureOptions & SignatureOptions.IncludeTimestamp) != 0)
                {
                    AddReference(signedXml, timestampId);
                }
                XmlElement tokenReference = document.CreateElement("wsse", "SecurityTokenReference", WsseNamespace);
                XmlElement reference = (XmlElement)tokenReference.AppendChild(document.CreateElement("wsse", "Reference", WsseNamespace));
                reference.SetAttribute("URI", "#" + tokenIds[signature.SecurityToken]);
                reference.SetAttribute("ValueType", X509v3);
                signedXml.KeyInfo.AddClause(new KeyInfoNode(tokenReference));
                signedXml.ComputeSignature();
                security.AppendChild(document.ImportNode(signedXml.GetXml(), true));
            }
            return new UTF8Encoding(false).GetBytes(document.OuterXml);
        }

        private static void AddReference(SignedXml signedXml, string id)
        {
            Reference reference = new Reference("#" + id);
            reference.DigestMethod = SignedXml.XmlDsigSHA1Url;
            reference.AddTransform(new XmlDsigExcC14NTransform());
            signedXml.AddReference(reference);
        }

        private static string SetId(XmlElement element, string kind)
        {
            string id = kind + "-" + Guid.NewGuid();
            SetAttribute(element, "wsu:Id", WsuNamespace, id);
            return id;
        }

        private static void SetAttribute(XmlElement element, string qualifiedName, string namespaceUri, string value)
        {
            XmlAttribute attribute = element.OwnerDocument.CreateAttribute(qualifiedName, namespaceUri);
            attribute.Value = value;
            element.Attributes.Append(attribute);
        }

        /// <summary>
        /// SignedXml finds only plain Id attributes; the parts here are named by wsu:Id.
        /// </summary>
        private class WsuSignedXml : SignedXml
        {
            public WsuSignedXml(XmlDocument document) : base(document)
            {
            }

            public override XmlElement GetIdElement(XmlDocument document, string idValue)
            {
                XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
                names.AddNamespace("wsu", WsuNamespace);
                return (XmlElement)document.SelectSingleNode("//*[@wsu:Id='" + idValue + "']", names);
            }
        }
    }

    /// <summary>
    /// A signature made with a token's key over the parts named by SignatureOptions.
    /// </summary>
    public class MessageSignature
    {
        private Tokens.SecurityToken token;
        private SignatureOptions signatureOptions = SignatureOptions.IncludeSoapBody;

        public MessageSignature(Tokens.SecurityToken token)
        {
            this.token = token;
        }

        public Tokens.SecurityToken SecurityToken
        {
            get { return token; }
        }

        public SignatureOptions SignatureOptions
        {
            get { return signatureOptions; }
            set { signatureOptions = value; }
        }
    }
}

namespace Microsoft.Web.Services3.Security.Tokens
{
    public abstract class SecurityToken
    {
    }

    /// <summary>
    /// A token made from an X.509 certificate; its private key signs.
    /// </summary>
    public class X509SecurityToken : SecurityToken
    {
        private X509Certificate2 certificate;

        public X509SecurityToken(X509Certificate2 certificate)
        {
            this.certificate = certificate;
        }

        public X509Certificate2 Certificate
        {
            get { return certificate; }
        }
    }
}

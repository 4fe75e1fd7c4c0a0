// Stand-in for the WSE 3.0 security types (Microsoft.Web.Services3), which no registry here
// serves: only the members that the program calls.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace Microsoft.Web.Services3.Security
{
    /// <summary>
    /// Parts of the message that a signature covers.
    /// </summary>
    [Flags]
    public enum SignatureOptions
    {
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

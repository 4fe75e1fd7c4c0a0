using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web.Services.Description;
using System.Web.Services.Discovery;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.CSharp;
using Microsoft.Web.Services3;

namespace SoapPanda
{
    /// <summary>
    /// Builds client proxy assemblies from a WSDL. Both public methods share the same path: load,
    /// generate C#, patch the source text, write it to disk, then compile it to a DLL under the
    /// namespace's folder.
    /// </summary>
    public class GenrateWebServiceAssembly
    {
        #region Constructor

        public GenrateWebServiceAssembly()
        { }
        #endregion

        #region private method Region

        /// <summary>
        /// Accepts a server certificate only when there are no SSL policy errors of any kind.
        /// </summary>
        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        #endregion
        /// <summary>
        /// Load the wsdl from address
        /// </summary>
        /// <param name="wsdlSourceAddress"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="protocol"></param>
        /// <returns></returns>
        private static StreamReader LoadWsdl(string wsdlSourceAddress, string username,
            string password, string protocol)
        {
            #region Try
            try
            {
                Stream objWSDLStream = null;

                // If http:// or https:// grab the wsdl from the web address
                if (wsdlSourceAddress.StartsWith("http://") || wsdlSourceAddress.StartsWith("https://"))
                {
                    // This callback is process-wide on ServicePointManager, so it applies to every
                    // later HTTPS request in the application, not just this one.
                    ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;

                    // Load WSDL via HTTP Request
                    WebRequest webrequest = WebRequest.Create(wsdlSourceAddress);

                    // Authenticate
                    if (!String.IsNullOrEmpty(username) && !String.IsNullOrEmpty(password))
                    {
                        // Basic credentials are keyed to this exact URI. They are attached only
                        // when both the username and the password are non-empty.
                        webrequest.Credentials = new CredentialCache { { new Uri(wsdlSourceAddress), "Basic", new NetworkCredential(username, password) } };
                    }

                    // Get the stream
                    WebResponse webresponse = webrequest.GetResponse();
                    objWSDLStream = webresponse.GetResponseStream();
                }
                else
                {
                    // Load Local
                    objWSDLStream = new FileStream(wsdlSourceAddress, FileMode.Open, FileAccess.Read);
                }

                // The returned reader wraps either the HTTP response stream or the local file
                // stream, and the caller becomes responsible for closing it.
                return new StreamReader(objWSDLStream, Encoding.GetEncoding("utf-8"));
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                // Any failure, such as a bad address, an unreachable host, a missing file or a
                // rejected certificate, is shown to the user and turned into a null result.
                MessageBox.Show(ex.Message);
            }
            #endregion
            return null;
        }
        /// <summary>
        /// Get .NET assembly from a .wsdl using a ServiceDescription
        /// </summary>
        /// <param name="webServiceClientNamespace"></param>
        /// <param name="wsdlSourceAddress"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="protocol"></param>
        /// <returns></returns>
        public static Assembly GetAssemblyFromWsdl(string webServiceClientNamespace, string wsdlSourceAddress, string username, string password, string protocol)
        {
            string sourceCode = string.Empty;

            // Load WSDL
            TextReader objWSDLStream = LoadWsdl(wsdlSourceAddress, username, password, protocol);

            // Null means the WSDL could not be opened and the error was already shown, so no
            // assembly is produced.
            if (objWSDLStream == null)
                return null;

            // Create ServiceDescription from WSDL
            ServiceDescription objServicedescription;
            try
            {
                // The reader closes the WSDL stream even when the document is not a WSDL.
                using (XmlTextReader objXmltextreader = new XmlTextReader(objWSDLStream))
                    objServicedescription = ServiceDescription.Read(objXmltextreader);
            }
            catch (Exception ex)
            {
                // A document that is not a WSDL is shown and gives no assembly, as in LoadWsdl.
                MessageBox.Show(ex.GetBaseException().Message);
                return null;
            }

            // Create namespace for referenced service
            CodeNamespace codenamespace = new CodeNamespace(webServiceClientNamespace);

            // Create Importer for a WSDL service description
            ServiceDescriptionImporter servicedescriptionimporter = new ServiceDescriptionImporter();
            servicedescriptionimporter.AddServiceDescription(objServicedescription, null, null);

            // Set protocol
            servicedescriptionimporter.ProtocolName = protocol;

            // Client style emits proxy classes. GenerateProperties emits public properties instead
            // of fields, and the Data search below depends on that text shape.
            servicedescriptionimporter.Style = ServiceDescriptionImportStyle.Client;
            servicedescriptionimporter.CodeGenerationOptions = CodeGenerationOptions.GenerateProperties;

            // Add the namespace to the code part of the servicedescriptionimporter; a namespace
            // name that is not valid (a plan name with a space) is shown and gives no assembly.
            try
            {
                servicedescriptionimporter.Import(codenamespace, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetBaseException().Message);
                return null;
            }
            StringWriter sw = new StringWriter(new System.Text.StringBuilder());

            // Create a C# provider
            CSharpCodeProvider codeprovider = new CSharpCodeProvider();

            // Generate the soap code from the namespace to the CodeTypeDeclaration and as output to tw
            codeprovider.GenerateCodeFromNamespace(codenamespace, sw, null);

            // previous output
            sourceCode = sw.GetStringBuilder().ToString();
            sw.Close();

            // Modification
            sourceCode = sourceCode.Replace("System.Web.Services.Protocols.SoapHttpClientProtocol",
                "Microsoft.Web.Services3.WebServicesClientProtocol");

            // The base class was swapped to the WSE 3.0 WebServicesClientProtocol above, which is
            // why the WSE assembly is referenced below.
            int position = 0;
            string loggerAttribute = string.Format("[SoapPanda.SoapLoggerAttribute(Filename = \"{0}.txt\")]\r\n", webServiceClientNamespace);

            // Puts the logger attribute above every document-style method attribute. The search
            // restarts past both the inserted text and the matched marker so the same method is
            // not tagged twice. For namespace "Foo", loggerAttribute is 55 characters and the
            // marker is 49, so a match at 100 resumes the search at 204. SoapRpcMethod methods are
            // not matched.
            while ((position = sourceCode.IndexOf("[System.Web.Services.Protocols.SoapDocumentMethod", position)) != -1)
            {
                sourceCode = sourceCode.Insert(position, loggerAttribute);
                position += string.Format("[System.Web.Services.Protocols.SoapDocumentMethod").Length + loggerAttribute.Length;
            }

            position = 0;
            // Adds XmlAnyElement to each XmlNode member whose declaration begins with "public
            // System.Xml.XmlNode Data", including any longer name that starts with Data. The index
            // skips the attribute plus the matched text.
            while ((position = sourceCode.IndexOf("public System.Xml.XmlNode Data", position)) != -1)
            {
                sourceCode = sourceCode.Insert(position, "[System.Xml.Serialization.XmlAnyElementAttribute()]\r\n");
                position += string.Format("[System.Xml.Serialization.XmlAnyElementAttribute()]\r\npublic System.Xml.XmlNode Data").Length;
            }

            // check for the folder structure
            DirectoryInfo dirinfo = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory + "\\" + webServiceClientNamespace);
            if (!dirinfo.Exists)
                dirinfo.Create();

            // The bin and code folders are made inside the folder created above.
            DirectoryInfo dirinfoBin = new DirectoryInfo(Path.Combine(dirinfo.FullName, "bin"));
            if (!dirinfoBin.Exists)
                dirinfoBin.Create();

            DirectoryInfo dirinfoCode = new DirectoryInfo(Path.Combine(dirinfo.FullName, "code"));
            if (!dirinfoCode.Exists)
                dirinfoCode.Create();


            // The name is the namespace plus a timestamp to the second. Two builds of one
            // namespace within the same second share a name, and FileMode.Create overwrites the
            // earlier source file.
            string sworkFile = string.Format("{0}_{1}", webServiceClientNamespace, DateTime.Now.ToString("yyyyMMdd_HHmmss"));

            // Write down the generated C# code first
            FileStream filestream = new FileStream(dirinfoCode.FullName + "\\"
              + sworkFile + ".cs", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            // This encoding writes no byte order mark. The saved file is only a copy, because
            // compilation uses sourceCode directly.
            UTF8Encoding utf8encoding = new UTF8Encoding();
            byte[] codeBytes = utf8encoding.GetBytes(sourceCode);
            filestream.Write(codeBytes, 0, codeBytes.Length);
            filestream.Close();

            // Set compiler parameters
            CompilerParameters compilerparameters = new CompilerParameters();
            compilerparameters.ReferencedAssemblies.Add("System.dll");
            compilerparameters.ReferencedAssemblies.Add("System.Xml.dll");
            compilerparameters.ReferencedAssemblies.Add("System.Web.Services.dll");
            // The WSE assembly must sit in the application base directory, or the patched base
            // class cannot resolve.
            compilerparameters.ReferencedAssemblies.Add(AppDomain.CurrentDomain.BaseDirectory + "\\" + "Microsoft.Web.Services3.dll");
            // References this executable so the generated code can resolve
            // SoapPanda.SoapLoggerAttribute.
            compilerparameters.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);

            compilerparameters.GenerateExecutable = false;
            // The assembly is written to OutputAssembly together with its debug symbols, and it is
            // loaded from that path.
            compilerparameters.GenerateInMemory = false;
            compilerparameters.OutputAssembly = dirinfoBin.FullName + "\\" + sworkFile + ".dll";
            compilerparameters.IncludeDebugInformation = true;

            CompilerResults compilerresults =
                codeprovider.CompileAssemblyFromSource(compilerparameters, sourceCode);

            // Errors also contains warnings, so this message can appear even when the DLL was
            // built.
            if (compilerresults.Errors.Count > 0)
            {
                string strErrors = string.Format("Build failed: {0} errors\r\n", compilerresults.Errors.Count);
                foreach (CompilerError ce in compilerresults.Errors)
                {
                    strErrors += string.Format("{0}\r\n", ce.ToString());
                }
                MessageBox.Show(strErrors);
                // With errors no DLL was written, so there is no assembly to load.
                if (compilerresults.Errors.HasErrors)
                    return null;
            }

            return compilerresults.CompiledAssembly;
        }

        /// <summary>
        /// Get .NET assembly from a .wsdl using a WebReference
        /// </summary>
        /// <param name="webServiceClientNamespace"></param>
        /// <param name="wsdlSourceAddress"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="protocol"></param>
        /// <returns></returns>
        public static Assembly GetWebReferenceAssemblyFromWsdl(string webServiceClientNamespace, string wsdlSourceAddress, string username, string password, string protocol)
        {
            // Same pipeline as GetAssemblyFromWsdl, but it generates through a WebReference and a
            // full compile unit instead of a bare namespace.
            string sourceCode = string.Empty;

            // Load WSDL
            TextReader objWSDLStream = LoadWsdl(wsdlSourceAddress, username, password, protocol);

            if (objWSDLStream == null)
                return null;

            // Create ServiceDescription from WSDL
            ServiceDescription objServicedescription;
            try
            {
                // The reader closes the WSDL stream even when the document is not a WSDL.
                using (XmlTextReader objXmltextreader = new XmlTextReader(objWSDLStream))
                    objServicedescription = ServiceDescription.Read(objXmltextreader);
            }
            catch (Exception ex)
            {
                // A document that is not a WSDL is shown and gives no assembly, as in LoadWsdl.
                MessageBox.Show(ex.GetBaseException().Message);
                return null;
            }

            // Setup the discovery documents
            DiscoveryClientDocumentCollection DiscoveryClients = new DiscoveryClientDocumentCollection();
            // The key only labels the document in the collection. The service description itself
            // is what drives generation.
            DiscoveryClients.Add("my.wsdl", objServicedescription);

            // Create namespace for referenced service
            CodeNamespace codenamespace = new CodeNamespace(webServiceClientNamespace);

            // Setup the CodeCompileUnit
            CodeCompileUnit codecompileunit = new CodeCompileUnit();
            codecompileunit.Namespaces.Add(codenamespace);

            // Setup the WebReference
            WebReference codeWR = new WebReference(DiscoveryClients, codenamespace);
            // The protocol name is set on the reference here, not on an importer.
            codeWR.ProtocolName = protocol;

            // Setup the WebReferenceCollection
            WebReferenceCollection codeWRC = new WebReferenceCollection();
            codeWRC.Add(codeWR);

            // Create a C# provider
            CodeDomProvider codeprovider = CodeDomProvider.CreateProvider("CSharp");
            WebReferenceOptions codeoptions = new WebReferenceOptions();
            codeoptions.Style = ServiceDescriptionImportStyle.Client;
            codeoptions.CodeGenerationOptions = CodeGenerationOptions.GenerateProperties;

            // Now generate it; a namespace name that is not valid (a plan name with a space) is
            // shown and gives no assembly.
            try
            {
                ServiceDescriptionImporter.GenerateWebReferences(codeWRC, codeprovider, codecompileunit, codeoptions);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetBaseException().Message);
                return null;
            }

            // Create code from the compile unit
            StringWriter sw = new StringWriter(new System.Text.StringBuilder());
            // The whole compile unit is emitted, so the text is patched by the same string
            // searches as the other method.
            codeprovider.GenerateCodeFromCompileUnit(codecompileunit, sw, new CodeGeneratorOptions());

            // previous output
            sourceCode = sw.GetStringBuilder().ToString();
            sw.Close();

            // Modification
            sourceCode = sourceCode.Replace("System.Web.Services.Protocols.SoapHttpClientProtocol",
                "Microsoft.Web.Services3.WebServicesClientProtocol");

            int position = 0;
            string loggerAttribute = string.Format("[SoapPanda.SoapLoggerAttribute(Filename = \"{0}.txt\")]\r\n", webServiceClientNamespace);

            while ((position = sourceCode.IndexOf("[System.Web.Services.Protocols.SoapDocumentMethod", position)) != -1)
            {
                sourceCode = sourceCode.Insert(position, loggerAttribute);
                position += string.Format("[System.Web.Services.Protocols.SoapDocumentMethod").Length + loggerAttribute.Length;
            }

            position = 0;
            while ((position = sourceCode.IndexOf("public System.Xml.XmlNode Data", position)) != -1)
            {
                sourceCode = sourceCode.Insert(position, "[System.Xml.Serialization.XmlAnyElementAttribute()]\r\n");
                position += string.Format("[System.Xml.Serialization.XmlAnyElementAttribute()]\r\npublic System.Xml.XmlNode Data").Length;
            }

            // check for the folder structure
            DirectoryInfo dirinfo = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory + "\\" + webServiceClientNamespace);
            if (!dirinfo.Exists)
                dirinfo.Create();

            DirectoryInfo dirinfoBin = new DirectoryInfo(Path.Combine(dirinfo.FullName, "bin"));
            if (!dirinfoBin.Exists)
                dirinfoBin.Create();

            DirectoryInfo dirinfoCode = new DirectoryInfo(Path.Combine(dirinfo.FullName, "code"));
            if (!dirinfoCode.Exists)
                dirinfoCode.Create();


            string sworkFile = string.Format("{0}_{1}", webServiceClientNamespace, DateTime.Now.ToString("yyyyMMdd_HHmmss"));

            // Write down the generated C# code first
            FileStream filestream = new FileStream(dirinfoCode.FullName + "\\"
              + sworkFile + ".cs", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            UTF8Encoding utf8encoding = new UTF8Encoding();
            byte[] codeBytes = utf8encoding.GetBytes(sourceCode);
            filestream.Write(codeBytes, 0, codeBytes.Length);
            filestream.Close();

            // Set compiler parameters
            CompilerParameters compilerparameters = new CompilerParameters();
            compilerparameters.ReferencedAssemblies.Add("System.dll");
            compilerparameters.ReferencedAssemblies.Add("System.Xml.dll");
            compilerparameters.ReferencedAssemblies.Add("System.Web.Services.dll");
            compilerparameters.ReferencedAssemblies.Add(AppDomain.CurrentDomain.BaseDirectory + "\\" + "Microsoft.Web.Services3.dll");
            compilerparameters.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);

            compilerparameters.GenerateExecutable = false;
            compilerparameters.GenerateInMemory = false;
            compilerparameters.OutputAssembly = dirinfoBin.FullName + "\\" + sworkFile + ".dll";
            compilerparameters.IncludeDebugInformation = true;

            CompilerResults compilerresults =
                codeprovider.CompileAssemblyFromSource(compilerparameters, sourceCode);

            if (compilerresults.Errors.Count > 0)
            {
                string strErrors = string.Format("Build failed: {0} errors\r\n", compilerresults.Errors.Count);
                foreach (CompilerError ce in compilerresults.Errors)
                {
                    strErrors += string.Format("{0}\r\n", ce.ToString());
                }
                MessageBox.Show(strErrors);
                // With errors no DLL was written, so there is no assembly to load.
                if (compilerresults.Errors.HasErrors)
                    return null;
            }

            return compilerresults.CompiledAssembly;
        }


    }


}

// Stand-in sample service for trying the program, not part of the product: the SOAP 1.1 listener.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web.Services;
using System.Web.Services.Description;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SampleService
{
    class Program
    {
        const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        class Operation
        {
            public MethodInfo Method;
            public XmlSerializer Request;
            public XmlSerializer Response;
        }

        class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding { get { return new UTF8Encoding(false); } }
        }

        static Dictionary<string, Operation> operations = new Dictionary<string, Operation>();
        static string wsdl;
        static string expectedAuthorization;

        static int Main(string[] args)
        {
            int port;
            if ((args.Length != 1 && args.Length != 3) || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono SampleService.exe PORT [USER PASSWORD]");
                return 2;
            }
            if (args.Length == 3)
                expectedAuthorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(args[1] + ":" + args[2]));
            string prefix = "http://127.0.0.1:" + port + "/";
            wsdl = MakeWsdl(prefix + "Service.asmx");
            MakeOperations();

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("listening on " + prefix);
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                    Console.Out.Flush();
                    context.Response.Abort();
                }
            }
        }

        static string MakeWsdl(string url)
        {
            ServiceDescriptionReflector reflector = new ServiceDescriptionReflector();
            reflector.Reflect(typeof(Service), url);
            ServiceDescription description = reflector.ServiceDescriptions[0];
            // Only SOAP 1.1 is served: drop the SOAP 1.2 and HTTP GET/POST parts the reflector adds.
            string soapName = description.Services[0].Name + "Soap";
            foreach (Port port in description.Services[0].Ports.Cast<Port>().ToList())
                if (port.Binding.Name != soapName)
                    description.Services[0].Ports.Remove(port);
            foreach (Binding binding in description.Bindings.Cast<Binding>().ToList())
                if (binding.Name != soapName)
                    description.Bindings.Remove(binding);
            foreach (PortType portType in description.PortTypes.Cast<PortType>().ToList())
                if (portType.Name != soapName)
                    description.PortTypes.Remove(portType);
            foreach (Message message in description.Messages.Cast<Message>().ToList())
                if (!message.Name.EndsWith("SoapIn") && !message.Name.EndsWith("SoapOut"))
                    description.Messages.Remove(message);
            StringWriter text = new Utf8StringWriter();
            description.Write(text);
            return text.ToString();
        }

        // One serializer for the request wrapper element and one for the response wrapper element
        // of each [WebMethod], document/literal as ASP.NET would read and write them.
        static void MakeOperations()
        {
            XmlReflectionImporter importer = new XmlReflectionImporter(Service.Namespace);
            foreach (MethodInfo method in typeof(Service).GetMethods())
            {
                if (!method.IsDefined(typeof(WebMethodAttribute), false))
                    continue;
                List<XmlReflectionMember> inputs = new List<XmlReflectionMember>();
                List<XmlReflectionMember> outputs = new List<XmlReflectionMember>();
                outputs.Add(Member(method.Name + "Result", method.ReturnType));
                foreach (ParameterInfo parameter in method.GetParameters())
                {
                    if (parameter.IsOut)
                        outputs.Add(Member(parameter.Name, parameter.ParameterType.GetElementType()));
                    else
                        inputs.Add(Member(parameter.Name, parameter.ParameterType));
                }
                // One mapping per FromMappings call: mappings with the same member types share a key.
                Operation operation = new Operation();
                operation.Method = method;
                operation.Request = XmlSerializer.FromMappings(new XmlMapping[] {
                    importer.ImportMembersMapping(method.Name, Service.Namespace, inputs.ToArray(), true) })[0];
                operation.Response = XmlSerializer.FromMappings(new XmlMapping[] {
                    importer.ImportMembersMapping(method.Name + "Response", Service.Namespace, outputs.ToArray(), true) })[0];
                operations.Add(method.Name, operation);
            }
        }

        static XmlReflectionMember Member(string name, Type type)
        {
            XmlReflectionMember member = new XmlReflectionMember();
            member.MemberName = name;
            member.MemberType = type;
            return member;
        }

        /// <summary>
        /// The request path is never checked, so every URL under the prefix acts as the service,
        /// unlike ASP.NET, which serves an .asmx service only at its own path.
        /// </summary>
        static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            if (expectedAuthorization != null && request.Headers["Authorization"] != expectedAuthorization)
            {
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"SampleService\"");
                Send(context.Response, 401, "text/plain", "Unauthorized\n");
            }
            else if (request.HttpMethod == "GET" && string.Equals(request.Url.Query, "?wsdl", StringComparison.OrdinalIgnoreCase))
            {
                Send(context.Response, 200, "text/xml; charset=utf-8", wsdl);
            }
            else if (request.HttpMethod != "POST")
            {
                // Any other GET gets a 404 here, whereas an ASP.NET .asmx service answers a GET
                // without ?wsdl with its HTML help page.
                Send(context.Response, 404, "text/plain", "Not found; the WSDL is at ?wsdl\n");
            }
            else
            {
                string body;
                using (StreamReader reader = new StreamReader(request.InputStream, request.ContentEncoding))
                    body = reader.ReadToEnd();
                Console.WriteLine("--- request ---");
                Console.WriteLine(body);
                Console.Out.Flush();
                try
                {
                    Send(context.Response, 200, "text/xml; charset=utf-8", Call(request.Headers["SOAPAction"], body));
                }
                catch (TargetInvocationException e)
                {
                    // The faultstring is only the method's own message, whereas ASP.NET prefixes
                    // it with its "Server was unable to process request." text.
                    Send(context.Response, 500, "text/xml; charset=utf-8", Fault("soap:Server", e.InnerException.Message));
                }
                catch (Exception e)
                {
                    string message = e.InnerException != null ? e.Message + " " + e.InnerException.Message : e.Message;
                    Send(context.Response, 500, "text/xml; charset=utf-8", Fault("soap:Client", message));
                }
            }
        }

        static string Call(string soapAction, string body)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(body);
            XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
            names.AddNamespace("soap", SoapNamespace);
            // Only the first body element is read and soap:Header is never looked at, so headers
            // marked mustUnderstand="1", such as a wsse:Security header, are ignored, whereas
            // ASP.NET answers an unhandled one with a MustUnderstand fault.
            XmlElement call = document.SelectSingleNode("/soap:Envelope/soap:Body/*", names) as XmlElement;
            if (call == null)
                throw new ArgumentException("The request is not a SOAP 1.1 envelope with a body element.");

            // The SOAPAction header names the operation; without a known one, the body element does.
            string name = (soapAction ?? "").Trim('"');
            if (name.StartsWith(Service.Namespace))
                name = name.Substring(Service.Namespace.Length);
            Operation operation;
            // With its default SOAPAction routing, ASP.NET rejects an unrecognized SOAPAction
            // value, while here the lookup falls back to the body element's name.
            if (!operations.TryGetValue(name, out operation) && !operations.TryGetValue(call.LocalName, out operation))
                throw new ArgumentException("Unknown operation: " + call.LocalName);
            if (call.LocalName != operation.Method.Name || call.NamespaceURI != Service.Namespace)
                throw new ArgumentException("Expected the body element {" + Service.Namespace + "}" + operation.Method.Name + ".");

            object[] inputs = (object[])operation.Request.Deserialize(new XmlNodeReader(call));
            ParameterInfo[] parameters = operation.Method.GetParameters();
            object[] arguments = new object[parameters.Length];
            List<int> outIndexes = new List<int>();
            for (int i = 0, next = 0; i < parameters.Length; i++)
            {
                if (parameters[i].IsOut)
                    outIndexes.Add(i);
                else
                    arguments[i] = inputs[next++];
            }
            object result = operation.Method.Invoke(new Service(), arguments);
            List<object> outputs = new List<object>();
            outputs.Add(result);
            foreach (int i in outIndexes)
                outputs.Add(arguments[i]);
            return Envelope(writer => operation.Response.Serialize(writer, outputs.ToArray()));
        }

        static string Fault(string code, string message)
        {
            return Envelope(writer =>
            {
                writer.WriteStartElement("soap", "Fault", SoapNamespace);
                writer.WriteElementString("faultcode", "", code);
                writer.WriteElementString("faultstring", "", message);
                writer.WriteElementString("detail", "", ""); // without it, .NET/Mono clients throw SoapHeaderException
                writer.WriteEndElement();
            });
        }

        static string Envelope(Action<XmlWriter> writeBody)
        {
            StringWriter text = new Utf8StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteAttributeString("xmlns", "xsi", null, XmlSchema.InstanceNamespace);
                writer.WriteAttributeString("xmlns", "xsd", null, XmlSchema.Namespace);
                writer.WriteStartElement("soap", "Body", SoapNamespace);
                writeBody(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        static void Send(HttpListenerResponse response, int status, string contentType, string text)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}

/*
 * Holds one web-service test: the target type and method names, ordered argument values, the
 * expression the response must satisfy, and the resulting status and error. Run resolves the type
 * in the active main form's SOAP assembly and invokes each public method with the matching name,
 * passing the TestData values as arguments. It then serializes the return value to XML, stores it
 * as ActualResponse, and judges it with Expression. Every failure path sets Status to Failed and
 * records ErrorMessage instead of throwing.
 */
namespace SoapPanda
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Web.Services.Protocols;
    using System.Xml.XPath;
    using System.Xml.Serialization;

    /// <summary>
    /// Represents an individual test case
    /// </summary>

    public class TestCase
    {
        private string name;
        private string assemblyPath;
        private string assemblyName;
        private string typeName;
        private string methodName;
        private TestCaseStatus status;
        /// <summary>
        /// Values are passed to the method by position in the dictionary's enumeration order; the
        /// keys are not matched to parameter names.
        /// </summary>
        private SerializableDictionary<string, object> testData;
        private TestExpression expression;
        private object actualResponse;
        /// <summary>
        /// Stays null after the full constructor until Clear or Run sets it to an empty string.
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// Unique name of this TestCase
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Path of the Assembly
        /// </summary>
        public string AssemblyPath
        {
            get
            {
                return this.assemblyPath;
            }
            set
            {
                this.assemblyPath = value;
            }
        }

        /// <summary>
        /// Name of the Assembly
        /// </summary>
        public string AssemblyName
        {
            get
            {
                return this.assemblyName;
            }
            set
            {
                this.assemblyName = value;
            }
        }

        /// <summary>
        /// type name of Test Target, ex: HelloWorld
        /// </summary>
        public string TypeName
        {
            get
            {
                return this.typeName;
            }
            set
            {
                this.typeName = value;
            }
        }

        /// <summary>
        /// method name of Test Target
        /// </summary>
        public string MethodName
        {
            get
            {
                return this.methodName;
            }
            set
            {
                this.methodName = value;
            }
        }

        /// <summary>
        /// Current status this TestCase in
        /// </summary>
        public TestCaseStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        /// <summary>
        /// The paramerters for running a test case
        /// </summary>
        public SerializableDictionary<string, object> TestData
        {
            get
            {
                return this.testData;
            }
            set
            {
                this.testData = value;
            }
        }

        /// <summary>
        /// Expression to test against result
        /// </summary>
        public TestExpression Expression
        {
            get
            {
                return this.expression;
            }
            set
            {
                this.expression = value;
            }
        }


        /// <summary>
        /// ActualResponse to compare with the expression
        /// </summary>
        public object ActualResponse
        {
            get
            {
                return this.actualResponse;
            }
            set
            {
                this.actualResponse = value;
            }
        }

        /// <summary>
        /// Occurred error message if failed.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }
            set
            {
                this.errorMessage = value;
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public TestCase()
        {
            // Clear sets ErrorMessage to an empty string and Status to ReadyToRun before the
            // default name is applied.
            Clear();
            name = "TestCase";
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">name of TestCase</param>
        /// <param name="assPath">Assembly path</param>
        /// <param name="assName">name of Assembly</param>
        /// <param name="typeName">name of class</param>
        /// <param name="methodName">name of webmethods</param>
        /// <param name="testData"> paramerters</param>
        /// <param name="expression">test conditions</param>
        /// <param name="actualResponse">actually response from webservice</param>
        public TestCase(string name,
                        string assPath,
                        string assName,
                        string typeName,
                        string methodName,
                        SerializableDictionary<string, object> testData,
                        TestExpression expression,
                        object actualResponse)
        {
            // Status starts as ReadyToRun, but ErrorMessage is left null because Clear is not
            // called here.
            this.assemblyPath = assPath;
            this.assemblyName = assName;
            this.typeName = typeName;
            this.methodName = methodName;
            this.Name = name;
            this.testData = testData;
            this.expression = expression;
            this.actualResponse = actualResponse;
            this.status = TestCaseStatus.ReadyToRun;
        }

        /// <summary>
        /// Clear
        /// </summary>
        public void Clear()
        {
            // Only the outcome is reset; the target, data, expression and last response are kept.
            errorMessage = string.Empty;
            status = TestCaseStatus.ReadyToRun;
        }

        /// <summary>
        /// Save
        /// </summary>
        public void Save()
        {
        }
        
        
        /// <summary>
        /// Runs the test case.
        /// </summary>
        /// <returns>True if passed, false otherwise.</returns>
        public bool Run(out object ret)
        {
            // Stays false if no method name matches. In that case Status also keeps its previous
            // value, since nothing below sets it.
            bool passed = false;
            ret = null;
            // Results from an earlier run are cleared, so a failure never shows a stale response.
            actualResponse = string.Empty;
            errorMessage = string.Empty;

            MainForm activeForm = MainForm.GetActiveMainForm();

            object objInstance;
            try
            {
                // A configured namespace gives an exact, case-sensitive full name, for example
                // "Svc" plus "HelloWorld" makes "Svc.HelloWorld". Without one, the bare name is
                // looked up ignoring case.
                if (!string.IsNullOrEmpty(activeForm.SoapClientNamespace))
                {
                    objInstance = activeForm.SoapAssembly.CreateInstance(activeForm.SoapClientNamespace + "." + typeName);
                }
                else
                {
                    objInstance = activeForm.SoapAssembly.CreateInstance(typeName, true);
                }

                // Fallback: the first type in the assembly whose short name equals typeName,
                // whatever its namespace, is instantiated by full name.
                if (objInstance == null)
                {
                    Type[] t = activeForm.SoapAssembly.GetTypes();
                    foreach (Type item in t)
                    {
                        if (item.Name.CompareTo(typeName) == 0)
                        {
                            objInstance = activeForm.SoapAssembly.CreateInstance(item.FullName);
                            break;
                        }
                    }

                    if (objInstance == null)
                    {
                        errorMessage = string.Format("Type '{0}' not found", typeName);
                        this.status = TestCaseStatus.Failed;
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                this.status = TestCaseStatus.Failed;
                return false;
            }

            // The loop does not stop at the first match. Each public overload with this name is
            // invoked in turn; a later match overwrites ret, Status and the result, and any
            // failure returns at once.
            System.Reflection.MethodInfo[] methodInfo = objInstance.GetType().GetMethods();
            foreach (System.Reflection.MethodInfo mi in methodInfo)
            {
                if (mi.Name.CompareTo(methodName) == 0)
                {
                    ParameterInfo[] p = mi.GetParameters();
                    // TestData must be non-null here, because this line sits outside the try. A
                    // wrong count or wrong types of values makes Invoke throw, which the catch
                    // below records.
                    object[] obj = testData.Values.ToArray();
                    try
                    {
                        if (objInstance is SoapHttpClientProtocol)
                        {
                            // Credentials are applied to SOAP client proxies before every call.
                            activeForm.SetCredentials((SoapHttpClientProtocol)objInstance);
                        }
                        //try ...catch: if one case encounters Exception, others can run normally.
                        ret = mi.Invoke(objInstance, obj);

                    }
                    catch (Exception exception)
                    {
                        // Exceptions thrown by the invoked method arrive wrapped by reflection, so
                        // the inner message is the service's own error.
                        if (exception.InnerException != null)
                        {
                            errorMessage = exception.InnerException.Message;
                        }
                        else
                        {
                            errorMessage = exception.Message;
                        }
                        this.status = TestCaseStatus.Failed;
                        return false;
                    }

                    // A null result, which includes any void method, counts as a failure, because
                    // there is nothing to test.
                    if (ret == null)
                    {
                        this.status = TestCaseStatus.Failed;
                        errorMessage = "Fail to get any response";
                        return false;
                    }
                    
                    // Serializes using the runtime type of the response; the 2048-byte stream
                    // grows as needed. The UTF-8 text is passed through CleanDefaultNamespaces
                    // before being stored.
                    XmlSerializer xmlSerializer = new XmlSerializer(ret.GetType());
                    MemoryStream ms = new MemoryStream(2048);
                    xmlSerializer.Serialize(ms, ret);
                    UTF8Encoding encode = new UTF8Encoding();
                    actualResponse = TestExpression.CleanDefaultNamespaces(encode.GetString(ms.ToArray()));

                    // The assignment keeps the expression's verdict in passed, which Run returns.
                    // Expression must be non-null here.
                    if ((passed = expression.Test(actualResponse.ToString())))
                    {
                        this.status = TestCaseStatus.Passed;
                    }
                    else
                    {
                        this.status = TestCaseStatus.Failed;
                    }
                }
            }       

            return passed;
        }

        /// <summary>
        /// testType-methodName-name
        /// </summary>
        public override string ToString()
        {
            // Example: type "HelloWorld", method "Add" and the default name give
            // "HelloWorld-Add-TestCase".
            return typeName + "-" + methodName + "-" + name;
        }
    }
}

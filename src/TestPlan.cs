/*
 * A plain data holder for one test plan's settings (service addresses, credentials, the generated
 * assembly's name and path, and a flag) and for its test cases keyed by string. Each field is read
 * and written only through the property of the same name, and nothing here checks or derives a
 * value, so any of them can be null or empty.
 */
namespace SoapPanda
{
    /// <summary>
    /// A test plan: the service it tests, the proxy assembly generated for it and its test cases.
    /// Saved and opened with XmlSerializer as an .spxml file.
    /// </summary>
    public class TestPlan
    {
        private string name;
        private string wsdlSourceAddress;
        private string targetUrl;
        private string username;
        private string password;
        private string assemblyName;
        private string assemblyPath;
        private bool isWebMethodOnly;
        /// <summary>
        /// Starts as an empty dictionary, so a plan made by either constructor can take test cases
        /// at once; the setter can replace it, even with null, and later reads then see that value.
        /// </summary>
        private SerializableDictionary<string, TestCase> testCases = new SerializableDictionary<string, TestCase>();

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string WsdlSourceAddress
        {
            get { return wsdlSourceAddress; }
            set { wsdlSourceAddress = value; }
        }

        public string TargetUrl
        {
            get { return targetUrl; }
            set { targetUrl = value; }
        }

        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string AssemblyName
        {
            get { return assemblyName; }
            set { assemblyName = value; }
        }

        public string AssemblyPath
        {
            get { return assemblyPath; }
            set { assemblyPath = value; }
        }

        public bool IsWebMethodOnly
        {
            get { return isWebMethodOnly; }
            set { isWebMethodOnly = value; }
        }

        public SerializableDictionary<string, TestCase> TestCases
        {
            get { return testCases; }
            set { testCases = value; }
        }

        /// <summary>
        /// Used by XmlSerializer when a plan is opened.
        /// </summary>
        public TestPlan()
        {
        }

        /// <summary>
        /// Copies each argument into its field as given, with no checks; TestCases keeps the empty
        /// dictionary from its field initializer, so a new plan starts with no test cases.
        /// </summary>
        public TestPlan(string name, string wsdlSourceAddress, string targetUrl, string username, string password,
            string assemblyName, string assemblyPath, bool isWebMethodOnly)
        {
            this.name = name;
            this.wsdlSourceAddress = wsdlSourceAddress;
            this.targetUrl = targetUrl;
            this.username = username;
            this.password = password;
            this.assemblyName = assemblyName;
            this.assemblyPath = assemblyPath;
            this.isWebMethodOnly = isWebMethodOnly;
        }
    }
}

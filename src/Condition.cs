using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace SoapPanda
{
    /// <summary>
    /// One condition on a reply: the value its XPath selects is compared with the expected value
    /// by the arithmetic operator, as the value type says.
    /// </summary>
    public class Condition
    {
        private string xPath = string.Empty;
        private ArithmeticOperator conditionOperator = new ArithmeticOperator();
        private ValueType conditionValueType = ValueType.String;
        private string expectedValue = string.Empty;
        private string actualValue = string.Empty;
        private bool status;

        public string XPath
        {
            get { return xPath; }
            set { xPath = value; }
        }

        public ArithmeticOperator ConditionOperator
        {
            get { return conditionOperator; }
            set { conditionOperator = value; }
        }

        public ValueType ConditionValueType
        {
            get { return conditionValueType; }
            set { conditionValueType = value; }
        }

        public string ExpectedValue
        {
            get { return expectedValue; }
            set { expectedValue = value; }
        }

        public string ActualValue
        {
            get { return actualValue; }
            set { actualValue = value; }
        }

        public bool Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Evaluates the XPath on the reply XML and compares what it selects with the expected
        /// value. Several nodes give "[value1,value2]"; the Xml value type takes the selected XML.
        /// An XPath or reply that cannot be read fails the condition, with the error as its
        /// actual value.
        /// </summary>
        public bool Test(string input)
        {
            try
            {
                XPathNavigator navigator = new XPathDocument(new StringReader(input)).CreateNavigator();
                XmlNamespaceManager namespaces = new XmlNamespaceManager(navigator.NameTable);
                foreach (KeyValuePair<string, string> ns in Util.GetAllNamespaces(input))
                {
                    namespaces.AddNamespace(ns.Key, ns.Value);
                }
                object result = navigator.Evaluate(XPathExpression.Compile(xPath, namespaces));
                XPathNodeIterator nodes = result as XPathNodeIterator;
                if (nodes == null)
                {
                    actualValue = result.ToString();
                }
                else
                {
                    List<string> values = new List<string>();
                    while (nodes.MoveNext())
                    {
                        values.Add(conditionValueType == ValueType.Xml ? nodes.Current.OuterXml : nodes.Current.Value);
                    }
                    if (values.Count == 1 || conditionValueType == ValueType.Xml)
                    {
                        actualValue = string.Join(string.Empty, values.ToArray());
                    }
                    else
                    {
                        actualValue = values.Count == 0 ? string.Empty : "[" + string.Join(",", values.ToArray()) + "]";
                    }
                }
                status = conditionOperator.Test(actualValue, expectedValue, conditionValueType);
            }
            catch (XPathException e)
            {
                actualValue = e.Message;
                status = false;
            }
            catch (XmlException e)
            {
                actualValue = e.Message;
                status = false;
            }
            return status;
        }
    }
}

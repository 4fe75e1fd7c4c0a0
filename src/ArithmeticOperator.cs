/*
 * Decides whether a test passes by comparing an actual value with an expected one, both given as
 * strings, under the comparison operator stored in the instance. Test parses both strings as the
 * chosen ValueType and applies the operator. A parse failure, or an operator that type has no case
 * for, yields false. XML values are compared for Equals only: each is loaded into its own document
 * fragment, and CompareXmlNode walks both trees together, recursing over element children.
 */
namespace SoapPanda
{
    using System;
    using System.Xml;

    /// <summary>
    /// ArithmeticOperator class stores operators used for comparing actual value with target value 
    /// and decides if test passsed or failed
    /// </summary>
    public class ArithmeticOperator
    {
        /// <summary>
        /// Read on every Test call, so a change made through OperatorType applies to the next
        /// comparison.
        /// </summary>
        private ARITHMATIC_OPERATOR_TYPE operatorType;

        public ARITHMATIC_OPERATOR_TYPE OperatorType
        {
            get
            {
                return this.operatorType;
            }
            set
            {
                this.operatorType = value;
            }
        }

        public ArithmeticOperator(ARITHMATIC_OPERATOR_TYPE operatorType)
        {
            this.operatorType = operatorType;
        }

        /// <summary>
        /// Defaults to Equals, the only operator that every ValueType branch of Test handles.
        /// </summary>
        public ArithmeticOperator()
        {
            this.operatorType = ARITHMATIC_OPERATOR_TYPE.Equals;
        }

        /// <summary>
        /// Compare input and value based on operator type
        /// and type of input and value
        /// </summary>
        /// <param name="input">actual value of test</param>
        /// <param name="value">expected value of test</param>
        /// <param name="valueType">what type does input and value have at this point</param>
        /// <returns>whether actual value passes expected value test</returns>
        public bool Test(string input, string value, ValueType valueType)
        {
            decimal decInput, decValue;
            double dubInput, dubValue;
            int intInput, intValue;
            // Each branch breaks to the final return false when parsing fails or the operator has
            // no case there, e.g. Conatains with Int.
            switch (valueType)
            {
                case ValueType.Decimal:
                    {
                        // Both strings must parse under the current culture's number rules;
                        // decimal CompareTo ignores trailing zeros, so "1.0" Equals "1.00".
                        if (decimal.TryParse(input, out decInput) && decimal.TryParse(value, out decValue))
                        {
                            if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.Equals)
                            {
                                return decInput.CompareTo(decValue) == 0 ? true : false;
                            }
                            else if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.GreaterThanEqualTo)
                            {
                                // Input is the actual value, so GreaterThanEqualTo passes when
                                // actual >= expected: input "5", value "3" gives CompareTo 1 and
                                // true.
                                return decInput.CompareTo(decValue) >= 0 ? true : false;
                            }
                            else if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.LessThanEqualTo)
                            {
                                return decInput.CompareTo(decValue) <= 0 ? true : false;
                            }
                        }
                        break;
                    }

                case ValueType.Double:
                    {
                        if (double.TryParse(input, out dubInput) && double.TryParse(value, out dubValue))
                        {
                            if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.Equals)
                            {
                                // Exact comparison with no tolerance: "0.30000000000000004" does
                                // not equal "0.3".
                                return dubInput.CompareTo(dubValue) == 0 ? true : false;
                            }
                            else if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.GreaterThanEqualTo)
                            {
                                return dubInput.CompareTo(dubValue) >= 0 ? true : false;
                            }
                            else if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.LessThanEqualTo)
                            {
                                return dubInput.CompareTo(dubValue) <= 0 ? true : false;
                            }
                        }
                        break;
                    }

                case ValueType.Int:
                    {
                        // int.TryParse rejects fractions and values outside the Int32 range, such
                        // as "2.5" or "3000000000", so such tests fail.
                        if (int.TryParse(input, out intInput) && int.TryParse(value, out intValue))
                        {
                            if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.Equals)
                            {
                                return intInput.CompareTo(intValue) == 0 ? true : false;
                            }
                            else if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.GreaterThanEqualTo)
                            {
                                return intInput.CompareTo(intValue) >= 0 ? true : false;
                            }
                            else if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.LessThanEqualTo)
                            {
                                return intInput.CompareTo(intValue) <= 0 ? true : false;
                            }
                        }

                        break;
                    }

                case ValueType.String:
                    {
                        // No parsing here; the strings are compared as they are, so a null input
                        // throws instead of returning false.
                        if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.Equals)
                        {
                            // string.CompareTo follows the current culture's ordering; "abc"
                            // against "abd" gives a negative result, which passes LessThanEqualTo.
                            return input.CompareTo(value) == 0 ? true : false;
                        }
                        else if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.GreaterThanEqualTo)
                        {
                            return input.CompareTo(value) >= 0 ? true : false;
                        }
                        else if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.LessThanEqualTo)
                        {
                            return input.CompareTo(value) <= 0 ? true : false;
                        }
                        else if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.Conatains)
                        {
                            // Contains is offered only for strings and is case-sensitive: "Hello
                            // World" contains "World" but not "world".
                            return input.Contains(value);
                        }
                        break;
                    }

                case ValueType.Xml:
                    {
                        if (this.operatorType == ARITHMATIC_OPERATOR_TYPE.Equals)
                        {
                            // Each side gets its own document and fragment, and a null XmlResolver
                            // keeps external resources from being resolved while parsing.
                            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                            System.Xml.XmlDocumentFragment xmlDocFragment = xmlDoc.CreateDocumentFragment();
                            System.Xml.XmlDocument valDoc = new System.Xml.XmlDocument();
                            System.Xml.XmlDocumentFragment valDocFragment = valDoc.CreateDocumentFragment();
                            xmlDoc.XmlResolver = null;
                            valDoc.XmlResolver = null;
                            // Surrounding whitespace is trimmed first; text that is not
                            // well-formed XML makes the InnerXml setter throw XmlException, which
                            // is not caught here.
                            xmlDocFragment.InnerXml = input.Trim();
                            valDocFragment.InnerXml = value.Trim();
                            // Navigators start on the fragments themselves, so the first level
                            // compared is the two fragments, whose children are the top-level
                            // elements.
                            System.Xml.XPath.XPathNavigator navi1 = xmlDocFragment.CreateNavigator();
                            System.Xml.XPath.XPathNavigator navi2 = valDocFragment.CreateNavigator();
                            return CompareXmlNode(navi1, navi2);
                        }

                        break;
                    }
            };

            return false;
        }

        /// <summary>
        /// check if two navigator reaches an identical node
        /// </summary>
        /// <param name="xmlVal1">xml navigator 1</param>
        /// <param name="xmlVal2">xml navigator 2</param>
        /// <returns></returns>
        public bool CompareXmlNode(System.Xml.XPath.XPathNavigator xmlVal1, System.Xml.XPath.XPathNavigator xmlVal2)
        {
            // Compares child presence, node type and LocalName. Namespaces and attributes are not
            // compared, and element children are compared pairwise in order, as many on each side.
            if (xmlVal1.HasChildren != xmlVal2.HasChildren)
            {
                return false;
            }

            if (xmlVal1.NodeType != xmlVal2.NodeType)
            {
                return false;
            }

            if (xmlVal1.LocalName != xmlVal2.LocalName)
            {
                return false;
            }

            // Only element children are walked pairwise; text, comments and whitespace are left to
            // the checks after the loop.
            System.Xml.XPath.XPathNodeIterator iter1 = xmlVal1.SelectChildren(System.Xml.XPath.XPathNodeType.Element);
            System.Xml.XPath.XPathNodeIterator iter2 = xmlVal2.SelectChildren(System.Xml.XPath.XPathNodeType.Element);

            bool bIter1 = iter1.MoveNext();
            bool bIter2 = iter2.MoveNext();
            while (bIter1 && bIter2)
            {
                if (CompareXmlNode(iter1.Current, iter2.Current) == false)
                {
                    return false;
                }

                bIter1 = iter1.MoveNext();
                bIter2 = iter2.MoveNext();
            }

            // One side has more element children than the other.
            if (bIter1 != bIter2)
            {
                return false;
            }

            if (iter1.Current.NodeType == System.Xml.XPath.XPathNodeType.Whitespace && iter2.Current.NodeType == System.Xml.XPath.XPathNodeType.Whitespace)
            {
                return true;
            }

            if (iter1.Count != 0 && iter1.Count == iter1.CurrentPosition && iter2.Count != 0 && iter2.Count == iter2.CurrentPosition)
            {
                return true;
            }

            // Otherwise the result rests on the iterators' current nodes having the same node type
            // and equal Value under string.CompareTo; an element's Value is the joined text of all
            // its descendants.
            if (iter1.Current.NodeType == iter2.Current.NodeType)
            {
                if (iter1.Current.Value.CompareTo(iter2.Current.Value) == 0)
                {
                    return true;
                }
            }

            return false;
        }
    }
}

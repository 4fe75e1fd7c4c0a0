using System;
using System.Linq;

namespace SoapPanda
{
    public enum ARITHMATIC_OPERATOR_TYPE
    {
        /// <summary>
        /// Members take implicit values 0 to 3 in declaration order; inserting one shifts the rest.
        /// </summary>
        Equals, 
        Conatains,// Note: if a node value is string, equals will return true or false; 
        //If the value is an array (i.e. starting with [ and end with ]) use contains - returns true - if the array returns
        LessThanEqualTo,
        GreaterThanEqualTo
    }

    public enum LOGICAL_OPERATOR_TYPE
    { 
        And,
        Or
    }

    /// <summary>
    /// The logical operator class.  It defines a method for combining two conditions
    /// according to its own type.
    /// </summary>
    public class LogicalOperator
    {
        private LOGICAL_OPERATOR_TYPE logicType;
        public LOGICAL_OPERATOR_TYPE LogicType
        {
            get { return logicType; }
            set {logicType = value;}
        }

        public LogicalOperator(LOGICAL_OPERATOR_TYPE logicType)
        {
            this.logicType = logicType;
        }

        // Default operator used in computation of result from multiple conditions.
        public LogicalOperator()
        {
            // GroupCondition needs an operator as soon as it holds two conditions; this makes And
            // the default.
            logicType = LOGICAL_OPERATOR_TYPE.And;
        }

        /// <summary>
        ///  Comparison of logical condition over the conditions
        /// </summary>
        /// <param name="cond1"></param>
        /// <param name="cond2"></param>
        /// <returns></returns>
        public bool Test(bool cond1, bool cond2)
        {
            // And and Or return the same values as && and ||, but both inputs are already
            // evaluated, so nothing is skipped.
            switch (logicType)
            {
                // Check for logical And operator
                case LOGICAL_OPERATOR_TYPE.And:
                    // The expression one should be True in order to return value for expression two
                    if (cond1)
                    {
                        return cond2;
                    }
                    else
                    {
                        return false;
                    }

                // Check for logical Or operator
                case LOGICAL_OPERATOR_TYPE.Or:
                    // If the expression one is false return result of expression two
                    if (!cond1)
                    {
                        return cond2;
                    }
                    else
                    {
                        return true;
                    }

                // Reached only by an enum value cast from outside And and Or.
                default:
                    // Return false if the logical operator is undefined
                    return false;
            }
        }
    }
}

using System;
using System.Collections.Generic;

namespace SoapPanda
{
    /// <summary>
    /// Contains a list of conditions and applies a group operator to each conditional statement.  The group operator can
    /// be defined as a OR or AND
    /// </summary>
    public class GroupCondition
    {
        //This is the operator (AND,OR) in the group (between conditions)
        private LogicalOperator groupOperator;
        public LogicalOperator GroupOperator
        {
            get { return groupOperator; }
            set { groupOperator = value; }
        }

        private List<Condition> conditions = new List<Condition>();
        public List<Condition> Conditions
        {
            get { return conditions; }
            set { conditions = value; }
        }
			
        /// <summary>
        /// Method for testing all conditions on arithmetic operator and logical group operator
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool status = true;
        /// <summary>
        /// An empty list yields true. Results fold from the left, so three conditions give (c1 op
        /// c2) op c3, and every condition is tested even after the result is settled.
        /// </summary>
        public bool Test(string input)
        {
            status = true;

            Condition prevCondition = null;
            Condition condition = null;

            for (int i = 0; i < conditions.Count; i++)
            {
                condition = conditions[i];
                bool conditionStatus = condition.Test(input);

                //the first condition starts the result, each later one is combined with the result so far
                if (prevCondition != null)
                {
                    // Checked only from the second condition on, so a group of one condition needs
                    // no operator.
                    if (groupOperator == null)
                        throw new Exception("No logical operator defined for the group condition evaluation");

                    //apply the logical operation on the result so far and this condition
                    status = groupOperator.Test(status, conditionStatus);
                }
                else
                    status = conditionStatus;
				
                prevCondition = condition;
            }

            return status;
        }
    }
}

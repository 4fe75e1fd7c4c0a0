using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoapPanda
{
    /// <summary>
    /// Contains a list of GroupConditions and functions for removing namespaces and tests the entire expression
    /// </summary>
    public class TestExpression
    {
        public TestExpression()
        { 
        
        }

        private List<GroupCondition> groupConditions = new List<GroupCondition>();

        public List<GroupCondition> GroupConditions
        {
            get { return groupConditions; }
            set { groupConditions = value; }
        }

        /// <summary>
        /// Method for testing all conditions in expression
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public bool Test(string input)
        {
            // A null or empty list passes. Null groups are skipped and the rest are joined by AND,
            // stopping at the first false.
            if (groupConditions == null)
                return true;

            foreach (GroupCondition groupCondition in groupConditions)
            {
                //group conditions can be null
                //which means there is no group defined
                if(groupCondition != null)
                    if (!groupCondition.Test(input))//if a single group condition evaluates to false
                        return false;//then the expression evaluates to false (no need to go over all remaining conditions)
            }

            return true;
        }

        public static string CleanNamespaces(string input)
        {
            int Position = 0;

            // Every xmlns attribute, prefixed or not, is removed from its name through its closing
            // quote, and the space before it stays. A removal leaves Position in place, so an
            // adjacent declaration is found next.
            while ((Position = input.IndexOf("xmlns", Position)) != -1)
            {
                // When no closing quote lies past Position, skipping 5 characters moves on from
                // this match.
                int EndPosition = -1;
                int EndPositionBracket = input.IndexOf(">", Position);

                // E.g. <a xmlns:p="u"/> has no quote-space before >, so the second quote is used:
                // Position 3, EndPosition 13, 11 characters removed, giving <a />.
                EndPosition = input.IndexOf("\" ", Position);
                //otherwise the quote that closes the value, which "/>" may follow
                if (EndPosition == -1 || EndPosition > EndPositionBracket)
                    EndPosition = input.IndexOf("\"", input.IndexOf("\"", Position) + 1);

                //caused index out of range exception on broken nodes
                if (EndPosition > Position)                
                    input = input.Remove(Position, EndPosition - Position + 1);
                else
                    Position += 5;
            }
            return input;
        }

        public static string CleanDefaultNamespaces(string input)
        {
            int Position = 0;

            // Only xmlns not followed by a colon is removed, e.g. xmlns="u" goes and xmlns:p="u"
            // stays.
            while ((Position = input.IndexOf("xmlns", Position)) != -1)
            {
                //only remove the default namespaces (i.e. keep the prefixed ones)
                if (input[Position + 5] != ':')
                {
                    int EndPosition = -1;
                    int EndPositionBracket = input.IndexOf(">", Position);

                    //just in case (don't want end position to be greater than end position bracket)
                    EndPosition = input.IndexOf("\" ", Position);
                    if (EndPosition == -1 || EndPosition > EndPositionBracket)
                        EndPosition = input.IndexOf("\"", input.IndexOf("\"", Position) + 1);

                    if (EndPosition > Position)
                        input = input.Remove(Position, EndPosition - Position + 1);
                    else
                        Position += 5;
                }
                else
                    Position += 5;
            }
            return input;
        }

        public static string CleanEmptyNamespaces(string input)
        {
            int Position = 0;
            // Only the exact text xmlns="" is removed and the space before it stays, so <a
            // xmlns=""> becomes <a >.
            string emptyNamespace = "xmlns=\"\"";
            //removes all namespaces that start with empty namespace  
            while ((Position = input.IndexOf(emptyNamespace, Position)) != -1)
                input = input.Remove(Position, (emptyNamespace).Length);

            return input;
        }
    }
}

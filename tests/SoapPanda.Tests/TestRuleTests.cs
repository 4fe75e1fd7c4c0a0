/*
 * Checks how a test case's verdict is reached, from the bottom up: an ArithmeticOperator compares
 * an actual text with an expected text as the chosen ValueType; a Condition selects its actual
 * text from a reply by XPath and compares it; a GroupCondition joins its conditions with And or
 * Or; a TestExpression needs all of its groups. NewCondition and NewGroup build the inputs, and
 * the two replies serve as fixed XML to select from. Namespace cleaning is checked on its own.
 */
using Xunit;

namespace SoapPanda.Tests {
	/// <summary>
	/// The rules that decide whether a test case passes, on replies shaped as TestCase.Run gives
	/// them to the expression (serialized, default namespace removed).
	/// </summary>
	public class TestRuleTests {
		/// <summary>
		/// A reply with ItemCount 2, TotalQuantity 5 and Names "pen,ink", declaring only the xsi
		/// and xsd prefixes and no default namespace.
		/// </summary>
		private const string Summary = "<?xml version=\"1.0\" encoding=\"utf-8\"?><OrderSummary xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">"
			+ "<Customer>Ann</Customer><ItemCount>2</ItemCount><TotalQuantity>5</TotalQuantity><Names>pen,ink</Names></OrderSummary>";
		/// <summary>
		/// A reply holding the two ints 7 and 8, so an XPath over it can select several nodes.
		/// </summary>
		private const string Range = "<?xml version=\"1.0\" encoding=\"utf-8\"?><ArrayOfInt xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">"
			+ "<int>7</int><int>8</int></ArrayOfInt>";

		private static Condition NewCondition(string xPath, ValueType valueType, ARITHMATIC_OPERATOR_TYPE operatorType, string expected) {
			Condition condition = new Condition();
			condition.XPath = xPath;
			condition.ConditionValueType = valueType;
			condition.ConditionOperator = new ArithmeticOperator(operatorType);
			condition.ExpectedValue = expected;
			return condition;
		}

		/// <summary>
		/// Each status becomes a condition on ItemCount, which is 2 in Summary: true expects "2"
		/// and passes, false expects "3" and fails.
		/// </summary>
		private static GroupCondition NewGroup(LOGICAL_OPERATOR_TYPE operatorType, params bool[] statuses) {
			GroupCondition group = new GroupCondition();
			group.GroupOperator = new LogicalOperator(operatorType);
			foreach (bool status in statuses) {
				group.Conditions.Add(NewCondition("/OrderSummary/ItemCount", ValueType.Int, ARITHMATIC_OPERATOR_TYPE.Equals, status ? "2" : "3"));
			}
			return group;
		}

		/// <summary>
		/// The rows show the parsing at work: "2.50" equals "2.5" as Decimal, and "1e3" equals
		/// "1000" as Double. Text that is no number, such as "five" as Int, fails instead of
		/// throwing. Contains fails for Int, since "15" does not contain "5" as a number. Xml
		/// equality ignores outer whitespace but not a changed or an extra element. Actual comes
		/// first, so LessThanEqualTo with 6 and 5 asks whether 6 is at most 5.
		/// </summary>
		[Theory]
		[InlineData(ValueType.Int, ARITHMATIC_OPERATOR_TYPE.Equals, "5", "5", true)]
		[InlineData(ValueType.Int, ARITHMATIC_OPERATOR_TYPE.GreaterThanEqualTo, "5", "5", true)]
		[InlineData(ValueType.Int, ARITHMATIC_OPERATOR_TYPE.LessThanEqualTo, "6", "5", false)]
		[InlineData(ValueType.Int, ARITHMATIC_OPERATOR_TYPE.Equals, "five", "5", false)]
		[InlineData(ValueType.Int, ARITHMATIC_OPERATOR_TYPE.Conatains, "15", "5", false)]
		[InlineData(ValueType.Decimal, ARITHMATIC_OPERATOR_TYPE.Equals, "2.50", "2.5", true)]
		[InlineData(ValueType.Decimal, ARITHMATIC_OPERATOR_TYPE.GreaterThanEqualTo, "2.4", "2.5", false)]
		[InlineData(ValueType.Decimal, ARITHMATIC_OPERATOR_TYPE.LessThanEqualTo, "2.5", "2.5", true)]
		[InlineData(ValueType.Double, ARITHMATIC_OPERATOR_TYPE.Equals, "1e3", "1000", true)]
		[InlineData(ValueType.Double, ARITHMATIC_OPERATOR_TYPE.GreaterThanEqualTo, "0.5", "0.5", true)]
		[InlineData(ValueType.Double, ARITHMATIC_OPERATOR_TYPE.LessThanEqualTo, "0.5", "0.25", false)]
		[InlineData(ValueType.String, ARITHMATIC_OPERATOR_TYPE.Equals, "pen", "pen", true)]
		[InlineData(ValueType.String, ARITHMATIC_OPERATOR_TYPE.GreaterThanEqualTo, "pen", "pen", true)]
		[InlineData(ValueType.String, ARITHMATIC_OPERATOR_TYPE.LessThanEqualTo, "pen", "ink", false)]
		[InlineData(ValueType.String, ARITHMATIC_OPERATOR_TYPE.Conatains, "pen,ink", "ink", true)]
		[InlineData(ValueType.Xml, ARITHMATIC_OPERATOR_TYPE.Equals, "<a><b>1</b></a>", " <a><b>1</b></a> ", true)]
		[InlineData(ValueType.Xml, ARITHMATIC_OPERATOR_TYPE.Equals, "<a><b>1</b></a>", "<a><c>1</c></a>", false)]
		[InlineData(ValueType.Xml, ARITHMATIC_OPERATOR_TYPE.Equals, "<a><b>1</b><b>2</b></a>", "<a><b>1</b></a>", false)]
		public void OperatorComparesAsValueTypeSays(ValueType valueType, ARITHMATIC_OPERATOR_TYPE operatorType, string actual, string expected, bool passes) {
			Assert.Equal(passes, new ArithmeticOperator(operatorType).Test(actual, expected, valueType));
		}

		/// <summary>
		/// What the XPath selects becomes the actual value: one node its text, several nodes
		/// "[a,b]", no node an empty text, a number its text, Xml the node itself; a broken XPath
		/// fails the condition.
		/// </summary>
		[Theory]
		[InlineData(Summary, "/OrderSummary/ItemCount", ValueType.Int, ARITHMATIC_OPERATOR_TYPE.Equals, "2", "2", true)]
		[InlineData(Range, "/ArrayOfInt/int", ValueType.String, ARITHMATIC_OPERATOR_TYPE.Conatains, "8", "[7,8]", true)]
		[InlineData(Range, "/ArrayOfInt/long", ValueType.String, ARITHMATIC_OPERATOR_TYPE.Equals, "7", "", false)]
		[InlineData(Range, "count(/ArrayOfInt/int)", ValueType.Int, ARITHMATIC_OPERATOR_TYPE.Equals, "2", "2", true)]
		[InlineData(Summary, "/OrderSummary/Customer", ValueType.Xml, ARITHMATIC_OPERATOR_TYPE.Equals, "<Customer>Ann</Customer>", "<Customer>Ann</Customer>", true)]
		[InlineData(Summary, "/OrderSummary/[", ValueType.String, ARITHMATIC_OPERATOR_TYPE.Equals, "Ann", null, false)]
		public void ConditionTestsWhatItsXPathSelects(string reply, string xPath, ValueType valueType, ARITHMATIC_OPERATOR_TYPE operatorType, string expected, string actual, bool passes) {
			// The rows trace the selection: "/ArrayOfInt/int" picks 7 and 8, which gives "[7,8]",
			// so Contains "8" passes; "/ArrayOfInt/long" picks nothing, which gives "", so Equals
			// "7" fails.
			Condition condition = NewCondition(xPath, valueType, operatorType, expected);
			Assert.Equal(passes, condition.Test(reply));
			Assert.Equal(passes, condition.Status);
			// A null expected actual marks the broken XPath row, where ActualValue is compared
			// with itself, so only the verdict and Status are checked.
			Assert.Equal(actual ?? condition.ActualValue, condition.ActualValue);
		}

		/// <summary>
		/// Every condition of a group counts, not only the last two.
		/// </summary>
		[Theory]
		[InlineData(LOGICAL_OPERATOR_TYPE.And, false, false, true, true)]
		[InlineData(LOGICAL_OPERATOR_TYPE.Or, true, true, false, false)]
		public void GroupCombinesAllItsConditions(LOGICAL_OPERATOR_TYPE operatorType, bool passes, params bool[] statuses) {
			// Each row varies the first condition against the last two: And with false, true, true
			// must fail, and Or with true, false, false must pass.
			Assert.Equal(passes, NewGroup(operatorType, statuses).Test(Summary));
		}

		/// <summary>
		/// A namespace attribute is removed up to its closing quote, also when "/>" follows it.
		/// </summary>
		[Fact]
		public void NamespaceIsRemovedFromItsElementOnly() {
			const string reply = "<a><b xmlns=\"urn:x\"/><c>t</c></a>";
			// Removal stops at the closing quote, so "/>" stays and the sibling c is left alone.
			Assert.Equal("<a><b /><c>t</c></a>", TestExpression.CleanDefaultNamespaces(reply));
			// CleanNamespaces must give the same result on this reply.
			Assert.Equal("<a><b /><c>t</c></a>", TestExpression.CleanNamespaces(reply));
		}

		/// <summary>
		/// An expression passes when each of its groups does; a missing group counts as none.
		/// </summary>
		[Fact]
		public void ExpressionNeedsEveryGroup() {
			TestExpression expression = new TestExpression();
			// Or over a failing and a passing condition passes.
			expression.GroupConditions.Add(NewGroup(LOGICAL_OPERATOR_TYPE.Or, false, true));
			// A null group is skipped, so the expression still passes on the first group alone.
			expression.GroupConditions.Add(null);
			Assert.True(expression.Test(Summary));
			// And over a passing and a failing condition fails, which makes the whole expression
			// fail.
			expression.GroupConditions.Add(NewGroup(LOGICAL_OPERATOR_TYPE.And, true, false));
			Assert.False(expression.Test(Summary));
		}
	}
}

/*
 * Checks that test plans survive a trip through disk with their generated proxy types. The class
 * fixture gives every test the same sample service, whose WsdlUrl and Url each new plan is built
 * from. New and Property reach the proxy types by reflection, because those types are only known
 * through the plan window's SoapAssembly at run time. One test saves two test cases from a plan
 * window, reopens the file through the main window and compares them field by field. The other
 * writes a dictionary file by hand and checks which entries LoadDictionary keeps.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace SoapPanda.Tests {
	/// <summary>
	/// A type that lives in the test assembly and in no proxy; the hand-written dictionary names
	/// its element so that LoadDictionary is seen to drop it.
	/// </summary>
	public class Probe {
		public string Name;
	}

	public class TestPlanFileTests : IClassFixture<SampleServiceFixture> {
		private readonly SampleServiceFixture service;

		public TestPlanFileTests(SampleServiceFixture service) {
			this.service = service;
		}

		/// <summary>
		/// Creates a proxy type by its full name, then sets properties from alternating name and
		/// value arguments, so the count must be even; ("Name", "pen", "Quantity", 2) sets Name to
		/// "pen", then Quantity to 2.
		/// </summary>
		private static object New(Assembly proxy, string type, params object[] propertyValues) {
			object instance = proxy.CreateInstance(type);
			for (int i = 0; i < propertyValues.Length; i += 2) {
				instance.GetType().GetProperty((string) propertyValues[i]).SetValue(instance, propertyValues[i + 1]);
			}
			return instance;
		}

		/// <summary>
		/// Reads a public property by name, since the test cannot name proxy types in code.
		/// </summary>
		private static object Property(object instance, string name) {
			return instance.GetType().GetProperty(name).GetValue(instance);
		}

		/// <summary>
		/// A plan saved by its window and opened by the main window has the same test cases: a
		/// proxy Order with its Item[] as input, plain values as input, and a group of conditions.
		/// </summary>
		[Fact]
		public void SavedPlanOpensWithItsTestCases() {
			Ui.Run(() => {
				using (Dialogs dialogs = new Dialogs()) {
					MdiForm mdi = Ui.ShowMain();
					MainForm form = mdi.NewTestPlan("FilePlan", service.WsdlUrl, service.Url, "", "", false);
					Assembly proxy = form.SoapAssembly;
					// The array is created with the proxy's own Item element type, so that it can
					// be assigned to Order.Items.
					Array items = Array.CreateInstance(proxy.GetType("FilePlan.Item"), 2);
					items.SetValue(New(proxy, "FilePlan.Item", "Name", "pen", "Quantity", 2), 0);
					items.SetValue(New(proxy, "FilePlan.Item", "Name", "ink", "Quantity", 3), 1);
					SerializableDictionary<string, object> orderData = new SerializableDictionary<string, object>();
					orderData.Add("order_btn", New(proxy, "FilePlan.Order", "Customer", "Ann", "Items", items));
					GroupCondition group = new GroupCondition();
					group.GroupOperator = new LogicalOperator(LOGICAL_OPERATOR_TYPE.Or);
					group.Conditions.Add(new Condition { XPath = "/OrderSummary/ItemCount", ConditionValueType = ValueType.Int, ConditionOperator = new ArithmeticOperator(ARITHMATIC_OPERATOR_TYPE.GreaterThanEqualTo), ExpectedValue = "2" });
					group.Conditions.Add(new Condition { XPath = "/OrderSummary/Names", ExpectedValue = "ink", ConditionOperator = new ArithmeticOperator(ARITHMATIC_OPERATOR_TYPE.Conatains) });
					TestExpression expression = new TestExpression();
					expression.GroupConditions.Add(group);
					form.Test.TestCases.Add("Summarize_", new TestCase("Summarize_", form.Test.AssemblyPath, form.Test.AssemblyName, "SampleService", "Summarize", orderData, expression, string.Empty));
					SerializableDictionary<string, object> repeatData = new SerializableDictionary<string, object>();
					repeatData.Add("text_txt", "hi");
					repeatData.Add("count_txt", 3);
					form.Test.TestCases.Add("Repeat_", new TestCase("Repeat_", form.Test.AssemblyPath, form.Test.AssemblyName, "SampleService", "Repeat", repeatData, new TestExpression(), string.Empty));
					string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FilePlan.spxml");
					form.SaveTestPlan(path);

					MainForm opened = mdi.OpenTestPlan(path);
					Ui.Pump();

					Assert.Empty(dialogs.Messages);
					Assert.Equal("FilePlan", opened.Test.Name);
					// The keys must come back in the order the test cases were added.
					Assert.Equal(new[] { "Summarize_", "Repeat_" }, opened.Test.TestCases.Keys);
					TestCase summarize = opened.Test.TestCases["Summarize_"];
					Assert.Equal("Summarize", summarize.MethodName);
					object order = summarize.TestData["order_btn"];
					// The reopened order must be of the very type from the first plan's proxy
					// assembly, not merely a type with the same name.
					Assert.Same(proxy.GetType("FilePlan.Order"), order.GetType());
					Assert.Equal("Ann", Property(order, "Customer"));
					Array openedItems = (Array) Property(order, "Items");
					Assert.Equal(new object[] { "pen", "ink" }, openedItems.Cast<object>().Select(i => Property(i, "Name")));
					Assert.Equal(new object[] { 2, 3 }, openedItems.Cast<object>().Select(i => Property(i, "Quantity")));
					GroupCondition openedGroup = summarize.Expression.GroupConditions.Single();
					Assert.Equal(LOGICAL_OPERATOR_TYPE.Or, openedGroup.GroupOperator.LogicType);
					// Conditions are compared as arrays of their four saved fields; the second
					// condition never sets ConditionValueType, so its default must survive the
					// trip too.
					Assert.Equal(
						group.Conditions.Select(c => new object[] { c.XPath, c.ConditionValueType, c.ConditionOperator.OperatorType, c.ExpectedValue }),
						openedGroup.Conditions.Select(c => new object[] { c.XPath, c.ConditionValueType, c.ConditionOperator.OperatorType, c.ExpectedValue }));
					// The values "hi" and 3 must read back with their own types, not as text.
					Assert.Equal(repeatData, opened.Test.TestCases["Repeat_"].TestData);
				}
			});
		}

		/// <summary>
		/// A saved dictionary reads back values of the known types and of the proxies' types, not
		/// of another type that the XML names.
		/// </summary>
		[Fact]
		public void DictionaryReadsNoTypeOutsideTheProxies() {
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Probe_lockedfield_dictionary.xml");
			// Entry a_btn holds a Probe and b_btn a string array, which is one of the known types.
			File.WriteAllText(path, "<dictionary><item><key><string>a_btn</string></key><value><Probe><Name>x</Name></Probe></value></item>"
				+ "<item><key><string>b_btn</string></key><value><ArrayOfString><string>y</string></ArrayOfString></value></item></dictionary>");
			Assert.Equal(new[] { "b_btn" }, MdiForm.LoadDictionary(path).Keys);
		}
	}
}

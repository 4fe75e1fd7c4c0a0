// Stand-in sample service for trying the program, not part of the product: the operations.
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Services;

namespace SampleService
{
    public enum Shade { Red, Green, Blue }

    public class Item
    {
        public string Name;
        public int Quantity;
    }

    public class Order
    {
        public string Customer;
        public Item[] Items;
    }

    public class OrderSummary
    {
        public string Customer;
        public int ItemCount;
        public int TotalQuantity;
        public string Names;
    }

    [WebService(Namespace = Service.Namespace, Name = "SampleService")]
    public class Service
    {
        public const string Namespace = "http://tempuri.org/";

        [WebMethod]
        public string Repeat(string text, int count)
        {
            if (count < 0)
                throw new ArgumentOutOfRangeException("count", "count must not be negative.");
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < count; i++)
                result.Append(text);
            return result.ToString();
        }

        [WebMethod]
        public string Describe(bool loud, Shade shade)
        {
            return loud ? shade.ToString().ToUpperInvariant() + "!" : shade.ToString();
        }

        [WebMethod]
        public OrderSummary Summarize(Order order)
        {
            if (order == null)
                throw new ArgumentNullException("order");
            OrderSummary summary = new OrderSummary();
            summary.Customer = order.Customer;
            List<string> names = new List<string>();
            foreach (Item item in order.Items ?? new Item[0])
            {
                summary.ItemCount++;
                summary.TotalQuantity += item.Quantity;
                names.Add(item.Name);
            }
            summary.Names = string.Join(", ", names);
            return summary;
        }

        [WebMethod]
        public int[] Range(int start, int count)
        {
            if (count < 0 || count > 10000)
                throw new ArgumentOutOfRangeException("count", "count must be between 0 and 10000.");
            int[] result = new int[count];
            for (int i = 0; i < count; i++)
                result[i] = start + i;
            return result;
        }

        [WebMethod]
        public int Divide(int dividend, int divisor, out int remainder)
        {
            int quotient = dividend / divisor;
            remainder = dividend % divisor;
            return quotient;
        }
    }
}

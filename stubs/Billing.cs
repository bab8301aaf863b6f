// Stand-in for the billing service: it answers unpaid; purchase buys nothing, so only a test's own call puts a product into the inventory.
using System;
using System.Collections.Generic;

namespace Ralvoro.Google.Billing {
	public static class Billing {
		public static bool s_isInited;

		public static void init() {
			BillingSingletone<BillingListener>.instance.s_inventory = new Inventory();
			s_isInited = true;
		}

		public static void consume(string _sku) { BillingSingletone<BillingListener>.instance.s_inventory.m_skus.Remove(_sku); }
	}

	public static class BillingSingletone<T> where T : new() {
		public static T instance = new T();
	}

	public class BillingListener {
		public Inventory s_inventory = new Inventory();
		public List<string> m_asked = new List<string>();

		public void purchase(string _sku) {
			m_asked.Add(_sku);
			Console.WriteLine("Billing purchase " + _sku + ": unpaid");
		}
	}

	public class Inventory {
		public HashSet<string> m_skus = new HashSet<string>();

		public bool IsProductPurchased(string _sku) { return m_skus.Contains(_sku); }
	}

	public class GooglePurchaseTemplate {
		public string m_SKU, m_orderId;
	}
}

// Stand-in for the app store's billing service behind Soomla's market purchases. There is no
// store here: every purchase answers unpaid.
using UnityEngine;

namespace Soomla.Store
{
	public static class Billing
	{
		public delegate bool Answer(string productId, double price);

		// The billing service's answer; unpaid unless a test replaces it.
		public static Answer Service = delegate { return false; };

		public static bool Purchase(string productId, double price)
		{
			Debug.Log("Billing: purchase of " + productId + " for $" + price.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " requested");
			bool paid = Service(productId, price);
			Debug.Log("Billing: " + (paid ? "paid" : "unpaid"));
			return paid;
		}
	}
}

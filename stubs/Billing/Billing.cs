// Stands in for the app store's billing plug-in (product list and purchase). No store is reached,
// so the product request ends at once and every purchase answers unpaid.
using System;

public static class Billing
{
	public static void RequestProducts(string[] productIds, Action done)
	{
		Console.WriteLine("billing: RequestProducts(" + string.Join(", ", productIds) + ")");
		done();
	}

	public static void Purchase(string productId, Action<bool> done)
	{
		Console.WriteLine("billing: Purchase(" + productId + ") unpaid");
		done(false);
	}
}

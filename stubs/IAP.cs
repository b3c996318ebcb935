// Stand-in for the in-app purchase plug-in, a billing service that can't be had: it answers with
// the products its catalogue holds, and every purchase answers unpaid.
using System;
using System.Collections.Generic;

public class IAPProduct
{
	public string productId;
	public string price;
}

public static class IAP
{
	// The store's catalogue: product id to price.
	public static readonly Dictionary<string, string> catalogue = new Dictionary<string, string>();
	public static readonly List<string> purchasesAsked = new List<string>();

	public static void init(string androidPublicKey) { }

	public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
	{
		List<IAPProduct> products = new List<IAPProduct>();
		foreach (string id in androidSkus)
			if (catalogue.TryGetValue(id, out string price))
				products.Add(new IAPProduct { productId = id, price = price });
		completionHandler(products);
	}

	public static void purchaseConsumableProduct(string productId, Action<bool> completionHandler)
	{
		purchasesAsked.Add(productId);
		completionHandler(false);
	}

	internal static void Reset()
	{
		catalogue.Clear();
		purchasesAsked.Clear();
	}
}

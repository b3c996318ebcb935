/*
 * In-app purchase wrapper for consumables. Start stores per-store product ID arrays and requests
 * product data for the iOS and Android lists; prices become readable once that data arrives.
 * Purchases run one at a time through _lock: while one is pending, further purchase calls are
 * ignored, and the result clears the lock and hands success to the caller's handler.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TelritiaIAPManager {

	private string _androidKey;
	private string[] _androidProductIdentifier;
	private string[] _iOSProductIdentifier;
	private string[] _amazonProductIdentifier;
	private string[] _WP8ProductIdentifier;
	private List<IAPProduct> _productsInfo;
	private Action<bool> _completePurchaseHandle;
	private bool _lock;

	// The token packs by their index in the product identifiers: t1 is the first.
	public struct TokenPacks { public int t1; }
	public readonly TokenPacks Tokens = new TokenPacks { t1 = 0 };
	
	public TelritiaIAPManager(){
    }

	public void Start(string androidKey, string[] androidProductIdentifier, string[] iOSProductIdentifier, string[] amazonProductIdentifier, string[] WP8ProductIdentifier)
	{
		_androidKey = androidKey;
		_androidProductIdentifier = androidProductIdentifier;
		_iOSProductIdentifier = iOSProductIdentifier;
		_amazonProductIdentifier = amazonProductIdentifier;
		_WP8ProductIdentifier = WP8ProductIdentifier;
		Init();
	}

	public string getObjectPrice(string productID)
	{
		// Returns an empty string until the product data request completes, and for any ID not in
		// the returned list.
		if(_productsInfo == null)
			return string.Empty;
		foreach(IAPProduct p in _productsInfo)
		{
			if(p.productId == productID)
			{
				return p.price;
			}
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Index-based lookup: Android reads the Android ID array and any other platform reads the iOS
	/// one, so index must be valid for that array; Tokens.t1, for example, gives the first pack.
	/// </summary>
	public string getObjectPrice(int index)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			return getObjectPrice(_androidProductIdentifier[index]);
		}
		return getObjectPrice(_iOSProductIdentifier[index]);
	}

	private void Init()
	{
		IAP.init(_androidKey);
		IAP.requestProductData(_iOSProductIdentifier, _androidProductIdentifier, requestProductDataCompletionHandler);
	}

	public void purchaseConsumableProduct(string productId, Action<bool> handle)
	{
		if(!_lock)
		{
			_completePurchaseHandle = handle;
			_lock = true;
			IAP.purchaseConsumableProduct(productId, consumableProductBuyResult);
		}
	}

	public void purchaseConsumableProduct(int index, Action<bool> handle)
	{
		if(!_lock)
		{
			_lock = true;
			_completePurchaseHandle = handle;
			// A purchase is started only on Android and iPhone players.
			if(Application.platform == RuntimePlatform.Android)
			{
				IAP.purchaseConsumableProduct(_androidProductIdentifier[index], consumableProductBuyResult);
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				IAP.purchaseConsumableProduct(_iOSProductIdentifier[index], consumableProductBuyResult);
			}
		}
	}

	private void requestProductDataCompletionHandler(List<IAPProduct> productList)
	{
		_productsInfo = productList;
	}
	
	private void consumableProductBuyResult(bool result) 
	{
		_lock = false;
		// Calls the handler captured at purchase time; the lock is released first, so the handler
		// may start another purchase.
		_completePurchaseHandle(result);
	}
}

/*
 * Store button for one consumable product. It shows the product's price at start and starts a
 * purchase on click. The completion callback adds _tokensGiven tokens only when it reports
 * success.
 */
using UnityEngine;

public class IAPBuyTokens : MonoBehaviour {

    public int _tokensGiven;
    public int _productIndex;

	// Use this for initialization
	void Start () {
        transform.FindChild("Price").GetComponent<UILabel>().text = TelritiaTool.IAPManager.getObjectPrice(_productIndex);
	}

    void OnClick()
    {
        TelritiaTool.IAPManager.purchaseConsumableProduct(_productIndex, completeHandle);
    }

    void completeHandle(bool result)
    {
        if (result)
            RunTimeData.Instance.Token += _tokensGiven;
    }
	
}

/*
 * Forwards billing calls to the GoogleIAB plugin for Android builds and remembers the last product
 * requested.
 */
using UnityEngine;

public class AndroidBillingManager : BillingManager
{
	public AndroidBillingManager()
	{
		// Successful plugin purchases go to ItemPurchaseManager.OnPurchase, which grants the
		// goods; BillingManager.Instance caches one instance, so one subscription.
		GoogleIAB.purchaseSucceededEvent += ItemPurchaseManager.Instance.OnPurchase;
	}

	public override void Init()
	{
		GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
	}
	
	public override void QueryInventory()
	{
		GoogleIAB.queryInventory(skus);
		Debug.Log ("queryInventory " + skus.Length + BillingManager.logFilter);
	}

	public override void Purchase(string productId)
	{
		GoogleIAB.purchaseProduct(productId);
		currentProductId = productId;
		Debug.Log ("purchaseProduct " + productId + BillingManager.logFilter);
	}

	public override void consumeProduct(string productId)
	{
		GoogleIAB.consumeProduct(productId);
	}
}

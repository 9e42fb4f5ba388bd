/*
 * Base billing type whose virtual methods only log or do nothing, used when the platform is
 * neither Android nor iPhone. Instance picks a platform subclass through GameManager checks on
 * first access and returns that same object afterwards.
 */
using UnityEngine;

public class BillingManager 
{
	public string[]  skus = new string[] { "ssengr_g11", "ssengr_g12", 
			"ssengr_g13", "ssengr_g14", 
			"ssengr_g15", "ssengr_g16", 
			"ssengr_g17" };

	public string currentProductId;

	/// <summary>
	/// Appended to billing log messages as a tag for filtering them.
	/// </summary>
	protected static string logFilter = " @iab";

	private static BillingManager instance = null;

	public static BillingManager Instance {
		get {
			if(instance == null) {
				if(GameManager.instance.IsAndroid())
				{
					instance = new AndroidBillingManager();
				}
				else if(GameManager.instance.IsIPhone())
				{
					instance = new IPhoneBillingManager();
				}
				else
				{
					instance = new BillingManager();
				}
			}

			return instance;
		}
	}

	public virtual void Init() {}

	public virtual void QueryInventory()
	{
		Debug.Log("BillingManager QueryInventory" + BillingManager.logFilter);
	}

	public virtual void Purchase(string productID)
	{
		Debug.Log("BillingManager Purchase " + productID + BillingManager.logFilter);
	}

	public virtual void consumeProduct(string sku) {}
}

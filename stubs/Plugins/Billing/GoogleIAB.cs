// A plain stand-in for the store billing plug-in, written from this project's calls.
using System;
using UnityEngine;

/// <summary>
/// Every purchase answers unpaid: purchaseFailedEvent is raised and nothing is delivered. Only a
/// test may call SetPaidForTest(true) to make purchases succeed (purchaseSucceededEvent); the
/// host's Player.Reset makes it unpaid again.
/// </summary>
public static class GoogleIAB
{
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	static bool s_paid;

	static GoogleIAB()
	{
		Player.OnReset += () => s_paid = false;
	}

	public static void SetPaidForTest(bool paid)
	{
		s_paid = paid;
	}

	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB init");
	}

	public static void queryInventory(string[] skus)
	{
		Debug.Log("GoogleIAB queryInventory " + string.Join(",", skus));
	}

	public static void purchaseProduct(string sku)
	{
		if (s_paid)
		{
			if (purchaseSucceededEvent != null)
				purchaseSucceededEvent(sku);
		}
		else
		{
			Debug.Log("GoogleIAB purchase of " + sku + " failed: unpaid");
			if (purchaseFailedEvent != null)
				purchaseFailedEvent(sku);
		}
	}

	public static void consumeProduct(string sku)
	{
		Debug.Log("GoogleIAB consumeProduct " + sku);
	}
}

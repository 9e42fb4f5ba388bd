/*
 * iPhone subclass that overrides nothing, so every billing call falls back to BillingManager's
 * logging stubs.
 */
using UnityEngine;

public class IPhoneBillingManager : BillingManager
{
	public IPhoneBillingManager()
	{
	}

	void Start () {
	}
	
	void Update () {
	}
}

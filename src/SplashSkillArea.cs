using UnityEngine;
using System.Collections;

/// <summary>
/// Short-lived splash zone (tag "skillArea"): every mob entering it except exceptionObject takes
/// AttackPower, shown as an attack of UnitType (Monster applies it). It removes itself after 0.5 s.
/// </summary>
public class SplashSkillArea : MonoBehaviour
{
	public GameObject exceptionObject;

	public float AttackPower { get; set; }
	public int UnitType { get; set; }

	void Start()
	{
		StartCoroutine(DestroyArea());
	}

	IEnumerator DestroyArea()
	{
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
	}
}

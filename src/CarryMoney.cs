using UnityEngine;

/// <summary>
/// Shows the player's SSEN and gold.
/// </summary>
public class CarryMoney : MonoBehaviour
{
	public SpriteText m_ssen;
	public SpriteText m_gold;

	void Start()
	{
		UpdateMoney();
	}

	public void UpdateMoney()
	{
		m_ssen.Text = string.Format("{0:#,0}", GameManager.instance.TotalSSEN);
		m_gold.Text = string.Format("{0:#,0}", GameManager.instance.TotalGold);
	}
}

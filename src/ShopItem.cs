/*
 * Holds one shop entry: item number, quantity, price kind, upgrade rank and visibility, plus a
 * price and a product ID for each of three stores. Price and ProductID query GameManager on every
 * access. They return the Apple values on the App Store, the Google Play values on Google Play,
 * and the Chinese values otherwise, so the object needs no store setting of its own.
 */
using UnityEngine;

public class ShopItem
{
	public int ItemNum { get; set; }

	public int Qty { get; set; }

	/// <summary>
	/// Price kind as read by ShopPopup: 0 shows a gold icon, 1 a store-currency icon and 2 the SSEN
	/// icon.
	/// </summary>
	public int Kind { get; set; }
	
	private float m_priceApple;
	private float m_priceGooglePlay;
	private float m_priceChinese;
	
	public float PriceApple
	{ 
		get
		{		
			return m_priceApple;
		}
		
		set
		{
			m_priceApple = value;
		}
	}

	public float PriceGooglePlay
	{ 
		get
		{		
			return m_priceGooglePlay;
		}
		
		set
		{
			m_priceGooglePlay = value;
		}
	}

	public float PriceChinese
	{ 
		get
		{		
			return m_priceChinese;
		}
		
		set
		{
			m_priceChinese = value;
		}
	}
	
	/// <summary>
	/// Above 0, ShopPopup shows it as "+N" and uses it to pick the level whose option values fill
	/// the description.
	/// </summary>
	public int UpgradeRank { get; set; }
	
	private string m_pidApple;
	private string m_pidGooglePlay;
	private string	m_pidChinese;
	
	public string ProductID
	{
		get
		{
			string retStr = null;
			
			GameManager gameManager = GameManager.instance;
			
			if(gameManager.isAppStore() == true)
			{
				retStr = m_pidApple;
			}
			else if(gameManager.isGooglePlay() == true)
			{
				retStr = m_pidGooglePlay;
			}
			else
			{
				retStr = m_pidChinese;
			}
			
			return retStr;
		}
	}

	public float Price
	{
		get
		{
			float price = 0;
			
			GameManager gameManager = GameManager.instance;
			
			if(gameManager.isAppStore() == true)
			{
				price = m_priceApple;
			}
			else if(gameManager.isGooglePlay() == true)
			{
				price = m_priceGooglePlay;
			}
			else
			{
				price = m_priceChinese;
			}
			
			return price;
		}
	}
	
	public string PidApple
	{
		get
		{
			return m_pidApple;
		}
		
		set
		{
			m_pidApple = value;
		}
	}
	
	public string PidGooglePlay
	{
		get
		{
			return m_pidGooglePlay;
		}
		
		set
		{
			m_pidGooglePlay = value;
		}
	}

	public string PidChinese
	{
		get
		{
			return m_pidChinese;
		}
		
		set
		{
			m_pidChinese = value;
		}
	}

	private bool show;
	public bool Show { get{ return show; } set{ show = value; } }
}

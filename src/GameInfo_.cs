/// <summary>
/// Facts about the installed game.
/// </summary>
public static class GameInfo_
{
	/// <summary>
	/// Store page of the game for the market it runs on (setting "MarketURL.&lt;MarketType&gt;"),
	/// or null where that market has none.
	/// </summary>
	public static string GetAppMarketURL()
	{
		return GameManager.instance.GetSetting("MarketURL." + GameManager.instance.Market);
	}
}

/// <summary>
/// Market zone enum: Global is 0, Chinese is 1.
/// </summary>
public enum MarketZoneType
{
    Global=0,
    Chinese
}

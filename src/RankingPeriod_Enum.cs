/// <summary>
/// Ranking period enum: Current is 0, Previous is 1.
/// </summary>
public enum RankingPeriod_Enum
{
    Current = 0,

    Previous
}

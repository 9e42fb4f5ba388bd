/// <summary>
/// Ranking scope enum: Friends is 0, All is 1.
/// </summary>
public enum RankingMode_Enum 
{
    Friends=0,
   
    All
}

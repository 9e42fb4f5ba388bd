/// <summary>
/// Integer codes for achievement categories: Normal is 0, Ranking 1, Ssen 2.
/// </summary>
public static class ArchivementType
{
    public const int Normal = 0;
    public const int Ranking = 1;
    public const int Ssen = 2;
}

/// <summary>
/// Integer theme codes 1 to 3, one for each named theme.
/// </summary>
public static class ThemeType
{
    public const int Arones = 1;

    public const int Blanove = 2;

    public const int Hakron = 3;
}

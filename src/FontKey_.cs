/// <summary>
/// Integer font keys 0 to 5, each value used once.
/// </summary>
public static class FontKey_
{
    public const int Descript = 0;

    public const int DescriptST = 1;

    public const int MenuTitle = 2;

    public const int Title = 3;

    public const int TitleGR = 4;

    public const int TitleWhite = 5;
}

/// <summary>
/// Integer unit kind codes: Normal is 1, Hero is 2.
/// </summary>
public static class UnitKind_
{
    public const int Normal = 1;

    public const int Hero = 2;
}

/// <summary>
/// Maximum unit level values: 3 for NORMAL units, 5 for HERO units.
/// </summary>
public static class ConstMaxUnitLevel
{
    public const int NORMAL = 3; 

    public const int HERO = 5;
}

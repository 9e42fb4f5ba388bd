/// <summary>
/// Integer monster type codes 1 to 9, each used once, with no code for zero.
/// </summary>
public static class MonsterType_
{
    public const int Normal = 1;

    public const int ResistPhysical = 2;

    public const int ResistMagic = 3;

    public const int Air = 4;

    public const int Warp = 5;

    public const int Boss = 6;

    public const int Recovery = 7;

    public const int Split = 8;

    public const int Box = 9;
}

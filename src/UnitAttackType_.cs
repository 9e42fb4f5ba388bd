/// <summary>
/// Integer attack type codes: Sword 1, Bow 2, Magic 3.
/// </summary>
public static class UnitAttackType_
{
    public const int Sword = 1;

    public const int Bow = 2;

    public const int Magic= 3;
}

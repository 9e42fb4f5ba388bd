/// <summary>
/// Integer attack effect codes 1 to 10. The value 4 is not used.
/// </summary>
public  static class UnitAttackEffectType_
{
    public const int Sword = 1;

    public const int Bow = 2;

    public const int Magic1 = 3;

    public const int Critical = 5;

    public const int IceMagic = 6;

    public const int Witch = 7;

    public const int Defender = 8;

    public const int Assassin = 9;

    public const int Summoner = 10;
}

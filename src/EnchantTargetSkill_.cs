/// <summary>
/// Codes 1 to 3 name single skill targets, and 4 to 6 name pairs of those targets.
/// </summary>
public static class EnchantTargetSkill_
{
    public const int Passive = 1;

    public const int Buff = 2;

    public const int Special = 3;

    public const int Passive_Buff = 4;

    public const int Buff_Special = 5;

    public const int Passive_Special = 6;
}

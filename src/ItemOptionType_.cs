/// <summary>
/// Integer codes 1 to 17 for item option types. Each value in that range is used once, and none is
/// zero.
/// </summary>
public static class ItemOptionType_
{
    public const int AttackPower = 1;

    public const int AttackSpeed = 2;

    public const int EnchantTargetSkill = 3;

    public const int EnchantStep = 4;

    public const int DownCoolTime = 5; 

    public const int DownSkillCost = 6; 

    public const int DownSummonCost = 7;

    public const int DownLevelUpCost = 8;

    public const int AdditionSoul=9;

    public const int AdditionMana = 10;

    public const int ContinueTime = 11;

    public const int ChargeHP = 12;

    public const int MoveSpeed = 13;

    /// <summary>
    /// SSEN is 14 here, while ItemType_.SSEN is 6. The two tables are numbered independently.
    /// </summary>
    public const int SSEN = 14;

    public const int AdditionGold = 15;

    public const int UpgradeLimitUnLock = 16;

    public const int Gold = 17;
}

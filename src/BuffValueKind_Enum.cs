/// <summary>
/// Internal enum of five buff value kinds, from POWER at 0 through RANGE at 4.
/// </summary>
enum BuffValueKind_Enum
{
    POWER = 0,

    SPEED = 1,

    MANA = 2,

    SOUL = 3,

    RANGE = 4
}

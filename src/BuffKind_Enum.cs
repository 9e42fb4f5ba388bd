/// <summary>
/// Internal enum telling whether a buff is of SKILL kind (0) or ITEM kind (1).
/// </summary>
enum BuffKind_Enum
{
    SKILL = 0,

    ITEM = 1
}

/// <summary>
/// Review answer states: NONE is 0, then ACCEPT, REJECT and LATER as 1 to 3.
/// </summary>
public enum ReviewAcceptState_Enum
{
    NONE = 0,

    ACCEPT,

    REJECT,

    LATER
}

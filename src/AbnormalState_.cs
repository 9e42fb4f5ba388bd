/// <summary>
/// Integer codes for abnormal unit states, with zero meaning none is applied.
/// </summary>
public static class AbnormalState_
{
    public const int NONE = 0;

    public const int POISON = 1;

    public const int STUN = 2;

    public const int SLOW = 3;
}

/// <summary>
/// Integer codes for capsule item kinds: Trap is 0, Instant is 1.
/// </summary>
public static class CapsuleItemType_
{
    public const int Trap = 0;

    public const int Instant = 1;
}

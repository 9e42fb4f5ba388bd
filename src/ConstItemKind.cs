/// <summary>
/// Integer item kind codes starting at 1: Equipment 1, Consume 2.
/// </summary>
public static class ConstItemKind
{
    public const int Equipment = 1;

    public const int Consume = 2;
}

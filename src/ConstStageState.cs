/// <summary>
/// Integer stage state codes: Playing is 0, Finished is 1.
/// </summary>
public static class ConstStageState
{
    public const int Playing = 0;
    public const int Finished = 1;
}

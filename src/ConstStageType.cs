/// <summary>
/// Integer stage type codes starting at 1: NORMAL 1, BOSS 2.
/// </summary>
public static class ConstStageType
{
    public const int NORMAL = 1; 

    public const int BOSS = 2;
}

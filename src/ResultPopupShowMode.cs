/// <summary>
/// Integer result popup modes, from FAIL at 0 up to PERFECT at 4.
/// </summary>
public static class ResultPopupShowMode
{
    public const int FAIL=0;
    public const int TIGHT=1;
    public const int NOTBAD=2;
    public const int NICE=3;
    public const int PERFECT=4;
}

/// <summary>
/// Integer option popup view modes: TITLE is 0, STAGE is 1.
/// </summary>
public static class OptionPopupViewMode
{
    public const int TITLE = 0;
    public const int STAGE = 1;
}

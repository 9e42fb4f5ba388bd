/// <summary>
/// Integer codes 0 to 3 for stage start, wave start, stage clear and stage fail.
/// </summary>
public static class EventPresentPostion_
{
    public const int STAGE_START = 0;

    public const int WAVE_START=1;

    public const int STAGE_CLEAR = 2;

    public const int STAGE_FAIL = 3;
}

/// <summary>
/// Stage run state enum: Play is 0, Pause is 1.
/// </summary>
public enum StageState_Enum
{
	Play = 0,
	Pause
}

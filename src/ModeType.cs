/// <summary>
/// Game modes as GameManager.GameMode holds them; the world-rank mode is the endless mode, 1.
/// </summary>
public static class ModeType
{
	public const int WORLD_RANK = 1;
}

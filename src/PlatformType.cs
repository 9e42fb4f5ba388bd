namespace EnumData
{
	/// <summary>
	/// The device family the game is built for, read from the game's settings.
	/// </summary>
	public enum PlatformType
	{
		None = 0,
		Android,
		IPhone
	}
}

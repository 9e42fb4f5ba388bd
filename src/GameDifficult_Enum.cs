/// <summary>
/// Internal difficulty enum: NORMAL is 0, and HARD follows implicitly as 1.
/// </summary>
enum GameDifficult_Enum
{
    NORMAL = 0,

    HARD
}

/// <summary>
/// Internal game mode enum: STORY 0, then INFINITE 1 and SUDDE_DEATH 2.
/// </summary>
enum GameMode_Enum
{
    STORY = 0,

    INFINITE,

    SUDDE_DEATH
}

/// <summary>
/// Integer scene numbers 1 to 6. Zero is not assigned to any scene.
/// </summary>
public static class SceneNumber_
{
    public const int Title = 1;

    public const int Stage = 2;

    public const int Shop = 3;

    public const int Upgrade = 4;

    public const int StageSelect=5;

    public const int MainMenu = 6;
}

/// <summary>
/// Integer resource type codes: iOS_SD 0, iOS_HD 1, Android_SD 2.
/// </summary>
public static class ResourceType
{
    public const int iOS_SD = 0;
    public const int iOS_HD = 1;
    public const int Android_SD = 2;
}

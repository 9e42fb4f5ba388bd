/// <summary>
/// Holds a single layer constant, FixedUI, with value 9.
/// </summary>
public static class LayerType
{
    public const int FixedUI = 9;

}

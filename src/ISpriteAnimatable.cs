/// <summary>
/// A linked node with prev and next, whose StepAnim advances by a time value and returns a bool.
/// </summary>
public interface ISpriteAnimatable
{
    ISpriteAnimatable prev { get; set; }
    ISpriteAnimatable next { get; set; }

    bool StepAnim( float time );
}

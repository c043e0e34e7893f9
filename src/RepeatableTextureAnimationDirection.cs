/// <summary>
/// Four directions for a repeating texture animation: right, left, up and down.
/// </summary>
public enum RepeatableTextureAnimationDirection
{
    Right, Left, Up, Down
}

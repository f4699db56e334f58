/// <summary>
/// How a GUI element is anchored to the screen.
/// </summary>
public class GUIAnchor
{
    /// <summary>
    /// The side that keeps its size when the image's aspect ratio is kept.
    /// </summary>
    public enum LockAspect
    {
        None,
        Horizontal,
        Vertical
    }
}

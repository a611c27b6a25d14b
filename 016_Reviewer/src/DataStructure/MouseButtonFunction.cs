namespace Reviewer.DataStructure
{
    /// <summary>
    /// The function a mouse button has in the image viewer.
    /// </summary>
    public enum MouseButtonFunction
    {
        None,
        Navigate,
        WindowLevel,
        Move,
        Zoom
    }
}

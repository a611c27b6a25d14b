/*
 * Declares the handler shape for change notifications: a sender plus ChangeEventArgs.
 */
namespace LorbeRio.Display.ThumbnailControl
{
    public delegate void ChangeDelegate(object sender, ChangeEventArgs args);
}

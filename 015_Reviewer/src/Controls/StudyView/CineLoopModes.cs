/*
 * Enumerates the four loop orders for cine playback; Forwards is zero.
 */
namespace Reviewer.Controls.StudyView
{
    public enum CineLoopModes : int
    {
        Forwards = 0,
        Backwards = 1,
        ForwardAndBackward = 2,
        BackwardAndForward = 3
    }
}

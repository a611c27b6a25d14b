/*
 * Enumerates the stopped, paused and running states of cine playback.
 */
namespace Reviewer.Controls.StudyView
{
    public enum CinePlayModes : int
    {
        Stopped = 0,
        Paused = 1,
        Running = 2,
    }
}

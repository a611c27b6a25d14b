/*
 * Two navigation directions; Forward is zero and so the default value.
 */
namespace Reviewer.Controls.StudyView
{
    public enum NavigatingDirections : int
    {
        Forward = 0,
        Backward = 1,
    }
}

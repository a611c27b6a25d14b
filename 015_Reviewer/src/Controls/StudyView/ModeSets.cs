/*
 * Names which images a setting applies to, from none or all down to one.
 */
namespace Reviewer.Controls.StudyView
{
    public enum ModeSets : int
    {
        None = 0,
        All = 1,
        CurrentStudy = 2,
        CurrentSeries = 3,
        CurrentImage = 4,
        NonCurrentImages = 5,
    }
}

/*
 * Enumerates image scaling choices; Original is zero and therefore the default value.
 */
namespace Reviewer.Controls.StudyView
{
    public enum ScaleTypes : int
    {
        Original = 0,
        Fit = 1,
        Absolute = 2,
        ScaleBy = 3
    }
}

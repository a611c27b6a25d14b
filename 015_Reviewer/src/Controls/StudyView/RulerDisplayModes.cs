/*
 * Switch for showing rulers; On is zero, so an unset value means On.
 */
namespace Reviewer.Controls.StudyView
{
    public enum RulerDisplayModes : int
    {
        On = 0,
        Off = 1,
    }
}

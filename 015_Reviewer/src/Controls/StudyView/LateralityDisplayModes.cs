/*
 * Switch for showing laterality; On is zero, so an unset value means On.
 */
namespace Reviewer.Controls.StudyView
{
    public enum LateralityDisplayModes : int
    { 
        On = 0,
        Off = 1,
    }
}

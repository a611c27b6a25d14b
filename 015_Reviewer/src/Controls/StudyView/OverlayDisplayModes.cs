/*
 * Switch for showing overlays; On is zero, so an unset value means On.
 */
namespace Reviewer.Controls.StudyView
{
    public enum OverlayDisplayModes : int
    {
        On = 0,
        Off = 1,
    }
}

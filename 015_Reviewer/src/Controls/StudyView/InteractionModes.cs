/*
 * Enumerates the study view's interaction modes, covering image adjustment, drawing shapes and
 * measurements, magnifying, moving, navigating and zooming; None is zero and so is the default
 * value.
 */
namespace Reviewer.Controls.StudyView
{
    public enum InteractionModes : int
    {
        None = 0,
        Brightness = 1,
        Contrast = 2,
        Density = 3,
        DrawLine = 4,
        DrawMeasure = 5,
        DrawCircle = 6,
        DrawEllipse = 7,
        DrawRectangle = 8,
        DrawCobbsAngle = 9,
        DrawRegionOfInterest = 10,
        MagnifyingGlass = 11,
        Move = 12,
        Navigate = 13,
        WindowLevel = 14,
        Zoom = 15
    }
}

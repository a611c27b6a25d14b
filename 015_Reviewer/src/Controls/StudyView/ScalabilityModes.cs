using System;

namespace Reviewer.Controls.StudyView
{
    /// <summary>
    /// CanZoomIn | CanZoomOut is 3. CantZoom is 0, so test it with equality, since HasFlag(0) is
    /// always true.
    /// </summary>
    [Flags]
    public enum ScalabilityModes : int
    {
        /// <summary>
        /// The display item cannot be scaled.
        /// </summary>
        CantZoom = 0,

        /// <summary>
        /// The display item can be scaled up.
        /// </summary>
        CanZoomIn = 1,

        /// <summary>
        /// The display item can be scaled down.
        /// </summary>
        CanZoomOut = 2
    }
}

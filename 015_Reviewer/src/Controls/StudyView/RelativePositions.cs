/*
 * Places an item in a sequence: empty, at its start or end, single, or other.
 */
using System;

namespace Reviewer.Controls.StudyView
{
    public enum RelativePositions : int
    {
        Empty = 0,
        Beginning = 1,
        End = 2,
        Single = 3,
        Other = 4
    }
}

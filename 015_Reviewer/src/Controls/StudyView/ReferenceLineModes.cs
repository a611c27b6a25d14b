/*
 * Enumerates reference line modes: all, current, displayed or range variants, plus Off and
 * Invalid; All is zero, so an unset value means All.
 */
using System;

namespace Reviewer.Controls.StudyView
{
    public enum ReferenceLineModes : int
    {
        All = 0,
        AllCurrent = 1,
        AllDisplayed = 2,
        Current = 3,
        Displayed = 4,
        Range = 5,
        RangeCurrent = 6,
        RangeDisplayed = 7,
        Off = 8,
        Invalid = 9,
    }
}

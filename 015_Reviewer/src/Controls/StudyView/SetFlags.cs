/*
 * Bit flags that combine, so Force | UpdateImmediately gives 3; None is zero.
 */
using System;

namespace Reviewer.Controls.StudyView
{
    [Flags]
    public enum SetFlags : int
    {
        None = 0,
        Force = 1,
        UpdateImmediately = 2,
        NoUpdate = 4,
    }
}

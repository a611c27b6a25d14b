/*
 * Holds a user's chosen study and series, plus study and series lists that start empty rather than
 * null.
 */
namespace Reviewer
{
    using System.Collections.Generic;
    using Reviewer.Common.IOD;

    /// <summary>
    /// Result of a UseSelection
    /// </summary>
    public class UserSelectionResult
    {
        public ReviewerStudy SelectedStudy;
        public ReviewerSeries SelectedSeries;
        public List<ReviewerStudy> StudyCollection = new List<ReviewerStudy>();
        public List<ReviewerSeries> SeriesCollection = new List<ReviewerSeries>();
    }
}

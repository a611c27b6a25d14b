// Stand-in for the vendor's Pririren.Client date-range helpers: the preset query date ranges and the dates that bound them.
using System;

namespace Pririren.Client.Util
{
    public enum DateQuerySelection
    {
        None,
        Today,
        Yesterday,
        LastWeek,
        LastMonth,
        LastYear,
        Custom
    }

    public static class DateRange
    {
        /// <summary>The first day of the range; null for no date limit. A custom range starts from today until picked.</summary>
        public static DateTime? DateRangeStart(DateQuerySelection selection)
        {
            DateTime today = DateTime.Today;
            switch (selection)
            {
                case DateQuerySelection.Today: return today;
                case DateQuerySelection.Yesterday: return today.AddDays(-1);
                case DateQuerySelection.LastWeek: return today.AddDays(-7);
                case DateQuerySelection.LastMonth: return today.AddMonths(-1);
                case DateQuerySelection.LastYear: return today.AddYears(-1);
                case DateQuerySelection.Custom: return today;
                default: return null;
            }
        }

        /// <summary>The last day of the range; null for no date limit.</summary>
        public static DateTime? DateRangeEnd(DateQuerySelection selection)
        {
            switch (selection)
            {
                case DateQuerySelection.None: return null;
                case DateQuerySelection.Yesterday: return DateTime.Today.AddDays(-1);
                default: return DateTime.Today;
            }
        }
    }
}

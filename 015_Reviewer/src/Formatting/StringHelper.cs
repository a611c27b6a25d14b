/*
 * Formats a byte count as a readable size using binary, 1024-based units.
 */
using System;

namespace Reviewer.Formatting
{
    public class StringHelper
    {
        /// <summary>
        /// Default number of decimal places used by the single-argument FormatBytes.
        /// </summary>
        private const int defaultByteRounding = 4;
        public static string FormatBytes(Int64 bytes)
        {
            return FormatBytes(bytes, defaultByteRounding);
        }
        /// <summary>
        /// Thresholds are checked from largest to smallest, so the first power of two the value
        /// reaches selects the unit. For example, 1536 bytes is at least 2^10 but below 2^20,
        /// giving 1536/1024 = 1.5 KB. Values under 1024, including zero and negatives, print as
        /// whole Bytes. Math.Round throws if rounding is outside 0 to 15.
        /// </summary>
        public static string FormatBytes(Int64 bytes, int rounding)
        {
            if (bytes >= Math.Pow(2, 80))
                return Math.Round(bytes / Math.Pow(2, 70), rounding) + " YB";
            if (bytes >= Math.Pow(2, 70))
                return Math.Round(bytes / Math.Pow(2, 70), rounding) + " ZB";
            if (bytes >= Math.Pow(2, 60))
                return Math.Round(bytes / Math.Pow(2, 60), rounding) + " EB";
            if (bytes >= Math.Pow(2, 50))
                return Math.Round(bytes / Math.Pow(2, 50), rounding) + " PB";
            if (bytes >= Math.Pow(2, 40))
                return Math.Round(bytes / Math.Pow(2, 40), rounding) + " TB";
            if (bytes >= Math.Pow(2, 30))
                return Math.Round(bytes / Math.Pow(2, 30), rounding) + " GB";
            if (bytes >= Math.Pow(2, 20))
                return Math.Round(bytes / Math.Pow(2, 20), rounding) + " MB";
            if (bytes >= Math.Pow(2, 10))
                return Math.Round(bytes / Math.Pow(2, 10), rounding) + " KB";

            return bytes.ToString()+" Bytes";
        }


    }
}

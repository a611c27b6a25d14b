/*
 * Static helpers that turn DICOM date/time and person-name values into display strings;
 * FormatDateTime joins the date form and the time form with a space.
 */
using LorbeRio.Common.Lib.DataElement;
using System.Text;

namespace Reviewer.Formatting
{
    public class DicomFormatter
    {
        public static string FormatDate(DicomDateTime date)
        {
            return date.ToString("M/D/Y");
        }

        public static string FormatTime(DicomDateTime time)
        {
            // Only the Start part of the value is converted, and it is shown in the current
            // culture's short time form.
            return time.Start.ToDateTime().ToShortTimeString();
        }

        public static string FormatDateTime(DicomDateTime dateTime)
        {
            return FormatDate(dateTime) + " " + FormatTime(dateTime);
        }

        public static string FormatPersonName(PersonName pn)
        {
            return pn.ToString();
        }

        /// <summary>
        /// Builds Family, Given, Middle and adds ", " before each part that is not empty. A name
        /// with no middle name gives "Family, Given", and an empty given name with a middle name
        /// present gives "Family, Middle".
        /// </summary>
        public static string LastFirstMiddleNameFormat(PersonName pn)
        {
            StringBuilder output = new StringBuilder();
            output.Append(pn.FamilyName);
            if (pn.GivenName.Length > 0)
                output.Append(", ");
            output.Append(pn.GivenName);

            if (pn.MiddleName.Length > 0)
                output.Append(", ");
            output.Append(pn.MiddleName);
            return output.ToString();
        }
    }
}

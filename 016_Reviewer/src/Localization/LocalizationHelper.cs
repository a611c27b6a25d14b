/*
 * Fetches localized text by key from the resources embedded in the executing assembly under one
 * fixed base name. The params overload runs string.Format on that text, and LErrorCode values map
 * to keys that start with "LError".
 */
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;

namespace Reviewer.Localization
{
    public class LocalizationHelper
    {
        private const string defaultNamespace = "Reviewer.Common.Reviewer.Common.Localization.Localization";

        public static DateTimeFormatInfo dtfi { get { return DateTimeFormatInfo.CurrentInfo; } }

        public static string GetString(string lString)
        {
            // Builds a new ResourceManager on every call and reads the current UI culture,
            // returning null for an unknown key.
            ResourceManager rm = new ResourceManager(defaultNamespace, Assembly.GetExecutingAssembly());
            return rm.GetString(lString);
        }

        public static string GetString(string lString, params object[] list)
        {
            // When the key is unknown, string.Format gets a null format string and throws
            // ArgumentNullException.
            return string.Format(GetString(lString), list);
        }

        public static string GetString(LErrorCode code)
        {
            // The key is "LError" followed by the code's string form.
            return GetString(string.Format("{0}{1}", "LError", code));
        }
    }
}

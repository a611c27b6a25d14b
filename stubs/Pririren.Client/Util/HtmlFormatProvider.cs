// Stand-in for the vendor's Pririren.Client HTML formatter: string.Format with it HTML-encodes each argument, leaving the format text as written.
using System;
using System.Globalization;
using System.Net;

namespace Pririren.Client.Util
{
    public class HtmlFormatProvider : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null)
                return string.Empty;
            IFormattable formattable = arg as IFormattable;
            string text = formattable != null ? formattable.ToString(format, CultureInfo.CurrentCulture) : arg.ToString();
            return WebUtility.HtmlEncode(text);
        }
    }
}

using System;
using System.Xml.Serialization;
using System.Drawing;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Overlay text for the nine screen positions, one string per line, plus the text color. Macros
    /// are marked with the braces below.
    /// </summary>
    public class OverlayConfiguration
    {
        public const string MacroBeginDelimiter = "{";
        public const string MacroEndDelimiter = "}";

        [XmlIgnore]
        private Color _textColor;
        private string[] _topLeftLines;
        private string[] _topCenterLines;
        private string[] _topRightLines;
        private string[] _middleLeftLines;
        private string[] _middleCenterLines;
        private string[] _middleRightLines;
        private string[] _bottomLeftLines;
        private string[] _bottomCenterLines;
        private string[] _bottomRightLines;

        public string[] TopLeftLines
        {
            get { return _topLeftLines; }
            set { _topLeftLines = value; }
        }

        public string[] TopCenterLines
        {
            get { return _topCenterLines; }
            set { _topCenterLines = value; }
        }

        public string[] TopRightLines
        {
            get { return _topRightLines; }
            set { _topRightLines = value; }
        }

        public string[] MiddleLeftLines
        {
            get { return _middleLeftLines; }
            set { _middleLeftLines = value; }
        }

        public string[] MiddleCenterLines
        {
            get { return _middleCenterLines; }
            set { _middleCenterLines = value; }
        }

        public string[] MiddleRightLines
        {
            get { return _middleRightLines; }
            set { _middleRightLines = value; }
        }

        public string[] BottomRightLines
        {
            get { return _bottomRightLines; }
            set { _bottomRightLines = value; }
        }

        public string[] BottomCenterLines
        {
            get { return _bottomCenterLines; }
            set { _bottomCenterLines = value; }
        }

        public string[] BottomLeftLines
        {
            get { return _bottomLeftLines; }
            set { _bottomLeftLines = value; }
        }

        /// <summary>
        /// Color does not serialize to XML, so the color is saved through TextColorH.
        /// </summary>
        [XmlIgnore]
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        /// <summary>
        /// Hex ARGB text, for example opaque white 0xFFFFFFFF becomes "ffffffff". Text that does
        /// not parse falls back to WhiteSmoke.
        /// </summary>
        public String TextColorH
        {
            get { return String.Format("{0:x2}", _textColor.ToArgb()); }
            set
            {
                try
                {
                    // Base-16 parsing to Int32 keeps the alpha value because the top bit wraps
                    // into the sign.
                    _textColor = Color.FromArgb(Convert.ToInt32(value, 16));
                }
                catch (Exception)
                {
                    _textColor = Color.WhiteSmoke;
                }
            }
        }

        /// <summary>
        /// Each position starts with one empty line so the Get*Text methods never see an empty
        /// array.
        /// </summary>
        public OverlayConfiguration()
        {
            this.BottomCenterLines = new string[1];
            this.BottomLeftLines = new string[1];
            this.BottomRightLines = new string[1];
            this.MiddleCenterLines = new string[1];
            this.MiddleLeftLines = new string[1];
            this.MiddleRightLines = new string[1];
            this.TopCenterLines = new string[1];
            this.TopLeftLines = new string[1];
            this.TopRightLines = new string[1];

            this.BottomCenterLines[0] = String.Empty;
            this.BottomLeftLines[0] = String.Empty;
            this.BottomRightLines[0] = String.Empty;
            this.MiddleCenterLines[0] = String.Empty;
            this.MiddleLeftLines[0] = String.Empty;
            this.MiddleRightLines[0] = String.Empty;
            this.TopCenterLines[0] = String.Empty;
            this.TopLeftLines[0] = String.Empty;
            this.TopRightLines[0] = String.Empty;

            this._textColor = Color.WhiteSmoke;
        }

        public string GetTopLeftText()
        {
            return arrayToString(_topLeftLines);
        }

        public string GetTopCenterText()
        {
            return arrayToString(_topCenterLines);
        }

        public string GetTopRightText()
        {
            return arrayToString(_topRightLines);
        }

        public string GetMiddleLeftText()
        {
            return arrayToString(_middleLeftLines);
        }

        public string GetMiddleCenterText()
        {
            return arrayToString(_middleCenterLines);
        }

        public string GetMiddleRightText()
        {
            return arrayToString(_middleRightLines);
        }

        public string GetBottomLeftText()
        {
            return arrayToString(_bottomLeftLines);
        }

        public string GetBottomCenterText()
        {
            return arrayToString(_bottomCenterLines);
        }

        public string GetBottomRightText()
        {
            return arrayToString(_bottomRightLines);
        }

        /// <summary>
        /// Joins lines with newlines and trims the ends. For example {"A","","B"} gives
        /// "A\r\n\r\nB". Throws on a null array.
        /// </summary>
        private static string arrayToString(string[] arr)
        {
            String val = String.Empty;
            for (int i = 0; i<arr.Length; i++)
            {
                val += arr[i];
                val += Environment.NewLine;
            }

            return val.Trim();
        }
    } //end of class
}

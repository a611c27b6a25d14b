using System;

namespace Reviewer.Configuration.Application
{
    /// <summary>
    /// One corner overlay item: the DICOM tag shown, its label and the corner it is drawn in.
    /// </summary>
    [Serializable]
    public class OverlayTag
    {
        private uint _tag;
        private string _label;
        private string _position;

        public uint Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string Position
        {
            get { return _position; }
            set { _position = value; }
        }
    }
}

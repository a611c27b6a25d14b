using System;
using System.Collections.Generic;

namespace Reviewer.Configuration.Application
{
    /// <summary>
    /// The image-corner text items shown for one modality, kept in
    /// Reviewer.OverlayTag.&lt;modality&gt;.config.
    /// </summary>
    [Serializable]
    public class OverlayTagConfiguration
    {
        private string _modality;
        private List<OverlayTag> _overlayTags;

        public string Modality
        {
            get { return _modality; }
            set { _modality = value; }
        }

        public List<OverlayTag> OverlayTags
        {
            get { return _overlayTags; }
            set { _overlayTags = value; }
        }

        public OverlayTagConfiguration()
        {
            _modality = string.Empty;
            _overlayTags = new List<OverlayTag>();
        }
    }
}

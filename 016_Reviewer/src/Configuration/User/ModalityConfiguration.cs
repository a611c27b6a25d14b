using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Per-modality settings: overlay text, layout, and windowing presets keyed by body part.
    /// </summary>
    [Serializable]
    [XmlIncludeAttribute(typeof(OverlayConfiguration))]
    [XmlIncludeAttribute(typeof(WindowPresetConfiguration))]
    [XmlIncludeAttribute(typeof(LayoutPresetConfiguration))]
    public class ModalityConfiguration
    {
        private String _modality;
        private LayoutPresetConfiguration _layoutPreset;
        private OverlayConfiguration _overlayConfig;
        private List<WindowPresetConfiguration> _windowingPresets;

        public String Modality
        {
            get { return _modality; }
            set { _modality = value; }
        }

        public OverlayConfiguration OverlayConfig
        {
            get { return _overlayConfig; }
            set { _overlayConfig = value; }
        }

        /// <summary>
        /// Serialized as a &lt;WindowingPresets&gt; element holding &lt;WindowingPreset&gt; items.
        /// </summary>
        [XmlArray("WindowingPresets"), 
         XmlArrayItemAttribute("WindowingPreset", typeof(WindowPresetConfiguration))]
        public List<WindowPresetConfiguration> WindowingPresets
        {
            get { return _windowingPresets; }
            set { _windowingPresets = value; }
        }

        public LayoutPresetConfiguration LayoutPreset
        {
            get { return _layoutPreset; }
            set { _layoutPreset = value; }
        }

        /// <summary>
        /// Members are created here so files that omit them still give non-null values.
        /// </summary>
        public ModalityConfiguration()
        {
            _modality = String.Empty;
            _layoutPreset = new LayoutPresetConfiguration();
            _windowingPresets = new List<WindowPresetConfiguration>();
            _overlayConfig = new OverlayConfiguration();
        }

        /// <summary>
        /// Returns the first preset whose BodyPart matches exactly, case-sensitive. Returns null
        /// for a null or empty body part or when nothing matches.
        /// </summary>
        public WindowPresetConfiguration FindWindowingPreset(string bodyPart)
        {
            if ((bodyPart == null) || (bodyPart.Length < 1))
            {
                return null;
            }

            foreach (WindowPresetConfiguration widow in WindowingPresets)
            {
                if (widow.BodyPart == bodyPart)
                {
                    return widow;
                }
            }

            return null;
        }
        
    } //end of class
}

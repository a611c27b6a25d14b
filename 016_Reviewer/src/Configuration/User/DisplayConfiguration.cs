using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.Activation;

namespace Reviewer.Configuration.User
{
	[Serializable]
	public class DisplayConfiguration: ConfigurationBase
	{
        #region Constants

        public const float  DefaultReferenceLineWidth       = 1.0f;
        public const float DefaultActiveReferenceLineWidth  = 1.0f;

        public const string DisplayConfigurationFileName    = "Reviewer.Display.config";

        #endregion

		public bool RulerDisplayOn
		{
			get;
			set;
		}

		public bool OverlayDisplayOn
		{
			get;
			set;
		}

		public bool HideNonImageSeries
		{
			get ;
			set;
		}

		public bool DisplayToolbarText
		{
			get ;
			set;
		}

		public bool ShowDeleteConfirmation
		{
			get ;
			set;
		}

		public bool ShowExportConfirmation
		{
			get ;
			set;
		}

		public bool ShowImportConfirmation
		{
			get ;
			set;
		}

		public bool ShowDicomDiscExportWarning
		{
			get ;
			set;
		}

        public bool ShowLaterality
        {
            get;
            set;
        }

        public bool ShowViewConfirmation
        {
            get;
            set;
        }

        public float ReferenceLineWidth
        {
            get;
            set;
        }

        public float ActiveReferenceLineWidth
        {
            get;
            set;
        }

		/// <summary>
		/// Color cannot be serialized as XML, so it is stored through the hex string property
		/// instead.
		/// </summary>
		[XmlIgnore]
		public Color ReferenceLineColor
		{
            get;
            set;
		}

		[XmlIgnore]
		public Color ActiveReferenceLineColor
		{
            get;
            set;
		}

        public string ActiveReferenceLineColorH
        {
			// The ARGB value is written as eight hex digits, for example opaque red gives
			// "ffff0000".
			get { return string.Format("{0:x2}", ActiveReferenceLineColor.ToArgb()); }

            set 
			{
                try
                {
                    // Hex text that cannot be read falls back to orange rather than failing the
                    // load.
                    ActiveReferenceLineColor
						= Color.FromArgb(Convert.ToInt32(value, 16));
                }
                catch (System.Exception)
                {
                    ActiveReferenceLineColor = Color.Orange;
                }
			}
        }

        public string ReferenceLineColorH
        {
			get { return string.Format("{0:x2}", ReferenceLineColor.ToArgb()); }
            set 
			{
                try
                {
                    // Text that cannot be read falls back to lime.
                    ReferenceLineColor = Color.FromArgb(Convert.ToInt32(value, 16));
                }
                catch (System.Exception)
                {
                    ReferenceLineColor = Color.Lime;
                }
			}
        }

        public SmoothingMode AnnotationSmoothingMode
        {
            get;
            set;
        }

        public DisplayConfiguration()
        {
            OverlayDisplayOn = false;
            RulerDisplayOn = false;
            DisplayToolbarText = true;

            ShowDeleteConfirmation = true;
            ShowExportConfirmation = true;
            HideNonImageSeries = true;
            ShowDicomDiscExportWarning = true;
            ShowLaterality = true;
            ShowViewConfirmation = true;

            ReferenceLineWidth = DefaultReferenceLineWidth;
            ActiveReferenceLineWidth = DefaultActiveReferenceLineWidth;
            ReferenceLineColor = Color.Lime;
            ActiveReferenceLineColor = Color.Orange;

            AnnotationSmoothingMode = SmoothingMode.AntiAlias;
        }

        #region Static Methods

        public static string ConfigPath()
        {
            return Path.Combine(UserConfiguration.UserConfigurationDirectory, DisplayConfigurationFileName);
        }

        private static DisplayConfiguration DeSerialize(string path)
        {
            DisplayConfiguration returnVal = null;

            System.Xml.XmlReaderSettings settings
				= new System.Xml.XmlReaderSettings();
            settings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = false;

            using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (XmlReader xr = XmlReader.Create(fs, settings))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(DisplayConfiguration));
                    returnVal = xs.Deserialize(xr) as DisplayConfiguration;

                }
            }

            return returnVal;
        }

        #endregion

        #region Instance Methods

        public static DisplayConfiguration Load()
        {
            DisplayConfiguration returnVal = null;
            Debug.WriteLine("Loading Display Configuration...");
            string path = ConfigPath();
            string defaultPath = Path.Combine(ConfigurationManager.GetDefaultConfigurationRootPath(),
				DisplayConfigurationFileName);

            try
            {
                if (File.Exists(path))
                {
                    Debug.WriteLine("Loading user display configuration");
                    ApplicationTracer.WriteFormatted(TraceLevel.Verbose,
						"Loading user display configuration");
                    returnVal = DeSerialize(path);
                }
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Unable to open user display configuration: {0}.  Reason: {1}", path, ex.Message);
                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, ex);
            }

            // Unlike the user file, a failure to read the default file is not caught and reaches
            // the caller.
            if (returnVal == null)
            {
                Debug.WriteLine("Loading default display configuration");
                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Loading default display configuration");
                returnVal = DeSerialize(defaultPath);
            }

            return returnVal;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            DisplayConfiguration c = obj as DisplayConfiguration;

            if ((object)c == null) return false;

            return AreEqual(this, c);
        }

        public bool Equals(DisplayConfiguration dc)
        {
            if ((object)dc == null) return false;

            return AreEqual(this, dc);
        }

        public static bool operator ==(DisplayConfiguration dcA, DisplayConfiguration dcB)
        {
            if (object.ReferenceEquals(dcA, dcB)) return true;
            if (((object)dcA == null) || ((object)dcB == null)) return false;

            return AreEqual(dcA, dcB);
        }

        public static bool operator !=(DisplayConfiguration dcA, DisplayConfiguration dcB)
        {
            // Kept as the exact opposite of ==, so two nulls are equal and one null is not.
            if (((object)dcA == null) && ((object)dcB == null)) return false;
            if (((object)dcA == null) || ((object)dcB == null)) return true;

            return !AreEqual(dcA, dcB);
        }

        /// <summary>
        /// Compares all display settings except ruler, overlay and hide-non-image-series, so
        /// changing only those does not raise DisplayConfigurationChanged.
        /// </summary>
        private static bool AreEqual(DisplayConfiguration a, DisplayConfiguration b)
        {
            // The casts select this type's == operator, which returns early on reference equality
            // or null and does not call back into AreEqual.
            if (a == (DisplayConfiguration)null || b == (DisplayConfiguration)null) return false;
           
            if(a.ActiveReferenceLineColor == b.ActiveReferenceLineColor
                && a.ActiveReferenceLineWidth == b.ActiveReferenceLineWidth
                && a.AnnotationSmoothingMode == b.AnnotationSmoothingMode
                && a.DisplayToolbarText == b.DisplayToolbarText
                && a.ReferenceLineColor == b.ReferenceLineColor
                && a.ReferenceLineWidth == b.ReferenceLineWidth
                && a.ShowDeleteConfirmation == b.ShowDeleteConfirmation
                && a.ShowDicomDiscExportWarning == b.ShowDicomDiscExportWarning
                && a.ShowExportConfirmation == b.ShowExportConfirmation
                && a.ShowImportConfirmation == b.ShowImportConfirmation
                && a.ShowLaterality == b.ShowLaterality
                && a.ShowViewConfirmation == b.ShowViewConfirmation)
                return true;

            return false;
        }

		public override string GetConfigPath()
		{
			return ConfigPath();
		}

        #endregion
	}
}

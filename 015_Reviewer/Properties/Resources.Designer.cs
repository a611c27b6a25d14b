// Strongly typed access to 015's Properties/Resources.resx (cursor files and images; blank placeholders).
namespace Reviewer.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Reviewer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static byte[] cursorBlank
        {
            get { return (byte[])ResourceManager.GetObject("cursorBlank", resourceCulture); }
        }

        internal static byte[] cursorCircle
        {
            get { return (byte[])ResourceManager.GetObject("cursorCircle", resourceCulture); }
        }

        internal static byte[] cursorEllipse
        {
            get { return (byte[])ResourceManager.GetObject("cursorEllipse", resourceCulture); }
        }

        internal static byte[] cursorEyedropper
        {
            get { return (byte[])ResourceManager.GetObject("cursorEyedropper", resourceCulture); }
        }

        internal static byte[] cursorHandClosed
        {
            get { return (byte[])ResourceManager.GetObject("cursorHandClosed", resourceCulture); }
        }

        internal static byte[] cursorHandOpen
        {
            get { return (byte[])ResourceManager.GetObject("cursorHandOpen", resourceCulture); }
        }

        internal static byte[] cursorLine
        {
            get { return (byte[])ResourceManager.GetObject("cursorLine", resourceCulture); }
        }

        internal static byte[] cursorMagnify
        {
            get { return (byte[])ResourceManager.GetObject("cursorMagnify", resourceCulture); }
        }

        internal static byte[] cursorRectangle
        {
            get { return (byte[])ResourceManager.GetObject("cursorRectangle", resourceCulture); }
        }

        internal static byte[] cursorRoi
        {
            get { return (byte[])ResourceManager.GetObject("cursorRoi", resourceCulture); }
        }

        internal static byte[] cursorWindowing
        {
            get { return (byte[])ResourceManager.GetObject("cursorWindowing", resourceCulture); }
        }

        internal static System.Drawing.Bitmap clear
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("clear", resourceCulture); }
        }
    }
}

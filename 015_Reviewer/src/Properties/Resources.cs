using System.IO;

namespace Reviewer.Properties
{
    /// <summary>
    /// The program's embedded resources by name: each is read from the manifest resource
    /// Reviewer.Resources.&lt;name&gt;.&lt;ext&gt; (015_Reviewer/Resources/).
    /// </summary>
    internal class Resources
    {
        private static byte[] getBytes(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("Reviewer.Resources." + name))
            using (MemoryStream bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }

        internal static byte[] cursorBlank { get { return getBytes("cursorBlank.cur"); } }
        internal static byte[] cursorCircle { get { return getBytes("cursorCircle.cur"); } }
        internal static byte[] cursorEllipse { get { return getBytes("cursorEllipse.cur"); } }
        internal static byte[] cursorEyedropper { get { return getBytes("cursorEyedropper.cur"); } }
        internal static byte[] cursorHandClosed { get { return getBytes("cursorHandClosed.cur"); } }
        internal static byte[] cursorHandOpen { get { return getBytes("cursorHandOpen.cur"); } }
        internal static byte[] cursorLine { get { return getBytes("cursorLine.cur"); } }
        internal static byte[] cursorMagnify { get { return getBytes("cursorMagnify.cur"); } }
        internal static byte[] cursorRectangle { get { return getBytes("cursorRectangle.cur"); } }
        internal static byte[] cursorRoi { get { return getBytes("cursorRoi.cur"); } }
        internal static byte[] cursorWindowing { get { return getBytes("cursorWindowing.cur"); } }
    }
}

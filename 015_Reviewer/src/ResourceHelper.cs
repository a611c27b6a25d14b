namespace Reviewer
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// ResourceHelper for loading from resources
    /// </summary>
    public sealed class ResourceHelper
    {
        /// <summary>
        /// Private constructor, so the class is never instantiated; every member is static.
        /// </summary>
        private ResourceHelper()
        {
        }

        /// <summary>
        /// Gets the bitmap.
        /// </summary>
        /// <param name="assemblyType">Type of the assembly.</param>
        /// <param name="imageName">Name of the image.</param>
        /// <returns>The bitmap.</returns>
        public static Bitmap GetBitmap(Type assemblyType, string imageName)
        {
            // Passes makeTransparent as false, so the point is ignored.
            return GetBitmap(assemblyType, imageName, false, new Point(0, 0));
        }

        /// <summary>
        /// Gets the bitmap.
        /// </summary>
        /// <param name="assemblyType">Type of the assembly.</param>
        /// <param name="imageName">Name of the image.</param>
        /// <param name="transparentPixel">The transparent pixel.</param>
        /// <returns>The bitmap.</returns>
        public static Bitmap GetBitmap(Type assemblyType, string imageName, Point transparentPixel)
        {
            return GetBitmap(assemblyType, imageName, true, transparentPixel);
        }

        #region Private Methods
        private static Bitmap GetBitmap(Type assemblyType, string imageName, bool makeTransparent, Point transparentPixel)
        {
            Assembly resourceAssembly = Assembly.GetAssembly(assemblyType);
            Stream manifestStream = null;
            try
            {
                // imageName must be the full manifest resource name; a missing resource returns
                // null instead of throwing.
                manifestStream = resourceAssembly.GetManifestResourceStream(imageName);
                if (manifestStream == null)
                {
                    return null;
                }

                Bitmap bitmap = new Bitmap(manifestStream, true);
                if (makeTransparent)
                {
                    // Every pixel of this colour becomes transparent. The point must lie inside
                    // the image, or GetPixel throws.
                    Color transparentColor = bitmap.GetPixel(transparentPixel.X, transparentPixel.Y);
                    bitmap.MakeTransparent(transparentColor);
                }

                // The bitmap reads from its source stream for its whole lifetime, so it stays open.
                manifestStream = null;
                return bitmap;
            }
            finally
            {
                // Runs on every path; closes the stream on the null return and on any exception from decoding.
                if (manifestStream != null)
                {
                    manifestStream.Close();
                }
            }
        }
        #endregion //Private Methods
    }
}

/*
 * Picks a converter for a file extension, ignoring case, and only when the current activation
 * grants the matching feature. Create returns a new converter or null. SupportsExtension gives a
 * yes-or-no answer from its own feature checks without building anything. Images go to
 * BitmapConverter, JPEG 2000 goes to JPEG2000Converter, PDF goes to PdfConverter, word-processing
 * and markup formats go to DocumentConverter, and plain text goes to TxtConverter. The two
 * switches hold separate lists, so adding a format means editing both.
 */
using System;
using Reviewer.Common.Activation;

namespace Reviewer.Common.Conversion
{
    public class ConverterFactory
    {
        /// <summary>
        /// The extension is expected with its leading dot: for example ".tif" becomes ".TIF" and
        /// matches the image case. A null extension throws NullReferenceException from
        /// ToUpperInvariant.
        /// </summary>
        public static FileConverter Create(string fileExtension)
        {
            switch (fileExtension.ToUpperInvariant())
            {
                case ".BMP":
                    // BMP is allowed under either the mixed-image feature or the TWAIN acquisition
                    // feature, because BMP is also the format for acquired TWAIN images.
                    if (ActivationManager.Activation.HasFeature(Feature.ConvertMixedImageFile) ||
                        // BMP image or TWAIN image is valid and can convert to DICOM
                        ActivationManager.Activation.HasFeature(Feature.AquireTwain))
                    {
                        return new BitmapConverter();
                    }
                    // When the feature is missing, break leaves the switch and the method falls
                    // through to return null.
                    break;
                case ".TIF":
                case ".GIF":
                case ".PNG":
                case ".JPG":
                case ".JPEG":
                case ".JFIF":
                    if (ActivationManager.Activation.HasFeature(Feature.ConvertMixedImageFile))
                    {
                        return new BitmapConverter();
                    }
                    break;

                // JP2 files go to a dedicated converter that decodes the codestream itself,
                // instead of going through GDI+. A second feature also unlocks it.
                case ".JP2":
                    if (ActivationManager.Activation.HasFeature(Feature.ConvertMixedImageFile) ||
                        // jpeg2000 for Alderen Disc Support
                        ActivationManager.Activation.HasFeature(Feature.ReadAmicasDisc))
                    {
                        return new JPEG2000Converter();
                    }
                    break;

                case ".PDF":
                    if (ActivationManager.Activation.HasFeature(Feature.ConvertMixedDocumentFile))
                    {
                        return new PdfConverter();
                    }
                    break;

                // Word-processing, HTML, RTF, MHT and XML files all share DocumentConverter under
                // the mixed-document feature.
                case ".DOCX":
                case ".DOCM":
                case ".DOTX":
                case ".DOTM":
                case ".DOC":
                case ".DOT":
                case ".HTM":
                case ".HTML":
                case ".RTF":
                case ".MHT":
                case ".MHTML":
                case ".XML":
                    if (ActivationManager.Activation.HasFeature(Feature.ConvertMixedDocumentFile))
                    {
                        return new DocumentConverter();
                    }
                    break;

                // Plain text has its own converter, but the same feature gate as the other
                // documents.
                case ".TXT":
                    if (ActivationManager.Activation.HasFeature(Feature.ConvertMixedDocumentFile))
                    {
                        return new TxtConverter();
                    }
                    break;
            }

            // Null means either the extension is unlisted or the feature is not activated, so
            // callers must check for it before use.
            return null;
        }

        /// <summary>
        /// Gives a yes-or-no answer from its own case list and feature checks, without constructing
        /// a converter.
        /// </summary>
        public static bool SupportsExtension(string fileExtension)
        {
            switch (fileExtension.ToUpperInvariant())
            {
                case ".BMP":
                    return ActivationManager.Activation.HasFeature(Feature.ConvertMixedImageFile) ||
                        // BMP image or TWAIN image is valid and can convert to DICOM
                        ActivationManager.Activation.HasFeature(Feature.AquireTwain);
                case ".JPG":
                case ".JPEG":
                case ".JP2":
                case ".TIF":
                case ".GIF":
                case ".PNG":
                    return ActivationManager.Activation.HasFeature(Feature.ConvertMixedImageFile);

                case ".PDF":
                    return ActivationManager.Activation.HasFeature(Feature.ConvertMixedDocumentFile);

                case ".DOCX":
                case ".DOCM":
                case ".DOTX":
                case ".DOTM":
                case ".DOC":
                case ".DOT":
                case ".HTM":
                case ".HTML":
                case ".RTF":
                case ".TXT":
                case ".MHT":
                case ".MHTML":
                case ".XML":
                    return ActivationManager.Activation.HasFeature(Feature.ConvertMixedDocumentFile);
            }

            // Any extension not listed above is unsupported, whatever features are active.
            return false;
        }
    }
}

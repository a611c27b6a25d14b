/*
 * Base class for turning an external file into an in-memory DICOM Sequence. Each subclass
 * implements PerformConversion. Convert wraps it and, when EmbedOriginal is set, also stores the
 * raw source file in private tags. The overloads that take an ImageModificationHistory then apply
 * windowing, inversion and rotate/flip. When asked, they try to re-encode the result back into the
 * transfer syntax it had before that reprocessing. Protected helpers read pixel data and build an
 * 8-bit grayscale palette for subclasses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Display.Utilities;
using System.IO;
using LorbeRio.Display.LUT;

namespace Reviewer.Common.Conversion
{
    /// <summary>
    /// This class converts a file to another format (TIF, GIF, etc) into a DICOM
    /// Sequence (in memory DICOM image)
    /// </summary>
    public abstract class FileConverter : IDisposable
    {
        /// <summary>
        /// Transfer syntax UID given at construction. This class only stores it for subclasses.
        /// </summary>
        protected string m_OutputTransferSyntax = null;

        /// <summary>
        /// When true, Convert appends the whole source file to the result.
        /// </summary>
        public bool EmbedOriginal { get; set; }

        public FileConverter(string outputTransferSyntax)
        {
            
            m_OutputTransferSyntax = outputTransferSyntax;
        }

        /// <summary>
        /// Forwards to the virtual Dispose(bool), which subclasses override to release whatever
        /// they loaded.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        virtual public void Dispose(bool disposing)
        {
            
        }

        public Sequence Convert(string file, int pageNumber)
        {
            Sequence image = PerformConversion(file, pageNumber);

            if (EmbedOriginal)
            {
                // Private tags in group 0x4009. The creator at element 0x0040 reserves block
                // 0x40xx, so elements 0x4000 (the file name) and 0x4001 (the bytes) fall inside
                // that block.
                LO codefield = new LO(new DicomTag(0x40090040), "PRIRIREN CORPORATION 1.0");
                // Stores only the file name, without its directory.
                LT creator = new LT(new DicomTag(0x40094000), Path.GetFileName(file));
                OB data = new OB(new DicomTag(0x40094001));

                Stream srcStream = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                using (StreamDataReference dataReference = new StreamDataReference(srcStream, 0, (int)srcStream.Length))
                {
                    // The embedded bytes are written under the transfer syntax of the converted
                    // image.
                    data.SetData(dataReference, (string)image.TransferSyntax, false);
                }

                image.Add(codefield);
                image.Add(creator);
                image.Add(data);
            }
            return image;
        }

        public Sequence Convert(string file, int pageNumber, ImageModificationHistory modifications)
        {
            return Convert(file, pageNumber, modifications, false);
        }

        /// <summary>
        /// Order of work: convert, apply the last windowing, return early if the pixels are
        /// unchanged, remember the transfer syntax, reprocess the pixels, and finally re-encode if
        /// requested.
        /// </summary>
        public Sequence Convert(string file, int pageNumber, ImageModificationHistory modifications, bool attemptToMaintainOriginalXferSyntax)
        {
            Sequence image = Convert(file, pageNumber);

            if (modifications == null)
            {
                return image;
            }

            double width = 0.0;
            double level = 0.0;

            // Uses invariant culture so a width of 40.5 is written as "40.5" and never "40,5",
            // whatever the machine locale is.
            if (modifications.GetMostRecentWindowing(out level, out width))
            {
                CVOILUTModule module = new CVOILUTModule();
                module.Read(image);
                module.Set_WindowWidth(width.ToString(CultureInfo.InvariantCulture));
                module.Set_WindowCenter(level.ToString(CultureInfo.InvariantCulture));
                module.Write(image);
            }

            // Windowing alone leaves the pixels untouched, so the image returns here still in its
            // original encoding.
            if (!modifications.ImageModified())
            {
                return image;
            }

            // Saved before reprocessing, because reprocessing can return the image in a different
            // transfer syntax.
            string attemtedXferSyntax = image.TransferSyntax.UID;

            List<LUTModifier> lutModifiers = new List<LUTModifier>();

            if (modifications.InvertFlag)
            {
                lutModifiers.Add(new LUTModifierInvertPixels());
            }

            CImagePixelModule module2 = new CImagePixelModule();
            module2.Read(image);
            // Bits stored defaults to 8 when absent and is then forced to 8 or 16. For example, 12
            // bits becomes 16, and 1 bit becomes 8.
            int i = module2.GetFirst_BitsStored(8);

            if (i <= 8)
            {
                i = 8;
            }
            else
            {
                i = 0x10;
            }

            image = BitmapUtilities.ReprocessSequence(image, modifications.ImageRotateFlipArray, lutModifiers.ToArray(), i);

            if (!attemptToMaintainOriginalXferSyntax)
            {
                return image;
            }

            // Re-encoding happens only when the syntax changed and a writer exists that accepts
            // the image. Otherwise the reprocessed image is returned as it is.
            if (attemtedXferSyntax == image.TransferSyntax.UID)
            {
                return image;
            }

            IDicomStreamWriter encoder = DicomStreamManager.CreateWriter(attemtedXferSyntax, null);

            if (encoder == null)
            {
                return image;
            }

            if (!encoder.CanEncode(image))
            {
                return image;
            }

            image = encoder.Encode(image);

            return image;
        }

        /// <summary>
        /// Same steps as the overload above, with two differences. The source is converted using
        /// frame as its page number. The modified pixels are drawn into a Windows bitmap and copied
        /// back into the sequence at pageNumber, instead of going through ReprocessSequence.
        /// </summary>
        public virtual Sequence Convert(string file, int pageNumber, ImageModificationHistory modifications, bool attemptToMaintainOriginalXferSyntax, int frame)
        {
            Sequence image = Convert(file, frame);

            if (modifications == null)
            {
                return image;
            }

            double width = 0.0;
            double level = 0.0;

            if (modifications.GetMostRecentWindowing(out level, out width))
            {
                CVOILUTModule module = new CVOILUTModule();
                module.Read(image);
                module.Set_WindowWidth(width.ToString(CultureInfo.InvariantCulture));
                module.Set_WindowCenter(level.ToString(CultureInfo.InvariantCulture));
                module.Write(image);
            }

            if (!modifications.ImageModified())
            {
                return image;
            }

            string attemtedXferSyntax = image.TransferSyntax.UID;

            Bitmap modifiedBitmap = null;

            try
            {
                List<LUTModifier> lutModifiers = new List<LUTModifier>();

                if (modifications.InvertFlag)
                {
                    lutModifiers.Add(new LUTModifierInvertPixels());
                }

                CImagePixelModule module2 = new CImagePixelModule();
                module2.Read(image);
                int i = module2.GetFirst_BitsStored(8);

                if (i <= 8)
                {
                    i = 8;
                }
                else
                {
                    i = 0x10;
                }

                // Builds a bitmap with the rotate/flip steps and LUT modifiers applied, at the bit
                // depth chosen above.
                BitmapUtilities.CreateWindowsBitmap(ref modifiedBitmap, image, modifications.ImageRotateFlipArray, lutModifiers.ToArray(), new Size(-1, -1), i);
                BitmapUtilities.CopyBitmapToSequence(modifiedBitmap, pageNumber, ref image);
            }
            finally
            {
                // The intermediate bitmap is disposed even when building or copying throws.
                if (modifiedBitmap != null)
                {
                    modifiedBitmap.Dispose();
                }
            }

            if (!attemptToMaintainOriginalXferSyntax)
            {
                return image;
            }

            if (attemtedXferSyntax == image.TransferSyntax.UID)
            {
                return image;
            }

            IDicomStreamWriter encoder = DicomStreamManager.CreateWriter(attemtedXferSyntax, null);

            if (encoder == null)
            {
                return image;
            }

            if (!encoder.CanEncode(image))
            {
                return image;
            }

            image = encoder.Encode(image);

            return image;
        }

        abstract public Sequence PerformConversion(string file, int pageNumber);
 
        /// <summary>
        /// Copies the entire pixel data stream, at its full length, into a new byte array.
        /// </summary>
        protected byte[] ReadBytePixels(CImagePixelModule pixels)
        {
            OData data = pixels.PixelData;

            using (IDicomStreamReader reader = data.DataReader())
            {
                byte[] array = new byte[data.DataStreamLength];
                reader.GetByteArray(array, 0, (uint)data.DataStreamLength);
                return array;
            }
        }

        protected ushort[] ReadShortPixels(CImagePixelModule pixels)
        {
            OData data = pixels.PixelData;

            using (IDicomStreamReader reader = data.DataReader())
            {
                // Two bytes make one value, and an odd trailing byte is dropped. For example, 1001
                // bytes give 500 values.
                ushort[] array = new ushort[data.DataStreamLength / 2];
                reader.GetUInt16Array(array, 0, (uint)data.DataStreamLength / 2);
                return array;
            }
        }

        /// <summary>
        /// ColorPalette has no public constructor, so the palette is taken from a throwaway 1x1
        /// indexed bitmap. The Palette getter returns a copy, which stays usable after the bitmap
        /// is disposed. (i*255)/255 equals i, so entry i is the gray (i,i,i), running from 0 black
        /// to 255 white.
        /// </summary>
        protected ColorPalette CreateGrayscalePallete8()
        {
            uint value;
            using (Bitmap bitmap = new Bitmap(1, 1, PixelFormat.Format8bppIndexed))
            {
                ColorPalette pallete = bitmap.Palette;
                for (uint i = 0; i < 256; i++)
                {
                    value = (i * 255) / 255;
                    pallete.Entries[(int)i] = Color.FromArgb((int)value, (int)value, (int)value);
                }
                return pallete;
            }
        }
    }
}

/*
 * Drives conversion of a DICOM message's uncompressed pixel data and records the changed image
 * attributes back into the message. The constructor reads an image pixel module from the message.
 * DoConvert loads all pixel bytes, normalizes them, picks Convert8 or Convert16 by BitsAllocated,
 * and then writes the planar configuration, photometric interpretation and any modified bit fields
 * back. The base Convert8 and Convert16 only throw, so a working conversion needs a derived class
 * that overrides one of them. The m_Modified fields are state shared by the conversion and
 * UpdateSequenceWithModifiedValues, where -1 means the message's value is left as it is.
 */
namespace LorbeRio.Display.CLib
{
    using LorbeRio.Common.Lib.IOD.Module;
    using System;
    using System.Runtime.InteropServices;

    public partial class PixelConverter : IDisposable
    {
        /// <summary>
        /// Each field holds -1 until set. UpdateSequenceWithModifiedValues writes only values other
        /// than -1 and casts them to ushort, so they are meant to lie in 0..65535.
        /// </summary>
        private int m_ModifiedBitsAllocated;
        private int m_ModifiedBitsStored;
        private int m_ModifiedHighBit;
        private int m_ModifiedLargestPixelValue;
        private int m_ModifiedSmallestPixelValue;
        protected CImagePixelModule m_ImagePixels;
        protected LorbeRio.Common.Lib.DataElement.Sequence m_DicomMessage;

        /// <summary>
        /// DoConvert calls this after conversion. It first pushes the modified bit fields into the
        /// message, then sets m_ImagePixels to planar configuration 0 with the given photometric
        /// type; these settings reach the message when DoConvert later writes m_ImagePixels.
        /// </summary>
        protected virtual void UpdateDicomData(string photometricType)
        {
            this.UpdateSequenceWithModifiedValues();
            this.m_ImagePixels.Set_PlanarConfiguration(0);
            this.m_ImagePixels.Set_PhotometricInterpretation(photometricType);
        }

        /// <summary>
        /// Derived classes override this to convert samples stored in up to 8 allocated bits; the
        /// base version always throws. The format string has no placeholders, so the empty values
        /// array changes nothing.
        /// </summary>
        protected virtual void Convert8(
            byte[] normalizedInputPixels,
            int normalizedInputPixelsLength,
            [MarshalAs(UnmanagedType.U1)]
            bool planarData,
            [MarshalAs(UnmanagedType.U1)]
            bool signedData)
        {
            object[] values = new object[0];

            throw new ApplicationException(string.Format("Unsupported BitsAllocated 8", values));
        }

        /// <summary>
        /// Same contract as Convert8, for BitsAllocated from 9 to 16.
        /// </summary>
        protected virtual void Convert16(
            byte[] normalizedInputPixels,
            int normalizedInputPixelsLength,
            [MarshalAs(UnmanagedType.U1)]
            bool planarData,
            [MarshalAs(UnmanagedType.U1)]
            bool signedData)
        {
            object[] values = new object[0];

            throw new ApplicationException(string.Format("Unsupported BitsAllocated 16", values));
        }

        protected void DoConvert(string photometricType)
        {
            LorbeRio.Common.Lib.DicomStreams.IDicomStreamReader pixelReader = null;

            try
            {
                // Encapsulated pixel data is rejected before anything is read, so the message is
                // left unchanged.
                if (this.m_ImagePixels.PixelData.Encapsulated)
                {
                    throw new ApplicationException("PixelConverter.DoConvert. Expecting non-encapsulated data");
                }

                pixelReader = this.m_ImagePixels.PixelData.DataReader();

                // The whole pixel data is read into one buffer, and TotalByteLength is cast to
                // int, so it must stay below 2^31 bytes.
                byte[] pixelBuffer = new byte[(int)pixelReader.TotalByteLength];
                pixelReader.GetByteArray(pixelBuffer, 0, (uint)pixelBuffer.Length);

                int normalizedInputPixelsLength = 0;
                int bytePerInputLine;
                byte[] normalizedInputPixels = null;
                int samplesPerPixel;

                samplesPerPixel = (int)this.m_ImagePixels.GetFirst_SamplesPerPixel(1);
                // For 512 rows, 512 columns and 3 samples per pixel, the third argument to
                // Normalize is 512 * 512 * 3 = 786432.
                bytePerInputLine = (int)this.m_ImagePixels.GetFirst_Columns() * (int)samplesPerPixel;

                // Normalize fills normalizedInputPixels and its length through ref; these, not
                // pixelBuffer, are what Convert8 or Convert16 receive.
                Normalize(
                    pixelBuffer,
                    pixelBuffer.Length,
                    (int)this.m_ImagePixels.GetFirst_Rows() * (int)bytePerInputLine,
                    this.m_ImagePixels.GetFirst_BitsStored(),
                    this.m_ImagePixels.GetFirst_HighBit(),
                    this.m_ImagePixels.GetFirst_BitsStored(),
                    1,
                    ref normalizedInputPixels,
                    ref normalizedInputPixelsLength);

                bool planarData = false;

                if (this.m_ImagePixels.GetFirst_PlanarConfiguration(0) != 0)
                {
                    planarData = true;
                }

                bool signedData = false;

                if (this.m_ImagePixels.GetFirst_PixelRepresentation(0) != 0)
                {
                    signedData = true;
                }

                // Dispatch uses BitsAllocated, not BitsStored: values up to 8 go to Convert8, 9 to
                // 16 go to Convert16, and anything above 16 throws with the value in the message.
                int bitAllocated = (int)this.m_ImagePixels.GetFirst_BitsAllocated(8);

                if (bitAllocated <= 8)
                {
                    this.Convert8(
                        normalizedInputPixels,
                        normalizedInputPixelsLength,
                        planarData,
                        signedData);
                }
                else if (bitAllocated <= 16)
                {
                    this.Convert16(
                        normalizedInputPixels,
                        normalizedInputPixelsLength,
                        planarData,
                        signedData);
                }
                else
                {
                    int value = bitAllocated;

                    throw new ApplicationException(string.Format("Unsupported BitsAllocated {0}", value.ToString()));
                }

                // Runs only if the conversion did not throw.
                this.UpdateDicomData(photometricType);
            }
            finally
            {
                // The reader is disposed on every path, and if anything above threw, the writes
                // after this block are skipped.
                if (pixelReader != null)
                {
                    pixelReader.Dispose();
                }
            }

            // m_ImagePixels still carries the bit fields read in the constructor, so writing it
            // can put those back over the values written by UpdateDicomData. The second
            // UpdateSequenceWithModifiedValues call re-applies the modified values on top.
            this.m_ImagePixels.Write(this.m_DicomMessage);
            this.UpdateSequenceWithModifiedValues();
        }

        /// <summary>
        /// m_ImagePixels is read once here; DoConvert converts from it and writes it back into the
        /// same dicomMessage.
        /// </summary>
        public PixelConverter(LorbeRio.Common.Lib.DataElement.Sequence dicomMessage)
        {
            this.m_ModifiedBitsAllocated = -1;
            this.m_ModifiedBitsStored = -1;
            this.m_ModifiedHighBit = -1;
            this.m_ModifiedLargestPixelValue = -1;
            this.m_ModifiedSmallestPixelValue = -1;
            this.m_DicomMessage = dicomMessage;
            this.m_ImagePixels = new CImagePixelModule();
            this.m_ImagePixels.Read(this.m_DicomMessage);
        }

        private void ReleaseResources()
        {
        }

        public void UpdateSequenceWithModifiedValues()
        {
            // A fresh module is read from the message on each call, so only the modified fields
            // are changed and every other attribute is written back as it was read.
            CImagePixelModule imagePixels = new CImagePixelModule();

            imagePixels.Read(this.m_DicomMessage);

            int modifiedLargestPixelValue;
            int modifiedSmallestPixelValue;
            int modifiedHighBit;
            int modifiedBitsStored;
            int modifiedBitsAllocated = this.m_ModifiedBitsAllocated;

            if (modifiedBitsAllocated != -1)
            {
                imagePixels.Set_BitsAllocated((ushort)modifiedBitsAllocated);
            }

            modifiedBitsStored = this.m_ModifiedBitsStored;
            if (modifiedBitsStored != -1)
            {
                imagePixels.Set_BitsStored((ushort)modifiedBitsStored);
            }

            modifiedHighBit = this.m_ModifiedHighBit;
            if (modifiedHighBit != -1)
            {
                imagePixels.Set_HighBit((ushort)modifiedHighBit);
            }

            modifiedLargestPixelValue = this.m_ModifiedLargestPixelValue;
            if (modifiedLargestPixelValue != -1)
            {
                imagePixels.Set_LargestImagePixelValue(
                    new LorbeRio.Common.Lib.DataElement.US(
                        (LorbeRio.Common.Lib.DataElement.DicomTag)2621703u,
                        (ushort)modifiedLargestPixelValue));
            }

            modifiedSmallestPixelValue = this.m_ModifiedSmallestPixelValue;
            if (modifiedSmallestPixelValue != -1)
            {
                imagePixels.Set_SmallestImagePixelValue(
                    new LorbeRio.Common.Lib.DataElement.US(
                        (LorbeRio.Common.Lib.DataElement.DicomTag)2621702u,
                        (ushort)modifiedSmallestPixelValue));
            }

            imagePixels.Write(this.m_DicomMessage);
        }

        /// <summary>
        /// The base version has nothing to release. Derived classes override it, and Dispose passes
        /// true.
        /// </summary>
        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)]
            bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Converts 8-bit RGB pixels to limited-range YCbCr with 4:2:2 subsampling, writing four bytes per
 * pixel pair in the order Y1,Y2,Cb,Cr. Pairing, odd-count handling, buffer sizing and 16-bit
 * narrowing follow the same steps as the full-range 4:2:2 conversion. Only the coefficients
 * differ: they scale luma into a narrower range starting at 16 and centre chroma on 128. DoConvert
 * is called with "YBR_PARTIAL_422".
 */
using System;

using G = LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Display.CLib
{
    public class PixelConverterRGBToYBRPartial422 : PixelConverter
    {
        public PixelConverterRGBToYBRPartial422(G.Sequence dicomMessage) : base(dicomMessage)
        {
        }

        public unsafe static void Convert(byte* inputData, int inputLength, byte* outputData, int outputLength, bool planarData)
        {
            int offset;
            byte* s1 = inputData;
            byte* s2 = inputData + 1;
            byte* s3 = inputData + 2;

            offset = 3;

            if (planarData == true)
            {
                // For planar input each plane holds inputLength/3 bytes and the pointers step one
                // byte. Otherwise they start at offsets 0, 1 and 2 and step three.
                int outputSize = inputLength / 3;

                s1 = inputData;
                s2 = inputData + outputSize;
                s3 = inputData + (2 * outputSize);

                offset = 1;
            }

            int size = inputLength / 3;
            byte* outputEnd = outputData + outputLength;

            // Each pass consumes up to two input pixels and writes four bytes. It stops when the
            // input pixels run out or fewer than four output bytes remain.
            while (size > 0 && outputEnd - outputData >= 4)
            {
                uint A1 = *s1;
                uint B1 = *s2;
                uint C1 = *s3;

                size--;

                // A lone last pixel is read twice, because the pointers are not advanced when no
                // second pixel remains.
                if (size > 0)
                {
                    s1 = s1 + offset;
                    s2 = s2 + offset;
                    s3 = s3 + offset;

                    size--;
                }

                uint A2temp = *s1;
                uint A2 = A2temp;
                uint B2 = *s2;
                uint C2 = *s3;

                s1 = s1 + offset;
                s2 = s2 + offset;
                s3 = s3 + offset;

                double A = (A2 + A1) * 0.5;
                double B = (B2 + B1) * 0.5;
                double C = (C2 + C1) * 0.5;

                // The luma coefficients sum to 0.8588 and add 16, so black gives 16 and white
                // gives about 234.99, written as 234 after truncation. For grey inputs, Cb and Cr
                // stay at 128.
                double Y1 = B1 * 0.5041 + A1 * 0.2568 + C1 * 0.0979 + 16.0;
                double Y2 = B2 * 0.5041 + A2 * 0.2568 + C2 * 0.0979 + 16.0;
                double Cb = C * 0.4392 - (A * 0.1482 + B * 0.291) + 128.0;
                double Cr = A * 0.4392 - B * 0.3678 - C * 0.0714 + 128.0;

                // Bounds each value to 0..255 before the truncating cast to a byte.
                if (Y1 < 0)
                {
                    Y1 = 0;
                }
                else if (Y1 > 255)
                {
                    Y1 = 255;
                }
                if (Y2 < 0)
                {
                    Y2 = 0;
                }
                else if (Y2 > 255)
                {
                    Y2 = 255;
                }
                if (Cb < 0)
                {
                    Cb = 0;
                }
                else if (Cb > 255)
                {
                    Cb = 255;
                }
                if (Cr < 0)
                {
                    Cr = 0;
                }
                else if (Cr > 255)
                {
                    Cr = 255;
                }

                *outputData = (byte)((uint)Y1 & 255);
                outputData = outputData + 1;
                *outputData = (byte)((uint)Y2 & 255);
                outputData = outputData + 1;
                *outputData = (byte)((uint)Cb & 255);
                outputData = outputData + 1;
                *outputData = (byte)((uint)Cr & 255);
                outputData = outputData + 1;
            }
        }

        protected override unsafe void Convert8(byte[] normalizedInputPixels, int normalizedInputPixelsLength, bool planarData, bool signedData)
        {
            // Two pixels (6 input bytes) give (2+1)/2*4 = 4 bytes. Three pixels (9 bytes) give 8,
            // which leaves room for a second, self-paired pixel.
            byte[] ybr = new byte[(normalizedInputPixelsLength / 3 + 1) / 2 * 4];
            fixed (byte* input = normalizedInputPixels, output = ybr)
            {
                Convert(input, normalizedInputPixelsLength, output, ybr.Length, planarData);
            }
            SetPixelData(ybr);
        }

        protected override void Convert16(byte[] normalizedInputPixels, int normalizedInputPixelsLength, bool planarData, bool signedData)
        {
            Convert8(NarrowTo8(normalizedInputPixels, normalizedInputPixelsLength), normalizedInputPixelsLength / 2, planarData, signedData);
        }

        public void Convert()
        {
            DoConvert("YBR_PARTIAL_422");
        }
    }
}

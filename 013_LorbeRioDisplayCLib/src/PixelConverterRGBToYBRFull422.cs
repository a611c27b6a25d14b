/*
 * Converts 8-bit RGB pixels to full-range YCbCr with 4:2:2 chroma subsampling. Each pair of pixels
 * yields four bytes: both lumas, then one Cb and one Cr computed from the pair's averaged colour.
 * The static Convert walks the input as planar or interleaved and writes until the input pixels
 * run out or fewer than four output bytes remain. Convert8 sizes the result buffer for whole
 * pairs, and Convert16 narrows 16-bit samples first.
 */
using System;

using G = LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Display.CLib
{
    public class PixelConverterRGBToYBRFull422 : PixelConverter
    {
        public PixelConverterRGBToYBRFull422(G.Sequence dicomMessage) : base(dicomMessage)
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
                int outputSize = inputLength / 3;

                s1 = inputData;
                s2 = inputData + outputSize;
                s3 = inputData + (2 * outputSize);

                offset = 1;
            }

            int size = inputLength / 3;
            // Bounds the output, because each pass writes four bytes and the loop stops once fewer
            // than four remain.
            byte* outputEnd = outputData + outputLength;

            while (size > 0 && outputEnd - outputData >= 4)
            {
                uint A1 = *s1;
                uint B1 = *s2;
                uint C1 = *s3;

                size--;

                // With an odd pixel count, the last pixel has no partner. The pointers stay put,
                // so the second read repeats that pixel and pairs it with itself.
                if (size > 0)
                {
                    s1 = s1 + offset;
                    s2 = s2 + offset;
                    s3 = s3 + offset;

                    size--;
                }

                uint A2 = *s1;
                uint B2 = *s2;
                uint C2 = *s3;

                s1 = s1 + offset;
                s2 = s2 + offset;
                s3 = s3 + offset;

                // Chroma comes from the mean of the two pixels, while each Y uses its own pixel.
                // For example, red (255,0,0) beside black gives an A of 127.5.
                double A = (A2 + A1) * 0.5;
                double B = (B2 + B1) * 0.5;
                double C = (C2 + C1) * 0.5;

                double Y1 = B1 * 0.587 + A1 * 0.299 + C1 * 0.114;
                double Y2 = B2 * 0.587 + A2 * 0.299 + C2 * 0.114;
                double Cb = C * 0.5 - (B * 0.3313 + A * 0.1687) + 128.0;
                double Cr = A * 0.5 - B * 0.4187 - C * 0.0813 + 128.0;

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
            // Rounds the pixel count up to whole pairs of four bytes. For example, 15 input bytes
            // are 5 pixels, giving (5+1)/2*4 = 12 bytes: three pairs, with the last pixel paired
            // with itself.
            byte[] ybr = new byte[(normalizedInputPixelsLength / 3 + 1) / 2 * 4];
            fixed (byte* input = normalizedInputPixels, output = ybr)
            {
                Convert(input, normalizedInputPixelsLength, output, ybr.Length, planarData);
            }
            SetPixelData(ybr);
        }

        protected override void Convert16(byte[] normalizedInputPixels, int normalizedInputPixelsLength, bool planarData, bool signedData)
        {
            // Passes half the 16-bit byte count as the narrowed buffer's length.
            Convert8(NarrowTo8(normalizedInputPixels, normalizedInputPixelsLength), normalizedInputPixelsLength / 2, planarData, signedData);
        }

        public void Convert()
        {
            DoConvert("YBR_FULL_422");
        }
    }
}

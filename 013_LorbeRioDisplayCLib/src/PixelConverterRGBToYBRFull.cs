/*
 * Converts 8-bit RGB pixels to full-range YCbCr, written interleaved as Y,Cb,Cr with one output
 * triplet per input pixel. The static Convert does the per-pixel math over raw pointers. Convert8
 * pins a result buffer of the same size, runs Convert on it and passes the result to SetPixelData.
 * Convert16 narrows 16-bit samples through NarrowTo8 before doing the same. The parameterless
 * Convert starts the process through DoConvert with the "YBR_FULL" name.
 */
using System;

using G = LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Display.CLib
{
    public class PixelConverterRGBToYBRFull : PixelConverter
    {
        public PixelConverterRGBToYBRFull(G.Sequence dicomMessage) : base(dicomMessage)
        {
        }

        public unsafe static void Convert(byte* inputData, int inputLength, byte* outputData, int outputLength, bool planarData)
        {
            int offset;
            byte* s1 = inputData;
            byte* s2 = inputData + 1;
            byte* s3 = inputData + 2;

            // Interleaved input starts R, G and B at offsets 0, 1 and 2 and steps three bytes per
            // pixel; planar input moves the pointers to the plane starts and steps one byte.
            offset = 3;

            if (planarData == true)
            {
                int outputSize = Math.Min(outputLength, inputLength) / 3;

                s1 = inputData;
                s2 = inputData + outputSize;
                s3 = inputData + (2 * outputSize);

                offset = 1;
            }

            int size = Math.Min(outputLength, inputLength) / 3;

            while (size > 0)
            {
                size--;

                uint A = *s1;
                uint B = *s2;
                uint C = *s3;
                s1 = s1 + offset;
                s2 = s2 + offset;
                s3 = s3 + offset;

                // A, B and C are R, G and B. For pure red (255,0,0), Y is 76.245, Cb is 84.98 and
                // Cr is 255.5, so Cr is clamped to 255 below.
                double Y = B * 0.587 + A * 0.299 + C * 0.114;
                double Cb = C * 0.5 - (B * 0.3313 + A * 0.1687) + 128.0;
                double Cr = A * 0.5 - B * 0.4187 - C * 0.0813 + 128.0;

                // Each channel is clamped to 0..255 before the cast, and the cast truncates, so a
                // Y of 76.245 is written as 76.
                if (Y < 0)
                {
                    Y = 0;
                }
                else if (Y > 255)
                {
                    Y = 255;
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

                *outputData = (byte)((uint)Y & 255);
                outputData = outputData + 1;
                *outputData = (byte)((uint)Cb & 255);
                outputData = outputData + 1;
                *outputData = (byte)((uint)Cr & 255);
                outputData = outputData + 1;
            }
        }

        protected override unsafe void Convert8(byte[] normalizedInputPixels, int normalizedInputPixelsLength, bool planarData, bool signedData)
        {
            byte[] ybr = new byte[normalizedInputPixelsLength];
            fixed (byte* input = normalizedInputPixels, output = ybr)
            {
                Convert(input, normalizedInputPixelsLength, output, ybr.Length, planarData);
            }
            SetPixelData(ybr);
        }

        protected override void Convert16(byte[] normalizedInputPixels, int normalizedInputPixelsLength, bool planarData, bool signedData)
        {
            // Passes half the 16-bit byte count as the narrowed buffer's length, so 12 input bytes
            // give a length of 6.
            Convert8(NarrowTo8(normalizedInputPixels, normalizedInputPixelsLength), normalizedInputPixelsLength / 2, planarData, signedData);
        }

        public void Convert()
        {
            DoConvert("YBR_FULL");
        }
    }
}

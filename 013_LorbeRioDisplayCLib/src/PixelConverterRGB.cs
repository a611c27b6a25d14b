/*
 * Copies 8-bit RGB pixels into an output buffer that is always interleaved as R,G,B. Planar input,
 * stored as three consecutive planes, is interleaved during the copy, and other input is copied
 * byte for byte.
 */
using System;

using G = LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Display.CLib
{
    public class PixelConverterRGB : PixelConverter
    {
        public PixelConverterRGB(G.Sequence dicomMessage) : base(dicomMessage)
        {                 
        }       

        public unsafe static void CopyRGB(byte* inputData, int inputLength, byte* outputData, int outputLength, bool planarData)
        {
            if (planarData == true)
            {
                byte* s1 = inputData;
                // Each plane is a third of the input, so with 12 input bytes the planes start at
                // offsets 0, 4 and 8.
                byte* s2 = inputData + (inputLength / 3);
                byte* s3 = inputData + (inputLength / 3) * 2;

                // Stops at whichever buffer holds fewer whole pixels, so bytes past a multiple of
                // three are not written.
                int size = Math.Min(inputLength / 3, outputLength / 3);

                while (size > 0)
                {
                    size--;
                    *outputData++ = *s1++;
                    *outputData++ = *s2++;
                    *outputData++ = *s3++;
                }
            }
            else
            {
                int size1 = Math.Min(inputLength, outputLength);
                byte* s1 = inputData;

                while (size1 > 0)
                {
                    size1--;
                    *outputData++ = *s1++;
                }
            }
        }
    }
}

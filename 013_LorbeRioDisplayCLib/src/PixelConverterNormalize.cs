namespace LorbeRio.Display.CLib
{
    using System;
    using LorbeRio.Common.Lib.Misc;

    public partial class PixelConverter
    {
        /// <summary>
        /// Moves the stored bits of every sample down to bit 0 and keeps the top bitsStored of them,
        /// one byte per sample for up to 8 bits and two above; planar input (colorPlanes above 1) is
        /// interleaved on the way. A change of the values or of the sample size is recorded in the
        /// m_Modified fields that UpdateSequenceWithModifiedValues writes.
        /// </summary>
        public unsafe void Normalize(
            byte[] inputPixels,
            int inputLength,
            int sampleCount,
            int bitsAllocated,
            int highBit,
            int bitsStored,
            int colorPlanes,
            ref byte[] normalizedPixels,
            ref int normalizedLength)
        {
            if (bitsAllocated == 1)
            {
                // Packed one-bit samples, the first in the lowest bit, become a byte each.
                byte[] unpacked = new byte[sampleCount];
                for (int i = 0; i < sampleCount; i++)
                    unpacked[i] = (byte)((inputPixels[i / 8] >> (i % 8)) & 1);
                inputPixels = unpacked;
                inputLength = sampleCount;
            }
            int inputSampleSize = bitsAllocated <= 8 ? 1 : 2;
            int outputSampleSize = bitsStored <= 8 ? 1 : 2;
            int rightShift = Math.Max(0, highBit + 1 - bitsStored);
            int mask = (int)((1u << bitsStored) - 1);
            int count = inputLength / inputSampleSize;

            if (colorPlanes > 1)
            {
                count = Math.Min(count, sampleCount);
            }

            normalizedPixels = new byte[count * outputSampleSize];
            normalizedLength = normalizedPixels.Length;

            if (count > 0)
            {
                fixed (byte* inPtr = inputPixels, outPtr = normalizedPixels)
                {
                    int planes = Math.Max(1, colorPlanes);

                    if (inputSampleSize == 1)
                    {
                        PlanarPixels.InterleaveBytePlanes(inPtr, count, planes, outPtr, mask, rightShift);
                    }
                    else if (outputSampleSize == 1)
                    {
                        PlanarPixels.InterleaveWordToBytePlanes((ushort*)inPtr, count, planes, outPtr, mask, rightShift);
                    }
                    else
                    {
                        PlanarPixels.InterleaveWordPlanes((ushort*)inPtr, count, planes, (ushort*)outPtr, mask, rightShift);
                    }
                }
            }

            m_ModifiedBitsAllocated = outputSampleSize * 8;
            m_ModifiedBitsStored = bitsStored;
            m_ModifiedHighBit = bitsStored - 1;

            // Shifted samples hold other values, so the smallest and largest are counted again.
            if (rightShift > 0 && count > 0)
            {
                int min = int.MaxValue;
                int max = int.MinValue;

                for (int i = 0; i < count; i++)
                {
                    int value = outputSampleSize == 1 ? normalizedPixels[i] : BitConverter.ToUInt16(normalizedPixels, i * 2);
                    min = Math.Min(min, value);
                    max = Math.Max(max, value);
                }

                m_ModifiedSmallestPixelValue = min;
                m_ModifiedLargestPixelValue = max;
            }
        }

        /// <summary>
        /// Narrows samples of more than 8 bits to their top 8 for the byte converters, and records
        /// the new sizes both in m_ImagePixels and in the m_Modified fields.
        /// </summary>
        protected byte[] NarrowTo8(byte[] pixels, int length)
        {
            int bitsStored = this.m_ImagePixels.GetFirst_BitsStored(16);
            byte[] narrowed = new byte[length / 2];

            for (int i = 0; i < narrowed.Length; i++)
            {
                narrowed[i] = (byte)(BitConverter.ToUInt16(pixels, i * 2) >> Math.Max(0, bitsStored - 8));
            }

            m_ModifiedBitsAllocated = 8;
            m_ModifiedBitsStored = 8;
            m_ModifiedHighBit = 7;
            this.m_ImagePixels.Set_BitsAllocated(8);
            this.m_ImagePixels.Set_BitsStored(8);
            this.m_ImagePixels.Set_HighBit(7);
            return narrowed;
        }

        /// <summary>
        /// Replaces the pixel data that DoConvert writes back into the message (OData.SetData pads
        /// an odd length).
        /// </summary>
        protected void SetPixelData(byte[] pixels)
        {
            this.m_ImagePixels.PixelData.SetData(new StreamDataMemory(pixels), this.m_ImagePixels.PixelData.TransferSyntax, false);
        }
    }
}

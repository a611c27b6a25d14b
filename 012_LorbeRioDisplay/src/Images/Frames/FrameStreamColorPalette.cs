/*
 * Converts palette-indexed samples written to the stream into RGB data stored in the frame map.
 * WriteToFrame first checks that the converted output fits in the space left in the map. It then
 * pins the input buffer and picks byte or ushort pointers for the input and output from the
 * configured sample sizes. The run goes to the palette converter, and the shared map offset
 * advances past the bytes written.
 */
using System;
using LorbeRio.Display.CLib;

namespace LorbeRio.Display.Images.Frames
{
	/// <summary>
	/// Summary description for FrameStreamColorPalette.
	/// </summary>
	public class FrameStreamColorPalette : FrameStream
	{
		/// <summary>
		/// Input and output widths pick the pointer types; only 1 or 2 are accepted, and other
		/// values throw on the first write.
		/// </summary>
		private int m_InputSampleSizeInBytes;
		private int m_OutputSampleSizeInBytes;
		private PixelConverterColorPaletteToRGB m_ColorPalette;

		public FrameStreamColorPalette (FrameMap map, int inputSampleSizeInBytes, int outputSampleSizeInBytes, PixelConverterColorPaletteToRGB colorPalette) 
            : base(map) 
		{
			m_ColorPalette = colorPalette;
			m_InputSampleSizeInBytes = inputSampleSizeInBytes;
			m_OutputSampleSizeInBytes = outputSampleSizeInBytes;
		}

        protected override unsafe void WriteToFrame(byte[] buffer, int offset, int inputByteCount)
		{
			// Space left is the map's current length minus the position already written.
			int bytesRemaining = (int)(m_FrameMap.CurrentLength - m_MapOffset);
			// Integer division drops a trailing partial sample, so 5 bytes of 2-byte input give 2
			// samples.
			int samplesToConvert = inputByteCount / m_InputSampleSizeInBytes;
			// For example, 100 one-byte inputs with 2-byte output need 100 * 2 * 3 = 600 bytes.
			int bytesNeeded = samplesToConvert * m_OutputSampleSizeInBytes * 3; // x * 3 means maps to RGB

			// The check comes before any conversion, so a rejected write leaves the map offset
			// unchanged.
			if (bytesNeeded>bytesRemaining)
			{
				throw new ApplicationException("Buffer Overflow in FrameStreamColorPalette");
			}

            // Pinning takes element zero, so an empty buffer throws here even when inputByteCount
            // is zero.
            fixed (byte* pBuffer = &buffer[0])
            {
                if (m_InputSampleSizeInBytes == 1)
                {
                    byte* pInput = pBuffer + offset;

                    if (m_OutputSampleSizeInBytes == 1)
                    {
                        byte* pOutput = m_FrameMap.Data + m_MapOffset;
                        m_ColorPalette.Convert(pInput, samplesToConvert, pOutput);
                        // Advancing by the full RGB size makes the next write continue right after
                        // this run.
                        m_MapOffset += bytesNeeded;
                    }
                    else if (m_OutputSampleSizeInBytes == 2)
                    {						
                        ushort* pOutput = (ushort*)(m_FrameMap.Data + m_MapOffset);
                        m_ColorPalette.Convert(pInput, samplesToConvert, pOutput);
                        m_MapOffset += bytesNeeded;
                    }
                    else
                    {
                        throw new ApplicationException("Invalid outputSampleSizeInBytes");
                    }
                }
                else if (m_InputSampleSizeInBytes == 2)
                {
                    ushort* pInput = (ushort*)(pBuffer + offset);

                    if (m_OutputSampleSizeInBytes == 1)
                    {
                        byte* pOutput = m_FrameMap.Data + m_MapOffset;
                        m_ColorPalette.Convert(pInput, samplesToConvert, pOutput);
                        m_MapOffset += bytesNeeded;
                    }
                    else if (m_OutputSampleSizeInBytes == 2)
                    {						
                        ushort* pOutput = (ushort*)(m_FrameMap.Data + m_MapOffset);
                        m_ColorPalette.Convert(pInput, samplesToConvert, pOutput);
                        m_MapOffset += bytesNeeded;
                    }
                    else
                    {
                        throw new ApplicationException("Invalid outputSampleSizeInBytes");
                    }
                }
                else
                {
                    throw new ApplicationException("Invalid inputSampleSizeInBytes");
                }
            }
		}
	} // FrameStreamColorPalette
}

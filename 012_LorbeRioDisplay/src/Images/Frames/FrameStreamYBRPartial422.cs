/*
 * Converts YBR partial 4:2:2 bytes from the frame map into RGB as frame data is written out,
 * moving forward through the map.
 */
using System;
using System.Text;
using LorbeRio.Display.CLib;

namespace LorbeRio.Display.Images.Frames
{
  public unsafe class FrameStreamYBRPartial422 : FrameStream
  {
    /// <param name="map">FrameMap</param>
		public FrameStreamYBRPartial422(FrameMap map)
			: base(map)
		{
		}

    protected override void WriteToFrame(byte[] buffer, int offset, int count)
  	{
      // Map bytes used are count×6/4, so a count of 400 reads 600 bytes and advances m_MapOffset
      // by 600.
      var inputBufferLength = (count * 6) / 4;

      fixed (byte* outputBufferPtr = &buffer[0])
      {
           PixelConverterYBRPartial422ToRGB.Convert(outputBufferPtr + offset, count, m_FrameMap.Data + m_MapOffset, inputBufferLength);          
      }

      m_MapOffset += inputBufferLength;

    }
  }
}

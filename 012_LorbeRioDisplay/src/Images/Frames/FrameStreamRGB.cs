/*
 * Writes RGB bytes into a frame map and advances a write position after each write; the planar
 * flag is passed through to the copy routine.
 */
using System;
using LorbeRio.Display.CLib;

namespace LorbeRio.Display.Images.Frames
{
	/// <summary>
	/// Summary description for FrameStreamRGB.
	/// </summary>
	public class FrameStreamRGB : FrameStream
	{
		private bool m_PlanarData;

		public FrameStreamRGB (FrameMap map, bool planarData) : base(map) 
		{
			m_PlanarData = planarData;
		}

        protected override unsafe void WriteToFrame(byte[] buffer, int offset, int count)
		{
			long bytesRemaining = m_FrameMap.CurrentLength - m_MapOffset;

			// Rejects writes longer than the bytes that remain: with CurrentLength 300 and a map
			// offset of 290, only 10 bytes fit.
			if (count < 0 || count > bytesRemaining)
			{
				throw new ApplicationException("Buffer Overflow in FrameStreamRGB");
			}

			// Comparing against Length - count keeps offset + count inside the buffer without
			// computing the sum.
			if (offset < 0 || offset > buffer.Length - count)
			{
				throw new ArgumentOutOfRangeException("offset");
			}

            fixed (byte* a = buffer)
            {
                PixelConverterRGB.CopyRGB(a + offset, count, m_FrameMap.Data + m_MapOffset, count, m_PlanarData);
                m_MapOffset += count;
            }
		}

	} // FrameStreamRGB
}

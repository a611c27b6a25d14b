using System;
using LorbeRio.Display.CLib;


namespace LorbeRio.Display.Images.Frames
{
    /// <summary>
    /// Stream that turns YBR full input into RGB as it is written to the frame.
    /// </summary>
    public class FrameStreamYBRFull : FrameStream
    {
        private bool m_PlanarData;

        public FrameStreamYBRFull(FrameMap map, bool planarData)
            : base(map)
        {
            m_PlanarData = planarData;
        }

        protected override unsafe void WriteToFrame(byte[] buffer, int offset, int count)
        {
            long bytesRemaining = m_FrameMap.CurrentLength - m_MapOffset;
            if (count < 0 || count > bytesRemaining)
            {
                throw new ApplicationException("Frame buffer overrun");
            }
            fixed (byte* bp = &buffer[0])
            {
                PixelConverterYBRFullToRGB.Convert(bp + offset, count, m_FrameMap.Data + m_MapOffset, count, m_PlanarData);
            }
            m_MapOffset += count;
        }
    }
}

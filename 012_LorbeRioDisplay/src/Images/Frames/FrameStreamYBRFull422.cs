/*
 * A frame stream for YBR full 4:2:2 data that converts each written block to RGB on the way into
 * the frame map. It advances the offset by the converted size rather than the input size.
 */
using System;
using LorbeRio.Display.CLib;


namespace LorbeRio.Display.Images.Frames
{
    public class FrameStreamYBRFull422  : FrameStream
    {
        public FrameStreamYBRFull422(FrameMap map)
            : base(map)
        {
        }

        protected override unsafe void WriteToFrame(byte[] buffer, int offset, int count)
        {
            int available = (int) (m_FrameMap.CurrentLength - m_MapOffset);
            // The RGB output is 6/4 of the input size, so 400 input bytes need 600 bytes free. The
            // check is done in long so that count * 6 cannot overflow.
            if (count < 0 || ((long) count*6)/4 > available)
            {
                throw new ApplicationException("Frame buffer overrun");
            }
            int rgbBufSize = (count*6)/4;
            fixed (byte* bp = &buffer[0])
            {
                PixelConverterYBRFull422ToRGB.Convert(bp + offset, count, m_FrameMap.Data + m_MapOffset, rgbBufSize);
            }
            // Advances by the output bytes written, not by count.
            m_MapOffset += rgbBufSize;
        }
    }
}

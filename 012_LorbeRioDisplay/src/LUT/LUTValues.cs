/*
 * A lookup table over a closed integer pixel range. Entry i holds the output for pixel minPixel +
 * i. It starts as the identity mapping, can be reshaped by a LUTModifier, or shifted so its
 * outputs start at zero.
 */
namespace LorbeRio.Display.LUT
{
    public class LUTValues
    {
        private int[] m_Values;
        private int m_MinPixel;
        private int m_MaxPixel;
        public int[] Values
        {
            get { return (m_Values); }
        }
        public int MinPixel
        {
            get { return (m_MinPixel); }
        }
        public int MaxPixel
        {
            get { return (m_MaxPixel); }
        }
        public unsafe LUTValues(int minPixel, int maxPixel)
        {
            m_MinPixel = minPixel;
            m_MaxPixel = maxPixel;
            // Holds one entry per value in the inclusive range: -1024 to 3071 gives 4096 entries.
            m_Values = new int[(maxPixel - minPixel) + 1];
            fixed (int* varray = &m_Values[0])
            {
                int* val = varray;
                for (int i = minPixel; i <= maxPixel; i++)
                    *val++ = i;
            }
        }
        /// <summary>
        /// Inputs outside the range clamp to the end entries, so 5000 on a table ending at 3071
        /// returns the 3071 entry.
        /// </summary>
        public int Lookup(int pixel)
        {
            if (pixel < m_MinPixel)
                pixel = m_MinPixel;
            else if (pixel > m_MaxPixel)
                pixel = m_MaxPixel;
            return (m_Values[pixel - m_MinPixel]);
        }
        /// <summary>
        /// A null modifier leaves the table unchanged.
        /// </summary>
        public void Modify(LUTModifier mod)
        {
            if (mod != null)
                mod.ModifyValues(m_Values, m_MinPixel, m_MaxPixel);
        }
        /// <summary>
        /// Subtracts minPixel from every entry. An identity table over -1024..3071 becomes 0..4095,
        /// while MinPixel and MaxPixel keep their signed values, so Lookup still takes signed
        /// input.
        /// </summary>
        public unsafe void ConvertToUnsigned()
        {
            if (m_MinPixel == 0)
                return;
            fixed (int* iptr = &m_Values[0])
            {
                int* ip = iptr;
                int cnt = m_MaxPixel - m_MinPixel + 1;
                int minPix = m_MinPixel;
                while (cnt-- > 0)
                {
                    /* apply offset to make it unsigned */
                    *ip -= minPix;
                    ip++;
                }
            }
        }
    }
}

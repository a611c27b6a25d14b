/*
 * Applies a window centre/width transform in place to a lookup table of pixel values, mapping
 * entries into minPixel..maxPixel. A width of 1 or less acts as a hard threshold at the centre.
 * Wider windows map linearly between the window edges and clamp outside them. CompareTo counts two
 * modifiers as equal only when the base comparison passes and width and centre match exactly.
 */
using System;
using System.Collections.Generic;

namespace LorbeRio.Display.LUT

{
    public class LUTModifierLinear : LUTModifier
    {
        public double Width
        {
            get
            {
                return m_Width;
            }

            set
            {
                m_Width = value;
            }
        }
        private double m_Width;

        public double Center
        {
            get
            {
                return m_Center;
            }

            set
            {
                m_Center = value;
            }
        }
        private double m_Center;


        protected LUTModifierLinear()
        {
        }


        public LUTModifierLinear(double windowCenter, double windowWidth)
        {
            m_Center = windowCenter;
            m_Width = windowWidth;
        }

        public unsafe override void ModifyValues(int[] lutValues, int minPixel, int maxPixel)
        {
            if (m_Width <= 1)
            {
                double centerLocal = m_Center;

                // With the threshold at minPixel, an entry equal to minPixel would map to
                // maxPixel. Raising the threshold to minPixel + 1 sends that entry to minPixel.
                if (centerLocal == minPixel)
                {
                    centerLocal = minPixel + 1;
                }

                // An empty array throws when its first element is pinned.
                fixed (int* fpLut = &lutValues[0])
                {
                    int* lutValue = fpLut;

                    for (int ctr = 0, len = lutValues.Length; ctr < len; ctr++)
                    {
                        int value = (int)*lutValue;

                        if (value < centerLocal)
                        {
                            *lutValue = minPixel;
                        }
                        else
                        {
                            *lutValue = maxPixel;
                        }

                        lutValue++;
                    }
                }
            }
            else
            {
                // The centre is lowered by 0.5 and the width by 1 before the edges are computed.
                // Example: centre 40, width 400 and range 0..255 give c = 39.5, w = 399, minValue
                // = −160 and maxValue = 239. An entry of 40 then maps to ((0.5/399) + 0.5) × 255 ≈
                // 127.8, truncated to 127.
                double c = (double)m_Center - 0.5;
                double w = (double)m_Width - 1;

                int minValue = (int)(c - w / 2);
                int maxValue = (int)(c + w / 2);
                double factor = (double)maxPixel - (double)minPixel;

                fixed (int* fpLut = &lutValues[0])
                {
                    int* lutValue = fpLut;

                    // This loop runs maxPixel − minPixel + 1 times, not over the array length, so
                    // the array must hold at least that many entries.
                    for (int loop = minPixel; loop <= maxPixel; loop++)
                    {
                        int value = (int)*lutValue;
                        if (value <= minValue)
                        {
                            *lutValue = minPixel;
                        }
                        else if (value > maxValue)
                        {
                            *lutValue = maxPixel;
                        }
                        else
                        {
                            *lutValue = (int)(((((double)value - c) / w) + 0.5) * factor + minPixel);
                        }
						lutValue++;
                    }	
				}
            }
        }

        public override LUTModifier Clone()
        {
            LUTModifier to = new LUTModifierLinear();

            CopyTo(to);
            return to;
        }


        public override void CopyTo(LUTModifier to)
        {
            base.CopyTo(to);

            LUTModifierLinear lmWindow = (LUTModifierLinear)to;

            lmWindow.m_Width = this.m_Width;
            lmWindow.m_Center = this.m_Center;
        }

        public override bool CompareTo(LUTModifier to)
        {
            if (!(to is LUTModifierLinear))
            {
                return false;
            }

            if (!base.CompareTo(to))
            {
                return false;
            }

            LUTModifierLinear lmWindow = (LUTModifierLinear)to;

            if (this.m_Width != lmWindow.m_Width)
                return false;

            if (this.m_Center != lmWindow.m_Center)
                return false;

            return true;
        }
    }
}

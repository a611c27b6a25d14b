/*
 * Represents a VOI transform as up to two stacked parts: an explicit lookup table, and a linear or
 * sigmoid window that runs on the table's output. One constructor takes ready parts, one takes a
 * function name with centre and width, and one takes an explicit table whose value range seeds a
 * linear window. The base centre and width kept from construction are what Reset returns the
 * window to; Set changes the live window. Clone and CopyTo deep-copy both parts.
 */
using System;
using System.Collections.Generic;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Display.LUT
{
    public class LUTModifierVOI : LUTModifier
    {
        public enum VoiTypes
        {
            Explicit,
            Linear,
            Sigmoid
        }

        /// <summary>
        /// Set by the function and table constructors. The constructor taking ready parts leaves
        /// them at 0, so Reset on such an object sets centre 0 and width 0.
        /// </summary>
        private double m_BaseWidth;
        private double m_BaseCenter;
        private LUTModifierLinear m_LutModifierWindowCenter;
        private LUTModifierExplicit m_LutModifierExplicit;

        public VoiTypes VoiType
        {
            get
            {
                return m_VoiType;
            }
        }
        private VoiTypes m_VoiType;


        public string Explanation
        {
            get
            {
                return m_Explanation;
            }
        }
        private string m_Explanation = "";


        public double CurrentWidth
        {
            get
            {
                // Returns −1 when there is no window part.
                if (m_LutModifierWindowCenter == null)
                {
                    return -1;
                }

                return m_LutModifierWindowCenter.Width;
            }
        }



        public double CurrentCenter
        {
            get
            {
                if (m_LutModifierWindowCenter == null)
                {
                    return -1;
                }

                return m_LutModifierWindowCenter.Center;
            }
        }



        protected LUTModifierVOI()
        {
        }


        /// <summary>
        /// Keeps the given parts as they are, without copying. Either may be null, and ModifyValues
        /// then skips it.
        /// </summary>
        public LUTModifierVOI(
            string explanation
        ,   VoiTypes voiType
        ,   LUTModifierLinear lutModifierWindowCenter
        ,   LUTModifierExplicit lutModifierExplicit)
        {
            m_Explanation = explanation;
            m_VoiType = voiType;
            m_LutModifierWindowCenter = lutModifierWindowCenter;
            m_LutModifierExplicit = lutModifierExplicit;
        }

        public LUTModifierVOI(string explanation, string function, double center, double window)
        {
            m_Explanation = explanation;

            m_LutModifierExplicit = null;
            m_BaseWidth = window;
            m_BaseCenter = center;

            // Matching ignores case and surrounding spaces. Only SIGMOID selects the sigmoid
            // window; any other name, including an empty one, gives a linear window. A null
            // function throws on Trim.
            switch (function.Trim().ToUpper())
            {
                case "SIGMOID":
                    {
                        m_LutModifierWindowCenter = new LUTModifierSigmoid(m_BaseCenter, m_BaseWidth);
                        m_VoiType = VoiTypes.Sigmoid;
                    }
                    break;

                default:
                    {
                        m_LutModifierWindowCenter = new LUTModifierLinear(m_BaseCenter, m_BaseWidth);
                        m_VoiType = VoiTypes.Linear;
                    }
                    break;
            }
        }

        public LUTModifierVOI(string explanation, DataElementBase lutDescriptor, DataElementBase lutData)
        {
            m_Explanation = explanation;
            m_LutModifierExplicit = new LUTModifierExplicit(lutDescriptor, lutData);

            int min, max;
            m_LutModifierExplicit.GetMinMax(out min, out max);
            // The window spans the table's output range. Example: min 0 and max 4095 give width
            // 4095 and centre 2047.5.
            m_BaseWidth = (double)max - (double)min;
            m_BaseCenter = min + m_BaseWidth / 2;
            m_VoiType = VoiTypes.Explicit;

            m_LutModifierWindowCenter = new LUTModifierLinear(m_BaseCenter, m_BaseWidth);
        }


        public override void ModifyValues(int[] lutValues, int minPixel, int maxPixel)
        {
            // Order matters: the explicit table rewrites the values first, and the window then
            // acts on its output.
            if (m_LutModifierExplicit != null)
            {
                m_LutModifierExplicit.ModifyValues(lutValues, minPixel, maxPixel);
            }

            if (m_LutModifierWindowCenter != null)
            {
                m_LutModifierWindowCenter.ModifyValues(lutValues, minPixel, maxPixel);
            }
        }



        public virtual void Reset()
        {
            Set(m_BaseCenter, m_BaseWidth);
        }


        /// <summary>
        /// Returns false when there is no window or both values already match exactly. It returns
        /// true after changing them, so the result reports whether anything changed.
        /// </summary>
        public virtual bool Set(double windowCenter, double windowWidth)
        {
            if (m_LutModifierWindowCenter == null)
                return false;

            if (windowCenter == m_LutModifierWindowCenter.Center &&
                windowWidth == m_LutModifierWindowCenter.Width)
                return false;

            m_LutModifierWindowCenter.Width = windowWidth;
            m_LutModifierWindowCenter.Center = windowCenter;

            return true;
        }


        public override LUTModifier Clone()
        {
            LUTModifier to = new LUTModifierVOI();
            CopyTo(to);
            return to;
        }


        public override void CopyTo(LUTModifier to)
        {
            base.CopyTo(to);

            LUTModifierVOI lmVoi = (LUTModifierVOI)to;

            lmVoi.m_BaseCenter = m_BaseCenter;
            lmVoi.m_BaseWidth = m_BaseWidth;
            lmVoi.m_Explanation = m_Explanation;
            lmVoi.m_VoiType = m_VoiType;

            // Target parts are cleared before cloning, so the target never keeps old parts or
            // shares parts with the source. A missing source part stays null on the target.
            lmVoi.m_LutModifierWindowCenter = null;
            lmVoi.m_LutModifierExplicit = null;

            if (m_LutModifierWindowCenter != null)
            {
                lmVoi.m_LutModifierWindowCenter = (LUTModifierLinear)m_LutModifierWindowCenter.Clone();
            }

            if (m_LutModifierExplicit != null)
            {
                lmVoi.m_LutModifierExplicit = (LUTModifierExplicit)m_LutModifierExplicit.Clone();
            }
        }


        private bool CompareLutModifierWindowCenter(LUTModifierLinear t)
        {
            // Two missing parts match, one missing part does not match, and otherwise the parts
            // compare themselves.
            if (m_LutModifierWindowCenter == null && t == null)
            {
                return true;
            }

            if (m_LutModifierWindowCenter == null || t == null)
            {
                return false;
            }

            return m_LutModifierWindowCenter.CompareTo(t);
        }


        private bool CompareLutExplicit(LUTModifierExplicit t)
        {
            if (m_LutModifierExplicit == null && t == null)
            {
                return true;
            }

            if (m_LutModifierExplicit == null || t == null)
            {
                return false;
            }

            return m_LutModifierExplicit.CompareTo(t);
        }


        /// <summary>
        /// Equality depends only on the two parts. Explanation, VOI type and base values are not
        /// compared, and the base-class comparison is not run.
        /// </summary>
        public override bool CompareTo(LUTModifier to)
        {
            if (!(to is LUTModifierVOI))
            {
                return false;
            }

            LUTModifierVOI lmVoi = (LUTModifierVOI)to;

            if (!CompareLutModifierWindowCenter(lmVoi.m_LutModifierWindowCenter))
                return false;

            if (!CompareLutExplicit(lmVoi.m_LutModifierExplicit))
                return false;

            return true;
        }
    }
}

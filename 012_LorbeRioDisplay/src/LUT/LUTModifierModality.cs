using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.Images;

namespace LorbeRio.Display.LUT
{
    /// <summary>
    /// The modality LUT of an image: the first Modality LUT Sequence item when there is one,
    /// else Rescale Slope and Intercept; an image with neither is left as stored.
    /// </summary>
    public class LUTModifierModality : LUTModifier
    {
        private LUTModifierExplicit m_LutModifierExplicit;
        private double m_RescaleSlope = 1.0;
        private double m_RescaleIntercept = 0.0;
        private string m_Type = "";
        private bool m_Rescaled;

        public LUTModifierModality(Sequence imageSequence)
        {
            CModalityLUTModule module = new CModalityLUTModule();
            module.Read(imageSequence);

            if (module.ModalityLUTSequence.Count > 0)
            {
                var item = module.ModalityLUTSequence[0];
                m_LutModifierExplicit = new LUTModifierExplicit(item.LUTDescriptor, item.LUTData);
                m_Type = item.GetFirst_ModalityLUTType("");
                m_Rescaled = true;
                return;
            }

            if (module.RescaleSlope.Count > 0)
            {
                m_RescaleSlope = module.RescaleSlope.GetDoubleValue(0);
                m_Rescaled = true;
            }
            if (module.RescaleIntercept.Count > 0)
            {
                m_RescaleIntercept = module.RescaleIntercept.GetDoubleValue(0);
                m_Rescaled = true;
            }
            m_Type = module.GetFirst_RescaleType("");
        }

        /// <summary>
        /// Stored values (PX) without a modality LUT, else the units its type names.
        /// </summary>
        public PixelUnits GetPixelUnits()
        {
            switch (m_Type.Trim().ToUpper())
            {
                case "HU":
                    return PixelUnits.HU;
                case "OD":
                    return PixelUnits.OD;
                default:
                    return m_Rescaled ? PixelUnits.Unspecified : PixelUnits.PX;
            }
        }

        public override void ModifyValues(int[] lutValues, int minPixel, int maxPixel)
        {
            if (m_LutModifierExplicit != null)
            {
                m_LutModifierExplicit.ModifyValues(lutValues, minPixel, maxPixel);
                return;
            }

            if (m_RescaleSlope == 1.0 && m_RescaleIntercept == 0.0)
                return;

            for (int i = 0; i < lutValues.Length; i++)
                lutValues[i] = (int)Math.Round(lutValues[i] * m_RescaleSlope + m_RescaleIntercept);
        }
    }
}

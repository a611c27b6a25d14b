using System;

namespace LorbeRio.Display.LUT
{
    /// <summary>
    /// VOI LUT Function SIGMOID: the output runs along a logistic curve over the window instead of
    /// a straight line, from minPixel far below the centre to maxPixel far above it.
    /// </summary>
    public class LUTModifierSigmoid : LUTModifierLinear
    {
        protected LUTModifierSigmoid()
        {
        }

        public LUTModifierSigmoid(double windowCenter, double windowWidth) : base(windowCenter, windowWidth)
        {
        }

        public override void ModifyValues(int[] lutValues, int minPixel, int maxPixel)
        {
            double range = (double)maxPixel - minPixel;
            double width = Math.Max(Width, 1.0);

            for (int i = 0; i < lutValues.Length; i++)
                lutValues[i] = (int)(range / (1.0 + Math.Exp(-4.0 * (lutValues[i] - Center) / width)) + minPixel);
        }

        public override LUTModifier Clone()
        {
            LUTModifier to = new LUTModifierSigmoid();

            CopyTo(to);
            return to;
        }
    }
}

/*
 * A screen-space point built on GraphicPointF from a PointF, two floats or two doubles. It adds
 * offsetting by a ScreenSizeF, copying, and a comparison that is passed to the base Compare.
 */
#region Using Directives

using LorbeRio.Display.CLib;
using System.Drawing;

#endregion

namespace LorbeRio.Display.GraphicTypes {
    public class ScreenPointF : GraphicPointF {
        public ScreenPointF(PointF p)
            : base(p) {
            return;
        }
        public ScreenPointF(float x, float y)
            : base(x, y) {
            return;
        }
        public ScreenPointF(double x, double y)
            : base(x, y) {
            return;
        }
        /// <summary>
        /// Passes the Width and Height of the size's SizeF to the base Offset overload.
        /// </summary>
        public void Offset(ScreenSizeF offset) {
            this.Offset(offset.SizeF.Width, offset.SizeF.Height);
        }
        /// <summary>
        /// Builds a new instance from the current X and Y instead of returning this object.
        /// </summary>
        public ScreenPointF Clone() {
            PointF p = this.PointF;

            return new ScreenPointF(p.X, this.PointF.Y);
        }
        public bool IsSame(ScreenPointF r) {
            return this.Compare(r);
        }
    }
}

using LorbeRio.Display.GraphicTypes;

namespace LorbeRio.Display.Annotations
{
    /// <summary>
    /// One grab handle of a selected annotation: the hit code that IsMouseOver returns over it
    /// and where it sits in image coordinates.
    /// </summary>
    public class GrabHandleInfo
    {
        public enum GrabHandleNames
        {
            None = MouseHit.Nowhere,
            Move = MouseHit.HitInside
        }

        private int m_Hit;
        private ImagePointF m_ImageLocation;

        public int Hit
        {
            get { return m_Hit; }
        }

        public ImagePointF ImageLocation
        {
            get { return m_ImageLocation; }
        }

        public GrabHandleInfo(int hit, ImagePointF imageLocation)
        {
            m_Hit = hit;
            m_ImageLocation = imageLocation;
        }
    }

    /// <summary>
    /// Hit codes of the Cobb's angle: the body moves both lines, the handles one end point each.
    /// </summary>
    public enum HandleHitTestResult
    {
        FillGroup = MouseHit.HitInside,
        Line1Point1 = MouseHit.HitUser,
        Line1Point2,
        Line2Point1,
        Line2Point2
    }
}

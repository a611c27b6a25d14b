using System.Drawing.Drawing2D;

namespace LorbeRio.Display.GraphicTypes
{
    /// <summary>
    /// Marks a GraphicsPath as being in image coordinates; it holds the given path without copying
    /// it.
    /// </summary>
    public class ImageGraphicsPath
    {
        private GraphicsPath m_Path;
        public GraphicsPath Path
        {
            get { return m_Path; }
        }
        public ImageGraphicsPath(GraphicsPath p)
        {
            m_Path = p;
        }
    }
}

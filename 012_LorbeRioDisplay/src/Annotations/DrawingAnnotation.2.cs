/*
 * Keeps a GDI+ path with a back and fore colour for an annotation, and repaints only the path's
 * bounds. Each colour setter invalidates the view both before and after storing the new value, so
 * the old and new looks are both redrawn. Drawing is left to the base class, and HitTest returns 0
 * for every point.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using LorbeRio.Display.GraphicTypes;

namespace LorbeRio.Display.Annotations
{
  /// <summary>
  /// Summary description for DrawingAnnotation.
  /// </summary>
  public class DrawingAnnotation : Annotation
  {
    protected GraphicsPath m_Path = new GraphicsPath();
    protected Color m_BackColor = Color.Transparent;
    protected Color m_ForeColor = Color.Transparent;

    public DrawingAnnotation(string name)
      : base (name)
    {
      IsSelectable = true;
    }

    public GraphicsPath Path
    {
      get { return m_Path; }
    }

    public void SetBackColor(DicomViewGDI view, Color value)
    {
      // An equal colour returns at once, so no repaint is queued.
      if (m_BackColor == value) return;
      Invalidate(view);
      m_BackColor = value;
      Invalidate(view);
    }

    public Color BackColor
    {
      get { return m_BackColor; }
    }

    public void SetForeColor(DicomViewGDI view, Color value)
    {
      if (m_ForeColor == value) return;
      Invalidate(view);
      m_ForeColor = value;
      Invalidate(view);
    }

    public Color ForeColor
    {
      get { return m_ForeColor; }
    }

    public override void DrawTo(DicomViewGDI view, Graphics g)
    {
      base.DrawTo (view, g);
    }

    public override void Invalidate(DicomViewGDI view)
    {
      // The path's bounding box is the only area repainted, so anything drawn outside it is not
      // refreshed by this override.
      view.Invalidate(Path.GetBounds());
    }

    public override int HitTest(DicomViewGDI view, ScreenPointF screenPoint)
    {
      return 0;
    }
  }
}

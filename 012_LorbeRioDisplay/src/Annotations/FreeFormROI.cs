/*
 * Builds a closed freehand region from image-space points and labels it with a text annotation.
 * MovePoint moves the last point, which follows the cursor, and FixPoint commits it by appending a
 * copy. Complete drops that trailing copy, rebuilds the shape, and adds a label only when at least
 * three points remain. Update turns the points into a closed curve on the drawing path, and
 * re-runs the image analyzer only when the analyzer is new or the curve points changed. Drag moves
 * every point for hit code 1, or a single vertex for handle codes from 25 up.
 */
using System.Drawing;
using System.Collections.Generic;

using LorbeRio.Display.GraphicTypes;
using LorbeRio.Display.Images;

namespace LorbeRio.Display.Annotations
{
  /// <summary>
  /// Summary description for FreeFormROI.
  /// </summary>
  public class FreeFormROI : GraphicsPathAnnotation 
  {
    /// <summary>
    /// Vertices in image coordinates; the last entry is the point still following the cursor.
    /// </summary>
    private List<ImagePointF> m_Points = new List<ImagePointF>();
    /// <summary>
    /// Curve points from the previous Update, compared against the new ones to skip needless
    /// analyzer work.
    /// </summary>
    private PointF[] m_LastPoints;

    public FreeFormROI(string name)
      : base (name)
    {
      IsSelectable = true;
    }

    public override void Dispose()
    {
      base.Dispose();

      // Releases the label created in Complete.
      if (m_TextAnnotation != null)
      {
        m_TextAnnotation.Dispose();
        m_TextAnnotation = null;
      }
    }

    public override bool Complete(DicomViewGDI view)
    {
      Invalidate(view);

      FixPoint(view);

      // For [A,B,C] with C far from B, FixPoint gives [A,B,C,C] and this gives [A,B,C]; if C lies
      // within 2 of B, nothing was appended and the result is [A,B].
      m_Points.RemoveAt(m_Points.Count - 1);
      Update(view);
      Invalidate(view);

      // With fewer than three vertices no label is created and the caller gets false.
      if (m_Points.Count < 3)
      {
        return false;
      }

      // Passing this shape makes the label's selection follow the region's selection.
      m_TextAnnotation = new TextAnnotation(Name + ".Text", true, this);
      m_TextAnnotation.SetTextFontFamily(view, FontFamily.GenericSansSerif);
      m_TextAnnotation.SetTextFontSize(view, 8.0f);
      {
        view.AddAnnotation(m_TextAnnotation);
        // A placeholder text gives the label non-null lines and a measured size before
        // UpdateROIText runs.
        m_TextAnnotation.SetText(view, ".");
        m_TextAnnotation.AnchorMarker = false;
      }
      UpdateROIText(view);

      // This must follow the text update, because ROITextLocation uses the label's measured size.
      m_TextAnnotation.SetImageLocation(view, ROITextLocation(view));

      return true;
    }

    protected override void AddGrabHandles(DicomViewGDI view)
    {
      base.AddGrabHandles(view);

      // Handle ids 25+index map back to a vertex index in Drag.
      for (int index = 0; index < m_Points.Count; index++)
      {
        AddGrabHandle(new GrabHandleInfo(
          25 + index, m_Points[index]));
      }
    }

    /// <summary>
    /// Places the label above and to the left of the region's top-left bounding corner, raised by 5
    /// more image units. With a minimum x of 100, a minimum y of 50 and a text size of 30×10, the
    /// result is (70,35).
    /// </summary>
    public ImagePointF ROITextLocation(DicomViewGDI view)
    {
      ImageSizeF imageTextSize = view.ConvertToImageCoordinates(
        m_TextAnnotation.TextSize);

      double left = double.MaxValue;
      double top = double.MaxValue;
      foreach (ImagePointF point in m_Points)
      {
        PointF p = point.PointF;
        if (p.X < left)
        {
          left = p.X;
        }
        if (p.Y < top)
        {
          top = p.Y;
        }
      }

      return new ImagePointF(left - imageTextSize.Width, top - imageTextSize.Height - 5);
    }

    public void MovePoint(DicomViewGDI view, ScreenPointF pt)
    {
      MovePoint(view, view.ConvertToImageCoordinates(pt));
    }

    public void MovePoint(DicomViewGDI view, ImagePointF pt)
    {
      // The first call seeds a fixed start point and a floating point at the same place.
      if (m_Points.Count == 0)
      {
        m_Points.Add(pt);
        m_Points.Add(pt);
      }

      Invalidate(view);
      m_Points[m_Points.Count - 1] = pt;
      Update(view);
      Invalidate(view);
    }

    public void FixPoint(DicomViewGDI view)
    {
      Invalidate(view);

      // At least one point must exist, so MovePoint has to run first.
      ImagePointF p = m_Points[m_Points.Count - 1];

      if (m_Points.Count > 1)
      {
        ImagePointF p2 = m_Points[m_Points.Count - 2];
        // A point less than 2 image units from the previous vertex is not committed, which avoids
        // stacked duplicates.
        if (p2.Distance(p) < 2.0)
        {
          return;
        }
      }

      m_Points.Add(p);

      Update(view);
      Invalidate(view);
    }

    public override void Update(DicomViewGDI view)
    {
      base.Update(view);
      bool recalculate = false;

      if (m_DicomImageAnalyzer == null)
      {
        recalculate = true;
        m_DicomImageAnalyzer = new DicomImageAnalyzer(view.Image);
      }

      PointF[] points;
      int index = 0;
      // Two points alone enclose no area, so a thin quadrilateral is built with the same pair
      // shifted by 2 in x and in y.
      if (m_Points.Count == 2)
      {
        points = new PointF[4];
        points[0] = m_Points[0].PointF;
        points[1] = m_Points[1].PointF;
        points[2] = new PointF(points[1].X + 2.0f, points[1].Y + 2.0f);
        points[3] = new PointF(points[0].X + 2.0f, points[0].Y + 2.0f);
      }
      else
      {
        // Repeating the first point at the end closes the outline; 3 vertices give 4 curve points.
        points = new PointF[m_Points.Count + 1];
        for (; index < m_Points.Count; index++)
        {
          points[index] = m_Points[index].PointF;
        }
        points[index] = m_Points[0].PointF;
      }

      if (! recalculate)
      {
        if ((m_LastPoints == null) || (m_LastPoints.Length != points.Length))
        {
          recalculate = true;
        }
        else
        {
          for (index = 0; index < m_LastPoints.Length; index++)
          {
            if ((m_LastPoints[index].X != points[index].X)
              || (m_LastPoints[index].Y != points[index].Y))
            {
              recalculate = true;
              break;
            }
          }
        }
      }
      // Stored before the path is built, so the next Update compares against this call's points.
      m_LastPoints = points;

      m_Drawing.Path.AddCurve(points);
      m_Drawing.Path.CloseAllFigures();

      if (recalculate)
      {
        // The analyzer and the label text are refreshed only when the geometry actually changed.
        m_DicomImageAnalyzer.Update(m_Drawing.Path);

        if (m_TextAnnotation != null)
        {
          UpdateROIText(view);
        }
      }
    }

    public override void Drag(DicomViewGDI view, ImagePointF imagePoint)
    {
      int mouseHit = this.DragMouseHit;
      switch (mouseHit)
      {
        // Whole-shape move: every vertex and the label shift by the same delta, and a zero delta
        // returns before any repaint.
        case 1:
        {
          ImageSizeF delta = ComputeDragDelta(imagePoint);
          double dX = delta.SizeF.Width, dY = delta.SizeF.Height;

          if (dX == 0 && dY == 0)
          {
            return;
          }

          Invalidate(view);

          for (int index = 0; index < m_Points.Count; index++)
          {
            ImagePointF pt = m_Points[index];
            m_Points[index] = new ImagePointF(pt.X+dX, pt.Y+dY);
          }

          Update(view);
          Invalidate(view);

          if (m_TextAnnotation != null)
          {
            m_TextAnnotation.Offset(view, delta);
            m_TextAnnotation.CallUpdateGrabHandles(view);
          }
          break;
        }
        default:
        {
          // Other hit codes are treated as vertex handles (25+index); codes outside that range go
          // to the base drag.
          mouseHit -= 25;
          if ((mouseHit >= 0) && (mouseHit < m_Points.Count))
          {
            Invalidate(view);
            m_Points[mouseHit] = imagePoint;
            Update(view);
            Invalidate(view);
          }
          else
          {
            base.Drag(view, imagePoint);
          }
          break;
        }
      }
    }
  }
}

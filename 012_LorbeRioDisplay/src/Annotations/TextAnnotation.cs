/*
 * Draws multi-line text at an anchor in image coordinates, optionally with a small circle on the
 * anchor and the text set 5 screen pixels away from it. When autosizing, SetText measures the
 * lines and stores the text size. The text and marker rectangles are recomputed from the anchor
 * through the view on every call, and invalidation covers both, grown by 2. Selection changes are
 * copied to an associated ROI shape. Drags move the anchor unless the annotation is flagged for
 * density.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using LorbeRio.Display.GraphicTypes;

namespace LorbeRio.Display.Annotations
{
  /// <summary>
  /// Summary description for TextAnnotation.
  /// </summary>
  public class TextAnnotation : DrawingAnnotation
  {
    protected FontStyle m_TextStyle = FontStyle.Regular;

    private ImagePointF m_Location = new ImagePointF(0,0);
    /// <summary>
    /// Screen gap from the anchor to the text's top-left corner, applied only while the marker is
    /// shown.
    /// </summary>
    private ScreenSizeF m_TextOffset = new ScreenSizeF(5,5);
    /// <summary>
    /// Diameter of the anchor circle in screen pixels; the circle is centred on the anchor.
    /// </summary>
    private ScreenSizeF m_AnchorMarkerSize = new ScreenSizeF(4,4);
    /// <summary>
    /// When true, SetText replaces m_TextSize with the measured size of the text.
    /// </summary>
    private bool m_AutoSize = true;
    private ScreenSizeF m_TextSize = new ScreenSizeF(0,0);
    private string m_Text = null;
    /// <summary>
    /// m_Text split on '\n'; each entry is drawn on its own row.
    /// </summary>
    private string [] m_TextLines = null;
    protected FontFamily m_TextFontFamily = new FontFamily(GenericFontFamilies.SansSerif);
    protected float m_TextFontSize = 10;
    private bool m_AnchorMarker = true;
    /// <summary>
    /// Shape whose selected state and grab handles follow this label's.
    /// </summary>
    private ROIAnnotation m_AssocShape;

    /// <summary>
    /// When true, Drag leaves the label where it is.
    /// </summary>
    public bool IsDensityAnnotation { get; set; }

    public ScreenSizeF TextSize
    {
      get { return m_TextSize; }
    }

    public FontStyle TextStyle
    {
      get { return m_TextStyle; }
    }

    public FontFamily TextFontFamily
    {
      get { return m_TextFontFamily; }
    }

    public float TextFontSize
    {
      get { return m_TextFontSize; }
    }

    public string Text
    {
      get { return m_Text; }
    }

    public bool AnchorMarker
    {
      get { return m_AnchorMarker; }
      set { m_AnchorMarker = value; }
    }

    public TextAnnotation(string name, bool autoSize)
      : base (name)
    {
      IsDensityAnnotation = false; 
      m_AutoSize = autoSize;
      m_Text = null;
      IsSelectable = true; 
    }

    /// <summary>
    /// m_Text stays null, so nothing is drawn until SetText is called.
    /// </summary>
    public TextAnnotation(string name, bool autoSize, ROIAnnotation annotation)
      : base (name)
    {
      IsDensityAnnotation = false; 
      m_AutoSize = autoSize;
      m_AssocShape = annotation; 
      IsSelectable = true; 
    }

    public void SetTextStyle(DicomViewGDI view, FontStyle value)
    {
      if (m_TextStyle == value) return;
      m_TextStyle = value;
      Invalidate(view);
    }

    public void SetTextFontFamily(DicomViewGDI view, FontFamily value)
    {
      if (m_TextFontFamily == value) return;
      Invalidate(view);
      m_TextFontFamily = value;
      Invalidate(view);
    }

    public void SetTextFontSize(DicomViewGDI view, float value)
    {
      if (m_TextFontSize == value) return;
      Invalidate(view);
      m_TextFontSize = value;
      Invalidate(view);
    }

    /// <summary>
    /// For an anchor at screen (100,100), shifting by half of the 4×4 size gives the rectangle
    /// (98,98,4,4).
    /// </summary>
    public ScreenRectangleF MarkerRectScreen(DicomViewGDI view)
    {
      ScreenPointF point = view.ConvertToScreenCoordinates(m_Location);
      point.Offset(-m_AnchorMarkerSize.Width/2, 
        -m_AnchorMarkerSize.Height/2);
      return new ScreenRectangleF(point, m_AnchorMarkerSize);
    }

    /// <summary>
    /// Without the marker, the text starts exactly at the anchor.
    /// </summary>
    public ScreenRectangleF TextRectScreen(DicomViewGDI view)
    {
      ScreenPointF point = view.ConvertToScreenCoordinates(m_Location);
      if (m_AnchorMarker)
      {
        point.Offset(m_TextOffset);
      }
      return new ScreenRectangleF(point, m_TextSize);
    }

    public void SetText(DicomViewGDI view, string value)
    {
      // String equality compares contents, so setting the same text again does no measuring or
      // repaint.
      if (m_Text == value) return;
      
      m_Text = value;
      char [] splitter = {'\n'};
      m_TextLines = m_Text.Split(splitter);
      if (m_AutoSize)
      {
        // This repaints the area the old text used before its size changes.
        Invalidate(view);
        using (Graphics g = view.CreateGraphics())
        {          
          using (Font font = new Font(m_TextFontFamily, m_TextFontSize, m_TextStyle))
          {
            // Height is the font's line height times the number of lines, and width is the widest
            // line rounded up. Two lines measuring 40.2 and 55.7 with a line height of 13 give
            // 56×26.
            int height = font.Height * m_TextLines.Length;
            string longestLine = string.Empty;
            int width = 0;
            for (int index = 0; index < m_TextLines.Length; index++)
            {
              SizeF size = g.MeasureString(m_TextLines[index],font);
              if (size.Width > width)
              {
                width = (int)Math.Ceiling(size.Width);
              }
            }
            
            m_TextSize = new ScreenSizeF(width, height);
          }
        }
      }
      // This repaints the area at the new size.
      Invalidate(view);
    }
    
    public void CallUpdateGrabHandles(DicomViewGDI view)
    {
      UpdateGrabHandles(view);
    }

    public override void DrawTo(DicomViewGDI view, Graphics g)
    {
      base.DrawTo (view, g);

      // Until text is set only the base drawing appears.
      if (m_Text == null)
      {
        return;
      }

      if (m_AnchorMarker)
      {
        ScreenRectangleF rect = MarkerRectScreen(view);
        using (Pen pen = new Pen(m_ForeColor, 1.0f))
        {
          // Inset keeps the stroke inside the marker rectangle, so it stays within the area
          // Invalidate covers.
          pen.Alignment = PenAlignment.Inset;
          g.DrawEllipse(pen, rect.Rectangle);
        }
      }

      ScreenRectangleF textRect = TextRectScreen(view);

      // Fill in background color, if not transparent.
      if (m_BackColor != Color.Transparent)
      {
        using (Brush brush = new SolidBrush(m_BackColor))
        {
          g.FillRectangle(brush, textRect.Rectangle);
        }
      }

      using (Font font = new Font(m_TextFontFamily, m_TextFontSize, m_TextStyle))
      {
        using (Brush brush = new SolidBrush(m_ForeColor))
        {
          PointF point = textRect.Rectangle.Location;
          float x = point.X;
          float y = point.Y;

          // Each row advances by its own measured height, while sizing in SetText uses font.Height
          // per line.
          foreach (string text in m_TextLines)
          {
            g.DrawString(text, font, brush, x, y);

            SizeF size = g.MeasureString(text, font);
            y += size.Height;
          }
        }
      }
    }

    public void MoveLocation(DicomViewGDI view, ImageSizeF imagePointOffset)
    {
      Invalidate(view);
      m_Location.Offset(imagePointOffset);
      Invalidate(view);
    }

    public void SetImageLocation(DicomViewGDI view, ImagePointF imagePointLocation)
    {
      Invalidate(view);
      // A copy is stored because m_Location is later changed in place by Offset, which must not
      // alter the caller's point.
      m_Location = imagePointLocation.Clone() as ImagePointF;
      Invalidate(view);
    }

    public void SetScreenLocation(DicomViewGDI view, ScreenPointF screenPointLocation)
    {
      Invalidate(view);
      m_Location = view.ConvertToImageCoordinates(screenPointLocation);
      Invalidate(view);
    }

    public override void Invalidate(DicomViewGDI view)
    {
      base.Invalidate(view);
      ScreenRectangleF textRect = TextRectScreen(view);
      // The 2-pixel margin covers strokes drawn on the rectangle's edge.
      textRect.Inflate(new ScreenSizeF(2,2));
      view.Invalidate(textRect);
      
      if (m_AnchorMarker)
      {
        ScreenRectangleF markerRect = MarkerRectScreen(view);
        markerRect.Inflate(new ScreenSizeF(2,2));
        view.Invalidate(markerRect);
      }
    }

    public override int Select(DicomViewGDI view, ImagePointF imagePoint)
    {
      // The hit code becomes the selected state; when it changes, handles are rebuilt and the same
      // state is pushed to the associated shape.
      int value = this.IsMouseOver(view, imagePoint);
      if (SelectedFlag != value)
      {
        Invalidate(view);
        SelectedFlag = value;
        UpdateGrabHandles(view);
        Invalidate(view);

        if (m_AssocShape != null)
        {
          m_AssocShape.SelectedFlag = value;
          m_AssocShape.CallUpdateGrabHandles(view);
          m_AssocShape.Invalidate(view);
        }
      }
      return SelectedFlag;
    }

    /// <summary>
    /// Clearing also deselects the associated shape, so label and region never stay split.
    /// </summary>
    public override void Unselect(DicomViewGDI view)
    {
      if (SelectedFlag != 0)
      {
        Invalidate(view);
        SelectedFlag = 0;
        UpdateGrabHandles(view);
        Invalidate(view);

        if (m_AssocShape != null)
        {
          m_AssocShape.SelectedFlag = 0;
          m_AssocShape.CallUpdateGrabHandles(view);
          m_AssocShape.Invalidate(view);
        }
      }
    }

    protected override void AddGrabHandles(DicomViewGDI view)
    {
      base.AddGrabHandles (view);

      // Handles sit on the text rectangle in image coordinates: ids 6–9 are the corners, 2 is
      // top-middle, 4 bottom-middle, 3 left-middle and 5 right-middle.
      ImageRectangleF r = view.ConvertToImageCoordinates(TextRectScreen(view));
      float left = r.RectangleF.Left,
        top = r.RectangleF.Top,
        right = r.RectangleF.Right, 
        bottom = r.RectangleF.Bottom;
      AddGrabHandle(new GrabHandleInfo(6, new ImagePointF(left, top)));
      AddGrabHandle(new GrabHandleInfo(7, new ImagePointF(right, top)));
      AddGrabHandle(new GrabHandleInfo(8, new ImagePointF(left, bottom)));
      AddGrabHandle(new GrabHandleInfo(9, new ImagePointF(right, bottom)));
      AddGrabHandle(new GrabHandleInfo(2, new ImagePointF((left + right) / 2.0f, top)));
      AddGrabHandle(new GrabHandleInfo(4, new ImagePointF((left + right) / 2.0f, bottom)));
      AddGrabHandle(new GrabHandleInfo(3, new ImagePointF(left, (top + bottom) / 2.0f)));
      AddGrabHandle(new GrabHandleInfo(5, new ImagePointF(right, (top + bottom) / 2.0f)));
    }

    public override int IsMouseOver(DicomViewGDI view, ImagePointF imagePoint)
    {
      // A non-zero base result wins; otherwise a point inside the text rectangle gives 1 and
      // anything else gives 0.
      int value = base.IsMouseOver (view, imagePoint);
      if (value != 0)
      {
        return value;
      }

      ScreenRectangleF textRect = TextRectScreen(view);
      ImageRectangleF imageRect = view.ConvertToImageCoordinates(textRect);
      if (imageRect.Contains(imagePoint))
      {
        return 1;
      }

      return 0;
    }

    /// <summary>
    /// Bit flags naming which edges Adjust moves; they may be combined.
    /// </summary>
    [Flags]
    enum AdjustFlags
    {
      Left    = 1,
      Top     = 2,
      Right   = 4,
      Bottom  = 8
    }

    public override void Update(DicomViewGDI view)
    {
      base.Update (view);
    }

    /// <summary>
    /// Moving the left or top edge shifts the anchor and grows the size by the same delta, while
    /// the right or bottom edge only grows the size.
    /// </summary>
    private void Adjust(DicomViewGDI view, ImagePointF imagePoint, AdjustFlags flags)
    {
      ImageSizeF delta = ComputeDragDelta(imagePoint);

      Invalidate(view);

      if ((flags & AdjustFlags.Left) == AdjustFlags.Left)
      {
        ImageSizeF dX = new ImageSizeF(delta.SizeF.Width, 0);
        m_Location.Offset(dX);
        m_TextSize.Inflate(dX);
      }
      if ((flags & AdjustFlags.Right) == AdjustFlags.Right)
      {
        ImageSizeF dX = new ImageSizeF(delta.SizeF.Width, 0);
        m_TextSize.Inflate(dX);
      }
      if ((flags & AdjustFlags.Top) == AdjustFlags.Top)
      {
        ImageSizeF dY = new ImageSizeF(0, delta.SizeF.Height);
        m_Location.Offset(dY);
        m_TextSize.Inflate(dY);
      }
      if ((flags & AdjustFlags.Bottom) == AdjustFlags.Bottom)
      {
        ImageSizeF dY = new ImageSizeF(0, delta.SizeF.Height);
        m_TextSize.Inflate(dY);
      }

      Update(view);
      Invalidate(view);
    }

    /// <summary>
    /// FreeFormROI calls this to move the label together with its region.
    /// </summary>
    public void Offset(DicomViewGDI view, ImageSizeF offset)
    {
      Invalidate(view);
      m_Location.Offset(offset);
      Update(view);
      Invalidate(view);
    }

    public override void Drag(DicomViewGDI view, ImagePointF imagePoint)
    {
      // Density labels stay fixed; every other hit code moves the whole label by the drag delta.
      if (IsDensityAnnotation)
        return; 
      
      int mouseHit = this.DragMouseHit;

      ImageSizeF offset = ComputeDragDelta(imagePoint);

      Offset(view, offset);
    }
  }
}

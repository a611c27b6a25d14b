using System;
using System.Drawing;
using System.Windows.Forms;

using LorbeRio.Display.GraphicTypes;

namespace LorbeRio.Display.Overlays
{
	/// <summary>
	/// A scale bar along the bottom or right edge of the view, in centimetres of the image's pixel
	/// spacing at the view's scale, with a tick per centimetre and, when asked, a marker where
	/// the mouse is.
	/// </summary>
	public class RulerOverlay : BaseTextOverlay
	{
		public enum Alignments
		{
			Bottom,
			Right
		}

		private const int Thickness = 40;
		private const int TickLength = 6;
		// The viewer's border lies over the view's right edge; the vertical ruler's label keeps clear of it.
		private const int RightMargin = 4;
		private static readonly int[] s_LengthsCm = { 50, 20, 10, 5, 2, 1 };

		private Alignments m_Alignment;
		private Color m_LineColor = Color.Yellow;
		private bool m_ShowMouseMarker;
		private Point m_MouseLocation = new Point(-1, -1);

		public RulerOverlay(DicomViewGDI view, string overlayName, Alignments alignment) : base(view, overlayName)
		{
			m_Alignment = alignment;
			m_View.MouseMove += View_MouseMove;
		}

		protected override void Dispose(bool disposing)
		{
			m_View.MouseMove -= View_MouseMove;
			base.Dispose(disposing);
		}

		public void SetLineColor(Color value)
		{
			m_LineColor = value;
			Invalidate();
		}

		public bool ShowMouseMarker
		{
			get { return m_ShowMouseMarker; }
			set
			{
				m_ShowMouseMarker = value;
				Invalidate();
			}
		}

		private void View_MouseMove(object sender, MouseEventArgs e)
		{
			if (!m_ShowMouseMarker)
				return;
			Invalidate();
			m_MouseLocation = e.Location;
			Invalidate();
		}

		protected override void Update()
		{
			Invalidate();
			if (m_Alignment == Alignments.Bottom)
				m_DrawnArea = new ScreenRectangleF(m_ScreenBounds.Left, m_ScreenBounds.Bottom - Thickness, m_ScreenBounds.Width, Thickness);
			else
				m_DrawnArea = new ScreenRectangleF(m_ScreenBounds.Right - Thickness, m_ScreenBounds.Top, Thickness, m_ScreenBounds.Height);
			Invalidate();
		}

		/// <summary>
		/// Screen pixels per millimetre along the ruler, or 0 when the image has no pixel spacing.
		/// </summary>
		private double PixelsPerMm(DicomViewGDI view)
		{
			if (view.Image == null)
				return 0;
			float spacing = m_Alignment == Alignments.Bottom ? view.Image.GetPixelSpacingX() : view.Image.GetPixelSpacingY();
			return spacing > 0 ? view.GetImageScale() / spacing : 0;
		}

		public override void DrawTo(DicomViewGDI view, Graphics g)
		{
			base.DrawTo(view, g);
			double pixelsPerMm = PixelsPerMm(view);
			if (pixelsPerMm <= 0)
				return;

			bool bottom = m_Alignment == Alignments.Bottom;
			float room = (bottom ? m_DrawnArea.Width : m_DrawnArea.Height) * 0.8f;
			int lengthCm = Array.Find(s_LengthsCm, cm => cm * 10 * pixelsPerMm <= room);
			if (lengthCm == 0)
				return;
			float length = (float)(lengthCm * 10 * pixelsPerMm);

			// The bar runs through the middle of the strip, centred along it.
			float along = ((bottom ? m_DrawnArea.Width : m_DrawnArea.Height) - length) / 2 + (bottom ? m_DrawnArea.Left : m_DrawnArea.Top);
			float across = bottom ? m_DrawnArea.Top + Thickness / 2 : m_DrawnArea.Left + Thickness / 2;
			Func<float, float, PointF> at = (a, c) => bottom ? new PointF(a, c) : new PointF(c, a);

			using (Pen pen = new Pen(m_LineColor))
			using (Font font = new Font(m_TextFontFamily, m_TextFontSize, m_TextStyle))
			using (Brush brush = new SolidBrush(m_TextColor))
			{
				g.DrawLine(pen, at(along, across), at(along + length, across));
				for (int cm = 0; cm <= lengthCm; cm++)
				{
					float a = (float)(along + cm * 10 * pixelsPerMm);
					g.DrawLine(pen, at(a, across - TickLength), at(a, across + (cm % 5 == 0 ? TickLength : 0)));
				}
				// The label follows the bar's end, inside the strip.
				string label = string.Format("{0} cm", lengthCm);
				SizeF size = g.MeasureString(label, font);
				g.DrawString(label, font, brush, at(along + length + 2, Math.Min(across - TickLength * 2, bottom ? m_DrawnArea.Bottom - size.Height : m_DrawnArea.Right - size.Width - RightMargin)));

				if (m_ShowMouseMarker && m_MouseLocation.X >= 0)
				{
					float a = bottom ? m_MouseLocation.X : m_MouseLocation.Y;
					g.DrawLine(pen, at(a, across - TickLength * 2), at(a, across + TickLength * 2));
				}
			}
		}
	}
}

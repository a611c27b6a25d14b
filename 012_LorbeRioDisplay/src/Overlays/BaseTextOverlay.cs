/*
 * Holds the text color, font family, size and style of a text overlay, with defaults of yellow,
 * sans-serif and 10. Each setter calls Invalidate so the area last drawn is repainted with the new
 * setting.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace LorbeRio.Display.Overlays
{
	public abstract class BaseTextOverlay: Overlay
	{
		protected System.Drawing.Color 	    m_TextColor = Color.Yellow;
		protected System.Drawing.FontFamily	m_TextFontFamily = new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
		protected float						m_TextFontSize = 10;
		/// <summary>
		/// Left at the enum default, which is FontStyle.Regular.
		/// </summary>
		protected System.Drawing.FontStyle	m_TextStyle;

		protected BaseTextOverlay(LorbeRio.Display.DicomViewGDI view, string overlayName) : base (view, overlayName)
		{
		}

		public Color GetTextColor()
		{
			return m_TextColor;
		}
		public void SetTextColor(Color value)
		{
			m_TextColor = value;
			// Invalidate only covers the current drawn area; the setter does not recompute the
			// size the text needs.
			this.Invalidate();
		}
		public FontStyle GetTextStyle()
		{
			return m_TextStyle;
		}
		public void SetTextStyle(FontStyle value)
		{
			m_TextStyle = value;
			this.Invalidate();
		}

		public FontFamily GetTextFontFamily()
		{
			return m_TextFontFamily;
		}
		public void SetTextFontFamily(FontFamily value)
		{
			m_TextFontFamily = value;
			this.Invalidate();
		}

		public float GetTextFontSize()
		{
			return m_TextFontSize;
		}
		public void SetTextFontSize(float value)
		{
			m_TextFontSize = value;
			this.Invalidate();
		}
	}
}

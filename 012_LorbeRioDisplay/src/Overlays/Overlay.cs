/*
 * Abstract base for items drawn over a DicomViewGDI. The constructor subscribes to the view's
 * bounds-change event, so each change stores the new screen bounds and calls the subclass's
 * Update; Dispose unsubscribes. m_DrawnArea records where the overlay was last drawn and drives
 * repaint requests through Invalidate. Setters that move or resize the overlay invalidate both
 * before and after the change, so the old and new areas both repaint.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;

namespace LorbeRio.Display.Overlays
{
	/// <summary>
	/// Summary description for Overlay.
	/// </summary>
	public abstract class Overlay: IDisposable
	{
		protected DicomViewGDI 						m_View;
		protected System.Drawing.ContentAlignment	_alignment = ContentAlignment.MiddleCenter;
		protected bool								_visible = true;

		private DicomViewGDI.UpdateDelegate m_ViewChangeSizeDelegate = null;


		public string Name
		{ get { return this._overlayName; }
		}
		

		
		

		
		/// <summary>
		/// Subclasses recompute their layout here; it is called after display bounds or alignment
		/// change.
		/// </summary>
		protected abstract void Update();



		protected GraphicTypes.ScreenRectangle m_ScreenBounds = new GraphicTypes.ScreenRectangle(0, 0, 0, 0);
		protected string _overlayName = "";
		/// <summary>
		/// Negative sizes mean nothing has been drawn yet; Invalidate ignores the area until its
		/// width and height are positive.
		/// </summary>
		protected GraphicTypes.ScreenRectangleF m_DrawnArea = new GraphicTypes.ScreenRectangleF(-1.0f, -1.0f, -1.0f, -1.0f);
		
		

		public Overlay(DicomViewGDI view, string overlayName)
		{
			//	Initialize class
			m_View = view;
			_overlayName = overlayName;

			_alignment = ContentAlignment.MiddleCenter;
			_visible = true;
			
			//	Ensure update when view changes size
			m_ViewChangeSizeDelegate = new DicomViewGDI.UpdateDelegate(this.View_ChangeSizeEvent);
			// The view holds a reference to this overlay through the delegate until Dispose
			// removes it.
			m_View.ChangeDisplayBoundsEvent += m_ViewChangeSizeDelegate;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Removes the handler once; later calls find the delegate null and do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (m_ViewChangeSizeDelegate != null)
			{
				m_View.ChangeDisplayBoundsEvent -= m_ViewChangeSizeDelegate;
				m_ViewChangeSizeDelegate = null;
			}
			GC.SuppressFinalize(this);
		}
		private void View_ChangeSizeEvent(DicomViewGDI caller)
		{
			SetDisplayBounds(caller.DisplayBounds);
		}

		public GraphicTypes.ScreenSizeF GetSize()
		{
			return m_DrawnArea.Size;
		}
		/// <summary>
		/// Invalidates the old area, changes the size, then invalidates the new area.
		/// </summary>
		public void SetSize(GraphicTypes.ScreenSizeF value)
		{
			if (m_DrawnArea.Size == value)
				return;
			Invalidate();
			m_DrawnArea.Size = value;
			Invalidate();
		}
		public ContentAlignment GetAlignment()
		{
			return _alignment;
		}
		public void SetAlignment(ContentAlignment value)
		{
			if (_alignment == value)
				return;
			_alignment = value;
			Invalidate();
			// Recomputes the layout between the two invalidations, so both the old and new
			// positions repaint.
			Update();
			Invalidate();
		}
		public virtual bool GetVisible()
		{
			return _visible;
		}
		public virtual void SetVisible(bool value)
		{
			if (_visible == value)
				return;
			_visible = value;
			Invalidate();
		}
		public void SetDisplayBounds(GraphicTypes.ScreenRectangle screenBounds)
		{
			m_ScreenBounds = screenBounds;
			Update();
		}
		/// <summary>
		/// The default draws nothing; drawing overlays override this.
		/// </summary>
		public virtual void DrawTo(LorbeRio.Display.DicomViewGDI view, Graphics g)
		{
		}
		public bool IntersectsWith(GraphicTypes.ScreenRectangleF bounds)
		{
			return (bounds.RectangleF.IntersectsWith(m_DrawnArea.RectangleF));
		}
		/// <summary>
		/// Works on a clone grown by 2 on every side (4 in total width and height), so edge pixels
		/// repaint and m_DrawnArea is unchanged.
		/// </summary>
		public void Invalidate()
		{
			if (m_DrawnArea.Width <= 0 || m_DrawnArea.Height <= 0)
				return;
			GraphicTypes.ScreenRectangleF bounds = m_DrawnArea.Clone();
			bounds.Inflate(new GraphicTypes.ScreenSizeF(2, 2));
			m_View.Invalidate(bounds);
		}
		/// <summary>
		/// Writes a trace line of the form "fcn[Overlay name] message".
		/// </summary>
		protected void TraceLine(string fcn, string fmt, params object[] pms)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(fcn);
			sb.Append(string.Format("[Overlay {0}]", _overlayName));
			sb.Append(" ");
			sb.Append(string.Format(fmt, pms));
			System.Diagnostics.Trace.WriteLine(sb);
		}
	}
}

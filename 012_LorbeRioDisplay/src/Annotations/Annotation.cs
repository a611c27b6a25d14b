using System;
using System.Diagnostics;
using LorbeRio.Display.GraphicTypes;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace LorbeRio.Display.Annotations
{
	/// <summary>
	/// Abstract class fo all annotation
	/// </summary>
	public abstract class Annotation : ISelectable, IDisposable
	{
		/// <summary>
		/// Whether this annotation currently selected by the use
		/// </summary>
		private bool selected;
		public bool		Selected { get { return selected; } }
		/// <summary>
		/// Stored and returned unchanged; nothing in this class reads it.
		/// </summary>
		private int	m_SelectedFlag;
		public int	SelectedFlag { get { return m_SelectedFlag; } set { m_SelectedFlag = value; } }

		/// <summary>
		/// Whether this annotation can be selected by the user
		/// </summary>
		private bool m_Selectable;
		public virtual bool IsSelectable { get { return m_Selectable; } set { m_Selectable = value; } }
		/// <summary>
		/// Friendly name for debugging
		/// </summary>
		protected string	_name;
		public string		Name { get { return _name; } }

		private	bool _visible;
		public bool Visible { get { return _visible; } }

		protected SmoothingMode _smootingMode;
		public SmoothingMode SmoothingMode { get { return _smootingMode; } }

		/// <summary>
		/// Held for derived classes; nothing in this class reads it.
		/// </summary>
		protected float m_InvalidateOffset = 1.0F;

		public Annotation(string name)
		{
            this._name = name;
            this._visible = true;
			this._smootingMode = SmoothingMode.AntiAlias;
		}

		/// <summary>
		/// destructor
		/// </summary>
		~Annotation()
		{
			// Dispose suppresses finalization, so a disposed annotation never runs this finalizer
			// again.
			Dispose();
		}

		public virtual void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Sets the visibility flag.  If changed, invalidates the area to force a redraw.
		/// </summary>
		/// <param name="view"></param>
		/// <param name="value"></param>
		public void SetVisible(DicomViewGDI view, bool value)
		{
			// An unchanged value returns early, so no redraw is forced.
			if(_visible == value)
				return;
			
			_visible = value;

			Invalidate(view);
		}

		public void SetSmoothingMode(DicomViewGDI view, SmoothingMode value)
		{
			// An unchanged value returns early, so no redraw is forced.
			if(_smootingMode == value)
				return;
			
			_smootingMode = value;

			Invalidate(view);
		}

		/// <summary>
		/// Encapsulates the logic to draw the annotation.
		/// </summary>
		/// <param name="view"></param>
		/// <param name="g"></param>
		public virtual void DrawTo(DicomViewGDI view, Graphics g)
		{
		}

		/// <summary>
		/// Test if a given point is over any part of the annotation.
		/// This is helpful to highlight such parts to tell the user that they can interact with that portion of the annotation.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public int IsMouseOver(DicomViewGDI view, ScreenPointF screenPoint)
		{
            // The screen-point overloads only convert to image coordinates; derived classes
            // override the image-point overloads.
            ImagePointF imagePt = view.ConvertToImageCoordinates(screenPoint);
            return IsMouseOver(view, imagePt);
		}
		public int Select(DicomViewGDI view, ScreenPointF screenPoint)
		{
            ImagePointF imagePt = view.ConvertToImageCoordinates(screenPoint);
            return Select(view, imagePt);
		}
		public int StartDrag(DicomViewGDI view, ScreenPointF screenPoint)
		{
            ImagePointF imagePt = view.ConvertToImageCoordinates(screenPoint);
            return StartDrag(view, imagePt);
		}
		public void Drag(DicomViewGDI view, ScreenPointF screenPoint)
		{
            ImagePointF imagePt = view.ConvertToImageCoordinates(screenPoint);
            Drag(view, imagePt);
		}
		public void DoneDrag(DicomViewGDI view, ScreenPointF screenPoint)
		{
            ImagePointF imagePt = view.ConvertToImageCoordinates(screenPoint);
            DoneDrag(view, imagePt);
		}

		public virtual int IsMouseOver(DicomViewGDI view, ImagePointF imagePoint)
		{
			return (0);
		}
		/// <summary>
		/// Overrides must call the base to keep Selected true; the return value is a hit code, 0
		/// here.
		/// </summary>
		public virtual int Select(DicomViewGDI view, ImagePointF imagePoint)
		{
			selected = true;
			return (0);
		}
		/// <summary>
		/// Overrides must call the base, or Selected stays true.
		/// </summary>
		public virtual void Unselect(DicomViewGDI view)
		{
			selected = false;
		}
		public virtual int StartDrag(DicomViewGDI view, ImagePointF imagePoint)
		{
			return (0);
		}
		public virtual void Drag(DicomViewGDI view, ImagePointF imagePoint)
		{
		}
		public virtual void DoneDrag(DicomViewGDI view, ImagePointF imagePoint)
		{
		}
		/// <summary>
		/// The base does nothing, so SetVisible and SetSmoothingMode redraw only when a derived
		/// class overrides this.
		/// </summary>
		public virtual void Invalidate(DicomViewGDI view)
		{
		}

		protected void TraceLine(string fcn, string fmt, params object[] pms)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(fcn);
			sb.Append(string.Format("[Annotation {0}]",_name));
			sb.Append(" ");
			sb.Append(string.Format(fmt,pms));
			// Output is the function name, then "[Annotation name]", a space and the formatted
			// text.
			System.Diagnostics.Trace.WriteLine(sb);
		}

		/// <summary>
		/// Called before DoDraw.  The system will debounce this call so
		/// don't hestitate about calling it more than once in the derived class.
		/// Use this method to recalculate transforms while the view is not being painted.
		/// The intent is to keep the paint logic lean and mean.
		/// </summary>
		/// <param name="view"></param>
		public virtual void Update(DicomViewGDI view)
		{
		}
	}
}

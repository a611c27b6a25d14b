/*
 * Adds a shutter layer over Annotation: the abstract base stores a color given at construction,
 * and the polygon shutter keeps a reference to the caller's point list next to a second list that
 * starts empty. Invalidate is overridden to do nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LorbeRio.Display.Annotations
{
	/// <summary>
	/// Base type for shutters.
	/// </summary>
	public abstract class ShutterAnnotation : Annotation
	{
		/// <summary>
		/// Color handed in by the derived shutter's constructor; only shutter types can reach it.
		/// </summary>
		protected Color	ShutterColor;

		protected ShutterAnnotation(string name, Color shutterColor) : base(name)
		{
			ShutterColor = shutterColor;
		}
	}

	/// <summary>
	/// Draw a polygonal shutter over the image.
	/// </summary>
	public class PolygonShutter : ShutterAnnotation
	{
		private List< Point > points;
		protected List< Point >	RecalculatedPoints;

		public PolygonShutter(string name, Color color, List< Point > points) : base(name, color)
		{
			this.points = points;
			RecalculatedPoints = new List< Point >(); 
		}

		public override void DrawTo(DicomViewGDI view, Graphics g)
		{
			throw(new ApplicationException("Unimplemented"));
		}

		public override void Invalidate(DicomViewGDI view)
		{
		}
	}
}

/*
 * Thumbnail entries for a thumbnail control: the abstract base holds the displayed bitmap, bounds,
 * selection flag and tag, and the bitmap-backed subclass produces its image by scaling a kept
 * original bitmap to the current bounds.
 */
using System;
using System.Drawing;

namespace LorbeRio.Display.ThumbnailControl
{
	/// <summary>
	/// The bitmap is in ImageSize terms 
	/// </summary>
	public abstract class ThumbnailItem : IDisposable
	{
		protected Bitmap m_Image;
		public abstract void Reload();

		/// <summary>
		/// Defaults to 128x128 until a subclass or caller sets other bounds.
		/// </summary>
		private	Rectangle m_Bounds = new Rectangle(0,0,128,128);			// In ImageSize
		public Rectangle Bounds	{ get {return m_Bounds;} set {m_Bounds = value;}}

		public Bitmap Image { get { return m_Image; } }

		private bool m_Selected = false;
		public bool Selected { get { return m_Selected; } set { m_Selected = value; } }

		private object m_Tag = null;
		public object Tag { get { return m_Tag; } set { m_Tag = value; } }

		public ThumbnailItem()
		{
		}
		/// <summary>
		/// Runs the overridable cleanup first, then drops the tag reference; the base Dispose(bool)
		/// does nothing.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			m_Tag = null;
		}
		public virtual void Dispose(bool disposing)
		{
		}
	}

	/// <summary>
	/// Thumbnail item built from a bitmap.
	/// </summary>
	public class ThumbnailItemBitmap : ThumbnailItem
	{
		Bitmap m_OriginalBitmap;

		public ThumbnailItemBitmap(Bitmap bm)
		{
			m_OriginalBitmap = bm;

			// Bounds starts at the source bitmap's own size, so the first Reload produces an image
			// at that size.
			Bounds = new Rectangle(0,0, bm.Width, bm.Height);
			Reload();
		}

		public override void Reload()
		{
			// Changing Bounds does not rescale the image by itself; Reload must be called
			// afterward to build a new bitmap at the new size.
			m_Image = new Bitmap(m_OriginalBitmap, Bounds.Size);
		}
	}
}

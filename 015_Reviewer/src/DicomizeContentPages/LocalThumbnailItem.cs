/*
 * Wraps a DICOM thumbnail item around a reviewer instance, copying that instance's corner
 * rotate/flip values, inversion and window level into the thumbnail's own modification history
 * when the item is built. The item owns the instance and disposes it along with itself, and Create
 * is a factory that packs width and height into the bitmap size.
 */
namespace Reviewer.DicomizeContentPages
{
	using System;
	using System.Linq;
	using DotNetLib = global::LorbeRio.Common.Lib;
	using ThumbNailControlLib = global::LorbeRio.Display.ThumbnailControl;
	using System.Drawing;

	public class LocalThumbnailItem : ThumbNailControlLib.ThumbnailItemDicomImage
	{
		/// <summary>
		/// Owned by this item: Dispose disposes it and then clears the field.
		/// </summary>
		Reviewer.DicomizeHelpers.DicomizeReviewerInstance _dicomizeReviewerInstance;
		public Reviewer.DicomizeHelpers.DicomizeReviewerInstance DicomizeReviewerInstance
		{ get { return _dicomizeReviewerInstance; } }
		public LocalThumbnailItem(
			  Reviewer.DicomizeHelpers.DicomizeReviewerInstance instance
			  , DotNetLib.DataElement.Sequence dicomMsg
			  , Size bitmapSize
			  ) 
			: base(dicomMsg, bitmapSize)
		{
			_dicomizeReviewerInstance = instance;
			// Without a modification history on the instance, the thumbnail keeps the display
			// state the base constructor set.
			if (instance.ImageModificationHistory != null)
			{
				//copy whatever we need from instance.ImageModificationHistory to ImageModificationHistory

				ImageModificationHistory.ImageRotateFlipArray.BottomLeft = instance.ImageModificationHistory.ImageRotateFlipArray.BottomLeft;
				ImageModificationHistory.ImageRotateFlipArray.BottomRight = instance.ImageModificationHistory.ImageRotateFlipArray.BottomRight;
				ImageModificationHistory.ImageRotateFlipArray.TopLeft = instance.ImageModificationHistory.ImageRotateFlipArray.TopLeft;
				ImageModificationHistory.ImageRotateFlipArray.TopRight = instance.ImageModificationHistory.ImageRotateFlipArray.TopRight;

				// Invert is called only when the flags differ, which brings this thumbnail's flag
				// in line with the instance's.
				if (ImageModificationHistory.InvertFlag != instance.ImageModificationHistory.InvertFlag)
				{
					ImageModificationHistory.Invert();
				}
				// Applies the instance's current window center and width from its lookup table.
				ImageModificationHistory.WindowLevel(instance.ImageModificationHistory.Lut.CurrentCenter,
												instance.ImageModificationHistory.Lut.CurrentWidth);
			}
		}
		public override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// The null check and clearing mean repeated Dispose calls dispose the instance only
			// once.
			if (_dicomizeReviewerInstance != null)
			{
				_dicomizeReviewerInstance.Dispose();
				_dicomizeReviewerInstance = null;
			}

		}
		public static LocalThumbnailItem Create(
				  Reviewer.DicomizeHelpers.DicomizeReviewerInstance instance
				  , DotNetLib.DataElement.Sequence msg
				  , Int32 requestedWidth
				  , Int32 requestedHeight)
		{
			// For example, Create(instance, msg, 128, 96) builds a thumbnail with a 128 by 96
			// bitmap size.
			return new LocalThumbnailItem(instance, msg, new Size(requestedWidth, requestedHeight));
		}


	}
}

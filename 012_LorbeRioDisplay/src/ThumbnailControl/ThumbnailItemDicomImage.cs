using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.Utilities;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;

namespace LorbeRio.Display.ThumbnailControl {
	/////////////////////////////////////////////////////////////////////////////////////////
	///
	/// <summary>
	/// A ThumbnailItem, specifically for displaying Dicom thumbnail images in an ItemsView.
	/// </summary>
	///
	/////////////////////////////////////////////////////////////////////////////////////////
	public class ThumbnailItemDicomImage : ThumbnailItem {
		private Sequence m_DicomMessage;

		private Size m_RequestedThumbnailSize;
		/// <summary>
		/// Sets/Gets the thumbnail size
		/// </summary>
		public Size RequestedThumbnailSize {
			get { return m_RequestedThumbnailSize; }
			set { m_RequestedThumbnailSize = value; }
		} // RequestedThumbnailSize

		// These return the cached affects of window/level, rotation/flip, text fonts etc
		// It is the effect that these settings on the thumbnail image that becomes cached
		private ImageModificationHistory m_ImageModificationHistory;
		public ImageModificationHistory ImageModificationHistory {
			get { return m_ImageModificationHistory; }
		} // ImageModificationHistory

		/// <summary>
		/// Returns the first value of an SS or US element; any other type, a null element or an
		/// empty element gives defaultValue.
		/// </summary>
		private int GetShortValue(DataElementBase b, int defaultValue) {
			if (b is SS) {
				SS ss = (SS)b;
				if (ss.Count > 0)
					return ss[0];
			} else if (b is US) {
				US us = (US)b;
				if (us.Count > 0)
					return us[0];
			}

			return defaultValue;
		} // GetShortValue

		/// <summary>
		/// Construct a ThumbnailItemDicomImage with the specified Dicom message and the requested thumbnail size
		/// </summary>
		/// <param name="dicomMessage"></param>
		/// <param name="requestedThumbnailSize"></param>
		public ThumbnailItemDicomImage(Sequence dicomMessage, Size requestedThumbnailSize)
		{
			m_DicomMessage = dicomMessage;
			m_RequestedThumbnailSize = requestedThumbnailSize;

			CVOILUTModule voiLUT = new CVOILUTModule();
			voiLUT.Read(dicomMessage);
			string windowCenter = voiLUT.GetFirst_WindowCenter("");
			string windowWidth = voiLUT.GetFirst_WindowWidth("");

            CImagePixelModule imagePixel = new CImagePixelModule();
			imagePixel.Read(dicomMessage);

			int smallestImagePixelValue = GetShortValue(imagePixel.SmallestImagePixelValue, 0);
			// The defaults 0 and 65535 span the full unsigned 16-bit range when the pixel range is
			// absent.
			int largestImagePixelValue	= GetShortValue(imagePixel.LargestImagePixelValue, 65535);

			m_ImageModificationHistory = new ImageModificationHistory(smallestImagePixelValue, largestImagePixelValue);

			double windowCenterValue = 0.0;
			double windowWidthValue = 0.0;
			// Window/level is applied only when both values parse. The invariant culture reads
			// "40.5" the same way on every machine locale.
			if (double.TryParse(windowCenter, NumberStyles.Number, CultureInfo.InvariantCulture, out windowCenterValue) &&
                double.TryParse(windowWidth, NumberStyles.Number, CultureInfo.InvariantCulture, out windowWidthValue)) {
				this.ImageModificationHistory.WindowLevel(windowCenterValue, windowWidthValue);
			}

			// Reload comes last because it uses the modification history and requested size set
			// above.
			Reload();
		} // ThumbnailItemDicomImage

		/// <summary>
		/// Release the managed and unmanaged resources
		/// </summary>
		/// <param name="disposing"></param>
		public override void Dispose(bool disposing) {
			base.Dispose(disposing);

			if (m_DicomMessage != null) {
				m_DicomMessage.Dispose();
				// Setting the field to null makes a second Dispose skip the message.
				m_DicomMessage = null;
			} // if
		} // Dispose

		/// <summary>
		/// Reload the member variable thumbnail image, from the from the member variable dicomMessage
		/// using the member variable imageModificationHistory and requested int size
		/// </summary>
		public override void Reload() {
			BitmapUtilities.CreateWindowsBitmap(ref m_Image, m_DicomMessage, m_ImageModificationHistory, m_RequestedThumbnailSize);
			// The bounds take the size of the created bitmap, which may differ from
			// RequestedThumbnailSize.
			this.Bounds = new Rectangle(this.Bounds.Location, m_Image.Size);
		} // Reload
	} // ThumbnailItemDicomImage
} // namespace

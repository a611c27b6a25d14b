using System;
using System.Drawing;

namespace LorbeRio.Display.Images
{
    /// <summary>
    /// One frame of a DicomImage. It keeps the bitmap last rendered for it, so that showing the
    /// frame again (cine, going back and forth) costs nothing until the rendering changes or the
    /// frame cache purges it.
    /// </summary>
    public class DicomImageFrame : IDisposable
    {
        private DicomImage m_DicomImage;
        private int m_FrameNumber;
        private string m_FrameErrorReason;
        private DateTime m_LastAccessed = DateTime.Now;
        private Bitmap m_Bitmap;

        public DicomImageFrame(DicomImage dicomImage, int frameNumber)
        {
            m_DicomImage = dicomImage;
            m_FrameNumber = frameNumber;
        }

        public DicomImage DicomImage
        {
            get { return m_DicomImage; }
        }

        public int FrameNumber
        {
            get { return m_FrameNumber; }
        }

        public string FrameErrorReason
        {
            get { return m_FrameErrorReason; }
            set { m_FrameErrorReason = value; }
        }

        public DateTime LastAccessed
        {
            get { return m_LastAccessed; }
        }

        /// <summary>
        /// The frame rendered with this rendering data and these LUTs: the kept bitmap while they
        /// are the ones it was rendered with, else a new rendering, which is kept instead.
        /// </summary>
        public Bitmap GetBitmap(RenderingData renderingData, LUT.LUTModifier[] luts)
        {
            lock (this)
            {
                m_LastAccessed = DateTime.Now;
                if (m_Bitmap == null || !RenderedWith(renderingData, luts))
                {
                    m_DicomImage.CreateWindowsBitmap(ref m_Bitmap, m_FrameNumber,
                        renderingData.SourceSize, renderingData.DestSize, renderingData.DestViewRect,
                        renderingData.ImageRotateFlipArray, luts);
                    m_DestSize = renderingData.DestSize;
                    m_DestViewRect = renderingData.DestViewRect;
                    m_RotateFlip.Set(renderingData.ImageRotateFlipArray);
                    m_Luts = Array.ConvertAll(luts, l => l == null ? null : l.Clone());
                }
                return m_Bitmap;
            }
        }

        private Size m_DestSize;
        private Rectangle m_DestViewRect;
        private CLib.ImageRotateFlipArray m_RotateFlip = new CLib.ImageRotateFlipArray();
        private LUT.LUTModifier[] m_Luts = new LUT.LUTModifier[0];

        private bool RenderedWith(RenderingData renderingData, LUT.LUTModifier[] luts)
        {
            if (m_DestSize != renderingData.DestSize || m_DestViewRect != renderingData.DestViewRect ||
                !m_RotateFlip.CompareTo(renderingData.ImageRotateFlipArray) || m_Luts.Length != luts.Length)
                return false;
            for (int i = 0; i < luts.Length; i++)
            {
                if ((luts[i] == null) != (m_Luts[i] == null))
                    return false;
                if (luts[i] != null && (luts[i].GetType() != m_Luts[i].GetType() || !luts[i].CompareTo(m_Luts[i])))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Drops the kept bitmap; true when there was one.
        /// </summary>
        public bool PurgeBitmap()
        {
            lock (this)
            {
                if (m_Bitmap == null)
                    return false;
                m_Bitmap.Dispose();
                m_Bitmap = null;
                return true;
            }
        }

        public void Dispose()
        {
            PurgeBitmap();
            GC.SuppressFinalize(this);
        }
    }
}

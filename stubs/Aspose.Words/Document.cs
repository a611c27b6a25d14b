// Stand-in for Aspose.Words' Document: no layout engine for word-processing, HTML, RTF, MHT or XML documents is served here, so opening one raises UnsupportedFileFormatException.
using System;
using System.Drawing;
using System.IO;

namespace Aspose.Words
{
    public class Document
    {
        public Document(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Document not found", fileName);
            throw new UnsupportedFileFormatException(String.Format("No renderer for \"{0}\" on this system", Path.GetFileName(fileName)));
        }

        public int PageCount
        {
            get { return 0; }
        }

        public PageInfo GetPageInfo(int pageIndex)
        {
            throw new ArgumentOutOfRangeException("pageIndex");
        }

        public void RenderToScale(int pageIndex, Graphics graphics, float x, float y, float scale)
        {
            throw new ArgumentOutOfRangeException("pageIndex");
        }
    }

    /// <summary>A laid-out page's size.</summary>
    public class PageInfo
    {
        readonly SizeF _sizeInPoints;

        internal PageInfo(SizeF sizeInPoints)
        {
            _sizeInPoints = sizeInPoints;
        }

        /// <summary>The page in pixels at the given scale and resolution (points are 1/72 inch).</summary>
        public Size GetSizeInPixels(float scale, float dpi)
        {
            return new Size((int)(_sizeInPoints.Width * scale * dpi / 72f + 0.5f), (int)(_sizeInPoints.Height * scale * dpi / 72f + 0.5f));
        }
    }
}

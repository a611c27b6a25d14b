// Stand-in for Aspose.Pdf.Kit's PdfFileInfo: a PDF's page count and page sizes in points, read through PDFium (Docnet.Core).
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;

namespace Aspose.Pdf.Kit
{
    public class PdfFileInfo
    {
        readonly int[] _widths;
        readonly int[] _heights;

        public PdfFileInfo(string inputFile)
        {
            lock (typeof(DocLib))
            {
                using (IDocReader reader = DocLib.Instance.GetDocReader(inputFile, new PageDimensions(1.0)))
                {
                    int count = reader.GetPageCount();
                    _widths = new int[count];
                    _heights = new int[count];
                    for (int i = 0; i < count; i++)
                    {
                        using (IPageReader page = reader.GetPageReader(i))
                        {
                            _widths[i] = page.GetPageWidth();
                            _heights[i] = page.GetPageHeight();
                        }
                    }
                }
            }
        }

        public int NumberofPages
        {
            get { return _widths.Length; }
        }

        /// <summary>Width of a page, numbered from 1.</summary>
        public float GetPageWidth(int pageNumber)
        {
            return _widths[pageNumber - 1];
        }

        /// <summary>Height of a page, numbered from 1.</summary>
        public float GetPageHeight(int pageNumber)
        {
            return _heights[pageNumber - 1];
        }
    }
}

// Stand-in for Aspose.Pdf.Kit's PdfConverter: renders a bound PDF's pages StartPage..EndPage to images through PDFium (Docnet.Core).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;

namespace Aspose.Pdf.Kit
{
    public class PdfConverter
    {
        string _file;
        int _nextPage;
        int _lastPage;

        /// <summary>First page to convert, numbered from 1.</summary>
        public int StartPage { get; set; }

        /// <summary>Last page to convert, numbered from 1.</summary>
        public int EndPage { get; set; }

        public void BindPdf(string inputFile)
        {
            if (!File.Exists(inputFile))
                throw new FileNotFoundException("PDF file not found", inputFile);
            _file = inputFile;
            StartPage = 1;
            EndPage = new PdfFileInfo(inputFile).NumberofPages;
        }

        /// <summary>Readies the pages StartPage..EndPage for GetNextImage.</summary>
        public void DoConvert()
        {
            if (_file == null)
                throw new InvalidOperationException("No PDF is bound");
            _nextPage = Math.Max(1, StartPage);
            _lastPage = EndPage;
        }

        public bool HasNextImage()
        {
            return _file != null && _nextPage >= 1 && _nextPage <= _lastPage;
        }

        /// <summary>Writes the next page, scaled to width by height on white, to the stream in the given format.</summary>
        public void GetNextImage(Stream outputStream, ImageFormat format, int width, int height, int quality)
        {
            if (!HasNextImage())
                throw new InvalidOperationException("No more pages");
            int pageIndex = _nextPage - 1;
            _nextPage++;

            using (Bitmap page = renderPage(pageIndex, width, height))
            using (Bitmap image = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.White);
                    g.DrawImage(page, 0, 0, width, height);
                }
                save(image, outputStream, format, quality);
            }
        }

        public void Close()
        {
            _file = null;
        }

        Bitmap renderPage(int pageIndex, int width, int height)
        {
            lock (typeof(DocLib))
            {
                using (IDocReader reader = DocLib.Instance.GetDocReader(_file, new PageDimensions(Math.Min(width, height), Math.Max(width, height))))
                using (IPageReader page = reader.GetPageReader(pageIndex))
                {
                    byte[] bgra = page.GetImage();
                    int w = page.GetPageWidth();
                    int h = page.GetPageHeight();
                    Bitmap bitmap = new Bitmap(w, h, PixelFormat.Format32bppArgb);
                    BitmapData data = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    try
                    {
                        for (int y = 0; y < h; y++)
                            Marshal.Copy(bgra, y * w * 4, data.Scan0 + y * data.Stride, w * 4);
                    }
                    finally
                    {
                        bitmap.UnlockBits(data);
                    }
                    return bitmap;
                }
            }
        }

        static void save(Bitmap image, Stream stream, ImageFormat format, int quality)
        {
            if (format.Guid == ImageFormat.Jpeg.Guid)
            {
                foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
                {
                    if (codec.FormatID == ImageFormat.Jpeg.Guid)
                    {
                        using (EncoderParameters parameters = new EncoderParameters(1))
                        {
                            parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                            image.Save(stream, codec, parameters);
                        }
                        return;
                    }
                }
            }
            image.Save(stream, format);
        }
    }
}

/*
 * Lays out word-processing, HTML, RTF, XML and similar documents with Aspose.Words and renders
 * each page into a white 24-bit bitmap at 96 dpi. The base class turns those bitmaps into DICOM
 * sequences, and PerformConversion then stamps secondary-capture attributes on each one.
 * StartConversion must run first: it loads the document into m_Doc and rejects documents over the
 * page limit. CompleteConversion and Dispose drop the document reference.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib;
using Aspose.Words;
using Reviewer.Common.Activation;

namespace Reviewer.Common.Conversion
{
    public class DocumentConverter : SimpleFileConverter
    {
        /// <summary>
        /// StartConversion throws when a document has more pages than this.
        /// </summary>
        private const int MAX_PAGE_COUNT = 800; // Limit to 800 page documents

        private Document m_Doc = null;
        /// <summary>
        /// Kept only so that error messages can name the file.
        /// </summary>
        private string m_FileName = null;

        public DocumentConverter(string outputTransferSyntax)
            : base(outputTransferSyntax)
        {

        }

        public DocumentConverter()
            : base("1.2.840.10008.1.2.4.57")
        {
        }

        public override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Cleanup();
        }

        /// <summary>
        /// Only clears the reference so the document can be collected. Calling it again does
        /// nothing.
        /// </summary>
        private void Cleanup()
        {
            if (m_Doc != null)
            {
                m_Doc = null;
            }
        }

        public override void StartConversion(string file, out int pageCount)
        {
            // Any failure to load the license file is swallowed, so loading continues either way.
            try
            {
                License license = new License();
                license.SetLicense("Aspose.Words.lic");
            }
            catch (Exception)
            {
            }

            m_FileName = file;
            m_Doc = new Document(file);
            pageCount = m_Doc.PageCount;

            // The check runs after the whole document has been loaded and pageCount assigned, so
            // an oversized file still costs a full load before the exception.
            if (pageCount > MAX_PAGE_COUNT)
            {
                throw new Exception("Cannot convert documents with more than " + MAX_PAGE_COUNT + " pages");
            }
        }

        public override Bitmap ConvertPageToBitmap(int pageNumber)
        {          
            try
            {
                // Page size at scale 1 and 96 dpi. For example, a US Letter page (8.5 by 11
                // inches) gives 816 by 1056 pixels.
                Size s = m_Doc.GetPageInfo(pageNumber).GetSizeInPixels(1f, 96f);
                Bitmap b = new Bitmap(s.Width, s.Height, PixelFormat.Format24bppRgb);

                // Matches the bitmap resolution to the 96 dpi used for sizing, so rendering at
                // scale 1 fills the bitmap exactly.
                b.SetResolution(96f, 96f);

                using (Graphics g = Graphics.FromImage(b))
                {
                    // A new 24-bit bitmap starts out black, so without this clear, unpainted areas
                    // of the page would show as black.
                    g.Clear(Color.White);

                    m_Doc.RenderToScale(pageNumber, g, 0f, 0f, 1f);
                }

                return b;
            }
            catch (UnsupportedFileFormatException ex)
            {
                // Aspose format errors are wrapped in ApplicationException with the file name,
                // keeping the original exception as the inner exception.
                throw new ApplicationException(String.Format("Unable to convert file \"{0}\". Unsupported file format", m_FileName), ex);
            }
            catch (FileCorruptedException ex)
            {
                throw new ApplicationException(String.Format("Unable to convert file \"{0}\". File is corrupt", m_FileName), ex);
            }
            catch (IncorrectPasswordException ex)
            {
                throw new ApplicationException(String.Format("Unable to convert file \"{0}\". Password error", m_FileName), ex);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
      
        public override void CompleteConversion()
        {
            Cleanup();
        }

        /// <summary>
        /// Lets the base build the sequence, then sets secondary-capture attributes. Replace
        /// overwrites any value the base already wrote. Examples are Conversion Type (0008,0064) as
        /// WSD and Image Type (0008,0008) as DERIVED\SECONDARY. The device ID is the machine name
        /// and the model name is the edition name.
        /// </summary>
        public override Sequence PerformConversion(string file, int pageNumber)
        {
            string activationName = ActivationManager.GetEditionName();

            Sequence sequence = base.PerformConversion(file, pageNumber);

            sequence.Add(new CS(new DicomTag(0x00080064), "WSD"), Sequence.DupFlag.Replace);
            sequence.Add(new CS(new DicomTag(0x00080008), "DERIVED" + "\\" + "SECONDARY"), Sequence.DupFlag.Replace);
            sequence.Add(new LO(new DicomTag(0x00080070), "Pririren Corporation"), Sequence.DupFlag.Replace);
            sequence.Add(new LO(new DicomTag(0x00181010), System.Environment.MachineName), Sequence.DupFlag.Replace);
            sequence.Add(new LO(new DicomTag(0x00181018), activationName), Sequence.DupFlag.Replace);

            // The acquisition, content and secondary-capture dates use today's date with the time
            // removed. The secondary-capture time just below uses the full current time.
            sequence.Add(new DA(new DicomTag(0x00080022), System.DateTime.Now.Date), Sequence.DupFlag.Replace);
            sequence.Add(new DA(new DicomTag(0x00080023), System.DateTime.Now.Date), Sequence.DupFlag.Replace);
            sequence.Add(new DA(new DicomTag(0x00181012), System.DateTime.Now.Date), Sequence.DupFlag.Replace);

            sequence.Add(new TM(new DicomTag(0x00181014), System.DateTime.Now), Sequence.DupFlag.Replace);

            sequence.Add(new LO(new DicomTag(0x00181016), "Pririren Corporation"), Sequence.DupFlag.Replace);
            sequence.Add(new LO(new DicomTag(0x00181019), Global.ImplementationVersionName), Sequence.DupFlag.Replace);

            return sequence;
        }
    }
}

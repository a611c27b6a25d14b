/*
 * Keeps a reviewer instance together with the path of a source file to be converted and an image
 * modification history, and counts that file's frames or pages as soon as the path is set. The
 * count depends on the file extension: raster images go through System.Drawing, PDF files through
 * Aspose.Pdf.Kit, and word-processing and markup formats through Aspose.Words. Unknown extensions,
 * and any load that fails, give a count of 1.
 */
using System;
using LorbeRio.Display.Utilities;
using System.Drawing;
using System.Drawing.Imaging;
using Aspose.Pdf.Kit;
using Aspose.Words;
using System.IO;

namespace Reviewer.DicomizeHelpers
{
    public class DicomizeReviewerInstance : Reviewer.Common.IOD.ReviewerInstance
    {
        public DicomizeReviewerInstance()
        {
        }

        public LorbeRio.Display.Utilities.ImageModificationHistory ImageModificationHistory
        {
            get { return m_ImageModificationHistory; }
            set { this.m_ImageModificationHistory = value; }
        }


        /// <summary>
        /// Assigning a path opens and loads the whole file to count its frames, so setting it on a
        /// large document is costly. The count is computed before the path field is stored.
        /// </summary>
        public string SourcePath
        {
            get { return _sourcePath; }
            set 
            {
                _frameCount = getFrameCount(value);
                _sourcePath = value; 
            }
        }

        /// <summary>
        /// There is no setter; the value is assigned only in the SourcePath setter.
        /// </summary>
        public int FrameCount
        {
            get { return _frameCount; }
        }

        LorbeRio.Display.Utilities.ImageModificationHistory m_ImageModificationHistory;
        private string _sourcePath = string.Empty;
        private int _frameCount;
        

        public override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }


        /// <summary>
        /// Starts at 1 and keeps that value for any extension not listed and whenever loading
        /// throws, because the catch swallows every exception. Example: "scan.tif" holding three
        /// pages is upper-cased to ".TIF", and its first frame dimension reports 3.
        /// </summary>
        private static int getFrameCount(string file)
        {
            int count = 1;

            try
            {
                string extension = Path.GetExtension(file).ToUpperInvariant();

                switch (extension)
                {
                    // Image types
                    case ".TIF":
                    case ".GIF":
                    case ".BMP":
                    case ".PNG":
                    case ".JPG":
                    case ".JPRG":
                    case ".JFIF":

                        // The using block disposes the image, which releases the file that
                        // Image.FromFile keeps open.
                        using (Image im = Image.FromFile(file))
                        {
                            // Counts along the first dimension the image reports, whatever kind of
                            // dimension that is.
                            FrameDimension dim = new FrameDimension(im.FrameDimensionsList[0]);
                            count = im.GetFrameCount(dim);
                        }
                        break;

                    case ".JP2":

                        count = 1;
                        break;

                    // Documents

                    case ".PDF":
                        count = new PdfFileInfo(file).NumberofPages;
                        break;

                    case ".DOCX":
                    case ".DOCM":
                    case ".DOTX":
                    case ".DOTM":
                    case ".DOC":
                    case ".DOT":
                    case ".HTM":
                    case ".HTML":
                    case ".RTF":
                    case ".MHT":
                    case ".MHTML":
                    case ".XML":

                        // Aspose.Words loads the whole document to report its page count, so this
                        // is the slowest branch.
                        count = new Document(file).PageCount;
                        break;
                    case ".TXT":

                        count = 1;
                        break;
                }
            }
            catch (Exception)
            {
                // If an error occurs just use the default.
            }
            return count;
        }
    }
}

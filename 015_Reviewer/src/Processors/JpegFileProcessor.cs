using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Display.Images;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;

namespace Reviewer.Processors
{
    /// <summary>
    /// Renders each image instance of the studies at its own size with its default window and
    /// writes it as a JPEG of the given quality under destPath (one folder per study and series,
    /// or all in destPath). Instances that hold no image are skipped.
    /// </summary>
    public class JpegFileProcessor : ProcessorBase
    {
        private readonly List<ReviewerStudy> studies;
        private readonly string destPath;
        private readonly bool oneDirectory;
        private readonly int quality;

        public JpegFileProcessor(List<ReviewerStudy> studies, string destPath, bool oneDirectory, int quality)
        {
            this.studies = studies;
            this.destPath = destPath;
            this.oneDirectory = oneDirectory;
            this.quality = quality;
        }

        protected override void process()
        {
            int count = instancesOf(studies).Count();
            int done = 0;
            ImageCodecInfo jpegCodec = ImageCodecInfo.GetImageEncoders().First(codec => codec.FormatID == ImageFormat.Jpeg.Guid);
            EncoderParameters parameters = new EncoderParameters(1);
            parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
            DicomUtility du = new DicomUtility();

            for (int s = 0; s < studies.Count; s++)
            {
                for (int r = 0; r < studies[s].Series.Count; r++)
                {
                    string folder = oneDirectory ? destPath : Path.Combine(destPath, string.Format("Study{0}", s + 1), string.Format("Series{0}", r + 1));
                    Directory.CreateDirectory(folder);
                    foreach (ReviewerInstance instance in studies[s].Series[r].Instances)
                    {
                        if (cancelPending)
                            return;
                        done++;
                        if (instance.IsImage())
                        {
                            DicomImage image = new DicomImageSeries().AppendImage(du.GetSequenceFromPart10File(instance, DicomReadMode.Normal));
                            if (image != null)
                            {
                                Bitmap bitmap = null;
                                image.Load();
                                image.CreateWindowsBitmap(ref bitmap, 0, image.VOILutDefault);
                                using (bitmap)
                                    bitmap.Save(Path.Combine(folder, string.Format("IMG{0:D6}.jpg", done)), jpegCodec, parameters);
                            }
                        }
                        progress(done, count, Localization.LocalizationHelper.GetString("WritingFile0Of1", done, count));
                    }
                }
            }
        }
    }
}

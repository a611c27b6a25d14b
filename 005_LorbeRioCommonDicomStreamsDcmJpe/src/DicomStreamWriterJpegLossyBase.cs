/*
 * Adjusts the shared setup for lossy JPEG: after the base sets the colour spaces, RGB output is
 * replaced with YBR_Full_422 while the input stays RGB.
 */
using LorbeRio.Common.DcmJpegAsm;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using System.Linq;
using System.IO;

namespace LorbeRio.Common.DicomStreams.DcmJpeg
{
    abstract class DicomStreamWriterJpegLossyBase : DicomStreamWriterJpeg
    {
        public DicomStreamWriterJpegLossyBase(string transferSyntax, Stream input, int maximumEncodableBitLength, int maximumAcceptableBitLength)
            : base(transferSyntax, input, maximumEncodableBitLength, maximumAcceptableBitLength)
        { }

        protected override void EncodeFramesStart(Sequence sequence)
        {
            base.EncodeFramesStart(sequence);

            // PInterpretation not supported for JPEG Lossy (8 and 12 bit)
            if (m_OutputColorSpaceInterpretation == Compress.PInterpretations.RGB)
            {
                m_OutputColorSpaceInterpretation = Compress.PInterpretations.YBR_Full_422;
            }

            // Marks the data set as lossily compressed by setting the flag to 01 and appending the
            // method text, then writes the module back into the sequence.
            CGeneralImageModule cg = new CGeneralImageModule();
            cg.Read(sequence);
            cg.Set_LossyImageCompression("01");
            cg.LossyImageCompressionMethod.Append("JPEG Lossy Compression");
            cg.Write(sequence);
        }
    }
}

/*
 * Sets both bit limits to 16, so any BitsStored CanEncode accepts is encoded unclamped; its
 * EncodeFramesStart only runs the shared setup.
 */
using LorbeRio.Common.Lib.DataElement;
using System.IO;

namespace LorbeRio.Common.DicomStreams.DcmJpeg
{
    abstract class DicomStreamWriterJpegLosslessBase : DicomStreamWriterJpeg
    {
        public DicomStreamWriterJpegLosslessBase(string transferSyntax, Stream input)
            : base(transferSyntax, input, 16, 16)
        { }

        protected override void EncodeFramesStart(Sequence sequence)
        {
            base.EncodeFramesStart(sequence);
        }
    }

}

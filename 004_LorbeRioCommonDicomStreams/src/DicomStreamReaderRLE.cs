/*
 * Reads elements as little-endian explicit VR but does not decode pixels: CanDecode returns false
 * with "Unimplemented", and Decode throws.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib;
using LorbeRio.Logger;

namespace LorbeRio.Common.DicomStreams
{
    public class DicomStreamReaderRLE : DicomStreamReaderLittleEndianExplicitVR
    {
        #region Methods

        public DicomStreamReaderRLE
            (string transferSyntax, System.IO.Stream input,
            Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode) {}

        #region Overrides of DicomStreamReader

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public override bool CanDecode(Sequence sq)
        {
            m_Error = "Unimplemented";
            return (false);
        }

        /// <summary>
        /// Throws an ApplicationException for any input, so callers check CanDecode before calling
        /// it.
        /// </summary>
        public override Sequence Decode(Sequence sequence, DecodeFlags decodeFlags)
        {
            throw new ApplicationException("DicomStreamReaderRLE.Decode Unimplemented");
        }
        #endregion

        #endregion
    }
}

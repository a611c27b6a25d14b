/*
 * Registers this factory with DicomStreamManager for a fixed list of transfer syntax UIDs and
 * builds the JPEG or RLE reader or writer that matches a UID. Load must run first, with two
 * parallel arrays of UIDs and precedences; each recognised UID is mapped with a capability set and
 * this instance, and any other UID is only logged. CreateReader and CreateWriter keep no state and
 * pick a class by exact string match on the UID, throwing ApplicationException for any UID they do
 * not list.
 */
using LorbeRio.Common.DicomStreams;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.CLib;
using LorbeRio.Logger;
using System;
using System.IO;

namespace LorbeRio.Common.DicomStreams.DcmJpeg
{
    public class DicomStreamFactory : IDicomStreamFactory
    {
        public DicomStreamFactory()
        {
        }

        /// <summary>
        /// Walks both arrays with one shared index, so precedences[i] belongs to
        /// transferSyntaxUids[i]; a precedences array shorter than the UID array throws
        /// IndexOutOfRangeException once the loop passes its end, and extra precedences are
        /// ignored.
        /// </summary>
        public void Load(string[] transferSyntaxUids, int[] precedences)
        {
            int index = 0;
            foreach (string transferSyntaxUid in transferSyntaxUids)
            {
                int precedence = precedences[index];
                switch (transferSyntaxUid)
                {
                    case "1.2.840.10008.1.2.4.81":
                    case "1.2.840.10008.1.2.5":
                        // These two UIDs are mapped without Decode, while the four below also get
                        // Decode, so the capability flags differ even though CreateReader builds
                        // readers for all six.
                        DicomStreamManager.MapFactory(transferSyntaxUid, precedence, StreamCapabilities.Read | StreamCapabilities.Write | StreamCapabilities.Encode, this);
                        break;
                    case "1.2.840.10008.1.2.4.50":
                    case "1.2.840.10008.1.2.4.51":
                    case "1.2.840.10008.1.2.4.57":
                    case "1.2.840.10008.1.2.4.70":
                        DicomStreamManager.MapFactory(transferSyntaxUid, precedence, StreamCapabilities.Read | StreamCapabilities.Write | StreamCapabilities.Decode | StreamCapabilities.Encode, this);
                        break;
                    default:
                        // Unknown UIDs are skipped, not rejected; the warning is written only when
                        // the subsystem's level allows Warn.
                        if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
                        {
                            LogMsg.Warn(LogInfo.Subsystem, "DicomStreamFactory. Unknown TransferSyntax not mapped '{0}'", transferSyntaxUid);
                        }
                        break;
                }
                // Incremented on every pass, including the default branch, so an unmapped UID
                // still uses up its precedence slot.
                index++;
            }
        }

        public IDicomStreamWriter CreateWriter(string transferSyntax, Stream stream)
        {
            // Three UIDs share DicomStreamWriterRLE; a null UID falls to the default branch and
            // throws like any unlisted string.
            switch (transferSyntax)
            {
                case "1.2.840.10008.1.2.4.50":
                    return new DicomStreamWriterJpegBaseline(transferSyntax, stream);
                case "1.2.840.10008.1.2.4.51":
                    return new DicomStreamWriterJpegExtended(transferSyntax, stream);
                case "1.2.840.10008.1.2.4.80":
                case "1.2.840.10008.1.2.4.81":
                case "1.2.840.10008.1.2.5":
                    return new DicomStreamWriterRLE(transferSyntax, stream);
                case "1.2.840.10008.1.2.4.57":
                    return new DicomStreamWriterJpegLossless(transferSyntax, stream);
                case "1.2.840.10008.1.2.4.70":
                    return new DicomStreamWriterJpegLosslessSV1(transferSyntax, stream);
                default:
                    throw new ApplicationException(string.Format("Unknown transfer syntax type {0}", transferSyntax));
            }
        }

        public IDicomStreamReader CreateReader(string transferSyntax, Stream stream, Sequence filter, DicomReadMode readMode)
        {
            // Three UIDs share DicomStreamReaderJpegLossless, which picks its 8, 12 or 16 bit
            // decoder per frame from the JPEG data itself.
            switch (transferSyntax)
            {
                case "1.2.840.10008.1.2.4.80":
                    return new DicomStreamReaderJpegLossless(transferSyntax, stream, filter, readMode);
                case "1.2.840.10008.1.2.4.81":
                    return new DicomStreamReaderJpegLossless(transferSyntax, stream, filter, readMode);
                case "1.2.840.10008.1.2.4.50":
                    return new DicomStreamReaderJpegBaseline(transferSyntax, stream, filter, readMode);
                case "1.2.840.10008.1.2.4.51":
                    return new DicomStreamReaderJpegExtended(transferSyntax, stream, filter, readMode);
                case "1.2.840.10008.1.2.4.57":
                    return new DicomStreamReaderJpegLossless(transferSyntax, stream, filter, readMode);
                case "1.2.840.10008.1.2.4.70":
                    return new DicomStreamReaderJpegLosslessSV1(transferSyntax, stream, filter, readMode);
                case "1.2.840.10008.1.2.5":
                    return new DicomStreamReaderRLE(transferSyntax, stream, filter, readMode);
                default:
                    throw new ApplicationException(string.Format("Unknown transfer syntax type {0}", transferSyntax));
            }
        }
    }
}

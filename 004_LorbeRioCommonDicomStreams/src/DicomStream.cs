/*
 * Wraps a .NET Stream as a DICOM stream whose Position counts bytes from a recorded start offset,
 * and supplies the dataset conversions that derived readers and writers share: rewriting the
 * transfer syntax label, converting photometric interpretations to RGB and re-encoding 16-bit
 * pixel data. ConvertEndian calls ChangeTransferSyntaxElements first and then walks every group
 * and element, recursing into SQ items. DicomStreamFactory registers transfer syntax UIDs with
 * DicomStreamManager through Load, passing itself as the factory. It then builds the matching
 * reader or writer class for a UID on request. Load and the two Create methods accept the same set
 * of UIDs.
 */
using System;
using System.IO;

namespace LorbeRio.Common.DicomStreams
{
    /// <summary>
    /// Base stream wrapper; the Position field is relative to StartPosition, so offsets survive
    /// when the wrapped stream did not start at byte zero.
    /// </summary>
    public class DicomStream
    {
        #region Protected member variables

        /// <summary>
        /// Offset relative to m_StartPosition, not to the wrapped stream; only the seek methods and
        /// the StartPosition setter change it here.
        /// </summary>
        protected long m_Position;

        /// <summary>
        /// The constructor always overwrites this with zero or with the stream's position, so -1 is
        /// seen only before construction completes.
        /// </summary>
        protected long m_StartPosition = -1;

        protected Stream m_Stream;

        private string m_TransferSyntax;

        #endregion

        /// <summary>
        /// Moving this stream directly does not update m_Position, so Position and the real stream
        /// position can drift apart.
        /// </summary>
        public Stream Stream
        {
            get
            {
                return m_Stream;
            }
        }

        #region Public properties

        public string TransferSyntax
        {
            get
            {
                return m_TransferSyntax;
            }
            set
            {
                m_TransferSyntax = value;
            }
        }

        // <summary>
        // The first known position of the stream.
        // </summary>
        public long StartPosition
        {
            get
            {
                return m_StartPosition;
            }

            set
            {
                // The absolute location stays the same: with start 100 and position 20 (absolute
                // 120), setting start to 110 adds 100 - 110 = -10, giving position 10 and still
                // absolute 120.
                m_Position += m_StartPosition - value;
                m_StartPosition = value;
            }
        }

        #endregion

        /// <summary>
        /// A null or non-seekable input gets start position 0; a seekable one keeps its current
        /// position as the base, so later seeks are relative to where the stream was when wrapped.
        /// </summary>
        public DicomStream(string transferSyntax, Stream input)
        {
            m_TransferSyntax = transferSyntax;
            m_Stream = input;
            m_StartPosition = 0;

            if (m_Stream != null && m_Stream.CanSeek)
            {
                m_StartPosition = m_Stream.Position;
            }

            m_Position = 0;
        }

        /// <summary>
        /// A checkpoint is just the current relative position, to be passed back to
        /// BytesSinceCheckpoint later.
        /// </summary>
        public long Checkpoint()
        {
            return Position;
        }

        public long BytesSinceCheckpoint(long position)
        {
            // For example a checkpoint taken at 40 and a current position of 172 gives 132 bytes
            // consumed since.
            return Checkpoint() - position;
        }

        public void SeekBegin()
        {
            // Needs a seekable stream; Stream.Seek on a non-seekable stream throws
            // NotSupportedException, and a null stream throws before m_Position is reset.
            m_Stream.Seek(m_StartPosition, SeekOrigin.Begin);
            m_Position = 0;
        }

        public long Position
        {
            get
            {
                return m_Position;
            }
        }

        public void SeekFromBeginning(long offset)
        {
            // The offset is relative, so it is added to the start base: start 128 and offset 10
            // seek to absolute byte 138 and set Position to 10.
            m_Stream.Seek(m_StartPosition + offset, SeekOrigin.Begin);
            m_Position = offset;
        }

        protected bool CheckDecoded(Common.Lib.DataElement.Sequence sequence)
        {
            // Exact, case-sensitive string comparison against one UID; any other syntax, including
            // an equivalent one under another UID, returns false.
            if (sequence.TransferSyntax != "1.2.840.10008.1.2.1")
            {
                return false;
            }

            return true;
        }

        protected void ChangeTransferSyntaxElements(Common.Lib.DataElement.Sequence sequence, string transferSyntax)
        {
            sequence.TransferSyntax = transferSyntax;
            // The cast assumes any element found under tag 0x00020010 is a UI element; a different
            // type would throw InvalidCastException.
            var metaInfo = (Common.Lib.DataElement.UI)sequence.FindElement(new Common.Lib.DataElement.DicomTag(0x00020010));

            // The element is replaced only when it already exists, so a dataset without it stays
            // without it while its TransferSyntax still changes.
            if (metaInfo != null)
            {
                sequence.Add(new Common.Lib.DataElement.UI(0x00020010, transferSyntax),
                             Common.Lib.DataElement.Sequence.DupFlag.Replace);
            }
        }

        protected void ConvertPhotometricType(Common.Lib.DataElement.OData data,
                                              Common.Lib.DataElement.Sequence sequence,
                                              Common.Lib.DicomStreams.DecodeFlags decodeFlags)
        {
            var module = new Common.Lib.IOD.Module.CImagePixelModule();

            // The module is filled from the sequence before the flag test, so Read runs even when
            // no conversion is requested.
            module.Read(sequence);

            // Conversion happens only when ConvertToRGB is set and at least one
            // PhotometricInterpretation value exists; otherwise pixel data is left untouched.
            if ((decodeFlags & Common.Lib.DicomStreams.DecodeFlags.ConvertToRGB) == Common.Lib.DicomStreams.DecodeFlags.ConvertToRGB &&
                module.PhotometricInterpretation.Count > 0)
            {
                string photometricType = module.GetFirst_PhotometricInterpretation("");

                // Only the first value is used; MONOCHROME1, MONOCHROME2 and RGB need no
                // conversion and fall through unchanged.
                switch (photometricType)
                {
                    case "MONOCHROME1":
                        break;
                    case "MONOCHROME2":
                        break;
                    case "RGB":
                        break;
                    case "YBR_FULL":
                        {
                            var converter = new Display.CLib.PixelConverterYBRFullToRGB(sequence);
                            converter.Convert();
                        }
                        break;
                    case "YBR_FULL_422":
                        {
                            // YBR_FULL_422 shares the YBR_FULL converter rather than a separate
                            // one.
                            var converter = new Display.CLib.PixelConverterYBRFullToRGB(sequence);
                            converter.Convert();
                        }
                        break;
                    case "YBR_PARTIAL_422":
                        {
                            var converter = new Display.CLib.PixelConverterYBRPartial422ToRGB(sequence);
                            converter.Convert();
                        }
                        break;
                    case "PALETTE COLOR":
                        {
                            var converter = new Display.CLib.PixelConverterColorPaletteToRGB(sequence);
                            // Unlike the other converters, the palette converter is given the
                            // pixel data element as well as the sequence.
                            converter.Convert(data);
                        }
                        break;
                    default:
                        // Any interpretation not listed above stops the load with an exception
                        // instead of returning unconverted pixels.
                        throw new ApplicationException(
                            string.Format("Unsupported PhotometricInterpretation '{0}'", photometricType));
                }
            }
        }

        protected void ConvertEndian(Common.Lib.DataElement.Sequence sequence,
                                     string transferSyntax,
                                     bool swapFlag)
        {
            // The syntax label on the sequence and its tag 0x00020010 element is updated before
            // the walk, so nested sequences get relabelled too through the recursive calls.
            ChangeTransferSyntaxElements(sequence, transferSyntax);

            foreach (Common.Lib.DataElement.Group group in sequence)
            {
                foreach (Common.Lib.DataElement.DataElementBase element in group)
                {
                    // Only OW, OB and SQ elements are touched; every other element keeps its data
                    // and syntax label as they are.
                    switch (element.TypeCode)
                    {
                        default:
                            continue;
                        case Common.Lib.DataElement.VR.OW:
                        case Common.Lib.DataElement.VR.OB:
                            {
                                var otherData = (Common.Lib.DataElement.OData)element;

                                // Re-encoding happens only when swapping is requested and the
                                // element holds 16-bit data; otherwise only the element's
                                // TransferSyntax label changes, at the end of this case.
                                if (swapFlag && otherData.DataType == Common.Lib.DataElement.OData.DataTypes.ShortData)
                                {
                                    using (var defaultStream = otherData.CreateDefaultStream(otherData.DataStreamLength))
                                    {
                                        // The new stream is written from its start, as OData.DataWriter does.
                                        defaultStream.SeekFromBegin(0);
                                        // Values are read with the element's own reader and
                                        // written with a writer for the target syntax, so any byte
                                        // order change comes from these two stream classes.
                                        Common.Lib.DicomStreams.IDicomStreamReader dicomStreamReader = otherData.DataReader();
                                        Common.Lib.DicomStreams.IDicomStreamWriter sw = Common.Lib.DicomStreams.DicomStreamManager.CreateWriter(transferSyntax, defaultStream);
                                        // The byte length halved gives the count of 16-bit values;
                                        // 300000 bytes gives 150000 values.
                                        long numberOfRemainingCtxUShortsToCopy = otherData.DataStreamLength / 2;
                                        // Chunks of at most 131072 values bound each temporary
                                        // array; 150000 values copy as 131072 then 18928.
                                        long bufferSize = 131072;

                                        if (bufferSize > numberOfRemainingCtxUShortsToCopy)
                                        {
                                            bufferSize = numberOfRemainingCtxUShortsToCopy;
                                        }

                                        while (numberOfRemainingCtxUShortsToCopy > 0)
                                        {
                                            // The last chunk shrinks to the remainder so the
                                            // reader is never asked for more values than remain.
                                            if (bufferSize > numberOfRemainingCtxUShortsToCopy)
                                            {
                                                bufferSize = numberOfRemainingCtxUShortsToCopy;
                                            }

                                            var uArray = new ushort[(int)bufferSize];

                                            dicomStreamReader.GetUInt16Array(uArray, 0, (uint)uArray.Length);
                                            sw.PutUInt16Array(uArray, 0, (uint)uArray.Length);
                                            // A zero-length element never enters the loop and gets
                                            // an empty stream in SetData below.
                                            numberOfRemainingCtxUShortsToCopy -= uArray.Length;
                                        }

                                        // The element now takes its data from the rewritten stream
                                        // under the target syntax and keeps its encapsulated flag.
                                        otherData.SetData(defaultStream, transferSyntax, otherData.Encapsulated);
                                        continue;
                                    }
                                }

                                otherData.TransferSyntax = transferSyntax;
                                continue;
                            }
                        case Common.Lib.DataElement.VR.SQ:
                            {
                                var subsequence = (Common.Lib.DataElement.SQ)element;

                                foreach (Common.Lib.DataElement.Sequence s in subsequence)
                                {
                                    // Each item of the SQ is a Sequence of its own, converted with
                                    // the same syntax and swap flag at any nesting depth.
                                    ConvertEndian(s, transferSyntax, swapFlag);
                                }
                                continue;
                            }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Implements the library's factory interface so DicomStreamManager can call back into it for
    /// the UIDs that Load maps.
    /// </summary>
    public class DicomStreamFactory : Common.Lib.DicomStreams.IDicomStreamFactory
    {

        public DicomStreamFactory()
        {
        }

        #region Public methods

        /// <summary>
        /// The two arrays are read in parallel by index; precedences must be at least as long as
        /// transferSyntaxUids or IndexOutOfRangeException stops the loop part way.
        /// </summary>
        public void Load(string[] transferSyntaxUids, int[] precedences)
        {
            int index = 0;

            for (index = 0; index < transferSyntaxUids.Length; index++)
            {
                string transferSyntax = transferSyntaxUids[index];
                int precedence = precedences[index];

                switch (transferSyntax)
                {
                    // The uncompressed syntaxes are registered as decoders and encoders: their readers decode
                    // and their writers encode, which HasDecoder, HasEncoder and TransferSyntaxes test.
                    case Common.Lib.TransferSyntaxInfo.LittleEndianImplicitVR:
                    case Common.Lib.TransferSyntaxInfo.LittleEndianExplicitVR:
                    case Common.Lib.TransferSyntaxInfo.BigEndianExplicitVR:
                        Common.Lib.DicomStreams.DicomStreamManager.MapFactory(transferSyntax,
                                                                              precedence, 
                                                                              Common.Lib.DicomStreams.StreamCapabilities.Read|
                                                                              Common.Lib.DicomStreams.StreamCapabilities.Write|
                                                                              Common.Lib.DicomStreams.StreamCapabilities.Decode|
                                                                              Common.Lib.DicomStreams.StreamCapabilities.Encode,
                                                                              this);
                        break;

                    case "1.2.840.10008.1.2.4.50":
                    case "1.2.840.10008.1.2.4.51":
                    case "1.2.840.10008.1.2.4.57":
                    case "1.2.840.10008.1.2.4.70":
                    case "1.2.840.10008.1.2.4.80":
                    case "1.2.840.10008.1.2.4.81":
                    case "1.2.840.10008.1.2.4.90":
                    case "1.2.840.10008.1.2.4.91":
                    case "1.2.840.10008.1.2.4.100":
                    case "1.2.840.10008.1.2.5":
                        // These UIDs are registered for reading and writing only, without Decode
                        // or Encode capability.
                        Common.Lib.DicomStreams.DicomStreamManager.MapFactory(transferSyntax,
                                                                              precedence,
                                                                              Common.Lib.DicomStreams.StreamCapabilities.Read |
                                                                              Common.Lib.DicomStreams.StreamCapabilities.Write,
                                                                              this);
                        break;
                    default:
                        // Unknown UIDs are skipped, logged only when the Warn level is enabled,
                        // and later UIDs in the array are still mapped.
                        if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Warn))
                        {
                            Logger.LogMsg.Warn(LogInfo.Subsystem, "DicomStreamFactory. Unknown TransferSyntax not mapped '{0}'", transferSyntax);
                        }

                        break;
                }
            }
        }

        public Common.Lib.DicomStreams.IDicomStreamWriter CreateWriter(string transferSyntax, Stream stream)
        {
            // Every UID that Load maps has a case here, so mapped syntaxes always yield a writer.
            switch (transferSyntax)
            {
                case Common.Lib.TransferSyntaxInfo.LittleEndianImplicitVR:
                    return new DicomStreamWriterLittleEndianImplicitVR(transferSyntax, stream);

                case Common.Lib.TransferSyntaxInfo.BigEndianExplicitVR:
                    return new DicomStreamWriterBigEndianExplicitVR(transferSyntax, stream);

                case Common.Lib.TransferSyntaxInfo.LittleEndianExplicitVR:
                    return new DicomStreamWriterLittleEndianExplicitVR(transferSyntax, stream);

                case "1.2.840.10008.1.2.4.50":
                case "1.2.840.10008.1.2.4.51":
                case "1.2.840.10008.1.2.4.57":
                case "1.2.840.10008.1.2.4.70":
                case "1.2.840.10008.1.2.4.80":
                case "1.2.840.10008.1.2.4.81":
                case "1.2.840.10008.1.2.4.90":
                case "1.2.840.10008.1.2.4.91":
                case "1.2.840.10008.1.2.4.100":
                    // All the listed UIDs except 1.2.840.10008.1.2.5 share one encapsulated writer
                    // class that receives the UID.
                    return new DicomStreamWriterEncapsulated(transferSyntax, stream);

                case "1.2.840.10008.1.2.5":
                    return new DicomStreamWriterRLE(transferSyntax, stream);

                default:
                    // Unmapped UIDs throw instead of returning null, so callers never get a writer
                    // without a syntax behind it.
                    throw new ApplicationException(string.Format("Unknown transfer syntax type {0}", transferSyntax));
            }
        }

        /// <summary>
        /// The filter and read mode are passed through to the reader unchanged; the choice of class
        /// depends only on the UID.
        /// </summary>
        public Common.Lib.DicomStreams.IDicomStreamReader CreateReader(string transferSyntax, Stream stream, Common.Lib.DataElement.Sequence filter, Common.Lib.DicomStreams.DicomReadMode readMode)
        {
            switch (transferSyntax)
            {
                case Common.Lib.TransferSyntaxInfo.LittleEndianImplicitVR:
                    return new DicomStreamReaderLittleEndianImplicitVR(transferSyntax, stream, filter, readMode);

                case Common.Lib.TransferSyntaxInfo.LittleEndianExplicitVR:
                    return new DicomStreamReaderLittleEndianExplicitVR(transferSyntax, stream, filter, readMode);

                case Common.Lib.TransferSyntaxInfo.BigEndianExplicitVR:
                    return new DicomStreamReaderBigEndianExplicitVR(transferSyntax, stream, filter, readMode);

                case "1.2.840.10008.1.2.4.50":
                case "1.2.840.10008.1.2.4.51":
                case "1.2.840.10008.1.2.4.57":
                case "1.2.840.10008.1.2.4.70":
                case "1.2.840.10008.1.2.4.80":
                case "1.2.840.10008.1.2.4.81":
                case "1.2.840.10008.1.2.4.90":
                case "1.2.840.10008.1.2.4.91":
                case "1.2.840.10008.1.2.4.100":
                    // As in CreateWriter, these UIDs share one encapsulated reader class, and
                    // 1.2.840.10008.1.2.5 gets the RLE reader.
                    return new DicomStreamReaderEncapsulated(transferSyntax, stream, filter, readMode);

                case "1.2.840.10008.1.2.5":
                    return new DicomStreamReaderRLE(transferSyntax, stream, filter, readMode);

                default:
                    // Matches CreateWriter: an unmapped UID raises ApplicationException naming the
                    // syntax.
                    throw new ApplicationException(string.Format("Unknown transfer syntax type {0}", transferSyntax));
            }
        }
        #endregion
    }
}

/*
 * Turns encapsulated, fragmented pixel data into native little-endian data. The first reader's
 * Decode walks every group, decodes each encapsulated OB or OW element, replaces it with a plain
 * OW or OB element chosen by Bits Allocated, and recurses into nested sequences. The frame reader
 * works one frame at a time. DecodeFramesStart must run first: it loads the image attributes and
 * the basic offset table into shared fields and leaves the stream just past the table. Each
 * DecodeNextFrame call then gathers one frame's fragments for the subclass's DecodeFrame.
 * DumpFrames rebuilds that same offset state and writes the frames still compressed.
 */
using System;
using System.Collections.Generic;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib;
using LorbeRio.Logger;

namespace LorbeRio.Common.DicomStreams
{
    /// <summary>
    /// Parses elements as its little-endian explicit-VR base does and overrides only Decode and
    /// CanDecode.
    /// </summary>
    public class DicomStreamReaderEncapsulated : DicomStreamReaderLittleEndianExplicitVR
    {
        public DicomStreamReaderEncapsulated
            (string transferSyntax, System.IO.Stream input,
            Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode) {}

        #region Overrides of DicomStreamReader

        public override Sequence Decode(Sequence sequence, DecodeFlags decodeFlags)
        {
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
            {
                LogMsg.Info(LogInfo.Subsystem,
                            String.Format(
                                "DicomStreamReaderEncapsulatedPixelData.Decode Image transfer syntax {0}",
                                TransferSyntax));
            }
            // Unlike the endian readers, this makes no ConvertEndian pass. Only the transfer
            // syntax elements are changed before the pixel module is read.
            ChangeTransferSyntaxElements(sequence, TransferSyntaxInfo.LittleEndianExplicitVR);
            CImagePixelModule pm = new CImagePixelModule();
            pm.Read(sequence);

            foreach (Group group in sequence)
            {
                // Indexing, rather than enumerating, lets ReplaceElement swap group[i] while the
                // walk goes on.
                for (int i = 0; i < group.Count; i++)
                {
                    DataElementBase de = group[i];
                    switch (de.TypeCode)
                    {
                        case VR.OB:
                        case VR.OW:
                            OData od = (OData) de;
                            if (od.Encapsulated)
                            {
                                // This calls the two-argument overload for this single element. It
                                // is distinct from the virtual Decode(Sequence, DecodeFlags) used
                                // for nested items.
                                Decode(sequence, od);
                                // More than 8 bits allocated needs 16-bit words (OW); otherwise
                                // the pixels are kept as bytes (OB). The conversion copies the
                                // data type of the encapsulated element, so words are marked here.
                                if (pm.GetFirst_BitsAllocated() > 8)
                                {
                                    // For example, Bits Allocated 16 gives an OW marked as short
                                    // data, and Bits Allocated 8 gives an OB.
                                    OData odnew = (OData) de.ConvertTo(typeof (OW));
                                    odnew.DataType = OData.DataTypes.ShortData;
                                    group.ReplaceElement(i, odnew);
                                }
                                else
                                {
                                    OData odnew = (OData) de.ConvertTo(typeof (OB));
                                    group.ReplaceElement(i, odnew);
                                }
                            }
                            // This runs for every OB and OW element, whether or not it was
                            // encapsulated.
                            od.TransferSyntax = TransferSyntaxInfo.LittleEndianExplicitVR;
                            break;
                        case VR.SQ:
                            SQ sq = (SQ) de;
                            // Each nested item goes through this same Decode, so its encapsulated
                            // elements are converted and ConvertPhotometricType runs for that item
                            // as well.
                            foreach (Sequence sqq in sq)
                            {
                                Decode(sqq, decodeFlags);
                            }
                            break;
                    }
                }
            }
            ConvertPhotometricType(pm.PixelData, sequence, decodeFlags);
            return sequence;
        }

        /// <summary>
        /// Returns false with the error text "Unimplemented". DicomStreamReaderEncapsulatedFrame
        /// overrides this to accept every sequence.
        /// </summary>
        public override bool CanDecode(Sequence sq)
        {
            m_Error = "Unimplemented";
            return (false);
        }

        #endregion
    }

    /// <summary>
    /// Abstract. A subclass supplies DecodeFrame, which fills the m_BytesInFrame-byte
    /// uncompressedData buffer from compressedData starting at offset for length bytes. The whole
    /// buffer is then written out as the frame.
    /// </summary>
    public abstract class DicomStreamReaderEncapsulatedFrame : DicomStreamReaderEncapsulated
    {
        /// <summary>
        /// StartOfFrame is the absolute reader position of a frame's first fragment header.
        /// LengthOfFrame is the byte span up to the next frame, fragment headers included.
        /// </summary>
        private struct FrameOffsetInfo
        {
            public uint StartOfFrame;
            public uint LengthOfFrame;
        }

        /// <summary>
        /// Set by DecodeFramesStart and used to size every decoded frame buffer.
        /// </summary>
        protected int m_BytesInFrame;
        protected int m_PixelsInFrame;
        protected int m_NumberOfFrames;
        /// <summary>
        /// These image attributes are copied from the pixel module by DecodeFramesStart, for the
        /// subclass's DecodeFrame to use.
        /// </summary>
        protected ushort m_Columns;
        protected ushort m_Rows;
        protected ushort m_SamplesPerPixel;
        protected ushort m_BitsStored;
        protected ushort m_BitsAllocated;
        protected ushort m_HighBit;
        protected bool m_IsSigned;
        protected string m_PhotometricInterpretation;

        protected abstract void DecodeFrame(Sequence inputSequence, byte[] compressedData, int offset, int length, byte[] uncompressedData);

        /// <summary>
        /// Filled from the basic offset table. When the table has no entries the list stays empty,
        /// and both readers then take one fragment per frame, read in sequence.
        /// </summary>
        private List<FrameOffsetInfo> m_FrameOffsets = new List<FrameOffsetInfo>();
        /// <summary>
        /// Reader position just after the offset table; the table entries are counted from here.
        /// </summary>
        protected long m_BasicOffsetStartPosition = -1;
        /// <summary>
        /// Index in m_FrameOffsets of the next frame to read. It is -1 until DecodeFramesStart or
        /// DumpFrames sets it to 0.
        /// </summary>
        protected int m_CurrentFrame = -1;

        public DicomStreamReaderEncapsulatedFrame
            (string transferSyntax, System.IO.Stream input,
            Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input, filter, readMode) {}

        #region Methods

        /// <summary>
        /// Reads an 8-byte item header made of two 16-bit words and a 32-bit length, and returns
        /// the length. All 8 bytes are consumed before the tag is checked, so on a mismatch the
        /// reader is already past them when the exception is thrown.
        /// </summary>
        private uint GetNextFragmentHeader(IDicomStreamReader pixelReader)
        {
            uint id;
            id = pixelReader.GetUInt16();
            uint id2;
            id2 = pixelReader.GetUInt16();
            uint lenInBytes;
            lenInBytes = pixelReader.GetUInt32();
            if (id != 0xfffe || id2 != 0xe000)
            {
                throw new ApplicationException("Malformed Encapsulated Fragment.");
            }
            return lenInBytes;
        }

        /// <summary>
        /// Accepts any sequence and leaves m_Error untouched.
        /// </summary>
        public override bool CanDecode(Sequence sq)
        {
            return true;
        }

        #region Virtual Methods

        /// <summary>
        /// Writes one decoded frame of m_BytesInFrame bytes to outputStream through a little-endian
        /// explicit VR writer. The writer is disposed before the method returns.
        /// </summary>
        public override void DecodeNextFrame(Sequence sequence, OData oData, System.IO.Stream outputStream, uint frameLengthInBytes)
        {
            using (IDicomStreamWriter pixelWriter = DicomStreamManager.CreateWriter(TransferSyntaxInfo.LittleEndianExplicitVR, outputStream))
            {
                // With no table entries, each frame is taken to be exactly one fragment, read from
                // wherever the previous frame ended.
                if (m_FrameOffsets.Count == 0)
                {
                    uint lenInBytes;
                    lenInBytes = GetNextFragmentHeader(this);
                    // When oData is null, this size check is skipped.
                    if (oData != null && lenInBytes > oData.DataStreamLength)
                    {
                        throw new ApplicationException("Malformed Encapsulated Fragment.");
                    }
                    byte[] bits = new byte[lenInBytes];
                    GetByteArray(bits, 0, lenInBytes);
                    int lenData = (int) lenInBytes;

                    // Decode
                    byte[] pixelData = new byte[m_BytesInFrame];
                    DecodeFrame(sequence, bits, 0, lenData, pixelData);
                    pixelWriter.PutByteArray(pixelData, 0, (uint) pixelData.Length);
                }
                else
                {
                    // Frames are taken in table order, and the counter advances with each call.
                    FrameOffsetInfo offsetInfo = m_FrameOffsets[m_CurrentFrame++];

                    uint lenInBytes = offsetInfo.LengthOfFrame;
                    // LengthOfFrame counts fragment headers, so bits can end up only partly
                    // filled, and lenData holds the real count passed to DecodeFrame. For example,
                    // a 1000-byte frame with one fragment holds 992 data bytes.
                    long endOfFrame = offsetInfo.StartOfFrame + lenInBytes;
                    SeekFromBeginning(offsetInfo.StartOfFrame);
                    byte[] bits = new byte[lenInBytes];
                    int lenData = 0;
                    // Fragments are appended until the reader reaches the frame's end, and each
                    // must fit in the space left in bits.
                    while (Position < endOfFrame)
                    {
                        uint lenFragment = GetNextFragmentHeader(this);
                        if (lenFragment > bits.Length - lenData)
                        {
                            throw new ApplicationException("Malformed Encapsulated Fragment.");
                        }
                        GetByteArray(bits, (uint) lenData, lenFragment);
                        lenData += (int) lenFragment;
                    }

                    // Decode
                    byte[] pixelData = new byte[m_BytesInFrame];
                    DecodeFrame(sequence, bits, 0, lenData, pixelData);
                    pixelWriter.PutByteArray(pixelData, 0, (uint) pixelData.Length);
                }
            }
        }

        /// <summary>
        /// Writes each frame's compressed bytes to outputStream, with fragment headers removed and
        /// no decoding. It reads through oData's own reader, but it overwrites m_FrameOffsets,
        /// m_BasicOffsetStartPosition and m_CurrentFrame, which DecodeNextFrame relies on.
        /// </summary>
        public void DumpFrames(Sequence sequence, OData oData, System.IO.Stream outputStream)
        {
            IS isNumFrames = (IS) sequence.FindElement(DicomTag.NumberOfFrames);
            m_NumberOfFrames = 1;
            if (isNumFrames != null && isNumFrames.Count > 0)
            {
                // A failed parse leaves 0, and the check below turns that into one frame.
                int.TryParse(isNumFrames[0], out m_NumberOfFrames);
            }
            if (m_NumberOfFrames < 1)
            {
                m_NumberOfFrames = 1;
            }
            using (IDicomStreamReader dataReader = oData.DataReader())
            {
                uint lenInBytes = GetNextFragmentHeader(dataReader);
                if (lenInBytes > oData.DataStreamLength)
                {
                    throw new ApplicationException("Malformed Encapsulated Fragment.");
                }
                // Each entry is a 32-bit offset, so a 16-byte table gives four entries.
                lenInBytes /= 4;
                uint[] pixelDataOffset = null;
                pixelDataOffset = new uint[lenInBytes];
                for (int i = 0; i < lenInBytes; i++)
                {
                    pixelDataOffset[i] = dataReader.GetUInt32();
                }
                m_BasicOffsetStartPosition = dataReader.Position;
                m_FrameOffsets.Clear();
                // This is the data left after the table, less 8 bytes, and every offset is checked
                // against it.
                long pixelDataSizeRemaining = oData.DataStreamLength - m_BasicOffsetStartPosition - 8;
                for (int i = 0; i < lenInBytes; i++)
                {
                    uint start = pixelDataOffset[i];
                    if (start > pixelDataSizeRemaining)
                    {
                        throw new ApplicationException("Malformed Encapsulated Fragment.");
                    }
                    // A frame's length is the gap to the nearest larger offset, or the remaining
                    // data when no offset is larger, so the table need not be sorted. For example,
                    // offsets 0, 12000 and 5000 with 20000 remaining give lengths 5000, 8000 and
                    // 7000.
                    uint availableBytesInFrame = (uint) (pixelDataSizeRemaining - start);
                    for (int j = 0; j < lenInBytes; j++)
                    {
                        uint start1 = pixelDataOffset[j];
                        // Only strictly greater offsets count, so a repeated offset does not
                        // shrink its own frame to zero.
                        if (start1 > start)
                        {
                            uint available = start1 - start;
                            if (availableBytesInFrame > available)
                            {
                                availableBytesInFrame = available;
                            }
                        }
                    }

                    FrameOffsetInfo offsetInfo = new FrameOffsetInfo();
                    // Adds the table's end position to the relative offset, giving a position in
                    // dataReader.
                    offsetInfo.StartOfFrame = (uint) start + (uint) m_BasicOffsetStartPosition;
                    offsetInfo.LengthOfFrame = availableBytesInFrame;
                    m_FrameOffsets.Add(offsetInfo);
                }
                m_CurrentFrame = 0;
                // Writes one frame for each count in Number of Frames, in table order.
                for (int q = 0; q < m_NumberOfFrames; q++)
                {
                    if (m_FrameOffsets.Count == 0)
                    {
                        uint lenFrameInBytes;
                        lenFrameInBytes = GetNextFragmentHeader(dataReader);
                        if (lenFrameInBytes > oData.DataStreamLength)
                        {
                            throw new ApplicationException("Malformed Encapsulated Fragment.");
                        }
                        byte[] bits = new byte[lenFrameInBytes];
                        dataReader.GetByteArray(bits, 0, lenFrameInBytes);
                        int lenData = (int) lenFrameInBytes;
                        outputStream.Write(bits, 0, lenData);
                    }
                    else
                    {
                        FrameOffsetInfo offsetInfo = m_FrameOffsets[m_CurrentFrame++];

                        uint frameLenInBytes = offsetInfo.LengthOfFrame;
                        long endOfFrame = offsetInfo.StartOfFrame + frameLenInBytes;
                        dataReader.SeekFromBeginning(offsetInfo.StartOfFrame);
                        byte[] bits = new byte[frameLenInBytes];
                        int lenData = 0;
                        while (dataReader.Position < endOfFrame)
                        {
                            uint lenFragment = GetNextFragmentHeader(dataReader);
                            if (lenFragment > bits.Length - lenData)
                            {
                                throw new ApplicationException("Malformed Encapsulated Fragment.");
                            }
                            dataReader.GetByteArray(bits, (uint) lenData, lenFragment);
                            lenData += (int) lenFragment;
                        }
                        outputStream.Write(bits, 0, lenData);
                    }
                }
            }
        }

        /// <summary>
        /// Must run before the first DecodeNextFrame, with this reader positioned at the first item
        /// of the pixel data, which holds the offset table.
        /// </summary>
        public override void DecodeFramesStart(Sequence sequence, OData oData)
        {
            CImagePixelModule pm = new CImagePixelModule();
            pm.Read(sequence);

            m_CurrentFrame = 0;
            m_Columns = pm.GetFirst_Columns();
            m_Rows = pm.GetFirst_Rows();
            m_SamplesPerPixel = pm.GetFirst_SamplesPerPixel();
            m_BitsStored = pm.GetFirst_BitsStored();
            m_BitsAllocated = pm.GetFirst_BitsAllocated();
            m_HighBit = pm.GetFirst_HighBit();
            if (m_Columns < 1)
            {
                throw new ApplicationException("PixelDecoderEncapsulated. Invalid DICOM Columns");
            }
            if (m_Rows < 1)
            {
                throw new ApplicationException("PixelDecoderEncapsulated. Invalid DICOM Rows");
            }
            // Only images with one or three samples per pixel are accepted.
            if ((m_SamplesPerPixel != 1 && m_SamplesPerPixel != 3))
            {
                throw new ApplicationException("PixelDecoderEncapsulated. Invalid DICOM Samples Per Pixel");
            }

            m_IsSigned = false;
            if (pm.GetFirst_PixelRepresentation(0) == 1)
            {
                m_IsSigned = true;
            }
            IS isNumFrames = (IS) sequence.FindElement(DicomTag.NumberOfFrames);
            m_NumberOfFrames = 1;
            if (isNumFrames != null && isNumFrames.Count > 0)
            {
                int.TryParse(isNumFrames[0], out m_NumberOfFrames);
            }
            if (m_NumberOfFrames < 1)
            {
                m_NumberOfFrames = 1;
            }
            m_PhotometricInterpretation = pm.GetFirst_PhotometricInterpretation();
            m_PixelsInFrame = m_Rows*m_Columns;
            // For example, 512 x 512 pixels with one sample and 16 bits allocated give 262144
            // pixels and 524288 bytes.
            m_BytesInFrame = m_PixelsInFrame*m_SamplesPerPixel;
            // Above 8 bits, each sample takes two bytes.
            if (m_BitsAllocated > 8)
            {
                m_BytesInFrame = m_PixelsInFrame*m_SamplesPerPixel*2;
            }

            // The table is read from this reader's own stream, which leaves Position just past it
            // for DecodeNextFrame. The parsing below is the same as in DumpFrames.
            uint lenInBytes = GetNextFragmentHeader(this);
            if (lenInBytes > oData.DataStreamLength)
            {
                throw new ApplicationException("Malformed Encapsulated Fragment.");
            }
            lenInBytes /= 4;
            uint[] pixelDataOffset = null;
            pixelDataOffset = new uint[lenInBytes];
            for (int i = 0; i < lenInBytes; i++)
            {
                pixelDataOffset[i] = GetUInt32();
            }
            m_BasicOffsetStartPosition = Position;
            m_FrameOffsets.Clear();
            long pixelDataSizeRemaining = oData.DataStreamLength - m_BasicOffsetStartPosition - 8;
            for (int i = 0; i < lenInBytes; i++)
            {
                uint start = pixelDataOffset[i];
                if (start > pixelDataSizeRemaining)
                {
                    throw new ApplicationException("Malformed Encapsulated Fragment.");
                }
                uint availableBytesInFrame = (uint) (pixelDataSizeRemaining - start);
                for (int j = 0; j < lenInBytes; j++)
                {
                    uint start1 = pixelDataOffset[j];
                    if (start1 > start)
                    {
                        uint available = start1 - start;
                        if (availableBytesInFrame > available)
                        {
                            availableBytesInFrame = available;
                        }
                    }
                }

                FrameOffsetInfo offsetInfo = new FrameOffsetInfo();
                offsetInfo.StartOfFrame = (uint) start + (uint) m_BasicOffsetStartPosition;
                offsetInfo.LengthOfFrame = availableBytesInFrame;
                m_FrameOffsets.Add(offsetInfo);
            }
        }
        #endregion

        #endregion
    }
}

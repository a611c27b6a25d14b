/*
 * Reads DICOM data elements from a stream. The abstract class parses tags, length fields and
 * values for both implicit and explicit VR encodings, while subclasses supply the byte-order
 * specific number readers, element dispatch and pixel decoding. GetByte and GetByteArray advance
 * m_Position on every read, which keeps NoDataLeft and RemainingByteLength in step with the
 * underlying stream. ReadDicomSequence loops ReadDicomTag then ReadDicomElement until the stream
 * runs out, and one overload walks a sorted filter alongside the stream. Decode copies an OData
 * element frame by frame through the overridable DecodeFramesStart and DecodeNextFrame hooks.
 * Parse failures inside element reads are either rethrown or handed to a global
 * ParseErrorDelegate, together with the raw value bytes when those can be re-read.
 */
using System;
using System.IO;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Logger;

namespace LorbeRio.Common.DicomStreams
{
    #region DicomStreamReader class

    /// <summary>
    /// Base for readers that parse DICOM elements from a stream. It owns position tracking and
    /// element construction, while its abstract members leave byte order, element dispatch and
    /// compressed-pixel decoding to subclasses.
    /// </summary>
    public abstract class DicomStreamReader : DicomStream, IDicomStreamReader, IDisposable
    {
        #region Private Members

        /// <summary>
        /// Upper bound in bytes on each chunk GetStreamData allocates and copies, so a large value
        /// moves through a bounded buffer rather than one array of its full length.
        /// </summary>
        protected const uint MaxRead = 84992u;
        /// <summary>
        /// Length field value marking an undefined length. ReadElementImplicitVR treats it as a
        /// sequence, and both error paths refuse to re-read raw bytes when the length has this
        /// value.
        /// </summary>
        protected const uint UndefinedLength = 0xFFFFFFFFu;

        /// <summary>
        /// Set only by the constructor and exposed through Filter; the filtering overload of
        /// ReadDicomSequence takes its filter as an argument instead of reading this field.
        /// </summary>
        private Sequence m_Filter;
        /// <summary>
        /// Tested with a bitwise AND, so IgnorePixelData takes effect whatever other flags are
        /// combined with it.
        /// </summary>
        private DicomReadMode m_ReadMode;

        #endregion

        #region Abstract Members

        /// <summary>
        /// Number readers are left to subclasses so each can apply its own byte order; the tag,
        /// length and frame-copy code in this class reads multi-byte values only through them.
        /// </summary>
        public abstract ushort GetUInt16();
        public abstract void GetUInt16Array(ushort[] arr, uint offset, uint len);
        public abstract float GetFloat();
        public abstract double GetDouble();
        public abstract short GetInt16();
        public abstract uint GetUInt32();
        public abstract int GetInt32();
        /// <summary>
        /// Called by the parameterless ReadDicomElement once the tag bytes are consumed, and by the
        /// filtered ReadDicomSequence to read or skip each element. It must leave the stream at the
        /// start of the next tag, because the caller's next step is ReadDicomTag.
        /// </summary>
        public abstract DataElementBase ReadDicomElement(DicomTag tag);
        /// <summary>
        /// CanDecode and Decode are the subclass entry points for turning an encoded sequence into
        /// a decoded one.
        /// </summary>
        public abstract bool CanDecode(Sequence sq);
        public abstract Sequence Decode(Sequence sq, DecodeFlags decodeFlags);

        #endregion

        /// <summary>
        /// Starts empty and is exposed read-only through Error, where subclasses can record a
        /// message.
        /// </summary>
        protected string m_Error = "";

        #region Constructors

        /// <summary>
        /// The transfer syntax and stream go to the base class; the filter and read mode are kept
        /// for the Filter and ReadMode properties and for the pixel-data check.
        /// </summary>
        public DicomStreamReader(string transferSyntax, Stream input, Sequence filter, DicomReadMode readMode)
            : base(transferSyntax, input)
        {
            m_Filter = filter;
            m_ReadMode = readMode;
        }

        /// <summary>
        /// Reads the 32-bit length that follows an implicit VR tag, builds the element from the tag
        /// alone and reads its value. A length of UndefinedLength always produces an SQ element.
        /// Any other length gets its class from DataElementBase.CreateElementFromTag.
        /// </summary>
        public DataElementBase ReadElementImplicitVR(DicomTag tag)
        {
            DicomTag localTag = tag;
            // Implicit VR has no VR field, so the length immediately follows the tag bytes already
            // consumed by ReadDicomTag.
            uint len = GetUInt32();

            // The dictionary entry supplies the name in the SQ case and the first listed VR that
            // is handed to the error delegate.
            DataDictionary.TagInfo tagInfo = Global.DataDictionary.GetAddIfNotFound(localTag);

            // 0xFFFFFFFF (UINT32_MAX) means unspecified length field, normal for Sequence, Item and PixelData
            if (len == UndefinedLength)
            {
                // This path sits outside the try block, so a DicomException thrown while reading
                // an undefined-length value is never routed to ParseErrorDelegate.
                DataElementBase elementBase1 = CreateExplicitElement(localTag, VR.SQ, tagInfo);
                elementBase1.ReadData(this, len);
                return elementBase1;
            }


            bool isSeekable = this.Stream.CanSeek;
            long position = -1;
            try
            {
                if (isSeekable)
                {
                    // The start offset of the value is recorded before any value bytes are read,
                    // so the catch block can seek back and hand the raw bytes to the error
                    // delegate.
                    position = this.Stream.Position;
                }
                DataElementBase elementBase = DataElementBase.CreateElementFromTag(localTag);
                // If SkipOverlayData read flag is set and tag is the pixel data
                if ((m_ReadMode & DicomReadMode.IgnorePixelData) == DicomReadMode.IgnorePixelData &&
                    tag == (DicomTag)(uint)0x7FE00010)
                {
                    // For pixel data the created element is cast to OData. SkipData moves past the
                    // value, and returning null tells callers nothing was read, which
                    // ReadDicomSequence then ignores.
                    OData oDataElement = (OData)elementBase;
                    oDataElement.SkipData(this, len);
                    return null;
                }
                elementBase.ReadData(this, len);
                return elementBase;
            }
            catch (DicomException e)
            {
                // With no delegate registered the exception propagates; otherwise the delegate's
                // return value is returned in place of the failed element.
                if (Global.ParseError.ParseErrorDelegate == null)
                    throw e;
                else
                {
                    byte[] data = null;
                    // Raw bytes are recovered only when the stream can seek and the whole value
                    // lies within it. For example, with position 1000 and stream length 1200, a
                    // len of 150 re-reads 150 bytes, but a len of 300 gives the delegate null.
                    if (isSeekable && len != UndefinedLength && position >= 0 && len <= this.Stream.Length - position)
                    {
                        data = new byte[len];
                        // Seeking back to the recorded offset discards whatever the failed
                        // ReadData consumed, so after the re-read the stream sits just past the
                        // value.
                        this.SeekFromBeginning(position);
                        this.GetByteArray(data, 0, len);
                    }
                    // Implicit VR data carries no VR of its own, so the delegate receives the
                    // first VR listed for the tag in the dictionary.
                    return Global.ParseError.ParseErrorDelegate(localTag, tagInfo.Type[0], data);
                }
            }    
        }


        /// <summary>
        /// Reads the two VR characters, then the length field, whose width depends on the VR, then
        /// the value. The length is read before the VR is checked, so an unknown VR throws with the
        /// stream already past its length field.
        /// </summary>
        protected DataElementBase ReadElementExplicitVR(DicomTag tag)
        {
            DicomTag localTag = tag;
            // Read in the VR
            string sVR = "";

            if (localTag.Tag == 0xfffee0dd)
            {
                // This is a special "Sequence Delimiter Tag" and has no explicit VR. We need to handle it 
                // as a special case - and read the VR as "UN"
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
                    LogMsg.Warn(LogInfo.Subsystem, "ReadElementExplicitVR: Unexpected sequence delimitation tag.");
                sVR = "UN";
            }
            else
            {
                // Each VR byte is cast straight to a char, so the two characters appear in the
                // string in the order they were read.
                sVR += (char)this.GetByte();
                sVR += (char)this.GetByte();
            }

            UInt32 len = 0;
            // The width of the length field follows the VR. The VRs listed first are followed by
            // two reserved bytes and a 32-bit length; every other VR is followed by a 16-bit
            // length. A PN value, for example, can therefore be at most 65535 bytes long.
            switch (sVR.ToUpper())
            {
                case "OB":
                case "OW":
                case "OF":
                case "SQ":
                case "UT":	// 16 bit padding plus a 32-bit value (32 bit VLs)
                    GetUInt16(); // Ignore these bytes
                    len = GetUInt32();
                    break;
                case "UN":	// 32 bit VLs, all special cases are not VR based
                    // The sequence delimiter has no VR bytes in the stream, so no reserved bytes
                    // follow it and its 32-bit length comes straight after the tag.
                    if ((uint)localTag != 0xfffee0dd) // exclude special VRs
                    {
                        GetUInt16(); // Ignore these bytes
                    }
                    len = GetUInt32();
                    break;
                default:
                    len = GetUInt16();
                    break;
            }

            DataDictionary.TagInfo tagInfo = Global.DataDictionary.GetAddIfNotFound(localTag);

            // UN maps to VR.Undefined, which CreateExplicitElement turns into an Unknown element.
            VR elementVR = VR.Undefined;
            switch (sVR)
            {
                case "AE":
                    elementVR = VR.AE;
                    break;
                case "AS":
                    elementVR = VR.AS;
                    break;
                case "AT":
                    elementVR = VR.AT;
                    break;
                case "CS":
                    elementVR = VR.CS;
                    break;
                case "DA":
                    elementVR = VR.DA;
                    break;
                case "DS":
                    elementVR = VR.DS;
                    break;
                case "DT":
                    elementVR = VR.DT;
                    break;
                case "FD":
                    elementVR = VR.FD;
                    break;
                case "FL":
                    elementVR = VR.FL;
                    break;
                case "IS":
                    elementVR = VR.IS;
                    break;
                case "LO":
                    elementVR = VR.LO;
                    break;
                case "LT":
                    elementVR = VR.LT;
                    break;
                case "OB":
                    elementVR = VR.OB;
                    break;
                case "OF":
                    elementVR = VR.OF;
                    break;
                case "OW":
                    elementVR = VR.OW;
                    break;
                case "PN":
                    elementVR = VR.PN;
                    break;
                case "SH":
                    elementVR = VR.SH;
                    break;
                case "SL":
                    elementVR = VR.SL;
                    break;
                case "SQ":
                    elementVR = VR.SQ;
                    break;
                case "SS":
                    elementVR = VR.SS;
                    break;
                case "ST":
                    elementVR = VR.ST;
                    break;
                case "TM":
                    elementVR = VR.TM;
                    break;
                case "UI":
                    elementVR = VR.UI;
                    break;
                case "UL":
                    elementVR = VR.UL;
                    break;
                case "UN":
                    elementVR = VR.Undefined;
                    break;
                case "US":
                    elementVR = VR.US;
                    break;
                case "UT":
                    elementVR = VR.UT;
                    break;
                default:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
                        LogMsg.Warn(LogInfo.Subsystem, "ReadElementExplicitVR: {0} - {1} VR type '{2}' is unknown",
                            tagInfo.Name, localTag.Tag.ToString("X08"), sVR);
                    // This throw comes before the try block, so an invalid VR always propagates,
                    // even when a ParseErrorDelegate is set.
                    string sError = string.Format("Tag {0} contains invalid explicit VR '{1}'", localTag.Tag.ToString("X08"), sVR);
                    throw DicomException.FailInvalidAttributeValue(localTag, sError);
            }

            bool isSeekable = this.Stream.CanSeek;
            long position = -1;
            try
            {
                if (isSeekable)
                {
                    // Recorded after the length field, so a re-read in the catch block covers only
                    // the value bytes.
                    position = this.Stream.Position;
                }
                DataElementBase elementBase = CreateExplicitElement(localTag, elementVR, tagInfo);
                // If SkipOverlayData read flag is set and tag is the pixel data
                if ((m_ReadMode & DicomReadMode.IgnorePixelData) == DicomReadMode.IgnorePixelData &&
                    tag == (DicomTag)(uint)0x7FE00010)
                {
                    OData oDataElement = (OData)elementBase;
                    oDataElement.SkipData(this, len);
                    // Returning null after skipping lets ReadDicomSequence move on without adding
                    // the pixel data element.
                    return null;
                }
                elementBase.ReadData(this, len);
                return elementBase;    
            }
            catch (DicomException e)
            {
                if (Global.ParseError.ParseErrorDelegate == null)
                    throw e;
                else
                {
                    byte[] data = null;
                    // Same recovery rule as the implicit path. An undefined length, normal for
                    // sequences and items, always leaves data null.
                    if(isSeekable && len != UndefinedLength && position >= 0 && len <= this.Stream.Length - position)
                    {
                        data = new byte[len];
                        this.SeekFromBeginning(position);
                        this.GetByteArray(data, 0, len);
                    }
                    // Unlike the implicit path, the delegate here receives the VR actually read
                    // from the stream.
                    return Global.ParseError.ParseErrorDelegate(localTag, elementVR, data);
                }
            } 
        }

        /// <summary>
        /// Maps a VR to its element class, logs the choice at Dump level and copies the dictionary
        /// name onto the new element. VR.Undefined gives an Unknown element constructed with its
        /// flag set to true.
        /// </summary>
        protected DataElementBase CreateExplicitElement(DicomTag tag, VR explicitVR, DataDictionary.TagInfo tagInfo)
        {
            DataElementBase elementBase = null;

            switch (explicitVR)
            {
                case VR.AE:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR AE", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new AE(tag);
                    break;
                case VR.AS:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR AS", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new AS(tag);
                    break;
                case VR.AT:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR AT", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new AT(tag);
                    break;
                case VR.CS:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR CS", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new CS(tag);
                    break;
                case VR.DA:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR DA", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new DA(tag);
                    break;
                case VR.DS:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR DS", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new DS(tag);
                    break;
                case VR.DT:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR DT", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new DT(tag);
                    break;
                case VR.FD:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR FD", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new FD(tag);
                    break;
                case VR.FL:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR FL", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new FL(tag);
                    break;
                case VR.IS:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR IS", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new IS(tag);
                    break;
                case VR.LO:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR LO", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new LO(tag);
                    break;
                case VR.LT:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR LT", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new LT(tag);
                    break;
                case VR.OB:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR OB", tagInfo.Name, ((uint)tag).ToString("X08"));
                    OB dataElement = new OB(tag);
                    elementBase = dataElement;
                    break;
                case VR.OF:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR OF", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new OF(tag);
                    break;
                case VR.OW:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR OW", tagInfo.Name, ((uint)tag).ToString("X08"));
                    OW dataWElement = new OW(tag);
                    elementBase = dataWElement;
                    break;
                case VR.PN:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR PN", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new PN(tag);
                    break;
                case VR.SH:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR SH", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new SH(tag);
                    break;
                case VR.SL:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR SL", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new SL(tag);
                    break;
                case VR.SQ:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR SQ", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new SQ(tag);
                    break;
                case VR.SS:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR SS", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new SS(tag);
                    break;
                case VR.ST:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR ST", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new ST(tag);
                    break;
                case VR.TM:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR TM", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new TM(tag);
                    break;
                case VR.UI:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR UI", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new UI(tag);
                    break;
                case VR.UL:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR UL", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new UL(tag);
                    break;
                case VR.Undefined:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR UN", tagInfo.Name, ((uint)tag).ToString("X08"));
                    Unknown un = new Unknown(tag, true);
                    elementBase = un;
                    break;
                case VR.US:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR US", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new US(tag);
                    break;
                case VR.UT:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR UT", tagInfo.Name, ((uint)tag).ToString("X08"));
                    elementBase = new UT(tag);
                    break;
                default:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        LogMsg.Dump(LogInfo.Subsystem, "CreateElementFromExplicitVr: {0} - {1} VR Unknown", tagInfo.Name, ((uint)tag).ToString("X08"));
                    break;
            }

            // Element names always come from the dictionary entry, including entries that
            // GetAddIfNotFound has just added.
            elementBase.Name = tagInfo.Name;

            return elementBase;
        }

        #endregion

        #region IDataStreamReader Members

        public Sequence Filter
        {
            get { return m_Filter; }
        }

        /// <summary>
        /// Measured from m_StartPosition, so bytes before the reader's starting offset are not
        /// counted. With stream length 5000 and start 132 it is 4868.
        /// </summary>
        public long TotalByteLength
        {
            get { return (this.m_Stream.Length - this.m_StartPosition); }
        }

        public long RemainingByteLength
        {
            // m_Position counts the bytes read since the start offset. With length 5000, start 132
            // and position 868 it is 4000.
            get { return (this.m_Stream.Length - this.m_StartPosition - this.m_Position); }
        }

        public DicomReadMode ReadMode
        {
            get { return m_ReadMode; }
        }

        public string Error
        {
            get { return m_Error; }
        }

        /// <summary>
        /// True once the start offset plus the bytes read reaches the stream length. For example,
        /// start 132, position 4868 and length 5000 give 5000 &gt;= 5000, so reading stops. This
        /// relies on every read advancing m_Position.
        /// </summary>
        public bool NoDataLeft()
        {
            if ((this.m_Position + this.m_StartPosition) >= this.m_Stream.Length)
                return true;
            return false;
        }

        /// <summary>
        /// Copies len bytes from this stream into data in chunks of at most MaxRead, each read
        /// through GetByteArray so m_Position advances. For len 200000 the chunks are 84992, 84992
        /// and 30016 bytes.
        /// </summary>
        public void GetStreamData(Stream data, uint len)
        {
            byte[] d = null;
            while (len > 0)
            {
                uint nb = len;
                if (nb > MaxRead)
                    nb = (uint)MaxRead;
                // A new buffer for each chunk makes every Write exactly nb bytes long, including
                // the shorter last chunk.
                d = new byte[nb];
                GetByteArray(d, 0, nb);
                data.Write(d, 0, (int)nb);
                len -= nb;
            }

        }

        /// <summary>
        /// Moves past len bytes without keeping them: a seekable stream takes one relative seek,
        /// any other stream is read and the bytes discarded.
        /// </summary>
        public void SkipData(long len)
        {
            // is this seekable? If so, we RELATIVE seek within it.
            if (this.m_Stream.CanSeek)
            {
                // m_Position advances together with the seek so that NoDataLeft and
                // RemainingByteLength still match the stream.
                this.m_Position += len;
                this.m_Stream.Seek(len, SeekOrigin.Current);
                return;
            }

            // not a seekable buffer, do it the hard way
            int nb_orig = 64*1024;
            // The buffer is sized to the smaller of 64 KiB and len, so short skips avoid a
            // full-size allocation. For len 150000 the reads request 65536, 65536 and 18928 bytes.
            if (nb_orig > len)
                nb_orig = (int)len;
            byte[] d = new byte[nb_orig];
            while (len > 0)
            {
                // nb never exceeds the buffer: len only shrinks, so the smaller of 64 KiB and len
                // stays within the smaller of 64 KiB and the original len.
                int nb = 64 * 1024;
                if (nb > len)
                    nb = (int)len;

                int actualRead = this.m_Stream.Read(d, 0, nb);
                // A stream that ends early stops the skip without an exception, and the remaining
                // count is left unskipped.
                if (actualRead <= 0)
                    break;

                len -= actualRead;
            }
        }

        /// <summary>
        /// Fills data from offset for len bytes in a loop, because Stream.Read may return fewer
        /// bytes than asked. Each pass advances m_Position by the count actually read, and a len of
        /// zero reads nothing.
        /// </summary>
        public void GetByteArray(byte[] data, uint offset, uint len)
        {
            if (len > 0)
            {
                uint total = 0;
                while (total < len)
                {
                    int iRead = this.m_Stream.Read(data, (int)(offset + total), (int)(len - total));
                    if (iRead == 0)
                    {
                        // Data that ends after a part was read is taken as it is: an encoder reads
                        // a 1-bit frame into a buffer of one byte per pixel.
                        if (total > 0)
                            break;
                        // OutOfDataException is raised only when the stream ends before a single
                        // byte of the request was read.
                        throw new OutOfDataException("Attempted to read off end of buffer list");
                    }
                    this.m_Position += iRead;
                    total += (uint)iRead;
                }
            }
        }

        /// <summary>
        /// Reads len bytes as one character each, the reverse of the writer's PutString.
        /// </summary>
        public string GetString(uint len)
        {
            byte[] data = new byte[len];
            GetByteArray(data, 0, len);
            // Each byte becomes the char with the same code, from 0 to 255, so no text encoding is
            // applied.
            char[] chars = new char[len];
            for (int i = 0; i < len; i++)
                chars[i] = (char)data[i];
            return new string(chars);
        }

        public char GetChar()
        {
            return (char)GetByte();
        }

        /// <summary>
        /// Returns one byte and counts it in m_Position; the end of the stream raises
        /// OutOfDataException rather than returning a sentinel value.
        /// </summary>
        public byte GetByte()
        {
            this.m_Position++;

            int val = this.m_Stream.ReadByte();
            if (val == -1)
            {
                throw new OutOfDataException("Read error");
            }
            return (byte)val;
        }

        #endregion

        #region IStreamReader Members

        /// <summary>
        /// Reads the group, then the element, through the subclass's GetUInt16, so both follow its
        /// byte order. The group goes in the high 16 bits: group 0x0010 with element 0x0020 gives
        /// 0x00100020.
        /// </summary>
        public uint ReadDicomTag()
        {
            // Taken before the reads so that the Dump log shows the offset of the tag itself.
            long pos = Stream.Position;
            ushort g = GetUInt16();
            ushort e = GetUInt16();

            DicomTag newTag = new DicomTag(g, e);
            uint tag = (((uint)g) << 16);
            tag = tag | e;

            if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
            {
                LogMsg.Dump(LogInfo.Subsystem, "ReadDicomTag: Offset {0} Tag {1}",
                    pos.ToString("X08"), newTag.Tag.ToString("X08"));
            }

            return tag;
        }

        /// <summary>
        /// Consumes the four tag bytes, then hands the tag to the subclass's ReadDicomElement,
        /// which reads the rest of the element.
        /// </summary>
        public DataElementBase ReadDicomElement()
        {
            DicomTag localTag = (DicomTag)this.ReadDicomTag();

            return ReadDicomElement(localTag);
        }

        /// <summary>
        /// Reads a DICOM sequence (all the tags in the stream) and returns a DICOM
        /// sequence object containing the data read from the stream 
        /// </summary>
        /// <param name="msg">Sequence of the relevant transfer syntax for decoding</param>
        /// <returns>Sequence with elements read from object</returns>
        public Sequence ReadDicomSequence(Sequence msg)
        {
            // The converted sequence may be a different object from msg, so callers must use the
            // returned sequence.
            msg = Sequence.ConvertTransferSyntax(msg, this.TransferSyntax);

            while (!this.NoDataLeft())
            {
                DataElementBase element = ReadDicomElement();
                if (element != null)
                {
                    // With DupFlag.Replace, a tag that appears twice keeps the later element; null
                    // results from skipped pixel data are never added.
                    msg.Add(element, Sequence.DupFlag.Replace);
                }
            }

            return msg;
        }

        /// <summary>
        /// Merge walk over two ascending orders: the filter groups and their elements must be
        /// sorted by group and element number, as the stream is, or later matches are missed. An
        /// empty filter or an exhausted stream returns retVal without touching the stream or
        /// converting retVal.
        /// </summary>
        public Sequence ReadDicomSequence(Sequence retVal, Sequence filter)
        {
            if (filter.Count == 0)
                return retVal;

            // If no data left return empty dataset
            if (this.NoDataLeft())
                return retVal;

            // The algorithm is that we read the next DICOM tag in the stream and walk along
            // both the stream and the filter at the same time trying to match the filter with
            // the stream. If the filter tag element is greater than the stream tag element - we read
            // the next element from the stream. If the filter tag element is less than the stream tag element
            // we read the next tag element from the filter. When they are equal, the filter is 'accepted' and we
            // read this data from the stream.
            int groupFilterIndex = 0;
            int tagFilterIndex = 0;
            // When true, a new stream tag must be read; it stays false while a tag that has
            // already been read waits to be matched.
            bool getTag = true;
            DicomTag tag = (DicomTag)0;
            DataElementBase tagFilter = null;
            Group groupFilter = null;


            // Loop around until we run out of tags in the stream or we read all the tags in the filter
            retVal = Sequence.ConvertTransferSyntax(retVal, this.TransferSyntax);

            while (true)
            {
                // Read in the next tag from the data stream (into tag) if flag tells us to
                if (getTag)
                {
                    // End of data stream 
                    if (this.NoDataLeft())
                        return retVal;
                    tag = (DicomTag)ReadDicomTag();
                    getTag = false;
                }

                // Get the next group filter if the filter group had no elements left 
                if (groupFilter == null)
                {
                    // no more filters left - return the sequence we just built
                    if (groupFilterIndex >= filter.Count)
                        return retVal;

                    // Groups are taken in filter order. Resetting tagFilter and tagFilterIndex
                    // starts the element walk at the first element of the new group.
                    groupFilter = (Group)filter[groupFilterIndex++];
                    // sync the elements of the group
                    tagFilter = null;
                    tagFilterIndex = 0;
                }

                // Get the next data element, we don't need to use this again until
                // we have finished with it (we read it from the stream)
                if (tagFilter == null)
                {
                    if (tagFilterIndex >= groupFilter.Count)
                    {
                        // An exhausted group moves the walk on to the next group without reading
                        // from the stream.
                        groupFilter = null;
                        continue;
                    }
                    tagFilter = (DataElementBase)groupFilter[tagFilterIndex++];
                }


                // Now that we have a current tag (from the stream) and a current tag filter
                // try to match the 'streamed' tag with the filter 
                if (tag.Group < groupFilter.GroupNumber)
                {
                    // Tag from the stream not in the filter - so skip the stream element
                    ReadDicomElement(tag);
                    // The skipped element is still read in full, so the stream sits at the next
                    // tag; only the result is discarded.
                    getTag = true;
                    continue;
                }

                // Current filter group is greater than the group we are trying to 
                // 'stream match' - so skip this filter, and try the next filter 
                if (tag.Group > groupFilter.GroupNumber)
                {
                    // Trace: filter group 0010 holds elements 0010 and 0020, and the stream has
                    // (0008,0016), (0010,0010), (0010,0030). 0008 is skipped and (0010,0010) is
                    // added. Element 0030 then exceeds 0020, the group runs out and no groups
                    // remain, so the method returns with the tag bytes of (0010,0030) consumed but
                    // not its value.
                    groupFilter = null;
                    continue;
                }

                // Group is equal, so try to match the element numbers
                if (tag.Element < tagFilter.Tag.Element)
                {
                    // Stream element isn't in the filter, so skip it , and read in a new stream tag
                    ReadDicomElement(tag);
                    getTag = true;
                    continue;
                }

                // Current filter element is greater than the current stream element, so
                // we need to try another filter element
                if (tag.Element > tagFilter.Tag.Element)
                {
                    tagFilter = null;
                    continue;
                }

                // Both tag and element values are equal, so we have found a match - so add it
                // to the sequence, and don't read it next time
                DataElementBase streamElement = ReadDicomElement(tag);
                // Added without a duplicate flag, unlike the unfiltered overload.
                retVal.Add(streamElement);
                getTag = true;
                tagFilter = null;	// no longer need this


            }

        }
        #endregion

        /// <summary>
        /// Hook called once by Decode before any frame is read; the base does nothing, so
        /// subclasses can set up per-image state here.
        /// </summary>
        public virtual void DecodeFramesStart(Sequence sequence, OData oData)
        {
            return;
        }

        /// <summary>
        /// Default frame copy for data that needs no decoding: reads one frame and rewrites it onto
        /// outputStream through a writer created for the given transfer syntax. ShortData reads
        /// frameLengthInBytes/2 words, so a 1001-byte frame takes 500 words, and other data types
        /// write nothing.
        /// </summary>
        public virtual void DecodeNextFrame(Sequence sequence, OData oData, Stream outputStream, uint frameLengthInBytes)
        {
            using (LorbeRio.Common.Lib.DicomStreams.IDicomStreamWriter writer = DicomStreamManager.CreateWriter("1.2.840.10008.1.2", outputStream))
            {
                switch (oData.DataType)
                {
                    case OData.DataTypes.ByteData:
                        //set up the buffer to get the pixels
                        byte[] pixelbuffer8 = new byte[frameLengthInBytes];
                        GetByteArray(pixelbuffer8, 0, (uint)pixelbuffer8.Length);
                        writer.PutByteArray(pixelbuffer8, 0, (uint)pixelbuffer8.Length);
                        break;
                    case OData.DataTypes.ShortData:
                        ushort[] pixelbuffer16 = new ushort[frameLengthInBytes / 2];
                        GetUInt16Array(pixelbuffer16, 0, (uint)pixelbuffer16.Length);
                        writer.PutUInt16Array(pixelbuffer16, 0, (uint)pixelbuffer16.Length);
                        break;
                }
            }

        }

        /// <summary>
        /// Decodes the compressed pixel buffer stored in the sequence's O Data element
        /// and creates an un-compressed buffer containing the raw pixel data.
        /// </summary>
        /// <param name="sequence"></param>
        protected void Decode(Sequence sequence, OData oData)
        {

            // Get the number of frames from the Number of Frames tag (if it exists)
            int numFrames = 1;
            // The frame count falls back to 1 when the tag is missing or empty, and also when its
            // text fails to parse, because TryParse then sets numFrames to 0.
            IS isNumberOfFrames = (IS)sequence.FindElement(DicomTag.NumberOfFrames);
            if (isNumberOfFrames != null && isNumberOfFrames.Count > 0)
                int.TryParse(isNumberOfFrames[0], out numFrames);
            if (numFrames < 1)
                numFrames = 1;

            using(StreamDataCopy decodedData = new StreamDataCopy())
            {
                StreamDataCopy outputCopy = null;

                // outputCopy is the same object as decodedData: the frames are written through it,
                // and decodedData is later handed to SetData.
                outputCopy = decodedData;
                outputCopy.CreateWriteStart();

                using (IDicomStreamReader reader = oData.DataReader())
                {
                    reader.DecodeFramesStart(sequence, oData);

                    // Every frame gets an equal share of the data length by integer division; 1000
                    // bytes over 3 frames gives 333 bytes per frame.
                    uint frameLength = (uint)(oData.DataStreamLength / numFrames);
                    // If virtual frames, get a frame at a time converting it to a local TS

                    for (int i = 0; i < numFrames; i++)
                    {
                       // All frames are pulled in order from one reader, so each call must consume
                       // exactly its own frame before the next call starts.
                       reader.DecodeNextFrame(sequence, oData, outputCopy, frameLength);
                    }

                    // CreateWriteDone comes after the last frame and before the reader is
                    // disposed.
                    outputCopy.CreateWriteDone();
                }

                // Now insert the pixel data element into the output sequence
                oData.SetData(decodedData, "1.2.840.10008.1.2.1", false);
            }
        }


        #region IDisposable Members

        /// <summary>
        /// Public entry point of the dispose pattern; it only forwards to the virtual overload.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Empty in the base class; subclasses that hold resources override it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion

        /// <summary>
        /// The base class has no raw decoder and always throws ApplicationException; subclasses
        /// that support raw decoding override this method.
        /// </summary>
        public virtual Sequence DecodeRaw(byte[] compressedData, int offset, int length, bool decodePixels)
        {
            throw new ApplicationException("DecodeRaw Unimplemented");
        }
    }
    #endregion
}

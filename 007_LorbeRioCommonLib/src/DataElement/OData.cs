using System;
using System.Text;
using System.IO;

using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.DataElement
{
    /// <summary>
    /// Base class for binary OB, OW and OF data. OData data elements may be placed in memory using one of three classes.
    /// 
    /// StreamDataMemory   Data blocks less than a predefined length are held in memory since this is a more efficient mechanism.
    /// StreamDataCopy      Data stored to a file or a block with a length exceeding the predefined size.
    ///                     The data is then read on demand into a tempory file. 
    /// StreamDataReference Medium sized data blocks which are held in memory and referenced directly on reading. This
    ///                     class may reference a memory StreamDataMemory class or a file StreamDataCopy class.
    /// </summary>
    public abstract class OData : DataElementBase
    {
        private const Int32 MaxMemoryStreamLength = 16534;
        
        /// <summary>
        /// The enum is passed to OW or OF data elements indicate the format of the byte stream
        /// </summary>
        public enum DataTypes : int
        {
            ByteData = 0,
            ShortData = 1
        }
        /// <summary>
        /// internal bool indicating that the data is encapsulated or not
        /// </summary>
        protected bool m_Encapsulated = false;
        /// <summary>
        /// Returns true the data is encapsulated
        /// </summary>
        public bool Encapsulated
        {
            get { return m_Encapsulated; }
        }
        /// <summary>
        /// Returns the length of the current data stream
        /// </summary>
        public long DataStreamLength
        {
            get
            {
                // No data reads as zero length, never as an error.
                if (DataStream == null)
                    return 0;
                return DataStream.Length;
            }
        }
        /// <summary>
        /// The actual byte stream containing the encapsulated or native data.
        /// </summary>
        private StreamDataReference m_DataStream = null;
        /// <summary>
        /// Every assignment disposes the previous stream before storing the new one, so assigning
        /// null is how the data is released. A stream that has been replaced must not be used
        /// afterwards.
        /// </summary>
        private StreamDataReference DataStream
        {
            get { return m_DataStream;  }
            set
            {
                if (m_DataStream != null)
                {
                    m_DataStream.Dispose();
                    m_DataStream = null;
                }
                m_DataStream = value;
            }
        }
        /// <summary>
        /// The type of the byte stream.
        /// </summary>
        private DataTypes m_DataType;
        public DataTypes DataType
        {
            get
            { 
                return m_DataType;  
            }
            set
            {
                m_DataType = value;   
            }
        }
        /// <summary>
        /// Internal string containing the transfer syntax used when creating the byte stream.
        /// </summary>
        protected string m_TransferSyntax = "1.2.840.10008.1.2";
        /// <summary>
        /// This defaults to Implicit VR Little Endian until data is set or read.
        /// </summary>
        public string TransferSyntax
        {
            get { return m_TransferSyntax; }
            set { m_TransferSyntax = value; }
        }
        public OData(DicomTag tag, VR vr, DataTypes dataType)
            : base(tag, vr)
        {
            m_DataType = dataType;
            return;
        }
        /// <summary>
        /// Destructor
        /// </summary>
        ~OData()
        {
            // The finalizer also empties the element, so an undisposed element still releases its
            // stream.
            Dispose(false);
            return;
        }
        protected override void Dispose(bool disposing)
        {
            Empty();
            // After an explicit dispose the stream has already been released, so finalization is
            // suppressed.
            if (disposing)
                GC.SuppressFinalize(this);
            
            base.Dispose(disposing);
        }
        /// <summary>
        /// Returns a reader over the current byte stream
        /// </summary>
        /// <returns>The byte stream reader</returns>
        public IDicomStreamReader DataReader()
        {
            StreamDataReference dataStream = DataStream;
            if (dataStream == null)
                dataStream = new StreamDataMemory(0);
            // Each call rewinds the shared stream. With no data, the reader is built over an empty
            // memory stream rather than returning null.
            dataStream.SeekFromBegin(0);

            IDicomStreamReader dicomReader = DicomStreamManager.CreateReader(m_TransferSyntax, dataStream, null, DicomReadMode.LinkData);
            return dicomReader;
        }
        public IDicomStreamWriter DataWriter(DataTypes dataType, long length)
        {
            // This replaces, and so disposes, any data already held.
            DataStream = CreateDefaultStream(length);
            DataStream.SeekFromBegin(0);
            IDicomStreamWriter dicomWriter = DicomStreamManager.CreateWriter(m_TransferSyntax, DataStream);
            return dicomWriter;
        }
        /// <summary>
        /// Creates a stream which has a length of the length specified
        /// </summary>
        /// <param name="length">Stream length</param>
        /// <returns>Returns the new stream</returns>
        public StreamDataReference CreateDefaultStream(long length)
        {
            StreamDataReference dataStream = null;
            // Lengths from 1 to MaxMemoryStreamLength go to memory, e.g. 16534 bytes, while 16535
            // bytes go to a StreamDataCopy. A length of zero or less also goes to a
            // StreamDataCopy.
            if (length <= MaxMemoryStreamLength && length > 0)
                 dataStream = new StreamDataMemory(length);
            else dataStream = new StreamDataCopy(length);
        
            return dataStream;
        }
        /// <summary>
        /// Sets the data 
        /// </summary>
        /// <param name="data">An stream containing a copy of the byte array to be placed into a new OB data element.</param>
        /// <param name="transferSyntax">The transfer syntax</param>
        public void SetData(StreamDataReference data, string transferSyntax, bool encapsulated)
        {
            // Remove the current data, note a clone does not delete the underlying data since
            // its references is checked.
            if (DataStream != null)
            {
                DataStream.Dispose();
                DataStream = null;
            }
            // Create a references to the data so that it isn't copied
            DataStream = data.CreateLink();
            // If the data is an odd length need to pad it with a zero byte. This technically 
            // waists a byte but removes the possible unexpected consequences of an odd length
            // array. (Dicom standard chapter 07-0 section 6.3.2 says they should be even),
            if (DataStream.Length % 2 != 0)
            {
                // The data is copied with one zero byte more, so the stored length is always
                // even, e.g. 7 bytes become 8, and the caller's stream is not written to. The
                // position reset is applied to the caller's stream, not the copy.
                using (StreamDataCopy padded = new StreamDataCopy())
                {
                    padded.SetData(DataStream, 0, DataStream.Length);
                    padded.SetLength(DataStream.Length + 1);
                    DataStream = padded.CreateLink(0, DataStream.Length + 1);
                }
                // Have to reset the position since adding the data will have moved it to the end of
                // the array.
                data.Position = 0;
            }
            // The transfer syntax and encapsulation flag are set last, after the new data is in
            // place.
            m_TransferSyntax = transferSyntax;
            m_Encapsulated = encapsulated;
        }
        /// <summary>
        /// Returns the length of the data element. This method is used on data before it is written into a data stream.
        /// </summary>
        /// <returns></returns>
        override public long DataLength(IDicomStreamWriter dicomWriter)
        {
            // This is the stored stream length, 0 when there is no data, and not the length read
            // from the file.
            long l = DataStreamLength;
            return l;
        }

        /// <summary>
        /// Sets up the data item list to the number expected.
        /// </summary>
        /// <param name="newCountvalue">The number of maps to be created</param>
        protected internal override void CreateDataItems(int newCountvalue)
        {
            // In the OB,OF,OW these are all defined as single length
            throw new ApplicationException("Unsupported");
        }
        /// <summary>
        /// Empties the data element without deleting it.
        /// </summary>
        override public void Empty()
        {
            DataStream = null;
        }
        /// <summary>
        /// Check encapsulation 
        /// </summary>
        /// <param name="dicomReader"></param>
        private void SkipDataEncapsulated(IDicomStreamReader dicomReader)
        {
            m_Encapsulated = true;
            bool encapEnd = false;
            // Each (FFFE,E000) item is skipped by its own length, and the first item is treated
            // like any other. The (FFFE,E0DD) sequence delimiter ends the loop once its length
            // field has been read. Any other tag throws, leaving the reader positioned partway
            // through the value.
            while (!encapEnd)
            {
                UInt16 fragGroup = dicomReader.GetUInt16();
                UInt16 fragElement = dicomReader.GetUInt16();
                uint length = dicomReader.GetUInt32();
                if (fragGroup == 0xFFFE && fragElement == 0xE000)
                {
                    dicomReader.SkipData(length);
                }
                else
                    if (fragGroup == 0xFFFE && fragElement == 0xE0DD)
                    {
                        encapEnd = true;
                    }
                    else
                        throw new ApplicationException("Invalid Encapsulated data");
            }
        }
        /// <summary>
        /// Reads an encapsulated data block. These can be quite long.
        /// </summary>
        /// <param name="DicomReader">The reader class</param>
        private long ReadDataEncapsulated(IDicomStreamReader dicomReader)
        {
            m_Encapsulated = true;
            long chkPoint = dicomReader.Checkpoint();
            SkipDataEncapsulated(dicomReader);

            // The checkpoint spans everything consumed from the start of the value up to and
            // including the delimiter, so the length counts fragment headers as well as fragment
            // bytes. For example, one 100-byte fragment gives 8 + 100 + 8 = 116.
            m_ValueLength = (uint)dicomReader.BytesSinceCheckpoint(chkPoint);
            return m_ValueLength;
        }

        /// <summary>
        /// Skips an unecapsulated data block. These can be quite long.
        /// </summary>
        /// <param name="DicomReader">The reader class</param>
        private void SkipDataNative(IDicomStreamReader dicomReader, uint length)
        {
            m_Encapsulated = false;
            dicomReader.SkipData(length);
            m_ValueLength = length;
        }

        /// <summary>
        /// Reads an unencapsulated data block. These can be quite long in these instances the data isn't created
        /// in memory but originates from the source file. This avoids consuming vast quantities of memory for large
        /// blocks of data.
        /// </summary>
        /// <param name="DicomReader">The reader class</param>
        private void ReadDataNative(IDicomStreamReader dicomReader, uint length)
        {
            SkipDataNative(dicomReader, length);
            m_ValueLength = length;
        }
        /// <summary>
        /// Reads the data. When read the data isn't copied from the file unless it is copying to
        /// another format. As a result the file header information should be copied since it is
        /// referenced by the class.
        /// </summary>
        /// <param name="dicomReader">The stream reader</param>
        /// <param name="valueLength">The length of the data</param>
        public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
        {
            // The start is recorded before the value is skipped, so the same bytes can afterwards
            // be copied or linked from the source stream.
            long startPosition = dicomReader.Stream.Position;
            bool encapsulated;
            // An undefined length (0xFFFFFFFF) marks encapsulated data. Its stored bytes keep the
            // item headers and delimiter, so WriteData later emits them unchanged after a
            // 0xFFFFFFFF header.
            if (valueLength == UInt32.MaxValue)
            {
                ReadDataEncapsulated(dicomReader);
                encapsulated = true;
            }
            else
            {
                ReadDataNative(dicomReader, valueLength);
                encapsulated = false;
            }
            // Values up to MaxMemoryStreamLength bytes, including empty ones, are copied into
            // memory. Larger ones are linked to the source only in LinkData mode and only when the
            // source is a StreamDataReference. Otherwise they are copied into a StreamDataCopy.
            if (m_ValueLength <= MaxMemoryStreamLength)
            {
                // SetData takes its own link, so disposing the local stream at the end of the
                // using block leaves the element's data open.
                using (StreamDataReference dataStream = new StreamDataMemory())
                {
                    dataStream.SetData(dicomReader.Stream, startPosition, m_ValueLength);
                    SetData(dataStream, dicomReader.TransferSyntax, encapsulated);
                }
            }
            else
                if ((dicomReader.ReadMode & DicomReadMode.LinkData) == DicomReadMode.LinkData)
                {
                    if (dicomReader.Stream is StreamDataReference)
                    {
                        using (StreamDataReference dataStream = ((StreamDataReference)dicomReader.Stream).CreateLink(startPosition, m_ValueLength))
                        {
                            SetData(dataStream, dicomReader.TransferSyntax, encapsulated);
                        }
                    }
                    else
                    {
                        using (StreamDataReference dataStream = new StreamDataCopy())
                        {
                            dataStream.SetData(dicomReader.Stream, startPosition, m_ValueLength);
                            SetData(dataStream, dicomReader.TransferSyntax, encapsulated);
                        }
                    }
                }
                else
                {
                    using (StreamDataReference dataStream = new StreamDataCopy())
                    {
                        dataStream.SetData(dicomReader.Stream, startPosition, m_ValueLength);
                        SetData(dataStream, dicomReader.TransferSyntax, encapsulated);
                    }
                }
            return;
        }
        public void SkipData(IDicomStreamReader dicomReader, uint valueLength)
        {
            // For encapsulated data, only the flag is set and m_ValueLength keeps its previous
            // value. The native path records the skipped length.
            if (valueLength == UInt32.MaxValue)
            {
                SkipDataEncapsulated(dicomReader);
                return;
            }
            SkipDataNative(dicomReader, valueLength);
        }
        /// <summary>
        /// Writes the header of the data.
        /// </summary>
        /// <param name="dicomWriter">The stream writer</param>
        public override void WriteHeader(IDicomStreamWriter dicomWriter)
        {
            // The length is recomputed from the stored stream, so it includes any padding byte
            // and, for encapsulated data, the item headers.
            m_ValueLength = DataLength(dicomWriter);
            uint len;
            // Encapsulated data is always written with an undefined length, whatever its stored
            // size.
            if (m_Encapsulated)
            {
                len = 0xffffffff;
            }
            else
            {
                if (m_ValueLength > 0xffffffff)
                    throw new ApplicationException("OData.WriteHeader. Attempt to write data block that is longer that 2^^32 bytes long");
                len = (uint)m_ValueLength;
            }
            dicomWriter.WriteHeader(TypeCode, Tag.Group, Tag.Element, len);
            return;
        }
        /// <summary>
        /// Checking if transfer syntax is little endian
        /// </summary>
        /// <param name="transferSyntax">transfer syntax</param>
        /// <returns>true if transfer syntax is little endian</returns>
        private bool IsLittleEndian(string transferSyntax)
        {
            // Only Explicit VR Little Endian and Implicit VR Little Endian count here. Every other
            // UID, compressed ones included, returns false.
            if (transferSyntax == "1.2.840.10008.1.2.1") 
                return true;
            if (transferSyntax == "1.2.840.10008.1.2") 
                return true;
            return false;
        }
        /// <summary>
        /// Checking if transfer syntax is compatible for reading/deserializing DICOM files
        /// </summary>
        /// <param name="transferSyntax">transfer syntax to test</param>
        /// <returns>true if transfer syntax is compatible</returns>
        public bool CompatibleTransferSyntaxes(string transferSyntax)
        {
            // The two little endian syntaxes carry identical value bytes, so any pairing of them
            // is accepted. Any other syntax must match the stored one exactly, and a null argument
            // never matches.
            if (IsLittleEndian(m_TransferSyntax) && IsLittleEndian(transferSyntax)) 
                return true;
            if (m_TransferSyntax.CompareTo(transferSyntax) == 0) 
                return true;
            return false;
        }

        /// <summary>
        /// Writes the data to a file. It probably is beneficial to copy the source images
        /// using the header and associated data files. Not sure how this behaves when
        /// writing other transfer syntaxes (compressed?).
        /// </summary>
        /// <param name="writer">The stream writer</param>
        public override void WriteData(IDicomStreamWriter writer)
        {
            if (DataStream == null)
                return;
            // This check comes after the null test, so an element with no data writes nothing for
            // any transfer syntax. Its header has already reported a length of 0.
            if (!CompatibleTransferSyntaxes(writer.TransferSyntax))
                throw new ApplicationException("OData.Writedata. Attempt to write to alternate transfer syntax");
            // The stream is rewound because earlier readers or writers share its position.
            DataStream.SeekFromBegin(0);
            writer.PutStream(DataStream, DataStream.Length);
        }
        /// <summary>
        /// Dumps the data in text format
        /// </summary>
        /// <param name="margin">Margin to emit as the three spaces before each emitted line</param>
        /// <returns>string data dump</returns>
        private string Dump(string margin, uint offset)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(base.Dump(margin));
                // Detail lines use the margin twice so they sit inside the base element's dump.
                string m = margin + margin;

                sb.Append(String.Format(m + "Transfer Syntax: {0}\r\n", m_TransferSyntax));
                sb.Append(String.Format(m + "Encapsulated: {0}\r\n", m_Encapsulated));
                sb.Append(String.Format(m + "Data Type: {0}\r\n", m_DataType));

                // At most 64 bytes are shown, 16 per line, each line prefixed by its hex offset.
                // For example, Count 100 at offset 0 gives four lines and "Skipped remaining
                // 0x24".
                uint count = (uint)(Count - offset);
                if (count > 64)
                    count = 64;
                uint shown = count;
                byte[] byteData = new byte[count];
                IDicomStreamReader reader = DataReader();
                reader.SkipData(offset);
                reader.GetByteArray(byteData, 0, (uint)byteData.Length);
                uint index = 0;
                while (count > 0)
                {
                    sb.Append(m + c_Indent);
                    sb.Append((index + offset).ToString("x02"));
                    sb.Append(". ");

                    uint byteptr = count;
                    if (byteptr > 16)
                        byteptr = 16;
                    count -= byteptr;
                    while (byteptr > 0)
                    {
                        byte b = byteData[index++];

                        sb.Append(b.ToString("x02"));
                        sb.Append(" ");
                        byteptr--;
                    }
                    sb.Append("\r\n");
                }
                int remaining = (int)(Count - offset - shown);
                if (remaining > 0)
                {
                    sb.Append(m + c_Indent);
                    sb.Append("Skipped remaining 0x");
                    sb.Append(remaining.ToString("X"));
                    sb.Append(" values ...");
                    sb.Append("\r\n");
                }

                return sb.ToString();
            }
            catch (Exception e)
            {
                // Any failure while reading is logged and replaced by a marker string, so a dump
                // never throws.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                return "*** Dump Error ***";
            }
        }
        /// <summary>
        /// Dumps the data item
        /// </summary>
        /// <param name="margin">Margin to emit as the three spaces before each emitted line</param>
        /// <returns>String of the dumped data element</returns>
        override public string Dump(string margin)
        {
            return Dump(margin, 0);
        }
        override public bool CompareTo(DataElementBase cmp, CompareError errors)
        {
            if (!base.CompareTo(cmp, errors))
                return false;

            bool retVal = true;
            OData data = (OData)cmp;
            Int32 count = Count;
            // A count mismatch is reported once through the callback, and no bytes are compared.
            if (data.Count != count)
            {
                if (errors == null)
                    return false;
                string errormsg = String.Format("OW Tag {0} Item length #1 '0x{1}' != #2 '0x{2}'",
                    Tag.Tag.ToString("X08"), Count.ToString("X08"), data.Count.ToString("X08"));
                errors(errormsg);
                return false;
            }
            byte[] buff1 = new byte[4096];
            byte[] buff2 = new byte[4096];
            IDicomStreamReader reader1 = DataReader();
            IDicomStreamReader reader2 = data.DataReader();

            int totalCount = 0;
            // At most ten mismatches are reported. The eleventh returns false without a message.
            int errorCnt = 10;
            while (totalCount < count)
            {
                int readCount = count - totalCount;
                if (readCount > buff1.Length)
                    readCount = buff1.Length;
                reader1.GetByteArray(buff1, 0, (uint)readCount);
                reader2.GetByteArray(buff2, 0, (uint)readCount);
                for (int i = 0; i < readCount; i++)
                {
                    ushort v1 = buff1[i];
                    ushort v2 = buff2[i];
                    if (v1 != v2)
                    {
                        if ((--errorCnt) < 0)
                            return false;
                        if (errors == null)
                            return false;
                        string errMsg = String.Format("OW Tag {0} Item #0x{1} comparison failed. '{2}' != '{3}'",
                            Tag.Tag.ToString("X08"), totalCount.ToString("X"), v1.ToString("X04"), v2.ToString("X04"));
                        // Both dumps start at the 16-byte aligned row holding the mismatch, e.g. a
                        // mismatch at 0x25 dumps from 0x20.
                        errMsg += "\r\n" + Dump("    ", (uint)(totalCount - (totalCount % 16)));
                        errMsg += "\r\n" + data.Dump("    ", (uint)(totalCount - (totalCount % 16)));
                        // The callback can stop the comparison early by returning false.
                        if (!errors(errMsg))
                            return false;
                        retVal = false;
                    }
                    totalCount++;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Copies data into the data item. Doesn't check types at present.
        /// </summary>
        /// <param name="toBase">Data element to copy to</param>
        public override void CopyDataTo(DataElementBase toBase)
        {
            // The single-argument form always links instead of copying.
            CopyDataTo(toBase, DicomReadMode.LinkData);
        }

        /// <summary>
        /// Copies data into the data item. Doesn't check types at present.
        /// </summary>
        /// <param name="toBase">Data element to copy to</param>
        /// <param name="readMode">The datacopy mode</param>
        public void CopyDataTo(DataElementBase toBase, DicomReadMode readMode)
        {
            OData anOB = (OData)toBase;
            anOB.m_TransferSyntax = m_TransferSyntax;
            anOB.DataType = m_DataType;
            anOB.m_Encapsulated = m_Encapsulated;
            // The target's previous data is always released, even when this element has no data to
            // copy.
            anOB.DataStream = null;

            // With no data, the read mode is never checked, so an invalid mode only throws when
            // there is data.
            if (DataStream != null)
                switch (readMode)
                {
                    case DicomReadMode.LinkData:
                        // The link shares the underlying data, while Normal mode gives the target
                        // an independent copy.
                        anOB.DataStream = DataStream.CreateLink();
                        break;

                    case DicomReadMode.Normal:
                        anOB.DataStream = new StreamDataCopy();
                        anOB.DataStream.SetData(DataStream, 0, DataStream.Length);
                        break;

                    default:
                        throw new ArgumentException("Invalid readMode", "readMode");
                }
            return;
        }
    }
}

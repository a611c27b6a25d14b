/*
 * Reads and writes DICOM data sets in three layouts: a bare data set, a Part 10 file with a
 * preamble, the "DICM" prefix and a group 0002 meta header, and a Part 10 file wrapped in
 * password-based CMS enveloped data. Reading picks the layout from FileType or, for AutoDetect,
 * from signature bytes. It then parses the meta header in Explicit VR Little Endian and the data
 * set in the syntax that header names. That syntax passes from header to data through
 * m_TransferSyntax, so the header must be read first. Writing completes and validates
 * m_MetaInformation from the data set before emitting the chosen layout.
 */
using System;
using System.IO;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Security;
using DataElement = LorbeRio.Common.Lib.DataElement;
using DicomStreams = LorbeRio.Common.Lib.DicomStreams;
using Misc = LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Media
{
    public partial class DicomFile : IDecryptor
    {
        public enum FileTypes
        {
            Raw,
            Part10,
            EncryptedPart10,
            AutoDetect
        }

        /// <summary>
        /// A 128-byte preamble followed by a 4-byte prefix, which is why ReadPart10 needs at least
        /// 132 bytes.
        /// </summary>
        private const ushort PREAMBLE_SIZE = 128;
        private const ushort PREFIX_SIZE = 4;
        /// <summary>
        /// When true, WriteDicomData recomputes and inserts a (gggg,0000) group length element for
        /// each group it writes.
        /// </summary>
        private bool m_AddGroupLengths = true;
        private CMetaInformation m_MetaInformation = new CMetaInformation();
        public RequestPassword RequestPassword { get; set; }
        private FileTypes m_FileType = FileTypes.AutoDetect;
        private long m_FileLength;
        private string _password;

        public bool AddGroupLengths
        {
            get { return m_AddGroupLengths; }
            set { m_AddGroupLengths = value; }
        }
        public CMetaInformation MetaInformation
        {
            get { return m_MetaInformation; }
        }
        public FileTypes FileType
        {
            get { return m_FileType; }
            set { m_FileType = value; }
        }

        /// <summary>
        /// Starts as Implicit VR Little Endian and is overwritten by each Part 10 header read. Raw
        /// reads use it unchanged, so a Raw read after a Part 10 read decodes with the previous
        /// file's syntax unless it is reset.
        /// </summary>
        private string m_TransferSyntax = "1.2.840.10008.1.2";
        public string TransferSyntax
        {
            get { return m_TransferSyntax; }
            set { m_TransferSyntax = value; }
        }

        /// <summary>
        /// Set when a read is dispatched to a layout; an AutoDetect read that matches no signature
        /// leaves it unchanged.
        /// </summary>
        public long FileLength
        {
            get { return m_FileLength; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Passed to the data reader. The constructor taking it skips Create, so that instance's
        /// meta information starts without the default transfer syntax and implementation values.
        /// </summary>
        private DataElement.Sequence m_Filter;
        public DicomFile()
        {
            Create();
        }
        public DicomFile(DataElement.Sequence filter)
        {
            m_Filter = filter;
        }

        private void Create()
        {
            m_MetaInformation.Set_TransferSyntaxUID("1.2.840.10008.1.2.1");
            m_MetaInformation.Set_ImplementationClassUID(Lib.Global.ImplementationClassUID);
            m_MetaInformation.Set_ImplementationVersionName(Lib.Global.ImplementationVersionName);
        }
        public virtual DataElement.Sequence ReadDicomFile(string path, DicomStreams.DicomReadMode readMode)
        {
            using (var fs = new Misc.StreamDataReference(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 128 * 1024)))
            {
                return ReadDicomFile(fs, readMode);
            }
        }
        public virtual void ReadDicomFile(string path, DicomStreams.DicomReadMode readMode, out DataElement.Sequence dicomHeader, out DataElement.Sequence dicomData)
        {
            using (var fs = new Misc.StreamDataReference(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 128 * 1024)))
            {
                this.ReadDicomFile(fs, readMode, out dicomHeader, out dicomData);
            }
        }

        /// <summary>
        /// Reads a DICOM file from a file stream in two pieces.
        /// </summary>
        /// <param name="fs">A <see cref="Stream"/> containing a DICOM file.</param>
        /// <param name="readMode"><see cref="DicomStreams.DicomReadMode"/> used in the stream read.</param>
        /// <param name="dicomHeader">File header stored in a <see cref="DataElement.Sequence"/>.</param>
        /// <param name="dicomData">File data stored in a <see cref="DataElement.Sequence"/>.</param>
        public virtual void ReadDicomFile(Stream fs, DicomStreams.DicomReadMode readMode, out DataElement.Sequence dicomHeader, out DataElement.Sequence dicomData)
        {
            // Holding the stream's lock for the whole read keeps other code that locks the same
            // stream from moving its position mid-parse.
            lock(fs)
            {
                dicomHeader = new DataElement.Sequence();
                dicomData = ReadDicomFile(fs, readMode, dicomHeader);
            }
        }
        private DataElement.Sequence ReadPart10(Stream data, DicomStreams.DicomReadMode readMode, DataElement.Sequence dicomHeader)
        {
            // Anything shorter than preamble plus prefix cannot be Part 10, so null is returned
            // instead of an exception.
            if (data.Length < 132)
            {
                return null;
            }
            data.Seek(0, SeekOrigin.Begin);
            ReadDicomHeader(data, readMode, dicomHeader);
            DataElement.Sequence dicomData = ReadDicomData(data, readMode, m_Filter);

            return dicomData;
        }

        private DataElement.Sequence ReadRaw( Stream data, DicomStreams.DicomReadMode readMode)
        {
            DataElement.Sequence dicomData = ReadDicomData(data, readMode, m_Filter);

            return dicomData;
        }

        private DataElement.Sequence ReadDicomFile(FileTypes fileType, Stream data, DicomStreams.DicomReadMode readMode, DataElement.Sequence dicomHeader)
        {
            m_FileLength = data.Length;
            switch (fileType)
            {
                case FileTypes.Part10:
                    return ReadPart10(data, readMode, dicomHeader);

                case FileTypes.EncryptedPart10:
                    // dicomHeader is not passed on, so for this layout the caller's header
                    // sequence stays as it was created.
                    return ReadEncryptedPart10(data, readMode);

                case FileTypes.Raw:
                    return ReadRaw(data, readMode);

                default:
                    throw new System.ApplicationException("Unknown file type");
            }
        }
        /// <summary>
        /// Seeks to position, compares the stream's bytes with bytesToCheck and returns true only
        /// if every byte matches. The finally block rewinds to 0 on every exit, so the callers can
        /// read from the start afterwards.
        /// </summary>
        private static bool CheckBytes(int position, byte[] bytesToCheck, Stream data)
        {
            data.Seek(position, SeekOrigin.Begin);
            try 
            {
                if (data.Length < bytesToCheck.Length)
                {
                    return false;
                }
                var bytesRead = new byte[bytesToCheck.Length];
                data.Read(bytesRead, 0, bytesRead.Length);
                for (var i = 0; i < bytesToCheck.Length; i++)
                {
                    if (bytesToCheck[i] != bytesRead[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            finally
            {
                data.Seek(0, SeekOrigin.Begin);
            }
        }
        public DataElement.Sequence ReadDicomFile(Stream data, DicomStreams.DicomReadMode readMode)
        {
            // The header is needed only while parsing and is disposed on return; callers who want
            // it use the overload with out parameters.
            using (var dicomHeader = new DataElement.Sequence())
            {
                return ReadDicomFile(data, readMode, dicomHeader);
            }
        }

        private DataElement.Sequence ReadDicomFile(Stream data, DicomStreams.DicomReadMode readMode, DataElement.Sequence dicomHeader)
        {
            DataElement.Sequence dicomData;
            lock(data)
            {
                data.Seek(0, SeekOrigin.Begin);
                switch (m_FileType)
                {
                    // The user has set the file type.
                    case FileTypes.Raw:
                    case FileTypes.Part10:
                    case FileTypes.EncryptedPart10:
                        dicomData = ReadDicomFile(m_FileType, data, readMode, dicomHeader);
                        break;
                    // The plain signature is tested first, and the encrypted one only when 'DICM'
                    // is not at offset 128. A stream matching neither gives null rather than an
                    // exception.
                    case FileTypes.AutoDetect:
                        // DICM signature at 128.
                        byte[] p10Signature = { 0x44, 0x49, 0x43, 0x4D }; //"DICM";
                        if (CheckBytes(128, p10Signature, data))
                        {
                            dicomData = ReadDicomFile(FileTypes.Part10, data, readMode, dicomHeader);
                        }
                        else
                        {
                            // (3000,0010) (3000,0080) followed by (0006,0009).
                            byte[] encryptedSignature = { 0x30, 0x80, 0x06, 0x09 };
                            if (CheckBytes(0, encryptedSignature, data))
                            {
                                dicomData = ReadDicomFile(FileTypes.EncryptedPart10, data, readMode, dicomHeader);
                            
                            } 
                            else 
                            {
                                dicomData = null;
                            }
                        }
                        break;
                    default:
                        throw new System.ApplicationException("Unknown file type");
                }
            }
            return dicomData;
        }
        public bool IsAPart10File(string path)
        {
            using (Stream s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 128 * 1024))
            {
                return IsAPart10File(s);
            }
        }
        /// <summary>
        /// Also returns true for the encrypted signature, so a true result does not mean the stream
        /// can be parsed as plain Part 10.
        /// </summary>
        public static bool IsAPart10File(Stream data)
        {
            // DICM signature at 128.
            byte[] p10Signature = { 0x44, 0x49, 0x43, 0x4D }; //"DICM";
            if (CheckBytes(128, p10Signature, data))
            {
                return true;
            }
            else
            {
                // (3000,0010) (3000,0080) followed by (0006,0009).
                byte[] encryptedSignature = { 0x30, 0x80, 0x06, 0x09 };
                if (CheckBytes(0, encryptedSignature, data))
                {
                    return true;
                }
            }
            return false;
        }
        protected DataElement.Sequence ReadDicomHeader(Stream data, DicomStreams.DicomReadMode readMode, DataElement.Sequence dicomHeader)
        {
            // The header is reset first so that a reused sequence keeps no elements from an
            // earlier read.
            dicomHeader.Clear(new Lib.CTransferSyntax("1.2.840.10008.1.2.1"));
            DicomStreams.IDicomStreamReader dsr = DicomStreams.DicomStreamManager.CreateReader("1.2.840.10008.1.2.1", data, null, 0);

            byte[] filePreamble = new byte[PREAMBLE_SIZE];
            // The preamble is read straight from the stream and ignored; only the prefix after it
            // is checked.
            data.Read(filePreamble, 0, filePreamble.Length);

            byte[] dicmString = new byte[PREFIX_SIZE];
            dsr.GetByteArray(dicmString, 0, PREFIX_SIZE);
            if ((dicmString[0] != 0x44) || (dicmString[1] != 0x49) || (dicmString[2] != 0x43) || (dicmString[3] != 0x4D)) // DICM
            {
                throw new System.Exception("Dicom file missing 'DICM'");
            }
            m_TransferSyntax = "1.2.840.10008.1.2.1";
            DataElement.DataElementBase dataElement = dsr.ReadDicomElement();
            // 0x0002 * 0x10000 is tag (0002,0000), the group length. It must come first because
            // its value bounds the loop below.
            if (dataElement.Tag.Tag != 0x0002 * 0x10000)
            {
                throw new System.ApplicationException("Error reading file. Element 0 was not group length");
            }
            dicomHeader.Add(dataElement);

            if (dataElement.GetType() != typeof(DataElement.UL))
            {
                throw new System.ApplicationException("Error reading file. Group length is not correct VR");
            }
            if (dataElement.Count < 1)
            {
                throw new System.ApplicationException("Error reading file. Group length VM is too small");
            }
            var groupSize = (DataElement.UL)dataElement;
            var headerLength = groupSize[0];
            dicomHeader.Add(dataElement);

            var startPos = dsr.Checkpoint();
            // Reads elements until the bytes consumed since the checkpoint reach the group length:
            // a group length of 180 stops the loop once 180 bytes after the length element have
            // been read. Null results are not added.
            while (dsr.BytesSinceCheckpoint(startPos) < headerLength)
            {
                DataElement.DataElementBase ide = dsr.ReadDicomElement();
                if (ide != null)
                {
                    dicomHeader.Add(ide);
                }
            }

            // The meta header's transfer syntax becomes m_TransferSyntax, which ReadDicomData uses
            // for the rest of the stream; without it the data cannot be decoded, so reading stops.
            m_MetaInformation.Read(dicomHeader);
            if (m_MetaInformation.TransferSyntaxUID == null || m_MetaInformation.TransferSyntaxUID.Count < 1)
            {
                throw new System.ApplicationException("Error reading file. Meta Transfer Syntax not found");
            }
            string ts = m_MetaInformation.TransferSyntaxUID[0];
            m_TransferSyntax = ts;
            return dicomHeader;
        }

        protected virtual DataElement.Sequence ReadDicomData(Stream data, DicomStreams.DicomReadMode readMode, DataElement.Sequence filter)
        {
            // Decodes the data set with m_TransferSyntax, the filter and readMode, and tags the
            // resulting sequence with the same syntax.
            using (var dsr = DicomStreams.DicomStreamManager.CreateReader(m_TransferSyntax, data, filter, readMode))
            {
                dsr.StartPosition = 0;
                var dicomData = new DataElement.Sequence(m_TransferSyntax);
                dsr.ReadDicomSequence(dicomData);
                return dicomData;
            }
        }

        /// <summary>
        /// Measures the header by writing it to memory: 132 bytes plus the encoded meta group,
        /// based on the meta information as it stands now.
        /// </summary>
        public long DicomHeaderLength()
        {
            using (var data = new MemoryStream())
            {
                WriteDicomHeader(data);
                return data.Position;
            }
        }

        private void WriteDicomHeader(Stream outStream)
        {
            using (DicomStreams.IDicomStreamWriter dsw = DicomStreams.DicomStreamManager.CreateWriter("1.2.840.10008.1.2.1", outStream))
            {
                int i;
                for (i = 0; i < PREAMBLE_SIZE; i++)
                {
                    dsw.PutByte(0);
                }
                // DICM
                dsw.PutByte(0x44);
                dsw.PutByte(0x49);
                dsw.PutByte(0x43);
                dsw.PutByte(0x4D); 

                var metaInfoSeq = new DataElement.Sequence("1.2.840.10008.1.2.1");
                var groupSize = new DataElement.UL(0x0002 * 0x10000);

                m_MetaInformation.FileMetaInformationVersion.TransferSyntax = "1.2.840.10008.1.2.1";
                // The version is given the bytes 00 01 before the meta information is written into
                // metaInfoSeq, so the written group carries that value.
                using (var metaDataDsw = m_MetaInformation.FileMetaInformationVersion.DataWriter(DataElement.OData.DataTypes.ByteData, 2))
                {
                    metaDataDsw.PutByte(0);
                    metaDataDsw.PutByte(1);

                    m_MetaInformation.Write(metaInfoSeq);

                    // Measured before the group length element is added, so the length covers the
                    // other meta elements but not itself; it must fit the 32-bit UL value.
                    long metaInfoLength = metaInfoSeq.TotalLength(dsw);
                    if (metaInfoLength > System.UInt32.MaxValue)
                    {
                        throw new System.ApplicationException("DicomFile WriteHeader. Length overflow");
                    }
                    groupSize = new DataElement.UL(0x0002 * 0x10000, (uint)metaInfoLength);
                    // Replace keeps a single (0002,0000) even if Write had already put one in the
                    // sequence.
                    metaInfoSeq.Add(groupSize, DataElement.Sequence.DupFlag.Replace);
                    dsw.WriteDicomSequence(metaInfoSeq);
                }
            }
            return;
        }

        private void WriteDicomData(Stream outStream, DataElement.Sequence data, bool stripFlag)
        {
            // Encodes with the meta information's transfer syntax, which WriteDicomFile has just
            // set from the data set.
            using (DicomStreams.IDicomStreamWriter dsw = DicomStreams.DicomStreamManager.CreateWriter(m_MetaInformation.GetFirst_TransferSyntaxUID(), outStream))
            {
                {
                    foreach (var elem in data)
                    {
                        // For Part 10 output, groups up to 0002 are skipped because the meta
                        // header is written separately; raw output keeps them.
                        if (stripFlag && elem.GroupNumber <= 0x0002)
                        {
                            continue;
                        }
                        if (m_AddGroupLengths)
                        {
                            // Sums every element of the group except an existing group length,
                            // then adds or replaces the length element: elements encoding to 10
                            // and 22 bytes give (gggg,0000) = 32.
                            uint groupLength = 0;
                            DataElement.DicomTag grpLgth = new DataElement.DicomTag(elem.GroupNumber, 0); 
                            foreach (var ide in elem)
                            {
                                if (ide.Tag != grpLgth)
                                    groupLength += (uint)ide.TotalLength(dsw);
                            }
                            elem.Add(new DataElement.UL(grpLgth, groupLength), DataElement.Sequence.DupFlag.Replace);
                        }
                        elem.Write(dsw);
                    }
                }
            }
        }
        public void WriteDicomFile(string path, DataElement.Sequence outputMsg)
        {
            FileStream fs = null;
            try
            {
                // FileMode.Create overwrites an existing file, and the finally block closes the
                // stream even when writing throws.
                fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None, 128 * 1024);
                WriteDicomFile(fs, outputMsg);
                return;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        private void WritePart10(Stream outputStream, DataElement.Sequence outputMsg)
        {
            WriteDicomHeader(outputStream);
            WriteDicomData(outputStream, outputMsg, true);
        }
        private void WriteEncryptedPart10(Stream outputStream, DataElement.Sequence outputMsg)
        {
            // Derives the key from Password with a fresh random 16-byte salt and 1000 iterations,
            // and encrypts the content with AES-256-CBC for a password recipient. Password must be
            // set, or ToCharArray throws.
            var iterationCount = 1000;
            var encAlgorithm = CmsEnvelopedGenerator.Aes256Cbc;
            var source = new SecureRandom();
            var saltBytes = new byte[16];
            source.NextBytes(saltBytes);
            var envGen = new CmsEnvelopedDataStreamGenerator(source);
            var envGenPw = new Pkcs5Scheme2PbeKey(this.Password.ToCharArray(), saltBytes, iterationCount);
            envGen.AddPasswordRecipient(envGenPw, encAlgorithm);
            // Header and data are written through the envelope stream. Disposing it finishes the
            // CMS structure, so nothing can be added to outEnv after this block.
            using (var outEnv = envGen.Open(outputStream, encAlgorithm))
            {
                WriteDicomHeader(outEnv);
                WriteDicomData(outEnv, outputMsg, true);
            }
        }
        private void WriteRaw(Stream outputStream, DataElement.Sequence outputMsg)
        {
            // Writes no preamble or meta header, and the flag is false, so any groups up to 0002
            // in the data set are written as they are.
            WriteDicomData(outputStream, outputMsg, false);
        }
        public void WriteDicomFile(Stream outputStream, DataElement.Sequence outputMsg)
        {
            // Media storage UIDs not already set are copied from the data set's SOP Class and SOP
            // Instance UIDs. A data set missing either throws before anything is written to the
            // stream.
            if (m_MetaInformation.MediaStorageSOPClassUID.Count == 0)
            {
                var sopClassUID = (DataElement.UI)outputMsg.FindElement(DataElement.DicomTag.SOPClassUID);
                if (sopClassUID == null || sopClassUID.Count < 1)
                {
                    throw new System.ApplicationException("Missing SOPClassUID from output message");
                }
                m_MetaInformation.MediaStorageSOPClassUID.Append(sopClassUID[0]);
            }
            if (m_MetaInformation.MediaStorageSOPInstanceUID.Count == 0)
            {
                var instanceUID = (DataElement.UI)outputMsg.FindElement(DataElement.DicomTag.SOPInstanceUID);
                if (instanceUID == null || instanceUID.Count < 1)
                {
                    throw new System.ApplicationException("Missing SOPInstanceUID from output message");
                }
                m_MetaInformation.MediaStorageSOPInstanceUID.Append(instanceUID[0]);
            }

            // The meta transfer syntax always follows the output data set, replacing any earlier
            // value, and WriteDicomData encodes with it.
            m_MetaInformation.Set_TransferSyntaxUID(outputMsg.TransferSyntax);
            m_MetaInformation.Validate();
            switch (m_FileType)
            {
                case FileTypes.EncryptedPart10:
                    WriteEncryptedPart10(outputStream, outputMsg);
                    break;
                case FileTypes.Raw:
                    WriteRaw(outputStream, outputMsg);
                    break;

                case FileTypes.Part10:
                // AutoDetect has no write form of its own, so it writes Part 10.
                default:
                    WritePart10(outputStream, outputMsg);
                    break;
            }
        }
    }
}

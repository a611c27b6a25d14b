using System;
using System.IO;
using System.Text;
using System.Collections.Generic;       // List
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.DicomStreams;          // ...Buffer...
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.PDU
{
    /// <summary>
    /// Represents a P-Data-TF PDU
    /// </summary>
    /// <remarks>
    /// Used to send groups of bytes that typically comprise DICOM datasets
    /// (although any data can be sent). A collection of PDVs and a mechanism to write the contents themselves.
    /// This class defines the generic PDV-TF protocol, but does not do anything
    /// to define any specific content (e.g., DICOM dataset) that the data may comprise.
    /// <para/>
    /// A PDU consists of a common header (PDUType, PDULength),
    /// followed by the PDV items.
    /// </remarks>
    public class PDataTF : PDUBase
    {
        /// <summary>
        /// Message control header bit: the PDV holds command data
        /// </summary>
        public const ushort MCHCommand = 1;

        /// <summary>
        /// Message control header bit: the PDV is the last fragment
        /// </summary>
        public const ushort MCHLastPDV = 2;

        #region enclosed PDV class

        /// <summary>
        /// Holds an single item from a PresentationDataValue list
        /// </summary>
        public class PDV
        {
            private uint m_PDVLength;           // item-length (4 bytes)
            private byte	m_PresentationContextID;    // Semantic depends on type of data (1 byte)
            private byte	m_MsgHeader;                // Semantic depends on type of data (1 byte)
            private BufferStream m_PDValues     // Semantic depends on type of data (N bytes)
                = new BufferStream();           // Rug protection so this is never empty
            private long m_MsgOffset;

            /// <summary>
            /// item-length of the PDV (presentation context id + message header + values)
            /// </summary>
            public uint PDVLength
            {
                get
                {
                    return m_PDVLength;
                }
                set
                {
                    m_PDVLength = value;
                }
            }

            /// <summary>
            /// Presentation context the message is being sent over
            /// </summary>
            public byte	PresentationContextID
            {
                get
                {
                    return m_PresentationContextID;
                }
                set
                {
                    m_PresentationContextID = value;
                }
            }

            /// <summary>
            /// Bit 1: command or data
            /// Bit 2: last fragment or not
            /// </summary>
            public byte	MsgHeader
            {
                get
                {
                    return m_MsgHeader;
                }
                set
                {
                    m_MsgHeader = value;
                }
            }

            /// <summary>
            /// Collection of bytes that form the PDV itself.
            /// For size efficiency, PDValues is not a collection of PDV's, but rather a single stream of
            /// bytes that comprise the entire collection.
            /// </summary>
            public BufferStream PDValues
            {
                get
                {
                    return m_PDValues;
                }
                set
                {
                    m_PDValues = value;
                }
            }

            /// <summary>
            /// Where we think this starts in a DICOM message (for debugging)
            /// </summary>
            public long MsgOffset
            {
                get { return m_MsgOffset; }
                set { m_MsgOffset = value; }
            }

            /// <summary>
            /// writes data to buffer
            /// </summary>
            public void Write(IDicomStreamWriter outputBuffer)
            {
                outputBuffer.PutUInt32(m_PDVLength);
                outputBuffer.PutByte(m_PresentationContextID);
                outputBuffer.PutByte(m_MsgHeader);
                // Rewinds the value stream before copying it out, so a PDV can be written more
                // than once and a stream left positioned by an earlier read or dump is still sent
                // whole.
                m_PDValues.Seek(0, SeekOrigin.Begin);
                outputBuffer.PutStream(m_PDValues, m_PDValues.Length);
            }

            /// <summary>
            /// Read a single PDV from stream.
            /// </summary>
            ///<remarks>
            /// If we find this to be inefficient in processing highly fragmented messages,
            /// we need to change the enclosing PDataTF.ReadData() with a
            /// while(inputBuffer.AvailToRd()). Otherwise we keep looping through the while()
            /// loop continually after we are done with the stream at least once.
            ///</remarks>
            public void Read(IDicomStreamReader inputBuffer)
            {
                // Read the header
                m_PDVLength = inputBuffer.GetUInt32();
                // A length below 2 cannot cover the context ID and message header, and the value
                // count derived below would underflow as an unsigned number.
                if (m_PDVLength < 2)
                    throw new ApplicationException("PDataTF.PDV.Read(). Invalid PDV length");
                m_PresentationContextID = inputBuffer.GetByte();
                m_MsgHeader = inputBuffer.GetByte();

                // The value count is the item length minus one byte each for the context ID and
                // message header; the length check above keeps this subtraction from wrapping
                // below zero. Example: PDVLength 0x0102 reads 256 value bytes.
                inputBuffer.GetStreamData(m_PDValues, m_PDVLength - Constants.Length(m_PresentationContextID) - Constants.Length(m_MsgHeader));
            }

            /// <summary>
            /// Dump debug
            /// </summary>
            public string Dump(string margin)
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(margin + string.Format("PDV: MsgHdr {0} PresCtxId {1} Length {2}\r\n", m_MsgHeader.ToString("x02"), m_PresentationContextID.ToString("x02"), m_PDVLength.ToString("x08")));
                    sb.Append(margin + string.Format("MsgOffset 0x{0}\r\n", m_MsgOffset.ToString("X")));
                    sb.Append(m_PDValues.Dump(margin));
                    return sb.ToString();
                }
                catch (Exception e)
                {
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                        LogMsg.Error(LogInfo.Subsystem, e);
                    return "*** Dump Error ***";
                }
            }
        }
        
        #endregion
        #region enclosed PDV enumerator class

        // enumerator class (for ennumerating over the groups in a data set)
        /// <summary>
        /// class to step through the PDV's in a PDataTF object. This implementation walks
        /// through the physical collection and bypasses the PDataTF implementation of the List
        /// collection.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private PDataTF m_PDataTF;

            /// <summary>
            /// standard constructor
            /// </summary>
            public Enumerator(PDataTF pDataTF)
            {
                m_PDataTF = pDataTF;
                nIndex = -1;
            }
            /// <summary>
            /// Advances to the next PDV
            /// </summary>
            public bool MoveNext()
            {
                nIndex++;
                // The enumerator reads the live list, so PDVs added while it is in use are also
                // visited.
                return (nIndex < m_PDataTF.m_PDVs.Count);
            }
            /// <summary>
            /// The PDV at the current position
            /// </summary>
            public PDataTF.PDV Current
            {
                get
                {
                    return (m_PDataTF.m_PDVs[nIndex]) ;
                }
            }
        }

        #endregion

        // constructor
        /// <summary>
        /// standard constructor
        /// </summary>
        public PDataTF(string name)
            : base(name, (byte)0x04)
        {
        }

        // debug support
        /// <summary>
        /// Debugging aid - returns a formatted dump of the PDU and its PDVs
        /// </summary>
        /// <remarks>
        /// Assumes the PDValues must have a PDV dump function
        /// </remarks>
        public override string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + string.Format("PDataTf: Offset 0x{0}\r\n", m_MsgOffset.ToString("X")));
                sb.Append(base.Dump(margin));
                sb.Append(margin + string.Format("PDataTf PDV's\r\n"));
                long msgoffset = m_MsgOffset;
                foreach (PDataTF.PDV p in m_PDVs)
                {
                    // Dump writes each PDV's MsgOffset as it goes, so dumping a PDU changes its
                    // PDVs.
                    p.MsgOffset = msgoffset;
                    sb.Append(p.Dump(margin + MarginInc));
                    // Advances by the value bytes only, leaving out the 2 header bytes, so each
                    // PDV's offset marks where its values fall in the reassembled message.
                    // Example: PDVs of length 0x0A and 0x06 give offsets 0, 8 and 12.
                    msgoffset += p.PDVLength - 2;
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
                return "*** Dump Error ***";
            }
        }

        private List<PDV> m_PDVs = new List<PDV>();

        /// <summary>
        /// Look up a particular PDV
        /// </summary>
        /// <remarks>
        /// This is a weak, incomplete, implementation.
        /// </remarks>
        public PDV this[int index]
        {
            get
            {
                return (PDV) m_PDVs[index];
            }
        }

        /// <summary>
        /// .  This is a summary of the PDV's. This only returs the Presentation CTX ID of the
        /// first PDV in the list.
        /// </summary>
        public short PresentationContextID
        {
            get 
            {
                // An empty PDU returns -1, which no one-byte context ID can hold; the return type
                // is short so that -1 can be told apart from 0 to 255.
                if (0 >= m_PDVs.Count)
                    return -1;
                PDV p = (PDV)m_PDVs[0];
                return p.PresentationContextID;
            }
        }

        long m_MsgOffset = 0;
        /// <summary>
        /// Where we think this PDU starts in a DICOM message (for debugging)
        /// </summary>
        public long MsgOffset
        {
            get { return m_MsgOffset; }
            set { m_MsgOffset = value; }
        }

        /// <summary>
        /// Length of the PDV values in bytes
        /// </summary>
        public uint PDVDataLength
        {
            get
            {
                uint pduDataLength = 0;
                foreach (PDV p in m_PDVs)
                {
                    // Adds only value bytes, leaving out the 6 header bytes of each PDV, unlike
                    // DataLength.
                    pduDataLength += (uint)p.PDValues.Length;
                }
                return pduDataLength ;
            }
        }

        //'DataLength' is the PDU payload length, computed from the
        // headers and values of all contained PDVs.
        /// <summary>
        /// size in bytes of the PDataTF memory footprint.
        /// </summary>
        public override uint DataLength
        {
            get
            {
                uint length = base.DataLength;
                foreach (PDataTF.PDV pdv in m_PDVs)
                {
                    // Each PDV adds its 4-byte length, 1-byte context ID, 1-byte header and its
                    // value bytes, the same layout that PDV.Write sends.
                    length += Constants.Length(pdv.PDVLength);
                    length += Constants.Length(pdv.PresentationContextID);
                    length += Constants.Length(pdv.MsgHeader);
                    length += (uint)pdv.PDValues.Length;
                }
                return length;
            }
        }

        /// <summary>
        /// Write this PDataTF and its PDVs to the output buffer
        /// </summary>
        public override bool Write(IDicomStreamWriter outputBuffer)
        {
            long position = outputBuffer.Checkpoint(); //Dont like this. Seems slow
            if (!base.Write(outputBuffer))
                return false;

            foreach (PDataTF.PDV pdv in m_PDVs)
            {
                pdv.Write(outputBuffer);
            }

            outputBuffer.BytesSinceCheckpoint(position);
            uint totalLength = TotalLength;

            return true;
        }

        /// <summary>
        /// Writes the raw values of all PDVs into the given buffer stream
        /// </summary>
        public void WriteData(BufferStream outputBuffer)
        {
            foreach (PDataTF.PDV pdv in m_PDVs)
            {
                foreach (BufferListBlock block in pdv.PDValues)
                {
                    // Copies each block of every PDV back to back with no PDV headers, so
                    // fragments come out as one continuous run of values.
                    outputBuffer.Write(block.Data, (int)block.StartIndex, (int)(block.EndIndex - block.StartIndex));
                }
            }
        }

        /// <summary>
        /// Major guts of the class - implement the reading of PDataTF's from the network
        /// </summary>
        /// <remarks>
        /// In order to be able to read in the different APDU structures, it is always necessary to base
        /// the header off the common reading functionality in the PDU base class.
        /// </remarks>
        public override bool ReadData(IDicomStreamReader inputBuffer)
        {
            if (!base.ReadData(inputBuffer))
                return false;
            long n1 = inputBuffer.Checkpoint();
            // The checkpoint is taken after the common header, so the count compares only payload
            // bytes against m_Length and the loop stops once the PDU payload is used up.
            while ((long)inputBuffer.BytesSinceCheckpoint(n1) < (long)m_Length)
            {
                PDataTF.PDV pdv = new PDataTF.PDV();
                uint pdvLength = inputBuffer.GetUInt32();
                // The length is checked against what is left of this PDU, measured after the 4
                // length bytes were consumed, so one PDV can never read into the next PDU.
                // Example: m_Length 100 with 4 bytes already read allows a PDV length of at most
                // 96.
                if (pdvLength < 2 || (long)pdvLength > (long)m_Length - (long)inputBuffer.BytesSinceCheckpoint(n1))
                    throw new ApplicationException("PDataTF.ReadData(). Invalid PDV length");
                pdv.PDVLength = pdvLength;
                pdv.PresentationContextID = inputBuffer.GetByte();
                pdv.MsgHeader = inputBuffer.GetByte();
                inputBuffer.GetStreamData(pdv.PDValues, pdvLength - Constants.Length(pdv.PresentationContextID) - Constants.Length(pdv.MsgHeader));
                m_PDVs.Add(pdv);
            }

            // The loop may leave with fewer or more bytes consumed than declared; any mismatch
            // means the PDV lengths did not add up to the PDU length, so the whole PDU is
            // rejected.
            if ((long)inputBuffer.BytesSinceCheckpoint(n1) != (long)m_Length)
                throw new ApplicationException("PDataTF.ReadData(). Read error (read count incorrect)");

            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDataTF.ReadData", new string[] { string.Format("Read complete Data PDU. PresentationContextId {0} Length {1}", PresentationContextID.ToString(), DataLength.ToString()) }));
            return true;
        }

        //'SetData' is not used in the normal course of operations.
        // It's just here for convinience, to help with unit testing.
        /// <summary>
        /// store a stream of bytes into a new PDV appended to this PDU
        /// </summary>
        public void SetData(byte[] data, int offset, int length,
                            byte msgHeader, byte presentationContextID,
                            string transferSyntax)
        {
            PDV pdv = new PDV();
            // The PDV is added to the list before it is filled in; the list holds the reference,
            // so the fields set below still apply.
            m_PDVs.Add(pdv);

            pdv.MsgHeader = msgHeader;
            pdv.PresentationContextID = presentationContextID;
            pdv.PDValues = new BufferStream();
            pdv.PDValues.Append(data, (uint)offset, (uint)length);

            uint PDVHeaderLength = 2; // PresentationContextID (1 byte) + MsgHeader (1 byte)
            // The item length counts the 2 header bytes plus the values, as Read expects. Example:
            // 10 data bytes give PDVLength 12.
            pdv.PDVLength = (uint)(PDVHeaderLength + length);
        }

        /// <summary>
        /// Copies all data into same type of object
        /// </summary>
        public PDataTF CopyTo(PDataTF toPDataTF)
        {
            // Moved out to base class
            base.CopyTo(toPDataTF);
            return toPDataTF;
        }
        /// <summary>
        /// Copies a PDataTF packet.
        /// </summary>
        public override PDUBase Copy()
        {
            return CopyTo(new PDataTF(m_Name));
        }

        /// <summary>
        /// ennumerate over the PDV's in a PDataTF item.
        /// </summary>
        /// <remarks> See Class declaration for details. 
        /// </remarks>
        public PDataTF.Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
    }
}

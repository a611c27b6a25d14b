/*
 * Stores the value of an element whose VR is undefined as a byte array. Count sizes the array, the
 * indexer and enumerator read it, and the stream and XML methods fill and emit it. The passThru
 * flag chosen at construction decides whether the bytes take part in output: when it is false,
 * DataLength reports zero and WriteData writes nothing, while reading still stores the bytes. XML
 * holds the bytes as uppercase hex strings, 32 bytes per child, and ReadDataXml accepts that
 * layout back.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Linq;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.DataElement
{
    public sealed class Unknown : DataElementBase
    {
        /// <summary>
        /// Controls output only. Reading, comparing and copying use the bytes either way, and Copy
        /// passes the flag on to the new element.
        /// </summary>
        private bool m_PassThru = true;
        private byte[] m_Items = new byte[0];

        public Unknown(DicomTag tag, bool passThru) : base(tag, VR.Undefined)
        {
            m_PassThru = passThru;
        }

        public override long DataLength(IDicomStreamWriter dicomWriter)
        {
            if (!m_PassThru)
            {
                return 0;
            }
            long length = 0;
            length += m_Items.Length;
            return length;
        }

        /// <summary>
        /// Only the upper bound is checked, giving a descriptive ArgumentOutOfRangeException. A
        /// negative index reaches the array and fails with the runtime's IndexOutOfRangeException.
        /// </summary>
        public byte this[int index]
        {
            get
            {
                if (index >= Count)
                {
                    string msg = String.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}", Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), msg);
                }
                return m_Items[index];
            }
            set
            {
                if (index >= Count)
                {
                    string msg = String.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}", Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), msg);
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Replaces the array with a new zero-filled one of the requested size, which discards the
        /// existing bytes. A negative size leaves the array unchanged.
        /// </summary>
        protected internal override void CreateDataItems(int newCountvalue)
        {
            if (newCountvalue < 0)
            {
                return;
            }
            m_Items = new byte[newCountvalue];
        }

        /// <summary>
        /// Appends the base header, then shows at most 1024 bytes as a quoted ASCII string. Tab, LF
        /// and CR count as printable; any other control byte or a byte above 0x7E throws inside the
        /// try, and the catch drops the value part so only the header is returned. Because the
        /// length comes from DataLength, an element that is not passed through shows no value. For
        /// 1500 bytes the note reads "Skipped remaining 476characters ...".
        /// </summary>
        public override string Dump(string margin)
        {
            var sb = new StringBuilder();
            sb.Append(base.Dump(margin));
            try
            {
                string subMargin = margin + c_Indent;
                string sVal = String.Empty;
                long length = Math.Min(DataLength(null), 1024);
                var bytes = new byte[length];
                for (int nChar = 0; nChar < length; ++nChar)
                {
                    bytes[nChar] = this[nChar];
                }
                bool nonPrintables;
                nonPrintables = bytes.Any((v) => v < 0x20 && v != 9 && v != 0xa && v != 0xd || v > 0x7e);
                if (nonPrintables)
                {
                    throw new InvalidOperationException("Non-printable chars found.");
                }
                sVal = Encoding.ASCII.GetString(bytes);
                sb.Append(subMargin);
                sb.Append("0. \"");
                sb.Append(sVal);
                sb.Append("\"\r\n");
                if (DataLength(null) - length > 0)
                {
                    sb.Append(subMargin);
                    sb.Append("Skipped remaining ");
                    sb.Append((DataLength(null) - 1024).ToString());
                    sb.Append("characters ...\r\n");
                }
            }
            catch { }
            return sb.ToString();
        }
        /// <summary>
        /// The length of the byte array is the count; assigning a count reallocates the array
        /// through CreateDataItems.
        /// </summary>
        public override int Count
        {
            get
            {
                return m_Items.Length;
            }
            set
            {
                CreateDataItems(value);
            }
        }

        /// <summary>
        /// Uses the same start-at-minus-one pattern as foreach. Current widens each byte to uint.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            Unknown m_DataElem;

            public Enumerator(Unknown dataElem)
            {
                m_DataElem = dataElem;
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;

                return nIndex < m_DataElem.m_Items.Length;
            }

            public uint Current
            {
                get
                {
                    return m_DataElem.m_Items[nIndex];
                }

            }
        }

        /// <summary>
        /// Unlike Raw, a byte mismatch continues when the callback returns true, so every differing
        /// position can be reported. The result is still false if any byte differed. A length
        /// mismatch stops at once, and the cast throws if cmp is not an Unknown.
        /// </summary>
        public override bool CompareTo(DataElementBase cmp, CompareError errors)
        {
            if (!base.CompareTo(cmp, errors))
            {
                return false;
            }

            bool rVal = true;

            var other = (Unknown)cmp;
            if (other.m_Items.Length != m_Items.Length)
            {
                if (errors == null)
                {
                    return false;
                }
                string msg = String.Format("UN Tag {0} Item length #1 '{1}' != #2 '{2}'",
                                Tag.Tag.ToString("X08"),
                                m_Items.Length.ToString(),
                                other.m_Items.Length.ToString());

                errors(msg);

                return false;
            }
            for (int i = 0; i < m_Items.Length; i++)
            {
                if (m_Items[i] != other.m_Items[i])
                {
                    if (errors == null)
                    {
                        return false;
                    }
                    var msg = String.Format("UN Tag {0} Item #{1} comparison failed. '{2}' != '{3}'",
                                    Tag.Tag.ToString("X08"),
                                    i.ToString(),
                                    m_Items[i].ToString(),
                                    other.m_Items[i].ToString());

                    if (!errors(msg))
                    {
                        return false;
                    }
                    rVal = false;
                }
            }
            return rVal;
        }

        public override void Empty()
        {
            m_Items = new byte[0];
        }
        public Unknown CopyTo(Unknown to)
        {
            base.CopyTo(to);
            CopyDataTo(to);

            return to;
        }   // end copyTo()
        public override void CopyDataTo(DataElementBase toBase)
        {
            var to = (Unknown)toBase;
            // Clones the bytes so the copy owns its own array.
            to.m_Items = (byte[])m_Items.Clone();
        }   // end CopyDataTo()

        public override DataElementBase Copy()
        {
            return CopyTo(new Unknown(Tag, m_PassThru));
        }

        public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
        {
            m_ValueLength = valueLength;

            long savedPosition = dicomReader.Checkpoint();
            m_Items = ReadValueBytes(dicomReader, (uint)m_ValueLength);
            dicomReader.BytesSinceCheckpoint(savedPosition);
        }   // end ReadData()

        /// <summary>
        /// Reads values up to 64 KiB in one call and larger values in 64 KiB chunks into a growing
        /// MemoryStream. For example, 70000 bytes are read as 65536 and 4464.
        /// </summary>
        private static byte[] ReadValueBytes(IDicomStreamReader dicomReader, uint valueLength)
        {
            const uint chunkSize = 0x10000;
            if (valueLength <= chunkSize)
            {
                var data = new byte[valueLength];
                dicomReader.GetByteArray(data, 0, valueLength);
                return data;
            }
            using (var buffer = new MemoryStream())
            {
                var chunk = new byte[chunkSize];
                uint remaining = valueLength;
                while (remaining > 0)
                {
                    uint n = Math.Min(remaining, chunkSize);
                    dicomReader.GetByteArray(chunk, 0, n);
                    buffer.Write(chunk, 0, (int)n);
                    remaining -= n;
                }
                return buffer.ToArray();
            }
        }
        public override void WriteData(IDicomStreamWriter dicomWriter)
        {
            // Matches DataLength, which reports zero in the same case, so the written length and
            // the written bytes agree.
            if (!m_PassThru)
            {
                return;
            }
            dicomWriter.PutByteArray(m_Items, 0, (uint)m_Items.Length);
        }

        /// <summary>
        /// Count = count preallocates the array, then each child's "value" is decoded two hex
        /// digits at a time into consecutive positions across children. An odd trailing digit is
        /// ignored, so "ABC" yields only 0xAB. Decoding more bytes than count hits the indexer's
        /// range check.
        /// </summary>
        public override void ReadDataXml(XmlNode e, int count)
        {
            ReadDataHeaderXml(e, count);
            Count = count;
            int i = 0;
            if (e.ChildNodes == null)
            {
                return;
            }
            foreach (XmlElement item in e.ChildNodes)
            {
                string sVal = XmlSupport.AttributeStringValue(item, "value", null);
                if (sVal == null)
                {
                    throw new System.FormatException("Bad XmlElement. values not found");
                }
                var strLen = sVal.Length / 2;
                for (int j = 0; j < strLen; j++)
                {
                    this[i++] = Convert.ToByte(sVal.Substring(j * 2, 2), 16);
                }
            }
        }
        /// <summary>
        /// Emits the bytes as "bytes" children of up to 32 bytes each, two uppercase hex digits per
        /// byte. For example, 70 bytes become children of 32, 32 and 6 bytes.
        /// </summary>
        public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement parent)
        {
            int iLen = Count;
            XmlElement xmlValue = WriteXmlHeader(doc, parent);
            int i = 0;
            while (iLen > 0)
            {
                XmlElement xmlItem = doc.CreateElement("bytes");
                XmlAttribute xmlItemValue = doc.CreateAttribute("value");
                string sVal = "";
                var sl = iLen;
                if (sl > 32)
                {
                    sl = 32;
                }
                iLen -= sl;
                while (sl-- > 0)
                {
                    sVal += m_Items[i++].ToString("X02");
                }
                xmlItemValue.Value = sVal;
                xmlItem.SetAttributeNode(xmlItemValue);
                xmlValue.AppendChild(xmlItem);
            }
        }

        //The following code allows the DataElementUnknown objects to be used in the
        //following syntax:
        //		foreach(UInt32 value in <UN object>){
        //			<loop body>
        //			}
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

    }
}

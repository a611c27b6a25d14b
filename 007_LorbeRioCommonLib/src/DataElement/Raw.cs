/*
 * Holds an element's value as an uninterpreted byte array. It reads the value from a DICOM stream
 * in bounded chunks and writes it back unchanged. It converts the bytes to and from XML as one
 * decimal "bytes" child per byte, and it copies, compares, prints and dumps them. The array is
 * never null: the setter and Empty both replace it with a zero-length array. Count always reports
 * zero for this type, so code that needs the byte length uses RawData.Length or DataLength.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.Misc;

using LogInfo = LorbeRio.Common.Lib.LogInfo;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.DataElement
{
    public sealed class Raw : DataElementBase
    {
        /// <summary>
        /// Follows the pattern that foreach expects. The index starts at -1, so Current is only
        /// valid after MoveNext has returned true.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            Raw m_DataElem;
            public Enumerator(Raw dataElem)
            {
                m_DataElem = dataElem;
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;

                return nIndex < m_DataElem.RawData.Length;
            }

            public byte Current
            {
                get
                {
                    return m_DataElem.m_RawData[nIndex];
                }
            }
        }
        /// <summary>
        /// Starts empty rather than null, so length checks, cloning and writing need no null test.
        /// </summary>
        private byte[] m_RawData = new byte[0];

        public Raw(DicomTag tag, VR vr) : base(tag, vr)
        {
        }
        public Raw(DicomTag tag, VR vr, byte[] rawData) : base(tag, vr)
        {
            RawData = rawData;
        }

        public override long DataLength(IDicomStreamWriter dicomWriter)
        {
            long rVal = m_RawData.Length;

            return rVal;
        }

        public byte[] RawData
        {
            get
            {
                return m_RawData;
            }
            set
            {
                // Assigning null clears the value to a zero-length array instead of storing null.
                if (value == null)
                {
                    Empty();
                    return;
                }
                m_RawData = value;
            }
        }

        /// <summary>
        /// Does nothing, because the byte array is sized by RawData or by reading rather than by a
        /// count.
        /// </summary>
        protected internal override void CreateDataItems(int newCountvalue)
        {
        }

        public override void Empty()
        {
            m_RawData = new byte[0];
        }   // end Empty()

        public Raw CopyTo(Raw to)
        {
            base.CopyTo(to);
            CopyDataTo(to);

            return to;
        }   // end copyTo()
        public override void CopyDataTo(DataElementBase toBase)
        {
            var to = (Raw)toBase;
            // Clones the array, so the copy and the source do not share storage and later byte
            // edits to one do not show in the other.
            to.m_RawData = (byte[])m_RawData.Clone();
        }   // end CopyDataTo()

        /// <summary>
        /// Runs the base comparison first, then compares length, then compares each byte. It
        /// returns false at the first difference whatever the callback returns, and the callback
        /// gets one message at most. The cast throws if cmp is not a Raw.
        /// </summary>
        public override bool CompareTo(DataElementBase cmp, CompareError errors)
        {
            if (!base.CompareTo(cmp, errors))
            {
                return false;
            }

            var other = (Raw)cmp;

            if (m_RawData.Length != other.m_RawData.Length)
            {
                if (errors == null)
                {
                    return false;
                }
                string msg = String.Format("Raw Tag {0} Item length #1 '{1}' != #2 '{2}'",
                                Tag.Tag.ToString("X08"),
                                m_RawData.Length.ToString(),
                                other.m_RawData.Length.ToString());

                errors(msg);

                return false;
            }

            for (int i = 0; i < m_RawData.Length; i++)
            {
                if (m_RawData[i] != other.RawData[i])
                {
                    if (errors == null)
                    {
                        return false;
                    }
                    string msg = string.Format("Raw Tag {0} Item length #1 '{1}' != #2 '{2}'",
                                                    Tag.Tag.ToString("X08"),
                                                    m_RawData[i].ToString(),
                                                    other.m_RawData[i].ToString());
                    errors(msg);

                    return false;
                }
            }
            return true;
        }

        public override DataElementBase Copy()
        {
            return CopyTo(new Raw(Tag, TypeCode));
        }

        public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
        {
            m_ValueLength = valueLength;
            uint len = (uint)m_ValueLength;

            // The reader is checkpointed before the value bytes are consumed and queried
            // afterwards, so the read is bracketed by the same saved position.
            long savedPosition = dicomReader.Checkpoint();

            RawData = ReadValueBytes(dicomReader, len);
            dicomReader.BytesSinceCheckpoint(savedPosition);
        }   // end ReadData()

        /// <summary>
        /// Values up to 64 KiB are read straight into one exact-size array. Larger values are read
        /// 64 KiB at a time into a growing MemoryStream, so memory grows with the bytes actually
        /// read rather than being allocated in full from the declared length first. For example,
        /// 150000 bytes are read as 65536, 65536 and 18928.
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
            dicomWriter.PutByteArray(m_RawData);
        }   // end WriteData()

        /// <summary>
        /// Sizes the array to count and reads each child's "value" attribute as a decimal byte,
        /// which matches the layout WriteXml produces. A child without the attribute raises
        /// FormatException.
        /// </summary>
        public override void ReadDataXml(XmlNode e, int count)
        {
            ReadDataHeaderXml(e, count);
            if (e.ChildNodes == null)
            {
                return;
            }

            m_RawData = new byte[count];
            for (int i = 0; i < count; i++)
            {
                XmlNode item = e.ChildNodes[i];
                string sVal = XmlSupport.AttributeStringValue(item, "value", null);
                if (sVal == null)
                {
                    throw new System.FormatException("Bad XmlElement. values not found");
                }
                m_RawData[i] = Convert.ToByte(sVal, 10);
            }
        }
        /// <summary>
        /// Writes one "bytes" child per byte with the decimal value as its attribute, so a 3-byte
        /// value produces three children.
        /// </summary>
        public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement parent)
        {
            int iLen = m_RawData.Length;
            XmlElement xmlValue = WriteXmlHeader(doc, parent);

            for (int i = 0; i < iLen; i++)
            {
                XmlElement xmlItem = doc.CreateElement("bytes");
                XmlAttribute xmlItemValue = doc.CreateAttribute("value");
                xmlItemValue.Value = m_RawData[i].ToString();

                xmlItem.SetAttributeNode(xmlItemValue);
                xmlValue.AppendChild(xmlItem);
            }
        }

        //The following code allows the DataElementRaw objects to be used in the
        //following syntax:
        //		foreach(Byte value in <Raw object>){
        //			<loop body>
        //			}
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// Renders the bytes as space-separated decimals, for example {1, 255} becomes "1 255". Any
        /// exception is logged at error level and replaced by a fixed error string.
        /// </summary>
        public override string ToString()
        {
            try
            {
                var sb = new StringBuilder();

                uint length = (uint)m_RawData.Length;

                for (int i = 0; i < length; ++i)
                {
                    uint value = m_RawData[i];
                    if (i != 0)
                    {
                        sb.Append(" ");
                    }

                    sb.Append(value.ToString("D"));
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
            }
            return "*** Error ***";
        }
        /// <summary>
        /// Appends the base header, then lists at most 32 entries in lines of up to eight. Each
        /// line starts with its starting index in hex and each byte is shown as eight hex digits,
        /// so 0x1F appears as "0000001f". Both the cap and the skipped-count note are driven by
        /// Count.
        /// </summary>
        public override string Dump(string margin)
        {
            try
            {
                var sb = new StringBuilder();
                sb.Append(base.Dump(margin));
                int outputCount = Count;
                if (outputCount > 32)
                {
                    outputCount = 32;
                }
                int i = 0;
                while (i < outputCount)
                {
                    int j = 0;
                    sb.Append(margin + c_Indent);
                    sb.Append(i.ToString("x02"));
                    sb.Append(". ");
                    while ((i < m_RawData.Length) && (j < 8))
                    {
                        uint value = m_RawData[i++];
                        sb.Append(value.ToString("x08"));
                        sb.Append(" ");
                        j++;
                    }
                    sb.Append("\r\n");
                }

                int remaining = Count - outputCount;

                if (remaining > 0)
                {
                    sb.Append("\r\n" + margin);
                    sb.Append("Skipped remaining ");
                    sb.Append(remaining.ToString());
                    sb.Append("strings ...");
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
            }
            return "*** Dump Error ***";
        }

        /// <summary>
        /// Always reports zero, and the setter ignores the value, so Count cannot resize the byte
        /// array.
        /// </summary>
        public override int Count
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
    }
}

/*
 * Holds the values of a DICOM SS element, a list of signed 16-bit integers, on top of
 * DataElementBase. The short array is the only state: Count reads its length, and setting Count
 * reallocates it zero-filled, so callers set Count before writing through the bounds-checked
 * indexer. Binary reading takes the byte length, derives the value count at two bytes per value
 * and fills the array from the stream; writing emits the same values in order. XML, debug text,
 * comparison, copying and conversion to US all walk the same array.
 */
using System;
using System.Xml;
using System.Text;

using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DataElement
{
    /// <summary>
    /// This class implements DICOM Value Rep: SS
    /// </summary>
    public sealed class SS : DataElementBase
    {
        /// <summary>
        /// Starts empty rather than null, so Count, DataLength and the loops work before any data
        /// is read.
        /// </summary>
        private short[] m_Items = new short[0];

        public short this[int index]
        {
            get
            {
                // Both accessors reject indices outside 0..Count-1 with an
                // ArgumentOutOfRangeException that names the element's tag. For example, index 3
                // on a three-value element fails.
                if (index >= Count || index < 0)
                {
                    string exceptMsg = string.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}",
                                                     Tag.Tag.ToString("X08"),
                                                     Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), exceptMsg);
                }
                return m_Items[index];
            }
            set
            {
                if ((index >= Count) || (index < 0))
                {
                    string exceptMsg = string.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}",
                                                     Tag.Tag.ToString("X08"),
                                                     Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), exceptMsg);
                }
                m_Items[index] = value;
            }
        }

        public SS(DicomTag tag)
            : base(tag, VR.SS)
        {
        }

        public SS(DicomTag tag, short val)
            : base(tag, VR.SS)
        {
            // Count must be set first, because it allocates the one-slot array that the indexer
            // then writes.
            Count = 1;
            this[0] = val;
        }

        #region DataElementBase Members

        /// <summary>
        /// Returns the length of the data stored in bytes
        /// </summary>
        /// <returns></returns>
        public override long DataLength(IDicomStreamWriter dicomWriter)
        {
            // Two bytes per value regardless of the writer, e.g. five values give 10.
            long length = 0;
            length += (m_Items.Length * 2);
            return length;
        }

        public override int Count
        {
            get { return m_Items.Length; }
            // Any set discards the existing values, even when the count is unchanged.
            set { CreateDataItems(value); }
        }

        protected internal override void CreateDataItems(int newCountvalue)
        {
            // Negative counts are ignored, and the current array stays in place.
            if (newCountvalue < 0)
                return;

            m_Items = new short[newCountvalue];
        }

        /// <summary>
        /// Compares the base properties first, then the value count, then each value; cmp is cast
        /// to SS, so it must be one. With no errors callback, the first difference returns false.
        /// With a callback, each mismatched value is reported; the scan stops early only if the
        /// callback returns false, and otherwise continues with a final result of false.
        /// </summary>
        public override bool CompareTo(DataElementBase cmp, CompareError errors)
        {
            //if no child class override then just compare the two DataElementBase classes
            if (!base.CompareTo(cmp, errors)) return false;

            bool ret = true;

            //compare specific class for match
            SS test = (SS)cmp;

            if (test.Count != this.Count)
            {
                if (errors == null) return false;

                string msg = String.Format("SS Tag {0} Item length #1 '{1}' != #2 '{2}'",
                                           Tag.Tag.ToString("X08"),
                                           m_Items.Length.ToString(),
                                           test.m_Items.Length.ToString());
                errors(msg);
                return false;
            }

            if (Count > 0)
            {
                //must be same type, same number of items
                for (int i = 0; i < m_Items.Length; i++)
                {
                    if (m_Items[i] != test.m_Items[i])
                    {
                        if (errors == null) return false;

                        string msg = String.Format("SS Tag {0} Item #{1} comparison failed. '{2}' != '{3}'",
                                                   Tag.Tag.ToString("X08"),
                                                   i.ToString(),
                                                   m_Items[i].ToString(),
                                                   test.m_Items[i].ToString());
                        if (!errors(msg)) return false;
                        ret = false;
                    }
                }
            }
            return ret;
        }

        public override void Empty()
        {
            m_Items = new short[0];
        }

        public SS CopyTo(SS to)
        {
            base.CopyTo(to);
            CopyDataTo(to);
            return to;
        }

        /// <summary>
        /// Overloaded internal method to call by base class.
        /// </summary>
        /// <param name="toBase"></param>
        public override void CopyDataTo(DataElementBase toBase)
        {
            SS to = (SS)toBase;
            // Clone gives the copy its own array, so later edits to either element do not affect
            // the other.
            to.m_Items = (short[])m_Items.Clone();
        }

        /// <summary>
        /// Create a duplicate of this class
        /// </summary>
        /// <returns></returns>
        public override DataElementBase Copy()
        {
            // A new SS with the same tag receives the base properties and a cloned array through
            // CopyTo.
            return CopyTo(new SS(Tag));
        }
        #region Read/Write to Dicom Streams

        public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
        {
            m_ValueLength = valueLength;

            //Create a checkpoint marker 
            long chkptmrk = dicomReader.Checkpoint();

            // The value length is in bytes and each SS value takes two. An odd length such as 7 is
            // rejected before anything is read, while 8 gives four values.
            if ((m_ValueLength % 2) != 0)
            {
                throw DicomException.FailInvalidAttributeValue(Tag,
                    "Invalid Length Multipicity");
            }
            int multi = (int)(m_ValueLength / 2);
            // Setting Count allocates the array that the loop fills.
            Count = multi;
            //Read out the number in this item

            for (int i = 0; i < multi; i++)
            {
                m_Items[i] = dicomReader.GetInt16();

                // Each value is logged in hex only at the Dump level, e.g. -1 as FFFF.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                {
                    LogMsg.Dump(LogInfo.Subsystem, "SS.ReadData. '{0}'", m_Items[i].ToString("X04"));
                }
            }

            //should notthing have gone wrong then the checkpoint byte count
            //  and the expected length - readbytes should be 0.
            dicomReader.BytesSinceCheckpoint(chkptmrk);
        }

        public override void WriteData(IDicomStreamWriter dicomWriter)
        {
            // Writes only the values, each as a 16-bit integer, in index order.
            for (int i = 0; i < Count; i++)
            {
                dicomWriter.PutInt16(m_Items[i]);
            }
        }

        #endregion
        #region Read/Write Xml

        public override void ReadDataXml(XmlNode e, int count)
        {
            // The count comes from the caller and sizes the array. The first count child nodes
            // must each carry a value attribute in base 10; a missing attribute throws
            // FormatException.
            ReadDataHeaderXml(e, count);
            Count = count;

            if (e.ChildNodes == null)
                return;
            for (int i = 0; i < count; i++)
            {
                XmlNode data = e.ChildNodes[i];
                string str = XmlSupport.AttributeStringValue(data, "value", null);

                if (str == null)
                {
                    throw new FormatException("Bad XmlElement. values not found");
                }
                m_Items[i] = Convert.ToInt16(str, 10);
            }
        }

        public override void WriteXml(XmlDocument doc, XmlElement parent)
        {
            // Each value becomes a words child with a decimal value attribute under the header
            // element, which is the layout ReadDataXml reads back.
            int Count = this.Count;
            XmlElement eData = WriteXmlHeader(doc, parent);

            for (int i = 0; i < Count; i++)
            {
                XmlElement es = doc.CreateElement("words");
                XmlAttribute ea = doc.CreateAttribute("value");
                ea.Value = this[i].ToString();
                es.SetAttributeNode(ea);
                eData.AppendChild(es);
            }
        }

        #endregion
        #region Debug Methods

        public override string ToString()
        {
            try
            {
                // Values are joined with single spaces in signed decimal, e.g. 5, -2 and 300 give
                // 5 -2 300. Any exception is logged and replaced by an error marker string.
                StringBuilder sb = new StringBuilder();

                int n = Count;
                for (int i = 0; i < n; i++)
                {
                    short value = this[i];

                    if (i != 0)
                        sb.Append(" ");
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
        /// Dump(...) the contents of a attribute to the StringBuilder. 
        /// </summary>
        /// <param name="margin"></param>
        public override string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(base.Dump(margin));

                // if more than 64 items so many items, no point in displaying them.
                int n = Count;

                // At most 64 values are shown, 16 per row. Each row starts with the hex index of
                // its first value, so the rows begin 00, 10, 20 and 30.
                if (n > 64)
                    n = 64; //max number of output before ...
                int i = 0;

                while (i < n)
                {
                    sb.Append(margin + c_Indent);
                    sb.Append(i.ToString("x02"));
                    sb.Append(". ");

                    int m = 0;
                    while (i < n && m < 16)
                    {
                        short value = this[i++];

                        // Prints the four hex digits of the 16-bit pattern, so -1 appears as ffff.
                        sb.Append(value.ToString("x04"));
                        sb.Append(" ");
                        ++m;
                    }
                    sb.Append("\r\n");
                }
                // Reports how many values were left out, e.g. 100 values leave 36 unshown after
                // the first 64.
                n = Count - n;
                if (n > 0)
                {
                    sb.Append(margin);
                    sb.Append("Skipped remaining ");
                    sb.Append(n.ToString());
                    sb.Append("strings ...");
                    sb.Append("\r\n");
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
        /// Converts this SS dataElement to the type of datalement of the requested type. Covnerts the value representations.
        /// The old dataelement remains valid even after this call.  Considered a Deep Copy of the DataElement.
        /// </summary>
        /// <param name="dataElementType"></param>
        public override DataElementBase ConvertTo(Type dataElementType)
        {
            //conversion from SS -> US?
            if (dataElementType == (typeof(US)))
            {
                // Under the default unchecked context, values are cast bit for bit to ushort, so
                // -2 becomes 65534.
                US newDataElement = new US(this.Tag);
                newDataElement.Count = Count;
                for (int loop = 0; loop < Count; loop++)
                    newDataElement[loop] = (ushort)this[loop];
                return newDataElement;
            }
            // Requesting SS returns this same instance; any other type yields null.
            if (dataElementType == typeof(SS))
                return this;

            return null;
        }

        #endregion
        #endregion

        #region AttributeUnit Member Functions
        /// <summary>
        /// Lets foreach walk an SS through the pattern-based GetEnumerator, MoveNext and Current
        /// members.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            SS m_DataElem;

            public Enumerator(SS dataElem)
            {
                m_DataElem = dataElem;
                // Starts before the first item, so MoveNext must be called once before Current is
                // read.
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                // Returns false once the index passes the last value, so an empty element ends
                // immediately.
                return (nIndex < m_DataElem.m_Items.Length);
            }

            public short Current
            {
                get { return m_DataElem.m_Items[nIndex]; }
            }
        }

        public SS.Enumerator GetEnumerator()
        {
            return new SS.Enumerator(this);
        }
        #endregion
    }
}

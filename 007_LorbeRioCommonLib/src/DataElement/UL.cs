#if NET_4
#else
#pragma warning disable 1591
#endif
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DataElement
{
    /// <summary>
    /// DICOM Unsigned UL.
    /// </summary>
    public sealed class UL : DataElementBase
    {
        uint[] m_Items = new uint[0];
        /// <summary>
        /// Gets an enumerator over the items of this element.
        /// </summary>
        /// <returns></returns>
        public UL.Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
        /// <summary>
        /// Enumerator class for iterating through UL DICOM data element items.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private UL m_DataElem;
            /// <summary>
            /// Initializes a new instance of the <see cref="Enumerator"/> class.
            /// </summary>
            /// <param name="dataElem">The data elem.</param>
            public Enumerator(UL dataElem)
            {
                m_DataElem = dataElem;
                nIndex = -1;
            }
            /// <summary>
            /// Advances the enumerator to the next element of the ULs.
            /// </summary>
            /// <returns></returns>
            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_DataElem.m_Items.Length;
            }

            /// <summary>
            /// Gets current element of UL DICOM data element value.
            /// </summary>
            public uint Current
            {
                get { return m_DataElem.m_Items[nIndex]; }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UL"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        public UL(DicomTag tag)
            : base(tag, VR.UL)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="UL"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="val">Value to create the UL DICOM data element with.</param>
        public UL(DicomTag tag, uint val) : base(tag, VR.UL)
        {
            Count = 1;
            this[0] = val;
        }

        /// <summary>
        /// Gets calculated data length for this UL DICOM data element in bytes.
        /// </summary>
        /// <param name="dicomWriter">dicomWriter.</param>
        /// <returns>Returns computed length of this UL</returns>
        public override long DataLength(IDicomStreamWriter dicomWriter)
        {
            long cnt = 0;
            cnt += m_Items.Length * 4L;
            return cnt;
        }

        /// <summary>
        /// Gets or sets this UL element item at index.
        /// </summary>
        /// <param name="index">Item index.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentOutOfRangeException">index</exception>
        public uint this[int index]
        {
            get
            {
                if (index >= Count || index < 0)
                {
                    string msg = string.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}", Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), msg);
                }
                return m_Items[index];
            }
            set
            {
                if (index >= Count || index < 0)
                {
                    string msg = string.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}", Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), msg);
                }
                m_Items[index] = value;
            }
        }
        /// <summary>
        /// Gets or sets the total number of items in this element.
        /// </summary>
        /// <value>
        /// The total number of items.
        /// </value>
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
        /// Creates the DICOM data item object.
        /// Allocates specified number of items in this data element.
        /// </summary>
        /// <param name="newCountvalue">The number of items to create.</param>
        protected internal override void CreateDataItems(int newCountvalue)
        {
            if (newCountvalue < 0)
                return;
            m_Items = new uint[newCountvalue];
        }
        /// <summary>
        /// Empties this attribute data item.
        /// </summary>
        public override void Empty()
        {
            m_Items = new uint[0];
        }
        /// <summary>
        /// Copy local UL data to specified to object.
        /// </summary>
        /// <param name="to">object to copy data to.</param>
        /// <returns></returns>
        public UL CopyTo(UL to)
        {
            base.CopyTo(to);
            CopyDataTo(to);
            return to;
        }
        /// <summary>
        /// Copies UL items into destination object in parameter toBase.
        /// </summary>
        /// <param name="toBase">Destination object.</param>
        public override void CopyDataTo(DataElementBase toBase)
        {
            UL to = toBase as UL;
            to.m_Items = (uint[])m_Items.Clone();
        }
        /// <summary>
        /// Check equality of UL data elements against another data element.
        /// </summary>
        /// <param name="cmp">Element to compare with.</param>
        /// <param name="errors">Compare error reporting interface. May be NULL</param>
        /// <returns>True if data element is valid (even if there is a difference)
        /// False if the data element value doesnot match specified value.</returns>
        public override bool CompareTo(DataElementBase cmp, DataElementBase.CompareError errors)
        {
            bool success = true;
            if (base.CompareTo(cmp, errors) == false)
                return false;
            UL u_cmp = cmp as UL;
            if (u_cmp.Count != Count)
            {
                if (errors == null)
                    return false;
                string errmsg = string.Format("UL Tag {0} Item length #1 '{1}' != #2 '{2}'", Tag.Tag.ToString("X08"),
                    m_Items.Length.ToString(),
                    u_cmp.m_Items.Length.ToString());
                errors(errmsg);
                return false;
            }
            if (Count > 0)
            {
                for (int i = 0; i < m_Items.Length; i++)
                {
                    if (m_Items[i] != u_cmp.m_Items[i])
                    {
                        if (errors == null)
                            return false;
                        string errmsg = string.Format("UL Tag {0} Item #{1} comparison failed. '{2}' != '{3}'", Tag.Tag.ToString("X08"),
                            i.ToString(), m_Items[i].ToString(),
                            u_cmp.m_Items[i].ToString());
                        if (errors(errmsg) == false)
                            return false;
                        success = false;
                    }
                }
            }
            return success;
        }
        /// <summary>
        /// Copies this UL instance.
        /// </summary>
        /// <returns></returns>
        public override DataElementBase Copy()
        {
            return CopyTo(new UL(Tag));
        }

        /// <summary>
        /// Reads UnsignedLong DICOM data element value from DICOM stream.
        /// </summary>
        /// <param name="dicomReader">Reader.</param>
        /// <param name="valueLength">Length of available data in the DICOM stream</param>
        /// <exception cref="LorbeRio.Common.Lib.Exceptions.DicomException">
        /// Invalid Length Multipicity
        /// </exception>
        public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
        {
            m_ValueLength = valueLength;
            long start = dicomReader.Checkpoint();
            if ((m_ValueLength % 4) != 0)
                throw DicomException.FailInvalidAttributeValue(Tag, "Invalid Length Multipicity");
            int cnt = (int)(m_ValueLength / 4);
            List<uint> items = new List<uint>();

            for (int i = 0; i < cnt; i++)
            {
                uint item = dicomReader.GetUInt32();
                items.Add(item);
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                    LogMsg.Dump(LogInfo.Subsystem, "UL.ReadData. '{0}'", item.ToString("X08"));
            }
            m_Items = items.ToArray();
            dicomReader.BytesSinceCheckpoint(start);
        }
        /// <summary>
        /// Writes UnsignedLong DICOM data element value to DICOM stream.
        /// </summary>
        /// <param name="dicomWriter">The dicom writer.</param>
        public override void WriteData(IDicomStreamWriter dicomWriter)
        {
            dicomWriter.Checkpoint();
            // Write each value per multiplicity and value
            int count = Count;
            for (int i = 0; i < count; i++)
                dicomWriter.PutUInt32(m_Items[i]);
        }
        /// <summary>
        /// Read XML data element value
        /// </summary>
        /// <param name="e">Source document element</param>
        /// <param name="count">Number of items</param>
        /// <exception cref="System.FormatException">Bad XmlElement. values not found</exception>
        public override void ReadDataXml(XmlNode e, int count)
        {
            ReadDataHeaderXml(e, count);
            Count = count;
            if (e.ChildNodes == null)
                return;

            for (int i = 0; i < count; i++)
            {
                XmlNode vv = e.ChildNodes[i];
                string value = XmlSupport.AttributeStringValue(vv, "value", null);
                if (value == null)
                    throw new FormatException("Bad XmlElement. values not found");
                m_Items[i] = Convert.ToUInt32(value, 10);
            }
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="parent">The parent.</param>
        public override void WriteXml(XmlDocument doc, XmlElement parent)
        {
            int count = Count;
            XmlElement e = WriteXmlHeader(doc, parent);
            for (int i = 0; i < count; i++)
            {
                XmlElement vv = doc.CreateElement("words");
                XmlAttribute vr = doc.CreateAttribute("value");
                vr.Value = this[i].ToString();
                vv.SetAttributeNode(vr);
                e.AppendChild(vv);
            }
        }
        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                int count = Count;
                for (int i = 0; i < count; i++)
                {
                    uint val = this[i];
                    // Add separator after first item.
                    if (i != 0)
                        sb.Append(" ");
                    sb.Append(val.ToString("D"));
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
            }
            return "*** Error ***";
        }
        /// <summary>
        /// Dumps attributes diagnostic string by specified indent value
        /// </summary>
        /// <param name="margin">Length of DumpIndent</param>
        /// <returns></returns>
        public override string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(base.Dump(margin));
                int count = Count;
                // Show only up to 32 items, 8 per line
                if (count > 32)
                    count = 32;
                int idx, j;
                for (idx = 0; idx < count; )
                {
                    j = 0;
                    sb.Append(margin + c_Indent);
                    sb.Append(idx.ToString("x02"));
                    sb.Append(". ");
                    for (; idx < count && j < 8; j++)
                    {
                        uint val = this[idx++];
                        sb.Append(val.ToString("x08"));
                        sb.Append(" ");
                    }
                    sb.Append("\r\n");
                }
                int left = Count - count;
                if (left > 0)
                {
                    sb.Append("\r\n" + margin);
                    sb.Append("Skipped remaining ");
                    sb.Append(left.ToString());
                    sb.Append("strings ...");
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
            }
            return "*** Dump Error ***";
        }
        /// <summary>
        /// Convert from supported class to the specified DICOM element class.
        /// </summary>
        /// <param name="dataElementType">Destination element type.</param>
        /// <returns>
        /// Converted data element.
        /// </returns>
        public override DataElementBase ConvertTo(Type dataElementType)
        {
            if (dataElementType == typeof(SL))
            {	// Do the covertion
                SL to = new SL(Tag);
                to.Count = Count;
                for (int i = 0; i < Count; i++)
                    to[i] = (int)this[i];
                return to as DataElementBase;
            }
            if (dataElementType == typeof(UL))
                return this;return null;
        }
    }

}

using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// The value holds 4 bytes per tag: a 16-bit group number followed by a 16-bit element number.
	/// </summary>
	public sealed class AT : DataElementBase
    {
        // Must be VR=AT and VL=4.
        // Value Field is an ordered pair of 16-bit unsigned integers. 
        // The first value is the Group Number of the Data Element Tag. 
        // The second value is the Element Number of the Data Element Tag.

        #region Class Elements
        /// <summary>Access an attribute tag item</summary>
        public AT.AttributeTag this[int index]
        {
            get
            {
                if (index >= Count || index < 0)
                {
                    string errMsg = string.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}",
                        Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), errMsg);
                }
                return m_Items[index];
            }
            set
            {
                if (index >= Count || index < 0)
                {
                    string errMsg = string.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}",
                        Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), errMsg);
                }
                m_Items[index] = value;
            }
        }


        /// <summary>Number of items in this element</summary>
        public override int Count
        {
            get { return m_Items.Length; }
            // Setting Count reallocates every item, so existing values are lost and the items are
            // reset to 0000:0000.
            set { CreateDataItems(value); }
        }

        private AT.AttributeTag[] m_Items = new AT.AttributeTag[0];
        #endregion Class Elements

        #region Constructors and Class Methods
        /// <summary>Create a Dicom AT Object</summary>
        ///<param name="tag">tag object defining the groupnumber/elementnumber</param>
        public AT(DicomTag tag) : base(tag, VR.AT) { }


        /// <summary>Create a Dicom AT Object and init to value. One Attribute Tag inserted</summary>
        /// <param name="tag">group number</param>
        /// <param name="val">value</param>
        public AT(DicomTag tag, uint val) : base(tag, VR.AT)
        {
            Count = 1;
            this[0].Tag = val;
        }


        /// <summary>Create a Dicom AT Object and init to value. One Attribute Tag inserted</summary>
        public AT(DicomTag tag, ushort group, ushort element) : base(tag, VR.AT)
        {
            Count = 1;
            this[0].GroupNumber = group;
            this[0].ElementNumber = element;
        }
        #endregion

        #region IO Methods

        /// <summary>Length of the data for this element.</summary>
        public override long DataLength(IDicomStreamWriter dicomWriter)
        {
            long nDataLength = 0;
			// Four bytes per item; for example, 3 tags give 12 bytes.
			nDataLength += m_Items.Length * 4;
			return nDataLength;
		}
		#endregion


		#region Input/Output section

        /// <summary>Fix the number of items in this elem to newCountvalue.</summary>
        ///<param name="newCountvalue">number of items to allocate</param>
        protected internal override void CreateDataItems(int newCountvalue)
        {
            // A negative count is ignored and the current items stay in place.
            if (newCountvalue < 0) { return; }
            m_Items = new AT.AttributeTag[newCountvalue];
            for (int idx = 0; idx < newCountvalue; idx++)
            {
                m_Items[idx] = new AT.AttributeTag();
            }
        }
        #endregion

        #region Comparison methods

        /// <summary>Compare object with this object. Return true if same</summary>
        public override bool CompareTo(DataElementBase cmp, CompareError errors)
        {
            if (!base.CompareTo(cmp, errors))
            {
                return false;
            }
            bool rslt = true;
            // The cast relies on base.CompareTo having already returned false for an element of a
            // different type.
            AT cmpElem = (AT)cmp;
            if (cmpElem.Count != Count)
            {
                if (errors == null)
                {
                    return false;
                }
                string errMsg = string.Format("AE Tag {0} Item length #1 '{1}' != #2 '{2}'",
                    Tag.Tag.ToString("X08"), m_Items.Length.ToString(), cmpElem.m_Items.Length.ToString());
                errors(errMsg);
                return false;
            }
            if (Count > 0)
            {
                for (int idx = 0; idx < m_Items.Length; idx++)
                {
                    if (m_Items[idx].GroupNumber != cmpElem.m_Items[idx].GroupNumber ||
                        m_Items[idx].ElementNumber != cmpElem.m_Items[idx].ElementNumber)
                    {
                        if (errors == null)
                        {
                            return false;
                        }
                        string errMsg = string.Format("AT Tag {0} Item #{1} comparison failed. '0x{2}' != '0x{3}'",
                            Tag.Tag.ToString("X08"), idx.ToString(),
                            m_Items[idx].Tag.ToString("X08"), cmpElem.m_Items[idx].Tag.ToString("X08"));
                        // The callback decides whether to continue: returning false stops at the
                        // first mismatch, while true lets every mismatch be reported.
                        if (!errors(errMsg))
                        {
                            return false;
                        }
                        rslt = false;
                    }
                }
            }
            return rslt;
        }
        #endregion

        /// <summary>Empty the contents of an element.</summary>
        public override void Empty()
        {
            m_Items = new AT.AttributeTag[0];
        }


        #region Copy methods
        /// <summary>Copy contents of current object to 'to'</summary>
        /// <param name="to">Object to receive copy of data</param>
        public AT CopyTo(AT to)
        {
            base.CopyTo(to);
            CopyDataTo(to);
            return to;
        }
        /// <summary>Copy the data items of this object to the to object</summary>
        public override void CopyDataTo(DataElementBase toBase)
        {
            AT to = (AT)toBase;
            to.m_Items = new AT.AttributeTag[m_Items.Length];
            for (int idx = 0; idx < m_Items.Length; idx++)
            {
				to.m_Items[idx] = m_Items[idx].Copy();
			}
        }


        /// <summary>Copy contents of current object to new object</summary>
        public override DataElementBase Copy()
        {
            return CopyTo(new AT(Tag));
        }
        #endregion

        #region ReadData, ReadDataXml
        /// <summary>Read Dynamic VR Dicom Data Element</summary>
        public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
        {
            m_ValueLength = valueLength;
            long msgCheckpoint = dicomReader.Checkpoint();
            // A value length that is not a multiple of 4 cannot hold whole group/element pairs, so
            // it is rejected before any data is read.
            if ((m_ValueLength % 4) != 0)
            {
                throw DicomException.FailInvalidAttributeValue(Tag, "Invalid Length Multipicity");
            }
            int nItems = (int)(m_ValueLength / 4); // number of int32 values. 
            // Items are allocated before the loop so each one can be assigned by index.
            Count = nItems;
            for (int ni = 0; ni < nItems; ni++)
            {
                ushort groupNumber = dicomReader.GetUInt16();
                ushort elementNumber = dicomReader.GetUInt16();
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
				{
					LogMsg.Dump(LogInfo.Subsystem, "AT.ReadData. {0}:{1}", groupNumber.ToString("X04"), elementNumber.ToString("X04"));
				}
				AT.AttributeTag attrTag = new AT.AttributeTag();
                attrTag.GroupNumber = groupNumber;
                attrTag.ElementNumber = elementNumber;
                m_Items[ni] = attrTag;
            }
            dicomReader.BytesSinceCheckpoint(msgCheckpoint);
        }


        /// <summary>Read the data for this xml element into this object.</summary>
        /// <param name="e">the element which contains the data for this element.</param><param name="count">number of children in elem</param>
        public override void ReadDataXml(XmlNode e, int count)
        {
            ReadDataHeaderXml(e, count);
            // Items are sized from count, but the loop below follows the child nodes; if there are
            // more children than count, the indexer throws.
            Count = count;
            if (e.ChildNodes == null) { return; }
            for (int idx = 0; idx < e.ChildNodes.Count; idx++)
            {
                XmlNode attrElem = e.ChildNodes[idx];
                AT.AttributeTag attrTag = this[idx];
                attrTag.ReadDataXml(attrElem);
            }
        }
        #endregion


        #region Dump and Write Methods


		/// <summary>Write dynamic VR Dicom Data Element</summary>
        public override void WriteData(IDicomStreamWriter dicomWriter)
        {
            int nItems = Count;
            for (int ni = 0; ni < nItems; ni++)
            {
                dicomWriter.PutUInt16(m_Items[ni].GroupNumber);
                dicomWriter.PutUInt16(m_Items[ni].ElementNumber);
            }
        }

        /// <summary>Write DataElementBase to xml format.</summary>
        /// <param name="doc">XmlDoc to use to create element.</param>
        /// <param name="parent">Parent element.</param>
        public override void WriteXml(XmlDocument doc, XmlElement parent)
        {
            int valueCount = Count;
            XmlElement wkElem = WriteXmlHeader(doc, parent);
            for (int idx = 0; idx < valueCount; idx++)
            {
                XmlElement attrElem = doc.CreateElement("item");
                XmlAttribute attrAttr = doc.CreateAttribute("value");
                // Written as hex without padding; AttributeTag.ReadDataXml parses the value back
                // in base 16.
                attrAttr.Value = m_Items[idx].Tag.ToString("X");
                attrElem.SetAttributeNode(attrAttr);
                wkElem.AppendChild(attrElem);
            }
        }

		/// <summary>Return a string representation of the data element.</summary>
		public override string ToString()
        {
            try
            {
                StringBuilder buf = new StringBuilder();
                int nbr = Count;
                for (int idx = 0; idx < nbr; idx++)
                {
                    AT.AttributeTag atrVal = this[idx];
                    if (idx != 0)
                    {
                        buf.Append(" ");
                    }
                    buf.Append(atrVal.ToString());
                }
                return buf.ToString();
            }
            catch (Exception exp)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, exp);
                }
                return "*** Error ***";
            }
        }


        /// <summary>Dump a string representation of the data element to the string stream.</summary>
        public override string Dump(string margin)
        {
            string rslt;
            try
            {
                StringBuilder buffer = new StringBuilder();
                buffer.Append(base.Dump(margin));
                int nBytesToGo = Count;
                int idx = 0;
                while (idx < nBytesToGo)
                {
                    int nItem;
                    // Up to four tags are handled per inner pass, but each one is still written on
                    // its own line.
                    for (nItem = 0; idx < nBytesToGo && nItem < 4; nItem++)
                    {
                        AT.AttributeTag val = this[idx++];
                        buffer.Append(margin + c_Indent + "Tag: ");
                        buffer.Append(val.GroupNumber.ToString("x04"));
                        buffer.Append("-");
                        buffer.Append(val.ElementNumber.ToString("x04"));
                        buffer.Append("\r\n");
                    }
                }
                rslt = buffer.ToString();
            }
            catch (Exception exp)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, exp);
                }
                rslt = "*** Dump Error ***";
            }
            return rslt;
        }
        #endregion Dump and Write Methods

        #region Enumeration
        /// <summary>Get an enumerator over the attribute tag items</summary>
        public AT.Enumerator GetEnumerator()
        {
            return new AT.Enumerator(this);
        }
        #endregion Enumeration

        /// <summary>One attribute tag value (group/element pair)</summary>
        public class AttributeTag
        {
            private ushort m_GroupNumber;
            private ushort m_ElementNumber;

            /// <summary>Combined group/element tag value</summary>
            public uint Tag
            {
                get
                {
                    // The group goes in the high 16 bits and the element in the low 16; for
                    // example, group 0x0040 and element 0x0555 give 0x00400555.
                    uint tagValue = (uint)m_GroupNumber << 16;
                    tagValue |= m_ElementNumber;
                    return tagValue;
                }
                set
                {
                    GroupNumber = (ushort)(value >> 16);
                    ElementNumber = (ushort)value;
                }
            }

            /// <summary>Group number</summary>
            public ushort GroupNumber
            {
                get { return m_GroupNumber; }
                set { m_GroupNumber = value; }
            }

            /// <summary>Element number</summary>
            public ushort ElementNumber
            {
                get { return m_ElementNumber; }
                set { m_ElementNumber = value; }
            }

            /// <summary>Create an empty attribute tag</summary>
            public AttributeTag()
            {
                GroupNumber = 0;
                ElementNumber = 0;
            }

            /// <summary>Create an attribute tag from group and element numbers</summary>
            public AttributeTag(ushort groupNumber, ushort elementNumber)
            {
                GroupNumber = groupNumber;
                ElementNumber = elementNumber;
            }

            /// <summary>Create an attribute tag from a combined tag value</summary>
            public AttributeTag(uint tag)
            {
                Tag = tag;
            }

            /// <summary>Read the tag value from an xml element</summary>
            public void ReadDataXml(XmlNode e)
            {
                int tagValue = XmlSupport.AttributeInt32Value(e, "value", 16, -1);
                // -1 is used to mean the attribute is missing, so the tag 0xFFFFFFFF cannot be
                // read back from XML.
                if (tagValue == -1)
                {
                    throw new ApplicationException("Bad XmlElement. value not found");
                }
                Tag = (uint)tagValue;
            }

            /// <summary>Copy contents of current object to 'to'</summary>
            public AT.AttributeTag CopyTo(AT.AttributeTag to)
            {
                to.m_GroupNumber = m_GroupNumber;
                to.m_ElementNumber = m_ElementNumber;
                return to;
            }

            /// <summary>Copy contents of current object to new object</summary>
            public AT.AttributeTag Copy()
            {
                return CopyTo(new AT.AttributeTag());
            }

            /// <summary>Return a string representation of the tag</summary>
            public override string ToString()
            {
                return string.Format("{0}:{1}", m_GroupNumber.ToString("X04"), m_ElementNumber.ToString("X04"));
            }
        }

        /// <summary>Enumerator over the attribute tag items</summary>
        public class Enumerator
        {
            private int nIndex;
            private AT m_DataElem;

            /// <summary>Create an enumerator for dataElem</summary>
            public Enumerator(AT dataElem)
            {
                m_DataElem = dataElem;
                nIndex = -1;
            }

            /// <summary>Advance to the next item</summary>
            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_DataElem.m_Items.Length;
            }

            /// <summary>Current item</summary>
            public AT.AttributeTag Current
            {
                get { return m_DataElem.m_Items[nIndex]; }
            }
        }
    }
}

#region References

// [1] Digital Imaging and Communication in Medicine (DICOM) Part 5: 
//     Data Structures and Encoding, 2004.
//     http://medical.nema.org/dicom/2004.html

#endregion

using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace LorbeRio.Common.Lib.DataElement
{
    /// <summary>
    /// The OF provides "other float" DICOM "DataElement" type .
    /// The OF element contains floating point single-precision (32-bit) IEEE 754:1985 
    /// format, consistent with the general concepts of representation of floating 
    /// point values (see Section 6.2).
    /// OF is a value representation of an Information Object Definition data element.
    /// </summary>
    public sealed class OF : DataElementBase
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tag">Value Tag.</param>
        public OF(DicomTag tag)
            : base(tag, VR.OF)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tag">Value Tag</param>
        /// <param name="val">Value</param>
        public OF(DicomTag tag, float val)
            : base(tag, VR.OF)
        {
            Count = 1;
            // The indexer checks against Count, so the array must be sized before the first item
            // is stored.
            this[0] = val;
        }

        #endregion

        /// <summary>
        /// Gets or sets the number of items.
        /// </summary>
        public override int Count
        {
            get
            {
                return itemValues.Length;
            }
            set
            {
                CreateDataItems(value);
            }
        }

        /// <summary>
        /// Return the data length (in bytes).
        /// </summary>
        /// <param name="dicomWriter">Not used.</param>
        public override long DataLength(IDicomStreamWriter dicomWriter)
        {
            long retLen = 0;
            // Each value is a single-precision float and takes four bytes, so 5 values need 20
            // bytes.
            retLen += itemValues.Length * 4;

            return retLen;
        }

        /// <summary>
        /// Create data items.
        /// </summary>
        protected internal override void CreateDataItems(int newCountvalue)
        {
            // A negative count leaves the current values unchanged; any other count replaces them
            // with a zeroed array of that size.
            if (newCountvalue < 0)
                return;
            itemValues = new float[newCountvalue];
        }

        /// <summary>
        /// Compare to another data element of the same type.
        /// </summary>
        /// <param name="cmp">The data element to compare with.</param>
        /// <param name="errors">A string return array contains error strings if the comparison failed. If null, no error messages should be returned.</param>
        /// <returns>True if comparison succeeded.</returns>
        public override bool CompareTo(DataElementBase cmp, CompareError errors)
        {
            if (!base.CompareTo(cmp, errors))
                return false;

            bool retVal = true;

            OF cmpTo = (OF)cmp;
            // The base comparison is trusted to have confirmed the type, so the cast to OF can
            // assume a matching element.
            if (cmpTo.Count != Count)
            {
                // With no error callback the first difference ends the comparison, because there
                // is nowhere to report further mismatches.
                if (errors == null)
                    return false;
                string msg = string.Format("OF Tag {0} Item length #1 '{1}' != #2 '{2}'",
                    Tag.Tag.ToString("X08"), itemValues.Length.ToString(), cmpTo.itemValues.Length.ToString());
                errors(msg);
                return false;
            }
            if (Count > 0)
            {
                for (int i = 0; i < itemValues.Length; i++)
                {
                    if (itemValues[i] != cmpTo.itemValues[i])
                    {
                        if (errors == null)
                            return false;
                        string msg = string.Format("OF Tag {0} Item #{1} comparison failed. '{2}' != '{3}'",
                        	Tag.Tag.ToString("X08"),i.ToString(), itemValues[i].ToString(), cmpTo.itemValues[i].ToString());
                        // The callback returning false stops the scan; returning true keeps
                        // reporting later mismatches while the result stays false.
                        if (!errors(msg))
                            return false;
                        retVal = false;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Empty the data element (data length = 0)
        /// </summary>
        public override void Empty()
        {
            itemValues = new float[0];
        }

        /// <summary>
        /// Constrat to an empty DataElement
        /// </summary>
        /// <param name="to">Data element to copy to</param>
        public OF CopyTo(OF to)
        {
            base.CopyTo(to);
            CopyDataTo(to);
            return to;
        }

        /// <summary>
        /// Copy the data to the given data element.
        /// </summary>
        /// <param name="toBase">Data element to copy the date to.</param>
        public override void CopyDataTo(DataElementBase toBase)
        {
            OF to = (OF)toBase;
            // The values are cloned so the source and the target do not share one array.
            to.itemValues = (float[])itemValues.Clone();
        }

        /// <summary>
        /// Convert from a string to OF
        /// </summary>
        /// <returns>The string representation of the DataElement</returns>
        public override string ToString()
        {
            try
            {
                string retVal = string.Empty;
                // Values are joined by single spaces, so an empty element gives an empty string.
                for (int n = Count, i = 0; i < n; i++)
                {
                    float v = this[i];
                    if (i != 0)
                    {
                        retVal += " ";
                    }
                    retVal += v.ToString();
                }
                return retVal;
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
            }
            return "*** Error ***";
        }

        /// <summary>
        /// Dump content of DataElement.
        /// </summary>
        /// <param name="margin">Display margin.</param>
        /// <returns>A string containing the DataElement's information, one per line.</returns>
        public override string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(base.Dump(margin));
                int count = Count;
                // At most 32 values are dumped, one per line, and any remainder is reported as a
                // count of skipped values.
                if (count > 32)
                    count = 32;
                int i = 0;
                while (i < count)
                {
                    // The inner loop also checks i, so a final group holding fewer than 8 values
                    // ends early.
                    for (int j = 0; i < count && j < 8; j++)
                    {
                        sb.Append(margin + c_Indent);
                        float val = this[i++];
                        sb.Append(val.ToString());
                        sb.Append("\r\n");
                    }
                }
                int nSkip = this.Count - count;
                if (nSkip > 0)
                {
                    sb.Append(margin + c_Indent);
                    sb.Append("Skipped remaining ");
                    sb.Append(nSkip.ToString());
                    sb.Append("strings ...");
                    sb.Append("\r\n");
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
		/// Copies into a new instance.
		/// </summary>
		/// <returns></returns>
		public override DataElementBase Copy()
		{
			// The new element is given the same tag and then receives the header and a cloned copy
			// of the values.
			return CopyTo(new OF(Tag));
		}

        /// <summary>
        /// Get an array item.
        /// </summary>
        public float this[int index]
        {
            get
            {
                // Both accessors accept indexes from 0 to Count minus 1, even though the message
                // prints Count as the upper bound.
                if (index >= Count || index < 0)
                {
                    string msg = string.Format("Index out of range accessing DICOM element 0x{0}. " +
                     "Index must be in range 0x0 ... 0x{1}", Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), msg);
                }
                return itemValues[index];
            }
            set
            {
                if (index >= Count || index < 0)
                {
                    string msg = string.Format("Index out of range accessing DICOM element 0x{0}. " +
                     "Index must be in range 0x0 ... 0x{1}", Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), msg);
                }
                itemValues[index] = value;
            }
        }

        /// <summary>
        /// Get the array values.
        /// </summary>
        public float[] Items
        {
            get
            {
                // The getter returns the internal array, so changes made through it change this
                // element, and the setter stores the given array directly.
                return itemValues;
            }
            set
            {
                itemValues = value;
            }
        }

        #region Private members

        float[] itemValues = new float[0];

        #endregion


        /// <summary>
        /// Reads the data.
        /// </summary>
        /// <param name="dicomReader">Dicom reader.</param>
        /// <param name="valueLength">Value length.</param>
        public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
        {
            m_ValueLength = valueLength;
            long lPos = dicomReader.Checkpoint();
            // OF values are four bytes each, so any other value length is rejected before anything
            // is read.
            if ((m_ValueLength % 4) != 0)
            {
                // Length is not a multiple of 4
                throw DicomException.FailInvalidAttributeValue(Tag, "Invalid Length Multipicity");
            }
            // 16 bytes give 4 values, and the length has already been checked as a whole multiple
            // of 4.
            int nCount = (int)(m_ValueLength / 4);
            // Values are collected as they are read, so storage grows with the data actually present.
            List<float> values = new List<float>();
            for (int i = 0; i < nCount; i++)
            {
                float value = dicomReader.GetFloat();
                values.Add(value);
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                    LogMsg.Dump(LogInfo.Subsystem, "OF.ReadData. '{0}'", value.ToString());
            }
            itemValues = values.ToArray();

            // The checkpoint taken before the loop measures the bytes that were consumed by
            // reading the values.
            dicomReader.BytesSinceCheckpoint(lPos);
        }

        /// <summary>
        /// Writes the data.
        /// </summary>
        /// <param name="dicomWriter">Dicom writer.</param>
        public override void WriteData(IDicomStreamWriter dicomWriter)
        {
            int nLen = this.Count;
            // The loop index is an int, so it covers every value.
            for (int i = 0; i < nLen; i++)
            {
                // Write the data
                dicomWriter.PutFloat((float)itemValues[i]);
            }
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="e">e.</param>
        /// <param name="count">Count.</param>
        public override void ReadDataXml(XmlNode e, int count)
        {
            // Utilize base's
            ReadDataHeaderXml(e, count);
            // The array is sized from the given count, so a child node beyond that count makes the
            // indexer throw.
            Count = count;
            int nItem = 0;
            if (e.ChildNodes == null)
            {
                return;
            }

            foreach (XmlElement eItem in e.ChildNodes)
            {
                string svalue = XmlSupport.AttributeStringValue(eItem, "value", null);
                if (svalue == null)
                {
                    throw new FormatException("Bad XmlElement. values not found");
                }

                this[nItem++] = (float)Convert.ToDouble(svalue);
            }
        }

        /// <summary>
        /// Write in xml format.
        /// </summary>
        /// <param name="doc">Xml document.</param>
        /// <param name="parent">Parent node.</param>
        public override void WriteXml(XmlDocument doc, XmlElement parent)
        {
            int nLen = Count;

            // First write the header.
            XmlElement e = WriteXmlHeader(doc, parent);

            // Here too the index is an int, so it covers every value.
            for (int j = 0; j < nLen; j++)
            {
                XmlElement eValue = doc.CreateElement("item");
                XmlAttribute vAttr = doc.CreateAttribute("value");
                vAttr.Value = itemValues[j].ToString();
                eValue.SetAttributeNode(vAttr);
                e.AppendChild(eValue);
            }
        }

        /// <summary>
        /// Convert this data element to another data element.
        /// </summary>
        /// <param name="dataElementType">Target type.</param>
        /// <returns>A new DataElementBase of the specified type, or null if type not possible.</returns>
        public override DataElementBase ConvertTo(Type dataElementType)
        {
            if (dataElementType == typeof(FD))
            {
                FD newDataElement = new FD(Tag);
                // FD has to be sized first because its items are assigned by index, and each float
                // is widened without loss.
                newDataElement.Count = Count;
                for (int i = 0; i < Count; i++)
                    newDataElement[i] = this[i];
                return newDataElement;
            }
            else if (dataElementType == typeof(OF))
            {
                // Converting to the element's own type returns this instance, so changes to the
                // result also change this element.
                return this;
            }
            else
            {
                return null;
            }
        }

		#region IEnumerable
		/// <summary>
		/// Obtain an enumerator
		/// </summary>
		/// <returns>Float enumerator.</returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// OF enumerator
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			OF m_DataElem;
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="dataElem">OF data element</param>
			public Enumerator(OF dataElem)
			{
				m_DataElem = dataElem;
				// The enumerator starts before the first item, so MoveNext has to be called before
				// Current is read.
				nIndex = -1;
			}

            /// <summary>
            /// Advance the index.
            /// </summary>
            public bool MoveNext()
			{
				nIndex += 1;
				// The length is read on every call, so after the array is replaced the enumerator
				// works against the new values.
				return (nIndex < m_DataElem.itemValues.Length);
			}

            /// <summary>
            /// Get current value.
            /// </summary>
			public float Current
			{
				get
				{
					return (float)m_DataElem.itemValues[nIndex];
				}
			}
		}
		#endregion
    }
}

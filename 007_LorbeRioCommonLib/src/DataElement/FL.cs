/*
 * Holds a DICOM element whose value is an array of single-precision floats, and moves it between
 * memory, the binary stream and XML. Every member reads and writes the one field m_Items, so
 * Count, the indexer, Items, the enumerator and all I/O see the same array. Setting Count or
 * calling Empty swaps in a fresh array and drops the old values. ReadData and WriteData use four
 * bytes per value through the stream reader and writer, while ReadDataXml and WriteXml use one
 * item child per value holding it as text.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DataElement
{
    /// <summary>
    /// Floating Point Single Value Representation (VR)
    /// Byte length is 4.
    /// </summary>
    public sealed class FL : DataElementBase
    {
        /***************************************************************
         * Properties
         **************************************************************/
        /// <summary>
        /// Gets or sets the value at the given index.
        /// </summary>
        public float this[int index]
        {
            get
            {
                // Valid indices run from 0 to Count-1; with Count 3, index 3 or -1 throws, and an
                // empty element rejects every index.
                if (index >= Count || index < 0)
                {
                    string str = string.Format("Index out of range accessing DICOM element 0x{0}. " +
                                               "Index must be in range 0x0 ... 0x{1}",
                                               Tag.Tag.ToString("X08"),
                                               Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), str);
                }
                return m_Items[index];
            }

            set
            {
                // Same range rule as the getter; the setter only overwrites an existing slot and
                // never grows the array, so Count must be set first.
                if (index >= Count || index < 0)
                {
                    string str = string.Format("Index out of range accessing DICOM element 0x{0}. " +
                                               "Index must be in range 0x0 ... 0x{1}",
                                               Tag.Tag.ToString("X08"),
                                               Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), str);
                }
                m_Items[index] = value;
            }
        }


        /// <summary>
        /// The coded values. This is the master copy of the VR data.
        /// </summary>
        public float[] Items
        {
            get { return m_Items; }
            // The caller's array is stored as it is, so later changes through either reference are
            // seen by both, and Count then follows its length.
            set { m_Items = value; }
        }

        /// <summary>
        /// Number of floats in this element.
        /// Set to a new value in order to reallocate the array to fit the desired size for this VR.
        /// </summary>
        public override int Count
        {
            get { return m_Items.Length; }

            // Setting Count always allocates a new zero-filled array through CreateDataItems, even
            // when the size is unchanged, so existing values are lost; Count = 2 on an element
            // holding 5, 6, 7 leaves 0, 0. A negative value leaves the array as it was.
            set { CreateDataItems(value); }
        }

        /// <summary>
        /// The coded values. This is the master copy of the VR data.
        /// </summary>
        private float[] m_Items = {};


        /***************************************************************
         * Class Constructor/Destructor
         **************************************************************/

        /// <summary>
        /// Contstructor.
        /// </summary>
        /// <param name="tag"></param>
        public FL(DicomTag tag)
            : base(tag, VR.FL)
        {
        }

        /// <summary>
        /// Contstructor with assignments to the first data value.
        /// </summary>
        /// <param name="tag"></param>
        public FL(DicomTag tag, float val)
            : base(tag, VR.FL)
        {
            // Count must be set before the indexer, since the array starts empty and index 0 would
            // be out of range.
            Count = 1;
            this[0] = val;
        }

        /***************************************************************
         * Functions Interface
         **************************************************************/
        ///<summary>
        /// Returns the data length of this element (4 bytes per entry).
        ///</summary>
        public override long DataLength(IDicomStreamWriter dicomWriter)
        {
            long pByteWritten = 0;

            // Four bytes per float, so three values give 12; the writer argument does not change
            // the result.
            pByteWritten += m_Items.Length*4;

            return pByteWritten;
        }

        /// <summary>
        /// Create the data items vector based on size.
        /// </summary>
        /// <param name="newCountvalue"></param>
        protected override internal void CreateDataItems(int newCountvalue)
        {
            // Negative sizes are ignored rather than rejected, keeping the current array and its
            // values.
            if (newCountvalue < 0)
            {
                return;
            }

            m_Items = new float[newCountvalue];
        }

        /***************************************************************
         * Functions implementation IDicomElement
         **************************************************************/
        /// <summary>
        /// Compares the content of one element to this one.
        /// </summary>
        /// <param name="cmp"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public override bool CompareTo(DataElementBase cmp,
                                       CompareError errors)
        {
            // The base comparison runs first, and only after it succeeds is cmp cast to FL.
            if (!base.CompareTo(cmp, errors))
            {
                return false;
            }

            bool allMatched = true;

            var cmpFL = (FL) cmp;

            // Without an errors callback the first difference ends the comparison at once; with
            // one, a length mismatch is reported and still returns false, since the values cannot
            // be paired up.
            if (cmpFL.Count != Count)
            {
                if (errors == null)
                {
                    return false;
                }

                string error = string.Format("FL Tag {0} Item length #1 '{1}' != #2 '{2}'",
                                             Tag.Tag.ToString("X08"),
                                             m_Items.Length.ToString(),
                                             cmpFL.m_Items.Length.ToString());
                errors(error);

                return false;
            }

            if (Count > 0)
            {
                // Values are compared with exact float equality. Each differing index is passed to
                // errors; if the callback returns true the scan goes on to report further
                // differences and the result is false, and if it returns false the scan stops
                // there.
                for (int nIndex = 0; nIndex < m_Items.Length; nIndex++)
                {
                    if (m_Items[nIndex] != cmpFL.m_Items[nIndex])
                    {
                        if (errors == null)
                        {
                            return false;
                        }

                        string error = string.Format("FL Tag {0} Item #{1} comparison failed. '{2}' != '{3}'",
                                                     Tag.Tag.ToString("X08"),
                                                     nIndex.ToString(),
                                                     m_Items[nIndex].ToString(),
                                                     cmpFL.m_Items[nIndex].ToString());
                        if (!errors(error))
                        {
                            return false;
                        }

                        allMatched = false;
                    }
                }
            }

            return allMatched;
        }


        /// <summary>
        /// Empties this VR of all data.
        /// </summary>
        public override void Empty()
        {
            // Count becomes 0; a caller that kept the array from Items still holds the old values.
            m_Items = new float[0];
        }


        /// <summary>
        /// Copies the entire contents of this element to the output <paramref name="to">object</paramref>.
        /// </summary>
        /// <param name="to"></param>
        /// <returns></returns>
        public FL CopyTo(FL to)
        {
            // Base state is copied before the values; CopyDataTo clones the array, so the two
            // elements do not share storage.
            base.CopyTo(to);
            CopyDataTo(to);
            return to;
        }

        /// <summary>
        /// Copies the data contents of this element to the output <paramref name="toBase">object</paramref>.
        /// </summary>
        /// <param name="toBase"></param>
        public override void CopyDataTo(DataElementBase toBase)
        {
            var to = (FL) toBase;
            // Cloning a float array gives an independent copy of every value.
            to.m_Items = (float[]) m_Items.Clone();
        }

        /// <summary>
        /// ToString.
        /// Provides data to display in grid control
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            try
            {
                var sb = new System.Text.StringBuilder();
                // Values are joined by single spaces, so 1.5 and 2 give "1.5 2", each formatted by
                // float.ToString under the current culture; an empty element gives an empty
                // string.
                int countLimit = Count;
                for (int nIndex = 0; nIndex < countLimit; nIndex++)
                {
                    float item = this[nIndex];
                    if (nIndex != 0)
                    {
                        sb.Append(" ");
                    }
                    sb.Append(item.ToString());
                }

                return sb.ToString();
            }
            catch (Exception e)
            {
                // Any exception is logged when the Error level is on, and the caller gets a fixed
                // marker instead of the exception.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
            }

            return "*** Error ***";
        }

        ///<summary>
        /// Dumps this element.
        ///</summary>
        ///<param name="margin"></param>
        ///<returns>The extracted data.</returns>
        public override string Dump(string margin)
        {
            try
            {
                var sb = new System.Text.StringBuilder();
                sb.Append(base.Dump(margin));

                // At most 32 values are listed, each on its own line at the margin plus the class
                // indent, after the base header.
                int maxDumpSize = Count;
                const int maxReturn = 32;
                if (maxDumpSize > maxReturn)
                {
                    maxDumpSize = maxReturn;
                }

                int nIndex = 0;
                // The inner loop takes up to eight values per pass, but every value still gets its
                // own line; the outer loop repeats until maxDumpSize values are printed.
                while (nIndex < maxDumpSize)
                {
                    int nPrintIndex;
                    for (nPrintIndex = 0;
                         nIndex < maxDumpSize && nPrintIndex < 8;
                         nPrintIndex++)
                    {
                        sb.Append(margin + DataElementBase.c_Indent);
                        float itemValue = this[nIndex++];
                        sb.Append(itemValue.ToString());
                        sb.Append("\r\n");
                    }
                }

                // With 40 values, 32 are printed and this line reports the other 8; with 32 or
                // fewer no line is added.
                int remainder = (Count) - (maxDumpSize);
                if (remainder > 0)
                {
                    sb.Append(margin + DataElementBase.c_Indent);
                    sb.Append("Skipped remaining ");
                    sb.Append(remainder.ToString());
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
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>A deep copy of this object.</returns>
        public override DataElementBase Copy()
        {
            return CopyTo(new FL(Tag));
        }


        /***************************************************************
         * Read & Write elements
         **************************************************************/

        /// <summary>
        /// Reads the binary representation of this element from an input source.
        /// </summary>
        /// <param name="dicomReader"></param>
        /// <param name="valueLength"></param>
        public override void ReadData(IDicomStreamReader dicomReader,
                                      uint valueLength)
        {
            // The length is stored before it is checked, so m_ValueLength holds the new value even
            // when the check below throws.
            m_ValueLength = valueLength;

            long curr = dicomReader.Checkpoint();

            // Each value takes exactly four bytes; a length of 10 cannot be split evenly and is
            // rejected, while 12 gives three values.
            if ((m_ValueLength%4) != 0)
            {
                throw DicomException.FailInvalidAttributeValue(Tag, "Invalid Length Multipicity");
            }

            var valueCount = (int) (m_ValueLength/4);

            // Values are collected as they are read, so storage only grows with the data actually present.
            var values = new List<float>();

            for (int nIndex = 0; nIndex < valueCount; nIndex++)
            {
                float item = dicomReader.GetFloat();
                values.Add(item);
                
                // Trace output formats each value only when that level is enabled, so the string
                // work is skipped otherwise.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                {
                    LogMsg.Dump(LogInfo.Subsystem
                              , "FL.ReadData. '{0}'"
                              , item.ToString());
                }
            }

            // The old array is replaced only after every value has been read, so an exception from
            // the reader leaves the previous values in place.
            m_Items = values.ToArray();

            // Pairs with the checkpoint taken before reading.
            dicomReader.BytesSinceCheckpoint(curr);
        }

        /// <summary>
        /// Writes the binary representation of this element to an output source.
        /// </summary>
        /// <param name="dicomWriter"></param>
        public override void WriteData(IDicomStreamWriter dicomWriter)
        {
            int count = Count;
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                // Values are written in array order with one PutFloat each; an empty element
                // writes nothing, which matches a DataLength of 0.
                dicomWriter.PutFloat(m_Items[nIndex]);
            }
        }

        public override void ReadDataXml(XmlNode e, int count)
        {
            // The header is read first, then Count reallocates to count zeros and each child fills
            // the next slot in order. More children than count make the indexer throw, and fewer
            // leave trailing zeros.
            ReadDataHeaderXml(e, count);
            Count = count;
            int nItems = 0;

            // Extract the required data items
            if (e.ChildNodes != null)
            {
                foreach (XmlElement items in e.ChildNodes)
                {
                    string value = XmlSupport.AttributeStringValue(items, "value", null);
                    if (value == null)
                    {
                        throw new FormatException("Bad XmlElement. values not found");
                    }

                    // The value attribute is parsed as a double under the current culture and
                    // narrowed to float; a missing attribute throws FormatException before
                    // anything is stored for that item.
                    this[nItems++] = (float) Convert.ToDouble(value);
                }
            }
        }

        public override void WriteXml(XmlDocument doc, XmlElement parent)
        {
            int count = Count;

            // Each value becomes an item child of the header element, with a value attribute
            // holding its float.ToString text, which is the form ReadDataXml reads back.
            XmlElement writer = WriteXmlHeader(doc, parent);

            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                XmlElement sub = doc.CreateElement("item");
                XmlAttribute ni = doc.CreateAttribute("value");
                ni.Value = m_Items[nIndex].ToString();
                sub.SetAttributeNode(ni);

                writer.AppendChild(sub);
            }
        }

        public override DataElementBase ConvertTo(Type dataElementType)
        {
            // Produces a new FD with the same tag and count, and each float is assigned through
            // FD's indexer.
            if (dataElementType == typeof (FD))
            {
                var res = new FD(Tag);
                res.Count = Count;
                for (int i = 0; i < Count; i++)
                {
                    res[i] = this[i];
                }
                return res;
            }
            if (dataElementType == typeof (FL))
            {
                // Converting to FL returns this same instance rather than a copy, so changes
                // through the result affect the original.
                return this;
            }
            // Any other target type gives null.
            return null;
        }

        /// <summary>
        /// Retrieves a new enumerator object.
        /// </summary>
        /// <returns></returns>
        public Enumerator GetEnumerator()
        {
            // The public GetEnumerator, with MoveNext and Current, lets foreach walk the values
            // without implementing IEnumerable.
            return new Enumerator(this);
        }

        /// <summary>
        /// An enumerator class.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private readonly FL m_DataElem;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="dataElem"></param>
            public Enumerator(FL dataElem)
            {
                m_DataElem = dataElem;
                // Starting at -1 means MoveNext must be called before Current; reading Current
                // first indexes -1 and throws.
                nIndex = -1;
            }

            /// <summary>
            /// Moving forward to the next item.
            /// </summary>
            /// <returns></returns>
            public bool MoveNext()
            {
                nIndex++;
                // m_Items is read on each call, so if the element's array is replaced during
                // enumeration, the walk continues over the new array.
                return nIndex < m_DataElem.m_Items.Length;
            }

            /// <summary>
            /// Accessing the item.
            /// </summary>
            public float Current
            {
                get { return m_DataElem.m_Items[nIndex]; }
            }
        }
    }
}

using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.Misc;
using System;
using System.Xml;

namespace LorbeRio.Common.Lib.DataElement
{
    /// <summary>
    ///     The OW class provides otherword DICOM value type. The C# type of Items[] is ushort type.
    /// </summary>
    public sealed class OW : OData
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tag">Value Tag</param>
        public OW(DicomTag tag) : base(tag, VR.OW, DataTypes.ShortData)
        {
        }

        #endregion

        /// <summary>
        /// Gets the count.
        /// </summary>
        public override int Count
        {
            get
            {
                // The count is derived from the stored byte length, two bytes per word, so an odd
                // trailing byte is dropped: 7 bytes give 3 words.
                long vcount = DataStreamLength;
                int count = (int)(vcount / 2);
                return count;
            }
            set
            {
                // The count cannot be set directly because it always follows the data length, so
                // any assignment throws.
                throw new ApplicationException("Unsupported");
            }
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="to">To base.</param>
        public OW CopyTo(OW to)
        {
            return CopyTo(to, DicomReadMode.LinkData);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="to">To base.</param>
        /// <param name="readMode">Read mode</param>
        public OW CopyTo(OW to, DicomReadMode readMode)
        {
            base.CopyTo(to);
            CopyDataTo(to, readMode);
            return to;
        }

        /// <summary>
        /// Copies into a new instance.
        /// </summary>
        /// <returns></returns>
        public override DataElementBase Copy()
        {
            return Copy(DicomReadMode.LinkData);
        }

        /// <summary>
        /// Copies into a new instance using the given readMode.
        /// </summary>
        /// <returns>A copy of the DataElement.</returns>
        public DataElementBase Copy(DicomReadMode readMode)
        {
            OW copy = new OW(Tag);
            CopyTo(copy, readMode);
            return copy;
        }

        /// <summary>
        /// Reads the data xml.
        /// </summary>
        /// <param name="e">E.</param>
        /// <param name="count">Count.</param>
        public override void ReadDataXml(XmlNode e, int count)
        {
            // Utilize base's
            ReadDataHeaderXml(e, count);

            if (e.ChildNodes == null)
            {
                return;
            }

            // The XML data is written in little-endian implicit VR form, so the stream must be
            // tagged with that syntax before the writer is created.
            m_TransferSyntax = "1.2.840.10008.1.2";
            // The length is two bytes for each of the count of words the header gives.
            IDicomStreamWriter dicomWriter = DataWriter(DataTypes.ShortData, (int)(count * 2));

            foreach (XmlElement eItem in e.ChildNodes)
            {
                string svalue = XmlSupport.AttributeStringValue(eItem, "value", null);
                if (svalue == null)
                {
                    throw new FormatException("Bad XmlElement. values not found");
                }

                // Each word is four hex digits, so a value of 10 characters yields 2 words and its
                // last 2 characters are ignored.
                int nLen = svalue.Length / 4;
                for (int j = 0; j < nLen; j++)
                {
                    // Convert.ToUInt16 with base 16 throws FormatException on a non-hex group such
                    // as "12G4".
                    dicomWriter.PutUInt16(Convert.ToUInt16(svalue.Substring(j * 4, 4), 16));
                }
            }
        }

        /// <summary>
        /// Write in xml format.
        /// </summary>
        /// <param name="doc">Xml doc.</param>
        /// <param name="parent">Parent node.</param>
        public override void WriteXml(XmlDocument doc, XmlElement parent)
        {
            int remaining = Count;

            // First write the header.
            XmlElement e = WriteXmlHeader(doc, parent);

            // Now to the data.
            IDicomStreamReader dicomReader = DataReader();
            while (remaining > 0)
            {
                XmlElement eValue = doc.CreateElement("words");
                XmlAttribute vAttr = doc.CreateAttribute("value");
                string val = "";
                // Words are grouped at most 32 per element, so 70 words become elements of 32, 32
                // and 6 words.
                int nLen = remaining;
                if (nLen > 32)
                {
                    nLen = 32;
                }

                remaining -= nLen;
                ushort[] values = new ushort[nLen];
                // The reader advances across loop passes, so each element continues where the
                // previous one stopped.
                dicomReader.GetUInt16Array(values, 0, (uint)nLen);

                int i = 0;
                while (nLen-- > 0)
                {
                    // Each word is written as four upper-case hex digits, the same form
                    // ReadDataXml splits on.
                    val += values[i++].ToString("X04");
                }

                vAttr.Value = val;
                eValue.SetAttributeNode(vAttr);
                e.AppendChild(eValue);
            }
        }

        /// <summary>
        /// Converts to.
        /// </summary>
        /// <param name="dataElementType">Type.</param>
        public override DataElementBase ConvertTo(Type dataElementType)
        {
            if (dataElementType == typeof(OB))
            {
                OB newDataElement = new OB(Tag);
                // Only the data bytes are copied into the new OB, so the word data is
                // reinterpreted as bytes under the same tag.
                CopyDataTo(newDataElement);
                return newDataElement;
            }
            else if (dataElementType == typeof(OW))
            {
                // Converting to the element's own type returns this instance and does not make a
                // copy.
                return this;
            }
            else
            {
                // Any other target type is not supported, so the caller receives null.
                return null;
            }
        }
    }
}

using System;
using System.Text;
using System.Xml;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// Represents and manipulates US Data Elements
	/// </summary>
	public sealed class US : DataElementBase
	{
		#region Fields
        private ushort[] m_Items = new ushort[0];
		#endregion

		#region Construction

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tag">Tag for DataElement</param>
		public US(DicomTag tag)
            : base(tag, VR.US)
		{
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="val"></param>
        public US(DicomTag tag, ushort val)
            : base(tag, VR.US)
        {
            Count = 1;
            this[0] = val;
        }
		#endregion	// Construction

		#region Methods
		/// <summary>
		/// Determine the length that the data will occupy
		/// </summary>
		/// <param name="dicomWriter">IDicomStreamWriter - contains stream and transfer syntax info</param>
		/// <returns>Length of the data</returns>
		public override long DataLength(IDicomStreamWriter dicomWriter)
		{
			long length = 0;

			length += (m_Items.Length * 2);

			return length;
		}

		/// <summary>
		/// Create storage for US data items.
		/// </summary>
        /// <param name="newCountvalue">changed items count</param>
		protected internal override void CreateDataItems(int newCountvalue)
		{
			if (newCountvalue < 0) return;
			m_Items = new ushort[newCountvalue];
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="cmp"></param>
		/// <param name="errors">Any type of subscriber to track mismatches (and choose whether to stop or continue comparing)</param>
		/// <returns></returns>
		public override bool CompareTo(DataElementBase cmp, DataElementBase.CompareError errors)
		{
			if (!base.CompareTo(cmp, errors))
				return false;

			US element = (US)cmp;
			bool rval = true;

            string errString;
			if (element.Count != this.Count)
			{
				if (errors == null)
					return false;
                errString = String.Format("US Tag {0} Item length #1 '{1}' != #2 '{2}'"
            		, this.Tag.Tag.ToString("X08")
                	, this.m_Items.Length.ToString()
            		, element.m_Items.Length.ToString()
					);
            	errors(errString);
				return false;
			}

			// Compare the actual values stored in these data items
			if (this.Count > 0)
			{
				for (int i = 0; i < this.m_Items.Length; i++)
				{
					if (!this.m_Items[i].Equals(element.m_Items[i]))
					{
						if (errors == null)
							return false;
                        errString = String.Format("US Tag {0} Item #{1} comparison failed. '{2}' != '{3}'"
                            	, this.Tag.Tag.ToString("X08")
                                , i.ToString()
                                , this.m_Items[i].ToString()
                                , element.m_Items[i].ToString()
                            	);
						if (!errors(errString))
							return false;
						rval = false;
					}
				}
			}

			return rval;
		}

		/// <summary>
		/// Empty the byte array contained in the DataElement
		/// </summary>
		public override void Empty()
		{
			m_Items = new ushort[0];
		}

        /// <summary>
        /// Public Copy method that copies into the passed US
        /// </summary>
        /// <param name="to"></param>
        /// <returns></returns>
        public US CopyTo(US to)
        {
            base.CopyTo(to);        // Covers Copying the tag
            CopyDataTo(to);
            return to;
        }

        /// <summary>
        /// Copy the DataElement data to another element (Copy allocates new object)
        /// Internal items (new byte array, etc.) are also created
        /// </summary>
        /// <param name="toBase"></param>
        public override void CopyDataTo(DataElementBase toBase)
        {
            US to = (US)toBase; ;
            to.m_Items = (ushort[])m_Items.Clone();
        }

        /// <summary>
        /// Copy the DataElement (Copy allocates new object)
        /// Internal items (new byte array, etc.) are also created
        /// </summary>
        /// <returns>new US with copied data</returns>
        public override DataElementBase Copy()
        {
            return CopyTo(new US(Tag));
        }

		/// <summary>
		/// Read the data
		/// </summary>
		/// <param name="dicomReader">IDicomStreamReader - contains stream and transfer syntax info</param>
		/// <param name="valueLength">How much data to read</param>
		/// <returns>void</returns>
		public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
		{
			// This is enough for every item in the array to be parsed
			this.m_ValueLength = valueLength;

			long checkpoint = dicomReader.Checkpoint();

			int count = (int)(m_ValueLength/2);
			this.Count = count;			// Create Data Items
			for (int i = 0; i < count; i++)
			{
				m_Items[i] = dicomReader.GetUInt16();
                if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
                    LogMsg.Dump( LogInfo.Subsystem, "US.ReadData. '{0}'", m_Items[i].ToString("X04") );
			}

			dicomReader.BytesSinceCheckpoint(checkpoint);
		}

		/// <summary>
		/// Write the data
		/// </summary>
		/// <param name="dicomWriter">IDicomStreamWriter - contains stream and transfer syntax info</param>
		/// <returns>void</returns>
		public override void WriteData(IDicomStreamWriter dicomWriter)
		{
			dicomWriter.Checkpoint();

			int count = this.Count;
			for (int i = 0; i < count; i++)
				dicomWriter.PutUInt16(m_Items[i]);
		}

		/// <summary>
		/// Read the data
		/// </summary>
		/// <param name="e">XmlNode - contains info from XML</param>
		/// <param name="count">How many items read</param>
		/// <returns>void</returns>
        public override void ReadDataXml(XmlNode e, int count)
		{
            ReadDataHeaderXml(e, count);
            Count = count;

            if (e.ChildNodes == null)
                return;
            int itemNode = 0;
            for (int i = 0; i < count; i++)
            {
                XmlNode words = e.ChildNodes[itemNode++];

                string str = XmlSupport.AttributeStringValue(words, "value", null);
                if (str == null)
                    throw new FormatException("Bad XmlElement. values not found");
                m_Items[i] = Convert.ToUInt16(str, 10);
            }
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="parent"></param>
		/// <returns></returns>
        public override void WriteXml(XmlDocument doc, XmlElement parent)
		{
            int count = this.Count;
            XmlElement e = WriteXmlHeader(doc, parent);
            for (int i = 0; i < count; i++)
            {
                XmlElement words = doc.CreateElement("words");
                XmlAttribute xa = doc.CreateAttribute("value");
                xa.Value = this[i].ToString();
                words.SetAttributeNode(xa);
                e.AppendChild(words);
            }
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			try
			{
			    StringBuilder sb = new StringBuilder();
			    int l = this.Count;
                for (int i=0; i<l; i++)
			    {
                    ushort val = this[i];
				    if (i != 0)
				    {
					    sb.Append(" ");
				    }
				    sb.Append(val.ToString("D"));
			    }
                return sb.ToString();
			}
			catch (Exception e)
			{
                if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
                    LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Error ***";
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="margin"></param>
		/// <returns></returns>
		public override string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(base.Dump(margin));
				int count = this.Count;
                if (count > 64)
                    count = 64;
				for (int j = 0; j < count; )
				{
					sb.Append(margin + c_Indent);
					sb.Append(j.ToString("x02"));
					sb.Append(". ");
					for (int i = 0; j < count && i < 16; i++)
					{
						ushort s = this[j++];
						sb.Append(s.ToString("x04"));
						sb.Append(" ");
					}

					sb.Append("\r\n");
				}
                int skipped = Count - count;
                if (skipped > 0)
                {
                    sb.Append("\r\n" + margin);
                    sb.Append("Skipped remaining ");
                    sb.Append(skipped.ToString());
                    sb.Append("strings ...");
                }
                return sb.ToString();
			}
			catch (Exception e)
			{
                if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
                    LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// Convert This Data Element to the passed in type
        /// </summary>
        /// <param name="dataElementType"></param>
        /// <returns></returns>
        public override DataElementBase ConvertTo(Type dataElementType)
        {
            if (dataElementType == typeof(SS))
            {
                SS ss = new SS(Tag);
                ss.Count = this.Count;
                for (int i = 0; i < Count; i++)
                    ss[i] = (short)this[i];
                return ss;
            }

            else if (dataElementType == typeof(US))
            {
                return this;
            }

            return null;
        }

        #endregion

        #region Enumerator
        public class Enumerator
        {
            int nIndex;
            US m_DataElem;

            public Enumerator(US dataElem)
            {
                m_DataElem = dataElem;
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_DataElem.m_Items.Length;
            }

            public ushort Current
            {
                get
                {
                    return m_DataElem.m_Items[nIndex];
                }
            }
        }
        #endregion	// Enumerator

        #region Array and Length Support

        /// <summary>
        /// Gets, sets an element of the array.
        /// </summary>
        public ushort this[int index]
        {
            get
            {
                if (index >= Count || index < 0)
                {
                    string errString = String.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}", Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), errString);
                }
                return m_Items[index];
            }

            set
            {
                if (index >= Count || index < 0)
                {
                    string errString = String.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}", Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), errString);
                }
                m_Items[index] = value;
            }
		}

		/// <summary>
		/// The count (aka Length) of the array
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
		#endregion
	}
}

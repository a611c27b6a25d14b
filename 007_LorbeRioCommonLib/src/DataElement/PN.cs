using System;
using System.Text;
using System.Xml;
using System.Collections;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// Represents and manipulates PN Data Elements
	/// </summary>
	public sealed class PN : DataElementBase
	{
		#region Fields
        /// <summary>
        /// Holds PersonName objects in wire order; Count is this list's size, and setting Count
        /// rebuilds the list.
        /// </summary>
        ArrayList m_Items = new ArrayList();
		#endregion

		#region Construction

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tag">Tag for DataElement</param>
		public PN(DicomTag tag) : base(tag, VR.PN)
		{
		}

        /// <summary>
        /// Cons
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="val"></param>
        public PN(DicomTag tag, PersonName val)
            : base(tag, VR.PN)
        {
            // Count must be set first because the indexer rejects any index >= Count; this creates
            // one blank PersonName that val then replaces.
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
			// With no names the length stays 0 and needs no padding.
			if (m_Items.Count > 0)
			{
                foreach ( PersonName name in m_Items )
                    length += name.Length;
				// Adds one '\' between each pair of names, matching WriteData. For example, names
				// of length 5 and 6 give 5 + 6 + 1 = 12 bytes.
				length += (m_Items.Count - 1 );		// the separating '\' characters
			}
            // Odd totals are padded to even to match the space byte WriteData appends. For
            // example, names of length 5 and 5 give 11, reported as 12.
            if ((length & 1) != 0)				        // Ensure even length
				length++;
			return length;
		}

		/// <summary>
		/// Create storage for PN data items.
		/// </summary>
        /// <param name="newCountvalue">changed items count</param>
		protected internal override void CreateDataItems(int newCountvalue)
		{
            // Existing names are discarded and replaced by newCountvalue blank names. A zero or
            // negative count leaves the list empty.
            m_Items.Clear();
            for (int i = 0; i < newCountvalue; i++)
                m_Items.Add(new PersonName());
		}

        /// <summary>
        /// Appends a blank name and returns it so the caller can fill it in place.
        /// </summary>
        public PersonName Add()
        {
            PersonName n = new PersonName();
            Add(n);
            return n;
        }

        /// <summary>
        /// Appends without a size check; the indexer setter can only replace existing slots.
        /// </summary>
        public void Add(PersonName name)
        {
            m_Items.Add(name);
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
                for (int i = 0; i < l; i++)
                {
                    PersonName val = this[i];
                    if (i != 0)
                    {
                        // This display form joins names with '/', while WriteData joins them with
                        // '\', so the result is not the stored value.
                        sb.Append("/");
                    }
                    sb.Append(val.ToString());
                }
                return sb.ToString();
			}
			catch (Exception e)
			{
                // The exception is logged only at Dump level; the marker string is returned either
                // way.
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
                foreach (PersonName name in m_Items )
                    sb.Append(margin + c_Indent + name.ToString() + "\r\n");

				return sb.ToString();
			}
			catch (Exception e)
			{
                if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
                    LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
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

			// If cmp is not a PN this cast throws InvalidCastException.
			PN element = (PN)cmp;

            // A count mismatch returns false without being reported to errors.
            if (element.m_Items.Count != this.m_Items.Count)
                return false;
            for (int i = 0; i < this.m_Items.Count; ++i )
            {
                PersonName name1 = (PersonName)m_Items[i];
                PersonName name2 = (PersonName)element.m_Items[i];

                // Stops at the first name that differs, whatever the errors callback would choose.
                if ( !name1.CompareTo( name2, errors ) )
                    return false;
            }

			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		public override void Empty()
		{
            m_Items.Clear();
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="to"></param>
        /// <returns></returns>
        public PN CopyTo( PN to )
        {
            // CopyDataTo appends to the target's existing names and does not clear them first.
            base.CopyTo( to );        // Covers Copying the tag
            CopyDataTo( to );
            return to;
        }

        /// <summary>
        /// Copy the DataElement data to another element (Copy allocates new object)
        /// Internal items (new byte array, etc.) are also created
        /// </summary>
        /// <param name="toBase"></param>
        public override void CopyDataTo(DataElementBase toBase)
        {
            PN pn = (PN)toBase;
            foreach ( PersonName name in m_Items )
            {
               pn.Add( name.Copy() );
            }
        }

		/// <summary>
		/// Copy the DataElement
		/// </summary>
		/// <returns>new PN with copied data</returns>
		public override DataElementBase Copy()
		{
            // The new PN starts empty, so the appended copies become its only names.
            return CopyTo(new PN(Tag));
		}

		/// <summary>
		/// Read the data, converting the incoming data to delimited ASCII (as per the spec)
		/// </summary>
		/// <param name="dicomReader">IDicomStreamReader - contains stream and transfer syntax info</param>
		/// <param name="valueLength">How much data to read</param>
		/// <returns>void</returns>
        public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
        {
            // Set before parsing, so it stays set even if the read fails.
            m_ValueLength = valueLength;

			try
			{
                // Names read so far remain in the list if a later name fails to parse.
                m_Items.Clear();
                long checkpoint = dicomReader.Checkpoint();
                String all = dicomReader.GetString((uint)m_ValueLength);

                if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
                    LogMsg.Dump( LogInfo.Subsystem, "PN.ReadData. '{0}'", all );
                // Each piece returned by DicomStringSplit becomes one PersonName, in order.
                ArrayList ar = DicomStringSplit(all);

                for (int i = 0; i < ar.Count; ++i)
                {
                    PersonName val = new PersonName();
                    val.ReadData((string)ar[i]);
                    m_Items.Add(val);
                }

                dicomReader.BytesSinceCheckpoint(checkpoint);
            }
            catch (Exception e)
            {
                // Any failure, including reader errors, reaches callers as an invalid attribute
                // value for this tag. The original exception goes only to the log, at Warn level.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
				{
					string s = "";
					s += string.Format("DataElement.PN.ReadData. Format error.");
					s += string.Format("\r\n\tException: {0}", e.Message);
					LogMsg.Warn(LogInfo.Subsystem, e);
				}
				throw DicomException.FailInvalidAttributeValue(Tag, "Invalid PN Value");
            }
        }

		/// <summary>
		/// Write the (delimited ASCII) data in the correct format for Dicom
		/// </summary>
		/// <param name="dicomWriter">IDicomStreamWriter - contains stream and transfer syntax info</param>
		/// <returns>void</returns>
		public override void WriteData(IDicomStreamWriter dicomWriter)
		{
			// The checkpoint is taken before writing so the parity check below counts only this
			// value's bytes.
			long checkpoint = dicomWriter.Checkpoint();

            StringBuilder sb = new StringBuilder();
            int l = m_Items.Count;

            for (int i = 0; i < l; i++)
            {
                // One '\' between names, matching the separator count in DataLength.
                if (i > 0)
                    sb.Append('\\');
                PersonName n = (PersonName)m_Items[i];
                n.Write(sb);
            }
            string all = sb.ToString();
			dicomWriter.PutString(all);

			// Pads to an even length with a space. For example, "A^B" is 3 bytes, so 4 are
			// written.
			if (dicomWriter.BytesSinceCheckpoint(checkpoint) % 2 != 0)
				dicomWriter.PutByte(0x20);
		}
		
		/// <summary>
		/// Read data from the Xml DataElement and save it in this object
		/// </summary>
		/// <param name="e">XmlNode - contains info from XML</param>
		/// <param name="count">How many items read</param>
		/// <returns>void</returns>
        public override void ReadDataXml(XmlNode e, int count)
		{
            // The number of names comes from the child elements, not from count.
            ReadDataHeaderXml(e, count);

			// First, clear out the current data
            m_Items.Clear();
            if (e.ChildNodes == null)
                return;

            // Every child must be an XmlElement; any other node type makes this cast throw.
            foreach (XmlElement c in e.ChildNodes)
            {
                PersonName n = new PersonName();
                n.ReadDataXml( c );
                Add(n);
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
            int count=this.Count;
            XmlElement xde = WriteXmlHeader(doc, parent);
            for ( int i=0; i<count; ++i )        // We need dataset order to correspond to string order
            {
                XmlElement e = this[i].WriteXml(doc);
                xde.AppendChild(e);
            }
		}

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        #endregion

        #region Enumerator
        /// <summary>
        /// Enumerator used by foreach. It reads the live list, so changes made during enumeration
        /// are visible. Reading Current before MoveNext uses index -1 and throws.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            PN m_DataElem;

            public Enumerator(PN dataElem)
            {
                m_DataElem = dataElem;
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_DataElem.m_Items.Count;
            }

            public PersonName Current
            {
                get
                {
                    return (PersonName)m_DataElem.m_Items[nIndex];
                }
            }
        }
        #endregion	// Enumerator

        #region Array and Length Support

        /// <summary>
        /// Gets, sets an element of the array.
        /// </summary>
        public PersonName this[int index]
        {
            get
            {
                if (index >= Count || index < 0)
                {
                    string errString = String.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}", Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), errString);
                }
                return (PersonName)m_Items[index];
            }

            set
            {
                if (index >= Count || index < 0)
                {
                    string errString = String.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}", Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), errString);
                }
                // Only replaces an existing slot; use Add or Count to change the size.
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
                return this.m_Items.Count;
            }

            set
            {
                // Discards every current name, even when value equals the current count.
                this.CreateDataItems( value );
            }
        }
		#endregion
	}
}

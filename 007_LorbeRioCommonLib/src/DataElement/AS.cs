using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Logger;
using System;
using System.Collections;
using System.Text;
using System.Xml;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// Age String
	///   <para>
	/// A string of characters with one of the following formats -- nnnD, nnnW, nnnM, nnnY; 
	/// where nnn shall contain the number of days for D, weeks for W, months for M, or years 
	/// for Y. Example: “018M” would represent an age of 18 months. 
	///  This format will be allowed in keyfiles (reference DICOM structure).
	///  Transfer Syntax - Default, Explicit VR
	///  </para>
	/// </summary>
	public sealed class AS : DataElementBase
    {
        #region Private Data Members

        /// <summary>
		/// Year Type Format Length = 4
		/// </summary>
		private const int c_AgeStringLength = 4;
		/// <summary>
		/// The m_ items
		/// </summary>
		private ArrayList m_Items = new ArrayList();
        #endregion Private Data Members

        #region Public Fields

        /// <summary>
        /// Maxes the length.
        /// </summary>
        /// <value>The maximum length.</value>
        public uint MaxLength
		{
			get 
			{
				// Each age string value is exactly four characters, three digits and one unit
				// letter, as in "018M".
				return c_AgeStringLength;
			}
		}

		/// <summary>
		/// Strings at the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>System.String.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">index</exception>
		public string this[int index] 
		{
			get 
			{
				// Valid indexes are 0 to Count - 1. The message reports Count as the upper bound.
				if(index >= Count || index < 0)
				{
					string msg =
						string.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}",
						Tag.Tag.ToString("X08"), Count.ToString());
					throw new ArgumentOutOfRangeException("index", index.ToString(), msg);
				}

				return (string)m_Items[index];
			}
		
			set 
			{
				if(index >= Count || index < 0)
				{
					string message =
						string.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}",
						Tag.Tag.ToString("X08"), Count.ToString());
					throw new ArgumentOutOfRangeException("index", index.ToString(), message);
				}

				// The setter normalizes before storing: it upper-cases, trims and left-pads with
				// zeros. For example, " 18m" becomes "018M".
				value = value.ToUpper();
				value = value.Trim();
				// Short input is padded with leading zeros. "5Y" becomes "005Y", and an empty
				// string becomes "0000".
				while(value.Length < 4)
				{
					value = "0" + value;
				}
				// Anything longer than four characters after trimming is rejected, and the stored
				// value is left unchanged.
				if(value.Length != 4)
				{
					string msg = string.Format("Invalid AS value '{0}' for DICOM element 0x{1}",
						value, Tag.Tag.ToString("X08"));
					throw new FormatException(msg);
				}
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Gets or sets the count.
		/// </summary>
		/// <value>The count.</value>
		public override int Count
		{
			get
			{
				return m_Items.Count;
			}
			set
			{
				// Setting Count discards every existing value and replaces them with empty
				// strings. It does not resize.
				CreateDataItems(value);
			}
		}

		#endregion Public Fields

		#region Constructors



		/// <summary>
		/// Initializes a new instance of the <see cref="AS"/> class.
		/// </summary>
		/// <param name="tag">The tag.</param>
		public AS(DicomTag tag)
			: base(tag, VR.AS)
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AS" /> class.
		/// </summary>
		/// <param name="tag">The tag.</param>
		/// <param name="val">The value.</param>
		public AS(DicomTag tag, string val)
			: base(tag, VR.AS)
		{
			// Count must be set first so that index 0 exists before the indexer assigns it.
			Count = 1;
			this[0] = val;
		}

		#endregion

		#region Interface/Abstract overrides

        /// <summary>
        /// Calculates Data Length based given a IDicomStreamWriter .
        /// </summary>
        /// <param name="dicomWriter">The dicom writer.</param>
        /// <returns>System.Int64.</returns>
        public override long DataLength(IDicomStreamWriter dicomWriter)
		{
			// The length is the sum of the value lengths plus one backslash between values,
			// rounded up to even. For example, "018M" and "002Y" give 4 + 1 + 4 = 9, which rounds
			// up to 10.
			long result = 0;
			long cnt = this.Count;
			for(int i=0; i<cnt; i++)
			{
				if(i>0) result++;				// '\' char

				string s = (string)m_Items[i];
				result += s.Length;
			}
			// DICOM value lengths are even, so odd lengths count one pad byte. This must match the
			// space that WriteData appends.
			if((result & 1) != 0) result++;
			return result;
		}

        /// <summary>
        /// This function dynamically alters the number of SpecificCharacterSet strings in the element to that
        /// specified in 'newCountValue'.
        /// </summary>
        /// <param name="newCountvalue">The new countvalue.</param>
        protected internal override void CreateDataItems(int newCountvalue)
		{
			// A zero or negative count leaves the element with no values.
			m_Items.Clear();
			for(;newCountvalue-- > 0;)
			{
				m_Items.Add("");
			}
		}

        /// <summary>
        /// Compares the specified compare.
        /// </summary>
        /// <param name="cmp">The compare.</param>
        /// <param name="errors">The errors.</param>
        /// <returns>System.Boolean.</returns>
        public override bool CompareTo(DataElementBase cmp, CompareError errors)
		{
			bool worked = true;

			// The base comparison runs first. The cast below assumes cmp is an AS.
			if(!base.CompareTo(cmp, errors)) return false;

			AS cmpData = (AS)cmp;

			// Compare counts
			if(cmpData.Count != this.Count)
			{
				// With no error callback, the method stops at the first difference and builds no
				// message.
				if(errors == null) return false;
				String msg = 
					string.Format("AS Tag {0} Item length #1 '{1}' != #2 '{2}'", 
					this.Tag.Tag.ToString("X08"), m_Items.Count.ToString(), cmpData.m_Items.Count.ToString());
				errors(msg);
				return false;
			}

			// Compare items
			if(this.Count > 0)
			{
				for(int i=0; i<m_Items.Count; i++)
				{
					string s1 = (string)m_Items[i];
					// Values are trimmed before comparing, so trailing pad spaces do not count as
					// differences.
					s1 = s1.Trim();
					string s2 = (string)cmpData.m_Items[i];
					s2 = s2.Trim();
					if(s1.CompareTo(s2) != 0)
					{
						if(errors == null) return false;

						string msg = string.Format("AS Tag {0} Item #{1} comparison failed. '{2}' != '{3}'",
							Tag.Tag.ToString("X08"), i.ToString(), m_Items[i], cmpData.m_Items[i]);
						// If the callback returns false, the comparison stops. If it returns true,
						// comparison continues and further differences are reported.
						if(!errors(msg)) return false;
						worked = false;
					}
				}
			}
			return worked;
		}

        /// <summary>
        /// Removes all items from this element.
        /// </summary>
        public override void Empty()
		{
			m_Items.Clear();
		}

        /// <summary>
        /// Copies the contents of this data element to a new element.
        /// </summary>
        /// <param name="toBase">To base.</param>
        public override void CopyDataTo(DataElementBase toBase)
		{
			AS dataTo = (AS)toBase;

			dataTo.m_Items.Clear();
			for(int i=0; i<m_Items.Count; i++)
			{
				// Each value is copied into the destination, which is cleared first.
				dataTo.m_Items.Add(string.Copy((string)m_Items[i]));
			}
		}

        /// <summary>
        /// Gets the truncated string.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns>System.String.</returns>
        public string GetTruncatedString(int i)
		{
			string as1 = this[i];
			// The setter never stores more than four characters, but ReadData can. This method
			// cuts such values to four characters and logs a warning.
			if (as1.Length > 4)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
				{
					string msg = "";
					msg += string.Format("Dicom ({0}:{1}) element truncated. ", Tag.Group.ToString("X"), Tag.Element.ToString("X"));
					LogMsg.Warn(LogInfo.Subsystem, msg);
				}
				as1 = as1.Substring(0,4);
			}
			return as1;
		}

		#endregion Interface/Abstract overrides

		#region IDcmData Members

        /// <summary>
        /// Copies to the specified destination.
        /// </summary>
        /// <param name="to">To.</param>
        /// <returns>LorbeRio.Common.Lib.DataElement.AS.</returns>
        public AS CopyTo(AS to)
		{
			base.CopyTo(to);
			CopyDataTo(to);
			return to;
		}

        /// <summary>
        /// Copy this data element and returns the copy.
        /// </summary>
        /// <returns>The copy.</returns>
        public override DataElementBase Copy()
		{
			return this.CopyTo(new AS(Tag));
		}

        /// <summary>
        /// Read the element from the data stream.
        /// </summary>
        /// <param name="dicomReader">The dicom reader.</param>
        /// <param name="valueLength">Length of the value.</param>
        public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
		{
			// The value length is recorded before reading, since it sets how many bytes are
			// consumed.
			m_ValueLength = valueLength;

			long currPos = dicomReader.Checkpoint();
			string val = dicomReader.GetString((uint)m_ValueLength);

			if(LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
			{
				LogMsg.Dump(LogInfo.Subsystem, "AS.ReadData. '{0}'", val);
			}

			ArrayList data = DicomStringSplit(val);
			// Setting Count allocates one empty slot per split value, which the loop then fills.
			Count = data.Count;

			for(int i=0; i < data.Count; i++)
			{
				string s1 = (string) data[i];

				s1 = s1.ToUpper();
				s1 = s1.Trim();
				while(s1.Length < 4)
				{
					s1 = "0" + s1;
				}
				// Unlike the setter, reading keeps overlong values and only warns, so stream data
				// is preserved as received.
				if(s1.Length != 4 && LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
				{
					LogMsg.Warn(LogInfo.Subsystem, "AS.ReadData. Invalid AS value '{0}' read. Error ignored.", s1);
				}
				m_Items[i] = s1;
			}

			dicomReader.BytesSinceCheckpoint(currPos);
		}

        /// <summary>
        /// Write the data for this element to the data stream.
        /// </summary>
        /// <param name="dicomWriter">The dicom writer.</param>
        public override void WriteData(IDicomStreamWriter dicomWriter)
		{
			long currPos = dicomWriter.Checkpoint();

			int cnt = Count;
			for(int i=0; i < cnt; i++)
			{
				// Multiple values are separated by a backslash, which DataLength counts as one
				// byte each.
				if(i > 0) dicomWriter.PutChar('\\');
				string s1 = (string)m_Items[i];
				dicomWriter.PutString(s1);
			}
			// Odd-length output gets a trailing space, keeping the written length even and equal
			// to DataLength.
			long chars = dicomWriter.BytesSinceCheckpoint(currPos);
			if((chars & 1) != 0)
				dicomWriter.PutByte((byte)' ');
		}

        /// <summary>
        /// Read the element data from an xml data stream.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="count">The count.</param>
        /// <exception cref="System.FormatException">Bad XmlElement. values node not found</exception>
        public override void ReadDataXml(XmlNode e, int count)
		{
			ReadDataHeaderXml(e, count);
			// Count sets the number of slots. A child beyond that count makes the indexer throw,
			// and slots without a child stay empty strings.
			Count = count;

			int i = 0;

			if(e.ChildNodes == null)
			{
				return;
			}
			foreach(XmlElement x in e.ChildNodes)
			{
				string val = Common.Lib.Misc.XmlSupport.AttributeStringValue(x, "value", null);
				if(val == null)
				{
					throw new FormatException("Bad XmlElement. values node not found");
				}
				// Each value goes through the indexer, so XML values are normalized and
				// length-checked like direct assignments.
				this[i++] = val;
			}
		}

        /// <summary>
        /// Write the element to an xml data stream.
        /// </summary>
        /// <param name="doc">The dom document.</param>
        /// <param name="parent">The parent.</param>
        public override void WriteXml(XmlDocument doc, XmlElement parent)
		{
			int cnt = this.Count;
			XmlElement top = WriteXmlHeader(doc, parent);

			for(int i=0; i < cnt; i++)
			{
				string val = (string)m_Items[i];

				XmlElement items = doc.CreateElement("item");
				XmlAttribute valAttr = doc.CreateAttribute("value");
				valAttr.Value = val;
				items.SetAttributeNode(valAttr);
				top.AppendChild(items);
			}
		}

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
		{
			try
			{
				StringBuilder result = new StringBuilder();
				int cnt = this.Count;
				for(int i=0; i < cnt; i++)
				{			
					string s1 = this[i];
					// For display, values are joined with "/", not the backslash used on the
					// stream.
					if(i != 0) result.Append("/");
					result.Append(s1);
				}
				return result.ToString();
			}
			catch(Exception e)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
			}
			return "*** Error ***";
		}

        /// <summary>
        /// Dumps the specified margin.
        /// </summary>
        /// <param name="margin">The margin.</param>
        /// <returns>System.String.</returns>
        public override string Dump(string margin)
		{
			try
			{
				StringBuilder result = new StringBuilder();
				result.Append(base.Dump(margin));
				int cnt = this.Count;
				for(int i=0; i<cnt; i++)
				{
					result.Append(margin + "  \"");
					result.Append(this[i]);
					result.Append("\"\r\n");
				}
				return result.ToString();
			}
			catch(Exception e)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
			}

			return "*** Dump Error ***";
		}
		#endregion

		#region IEnumerable
		// AS.Enumerator
        /// <summary>
        /// Class Enumerator.
        /// </summary>
        public class Enumerator
		{
			private int nIndex;
			private AS m_DataElem;

            /// <summary>
            /// Initializes a new instance of the <see cref="Enumerator"/> class.
            /// </summary>
            /// <param name="dataElem">The data elem.</param>
            public Enumerator(AS dataElem)
            {
				m_DataElem = dataElem;
				// The enumerator starts before the first item, so MoveNext must be called before
				// Current.
				nIndex = -1;
            }

			/// <summary>
			/// Moves the next.
			/// </summary>
			/// <returns>System.Boolean.</returns>
			public bool MoveNext()
            {
                nIndex++;
                // It reads the element's live list, so changing Count while enumerating changes
                // what is returned.
                return (nIndex < m_DataElem.m_Items.Count);
            }

			/// <summary>
			/// Currents this instance.
			/// </summary>
			public string Current
            {
                get
                {
                    return (string) (m_DataElem.m_Items[nIndex]);
                }
            }
		}

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>Enumerator.</returns>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
		#endregion
	}
}

/*
 * Holds a DICOM FD element as an array of doubles whose length is the value count, and moves those
 * values between the DICOM stream, XML, text and other element types. Setting Count replaces the
 * array with zeros through CreateDataItems, so the readers set Count first and then fill values by
 * index. ReadData and WriteData exchange eight bytes per value with the stream, and DataLength
 * reports the same eight bytes per value. Copies clone the array, so a copy never shares storage
 * with its source.
 */
using System;
using System.Text;
using System.Xml;
using LorbeRio.Config.Lib;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// DICOM Data element of type 'FD'
	/// </summary>
	public sealed class FD : DataElementBase
	{
		// Data

		/// <summary>
		/// Values
		/// </summary>
		private double[]  m_Items =  new double[0];
		


		// Code

		/// <summary>
		/// Constructor
		/// </summary>
		public FD(DicomTag tag) : base(tag, VR.FD)
		{   
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public FD(DicomTag tag, double val) : base(tag, VR.FD)
		{  
			this.Count = 1;
			this[0] = val;
		}

		/// <summary>
		/// Indexer
		/// </summary>
		public double this[int index]
		{
			// Both accessors reject an index outside 0 to Count-1 with an
			// ArgumentOutOfRangeException that names the tag in eight hex digits.
			get
			{
				if(index >= this.Count || index < 0)
				{
					string err_msg = string.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}", this.Tag.Tag.ToString("X08"), this.Count.ToString());
					throw new ArgumentOutOfRangeException("index", index.ToString(), err_msg);
				}
				return m_Items[index];
			}
			set
			{
				if(index >= this.Count || index < 0)
				{
					string err_msg = string.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}", this.Tag.Tag.ToString("X08"), this.Count.ToString());
					throw new ArgumentOutOfRangeException("index", index.ToString(), err_msg);
				}
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Number of values
		/// </summary>
		public override int Count
		{
			get { return m_Items.Length; }
			// Any assignment, even of the current count, builds a new zeroed array and drops the
			// old values.
			set { CreateDataItems(value); }
		}

		/// <summary>
		/// Get Data length
		/// </summary>
		public override long DataLength(IDicomStreamWriter dicomWriter)
		{
			long dataLength = 0;
			// Every value takes eight bytes, so three values give 24.
			dataLength += m_Items.Length * 8;

			return dataLength;
		}

		/// <summary>
		/// Create Data Items
		/// </summary>
		protected internal override void CreateDataItems(int newCountvalue)
		{
			// A negative count is ignored and leaves the current values in place rather than
			// throwing.
			if(newCountvalue < 0)
			{
				return;
			}

			m_Items =  new double[newCountvalue];
		}

		/// <summary>
		/// CompareTo - Compare the contents of one of this type of DataElement to another
		/// </summary>
		public override bool CompareTo(DataElementBase cmp, CompareError errors)
		{
			// The cast to FD below runs only when the base comparison passes; a cmp of another
			// type reaching it would throw InvalidCastException.
			if(!base.CompareTo(cmp, errors))
			{
				return false;
			}

			FD rhs = (FD)cmp;

			bool identical = true;
			if(rhs.Count != this.Count)
			{
				// Without an errors callback the first difference ends the comparison; with one, a
				// count mismatch is reported and still ends it, since the items cannot be paired.
				if(errors == null)
				{
					return false;
				}
				string err_msg = string.Format("FD Tag {0} Item length #1 '{1}' != #2 '{2}'", this.Tag.Tag.ToString("X08"), this.m_Items.Length.ToString(), rhs.m_Items.Length.ToString());
				errors(err_msg);
				return false;
			}
			if(this.Count > 0)
			{
				for(int ii=0; ii < m_Items.Length; ii++)
				{
					if(m_Items[ii] != rhs.m_Items[ii])
					{
						if(errors == null)
						{
							return false;
						}
						string err_msg = string.Format("FD Tag {0} Item #{1} comparison failed. '{2}' != '{3}'", this.Tag.Tag.ToString("X08"), ii.ToString(), m_Items[ii].ToString(), rhs.m_Items[ii].ToString());
						// The callback's return value decides whether to go on: false stops at
						// this item, true continues so every differing item is reported, and the
						// result is still false.
						if(!errors(err_msg))
						{
							return false;
						}
						identical = false;
					}
				}
			}
			return identical;
		}

		/// <summary>
		/// Empty - Remove all values
		/// </summary>
		public override void Empty()
		{
			m_Items = new double[0];
		}

		/// <summary>
		/// CopyTo - Create a copy of the current DataElement
		/// </summary>
		public FD CopyTo(FD to)
		{
			base.CopyTo(to);
			CopyDataTo(to);
			return to;
		}

		/// <summary>
		/// CopyDataTo - Copy the values only
		/// </summary>
		public override void CopyDataTo(DataElementBase toBase)
		{
			FD to = (FD)toBase;
			// Clone gives the target its own array, so later edits to either element do not show
			// in the other.
			to.m_Items = (double[])m_Items.Clone();
		}

		/// <summary>
		/// Copy - Create a copy of the current DataElement
		/// </summary>
		public override DataElementBase Copy()
		{
			return this.CopyTo(new FD(this.Tag));
		}

		/// <summary>
		/// Read values from stream
		/// </summary>
		public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
		{
			m_ValueLength = valueLength;
			long l_Checkpoint = dicomReader.Checkpoint();

			// A length that is not a whole number of eight-byte doubles is rejected before any
			// value is read; 20 fails, while 24 gives three values.
			if(m_ValueLength % 8 != 0)
			{
				throw DicomException.FailInvalidAttributeValue(this.Tag, "Invalid Length Multipicity");
			}

			int n = (int)(m_ValueLength / 8);
			// The array must be sized first, because the loop writes into m_Items directly.
			this.Count = n;
			for(int ii=0; ii < n; ii++)
			{
				m_Items[ii] = dicomReader.GetDouble();
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
				{
					LogMsg.Dump(LogInfo.Subsystem, "FD.ReadData. '{0}'", m_Items[ii].ToString());
				}
			}
			dicomReader.BytesSinceCheckpoint(l_Checkpoint);
		}

		/// <summary>
		/// Write values to stream
		/// </summary>
		public override void WriteData(IDicomStreamWriter dicomWriter)
		{
			int n = this.Count;
			for(int ii=0; ii < n; ii++)
			{
				dicomWriter.PutDouble(m_Items[ii]);
			}
		}

		/// <summary>
		/// Read values from Xml
		/// </summary>
		public override void ReadDataXml(XmlNode e, int count)
		{
			ReadDataHeaderXml(e, count);
			// The declared count sizes the array and each child fills the next slot, so more
			// children than count throw from the indexer, and fewer leave trailing zeros.
			this.Count = count;
			int index = 0;
			if(e.ChildNodes == null)
			{
				return;
			}

			// Every child node is cast to XmlElement, so a non-element child such as a comment or
			// text node throws InvalidCastException.
			foreach(XmlElement item in e.ChildNodes)
			{
				string val = XmlSupport.AttributeStringValue(item, "value", null);
				if(val == null)
				{
					throw new FormatException("Bad XmlElement. values not found");
				}
				this[index++] = Convert.ToDouble(val);
			}
		}

		/// <summary>
		/// Write values to Xml
		/// </summary>
		public override void WriteXml(XmlDocument doc, XmlElement parent)
		{
			int n = this.Count;
			XmlElement elem = WriteXmlHeader(doc, parent);
			for(int ii=0; ii < n; ii++)
			{
				XmlElement item = doc.CreateElement("item");
				XmlAttribute attr = doc.CreateAttribute("value");
				attr.Value = m_Items[ii].ToString();
				item.SetAttributeNode(attr);
				elem.AppendChild(item);
			}
		}

		/// <summary>
		/// ToString
		/// </summary>
		public override string ToString()
		{
			try
			{
				StringBuilder s = new StringBuilder();
				int n = this.Count;
				for(int ii=0; ii < n; ii++)
				{
					double val = this[ii];
					if(ii != 0)
					{
						s.Append(" ");
					}
					// The "F" format gives fixed-point output with the culture's default decimals,
					// so 1.2345 prints as 1.23 where that default is two.
					s.Append(val.ToString("F"));
				}
				return s.ToString();
			}
			catch(Exception ex)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Error ***";
			}
		}

		/// <summary>
		/// Dump values to string
		/// </summary>
		public override string Dump(string margin)
		{
			try
			{
				StringBuilder s = new StringBuilder();
				s.Append(base.Dump(margin));
				int n = this.Count;
				// Only the first ten values are listed; the inner loop takes up to four per pass,
				// but each value still gets its own line. With 13 values, ten lines are written,
				// then a note that three were skipped.
				if(n > 10)
				{
					n = 10;
				}
				int index = 0;

				while(index < n)
				{
					for(int jj=0; index < n && jj < 4; jj++)
					{
						s.Append(margin + c_Indent);
						double val = this[index++];
						s.Append(val.ToString());
						s.Append("\r\n");
					}
				}
				int skipped = this.Count - n;
				if(skipped > 0)
				{
					s.Append(margin + c_Indent);
					s.Append("Skipped remaining ");
					s.Append(skipped.ToString());
					s.Append("strings ...\r\n");
				}
				return s.ToString();
			}
			catch(Exception ex)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// ConvertTo - Convert to another DataElement type
		/// </summary>
		public override DataElementBase ConvertTo(Type dataElementType)
		{
			// Narrowing casts each value to float, which rounds, and gives infinity for magnitudes
			// beyond float range.
			if(dataElementType == typeof(FL))
			{
				FL fl = new FL(this.Tag);
				fl.Count = this.Count;
				for(int ii=0; ii < this.Count; ii++)
				{
					fl[ii] = (float)this[ii];
				}
				return fl;
			}
			if(dataElementType == typeof(FD))
			{
				// This returns the same instance, not a copy; any target type other than FL or FD
				// gives null.
				return this;
			}
			return null;
		}

		/// <summary>
		/// GetEnumerator
		/// </summary>
		public FD.Enumerator GetEnumerator()
		{
			return new FD.Enumerator(this);
		}

		/// <summary>
		/// Enumerator
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// Starts at -1, so the first MoveNext lands on index 0.
			/// </summary>
			private int nIndex;
			private FD  m_DataElem;

			public Enumerator(FD dataElem)
			{
				m_DataElem = dataElem;
				nIndex = -1;
			}

			/// <summary>
			/// MoveNext and Current let foreach work on FD by pattern; they read m_Items live, so
			/// setting Count during a loop switches to the new array.
			/// </summary>
			public bool MoveNext()
			{
				nIndex++;
				return nIndex < m_DataElem.m_Items.Length;
			}

			public double Current
			{
				// Current is valid only after MoveNext returned true; otherwise the array access
				// throws IndexOutOfRangeException.
				get { return m_DataElem.m_Items[nIndex]; }
			}
		}

	}
}

using System;
using System.Xml;
using System.Text;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// SL data element.
	/// </summary>
	public sealed class SL : DataElementBase
	{
		private int[] m_Items = new int[0];

		/// <summary>
		/// Indexer
		/// </summary>
		public int this[int index]
		{
			set
			{
				// Writes are bounds-checked against Count, so Count must be set before values are
				// stored.
				if( (index >= this.Count)
					|| ( index < 0 ) )
				{
					string msg = String.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}"
						, this.Tag.Tag.ToString("X08")
						, this.Count.ToString()
						);
					throw new ArgumentOutOfRangeException("index", index.ToString(), msg);
				}
				this.m_Items[index] = value;
			}
			get
			{
				if( (index >= this.Count)
					|| ( index < 0 ) )
				{
					string msg = String.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}"
						, this.Tag.Tag.ToString("X08")
						, this.Count.ToString()
						);
					throw new ArgumentOutOfRangeException("index", index.ToString(), msg);
				}
				return this.m_Items[index];
			}
		}

		/// <summary>
		/// Gets or sets the count.
		/// </summary>
		/// <value>The count.</value>
		public override int Count
		{
			set 
			{
				// Setting Count discards all existing values and allocates zeroed storage.
				CreateDataItems(value);
			}
			get
			{
				return this.m_Items.Length;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SL"/> class.
		/// </summary>
		/// <param name="tag">The tag.</param>
		public SL(DicomTag tag) : base(tag, VR.SL)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SL"/> class.
		/// </summary>
		/// <param name="tag">The tag.</param>
		/// <param name="val">The val.</param>
		public SL(DicomTag tag, int val) : base(tag, VR.SL)
		{
			this.Count = 1;
			this[0] = val;
		}

		/// <summary>
		/// Data Length
		/// </summary>
		public override long DataLength(IDicomStreamWriter dicomWriter)
		{
			long dataLen = 0;
			//---
			dataLen += this.m_Items.Length * 4;
			//---
			return dataLen;

		}

		/// <summary>
		/// Creates new data list of given size
		/// </summary>
		protected internal override void CreateDataItems(int newCountvalue)
		{
			// A negative count is ignored and the current values are kept.
			if (newCountvalue < 0) return;
			this.m_Items = new int[newCountvalue];
		}

		/// <summary>
		/// Compares two DataElementBase objects. Errors returned via a callback.
		/// </summary>
		/// <param name="cmp">Object to compare with.</param>
		/// <param name="errors">Delegate called to report error messages.</param>
		/// <returns><c>true</c> if object is the same; otherwise, <c>false</c>.</returns>
		public override bool CompareTo(DataElementBase cmp, CompareError errors)
		{
			//----
			if (!base.CompareTo(cmp, errors))
				return false;

			//---
			bool retVal = true;
			//----
			SL cmp1 = (SL)cmp;
			
			//----
			if (cmp1.Count != this.Count)
			{
				// With no error callback the first mismatch ends the comparison at once.
				if (errors == null)
					return false;
				
				string err = String.Format("SL Tag {0} Item length #1 '{1}' != #2 '{2}'",
					this.Tag.Tag.ToString("X08"),
					this.m_Items.Length.ToString(),
					cmp1.m_Items.Length.ToString()
					);
				errors(err);
				return false;
			}
			
			//---

			if (Count > 0)
			{
				for (int i = 0; i < this.m_Items.Length; i++)
				{
					if (this.m_Items[i] != cmp1.m_Items[i])
					{
						if (errors == null)
							return false;
						
						string err = String.Format("SL Tag {0} Item #{1} comparison failed. '{2}' != '{3}'", 
							this.Tag.Tag.ToString("X08"), 
							i.ToString(), 
							this.m_Items[i].ToString(),
							cmp1.m_Items[i].ToString()
							);
						// The callback's return value decides whether comparison goes on after a
						// mismatch; false stops it immediately.
						if (!errors(err))
							return false;
						retVal = false;
					}
				}
			}
			//---
			return retVal;
		}
		

		/// <summary>
		/// Empties this DataElement of data.
		/// </summary>
		public override void Empty()
		{
			this.m_Items = new int[0];
		}

		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="to">To.</param>
		/// <returns>SL.</returns>
		public SL CopyTo(SL to)
		{
			base.CopyTo(to);
			CopyDataTo(to);
			return to;
		}

		/// <summary>
		/// Copies the data to.
		/// </summary>
		/// <param name="toBase">To base.</param>
		public override void CopyDataTo (DataElementBase toBase)
		{
			SL to = (SL)toBase;
			
			//--
			to.m_Items = (int[])this.m_Items.Clone();
		}
		
		/// <summary>
		/// Copies this.
		/// </summary>
		/// <returns>DataElementBase.</returns>
		public override DataElementBase Copy()
		{
			return CopyTo(new SL(this.Tag));
		}

		/// <summary>
		/// Read the data from the stream.
		/// </summary>
		/// <param name="dicomReader">The dicom reader.</param>
		/// <param name="valueLength">The ValueLength.</param>
		/// <exception cref="DicomException">Invalid Length Multipicity</exception>
		public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
		{
			m_ValueLength = valueLength;

			long checkpoint = dicomReader.Checkpoint();

			// The value length must be a whole number of four-byte integers; 10 bytes is rejected.
			if((this.m_ValueLength % 4) != 0)
				throw DicomException.FailInvalidAttributeValue(Tag, "Invalid Length Multipicity");

			// This check keeps a corrupt length from allocating or reading past the end of the
			// stream.
			if (this.m_ValueLength > dicomReader.RemainingByteLength)
				throw DicomException.FailInvalidAttributeValue(Tag, "Value length exceeds remaining stream data");

			int valueCount = (int)(this.m_ValueLength / 4);
			// Setting Count allocates the array that the loop below fills in place.
			this.Count = valueCount;
			
			for (int i = 0; i < valueCount; i++)
			{
				m_Items[i] = dicomReader.GetInt32();
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Dump))
					Logger.LogMsg.Dump(LogInfo.Subsystem, "SL.ReadData. '{0}'", m_Items[i].ToString("X08"));
			}
			dicomReader.BytesSinceCheckpoint(checkpoint);
		}

		/// <summary>
		/// Writes the specified dicom writer.
		/// </summary>
		/// <param name="dicomWriter">The dicom writer.</param>
		public override void WriteData(IDicomStreamWriter dicomWriter)
		{
			dicomWriter.Checkpoint();
			int numItems = this.Count;
			for (int i = 0; i < numItems; i++) 
			{
				dicomWriter.PutInt32(this.m_Items[i]);
			}
		}

		/// <summary>
		/// For reading xml streams. ReadDataXml only reads the division items - not the header entries
		/// </summary>
		/// <param name="e">XmlElement of the division item. The next element past the division item.</param>
		/// <param name="count">number of Items</param>
		public override void ReadDataXml(XmlNode e, int count)
		{
			ReadDataHeaderXml(e, count);
			this.Count = count;
			if (e.ChildNodes == null)
				return;
			// Exactly count child nodes are expected; a missing "value" attribute throws a
			// FormatException.
			for (int childIndex = 0; childIndex < count; childIndex++)
			{
				XmlNode item = e.ChildNodes[childIndex];
				string sVal = XmlSupport.AttributeStringValue(item, "value", null);
				if (sVal == null)
					throw new System.FormatException("Bad XmlElement. values not found");
				m_Items[childIndex] = Convert.ToInt32(sVal, 10);
			}
		}

		/// <summary>
		/// Write out object to xml file.
		/// </summary>
		/// <param name="doc">XML Document tree</param>
		/// <param name="parent">Parent node this DataElementBase object should add itself to</param>
		/// <returns>void</returns>
		public override void WriteXml(XmlDocument doc, XmlElement parent)
		{
			int arrayVals = this.Count;

			XmlElement element = WriteXmlHeader(doc, parent);
			//---
			for (int i = 0; i < arrayVals; i++)
			{
				XmlElement childEl = doc.CreateElement("words");
				XmlAttribute attr = doc.CreateAttribute("value");
				attr.Value = this[i].ToString();
				childEl.SetAttributeNode(attr);
			
				element.AppendChild(childEl);
			}
		}

		/// <summary>
		/// Converts data to a string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			try
			{
				StringBuilder   sb = new StringBuilder();
				int dataCount = this.Count;
				//--
				for (int i = 0; i < dataCount; i++)
				{
					int val = this[i];
					if (i != 0)
						sb.Append(" ");
					sb.Append(val.ToString("D"));
				}
				return sb.ToString();
			}
			catch(Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
				{
					Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Error ***";
			}

		}

		/// <summary>
		/// Returns a <see cref="string"/> that represents this instance.
		/// </summary>
		/// <param name="margin"></param>
		/// <returns>A <see cref="string"/> that represents this instance.</returns>
		public override string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(base.Dump(margin));
				int dataCount = this.Count;
				// The dump shows at most 32 values, eight per line, each line prefixed with the
				// hex index of its first value.
				if (dataCount > 32)
					dataCount = 32;

				int i = 0;
				while(i < dataCount)
				{
					int k = 0;
					sb.Append(margin + DataElementBase.c_Indent);
					sb.Append(i.ToString("x02"));
					sb.Append(". ");
					while( (i < dataCount)
						&& (k < 8) )
					{
						int val = this[i++];
						sb.Append(val.ToString("x08"));
						sb.Append(" ");
						k++;
					}
					sb.Append("\r\n");
				}

				int skipped = this.Count - dataCount;
				if (skipped > 0)
				{
					sb.Append("\r\n    " + margin);
					sb.Append("Skipped remaining ");
					sb.Append(skipped.ToString());
					sb.Append("strings ...");
				}

				return sb.ToString();
			}
			catch(Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
				{
					Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Converts to another type of data element.
		/// </summary>
		/// <param name="dataElementType">Destination type of data element</param>
		/// <returns>a new data element of the specified type or null if the conversion could not be made</returns>
		public override DataElementBase ConvertTo(Type dataElementType)
		{
			if (dataElementType == typeof(UL))
			{
				UL retVal = new UL(Tag);
				retVal.Count = Count;
				for (int i = 0; i < Count; i++)
				{
					// The cast reinterprets the bits, so -1 becomes 4294967295 in the UL.
					retVal[i] = (uint)this[i];
				}
				return retVal;
			}
			else if (dataElementType == typeof(SL))
			{
				// Converting to SL returns this instance rather than a copy.
				return this;
			}
			else return null;
		}
		/// <summary>
		/// Retreive the Enumerator for this list. Allows the caller to use built in C# iterators:
		/// foreach (int val in slElement)
		/// </summary>
		/// <returns>SL.Enumerator</returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// Enumerator class for SL
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private SL m_DataElem;
			/// <summary>
			/// Initializes a new instance of the <see cref="Enumerator"/> class.
			/// </summary>
			/// <param name="dataElem">The data elem.</param>
			public Enumerator(SL dataElem)
			{
				m_DataElem = dataElem;
				nIndex = -1;
			}

			/// <summary>
			/// Supports a simple iteration over a nongeneric collection.
			/// </summary>
			/// <returns></returns>
			public bool MoveNext()
			{
				nIndex++;
				// The enumerator reads the live array, so changing Count during enumeration
				// changes what it yields.
				return (nIndex < m_DataElem.m_Items.Length);
			}

			/// <summary>
			/// Gets the current.
			/// </summary>
			/// <value></value>
			/// <returns>The current.</returns>
			public int Current
			{
				get
				{
					return m_DataElem.m_Items[nIndex];
				}
			}
		}
	}

}

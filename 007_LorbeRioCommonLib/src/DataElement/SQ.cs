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
	/// Represents and manipulates SQ Data Elements
	/// </summary>
	public sealed class SQ : DataElementBase
	{
		#region Fields
        /// <summary>
        /// Length value marking undefined length. Items and the whole sequence are then closed by
        /// delimitation items instead.
        /// </summary>
        public const uint c_UndefinedLength = 0xFFFFFFFF;

        /// <summary>
        /// 2-byte group + 2-byte element + 4-byte length = 8.
        /// </summary>
        public const int c_ItemHdrLength = 8;			// Xgg, Xee and 4 bytes length

        /// <summary>
        /// Tags are packed as group &lt;&lt; 16 | element. For example, 0xFFFEE000 is group 0xFFFE,
        /// element 0xE000.
        /// </summary>
        public const UInt32 c_DataElementTag = 0xFFFEE000;
        public const ushort c_DataElementTagGroup = 0xFFFE;
        public const ushort c_DataElementTagElement = 0xE000;
        public const UInt32 c_ItemDelimitationTag = 0xFFFEE00D;
        public const ushort c_ItemDelimitationTagGroup = 0xFFFE;
        public const ushort c_ItemDelimitationTagElement = 0xE00D;
        public const UInt32 c_SequenceDelimitationTag = 0xFFFEE0DD;
        public const ushort c_SequenceDelimitationTagGroup = 0xFFFE;
        public const ushort c_SequenceDelimitationTagElement = 0xE0DD;
        
        /// <summary>
        /// One Sequence per item, in order. Empty and Dispose dispose them, so this SQ owns its
        /// items.
        /// </summary>
        private System.Collections.ArrayList m_Items = new ArrayList();
		#endregion

		#region Construction

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tag">Tag for DataElement</param>
		public SQ(DicomTag tag) : base(tag, VR.SQ)
		{
		}

		/// <summary>
		/// Destructor
		/// </summary>
		/// <param name="disposing">flag: signaling when le disposer est the garbage collector</param>
		protected override void Dispose(bool disposing)
		{
			// Items are disposed before the base dispose runs.
			Empty();						// Free up memory allocated
			base.Dispose (disposing);
		}
		#endregion	// Construction

		#region Methods

		/// <summary>
		/// Determine the length of this sequence 
		/// </summary>
        /// <param name="writer"></param>
		/// <param name="index">Index of sequence to internally check</param>
		/// <returns>Length of sequence data at index</returns>
        public long ItemLength(IDicomStreamWriter writer, int index)
        {
            // Mirrors one pass of the WriteData loop: an item header with undefined length, the
            // item content, then a zero-length item delimiter. Only field sizes are summed here.
            long length = 0;
            // Tag for this item
            length += Constants.Length(SQ.c_DataElementTagGroup);
            length += Constants.Length(SQ.c_DataElementTagElement);
            // Length field for this item
            length += Constants.Length(SQ.c_UndefinedLength);
            // sequence
            Sequence seq = this[index];
            length += seq.TotalLength(writer);
            // tag for delimiter item
            length += Constants.Length(SQ.c_ItemDelimitationTagGroup);
            length += Constants.Length(SQ.c_SequenceDelimitationTagElement);
            // delimiter item length is zero
            length += Constants.Length(0);
            
            return length;
        }

		/// <summary>
		/// Determine the length that the data will occupy
		/// </summary>
		/// <param name="dicomWriter">IDicomStreamWriter - contains stream and transfer syntax info</param>
		/// <returns>Length of the data</returns>
		public override long DataLength(IDicomStreamWriter dicomWriter)
		{
			// Even an SQ with no items counts the closing sequence delimiter, because WriteData
			// always writes it.
			long length = 0;
			for (int i = 0; i < m_Items.Count; ++i)
                length += ItemLength(dicomWriter, i);
            // Length of delimiter item for this sequence
            length += Constants.Length(SQ.c_SequenceDelimitationTagGroup);
            length += Constants.Length(SQ.c_SequenceDelimitationTagElement);
            length += Constants.Length(0);
			return length;
		}

		/// <summary>
		/// Create storage for SQ data items.
		/// </summary>
        /// <param name="newCountvalue">changed items count</param>
		protected internal override void CreateDataItems(int newCountvalue)
		{
            // Cleared items are not disposed here; Empty is the path that disposes them. A zero or
            // negative count leaves no items.
            m_Items.Clear();
            while( newCountvalue-- > 0 )
                m_Items.Add(new Sequence());
        }

        /// <summary>
        /// Adds an item to the sequence
        /// </summary>
        /// <param name="s"></param>
        public void AddItem(Sequence s)
        {
            m_Items.Add(s);
        }

        /// <summary>
        /// Adds or replaces datasets in the current array with those in the passed sequence
        /// </summary>
        /// <param name="replSq"></param>
        public void Replace(SQ replSq)
        {
            // Merges item i of replSq into item i of this SQ using DupFlag.Replace. Blank items
            // are appended when replSq is longer, and items past replSq.Count are kept unchanged.
            for (int i = 0; i < replSq.Count; ++i)
            {
                Sequence itemToAdd = replSq[i];
                Sequence destItem;
                if (i >= this.Count)
                    destItem = AddItem();
                else
                    destItem = (Sequence)m_Items[i];
                destItem.Add(itemToAdd, Sequence.DupFlag.Replace);
            }
        }
        
        /// <summary>
        /// Adds an item to the sequence
        /// </summary>
        /// <returns></returns>
        public Sequence AddItem()
        {
            Sequence s = new Sequence();
            AddItem(s);
            return s;
        }

		/// <summary>
		/// Empty the sequence
		/// </summary>
		public override void Empty()
		{
            foreach (Sequence seq in m_Items)
            {
                seq.Dispose();
            }
            m_Items.Clear();
		}

        /// <summary>
        /// Public copy function that covers base class CopyTo
        /// </summary>
        /// <param name="to"></param>
        /// <returns></returns>
        public SQ CopyTo(SQ to)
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
            // Appends to the target's existing items; the target is not cleared first.
            SQ to = (SQ)toBase;
            for (int i = 0; i < m_Items.Count; ++i)
            {
                Sequence s1 = (Sequence)m_Items[i];
                Sequence s2 = s1.Copy();
                to.m_Items.Add(s2);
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

			SQ element = (SQ)cmp;

			// A count mismatch returns false without being reported to errors.
			if (element.m_Items.Count != this.m_Items.Count)
				return false;
			for (int i = 0; i < this.m_Items.Count; ++i)
			{
				Sequence seq1 = (Sequence)this.m_Items[i];
				Sequence seq2 = (Sequence)element.m_Items[i];
				if (!seq1.CompareTo(seq2, errors))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Copy the DataElement (Copy allocates new object)
		/// Internal items (new byte array, etc.) are also created
		/// </summary>
		/// <returns>new SQ with copied data</returns>
		public override DataElementBase Copy()
		{
            return CopyTo(new SQ(Tag));
		}

        /// <summary>
        /// Create, configure and read a new sequence - used by ReadData
        /// </summary>
        /// <param name="dicomReader"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public Sequence ReadItemSequence( IDicomStreamReader dicomReader, uint length )
        {
            // The item takes the reader's current transfer syntax. Undefined length reads up to
            // the item delimitation tag; otherwise exactly length bytes are read.
            Sequence s = new Sequence((CTransferSyntax)dicomReader.TransferSyntax);
            if (length == SQ.c_UndefinedLength)
            {
                s.ReadUntilTag( dicomReader, new DicomTag( SQ.c_ItemDelimitationTag ) );
            }
            else
            {
                s.ReadLength(dicomReader, length);
            }
            return s;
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

			// Defined-length reading measures progress from this point.
			long checkpoint = dicomReader.Checkpoint();

            // An undefined-length loop ends only on the sequence delimitation tag. That return
            // skips the trailing BytesSinceCheckpoint call.
            if (m_ValueLength == SQ.c_UndefinedLength)
            {
                // Undefined length. We read items until we encounter the SequenceDelimiter
                while (true)
                {
                    // Each item starts with an 8-byte header: group, element, then a 32-bit
                    // length.
                    ushort group = dicomReader.GetUInt16();
                    ushort element = dicomReader.GetUInt16();
                    uint l = dicomReader.GetUInt32();
                    DicomTag t = new DicomTag(group, element);

                    // Check if we got the SequenceDelimiter tag and leave accordingly.
                    if (t.Tag == c_SequenceDelimitationTag)
                        return;

                    // The only other option we have is an item tag so make sure that's what we got.
                    // If not throw an exception since something went wrong. We aren't equipped to deal with such a scenario
                    if (t.Tag != c_DataElementTag)
                    {
                        string err = String.Format("DataElement.SQ.ReadItemSequence Expected Item tag, but received '{0}'", t.Tag.ToString());
                        throw new FormatException(err);
                    }

                    // Get elements from the stream into this new sequence item.  Sequences can have sequences, so exercise recursion!
                    Sequence s = ReadItemSequence(dicomReader, l);
                    // Items are appended, so they accumulate on top of any items already present.
                    AddItem(s);
                }
            }
            else
            {
                // Defined length. We read the number of bytes told to us
                while (dicomReader.BytesSinceCheckpoint(checkpoint) < m_ValueLength)
                {
                    // We should be at the beginning of a tag item now.
                    ushort group = dicomReader.GetUInt16();
                    // The loop stops once at least m_ValueLength bytes are consumed. An item that
                    // runs past that total is not detected here.
                    ushort element = dicomReader.GetUInt16();
                    uint l = dicomReader.GetUInt32();
                    DicomTag t = new DicomTag(group, element);

                    // The only allowable next item is another item tag
                    // If not throw an exception since something went wrong. We aren't equipped to deal with such a scenario
                    if (t.Tag != c_DataElementTag)
                    {
                        string err = String.Format("DataElement.SQ.ReadItemSequence Expected Item tag, but received '{0}'", t.Tag.ToString());
                        throw new FormatException(err);
                    }

                    // Get elements from the stream into this new sequence item.  Sequences can have sequences, so exercise recursion!
                    Sequence s = ReadItemSequence(dicomReader, l);
                    AddItem(s);
                }
            }
            dicomReader.BytesSinceCheckpoint(checkpoint);
		}

		/// <summary>
		/// Write the SQ data element header
		/// </summary>
		/// <param name="dicomWriter">IDicomStreamWriter - contains stream and transfer syntax info</param>
		/// <returns>void</returns>
		public override void WriteHeader(IDicomStreamWriter dicomWriter)
		{
			// The computed length is stored, but the header always carries undefined length. This
			// matches the delimiters WriteData emits.
			this.m_ValueLength = DataLength(dicomWriter);
            dicomWriter.WriteHeader(VR.SQ, Tag.Group, Tag.Element, c_UndefinedLength);
		}

        /// <summary>
        /// The sq data element writes more data after the content that composes m_Items
        /// </summary>
        /// <param name="dicomWriter"></param>
        public override void WriteData(IDicomStreamWriter dicomWriter)
        {
            // Order matters for every item: item tag, undefined length, content, then a
            // zero-length item delimiter. The sequence delimiter is written after all items, even
            // when there are none.
            foreach (Sequence seq in m_Items)
            {
                dicomWriter.PutUInt16(c_DataElementTagGroup);
                dicomWriter.PutUInt16(c_DataElementTagElement);
                dicomWriter.PutUInt32(c_UndefinedLength);
                dicomWriter.WriteDicomSequence(seq);
                dicomWriter.PutUInt16(c_ItemDelimitationTagGroup);
                dicomWriter.PutUInt16(c_ItemDelimitationTagElement);
                dicomWriter.PutUInt32(0);
            }
            dicomWriter.PutUInt16(c_SequenceDelimitationTagGroup);
            dicomWriter.PutUInt16(c_SequenceDelimitationTagElement);
            dicomWriter.PutUInt32(0);
        }

        /// <summary>
		/// 
		/// </summary>
		/// <param name="e">XmlNode - contains info from XML</param>
		/// <param name="count">How many items read</param>
		/// <returns>void</returns>
        public override void ReadDataXml(XmlNode e, int count)
		{
            // Existing items are not cleared; each child element is appended as one more item.
            ReadDataHeaderXml( e, count );
            if (e.ChildNodes == null)
                return;
            foreach (XmlElement n in e.ChildNodes)
            {
                Sequence s = AddItem();
                s.ReadDataXml(n);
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

            foreach (Sequence s in m_Items)
            {
                // Each item is wrapped in its own "dataelements" element, giving ReadDataXml one
                // child element per item.
                XmlElement c = doc.CreateElement("dataelements");
                e.AppendChild(c);
                s.WriteXml(doc, c);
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
				sb.Append(base.Dump (margin));

				sb.Append("\r\n" + margin);
				sb.Append("Item Count = " + Count.ToString() + "\r\n" + margin);

				int lim = Count;
				// At most the first 5 items are dumped, with no note of how many were left out.
				if (lim > 5) lim = 5;

				for (int i = 0; i < lim; i++)
				{
					sb.Append("Item #" + i.ToString() + "\r\n" + margin);
					sb.Append(this[i].Dump(margin + c_Indent));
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

        #endregion

        #region Enumerator
        /// <summary>
        /// Enumerator used by foreach. It reads the live list. Reading Current before MoveNext uses
        /// index -1 and throws.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            SQ m_DataElem;

            public Enumerator(SQ dataElem)
            {
                m_DataElem = dataElem;
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_DataElem.m_Items.Count;
            }

            public Sequence Current
            {
                get
                {
                    return (Sequence)m_DataElem.m_Items[nIndex];
                }
            }
        }
        #endregion	// Enumerator

        #region Array and Length Support

        /// <summary>
        /// Gets, sets an element of the array.
        /// </summary>
        public Sequence this[int index]
        {
            get
            {
                if (index >= Count || index < 0)
                {
                    string errString = String.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}", Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), errString);
                }
                return (Sequence)m_Items[index];
            }

            set
            {
                if (index >= Count || index < 0)
                {
                    string errString = String.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}", Tag.Tag.ToString("X08"), Count.ToString());
                    throw new ArgumentOutOfRangeException("index", index.ToString(), errString);
                }
                // The replaced Sequence is not disposed here.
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
                // Rebuilds the list with blank items; see CreateDataItems.
                this.CreateDataItems( value );
            }
        }
		#endregion
	}
}

using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence
{

	#region Item

	public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase
	{

		#region Public Properties

		public UI ReferencedSOPClassUID
		{
			get { return m_ReferencedSOPClassUID; }
		}

		/// <summary>
		// Sets the ReferencedSOPClassUID value.
		/// </summary>
		/// <param name="value">Referenced SOP Class UID</param>
		public void Set_ReferencedSOPClassUID(string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}

		/// <summary>
		/// Gets the first (of possibly many) ReferencedSOPClassUID values.
		/// </summary>
		/// <param name="defaultValue">
		///    Value to be used if the value is absent
		/// </param>
		/// <returns>Referenced SOP Class UID</returns>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
            // An element read from input can hold several values; only the first is returned here.
            if (m_ReferencedSOPClassUID.Count == 0)
			{
				return defaultValue;
			}
            return m_ReferencedSOPClassUID[0];
		}


		/// <summary>
		/// Gets the first (of possibly many) ReferencedSOPClassUID values.
		/// </summary>
		/// <returns>Referenced SOP Class UID</returns>
		public string GetFirst_ReferencedSOPClassUID()
		{
            if (m_ReferencedSOPClassUID.Count == 0)
			{
				throw new System.ApplicationException("ReferencedSOPClassUID is empty");
			}
            return m_ReferencedSOPClassUID[0];
		}

		public UI ReferencedSOPInstanceUID
		{
			get { return m_ReferencedSOPInstanceUID; }
		}

		/// <summary>
		// Sets the ReferencedSOPInstanceUID value.
		/// </summary>
		/// <param name="value">Referenced SOP Instance UID</param>
		public void Set_ReferencedSOPInstanceUID(string value)
		{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}

		/// <summary>
		/// Gets the first (of possibly many) ReferencedSOPInstanceUID values.
		/// </summary>
		/// <param name="defaultValue">
		///    Value to be used if the value is absent
		/// </param>
		/// <returns>Referenced SOP Instance UID</returns>
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
            if (m_ReferencedSOPInstanceUID.Count == 0)
			{
				return defaultValue;
			}
            return m_ReferencedSOPInstanceUID[0];
		}


		/// <summary>
		/// Gets the first (of possibly many) ReferencedSOPInstanceUID values.
		/// </summary>
		/// <returns>Referenced SOP Instance UID</returns>
		public string GetFirst_ReferencedSOPInstanceUID()
		{
            if (m_ReferencedSOPInstanceUID.Count == 0)
			{
				throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");
			}
            return m_ReferencedSOPInstanceUID[0];
		}

		public PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence
		{
			get { return m_PurposeOfReferenceCodeSequence; }
		}

		/// <summary>
		/// Gets the first Purpose of Reference Code Sequence item, appending an 'empty' (ie unfilled) one if the collection is empty
		/// </summary>
		/// <returns>the first Purpose of Reference Code Sequence element</returns>
		public PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence()
		{
            if (m_PurposeOfReferenceCodeSequence.Count == 0)
			{
				m_PurposeOfReferenceCodeSequence.Append();
			}
            return m_PurposeOfReferenceCodeSequence[0];
		}

		/// <summary>
		/// Gets the first conditional (type 1) PurposeOfReferenceCodeSequence values.
		/// </summary>
		/// <returns>the Purpose of Reference Code Sequence element</returns>
		public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence()
		{
            if (m_PurposeOfReferenceCodeSequence.Count == 0)
			{
				throw new System.ApplicationException("PurposeOfReferenceCodeSequence is empty");
			}
            return m_PurposeOfReferenceCodeSequence[0];
		}

		/// <summary>
		/// Gets the first (of possibly many) PurposeOfReferenceCodeSequence values.
		/// </summary>
		/// <param name="defaultValue">
		///    Value to be used if the value is absent
		/// </param>
		/// <returns>the Purpose of Reference Code Sequence element</returns>
		public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence(PurposeOfReferenceCodeSequence.Item defaultValue)
		{
            if (m_PurposeOfReferenceCodeSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_PurposeOfReferenceCodeSequence[0];
		}

		public ReferencedDigitalSignatureSequence.Collection ReferencedDigitalSignatureSequence
		{
			get { return m_ReferencedDigitalSignatureSequence; }
		}

		/// <summary>
		/// Gets the first Referenced Digital Signature Sequence item, appending an 'empty' (ie unfilled) one if the collection is empty
		/// </summary>
		/// <returns>the first Referenced Digital Signature Sequence element</returns>
		public ReferencedDigitalSignatureSequence.Item GetAppend_ReferencedDigitalSignatureSequence()
		{
            if (m_ReferencedDigitalSignatureSequence.Count == 0)
			{
				m_ReferencedDigitalSignatureSequence.Append();
			}
            return m_ReferencedDigitalSignatureSequence[0];
		}

		/// <summary>
		/// Gets the first conditional (type 1) ReferencedDigitalSignatureSequence values.
		/// </summary>
		/// <returns>the Referenced Digital Signature Sequence element</returns>
		public ReferencedDigitalSignatureSequence.Item GetFirst_ReferencedDigitalSignatureSequence()
		{
            if (m_ReferencedDigitalSignatureSequence.Count == 0)
			{
				throw new System.ApplicationException("ReferencedDigitalSignatureSequence is empty");
			}
            return m_ReferencedDigitalSignatureSequence[0];
		}

		/// <summary>
		/// Gets the first (of possibly many) ReferencedDigitalSignatureSequence values.
		/// </summary>
		/// <param name="defaultValue">
		///    Value to be used if the value is absent
		/// </param>
		/// <returns>the Referenced Digital Signature Sequence element</returns>
		public ReferencedDigitalSignatureSequence.Item GetFirst_ReferencedDigitalSignatureSequence(ReferencedDigitalSignatureSequence.Item defaultValue)
		{
            if (m_ReferencedDigitalSignatureSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_ReferencedDigitalSignatureSequence[0];
		}

		public ReferencedSOPInstanceMACSequence.Collection ReferencedSOPInstanceMACSequence
		{
			get { return m_ReferencedSOPInstanceMACSequence; }
		}

		/// <summary>
		/// Gets the first Referenced SOP Instance MAC Sequence item, appending an 'empty' (ie unfilled) one if the collection is empty
		/// </summary>
		/// <returns>the first Referenced SOP Instance MAC Sequence element</returns>
		public ReferencedSOPInstanceMACSequence.Item GetAppend_ReferencedSOPInstanceMACSequence()
		{
            if (m_ReferencedSOPInstanceMACSequence.Count == 0)
			{
				m_ReferencedSOPInstanceMACSequence.Append();
			}
            return m_ReferencedSOPInstanceMACSequence[0];
		}

		/// <summary>
		/// Gets the first conditional (type 1) ReferencedSOPInstanceMACSequence values.
		/// </summary>
		/// <returns>the Referenced SOP Instance MAC Sequence element</returns>
		public ReferencedSOPInstanceMACSequence.Item GetFirst_ReferencedSOPInstanceMACSequence()
		{
            if (m_ReferencedSOPInstanceMACSequence.Count == 0)
			{
				throw new System.ApplicationException("ReferencedSOPInstanceMACSequence is empty");
			}
            return m_ReferencedSOPInstanceMACSequence[0];
		}

		/// <summary>
		/// Gets the first (of possibly many) ReferencedSOPInstanceMACSequence values.
		/// </summary>
		/// <param name="defaultValue">
		///    Value to be used if the value is absent
		/// </param>
		/// <returns>the Referenced SOP Instance MAC Sequence element</returns>
		public ReferencedSOPInstanceMACSequence.Item GetFirst_ReferencedSOPInstanceMACSequence(ReferencedSOPInstanceMACSequence.Item defaultValue)
		{
            if (m_ReferencedSOPInstanceMACSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_ReferencedSOPInstanceMACSequence[0];
		}

		#endregion

		#region ctor

		public Item() : base()
		{
			// Every field is set up here, so no getter ever returns null on a newly built Item.
			this.Create();
		}

		/// <summary>
		/// Implements the constructor.
		/// </summary>
		private void Create()
		{
			m_ReferencedSOPClassUID = new UI(DicomTag.ReferencedSOPClassUID);
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Unspecified;
			m_ReferencedSOPInstanceUID = new UI(DicomTag.ReferencedSOPInstanceUID);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Unspecified;
			m_PurposeOfReferenceCodeSequence = new PurposeOfReferenceCodeSequence.Collection();
			m_ReferencedDigitalSignatureSequence = new ReferencedDigitalSignatureSequence.Collection();
			m_ReferencedSOPInstanceMACSequence = new ReferencedSOPInstanceMACSequence.Collection();
		}
		#endregion

		#region I/O

		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// Each Item becomes its own new item inside the given SQ, so writing a collection of
			// three Items yields an SQ with three items in the same order.
			Sequence outputItem = outputSq.AddItem();
			DoWrite(outputItem);
		}

		/// <summary>
		///  Creates a string representation of the Item content.
		/// </summary>
		/// <value>A string containing a dump of the Item.</value>
		/// <param name="margin">Indentation margin for each line.</param>
		public string Dump(string margin)
		{
			// Collection.Dump calls this for every item, so each item's text shows up under its
			// "Item n" heading.
			return("Unimplemented");
		}

		#endregion

		#region Copy

		/// <summary>
		/// Copies the Item to another instance.
		/// </summary>
		/// <value>An Item with a copy of the current instance's values.</value>
		public Item CopyTo(Item to)
		{
			// Every field is replaced with a copy, so later changes to the target do not reach
			// this instance through the UIDs or the sub-collections; whatever the target held
			// before is discarded.
			to.m_ReferencedSOPClassUID=(UI)m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID=(UI)m_ReferencedSOPInstanceUID.Copy();
			to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy();
			to.m_ReferencedDigitalSignatureSequence = m_ReferencedDigitalSignatureSequence.Copy();
			to.m_ReferencedSOPInstanceMACSequence = m_ReferencedSOPInstanceMACSequence.Copy();
			return to;
		}

		/// <summary>
		/// Copies the Item to another instance.
		/// </summary>
		/// <value>An Item Item with a copy of the current instance's values.</value>
		public object Copy()
		{
			return this.CopyTo(new Item());
		}
		#endregion

		#region Low level I/O

		public void DoWrite(Sequence outputMsg)
		{
			// An element goes out when its Mandatory is R, even with no values, or when it holds
			// any value; a Missing status suppresses it entirely. Create sets both UIDs to
			// Undefined, so by default an empty UID is left out rather than written empty.
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
				{
					// DupFlag.Error is passed so that adding a tag the output item already holds
					// is treated as an error rather than merged or replaced.
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Error);
				}
			}

			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Error);
				}
			}

			// Each sub-collection follows the same rule as the UIDs, using the collection's own
			// Mandatory, which starts as Optional; an empty Optional collection therefore writes
			// no SQ element at all.
			if (m_PurposeOfReferenceCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_PurposeOfReferenceCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PurposeOfReferenceCodeSequence.Count > 0)
				{
					m_PurposeOfReferenceCodeSequence.Write(outputMsg);
				}
			}

			if (m_ReferencedDigitalSignatureSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedDigitalSignatureSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedDigitalSignatureSequence.Count > 0)
				{
					m_ReferencedDigitalSignatureSequence.Write(outputMsg);
				}
			}

			if (m_ReferencedSOPInstanceMACSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceMACSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceMACSequence.Count > 0)
				{
					m_ReferencedSOPInstanceMACSequence.Write(outputMsg);
				}
			}
		}

		private void ReadGroup0008(Group group)
		{
			ushort itemItemNum;
			foreach(DataElementBase baseItem in group)
			{
				itemItemNum = baseItem.Tag.Element;
				System.Type[] valueTypesToCheck;

				switch (itemItemNum)
				{
					// Element 1150 in group 0008 is the referenced class UID and 1155 the
					// referenced instance UID; SetDataElement is given UI as the only value type
					// to accept.
					case (ushort) 0x1150:
						valueTypesToCheck = new System.Type[]{typeof(UI)};
						SetDataElement(ref m_ReferencedSOPClassUID, baseItem, valueTypesToCheck);
						break;

					case (ushort) 0x1155:
						valueTypesToCheck = new System.Type[]{typeof(UI)};
						SetDataElement(ref m_ReferencedSOPInstanceUID, baseItem, valueTypesToCheck);
						break;
				}
			}
		}

		private void ReadGroup0040(Group group)
		{
			ushort itemItemNum;
			foreach(DataElementBase baseItem in group)
			{
				itemItemNum = baseItem.Tag.Element;

				// The element is taken only when it is actually an SQ; an element with this tag
				// but another type is skipped, leaving the collection as it was.
				if (itemItemNum == (ushort) 0xA170 && baseItem is SQ)
				{
					// Read appends to the existing collection rather than replacing it, so reading
					// into a non-empty Item adds to the items it already holds.
					m_PurposeOfReferenceCodeSequence.Read((SQ)baseItem);
				}
			}
		}

		private void ReadGroup0400(Group group)
		{
			ushort itemItemNum;
			foreach(DataElementBase baseItem in group)
			{
				itemItemNum = baseItem.Tag.Element;

				switch (itemItemNum)
				{
					case (ushort) 0x0402:
					if (baseItem is SQ)
						{
							m_ReferencedDigitalSignatureSequence.Read((SQ)baseItem);
						}
						break;

					case (ushort) 0x0403:
					if (baseItem is SQ)
						{
							m_ReferencedSOPInstanceMACSequence.Read((SQ)baseItem);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Only groups 0008, 0040 and 0400 are read; elements in any other group are skipped
		/// without error, and fields whose tags never appear keep the values they had before Read.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group inputGroup in inputMsg)
			{
				switch(inputGroup.GroupNumber)
				{
					case 0x08:
						ReadGroup0008(inputGroup);
						break;

					case 0x40:
						ReadGroup0040(inputGroup);
						break;

					case 0x400:
						ReadGroup0400(inputGroup);
						break;
				}
			}
			return;
		}
		#endregion

		#region IValidate interface

		/// <summary>
		///  Validation for the value elements
		/// </summary>
		public void Validate()
		{
			// Only the value count of the UIDs is checked; each sub-collection then validates its
			// own items.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
			m_PurposeOfReferenceCodeSequence.Validate();
			m_ReferencedDigitalSignatureSequence.Validate();
			m_ReferencedSOPInstanceMACSequence.Validate();
		}

		#endregion

		// Declarations
		private UI m_ReferencedSOPClassUID;
		private UI m_ReferencedSOPInstanceUID;
		private PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;
		private ReferencedDigitalSignatureSequence.Collection m_ReferencedDigitalSignatureSequence;
		private ReferencedSOPInstanceMACSequence.Collection m_ReferencedSOPInstanceMACSequence;
	}

	#endregion

	#region Collection

    /// <summary>
    /// Collection of Referenced SOP Sequence items.
    /// </summary>
	public class Collection
	{

        #region Public Properties

        /// <summary>
        /// Provides access to a specific item within the collection.
        /// </summary>
        /// <value>The Referenced SOP Sequence item requested.</value>
        public Item this[int index]
        {
            get
            {
                // An index outside 0 to Count-1 throws ArgumentOutOfRangeException for both get
                // and set; for example, with three items index 3 fails.
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                return((Item) m_Items[index]);
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                // The setter replaces an existing slot and cannot grow the collection; use Append
                // to add an item.
                m_Items[index] = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Appends an 'empty' (ie unfilled) Referenced SOP Sequence item to the collection.
        /// </summary>
        /// <returns>A ReferencedSOPSequence.Item that may be referenced.</returns>
		public Item Append()
		{
            Item newItem = new Item();
			return Append(newItem);
		}

        /// <summary>
        /// Appends a filled Referenced SOP Sequence item to the collection.
        /// </summary>
        /// <param name="value">The ReferencedSOPSequence.Item filled item to add.</param>
        /// <returns>The ReferencedSOPSequence.Item that was added.</returns>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

        /// <summary>
        /// Returns the count of items within the collection.
        /// </summary>
        /// <value>The integer count of the ReferencedSOPSequence.Item collection.</value>
		public int Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>
		///  Creates a string representation of the ReferencedSOPSequence Collection.
		/// </summary>
		/// <value>A string containing a dump of the ReferencedSOPSequence Collection.</value>
		/// <param name="margin">Indentation margin for each line.</param>
		public string Dump(string margin)
		{
			// Any exception while dumping is logged at ERROR level when that level is enabled, and
			// a marker string is returned instead of rethrowing.
			try
			{
				// Build the string from the container
				StringBuilder buf = new StringBuilder();
				buf.Append(margin+"ReferencedSOPSequence\r\n");
				int item = 0;
				foreach (Item thisItem in m_Items)
				{
                    // Items are numbered from 0, so the first heading reads "Item 0".
                    buf.Append(margin+"  Item "+item+"\r\n");
                    item++;
                    buf.Append(margin+"  "+thisItem.Dump(margin+"    "));
				}
				return(buf.ToString());
			}
			catch(Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return("*** Dump Error ***");
			}
		}

        /// <summary>
        /// Performs a validation on each element of the collection.
        /// </summary>
        public void Validate()
        {
            // Items are reached through the indexer, so each one passes the same bounds check as
            // external callers.
            int n = m_Items.Count;
            for (int i = 0; i < n; i++)
	        {
		        this[i].Validate();
            }
        }

        /// <summary>
        ///  Reads Referenced SOP Sequence items from an input stream into the collection.
        /// </summary>
        /// <param name="inputSq">The SQ containing the ReferencedSOPSequence items.</param>
        public void Read(SQ inputSq)
        {
            // Items are appended after any already present; call Clear first to replace the
            // contents instead.
            foreach (LorbeRio.Common.Lib.DataElement.Sequence inputMsg in inputSq)
            {
                // Add the item to the collection
                Item inputItem = new Item();
                inputItem.Read(inputMsg);
                m_Items.Add(inputItem);
            }
        }

        /// <summary>
        ///  Writes the Referenced SOP Sequence items in the collection to the output stream.
        /// </summary>
        /// <param name="outputSq">The SQ to contain the ReferencedSOPSequence items.</param>
        public void Write(SQ outputSq)
        {
            foreach (Item thisItem in m_Items)
			{
				thisItem.Write(outputSq);
			}
        }

        /// <summary>
        ///  Writes the collection value to an output Sequence.
        /// </summary>
        /// <param name="outputMsg">The Sequence to contain to the collection.</param>
        public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // Every call wraps the items in a fresh Referenced SOP Sequence SQ; calling this twice
            // on the same output item adds that tag twice, which DupFlag.Error rejects.
            SQ localSq = new SQ(DicomTag.ReferencedSOPSequence);
            Write(localSq);
            outputMsg.Add(localSq, Sequence.DupFlag.Error);
        }
        #endregion

        #region Copy

        /// <summary>
        /// Copies the current instance's item values into a passed instance.
        /// </summary>
        /// <param name="to">The instance of Collection in which to contain the copied values.</param>
        /// <returns>A Collection filled with the current instance's values.</returns>
        public Collection CopyTo(Collection to)
        {
            // Build the copy collection
            foreach(Item fromItem in m_Items)
            {
                // Each item is copied with Item.Copy, so the two collections share no Item
                // objects; the Mandatory status is not carried over and the target keeps its own.
                to.m_Items.Add(fromItem.Copy());
            }
            return(to);
        }

        /// <summary>
        /// Copies the current instance's item values into a new instance.
        /// </summary>
        /// <returns>A Collection filled with the current instance's values.</returns>
        public Collection Copy()
        {
            return this.CopyTo(new Collection());
        }
        #endregion

        // Declarations
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Optional is the default until a caller sets it; only R forces an empty collection to be
		/// written.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

        /// <summary>
        /// Erases the collection.
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Provides an enumerator to sequentially traverse the collection of Referenced SOP Sequence items.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        ///   Returns the mandatory status of any items in this sequence.
        /// </summary>
        /// <value>
        ///   The mandatory status for R Sequences at the time they were parsed.
        /// </value>
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
        /// <summary>
        /// Provides an enumerator to sequentially traverse the collection of Referenced SOP Sequence items.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // The enumerator starts before the first item, so MoveNext must be called before
                // Current is read.
                nIndex = -1;
            }

            /// <summary>
            /// Moves the enumerator to the next referenced SOP sequence item.
            /// </summary>
            /// <returns>
            /// True if the enumerator was successfully advanced to the next item; false if the enumerator has passed the end of the collection.
            /// </returns>
            public bool MoveNext()
            {
                nIndex++;
                // Count is checked on every call, so items appended during enumeration are still
                // visited; reading Current after MoveNext has returned false throws from the
                // indexer.
                return (nIndex < m_Collection.Count);
            }

            /// <summary>
            /// Gets the referenced SOP sequence item presently indexed.
            /// </summary>
            public Item Current
            {
                get { return m_Collection[nIndex]; }
            }
        } // class Enumerator
	}

	#endregion
} // Namespace

/*
 * Holds one item of a digital-signatures sequence and a list of such items, moving their
 * data-element values between typed fields and a sequence-based message. Each Item keeps eight
 * group 0x0400 data elements and a nested purpose-code collection, all created in Create with the
 * tags and Mandatory flags that later drive writing. Reading runs Collection.Read, which makes one
 * Item per input sequence item; Item.Read then routes group 0x0400 elements by element number into
 * the matching field. Writing runs the other way: Collection.Write wraps every item in one SQ, and
 * each Item adds a fresh sequence item and fills it in DoWrite.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.DigitalSignaturesSequence
{
	#region Item class
	/// <summary>
	/// One sequence item; the constructor builds every field, so the accessors below can use them
	/// without null checks.
	/// </summary>
	public class Item : ItemBase
	{
        
        #region Fields
// MACIDNumber
		private US m_MACIDNumber;
// DigitalSignatureUID
		private UI m_DigitalSignatureUID;
// DigitalSignatureDateTime
		private DT m_DigitalSignatureDateTime;
// CertificateType
		private CS m_CertificateType;
// CertificateOfSigner
		private OB m_CertificateOfSigner;
// Signature
		private OB m_Signature;
// CertifiedTimestampType
		private CS m_CertifiedTimestampType;
// CertifiedTimestamp
		private OB m_CertifiedTimestamp;
// DigitalSignaturePurposeCodeSequence
		private Module.SOPCommon.DigitalSignaturesSequence.DigitalSignaturePurposeCodeSequence.Collection m_DigitalSignaturePurposeCodeSequence;
		#endregion // Fields
        
        #region Properties
		public US MACIDNumber
		{
			get	{ return m_MACIDNumber; }
		}
		/// <summary>
		/// Replaces whatever values the element held with exactly one: Empty clears old values,
		/// Count sizes it to one value, then index 0 is written. Calling it twice leaves only the
		/// second value.
		/// </summary>
		public void Set_MACIDNumber(ushort value)
		{
			m_MACIDNumber.Empty();
			m_MACIDNumber.Count = 1;
			m_MACIDNumber[0] = value;
		}
		/// <summary>
		/// Returns the caller's fallback when the element has no values, so an absent optional
		/// value needs no exception handling; with values present only index 0 is returned.
		/// </summary>
		public ushort GetFirst_MACIDNumber(ushort defaultValue)
		{
			if (m_MACIDNumber.Count == 0)
			{
				return defaultValue;
			}
			return m_MACIDNumber[0];
		}
		/// <summary>
		/// Strict form of the getter above: an empty element raises ApplicationException instead of
		/// returning a fallback.
		/// </summary>
		public ushort GetFirst_MACIDNumber()
		{
			if (m_MACIDNumber.Count == 0)
			{
				throw new ApplicationException("MACIDNumber is empty");
			}
			return m_MACIDNumber[0];
		}
		public UI DigitalSignatureUID
		{
			get	{ return m_DigitalSignatureUID; }
		}
		public void Set_DigitalSignatureUID(string value)
		{
			m_DigitalSignatureUID.Empty();
			m_DigitalSignatureUID.Count = 1;
			m_DigitalSignatureUID[0] = value;
		}
		public string GetFirst_DigitalSignatureUID(string defaultValue)
		{
			if (m_DigitalSignatureUID.Count == 0)
			{
				return defaultValue;
			}
			return m_DigitalSignatureUID[0];
		}
		public string GetFirst_DigitalSignatureUID()
		{
			if (m_DigitalSignatureUID.Count == 0)
			{
				throw new ApplicationException("DigitalSignatureUID is empty");
			}
			return m_DigitalSignatureUID[0];
		}
		public DT DigitalSignatureDateTime
		{
			get	{ return m_DigitalSignatureDateTime; }
		}
		public void Set_DigitalSignatureDateTime(DicomDateTime value)
		{
			m_DigitalSignatureDateTime.Empty();
			m_DigitalSignatureDateTime.Count = 1;
			m_DigitalSignatureDateTime[0] = value;
		}
		public DicomDateTime GetFirst_DigitalSignatureDateTime(DicomDateTime defaultValue)
		{
			if (m_DigitalSignatureDateTime.Count == 0)
			{
				return defaultValue;
			}
			return m_DigitalSignatureDateTime[0];
		}
		public DicomDateTime GetFirst_DigitalSignatureDateTime()
		{
			if (m_DigitalSignatureDateTime.Count == 0)
			{
				throw new ApplicationException("DigitalSignatureDateTime is empty");
			}
			return m_DigitalSignatureDateTime[0];
		}
		public CS CertificateType
		{
			get	{ return m_CertificateType; }
		}
		public void Set_CertificateType(string value)
		{
			m_CertificateType.Empty();
			m_CertificateType.Count = 1;
			m_CertificateType[0] = value;
		}
		public string GetFirst_CertificateType(string defaultValue)
		{
			if (m_CertificateType.Count == 0)
			{
				return defaultValue;
			}
			return m_CertificateType[0];
		}
		public string GetFirst_CertificateType()
		{
			if (m_CertificateType.Count == 0)
			{
				throw new ApplicationException("CertificateType is empty");
			}
			return m_CertificateType[0];
		}
		/// <summary>
		/// The OB elements have no Set_ or GetFirst_ helpers; callers read and fill them through
		/// the returned element itself.
		/// </summary>
		public OB CertificateOfSigner
		{
			get	{ return m_CertificateOfSigner; }
		}
		public OB Signature
		{
			get	{ return m_Signature; }
		}
		public CS CertifiedTimestampType
		{
			get	{ return m_CertifiedTimestampType; }
		}
		public void Set_CertifiedTimestampType(string value)
		{
			m_CertifiedTimestampType.Empty();
			m_CertifiedTimestampType.Count = 1;
			m_CertifiedTimestampType[0] = value;
		}
		public string GetFirst_CertifiedTimestampType(string defaultValue)
		{
			if (m_CertifiedTimestampType.Count == 0)
			{
				return defaultValue;
			}
			return m_CertifiedTimestampType[0];
		}
		public string GetFirst_CertifiedTimestampType()
		{
			if (m_CertifiedTimestampType.Count == 0)
			{
				throw new ApplicationException("CertifiedTimestampType is empty");
			}
			return m_CertifiedTimestampType[0];
		}
		public OB CertifiedTimestamp
		{
			get	{ return m_CertifiedTimestamp; }
		}
		public Module.SOPCommon.DigitalSignaturesSequence.DigitalSignaturePurposeCodeSequence.Collection DigitalSignaturePurposeCodeSequence
		{
			get { return m_DigitalSignaturePurposeCodeSequence; }
		}
		/// <summary>
		/// Gets the first purpose-code item and creates it only if the collection is empty. With 0
		/// items it appends one and returns it; with 3 items it returns item 0 and appends nothing,
		/// so repeated calls never add a second item.
		/// </summary>
		public Module.SOPCommon.DigitalSignaturesSequence.DigitalSignaturePurposeCodeSequence.Item GetAppend_DigitalSignaturePurposeCodeSequence()
		{
			if (m_DigitalSignaturePurposeCodeSequence.Count == 0)
			{
				m_DigitalSignaturePurposeCodeSequence.Append();
			}
			return m_DigitalSignaturePurposeCodeSequence[0];
		}
		public Module.SOPCommon.DigitalSignaturesSequence.DigitalSignaturePurposeCodeSequence.Item GetFirst_DigitalSignaturePurposeCodeSequence()
		{
			if (m_DigitalSignaturePurposeCodeSequence.Count == 0)
			{
				throw new ApplicationException("DigitalSignaturePurposeCodeSequence is empty");
			}
			return m_DigitalSignaturePurposeCodeSequence[0];
		}
		/// <summary>
		/// Like the strict getter, but an empty collection yields the supplied item; the collection
		/// is not changed.
		/// </summary>
		public Module.SOPCommon.DigitalSignaturesSequence.DigitalSignaturePurposeCodeSequence.Item GetFirst_DigitalSignaturePurposeCodeSequence(Module.SOPCommon.DigitalSignaturesSequence.DigitalSignaturePurposeCodeSequence.Item defaultValue)
		{
			if (m_DigitalSignaturePurposeCodeSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_DigitalSignaturePurposeCodeSequence[0];
		}
		#endregion // Properties

	
        #region Constructors
		public Item()
		{
			Create();
		}
        
		/// <summary>
		/// Assigns each element its group 0x0400 tag and Mandatory flag; DoWrite later uses these
		/// flags to choose what gets written.
		/// </summary>
		private void Create()
		{
// MACIDNumber
			m_MACIDNumber = new US(new DicomTag(0x04000005));
			m_MACIDNumber.Mandatory = Mandatories.Req;
// DigitalSignatureUID
			m_DigitalSignatureUID = new UI(new DicomTag(0x04000100));
			m_DigitalSignatureUID.Mandatory = Mandatories.Req;
// DigitalSignatureDateTime
			m_DigitalSignatureDateTime = new DT(new DicomTag(0x04000105));
			m_DigitalSignatureDateTime.Mandatory = Mandatories.Req;
// CertificateType
			m_CertificateType = new CS(new DicomTag(0x04000110));
			m_CertificateType.Mandatory = Mandatories.Req;
// CertificateOfSigner
			m_CertificateOfSigner = new OB(new DicomTag(0x04000115));
			m_CertificateOfSigner.Mandatory = Mandatories.Req;
// Signature
			m_Signature = new OB(new DicomTag(0x04000120));
			m_Signature.Mandatory = Mandatories.Req;
// CertifiedTimestampType
			m_CertifiedTimestampType = new CS(new DicomTag(0x04000305));
			// Only the timestamp type and the timestamp are Optional; the six elements before them
			// are Req.
			m_CertifiedTimestampType.Mandatory = Mandatories.Optional;
// CertifiedTimestamp
			m_CertifiedTimestamp = new OB(new DicomTag(0x04000310));
			m_CertifiedTimestamp.Mandatory = Mandatories.Optional;
// DigitalSignaturePurposeCodeSequence
			m_DigitalSignaturePurposeCodeSequence = new LorbeRio.Common.Lib.IOD.Module.SOPCommon.DigitalSignaturesSequence.DigitalSignaturePurposeCodeSequence.Collection();
		}
		#endregion // Constructors

		#region Public methods

		/// <summary>
		/// Write a single item
		/// </summary>
		/// <param name="outputSq">a sequence object that will hold this item</param>
		public void Write(SQ outputSq)
		{
			// AddItem creates the new item in the output SQ first, so DoWrite fills an item that
			// is already part of the sequence.
			LorbeRio.Common.Lib.DataElement.Sequence item = outputSq.AddItem();
			DoWrite(item);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Replaces each field of the target with the Copy() result of the matching field here and
		/// returns the same target object, so the caller can chain it.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_MACIDNumber = (US)m_MACIDNumber.Copy();
			to.m_DigitalSignatureUID = (UI)m_DigitalSignatureUID.Copy();
			to.m_DigitalSignatureDateTime = (DT)m_DigitalSignatureDateTime.Copy();
			to.m_CertificateType = (CS)m_CertificateType.Copy();
			to.m_CertificateOfSigner = (OB)m_CertificateOfSigner.Copy();
			to.m_Signature = (OB)m_Signature.Copy();
			to.m_CertifiedTimestampType = (CS)m_CertifiedTimestampType.Copy();
			to.m_CertifiedTimestamp = (OB)m_CertifiedTimestamp.Copy();
			to.m_DigitalSignaturePurposeCodeSequence = m_DigitalSignaturePurposeCodeSequence.Copy();
			return to;
		}
		/// <summary>
		/// Returns object rather than Item, so callers must cast the result; Collection.CopyTo
		/// stores it straight into its ArrayList.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Write a single item.
		/// </summary>
		/// <param name="outputMsg">message that is the parent of this item</param>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
// MACIDNumber
			if (m_MACIDNumber.Mandatory != Mandatories.DontSend)
			{
				// The same test runs for every element: DontSend is never written, ReqEmpty is
				// written even with no values, and any other flag needs at least one value. For
				// example, a Req element with Count 0 is skipped, while a ReqEmpty element with
				// Count 0 is added empty.
				if ((m_MACIDNumber.Mandatory == Mandatories.ReqEmpty) || (m_MACIDNumber.Count > 0))
				{
					// Elements are added with DupFlag.Replace, the flag every element here uses.
					outputMsg.Add(m_MACIDNumber, Sequence.DupFlag.Replace);
				}
			}
// DigitalSignatureUID
			if (m_DigitalSignatureUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_DigitalSignatureUID.Mandatory == Mandatories.ReqEmpty) || (m_DigitalSignatureUID.Count > 0))
				{
					outputMsg.Add(m_DigitalSignatureUID, Sequence.DupFlag.Replace);
				}
			}
// DigitalSignatureDateTime
			if (m_DigitalSignatureDateTime.Mandatory != Mandatories.DontSend)
			{
				if ((m_DigitalSignatureDateTime.Mandatory == Mandatories.ReqEmpty) || (m_DigitalSignatureDateTime.Count > 0))
				{
					outputMsg.Add(m_DigitalSignatureDateTime, Sequence.DupFlag.Replace);
				}
			}
// CertificateType
			if (m_CertificateType.Mandatory != Mandatories.DontSend)
			{
				if ((m_CertificateType.Mandatory == Mandatories.ReqEmpty) || (m_CertificateType.Count > 0))
				{
					outputMsg.Add(m_CertificateType, Sequence.DupFlag.Replace);
				}
			}
// CertificateOfSigner
			if (m_CertificateOfSigner.Mandatory != Mandatories.DontSend)
			{
				if ((m_CertificateOfSigner.Mandatory == Mandatories.ReqEmpty) || (m_CertificateOfSigner.Count > 0))
				{
					outputMsg.Add(m_CertificateOfSigner, Sequence.DupFlag.Replace);
				}
			}
// Signature
			if (m_Signature.Mandatory != Mandatories.DontSend)
			{
				if ((m_Signature.Mandatory == Mandatories.ReqEmpty) || (m_Signature.Count > 0))
				{
					outputMsg.Add(m_Signature, Sequence.DupFlag.Replace);
				}
			}
// CertifiedTimestampType
			if (m_CertifiedTimestampType.Mandatory != Mandatories.DontSend)
			{
				if ((m_CertifiedTimestampType.Mandatory == Mandatories.ReqEmpty) || (m_CertifiedTimestampType.Count > 0))
				{
					outputMsg.Add(m_CertifiedTimestampType, Sequence.DupFlag.Replace);
				}
			}
// CertifiedTimestamp
			if (m_CertifiedTimestamp.Mandatory != Mandatories.DontSend)
			{
				if ((m_CertifiedTimestamp.Mandatory == Mandatories.ReqEmpty) || (m_CertifiedTimestamp.Count > 0))
				{
					outputMsg.Add(m_CertifiedTimestamp, Sequence.DupFlag.Replace);
				}
			}
// DigitalSignaturePurposeCodeSequence
			if (m_DigitalSignaturePurposeCodeSequence.Mandatory != Mandatories.DontSend)
			{
				// Applies the same send rule to the nested collection, judged by its item count
				// instead of a value count.
				if ((m_DigitalSignaturePurposeCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_DigitalSignaturePurposeCodeSequence.Count > 0))
				{
					// The nested collection writes itself as one SQ element under outputMsg, not
					// as loose elements.
					m_DigitalSignaturePurposeCodeSequence.Write(outputMsg);
				}
			}
		}

		#region AttributeGroups
// 0400 group
		private void ReadGroup0400(Group group)
		{
			// Every element of the group is routed by its element number alone; the group number
			// was already matched by Read.
			foreach (DataElementBase element in group)
			{
				ushort elementNumber = element.Tag.Element;
				switch (elementNumber)
				{
				case 0x0005:
					{
						Type[] types = {typeof(US)};
						// SetDataElement, from ItemBase, receives the field by ref together with
						// the accepted element types, so the field itself can be replaced.
						SetDataElement(ref m_MACIDNumber, element, types);
						break;
					}
				case 0x0100:
					{
						Type[] types = {typeof(UI)};
						SetDataElement(ref m_DigitalSignatureUID, element, types);
						break;
					}
				case 0x0105:
					{
						Type[] types = {typeof(DT)};
						SetDataElement(ref m_DigitalSignatureDateTime, element, types);
						break;
					}
				case 0x0110:
					{
						Type[] types = {typeof(CS)};
						SetDataElement(ref m_CertificateType, element, types);
						break;
					}
				case 0x0115:
					{
						Type[] types = {typeof(OB)};
						SetDataElement(ref m_CertificateOfSigner, element, types);
						break;
					}
				case 0x0120:
					{
						Type[] types = {typeof(OB)};
						SetDataElement(ref m_Signature, element, types);
						break;
					}
				case 0x0305:
					{
						Type[] types = {typeof(CS)};
						SetDataElement(ref m_CertifiedTimestampType, element, types);
						break;
					}
				case 0x0310:
					{
						Type[] types = {typeof(OB)};
						SetDataElement(ref m_CertifiedTimestamp, element, types);
						break;
					}
				// An element 0x0401 that is not an SQ is silently ignored, as is any element
				// number without a case.
				case 0x0401:
					{
						if (element is SQ)
						{
							// Read adds to the nested collection as it stands, so items already
							// present stay ahead of the newly read ones.
							m_DigitalSignaturePurposeCodeSequence.Read((SQ)element);
						}
						break;
					}
				}
			}
		}
#endregion // AttributeGroups

		/// <summary>
		/// Read a single item
		/// </summary>
		/// <param name="inputMsg">message to read from</param>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Only group 0x0400 is handled; elements in any other group are skipped without error.
			foreach (Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
					case 0x0400:
					{
						ReadGroup0400(group);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Verify all cardinality constraints of all attributes in this message
		/// </summary>
		public void Validate()
		{
// MACIDNumber
			m_MACIDNumber.ValidateCount();
// DigitalSignatureUID
			m_DigitalSignatureUID.ValidateCount();
// DigitalSignatureDateTime
			m_DigitalSignatureDateTime.ValidateCount();
// CertificateType
			m_CertificateType.ValidateCount();
// CertificateOfSigner
			m_CertificateOfSigner.ValidateCount();
// Signature
			m_Signature.ValidateCount();
// CertifiedTimestampType
			m_CertifiedTimestampType.ValidateCount();
// CertifiedTimestamp
			m_CertifiedTimestamp.ValidateCount();
// DigitalSignaturePurposeCodeSequence
			m_DigitalSignaturePurposeCodeSequence.Validate();
		}

		#endregion // Public methods

	}
	#endregion // Item class

	#region Collection class
	/// <summary>
	/// Ordered list of Items; it reads from and writes to an SQ and supports foreach through its
	/// own Enumerator.
	/// </summary>
	public class Collection
	{
        
        #region Fields
		/// <summary>
		/// An untyped ArrayList; every entry is cast to Item when it is read back out.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Starts as Unspecified; nothing in this class changes it except the Mandatory setter.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		#endregion // Fields
        
        #region Accessors
		/// <summary>
		/// Indexer to access individual items in this collection.
		/// </summary>
		/// <returns>reference to an item</returns>
		public Item this[int index]
		{
			// Valid indexes run from 0 to Count-1; anything else throws
			// ArgumentOutOfRangeException with the index in the message, so for Count 2 index 2
			// throws.
			get { if ((index < 0) || (index >= m_Items.Count))
				{
					string msg = string.Format("Sequence DigitalSignaturesSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				else
				{
					return (Item)m_Items[index];
				}
			}
			// The setter only replaces an existing slot; it cannot grow the list, so use Append to
			// add items.
			set { if ((index < 0) || (index >= m_Items.Count))
				{
					string msg = string.Format("Sequence DigitalSignaturesSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				else
				{
					m_Items[index] = value;
				}
			}
		}
		/// <summary>
		/// Property that holds the mandatoryness of the Sequence
		/// </summary>
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
		#endregion // Accessors

		#region Public Methods
		/// <summary>
		/// Append a new item to the end of the list
		/// </summary>
		/// <returns>reference to the newly created item</returns>
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}
		/// <summary>
		/// Stores the given instance itself and returns it, so changes made through the returned
		/// reference show up in the collection.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		/// <summary>
		/// Get the number of items in this collection.
		/// </summary>
		public int Count
		{
			get { return m_Items.Count; }
		}

		public string Dump(string margin)
		{
			try
			{
				StringBuilder outputString = new StringBuilder();
				// The output is a header line, then for each item a numbered "Item i" line
				// followed by that item's own Dump text, with a deeper margin at each level.
				outputString.Append(margin + "DigitalSignaturesSequence" + "\r\n");
				int i = 0;
				foreach (Item item in m_Items)
				{
					outputString.Append(margin + "  Item " + i.ToString() + "\r\n");
					++i;
					outputString.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return outputString.ToString();
			}
			catch (Exception e)
			{
				// Any exception while building the text is logged at Error level when that level
				// is enabled, and a marker string is returned in place of throwing.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}
		/// <summary>
		/// Verify all cardinality constraints of all attributes in this message
		/// </summary>
		public void Validate()
		{
			// The count is read once before the loop, and each item is fetched through the
			// bounds-checked indexer.
			int nItems = m_Items.Count;
			for (int i = 0; i < nItems; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Read a Sequence Collection from an input message.
		/// </summary>
		/// <param name="inputSq">Input sequence element</param>
		public void Read(SQ inputSq)
		{
			// Creates a new Item for each sequence item in the input SQ and appends it, so reading
			// into a collection that already has items keeps the old ones.
			foreach (LorbeRio.Common.Lib.DataElement.Sequence inputMsg in inputSq)
			{
				Item item = new Item();
				item.Read(inputMsg);
				m_Items.Add(item);
			}
		}
		/// <summary>
		/// Write the sequence as an element. This is used when writing a Sequence to a stream or when
		/// building a Dicom Command, which is an Attribute List of all group 0000 attributes.
		/// </summary>
		/// <param name="outputSq">Output sequence element</param>
		public void Write(SQ outputSq)
		{
			// Each item adds its own sequence item to outputSq, in list order.
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Write a Sequnce Collection to an output message. The collection is written as a single element, named with the
		/// tag of this sequence.
		/// </summary>
		/// <param name="outputMsg">
		/// A reference to the Sequence that is the parent of the element that this collection is to be written to.
		/// </param>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// Builds a new SQ with a fixed tag and adds it even when the collection is empty;
			// callers such as Item.DoWrite test Count before calling.
			SQ sq = new SQ(new DicomTag(0xFFFAFFFA));
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		public Collection CopyTo(Collection to)
		{
			// Appends copies to the target without clearing it, so items already in the target
			// stay in front of the copied ones.
			foreach(Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		/// <summary>
		/// Into a fresh collection this yields an item-by-item copy; m_Mandatory is not carried
		/// over and keeps its Unspecified default.
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		/// <summary>
		/// Clear the collection by removing all items.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
		/// <summary>
		/// The C# foreach statement uses this method's MoveNext/Current pattern directly, with no
		/// IEnumerable interface.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		#endregion // Public Methods
      
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item, so MoveNext must be called before Current is read.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				++nIndex;
				// Compares against the live Count on every call, so items appended during
				// iteration are also visited.
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				// Goes through the checked indexer, so reading Current before the first MoveNext
				// (index -1) or after the end throws ArgumentOutOfRangeException.
				get { return m_Collection[nIndex]; }
			}
		}
	}
	#endregion // Collection class
}

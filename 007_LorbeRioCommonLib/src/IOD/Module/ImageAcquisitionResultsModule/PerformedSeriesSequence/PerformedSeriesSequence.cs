/*
 * Models a DICOM Performed Series Sequence: `Item` holds the attributes of one sequence item as
 * typed data elements plus nested sequence collections, and `Collection` keeps the items in order.
 * Reading starts at `Collection.Read`, which builds a fresh `Item` for each item of an SQ.
 * `Item.Read` then sends each group to a group reader that matches element numbers. Writing goes
 * the other way: `Collection.Write(Sequence)` wraps every item in a new SQ, each `Item` adds its
 * own sequence item, and `DoWrite` emits only elements whose `Mandatory` setting and content allow
 * it. `Copy` rebuilds items through each element's own `Copy`, and `Validate` walks every element
 * and nested collection.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedSeriesSequence
{
	#region Item
	/// <summary>
	/// Create assigns all ten fields from the constructor, so the accessors below index them
	/// without null checks. Six fields are single-valued elements wrapped by Set/GetFirst pairs;
	/// four are nested sequence collections wrapped by GetAppend/GetFirst.
	/// </summary>
	public class Item : ItemBase
	{
		// Elements
		PN		m_PerformingPhysiciansName;							// (0008,1050)
		/// <summary>
		/// Nested sequences are held as collections rather than data elements, so `DoWrite` writes
		/// them through their own Write and `Read` fills them only from SQ elements.
		/// </summary>
		PerformingPhysicianIdentificationSequence.Collection
				m_PerformingPhysicianIdentificationSequence;		// (0008,1052)
		PN		m_OperatorsName;									// (0008,1070)
		OperatorIdentificationSequence.Collection
				m_OperatorIdentificationSequence;					// (0008,1072)
		LO		m_ProtocolName;										// (0018,1030)
		UI		m_SeriesInstanceUID;								// (0020,000E)
		LO		m_SeriesDescription;								// (0008,103E)
		AE		m_RetrieveAETitle;									// (0008,0054)
		ReferencedImageSequence.Collection
				m_ReferencedImageSequence;							// (0008,1140)
		ReferencedNonImageCompositeSOPInstanceSequence.Collection
				m_ReferencedNonImageCompositeSOPInstanceSequence;	// (0040,0220)

		// (0008,1050)
		public PN PerformingPhysiciansName
		{
			get { return m_PerformingPhysiciansName; }
		}
		/// <summary>
		/// Clears any earlier values, sizes the element to one slot, then fills slot 0, so after
		/// the call the element holds exactly this one name.
		/// </summary>
		public void Set_PerformingPhysiciansName(PersonName value)
		{
			m_PerformingPhysiciansName.Empty();
			m_PerformingPhysiciansName.Count = 1;
			m_PerformingPhysiciansName[0] = value;
		}
		/// <summary>
		/// Returns only slot 0 when several values were read; with zero values the caller's default
		/// comes back unchanged, which may be null.
		/// </summary>
		public PersonName GetFirst_PerformingPhysiciansName(PersonName defaultValue)
		{
			if (m_PerformingPhysiciansName.Count == 0)
				return defaultValue;
			return m_PerformingPhysiciansName[0];
		}
		/// <summary>
		/// Unlike the overload above, an empty element is treated as an error rather than a missing
		/// value.
		/// </summary>
		public PersonName GetFirst_PerformingPhysiciansName()
		{
			if (m_PerformingPhysiciansName.Count == 0)
				throw new ApplicationException("PerformingPhysiciansName is empty");
			return m_PerformingPhysiciansName[0];
		}

		// (0008,1052)
		public PerformingPhysicianIdentificationSequence.Collection
				PerformingPhysicianIdentificationSequence
		{
			get { return m_PerformingPhysicianIdentificationSequence; }
		}
		/// <summary>
		/// Creates an item only when the collection is empty, otherwise returns the existing first
		/// item, so repeated calls always hand back the same item and never add a second one.
		/// </summary>
		public PerformingPhysicianIdentificationSequence.Item GetAppend_PerformingPhysicianIdentificationSequence()
		{
			if (m_PerformingPhysicianIdentificationSequence.Count == 0)
				m_PerformingPhysicianIdentificationSequence.Append();
			return m_PerformingPhysicianIdentificationSequence[0];
		}
		/// <summary>
		/// Throws instead of creating, for callers that need the item to exist already.
		/// </summary>
		public PerformingPhysicianIdentificationSequence.Item GetFirst_PerformingPhysicianIdentificationSequence()
		{
			if (m_PerformingPhysicianIdentificationSequence.Count == 0)
				throw new ApplicationException("PerformingPhysicianIdentificationSequence is empty");
			return m_PerformingPhysicianIdentificationSequence[0];
		}
		public PerformingPhysicianIdentificationSequence.Item GetFirst_PerformingPhysicianIdentificationSequence(PerformingPhysicianIdentificationSequence.Item defaultValue)
		{
			if (m_PerformingPhysicianIdentificationSequence.Count == 0)
				return defaultValue;
			return m_PerformingPhysicianIdentificationSequence[0];
		}

		// (0008,1070)
		public PN OperatorsName
		{
			get { return m_OperatorsName; }
		}
		/// <summary>
		/// Same replace-with-one-value pattern as Set_PerformingPhysiciansName.
		/// </summary>
		public void Set_OperatorsName(PersonName value)
		{
			m_OperatorsName.Empty();
			m_OperatorsName.Count = 1;
			m_OperatorsName[0] = value;
		}
		public PersonName GetFirst_OperatorsName(PersonName defaultValue)
		{
			if (m_OperatorsName.Count == 0)
				return defaultValue;
			return m_OperatorsName[0];
		}
		public PersonName GetFirst_OperatorsName()
		{
			if (m_OperatorsName.Count == 0)
				throw new ApplicationException("OperatorsName is empty");
			return m_OperatorsName[0];
		}

		// (0008,1072)
		public OperatorIdentificationSequence.Collection OperatorIdentificationSequence
		{
			get { return m_OperatorIdentificationSequence; }
		}
		/// <summary>
		/// Same create-if-empty rule as GetAppend_PerformingPhysicianIdentificationSequence.
		/// </summary>
		public OperatorIdentificationSequence.Item GetAppend_OperatorIdentificationSequence()
		{
			if (m_OperatorIdentificationSequence.Count == 0)
				m_OperatorIdentificationSequence.Append();
			return m_OperatorIdentificationSequence[0];
		}
		public OperatorIdentificationSequence.Item GetFirst_OperatorIdentificationSequence()
		{
			if (m_OperatorIdentificationSequence.Count == 0)
				throw new ApplicationException("OperatorIdentificationSequence is empty");
			return m_OperatorIdentificationSequence[0];
		}
		public OperatorIdentificationSequence.Item GetFirst_OperatorIdentificationSequence(
				OperatorIdentificationSequence.Item defaultValue)
		{
			if (m_OperatorIdentificationSequence.Count == 0)
				return defaultValue;
			return m_OperatorIdentificationSequence[0];
		}

		// (0018,1030)
		public LO ProtocolName
		{
			get { return m_ProtocolName; }
		}
		/// <summary>
		/// Any earlier values of Protocol Name are discarded; a null value is stored as given.
		/// </summary>
		public void Set_ProtocolName(string value)
		{
			m_ProtocolName.Empty();
			m_ProtocolName.Count = 1;
			m_ProtocolName[0] = value;
		}
		public string GetFirst_ProtocolName(string defaultValue)
		{
			if (m_ProtocolName.Count == 0)
				return defaultValue;
			return m_ProtocolName[0];
		}
		public string GetFirst_ProtocolName()
		{
			if (m_ProtocolName.Count == 0)
				throw new ApplicationException("ProtocolName is empty");
			return m_ProtocolName[0];
		}

		// (0020,000E)
		public UI SeriesInstanceUID
		{
			get { return m_SeriesInstanceUID; }
		}
		/// <summary>
		/// Single-valued by construction; GetFirst_SeriesInstanceUID reads back slot 0.
		/// </summary>
		public void Set_SeriesInstanceUID(string value)
		{
			m_SeriesInstanceUID.Empty();
			m_SeriesInstanceUID.Count = 1;
			m_SeriesInstanceUID[0] = value;
		}
		public string GetFirst_SeriesInstanceUID(string defaultValue)
		{
			if (m_SeriesInstanceUID.Count == 0)
				return defaultValue;
			return m_SeriesInstanceUID[0];
		}
		public string GetFirst_SeriesInstanceUID()
		{
			if (m_SeriesInstanceUID.Count == 0)
				throw new ApplicationException("SeriesInstanceUID is empty");
			return m_SeriesInstanceUID[0];
		}

		// (0008,103E)
		public LO SeriesDescription
		{
			get { return m_SeriesDescription; }
		}
		public void Set_SeriesDescription(string value)
		{
			m_SeriesDescription.Empty();
			m_SeriesDescription.Count = 1;
			m_SeriesDescription[0] = value;
		}
		public string GetFirst_SeriesDescription(string defaultValue)
		{
			if (m_SeriesDescription.Count == 0)
				return defaultValue;
			return m_SeriesDescription[0];
		}
		public string GetFirst_SeriesDescription()
		{
			if (m_SeriesDescription.Count == 0)
				throw new ApplicationException("SeriesDescription is empty");
			return m_SeriesDescription[0];
		}

		// (0008,0054)
		public AE RetrieveAETitle
		{
			get { return m_RetrieveAETitle; }
		}
		public void Set_RetrieveAETitle(string value)
		{
			m_RetrieveAETitle.Empty();
			m_RetrieveAETitle.Count = 1;
			m_RetrieveAETitle[0] = value;
		}
		public string GetFirst_RetrieveAETitle(string defaultValue)
		{
			if (m_RetrieveAETitle.Count == 0)
				return defaultValue;
			return m_RetrieveAETitle[0];
		}
		public string GetFirst_RetrieveAETitle()
		{
			if (m_RetrieveAETitle.Count == 0)
				throw new ApplicationException("RetrieveAETitle is empty");
			return m_RetrieveAETitle[0];
		}

		// (0008,1140)
		public ReferencedImageSequence.Collection ReferencedImageSequence
		{
			get { return m_ReferencedImageSequence; }
		}
		/// <summary>
		/// Returns the first referenced image item, creating it only if none exist yet; to add more
		/// items, call Append on the collection.
		/// </summary>
		public ReferencedImageSequence.Item GetAppend_ReferencedImageSequence()
		{
			if (m_ReferencedImageSequence.Count == 0)
				m_ReferencedImageSequence.Append();
			return m_ReferencedImageSequence[0];
		}
		public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence()
		{
			if (m_ReferencedImageSequence.Count == 0)
				throw new ApplicationException("ReferencedImageSequence is empty");
			return m_ReferencedImageSequence[0];
		}
		public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence(ReferencedImageSequence.Item defaultValue)
		{
			if (m_ReferencedImageSequence.Count == 0)
				return defaultValue;
			return m_ReferencedImageSequence[0];
		}

		// (0040,0220)
		public ReferencedNonImageCompositeSOPInstanceSequence.Collection
				ReferencedNonImageCompositeSOPInstanceSequence
		{
			get { return m_ReferencedNonImageCompositeSOPInstanceSequence; }
		}
		public ReferencedNonImageCompositeSOPInstanceSequence.Item GetAppend_ReferencedNonImageCompositeSOPInstanceSequence()
		{
			if (m_ReferencedNonImageCompositeSOPInstanceSequence.Count == 0)
				m_ReferencedNonImageCompositeSOPInstanceSequence.Append();
			return m_ReferencedNonImageCompositeSOPInstanceSequence[0];
		}
		public ReferencedNonImageCompositeSOPInstanceSequence.Item GetFirst_ReferencedNonImageCompositeSOPInstanceSequence()
		{
			if (m_ReferencedNonImageCompositeSOPInstanceSequence.Count == 0)
				throw new ApplicationException("ReferencedNonImageCompositeSOPInstanceSequence is empty");
			return m_ReferencedNonImageCompositeSOPInstanceSequence[0];
		}
		public ReferencedNonImageCompositeSOPInstanceSequence.Item GetFirst_ReferencedNonImageCompositeSOPInstanceSequence(
				ReferencedNonImageCompositeSOPInstanceSequence.Item defaultValue)
		{
			if (m_ReferencedNonImageCompositeSOPInstanceSequence.Count == 0)
				return defaultValue;
			return m_ReferencedNonImageCompositeSOPInstanceSequence[0];
		}

		// Construction
		public Item()
		{
			// Every element must exist before Read, Write or Copy touch it, which is why Create
			// runs here and not lazily.
			Create();
		}
		private void Create()
		{
			// Elements
			m_PerformingPhysiciansName = new PN(DicomTag.PerformingPhysicianName);								// (0008,1050)
			// The single-valued elements are marked Optional, so `DoWrite` emits them only when
			// they hold at least one value; the sequence collections below keep whatever
			// `Mandatory` they start with.
			m_PerformingPhysiciansName.Mandatory = Mandatories.Optional;
			m_PerformingPhysicianIdentificationSequence = new PerformingPhysicianIdentificationSequence.Collection();	// (0008,1052)
			m_OperatorsName = new PN(DicomTag.OperatorsName);													// (0008,1070)
			m_OperatorsName.Mandatory = Mandatories.Optional;
			m_OperatorIdentificationSequence = new OperatorIdentificationSequence.Collection();					// (0008,1072)
			m_ProtocolName = new LO(DicomTag.ProtocolName);														// (0018,1030)
			m_ProtocolName.Mandatory = Mandatories.Optional;
			m_SeriesInstanceUID = new UI(DicomTag.SeriesInstanceUID);											// (0020,000E)
			m_SeriesInstanceUID.Mandatory = Mandatories.Optional;
			m_SeriesDescription = new LO(DicomTag.SeriesDescription);											// (0008,103E)
			m_SeriesDescription.Mandatory = Mandatories.Optional;
			m_RetrieveAETitle = new AE(DicomTag.RetrieveAETitle);												// (0008,0054)
			m_RetrieveAETitle.Mandatory = Mandatories.Optional;
			m_ReferencedImageSequence = new ReferencedImageSequence.Collection();								// (0008,1140)
			m_ReferencedNonImageCompositeSOPInstanceSequence = new ReferencedNonImageCompositeSOPInstanceSequence.Collection();	// (0040,0220)
		}

		// One
		public void Write(SQ outputSq)
		{
			// AddItem opens a new item inside the caller's SQ, and `DoWrite` fills that item, so
			// each Item becomes exactly one item of the sequence.
			Sequence item = outputSq.AddItem();
			DoWrite(item);
		}
		// Diagnostic
		public string Dump(string margin)
		{
			string text = "Unimplemented";
			return text;
		}
		// Copy
		public Item CopyTo(Item to)
		{
			// Elements
			to.m_PerformingPhysiciansName = (PN) m_PerformingPhysiciansName.Copy();				// (0008,1050)
			// Each field of the target is replaced with a copy produced by the source element's
			// own Copy, and nothing in the target is merged with what it held before.
			to.m_PerformingPhysicianIdentificationSequence = m_PerformingPhysicianIdentificationSequence.Copy();
																								// (0008,1052)
			to.m_OperatorsName = (PN) m_OperatorsName.Copy();									// (0008,1070)
			to.m_OperatorIdentificationSequence = m_OperatorIdentificationSequence.Copy();		// (0008,1072)
			to.m_ProtocolName = (LO) m_ProtocolName.Copy();										// (0018,1030)
			to.m_SeriesInstanceUID = (UI) m_SeriesInstanceUID.Copy();							// (0020,000E)
			to.m_SeriesDescription = (LO) m_SeriesDescription.Copy();							// (0008,103E)
			to.m_RetrieveAETitle = (AE) m_RetrieveAETitle.Copy();								// (0008,0054)
			to.m_ReferencedImageSequence = m_ReferencedImageSequence.Copy();					// (0008,1140)
			to.m_ReferencedNonImageCompositeSOPInstanceSequence = m_ReferencedNonImageCompositeSOPInstanceSequence.Copy();
																								// (0040,0220)
			return to;		// now a copy of from
		}
		/// <summary>
		/// Returns object rather than Item, which lets `Collection.CopyTo` add the result straight
		/// to its untyped list.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		// Write
		public void DoWrite(Sequence outputMsg)
		{
			// Elements
			if (m_PerformingPhysiciansName.Mandatory != Mandatories.DontSend)					// (0008,1050)
				if (m_PerformingPhysiciansName.Mandatory == Mandatories.ReqEmpty ||
						m_PerformingPhysiciansName.Count > 0)
					outputMsg.Add(m_PerformingPhysiciansName, Sequence.DupFlag.Replace);
			// Each element passes the same two gates: DontSend always skips it; otherwise it is
			// written when its Mandatory is ReqEmpty or it holds at least one value. For example,
			// an Optional element with Count 0 is skipped, while a ReqEmpty element with Count 0
			// is written empty.
			if (m_PerformingPhysicianIdentificationSequence.Mandatory != Mandatories.DontSend)	// (0008,1052)
				if (m_PerformingPhysicianIdentificationSequence.Mandatory == Mandatories.ReqEmpty ||
						m_PerformingPhysicianIdentificationSequence.Count > 0)
					m_PerformingPhysicianIdentificationSequence.Write(outputMsg);
			if (m_OperatorsName.Mandatory != Mandatories.DontSend)								// (0008,1070)
				if (m_OperatorsName.Mandatory == Mandatories.ReqEmpty || m_OperatorsName.Count > 0)
					outputMsg.Add(m_OperatorsName, Sequence.DupFlag.Replace);
			// Sequence collections write a whole SQ element through their own Write, rather than
			// going through outputMsg.Add as the single elements do.
			if (m_OperatorIdentificationSequence.Mandatory != Mandatories.DontSend)				// (0008,1072)
				if (m_OperatorIdentificationSequence.Mandatory == Mandatories.ReqEmpty ||
						m_OperatorIdentificationSequence.Count > 0)
					m_OperatorIdentificationSequence.Write(outputMsg);
			if (m_ProtocolName.Mandatory != Mandatories.DontSend)								// (0018,1030)
				if (m_ProtocolName.Mandatory == Mandatories.ReqEmpty || m_ProtocolName.Count > 0)
					outputMsg.Add(m_ProtocolName, Sequence.DupFlag.Replace);
			if (m_SeriesInstanceUID.Mandatory != Mandatories.DontSend)							// (0020,000E)
				if (m_SeriesInstanceUID.Mandatory == Mandatories.ReqEmpty ||
						m_SeriesInstanceUID.Count > 0)
					outputMsg.Add(m_SeriesInstanceUID, Sequence.DupFlag.Replace);
			if (m_SeriesDescription.Mandatory != Mandatories.DontSend)							// (0008,103E)
				if (m_SeriesDescription.Mandatory == Mandatories.ReqEmpty ||
						m_SeriesDescription.Count > 0)
					outputMsg.Add(m_SeriesDescription, Sequence.DupFlag.Replace);
			if (m_RetrieveAETitle.Mandatory != Mandatories.DontSend)							// (0008,0054)
				if (m_RetrieveAETitle.Mandatory == Mandatories.ReqEmpty ||
						m_RetrieveAETitle.Count > 0)
					outputMsg.Add(m_RetrieveAETitle, Sequence.DupFlag.Replace);
			if (m_ReferencedImageSequence.Mandatory != Mandatories.DontSend)					// (0008,1140)
				if (m_ReferencedImageSequence.Mandatory == Mandatories.ReqEmpty ||
						m_ReferencedImageSequence.Count > 0)
					m_ReferencedImageSequence.Write(outputMsg);
			// Last gated block; elements are added in this fixed order, and Replace means any
			// same-tag element already in outputMsg is overwritten rather than duplicated.
			if (m_ReferencedNonImageCompositeSOPInstanceSequence.Mandatory != Mandatories.DontSend)
																								// (0040,0220)
				if (m_ReferencedNonImageCompositeSOPInstanceSequence.Mandatory == Mandatories.ReqEmpty ||
						m_ReferencedNonImageCompositeSOPInstanceSequence.Count > 0)
					m_ReferencedNonImageCompositeSOPInstanceSequence.Write(outputMsg);
		}
		// Read

		private void ReadGroup0008(Group group)
		{
			// Matches on the element number alone, since the group is fixed by the caller;
			// elements not listed in the switch are skipped silently.
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
				case 0x1050:
					// (0008,1050) PN Performing Physician's Name
					{
						Type[] dataElementTypes = new Type[] {
								typeof(PN) };
						// SetDataElement receives the list of element classes allowed for this
						// tag, here only PN.
						SetDataElement(ref m_PerformingPhysiciansName, dataElement, dataElementTypes);
					}
					break;
				// A sequence tag that arrives as anything other than an SQ is ignored, so the
				// collection keeps its current items.
				case 0x1052:
					// (0008,1052) SQ Performing Physician Identification Sequence (SR-SOP)
					if (dataElement is SQ)
						m_PerformingPhysicianIdentificationSequence.Read((SQ) dataElement);
					break;
				case 0x1070:
					// (0008,1070) PN Operator's Name
					{
						Type[] dataElementTypes = new Type[] {
								typeof(PN) };
						SetDataElement(ref m_OperatorsName, dataElement, dataElementTypes);
					}
					break;
				case 0x1072:
					// (0008,1072) SQ Operator Identification Sequence
					if (dataElement is SQ)
						m_OperatorIdentificationSequence.Read((SQ) dataElement);
					break;
				// Case order in the switch has no effect; each element is matched on its number as
				// the group is walked.
				case 0x103E:
					// (0008,103E) LO Series Description
					{
						Type[] dataElementTypes = new Type[] {
								typeof(LO) };
						SetDataElement(ref m_SeriesDescription, dataElement, dataElementTypes);
					}
					break;
				case 0x1140:
					// (0008,1140) SQ Referenced Image Sequence (SR-SOP)
					if (dataElement is SQ)
						m_ReferencedImageSequence.Read((SQ) dataElement);
					break;
				case 0x0054:
					// (0008,0054) AE Retrieve AE Title
					{
						Type[] dataElementTypes = new Type[] {
								typeof(AE) };
						SetDataElement(ref m_RetrieveAETitle, dataElement, dataElementTypes);
					}
					break;
				}
			}
		}
		private void ReadGroup0018(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
				// Protocol Name is the only element read from group 0018.
				case 0x1030:
					// (0018,1030) LO Protocol Name
					{
						Type[] dataElementTypes = new Type[] {
								typeof(LO) };
						SetDataElement(ref m_ProtocolName, dataElement, dataElementTypes);
					}
					break;
				}
			}
		}
		private void ReadGroup0020(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
				// Group 0020 contributes only the Series Instance UID.
				case 0x000E:
					// (0020,000E) UI Series Instance UID
					{
						Type[] dataElementTypes = new Type[] {
								typeof(UI) };
						SetDataElement(ref m_SeriesInstanceUID, dataElement, dataElementTypes);
					}
					break;
				}
			}
		}
		private void ReadGroup0040(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
				// Only the non-image composite reference sequence is read from group 0040.
				case 0x0220:
					// (0040,0220) SQ Referenced Non-Image Composite SOP Instance Sequence
					if (dataElement is SQ)
						m_ReferencedNonImageCompositeSOPInstanceSequence.Read((SQ) dataElement);
					break;
				}
			}
		}
		/// <summary>
		/// Groups other than 0008, 0018, 0020 and 0040 are ignored, and elements already set and
		/// absent from inputMsg keep their current values.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
				case 0x0008:
					ReadGroup0008(group);
					break;
				case 0x0018:
					ReadGroup0018(group);
					break;
				case 0x0020:
					ReadGroup0020(group);
					break;
				case 0x0040:
					ReadGroup0040(group);
					break;
				}
			}
		}
		// Validation
		public void Validate()
		{
			// Single elements check their value counts, and nested collections validate each of
			// their items in turn.
			m_PerformingPhysiciansName.ValidateCount();
			m_PerformingPhysicianIdentificationSequence.Validate();
			m_OperatorsName.ValidateCount();
			m_OperatorIdentificationSequence.Validate();
			m_ProtocolName.ValidateCount();
			m_SeriesInstanceUID.ValidateCount();
			m_SeriesDescription.ValidateCount();
			m_RetrieveAETitle.ValidateCount();
			m_ReferencedImageSequence.Validate();
			m_ReferencedNonImageCompositeSOPInstanceSequence.Validate();
		}
	}
	#endregion

	#region Collection
	/// <summary>
	/// Ordered list of Item objects, filled by Read or Append and written as a single Performed
	/// Series Sequence SQ.
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Untyped list; every entry is added as an Item or as the object returned by `Item.Copy`,
		/// and the indexer casts back to Item.
		/// </summary>
		ArrayList m_Items = new ArrayList();
		public Item this[int index]
		{
			get
			{
				const string Error = "Sequence PerformedSeriesSequence element #{0} does not exist";
				// Rejects negative indexes and indexes at or beyond Count, so with three items
				// only 0, 1 and 2 are valid.
				if (index < 0 || index >= m_Items.Count)
					throw new ArgumentOutOfRangeException("index", index, string.Format(Error, index.ToString()));
				return (Item) m_Items[index];
			}
			set
			{
				const string Error = "Sequence PerformedSeriesSequence element #{0} does not exist";
				// The setter only replaces an existing slot and cannot grow the list; use Append
				// for that.
				if (index < 0 || index >= m_Items.Count)
					throw new ArgumentOutOfRangeException("index", index, string.Format(Error, index.ToString()));
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Starts as Unspecified; the parent's write logic can compare it against DontSend or
		/// ReqEmpty to decide whether this sequence is written.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Creates a blank Item, whose elements already exist through its constructor, and appends
		/// it at the end.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		/// <summary>
		/// Stores the given reference as is, without copying, so later changes through either
		/// reference show up in the collection.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		public int Count
		{
			get { return m_Items.Count; }
		}
		/// <summary>
		/// Builds one header line, then a numbered heading per item followed by that item's own
		/// dump text.
		/// </summary>
		public string Dump(string margin)
		{
			StringBuilder sb;
			int i;
			string temp;
			try
			{
				sb = new StringBuilder();
				sb.Append(margin + "PerformedSeriesSequence\r\n");
				i = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				temp = sb.ToString();
			}
			catch (Exception e)
			{		// Don't allow any errors to propagate
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
					Logger.LogMsg.Error(LogInfo.Subsystem, e);
				temp = "*** Dump Error ***";
			}
			return temp;
		}
		// Check mandatory DataElements and throw exception if any mandatory are missing
		// Will throw immediately on first missing mandatory DataElement
		//		message indicates exactly where
		public void Validate()
		{
			// Items are checked in index order through the indexer, so the first failing item
			// stops the loop.
			int x, i;
			x = m_Items.Count;
			for (i = 0; i < x; i++)
				this[i].Validate();
		}
		// Read
		public void Read(SQ inputSq)
		{
			// Each sequence item of the SQ becomes a new Item appended after any items already
			// held, and nothing is cleared first.
			Item newItem;
			foreach (Sequence inputMsg in inputSq)
			{
				newItem = new Item();
				newItem.Read(inputMsg);
				m_Items.Add(newItem);
			}
		}

		// Write into SQ (can be empty)
		public void Write(SQ outputSq)
		{
			// With zero items nothing is added, so the SQ stays empty.
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		// As Sequence
		public void Write(Sequence outputMsg)
		{
			// Always creates the SQ with the Performed Series Sequence tag and adds it even when
			// the collection is empty; Replace overwrites any element with that tag already in
			// outputMsg.
			SQ sq = new SQ(DicomTag.PerformedSeriesSequence);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		public Collection CopyTo(Collection to)
		{
			// Appends copies of every item to the target after whatever it already holds, without
			// clearing it first.
			foreach (Item item in m_Items)
				to.m_Items.Add(item.Copy());
			return to;		// now a copy of from
		}
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Removes all items and leaves the Mandatory setting unchanged.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
		/// <summary>
		/// Supplies GetEnumerator with a MoveNext and Current pattern, which is enough for C#
		/// foreach even though the class implements no enumerable interface.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		/// <summary>
		/// Index-based cursor; it reads Count on every step, so items appended during a loop are
		/// also visited.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item, so the first MoveNext lands on index 0.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				// Advances first, then reports whether the new index is still in range; for two
				// items it returns true, true, then false.
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get
				{
					// Goes through the checked indexer, so reading Current before MoveNext or
					// after it returns false throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		}
	}
	#endregion
}

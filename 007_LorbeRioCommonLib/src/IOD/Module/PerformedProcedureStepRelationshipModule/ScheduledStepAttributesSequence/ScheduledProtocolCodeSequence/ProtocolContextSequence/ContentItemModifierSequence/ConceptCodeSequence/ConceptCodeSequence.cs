/*
 * Maps one item of a DICOM code sequence between the library's generic Sequence and Group data and
 * typed element fields, and keeps a list of such items. Item holds ten optional elements: Read
 * fills them from group 8 of an incoming item, DoWrite emits them into an outgoing item, and Set_
 * and GetFirst_ methods reach their first value. Collection owns the Item list: Read builds one
 * Item per sequence entry, and Write adds one output entry per Item in list order. Each Item must
 * be built through its constructor, since its fields stay null until Create runs.
 */
using LorbeRio.Common.Lib.DataElement;
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
	/// <summary>
	/// One sequence item whose ten elements each live in their own field, are allocated in Create,
	/// read through ReadGroup0008 and written through DoWrite; adding an element means touching all
	/// four places plus CopyTo and Validate.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Element objects are replaced by reference during Read and copied one by one in CopyTo,
		/// so each field is reassigned in place rather than kept fixed after construction.
		/// </summary>
		private SH m_CodeValue;
		public SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}
		///<summary>Set the first CodeValue in the collection </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		///<summary>Return the first CodeValue in the collection
		/// if it exists, otherwise, return the default.</summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}
		///<summary>Return the first CodeValue in the collection
		/// if it exists, otherwise, throw an exception.</summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		/// <summary>
		/// Same set and get pattern as CodeValue: the setter leaves one value and the getters look
		/// only at index 0.
		/// </summary>
		private SH m_CodingSchemeDesignator;
		public SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
		}
		///<summary>Set the first CodingSchemeDesignator in the collection </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		///<summary>Return the first CodingSchemeDesignator in the collection
		/// if it exists, otherwise, return the default.</summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		///<summary>Return the first CodingSchemeDesignator in the collection
		/// if it exists, otherwise, throw an exception.</summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// Follows the same pattern as the two SH fields above, with its own tag and the same
		/// Optional requirement.
		/// </summary>
		private SH m_CodingSchemeVersion;
		public SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
		}
		///<summary>Set the first CodingSchemeVersion in the collection </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		///<summary>Return the first CodingSchemeVersion in the collection
		/// if it exists, otherwise, return the default.</summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		///<summary>Return the first CodingSchemeVersion in the collection
		/// if it exists, otherwise, throw an exception.</summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// Unlike the SH fields, this element uses the LO type, so ReadGroup0008 accepts only LO
		/// for it.
		/// </summary>
		private LO m_CodeMeaning;
		public LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
		}
		///<summary>Set the first CodeMeaning in the collection </summary>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		///<summary>Return the first CodeMeaning in the collection
		/// if it exists, otherwise, return the default.</summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}
		///<summary>Return the first CodeMeaning in the collection
		/// if it exists, otherwise, throw an exception.</summary>
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		/// <summary>
		/// A CS element; ReadGroup0008 maps element 271 here, even though its switch case sits
		/// between those for 260 and 261.
		/// </summary>
		private CS m_ContextIdentifier;
		public CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
		}
		///<summary>Set the first ContextIdentifier in the collection </summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		///<summary>Return the first ContextIdentifier in the collection
		/// if it exists, otherwise, return the default.</summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}
		///<summary>Return the first ContextIdentifier in the collection
		/// if it exists, otherwise, throw an exception.</summary>
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		private CS m_MappingResource;
		public CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}
		}
		///<summary>Set the first MappingResource in the collection </summary>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		///<summary>Return the first MappingResource in the collection
		/// if it exists, otherwise, return the default.</summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}
		///<summary>Return the first MappingResource in the collection
		/// if it exists, otherwise, throw an exception.</summary>
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		private DT m_ContextGroupVersion;
		public DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}
		///<summary>Set the first ContextGroupVersion in the collection </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		///<summary>Return the first ContextGroupVersion in the collection
		/// if it exists, otherwise, return the default.</summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}
		///<summary>Return the first ContextGroupVersion in the collection
		/// if it exists, otherwise, throw an exception.</summary>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		private CS m_ContextGroupExtensionFlag;
		public CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}
		///<summary>Set the first ContextGroupExtensionFlag in the collection </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		///<summary>Return the first ContextGroupExtensionFlag in the collection
		/// if it exists, otherwise, return the default.</summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		///<summary>Return the first ContextGroupExtensionFlag in the collection
		/// if it exists, otherwise, throw an exception.</summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		private DT m_ContextGroupLocalVersion;
		public DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}
		///<summary>Set the first ContextGroupLocalVersion in the collection </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		///<summary>Return the first ContextGroupLocalVersion in the collection
		/// if it exists, otherwise, return the default.</summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		///<summary>Return the first ContextGroupLocalVersion in the collection
		/// if it exists, otherwise, throw an exception.</summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// The only UI element in the item, and ReadGroup0008 accepts only the UI type for it.
		/// </summary>
		private UI m_ContextGroupExtensionCreatorUID;
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}
		///<summary>Set the first ContextGroupExtensionCreatorUID in the collection </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		///<summary>Return the first ContextGroupExtensionCreatorUID in the collection
		/// if it exists, otherwise, return the default.</summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		///<summary>Return the first ContextGroupExtensionCreatorUID in the collection
		/// if it exists, otherwise, throw an exception.</summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Create must run here because every accessor, Read and DoWrite use the element fields
		/// without any null check.
		/// </summary>
		public Item()
		{
			Create();
		}

		private void Create()
		{
			// Each element gets its full tag; for example 524544 is 8 × 65536 + 256, group 8 and
			// element 256, the same pair ReadGroup0008 routes to m_CodeValue, so constructor tags
			// and switch cases must stay in step.
			m_CodeValue = new SH(524544);
			// Every element starts Optional, so with no further changes DoWrite emits only
			// elements that hold at least one value.
			m_CodeValue.Mandatory = Mandatories.Optional;

			m_CodingSchemeDesignator = new SH(524546);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new SH(524547);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_CodeMeaning = new LO(524548);
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			m_ContextIdentifier = new CS(524559);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			m_MappingResource = new CS(524549);
			m_MappingResource.Mandatory = Mandatories.Optional;

			m_ContextGroupVersion = new DT(524550);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionFlag = new CS(524555);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			m_ContextGroupLocalVersion = new DT(524551);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new UI(524557);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

		}

		/// <summary>
		/// AddItem opens a new entry in the target sequence and DoWrite fills it, so each call adds
		/// one more entry rather than overwriting an earlier one.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Each element is duplicated through its own Copy and cast back to its concrete type, then
		/// stored in the target's fields; the target object itself is returned so calls can be
		/// chained.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_CodeValue = (SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}

		/// <summary>
		/// Returns object, not Item, so callers must cast; Collection.CopyTo stores the result in
		/// its ArrayList and the indexer casts it back.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// For each element, DontSend always suppresses it; otherwise it is written when its
		/// requirement is ReqEmpty or it holds a value. Example: Optional with Count 0 is omitted,
		/// ReqEmpty with Count 0 is written empty, Optional with Count 1 is written.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// The checks are nested so DontSend wins even over ReqEmpty; every Add passes
			// DupFlag.Replace for elements already in the output item.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Dispatches on the element number alone, since Read has already picked group 8; element
		/// numbers not listed are skipped without error.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase de in group)
			{
				ushort element = de.Tag.Element;
				switch (element)
				{
					case 256:
						// Each case passes a one-entry list of allowed types and the field by
						// reference, so SetDataElement can swap in the incoming element object.
						Type[] possibleTypes256 = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodeValue, de, possibleTypes256);
						break;
					case 258:
						Type[] possibleTypes258 = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodingSchemeDesignator, de, possibleTypes258);
						break;
					case 259:
						Type[] possibleTypes259 = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodingSchemeVersion, de, possibleTypes259);
						break;
					case 260:
						Type[] possibleTypes260 = new Type[] { typeof(LO) };
						SetDataElement(ref m_CodeMeaning, de, possibleTypes260);
						break;
					case 271:
						Type[] possibleTypes271 = new Type[] { typeof(CS) };
						SetDataElement(ref m_ContextIdentifier, de, possibleTypes271);
						break;
					case 261:
						Type[] possibleTypes261 = new Type[] { typeof(CS) };
						SetDataElement(ref m_MappingResource, de, possibleTypes261);
						break;
					case 262:
						Type[] possibleTypes262 = new Type[] { typeof(DT) };
						SetDataElement(ref m_ContextGroupVersion, de, possibleTypes262);
						break;
					case 267:
						Type[] possibleTypes267 = new Type[] { typeof(CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, de, possibleTypes267);
						break;
					case 263:
						Type[] possibleTypes263 = new Type[] { typeof(DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, de, possibleTypes263);
						break;
					case 269:
						Type[] possibleTypes269 = new Type[] { typeof(UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, possibleTypes269);
						break;
				}
			}
		}

		/// <summary>
		/// Only group 8 is handled; any other group in the item is skipped, and an element absent
		/// from the input keeps whatever value the field already had.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
					case 8:
						ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>Validate the Item data content</summary>
		public void Validate()
		{
			m_CodeValue.ValidateCount();
			m_CodingSchemeDesignator.ValidateCount();
			m_CodingSchemeVersion.ValidateCount();
			m_CodeMeaning.ValidateCount();
			m_ContextIdentifier.ValidateCount();
			m_MappingResource.ValidateCount();
			m_ContextGroupVersion.ValidateCount();
			m_ContextGroupExtensionFlag.ValidateCount();
			m_ContextGroupLocalVersion.ValidateCount();
			m_ContextGroupExtensionCreatorUID.ValidateCount();

		}

	}
	/// <summary>
	/// Holds Item objects in an untyped ArrayList; the typed indexer, Append and the nested
	/// Enumerator are the intended ways in and out.
	/// </summary>
	public class Collection
	{
		#region Collection
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Valid indexes run from 0 to Count − 1; with three items, index 3 or −1 raises
		/// ArgumentOutOfRangeException with the index in its message.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = String.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index];
			}
			// The setter can only replace an existing slot and applies the same bounds check; new
			// items must go through Append.
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = String.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}
		#endregion Collection

		#region Module Collection
		/// <summary>
		/// Requirement level for the sequence as a whole, starting as Unspecified until a caller
		/// sets it.
		/// </summary>
		Mandatories m_Mandatory = Mandatories.Unspecified;

		public Mandatories Mandatory
		{
			get
			{
				return m_Mandatory;
			}
			set
			{
				m_Mandatory = value;
			}
		}
		#endregion Module Collection
		/// <summary>
		/// Builds a fresh Item, so its elements are allocated and Optional, then adds it at the end
		/// and returns it for the caller to fill.
		/// </summary>
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}

		/// <summary>
		/// No null or duplicate check is made, so the same Item instance can be added twice and
		/// both entries will then share its state.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;

		}

		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
		/// <summary>
		/// Labels each item with its zero-based position and indents its text by four extra spaces;
		/// lines end in carriage return plus line feed.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder buf = new StringBuilder();
				buf.Append(margin + "ConceptCodeSequence\r\n");
				int i = 0;
				foreach (Item c in m_Items)
				{
					buf.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					buf.Append(margin + "  " + c.Dump(margin + "    "));
				}
				return buf.ToString();
			}
			catch (Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
					Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Goes through the bounds-checked indexer in index order; an exception from one item stops
		/// the loop before the later items.
		/// </summary>
		public void Validate()
		{
			int ct = m_Items.Count;
			for (int i = 0; i < ct; i++)
				this[i].Validate();
		}

		/// <summary>
		/// Appends to the existing list and does not clear it first, so reading twice into one
		/// Collection doubles the items.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach (Sequence s in inputSq)
			{
				// A new Item is made per entry so each one starts from freshly created Optional
				// elements before Read fills it.
				Item item = new Item();
				item.Read(s);
				m_Items.Add(item);
			}
		}

		/// <summary>
		/// Writes items in list order into the caller's sequence, each as a new entry through
		/// Item.Write.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// Wraps the items in a new SQ with tag 4235624 and adds it to the message with
		/// DupFlag.Replace; an empty list still yields an SQ with no entries.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ outputSq = new SQ(4235624);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Deep-copies item by item through Item.Copy and appends to the target, keeping any items
		/// the target already holds.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// Supports foreach through the GetEnumerator, MoveNext and Current pattern without
		/// implementing IEnumerator.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at −1 lets the first MoveNext step to index 0; reading Current before
				// that goes through the indexer and raises ArgumentOutOfRangeException.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				// Count is read on every step, so items appended during a loop are visited as
				// well, and the loop ends once the index reaches the current Count.
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}
	}

}

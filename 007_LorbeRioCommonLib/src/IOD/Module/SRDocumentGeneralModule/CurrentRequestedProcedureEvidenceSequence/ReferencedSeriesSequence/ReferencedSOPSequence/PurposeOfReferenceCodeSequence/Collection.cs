/*
 * Models one item of a coded-entry sequence as ten typed group-0008 data elements, plus a
 * Collection that holds a list of such items. Item's constructor calls Create, which builds every
 * element and sets each to Optional. Read routes incoming groups and then element numbers into the
 * matching fields. DoWrite emits each field that is not DontSend and is either ReqEmpty or has
 * values, and Write does this into a fresh item of an SQ. Collection turns each item of an input
 * SQ into a new Item, writes them back under tag (0040,A170), validates each in turn, and copies
 * by building new Items.
 */
using System;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence
{
	//
	// PurposeOfReferenceCodeSequence Item class.
	//
	public class Item : ItemBase
	{
		/// <summary>
		/// Each of the ten fields is created in Create. CopyTo replaces them with copies, and Read
		/// hands them by ref to SetDataElement, so the object a field refers to can change over the
		/// item's life.
		/// </summary>
		private SH           m_CodeValue;		// Tag = (0008,0100)
		private SH           m_CodingSchemeDesignator;		// Tag = (0008,0102)
		private SH           m_CodingSchemeVersion;		// Tag = (0008,0103)
		private LO           m_CodeMeaning;		// Tag = (0008,0104)
		private CS           m_ContextIdentifier;		// Tag = (0008,010F)
		private CS           m_MappingResource;		// Tag = (0008,0105)
		private DT           m_ContextGroupVersion;		// Tag = (0008,0106)
		private CS           m_ContextGroupExtensionFlag;		// Tag = (0008,010B)
		private DT           m_ContextGroupLocalVersion;		// Tag = (0008,0107)
		private UI           m_ContextGroupExtensionCreatorUID;		// Tag = (0008,010D)

		//
		// get/set methods for attribute properties
		//

		// (0008, 0100) CodeValue (Type 2) [1] No enum
		public SH CodeValue
		{
			// Returns the stored element object itself, so values changed through it are the ones
			// DoWrite later emits. A reference taken before CopyTo or Read replaces the field no
			// longer reaches this item's data.
			get
			{
				return m_CodeValue;
			}
		}

		// A wrapper that Clears any existing value and sets the first value.
		public void Set_CodeValue(string value)
		{
			// Earlier values are discarded first and Count is set to 1 before index 0 is assigned.
			// Calling it with "A" and then "B" leaves only "B".
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		// Returns first or defaultValue if Count == 0
		public string GetFirst_CodeValue(string defaultValue)
		{
			// An empty element gives back whatever the caller passed, including null. Otherwise
			// index 0 is returned and any later values are ignored.
			if (m_CodeValue.Count == 0)  return defaultValue;
			return m_CodeValue[0];
		}

		// First or Exception
		public string GetFirst_CodeValue()
		{
			// For callers that treat an empty element as an error; the exception message names the
			// attribute.
			if (m_CodeValue.Count == 0)  throw new ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		// (0008, 0102) CodingSchemeDesignator (Type 2) [1] No enum
		public SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
		}

		// A wrapper that Clears any existing value and sets the first value.
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		// Returns first or defaultValue if Count == 0
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)  return defaultValue;
			return m_CodingSchemeDesignator[0];
		}

		// First or Exception
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)  throw new ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		// (0008, 0103) CodingSchemeVersion (Type 2) [1] No enum
		public SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
		}

		// A wrapper that Clears any existing value and sets the first value.
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		// Returns first or defaultValue if Count == 0
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)  return defaultValue;
			return m_CodingSchemeVersion[0];
		}

		// First or Exception
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)  throw new ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		// (0008, 0104) CodeMeaning (Type 2) [1] No enum
		public LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
		}

		// A wrapper that Clears any existing value and sets the first value.
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		// Returns first or defaultValue if Count == 0
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)  return defaultValue;
			return m_CodeMeaning[0];
		}

		// First or Exception
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)  throw new ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		// (0008, 010F) ContextIdentifier (Type 2) [1] No enum
		public CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
		}

		// A wrapper that Clears any existing value and sets the first value.
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		// Returns first or defaultValue if Count == 0
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)  return defaultValue;
			return m_ContextIdentifier[0];
		}

		// First or Exception
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)  throw new ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		// (0008, 0105) MappingResource (Type 2) [1] No enum
		public CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}
		}

		// A wrapper that Clears any existing value and sets the first value.
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		// Returns first or defaultValue if Count == 0
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)  return defaultValue;
			return m_MappingResource[0];
		}

		// First or Exception
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)  throw new ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		// (0008, 0106) ContextGroupVersion (Type 1) [1] No enum
		public DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}

		// A wrapper that Clears any existing value and sets the first value.
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// The date-time elements take and return DicomDateTime rather than string, but the
			// clear-then-set steps are the same as for the string attributes.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		// Returns first or defaultValue if Count == 0
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)  return defaultValue;
			return m_ContextGroupVersion[0];
		}

		// First or Exception
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)  throw new ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		// (0008, 010B) ContextGroupExtensionFlag (Type 1C) [1] No enum
		public CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}

		// A wrapper that Clears any existing value and sets the first value.
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		// Returns first or defaultValue if Count == 0
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)  return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}

		// First or Exception
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)  throw new ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		// (0008, 0107) ContextGroupLocalVersion (Type 1C) [1] No enum
		public DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}

		// A wrapper that Clears any existing value and sets the first value.
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		// Returns first or defaultValue if Count == 0
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)  return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}

		// First or Exception
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)  throw new ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		// (0008, 010D) ContextGroupExtensionCreatorUID (Type 1C) [1] No enum
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}

		// A wrapper that Clears any existing value and sets the first value.
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		// Returns first or defaultValue if Count == 0
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)  return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}

		// First or Exception
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)  throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Create must run before any accessor, Set_ or GetFirst_ method is used, because each one
		/// dereferences a field that Create assigns.
		/// </summary>
		public Item() : base()
		{
			Create();
		}

		private void Create()
		{
			// Tag = (0008,0100) VR = SH
			m_CodeValue = new SH(new DicomTag(0x0008,0x0100));
			// All ten elements are set to Optional here, whatever Type their header comments give.
			// Under DoWrite's rules an element with Count 0 is therefore left out of the output.
			m_CodeValue.Mandatory = Mandatories.Optional;
			// Tag = (0008,0102) VR = SH
			m_CodingSchemeDesignator = new SH(new DicomTag(0x0008,0x0102));
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			// Tag = (0008,0103) VR = SH
			m_CodingSchemeVersion = new SH(new DicomTag(0x0008,0x0103));
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			// Tag = (0008,0104) VR = LO
			m_CodeMeaning = new LO(new DicomTag(0x0008,0x0104));
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			// Tag = (0008,010F) VR = CS
			m_ContextIdentifier = new CS(new DicomTag(0x0008,0x010F));
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			// Tag = (0008,0105) VR = CS
			m_MappingResource = new CS(new DicomTag(0x0008,0x0105));
			m_MappingResource.Mandatory = Mandatories.Optional;
			// Tag = (0008,0106) VR = DT
			m_ContextGroupVersion = new DT(new DicomTag(0x0008,0x0106));
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			// Tag = (0008,010B) VR = CS
			m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008,0x010B));
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			// Tag = (0008,0107) VR = DT
			m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008,0x0107));
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			// Tag = (0008,010D) VR = UI
			m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008,0x010D));
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Each call adds one new item to outputSq and fills it, so writing the same Item twice
		/// produces two items.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence outItemSq = outputSq.AddItem();
			DoWrite(outItemSq);
		}

		// Dump this DS item to a string.
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		// Copy this item to 'to'
		public Item CopyTo(Item to)
		{
			// Replaces all ten of the target's fields with copies cast back to their element types
			// and returns the target. The element objects the target held before are no longer
			// referenced by it.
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

		// Copy this module
		public object Copy()
		{
			// Returns the new Item typed as object. Collection.CopyTo stores it in its ArrayList
			// without a cast.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Two checks per element: DontSend always skips it; otherwise it is added when its
		/// Mandatory is ReqEmpty, even with no values, or when Count &gt; 0. With the Optional
		/// setting from Create, an element whose Count is 1 is added, and one whose Count is 0 is
		/// not. Each Add passes DupFlag.Replace.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// Add the groups from the message
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
				{
					outputMsg.Add((DataElementBase)m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
				{
					outputMsg.Add((DataElementBase)m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
				{
					outputMsg.Add((DataElementBase)m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
				{
					outputMsg.Add((DataElementBase)m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
				{
					outputMsg.Add((DataElementBase)m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
				{
					outputMsg.Add((DataElementBase)m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
				{
					outputMsg.Add((DataElementBase)m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
				{
					outputMsg.Add((DataElementBase)m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
				{
					outputMsg.Add((DataElementBase)m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
				{
					outputMsg.Add((DataElementBase)m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Dispatches on the element number only, since Read has already matched the group. Each
		/// case passes the one element type its field accepts. Elements of group 0008 with other
		/// numbers fall through the switch and are ignored. The case order has no effect.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0x0100 :	// CodeValue (Type 2)
						Type[] typeArray1 = { typeof(SH) };
						SetDataElement(ref m_CodeValue, dataElement, typeArray1);
						break;
					case 0x0102 :	// CodingSchemeDesignator (Type 2)
						Type[] typeArray2 = { typeof(SH) };
						SetDataElement(ref m_CodingSchemeDesignator, dataElement, typeArray2);
						break;
					case 0x0103 :	// CodingSchemeVersion (Type 2)
						Type[] typeArray3 = { typeof(SH) };
						SetDataElement(ref m_CodingSchemeVersion, dataElement, typeArray3);
						break;
					case 0x0104 :	// CodeMeaning (Type 2)
						Type[] typeArray4 = { typeof(LO) };
						SetDataElement(ref m_CodeMeaning, dataElement, typeArray4);
						break;
					case 0x010F :	// ContextIdentifier (Type 2)
						Type[] typeArray5 = { typeof(CS) };
						SetDataElement(ref m_ContextIdentifier, dataElement, typeArray5);
						break;
					case 0x0105 :	// MappingResource (Type 2)
						Type[] typeArray6 = { typeof(CS) };
						SetDataElement(ref m_MappingResource, dataElement, typeArray6);
						break;
					case 0x0106 :	// ContextGroupVersion (Type 1)
						Type[] typeArray7 = { typeof(DT) };
						SetDataElement(ref m_ContextGroupVersion, dataElement, typeArray7);
						break;
					case 0x010B :	// ContextGroupExtensionFlag (Type 1C)
						Type[] typeArray8 = { typeof(CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, typeArray8);
						break;
					case 0x0107 :	// ContextGroupLocalVersion (Type 1C)
						Type[] typeArray9 = { typeof(DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement, typeArray9);
						break;
					case 0x010D :	// ContextGroupExtensionCreatorUID (Type 1C)
						Type[] typeArray10 = { typeof(UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, typeArray10);
						break;
				}
			}
		}

		/// <summary>
		/// Only group 0x0008 is read and other groups are skipped. The fields are not cleared
		/// first, so an attribute missing from inputMsg keeps whatever value the item already held.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008 : ReadGroup0008(group); break;
				}
			}
		}

		/// <summary>
		/// Runs ValidateCount on the ten elements in declaration order. How a count problem is
		/// reported depends on ValidateCount.
		/// </summary>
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
	};

	//
	// PurposeOfReferenceCodeSequence Collection class.
	//
	public class Collection
	{
		/// <summary>
		/// A non-generic list, so the indexer casts each entry to Item on the way out.
		/// </summary>
		private System.Collections.ArrayList  m_Items = new System.Collections.ArrayList();

		/// <summary>
		/// Both get and set reject an index outside 0..Count-1. With 2 items, index 2 throws, so
		/// the setter can replace an item but never append one.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				// The ArgumentOutOfRangeException carries the sequence name and the bad index in
				// its message, e.g. "element #5 does not exist".
				if ((index < 0) || (index >= m_Items.Count))
				{
					string text = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist",
						index.ToString());
					throw new ArgumentOutOfRangeException("index", index, text);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					string text = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist",
						index.ToString());
					throw new ArgumentOutOfRangeException("index", index, text);
				}
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Starts as Unspecified. Read, Write and Validate in this class do not consult it; it is
		/// only stored for callers.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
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

		/// <summary>
		/// Creates an empty Item, adds it and returns it so the caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}

		/// <summary>
		/// Stores the given reference without copying, so later changes made through the caller's
		/// reference show up in the collection. The same Item can be added more than once.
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
		/// Builds a heading line, then an "Item n" line for each entry, numbered from 0, followed
		/// by the item's own Dump at a deeper margin. Lines end with CRLF.
		/// </summary>
		public string Dump(string margin)
		{
			string rval;

			try
			{
				StringBuilder buf = new StringBuilder();
				buf.Append(margin + "PurposeOfReferenceCodeSequence\r\n");
				int index = 0;
				foreach (Item item in m_Items)
				{
					buf.Append(margin + "  Item " + index + "\r\n");
					++index;
					buf.Append(margin + "  " + item.Dump(margin + "    "));
				}
				rval = buf.ToString();
			}
			catch (Exception e)
			{
				// Any exception while building the text is logged at Error level when that level
				// is enabled. The caller then gets a fixed error marker instead of a partial dump.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
				rval = "*** Dump Error ***";
			}
			return rval;
		}

		public void Validate()
		{
			// The item count is read once into ii before the loop. Each item is fetched through
			// the bounds-checked indexer and validated in list order.
			for (int ii = m_Items.Count, jj = 0; jj < ii; ++jj)
			{
				this[jj].Validate();
			}
		}

		/// <summary>
		/// Every item of inputSq becomes a new Item read from that item's Sequence and is appended.
		/// Existing entries are kept, so reading the same SQ twice doubles the list.
		/// </summary>
		public void Read(SQ inputSq)
		{
			Item newItem;
			foreach (Sequence inItem in inputSq)
			{
				newItem = new Item();
				newItem.Read(inItem);
				m_Items.Add(newItem);
			}
		}

		/// <summary>
		/// Writes items in list order, each one adding its own item to outputSq.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// Wraps the items in a new SQ tagged (0040,A170) and adds it to outputMsg with
		/// DupFlag.Replace. The SQ is added even when the collection is empty, giving a sequence
		/// with zero items.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ outSq = new SQ(new DicomTag(0x0040,0xA170));
			Write(outSq);
			outputMsg.Add(outSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Appends a new copy of each item to the target without clearing it first, so copying into
		/// a collection that has 1 item, from one that has 2, leaves 3. The target is returned.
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

		/// <summary>
		/// A pattern-based enumerator that foreach can use without IEnumerable. It starts before
		/// the first item at index -1.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection) 
			{
				m_Collection = collection;
				nIndex = -1;
			}
			/// <summary>
			/// Advances first and then compares with the live Count. For 2 items, the calls yield
			/// indexes 0 and 1, and the third call returns false. Items appended during iteration
			/// are also visited.
			/// </summary>
			public bool MoveNext() 
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get
				{
					// Goes through the bounds-checked indexer, so reading Current before MoveNext,
					// or after it has returned false, throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		};
		/// <summary>
		/// foreach over a Collection binds to this method by its name and signature, so the loop
		/// variable is typed Item without a cast.
		/// </summary>
		public Enumerator GetEnumerator() // non-IEnumerable version
		{
			return new Enumerator(this);
		}
	};
}

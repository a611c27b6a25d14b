/*
 * Models one coded entry of the sequence as ten group 0008 data elements, each held as a typed
 * value object whose tag is fixed in Create. Values come in either through Read, which routes each
 * element of group 0008 to its field by element number, or through the Set_ methods. They go out
 * through DoWrite, which Write calls on a new item it adds to an SQ. Each element has a GetFirst_
 * pair: one overload falls back to a default when the element is empty, the other throws. Copy
 * builds a new Item and replaces each of its ten fields with a copy of the matching element.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.ViewCodeSequence.ViewModifierCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// CopyTo assigns this field on the target Item, so a reference taken earlier from the
		/// target's CodeValue may no longer be that target's element.
		/// </summary>
		private SH m_CodeValue;
		public SH CodeValue
		{
			get { return m_CodeValue; }
		}

		public void Set_CodeValue(string value)
		{
			// Empties the element and sizes it to one slot before storing, so afterwards value is
			// its only entry, whatever the element held before.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		public string GetFirst_CodeValue(string defaultValue)
		{
			// Returns defaultValue when the element holds no values; otherwise it returns only the
			// first value and ignores any later ones.
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}

		public string GetFirst_CodeValue()
		{
			// Unlike the overload above, an empty element counts as an error: it throws
			// ApplicationException naming the element instead of returning a default.
			if (m_CodeValue.Count == 0)
				throw new ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		private SH m_CodingSchemeDesignator;
		public SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}

		public void Set_CodingSchemeDesignator(string value)
		{
			// Same empty, size-to-one, store sequence as Set_CodeValue, so the designator ends
			// with exactly one entry.
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			// Returns defaultValue only when the element is empty, otherwise the first stored
			// value.
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}

		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		private SH m_CodingSchemeVersion;
		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}

		public void Set_CodingSchemeVersion(string value)
		{
			// Earlier values are discarded; value becomes the single entry.
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}

		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		private LO m_CodeMeaning;
		public LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}

		public void Set_CodeMeaning(string value)
		{
			// Clears any earlier meaning and stores value as the one entry, using the LO element
			// rather than SH.
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}

		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		private CS m_ContextIdentifier;
		public CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}

		public void Set_ContextIdentifier(string value)
		{
			// Replaces any earlier values with value as the sole CS entry.
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}

		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		private CS m_MappingResource;
		public CS MappingResource
		{
			get { return m_MappingResource; }
		}

		public void Set_MappingResource(string value)
		{
			// Leaves exactly one entry, value, in the CS element.
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}

		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		private DT m_ContextGroupVersion;
		public DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}

		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// Takes a DicomDateTime rather than a string because the element is DT; it still
			// leaves exactly one entry.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			// Returns the caller's DicomDateTime default when no value is held.
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			// Throws ApplicationException when empty, so the caller cannot get a value that was
			// never set.
			if (m_ContextGroupVersion.Count == 0)
				throw new ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		private CS m_ContextGroupExtensionFlag;
		public CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}

		public void Set_ContextGroupExtensionFlag(string value)
		{
			// Replaces any earlier flag with value as the only entry.
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}

		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		private DT m_ContextGroupLocalVersion;
		public DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}

		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			// Same one-entry rule as Set_ContextGroupVersion, applied to the local version DT
			// element.
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		private UI m_ContextGroupExtensionCreatorUID;
		public UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}

		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			// Stores value as the single UI entry after emptying the element.
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}

		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}

		//
		// Constructor
		//
		public Item()
		{
			// The fields are built before any other member can run; every method uses them without
			// null checks.
			Create();
		}

		void Create()
		{
			// Each element gets its tag here, and all ten start Optional; because of that, DoWrite
			// skips an element until it holds a value, unless its Mandatory setting is changed
			// through the getter.
			m_CodeValue = new SH(new DicomTag(0x0008, 0x0100));
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(new DicomTag(0x0008, 0x0102));
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(new DicomTag(0x0008, 0x0103));
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(new DicomTag(0x0008, 0x0104));
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(new DicomTag(0x0008, 0x010F));
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(new DicomTag(0x0008, 0x0105));
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(new DicomTag(0x0008, 0x0106));
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008, 0x010B));
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008, 0x0107));
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008, 0x010D));
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		//
		// Write
		//
		public void Write(SQ outputSq)
		{
			// AddItem creates a new nested Sequence inside outputSq and DoWrite fills it, so each
			// call adds one more item to the SQ.
			Sequence cmdItem = outputSq.AddItem();
			DoWrite(cmdItem);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{
			// All ten fields of `to` are replaced; none of the elements `to` held before are kept.
			to.m_CodeValue = (SH) m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH) m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH) m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO) m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS) m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS) m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT) m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS) m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT) m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI) m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}

		public object Copy()
		{
			// The fresh Item's own elements from Create are overwritten by CopyTo; the result
			// comes back typed as object.
			return CopyTo(new Item());
		}


		public void DoWrite(Sequence outputMsg)
		{
			// Rule used for every element below: skip it when Mandatory is DontSend, otherwise add
			// it when it is ReqEmpty (even with no values) or holds at least one value. For
			// example, Optional with Count 0 is left out, Optional with Count 1 is added, and
			// ReqEmpty with Count 0 is added empty. Elements are added in this fixed order with
			// DupFlag.Replace.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) ||
					(m_CodeValue.Count>0) )
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) ||
					(m_CodingSchemeDesignator.Count>0) )
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) ||
					(m_CodingSchemeVersion.Count>0) )
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) ||
					(m_CodeMeaning.Count>0) )
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) ||
					(m_ContextIdentifier.Count>0) )
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) ||
					(m_MappingResource.Count>0) )
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) ||
					(m_ContextGroupVersion.Count>0) )
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) ||
					(m_ContextGroupExtensionFlag.Count>0) )
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) ||
					(m_ContextGroupLocalVersion.Count>0) )
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) ||
					(m_ContextGroupExtensionCreatorUID.Count>0) )
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);

		}

		//
		// Read  Group 0008
		//
		void ReadGroup0008(Group group)
		{
			// Cases are matched on element number only; element numbers not listed fall through
			// the switch and are ignored. Each call passes a one-entry type array naming the
			// field's own element class.
			foreach (DataElementBase data in group)
			{
				switch (data.Tag.Element)
				{
					case 0x0100:
						SetDataElement(ref m_CodeValue, data, new Type[] { typeof(SH) });
						break;
					case 0x0102:
						SetDataElement(ref m_CodingSchemeDesignator, data, new Type[] { typeof(SH) });
						break;
					case 0x0103:
						SetDataElement(ref m_CodingSchemeVersion, data, new Type[] { typeof(SH) });
						break;
					case 0x0104:
						SetDataElement(ref m_CodeMeaning, data, new Type[] { typeof(LO) });
						break;
					case 0x010F:
						SetDataElement(ref m_ContextIdentifier, data, new Type[] { typeof(CS) });
						break;
					case 0x0105:
						SetDataElement(ref m_MappingResource, data, new Type[] { typeof(CS) });
						break;
					case 0x0106:
						SetDataElement(ref m_ContextGroupVersion, data, new Type[] { typeof(DT) });
						break;
					case 0x010B:
						SetDataElement(ref m_ContextGroupExtensionFlag, data, new Type[] { typeof(CS) });
						break;
					case 0x0107:
						SetDataElement(ref m_ContextGroupLocalVersion, data, new Type[] { typeof(DT) });
						break;
					case 0x010D:
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, data, new Type[] { typeof(UI) });
						break;
				}
			}
		}

		//
		// Read
		//
		public void Read(Sequence inputMsg)
		{
			// Only group 0x0008 is read and other groups are ignored. Fields whose elements are
			// missing from the input keep their current values, so Read on an item that was
			// already filled merges into it rather than resetting it.
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		//
		// Validate counts
		//
		public void Validate()
		{
			// Checks each element's count in field order; if one check throws, the remaining
			// elements are not checked.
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
}

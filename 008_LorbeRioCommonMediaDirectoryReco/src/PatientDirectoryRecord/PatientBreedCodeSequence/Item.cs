/*
 * Holds one item of a coded-entry sequence as ten typed data elements from group 0x0008, each
 * bound to its tag. The constructor builds every element with its tag and marks it Optional.
 * Callers then fill values through the Set_ methods or through Read, which routes each incoming
 * element by group and element number into the matching field. DoWrite emits only the elements
 * that pass its Mandatory and count test, either directly or through Write, which first appends a
 * fresh sequence item. Validate checks each element's count, and CopyTo and Copy duplicate every
 * field element by element.
 */
#pragma warning disable

using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientBreedCodeSequence
{
	/// <summary>
	/// \ingroup medias
	/// Auto-generated class that represents Patient Breed Code Sequence.
	/// Tag=(0040,A390)
	/// Type=1
	/// Defines the code for the patients breed using the conventions described in
	/// Section 10.1.1.4.2.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Created with tag 0x00080100 in Create. Read fills it from group 0x0008, element 0x0100,
		/// and because Create marks it Optional, DoWrite emits it only when it holds a value.
		/// </summary>
		private SH	m_CodeValue;

		/// <summary>
		/// (0008,0100) VR=SH , VM=1 , Type=1
		/// Identifies the Code
		/// </summary>
		public SH CodeValue
		{
			get { return m_CodeValue; }
		}
		/// <summary>
		/// Empties the element before setting the count to one, so calling this after the element
		/// held several values leaves exactly one, the given string. Every Set_ method in this
		/// class follows the same pattern.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns the caller's default instead of throwing when the element holds no values; for
		/// example, GetFirst_CodeValue("none") on a freshly constructed Item returns "none". Only
		/// index 0 is read.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
				return defaultValue;
			else
				return m_CodeValue[0];
		}
		/// <summary>
		/// Throws ApplicationException when the element is empty, as on a freshly constructed Item
		/// before any Set_ or Read call. Use the default-value overload where absence is normal.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			else
				return m_CodeValue[0];
		}
		/// <summary>
		/// Tag 0x00080102. Together with CodeValue it identifies the code, yet like every field
		/// here it is created Optional, so nothing in this class forces both to be present.
		/// </summary>
		private SH	m_CodingSchemeDesignator;

		/// <summary>
		/// (0008,0102) VR=SH , VM=1 , Type=1
		/// Identifies the designated coding scheme in which the code is defined. A code
		/// scheme is a mapping of code values to meanings. A code is uniquely defined by the
		/// Coding Scheme Designator and the Code Value.
		/// </summary>
		public SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			else
				return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			else
				return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Tag 0x00080103, filled by Read from element 0x0103 of group 0x0008.
		/// </summary>
		private SH	m_CodingSchemeVersion;

		/// <summary>
		/// (0008,0103) VR=SH , VM=1 , Type=1
		/// Version of the Coding Scheme.
		/// </summary>
		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			else
				return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			else
				return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// The only LO-typed element here, though its Set_ and GetFirst_ methods still pass plain
		/// strings like the SH fields.
		/// </summary>
		private LO	m_CodeMeaning;

		/// <summary>
		/// (0008,0104) VR=LO , VM=1 , Type=1
		/// Meaning of the code.
		/// </summary>
		public LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			else
				return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new System.ApplicationException("CodeMeaning is empty");
			else
				return m_CodeMeaning[0];
		}
		/// <summary>
		/// Tag 0x0008010F. Read's switch lists this case ahead of 0x0105, which has no effect
		/// because each case matches one exact element number.
		/// </summary>
		private CS	m_ContextIdentifier;

		/// <summary>
		/// (0008,010F) VR=CS , VM=1 , Type=1
		/// Uniquely identifies a Context Group, which defines the set of DefinedTerms
		/// from which coded values for a SpecificCharacterSet are selected.
		/// </summary>
		public CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			else
				return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException("ContextIdentifier is empty");
			else
				return m_ContextIdentifier[0];
		}
		/// <summary>
		/// Tag 0x00080105. It is documented as conditional, but Create gives it the same Optional
		/// setting as every other field.
		/// </summary>
		private CS	m_MappingResource;

		/// <summary>
		/// (0008,0105) VR=CS , VM=1 , Type=1C
		/// This attribute contains the resource that defines the mapping (defined in PS 3.16
		/// and/or published by a recognized standards body or scheme owner), which shall
		/// contain a mapping to the DICOM single byte or Unicode character set; or a null
		/// value. It identifies the coding resource that defines the contents of the
		/// Context.
		/// </summary>
		public CS MappingResource
		{
			get { return m_MappingResource; }
		}
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;
			else
				return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");
			else
				return m_MappingResource[0];
		}
		/// <summary>
		/// A DT element whose accessors take and return DicomDateTime instead of string.
		/// </summary>
		private DT	m_ContextGroupVersion;

		/// <summary>
		/// (0008,0106) VR=DT , VM=1 , Type=1
		/// Version of Defined Term.
		/// </summary>
		public DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}
		/// <summary>
		/// Uses the same empty-then-set pattern but stores a DicomDateTime. The default-value
		/// getter below hands back the caller's DicomDateTime when nothing is stored.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			else
				return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			else
				return m_ContextGroupVersion[0];
		}
		private CS	m_ContextGroupExtensionFlag;

		/// <summary>
		/// (0008,010B) VR=CS , VM=1 , Type=1
		/// Flag to indicate use of Context Group Extension.
		/// Enumerated Values:
		/// Y = use of Context Group Extension
		/// </summary>
		public CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}
		/// <summary>
		/// Stores whatever string it is given; no check against the enumerated value is made in
		/// this class.
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			else
				return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			else
				return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Tag 0x00080107, a second DT element with the same DicomDateTime accessors as
		/// ContextGroupVersion.
		/// </summary>
		private DT	m_ContextGroupLocalVersion;

		/// <summary>
		/// (0008,0107) VR=DT , VM=1 , Type=1
		/// Version of Context Group at each installation.
		/// </summary>
		public DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			else
				return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			else
				return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Tag 0x0008010D, filled by Read from element 0x010D. Set_ stores the string as given,
		/// with no format check in this class.
		/// </summary>
		private UI	m_ContextGroupExtensionCreatorUID;

		/// <summary>
		/// (0008,010D) VR=UI , VM=1 , Type=1
		/// Unique identifier of the group creator of the Context Group Extension.
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			else
				return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			else
				return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Every field is assigned only in Create, so all getters, Set_ and GetFirst_ methods rely
		/// on the constructor having run it.
		/// </summary>
		public Item()
		{
			Create();
		}
		private void Create()
		{
			// Each tag carries the group in its upper 16 bits and the element in its lower 16
			// bits. For example, 0x00080100 is group 0x0008, element 0x0100, the same pair Read
			// matches to route incoming data back into this field.
			m_CodeValue = new SH((DicomTag)0x00080100u);
			// Optional means DoWrite emits the element only when its count is above zero. ReqEmpty
			// would emit it even when empty, and DontSend would suppress it entirely.
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO((DicomTag)0x00080104u);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS((DicomTag)0x0008010Fu);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS((DicomTag)0x00080105u);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT((DicomTag)0x00080106u);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010Bu);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010Du);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		/// <summary> output to a Sequence </summary> 
		public void Write(SQ outputSq)
		{
			// AddItem appends a new item to the output sequence and DoWrite fills it, so each
			// Write call adds another item rather than overwriting an existing one.
			Sequence newOutputMsg = outputSq.AddItem();
			DoWrite(newOutputMsg);
		}
		/// <summary>
		/// For debug use
		/// </summary>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		public Item CopyTo(Item to)
		{
			// Each field of to is replaced by the Copy of the matching element here, cast back to
			// its concrete type. The fields are replaced, not merged, and to is returned so Copy
			// can hand back the new Item directly.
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
		/// <summary> Create a copy </summary>
		public object Copy()
		{
			// Builds a fresh Item, whose constructor has already run Create, then overwrites all
			// ten fields through CopyTo. The result is typed object, so callers cast it back to
			// Item.
			return CopyTo(new Item());
		}
		/// <summary> Called by language bindings to perform output item guts </summary> 
		public void DoWrite(Sequence outputMsg)
		{
			// For example, under Create's Optional setting an empty CodeValue fails the Count > 0
			// test and is left out, while one set through Set_CodeValue is added. Each added
			// element is passed with the Replace duplicate flag; the same test guards all ten
			// fields below.
			if (m_CodeValue.Mandatory != Mandatories.DontSend && (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0))
				outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend && (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0))
				outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend && (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0))
				outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend && (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0))
				outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend && (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0))
				outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			if (m_MappingResource.Mandatory != Mandatories.DontSend && (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0))
				outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend && (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0))
				outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend && (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0))
				outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend && (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0))
				outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend && (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0))
				outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
		}
		/// <summary> Called by language bindings to extract data from an SQ </summary> 
		private void ReadGroup0008(Group group)
		{
			// Iterates every element of group 0x0008 and dispatches on its element number.
			// Elements not listed in the switch are ignored, so unknown attributes in the group
			// are dropped without error.
			foreach (DataElementBase de in group)
			{
				switch ((int) de.Tag.Element)
				{
					case 0x0100:
						// SetDataElement, inherited from ItemBase, receives the field by reference
						// along with the expected element type, so it can replace the field itself
						// and not only change its contents.
						SetDataElement(ref m_CodeValue, de, typeof(SH));
						break;
					case 0x0102:
						SetDataElement(ref m_CodingSchemeDesignator, de, typeof(SH));
						break;
					case 0x0103:
						SetDataElement(ref m_CodingSchemeVersion, de, typeof(SH));
						break;
					case 0x0104:
						SetDataElement(ref m_CodeMeaning, de, typeof(LO));
						break;
					case 0x010F:
						SetDataElement(ref m_ContextIdentifier, de, typeof(CS));
						break;
					case 0x0105:
						SetDataElement(ref m_MappingResource, de, typeof(CS));
						break;
					case 0x0106:
						SetDataElement(ref m_ContextGroupVersion, de, typeof(DT));
						break;
					case 0x010B:
						SetDataElement(ref m_ContextGroupExtensionFlag, de, typeof(CS));
						break;
					case 0x0107:
						SetDataElement(ref m_ContextGroupLocalVersion, de, typeof(DT));
						break;
					case 0x010D:
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, typeof(UI));
						break;
				}
			}
		}
		public void Read(Sequence inputMsg)
		{
			// Only group 0x0008 is handed to ReadGroup0008, and all other groups in the input are
			// skipped, because every element this item holds belongs to that group.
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
		/// <summary>
		/// May throw RawDataException, might throw other exceptions
		/// </summary>
		public void Validate()
		{
			// Checks each element's count in the listed order. If one check throws, the elements
			// after it are not checked.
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

/*
 * Represents one item of a coded-entry sequence as ten typed data elements, each created in Create
 * with a fixed tag and marked Optional. For each element, a getter returns the element object and
 * Set_ replaces all its values with one value. GetFirst_ returns value 0, or either a default or
 * an ApplicationException when the element is empty. Read passes group 0x0008 of an input Sequence
 * to ReadGroup0008, which matches element numbers to fields. Write and DoWrite add each element
 * that its Mandatory setting allows, and Copy builds a new Item from element copies.
 */
namespace LorbeRio.Common.Lib.IOD.Module.VisitAdmissionModule.ReferringPhysicianIdentificationSequence.InstitutionCodeSequence
{
	using System;

	using LorbeRio.Common.Lib;
	using LorbeRio.Common.Lib.DataElement;
	
	public class Item : ItemBase
	{
		// Attributes
		private SH				m_CodeValue;
		private SH				m_CodingSchemeDesignator;
		private SH				m_CodingSchemeVersion;
		private LO				m_CodeMeaning;
		private CS				m_ContextIdentifier;
		private CS				m_MappingResource;
		private DT				m_ContextGroupVersion;
		private CS				m_ContextGroupExtensionFlag;
		private DT				m_ContextGroupLocalVersion;
		private UI				m_ContextGroupExtensionCreatorUID;
		
		//-CodeValue  -------------------------------
		public SH CodeValue
		{
			// Returns the element object itself, so changes made through it affect this item.
			// CopyTo and ReadGroup0008, which passes fields by ref, may put a different object in
			// the field, so a reference fetched earlier can stop reflecting the item.
			get	{  return m_CodeValue;		}
		}

		/// <summary>
		/// Empty drops all previous values, Count = 1 makes a single slot, and index 0 is then
		/// filled. An element holding two values ends up with just the new one. Every Set_ method
		/// below follows the same steps.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			this.m_CodeValue.Empty();
			this.m_CodeValue.Count = 1;
			this.m_CodeValue[0] = value;
		}
		
		/// <summary>
		/// Falls back to defaultValue only when there are no values; an existing value at index 0
		/// is returned whatever it contains.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (this.m_CodeValue.Count == 0) return defaultValue;
			return this.m_CodeValue[0];
		}

		/// <summary>
		/// For callers that need a value: an empty element throws ApplicationException instead of
		/// returning a default.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (this.m_CodeValue.Count == 0) throw (new ApplicationException("CodeValue is empty"));
			return this.m_CodeValue[0];
		}

		//-CodingSchemeDesignator  -------------------------------
		public SH CodingSchemeDesignator
		{
			get	{  return m_CodingSchemeDesignator;		}
		}

		/// <summary>
		/// Same single-value replacement as Set_CodeValue.
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			this.m_CodingSchemeDesignator.Empty();
			this.m_CodingSchemeDesignator.Count = 1;
			this.m_CodingSchemeDesignator[0] = value;
		}
		
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (this.m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return this.m_CodingSchemeDesignator[0];
		}

		public string GetFirst_CodingSchemeDesignator()
		{
			if (this.m_CodingSchemeDesignator.Count == 0) throw (new ApplicationException("CodingSchemeDesignator is empty"));
			return this.m_CodingSchemeDesignator[0];
		}

		//-CodingSchemeVersion  -------------------------------
		public SH CodingSchemeVersion
		{
			get	{  return m_CodingSchemeVersion;		}
		}

		public void Set_CodingSchemeVersion(string value)
		{
			this.m_CodingSchemeVersion.Empty();
			this.m_CodingSchemeVersion.Count = 1;
			this.m_CodingSchemeVersion[0] = value;
		}
		
		/// <summary>
		/// Same fallback rule as GetFirst_CodeValue(string).
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (this.m_CodingSchemeVersion.Count == 0) return defaultValue;
			return this.m_CodingSchemeVersion[0];
		}

		public string GetFirst_CodingSchemeVersion()
		{
			if (this.m_CodingSchemeVersion.Count == 0) throw (new ApplicationException("CodingSchemeVersion is empty"));
			return this.m_CodingSchemeVersion[0];
		}

		//-CodeMeaning  -------------------------------
		public LO CodeMeaning
		{
			get	{  return m_CodeMeaning;		}
		}

		/// <summary>
		/// LO element, but set and read as a plain string like the SH elements.
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			this.m_CodeMeaning.Empty();
			this.m_CodeMeaning.Count = 1;
			this.m_CodeMeaning[0] = value;
		}
		
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (this.m_CodeMeaning.Count == 0) return defaultValue;
			return this.m_CodeMeaning[0];
		}

		public string GetFirst_CodeMeaning()
		{
			if (this.m_CodeMeaning.Count == 0) throw (new ApplicationException("CodeMeaning is empty"));
			return this.m_CodeMeaning[0];
		}

		//-ContextIdentifier  -------------------------------
		public CS ContextIdentifier
		{
			get	{  return m_ContextIdentifier;		}
		}

		/// <summary>
		/// CS element; the string is stored as given, with no check here.
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			this.m_ContextIdentifier.Empty();
			this.m_ContextIdentifier.Count = 1;
			this.m_ContextIdentifier[0] = value;
		}
		
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (this.m_ContextIdentifier.Count == 0) return defaultValue;
			return this.m_ContextIdentifier[0];
		}

		public string GetFirst_ContextIdentifier()
		{
			if (this.m_ContextIdentifier.Count == 0) throw (new ApplicationException("ContextIdentifier is empty"));
			return this.m_ContextIdentifier[0];
		}

		//-MappingResource  -------------------------------
		public CS MappingResource
		{
			get	{  return m_MappingResource;		}
		}

		public void Set_MappingResource(string value)
		{
			this.m_MappingResource.Empty();
			this.m_MappingResource.Count = 1;
			this.m_MappingResource[0] = value;
		}
		
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (this.m_MappingResource.Count == 0) return defaultValue;
			return this.m_MappingResource[0];
		}

		public string GetFirst_MappingResource()
		{
			if (this.m_MappingResource.Count == 0) throw (new ApplicationException("MappingResource is empty"));
			return this.m_MappingResource[0];
		}

		//-ContextGroupVersion  -------------------------------
		public DT ContextGroupVersion
		{
			get	{  return m_ContextGroupVersion;		}
		}

		/// <summary>
		/// DT elements take a DicomDateTime rather than a string, so no text parsing happens in
		/// this class.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			this.m_ContextGroupVersion.Empty();
			this.m_ContextGroupVersion.Count = 1;
			this.m_ContextGroupVersion[0] = value;
		}
		
		/// <summary>
		/// The default is returned only when Count is 0, as for the string elements.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (this.m_ContextGroupVersion.Count == 0) return defaultValue;
			return this.m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (this.m_ContextGroupVersion.Count == 0) throw (new ApplicationException("ContextGroupVersion is empty"));
			return this.m_ContextGroupVersion[0];
		}

		//-ContextGroupExtensionFlag  -------------------------------
		public CS ContextGroupExtensionFlag
		{
			get	{  return m_ContextGroupExtensionFlag;		}
		}

		/// <summary>
		/// Same single-value replacement as the other CS setters.
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			this.m_ContextGroupExtensionFlag.Empty();
			this.m_ContextGroupExtensionFlag.Count = 1;
			this.m_ContextGroupExtensionFlag[0] = value;
		}
		
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (this.m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return this.m_ContextGroupExtensionFlag[0];
		}

		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (this.m_ContextGroupExtensionFlag.Count == 0) throw (new ApplicationException("ContextGroupExtensionFlag is empty"));
			return this.m_ContextGroupExtensionFlag[0];
		}

		//-ContextGroupLocalVersion  -------------------------------
		public DT ContextGroupLocalVersion
		{
			get	{  return m_ContextGroupLocalVersion;		}
		}

		/// <summary>
		/// Second DT element, handled in the same way as ContextGroupVersion.
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			this.m_ContextGroupLocalVersion.Empty();
			this.m_ContextGroupLocalVersion.Count = 1;
			this.m_ContextGroupLocalVersion[0] = value;
		}
		
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (this.m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return this.m_ContextGroupLocalVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (this.m_ContextGroupLocalVersion.Count == 0) throw (new ApplicationException("ContextGroupLocalVersion is empty"));
			return this.m_ContextGroupLocalVersion[0];
		}

		//-ContextGroupExtensionCreatorUID  -------------------------------
		public UI ContextGroupExtensionCreatorUID
		{
			get	{  return m_ContextGroupExtensionCreatorUID;		}
		}

		/// <summary>
		/// UI element, set and read as a string.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			this.m_ContextGroupExtensionCreatorUID.Empty();
			this.m_ContextGroupExtensionCreatorUID.Count = 1;
			this.m_ContextGroupExtensionCreatorUID[0] = value;
		}
		
		/// <summary>
		/// Same fallback rule as the other default-taking getters.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (this.m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return this.m_ContextGroupExtensionCreatorUID[0];
		}

		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (this.m_ContextGroupExtensionCreatorUID.Count == 0) throw (new ApplicationException("ContextGroupExtensionCreatorUID is empty"));
			return this.m_ContextGroupExtensionCreatorUID[0];
		}


		// methods
		public Item()
		{
			// Create must run here because no accessor checks for null, and every accessor
			// dereferences its field.
			Create();
		}

		private void Create()
		{
		
			// Create attributes
			this.m_CodeValue = new SH(new DicomTag(0x0008, 0x0100));
			this.m_CodeValue.Mandatory = Mandatories.Optional;
			this.m_CodingSchemeDesignator = new SH(new DicomTag(0x0008, 0x0102));
			this.m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			this.m_CodingSchemeVersion = new SH(new DicomTag(0x0008, 0x0103));
			this.m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			this.m_CodeMeaning = new LO(new DicomTag(0x0008, 0x0104));
			this.m_CodeMeaning.Mandatory = Mandatories.Optional;
			this.m_ContextIdentifier = new CS(new DicomTag(0x0008, 0x010f));
			this.m_ContextIdentifier.Mandatory = Mandatories.Optional;
			this.m_MappingResource = new CS(new DicomTag(0x0008, 0x0105));
			this.m_MappingResource.Mandatory = Mandatories.Optional;
			this.m_ContextGroupVersion = new DT(new DicomTag(0x0008, 0x0106));
			this.m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			this.m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008, 0x010b));
			this.m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			this.m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008, 0x0107));
			this.m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			this.m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008, 0x010d));
			this.m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		public void Write(SQ outputSq)
		{
			// AddItem opens a new item in outputSq and DoWrite fills it, so calling Write twice
			// adds two items.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return ("Unimplemented");
		}

		public Item CopyTo(Item to)
		{
			// Every element on 'to' is replaced by a Copy() of this item's element, cast back to
			// its own type. The cast throws InvalidCastException if Copy returns a different type.
			to.m_CodeValue = (SH)this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH)this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH)this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO)this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS)this.m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS)this.m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT)this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS)this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT)this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)this.m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}

		public Object Copy()
		{
			// Returns Object, which Collection.CopyTo stores in its ArrayList without a cast;
			// other callers must cast to Item.
			return (CopyTo(new Item()));
		}

		public void DoWrite(Sequence outputMsg)
		{
			// Write attributes
			if (this.m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if (this.m_CodeValue.Mandatory == Mandatories.ReqEmpty || this.m_CodeValue.Count > 0)
				{
					outputMsg.Add(this.m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (this.m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || this.m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(this.m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (this.m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || this.m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(this.m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (this.m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || this.m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(this.m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (this.m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || this.m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(this.m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (this.m_MappingResource.Mandatory == Mandatories.ReqEmpty || this.m_MappingResource.Count > 0)
				{
					outputMsg.Add(this.m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (this.m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(this.m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (this.m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(this.m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (this.m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(this.m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			// The last element follows the same rule; elements are added in the same order as
			// their fields are declared.
			if (this.m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (this.m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(this.m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		private void ReadGroup0008(Group group)
		{
			// A one-entry array listing the single class the field accepts is built for each case
			// and passed with the field by ref, so SetDataElement can put the incoming element in
			// place of the field's object.
			System.Type[] AllowableTypes;

			foreach (DataElementBase element in group)
			{
				// Only the element number is switched on, because the caller passes group 0x0008
				// alone. Element numbers with no case are ignored, and the order of the cases does
				// not affect matching.
				ushort wElement = element.Tag.Element;
				switch (wElement)
				{
					case 0x0100:
						AllowableTypes = new System.Type[] { typeof(SH)};
						this.SetDataElement(ref m_CodeValue, element, AllowableTypes);
						break;
					case 0x0102:
						AllowableTypes = new System.Type[] { typeof(SH)};
						this.SetDataElement(ref m_CodingSchemeDesignator, element, AllowableTypes);
						break;
					case 0x0103:
						AllowableTypes = new System.Type[] { typeof(SH)};
						this.SetDataElement(ref m_CodingSchemeVersion, element, AllowableTypes);
						break;
					case 0x0104:
						AllowableTypes = new System.Type[] { typeof(LO)};
						this.SetDataElement(ref m_CodeMeaning, element, AllowableTypes);
						break;
					case 0x010f:
						AllowableTypes = new System.Type[] { typeof(CS)};
						this.SetDataElement(ref m_ContextIdentifier, element, AllowableTypes);
						break;
					case 0x0105:
						AllowableTypes = new System.Type[] { typeof(CS)};
						this.SetDataElement(ref m_MappingResource, element, AllowableTypes);
						break;
					case 0x0106:
						AllowableTypes = new System.Type[] { typeof(DT)};
						this.SetDataElement(ref m_ContextGroupVersion, element, AllowableTypes);
						break;
					case 0x010b:
						AllowableTypes = new System.Type[] { typeof(CS)};
						this.SetDataElement(ref m_ContextGroupExtensionFlag, element, AllowableTypes);
						break;
					case 0x0107:
						AllowableTypes = new System.Type[] { typeof(DT)};
						this.SetDataElement(ref m_ContextGroupLocalVersion, element, AllowableTypes);
						break;
					case 0x010d:
						AllowableTypes = new System.Type[] { typeof(UI)};
						this.SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, AllowableTypes);
						break;
				}
			}
		}

		public void Read(Sequence inputMsg)
		{

			// Groups other than 0x0008 are ignored. Fields are not reset first, so elements absent
			// from the input keep their current values, which are empty for a newly constructed
			// Item.
			foreach (Group group in inputMsg)
			{
				ushort usGroup = group.GroupNumber;
				switch (usGroup)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		public void Validate()
		{
			// Calls each element's ValidateCount in declaration order; Collection.Validate calls
			// this method for every item in its list.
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
		
	} // Item
} // namespace

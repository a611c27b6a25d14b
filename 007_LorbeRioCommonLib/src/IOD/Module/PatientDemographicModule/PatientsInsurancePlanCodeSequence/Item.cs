using System;
using System.Collections.Generic;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.IOD;

namespace LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientsInsurancePlanCodeSequence
{
	/// <summary>Item model for Sequence (0010,0050): Sequence defined in DICOM Dictionary</summary>
	public class Item : ItemBase
	{

		/// <summary>
		/// Each field holds one coded attribute of group 0008 in this item; all ten are built in
		/// Create, so none is null once construction returns.
		/// </summary>
		private SH m_CodeValue;
		private SH m_CodingSchemeDesignator;
		private SH m_CodingSchemeVersion;
		private LO m_CodeMeaning;
		private CS m_ContextIdentifier;
		private CS m_MappingResource;
		private DT m_ContextGroupVersion;
		private CS m_ContextGroupExtensionFlag;
		private DT m_ContextGroupLocalVersion;
		private UI m_ContextGroupExtensionCreatorUID;

		/// <summary>This accesses data element in the IOD 
		/// direcly. The most desirable way of accessing is through property. But in
		/// case of speed required or the application has to access DataElement class. 
		/// Caller should keep in mind that below members are essential.
		/// It shold not cleared or replaced with an invalid datatype.
		/// Count must be larger than 0 for value to be sent.
		/// Value must be valid according to VR.</summary>
		public SH CodeValue 
		{ 
			get { return m_CodeValue; }
		}
		/// <summary>set(0008,0100) in CodeValueSequence 
		/// set first value, deletes rest of the data</summary>
		public void Set_CodeValue(string value)
		{
			// Empty then Count = 1 leaves exactly one value, so a setter always replaces every
			// earlier value rather than appending to them.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary> As default value is supplied user need not check validatity of the data</summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// Count 0 means nothing was set or read, and the caller's default is returned instead
			// of indexing an empty element.
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}

		/// <summary> When user is certain there are supposeed to be at least a value unable usage of default value</summary>
		public string GetFirst_CodeValue()
		{
			// This overload has no fallback, so an empty element throws ApplicationException
			// rather than returning null.
			if (m_CodeValue.Count == 0)
				throw(new System.ApplicationException("CodeValue is empty"));
			return m_CodeValue[0];
		}// CodeValue

		/// <summary>This accesses data element in the IOD 
		/// direcly. The most desirable way of accessing is through property. But in
		/// case of speed required or the application has to access DataElement class. 
		/// Caller should keep in mind that below members are essential.
		/// It shold not cleared or replaced with an invalid datatype.
		/// Count must be larger than 0 for value to be sent.
		/// Value must be valid according to VR.</summary>
		public SH CodingSchemeDesignator 
		{ 
			get { return m_CodingSchemeDesignator; }
		}
		/// <summary>set(0008,0102) in CodingSchemeDesignatorSequence 
		/// set first value, deletes rest of the data</summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		/// <summary> As default value is supplied user need not check validatity of the data</summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}

		/// <summary> When user is certain there are supposeed to be at least a value unable usage of default value</summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw(new System.ApplicationException("CodingSchemeDesignator is empty"));
			return m_CodingSchemeDesignator[0];
		}// CodingSchemeDesignator

		/// <summary>This accesses data element in the IOD 
		/// direcly. The most desirable way of accessing is through property. But in
		/// case of speed required or the application has to access DataElement class. 
		/// Caller should keep in mind that below members are essential.
		/// It shold not cleared or replaced with an invalid datatype.
		/// Count must be larger than 0 for value to be sent.
		/// Value must be valid according to VR.</summary>
		public SH CodingSchemeVersion 
		{ 
			get { return m_CodingSchemeVersion; }
		}
		/// <summary>set(0008,0103) in CodingSchemeVersion 
		/// set first value, deletes rest of the data</summary>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		/// <summary> As default value is supplied user need not check validatity of the data</summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}

		/// <summary> When user is certain there are supposeed to be at least a value unable usage of default value</summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw(new System.ApplicationException("CodingSchemeVersion is empty"));
			return m_CodingSchemeVersion[0];
		}// CodingSchemeVersion

		/// <summary>This accesses data element in the IOD 
		/// direcly. The most desirable way of accessing is through property. But in
		/// case of speed required or the application has to access DataElement class. 
		/// Caller should keep in mind that below members are essential.
		/// It shold not cleared or replaced with an invalid datatype.
		/// Count must be larger than 0 for value to be sent.
		/// Value must be valid according to VR.</summary>
		public LO CodeMeaning 
		{ 
			get { return m_CodeMeaning; }
		}
		/// <summary>set(0008,0104) in CodeMeaning 
		/// set first value, deletes rest of the data</summary>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		/// <summary> As default value is supplied user need not check validatity of the data</summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}

		/// <summary> When user is certain there are supposeed to be at least a value unable usage of default value</summary>
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw(new System.ApplicationException("CodeMeaning is empty"));
			return m_CodeMeaning[0];
		}// CodeMeaning

		/// <summary>This accesses data element in the IOD 
		/// direcly. The most desirable way of accessing is through property. But in
		/// case of speed required or the application has to access DataElement class. 
		/// Caller should keep in mind that below members are essential.
		/// It shold not cleared or replaced with an invalid datatype.
		/// Count must be larger than 0 for value to be sent.
		/// Value must be valid according to VR.</summary>
		public CS ContextIdentifier 
		{ 
			get { return m_ContextIdentifier; }
		}
		/// <summary>set(0008,010F) in ContextIdentifier 
		/// set first value, deletes rest of the data</summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		/// <summary> As default value is supplied user need not check validatity of the data</summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}

		/// <summary> When user is certain there are supposeed to be at least a value unable usage of default value</summary>
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw(new System.ApplicationException("ContextIdentifier is empty"));
			return m_ContextIdentifier[0];
		}// ContextIdentifier

		/// <summary>This accesses data element in the IOD 
		/// direcly. The most desirable way of accessing is through property. But in
		/// case of speed required or the application has to access DataElement class. 
		/// Caller should keep in mind that below members are essential.
		/// It shold not cleared or replaced with an invalid datatype.
		/// Count must be larger than 0 for value to be sent.
		/// Value must be valid according to VR.</summary>
		public CS MappingResource 
		{ 
			get { return m_MappingResource; }
		}
		/// <summary>set(0008,0105) in MappingResource 
		/// set first value, deletes rest of the data</summary>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		/// <summary> As default value is supplied user need not check validatity of the data</summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}

		/// <summary> When user is certain there are supposeed to be at least a value unable usage of default value</summary>
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw(new System.ApplicationException("MappingResource is empty"));
			return m_MappingResource[0];
		}// MappingResource

		/// <summary>This accesses data element in the IOD 
		/// direcly. The most desirable way of accessing is through property. But in
		/// case of speed required or the application has to access DataElement class. 
		/// Caller should keep in mind that below members are essential.
		/// It shold not cleared or replaced with an invalid datatype.
		/// Count must be larger than 0 for value to be sent.
		/// Value must be valid according to VR.</summary>
		public DT ContextGroupVersion 
		{ 
			get { return m_ContextGroupVersion; }
		}
		/// <summary>set(0008,0106) in ContextGroupVersion 
		/// set first value, deletes rest of the data</summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// The date-time setters follow the same replace-all rule as the string setters, only
			// with a DicomDateTime value.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary> As default value is supplied user need not check validatity of the data</summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			// Count 0 yields the caller's default date-time, so no parsing is attempted on an
			// empty element.
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}

		/// <summary> When user is certain there are supposeed to be at least a value unable usage of default value</summary>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw(new System.ApplicationException("ContextGroupVersion is empty"));
			return m_ContextGroupVersion[0];
		}// ContextGroupVersion

		/// <summary>This accesses data element in the IOD 
		/// direcly. The most desirable way of accessing is through property. But in
		/// case of speed required or the application has to access DataElement class. 
		/// Caller should keep in mind that below members are essential.
		/// It shold not cleared or replaced with an invalid datatype.
		/// Count must be larger than 0 for value to be sent.
		/// Value must be valid according to VR.</summary>
		public CS ContextGroupExtensionFlag 
		{ 
			get { return m_ContextGroupExtensionFlag; }
		}
		/// <summary>set(0008,010B) in ContextGroupExtensionFlag 
		/// set first value, deletes rest of the data</summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary> As default value is supplied user need not check validatity of the data</summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary> When user is certain there are supposeed to be at least a value unable usage of default value</summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw(new System.ApplicationException("ContextGroupExtensionFlag is empty"));
			return m_ContextGroupExtensionFlag[0];
		}// ContextGroupExtensionFlag

		/// <summary>This accesses data element in the IOD 
		/// direcly. The most desirable way of accessing is through property. But in
		/// case of speed required or the application has to access DataElement class. 
		/// Caller should keep in mind that below members are essential.
		/// It shold not cleared or replaced with an invalid datatype.
		/// Count must be larger than 0 for value to be sent.
		/// Value must be valid according to VR.</summary>
		public DT ContextGroupLocalVersion 
		{ 
			get { return m_ContextGroupLocalVersion; }
		}
		/// <summary>set(0008,0107) in ContextGroupLocalVersion 
		/// set first value, deletes rest of the data</summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary> As default value is supplied user need not check validatity of the data</summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary> When user is certain there are supposeed to be at least a value unable usage of default value</summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw(new System.ApplicationException("ContextGroupLocalVersion is empty"));
			return m_ContextGroupLocalVersion[0];
		}// ContextGroupLocalVersion

		/// <summary>This accesses data element in the IOD 
		/// direcly. The most desirable way of accessing is through property. But in
		/// case of speed required or the application has to access DataElement class. 
		/// Caller should keep in mind that below members are essential.
		/// It shold not cleared or replaced with an invalid datatype.
		/// Count must be larger than 0 for value to be sent.
		/// Value must be valid according to VR.</summary>
		public UI ContextGroupExtensionCreatorUID 
		{ 
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		/// <summary>set(0008,010D) in ContextGroupExtensionCreatorUID 
		/// set first value, deletes rest of the data</summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary> As default value is supplied user need not check validatity of the data</summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary> When user is certain there are supposeed to be at least a value unable usage of default value</summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw(new System.ApplicationException("ContextGroupExtensionCreatorUID is empty"));
			return m_ContextGroupExtensionCreatorUID[0];
		}// ContextGroupExtensionCreatorUID

		/// <summary>Constructor of the IOD.
		/// It initializes all the DataElements and set up some of the information about them
		/// including tag number, vr, maintype.
		/// The constructor does not allocate data to any DataElement. Caller should do
		/// it before calling writing section.
		/// You can allocate data right after this constructor. 
		/// This class provides property to each DataElement.
		/// Be sure to check Count member of the DataElement to know if the DataElement
		/// contains valid data.
		/// You can allocate the data some other time until you call writing process.
		/// DataElements are in display order.</summary>
		public Item()
		{
			Create();
		}// default constructor

		/// <summary>
		/// Create pairs each field with its fixed tag and value representation and marks it
		/// Optional; Read later matches on these element numbers, so a tag changed here must also
		/// change in ReadGroup0008.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new SH(new DicomTag(0x0008, 0x0100));
			m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(new DicomTag(0x0008, 0x0102));
			m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new SH(new DicomTag(0x0008, 0x0103));
			m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
			m_CodeMeaning = new LO(new DicomTag(0x0008, 0x0104));
			m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
			m_ContextIdentifier = new CS(new DicomTag(0x0008, 0x010F));
			m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
			m_MappingResource = new CS(new DicomTag(0x0008, 0x0105));
			m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new DT(new DicomTag(0x0008, 0x0106));
			m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008, 0x010B));
			m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008, 0x0107));
			m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008, 0x010D));
			m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
		}//Create()

		/// <summary>The information in the IOD will be packed into SQ class</summary>
		public void Write(SQ outputSq)
		{
			// Each call adds a new item to the sequence, so writing the same Item twice gives two
			// identical entries.
			Sequence item = outputSq.AddItem();
			DoWrite(item);
		}//Write(Sequence outputMsg)

		/// <summary>Returns a placeholder text; the members are not listed</summary>
		/// <param name="margin">indentation</param>
		/// <returns>generated string</returns>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Every element is replaced in the target by a copy, so later edits to this item do not
		/// reach through to the target's fields; whatever the target held before is dropped.
		/// </summary>
		public Item CopyTo(Item to)
		{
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
		}//copyTo

		public object Copy()
		{
			// A fresh Item is built first so that CopyTo always has ten initialized fields to
			// overwrite.
			return (object) CopyTo(new Item());
		}//copy()

		/// <summary>
		/// Send rule per element: DontSend is always skipped; ReqEmpty is written even with no
		/// values; any other setting is written only when Count &gt; 0. Items from Create are
		/// Optional, so an empty one is left out.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// Write DataElements
			if(m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
			{
				if( (m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty)
					|| (m_CodeValue.Count > 0) )
				{
					// Replace means a tag already present in the output is overwritten, not
					// duplicated.
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
			{
				if( (m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty)
					|| (m_CodingSchemeDesignator.Count > 0) )
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if( (m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty)
					|| (m_CodingSchemeVersion.Count > 0) )
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
			{
				if( (m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty)
					|| (m_CodeMeaning.Count > 0) )
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
			{
				if( (m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty)
					|| (m_ContextIdentifier.Count > 0) )
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if(m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
			{
				if( (m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty)
					|| (m_MappingResource.Count > 0) )
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if( (m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty)
					|| (m_ContextGroupVersion.Count > 0) )
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
			{
				if( (m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty)
					|| (m_ContextGroupExtensionFlag.Count > 0) )
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if( (m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty)
					|| (m_ContextGroupLocalVersion.Count > 0) )
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
			{
				if( (m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty)
					|| (m_ContextGroupExtensionCreatorUID.Count > 0) )
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}


		}//DoWrite()

		/// <summary>
		/// Only the ten known element numbers are taken; any other element in group 0008 is
		/// ignored.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase de in group)
			{
				// Cases are keyed by element number alone; this is only correct because Read sends
				// group 0008 and nothing else here.
				switch (de.Tag.Element)
				{
					case 0x0100 :   // CodeValue
						Type[] t0 = {typeof(SH)};
						// The type array lists the representations allowed for the incoming
						// element; SetDataElement stores it into the ref field.
						SetDataElement(ref m_CodeValue, de, t0);
						break;
					case 0x0102 :   // CodingSchemeDesignator
						Type[] t1 = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator, de, t1);
						break;
					case 0x0103 :   // CodingSchemeVersion
						Type[] t2 = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion, de, t2);
						break;
					case 0x0104 :   // CodeMeaning
						Type[] t3 = {typeof(LO)};
						SetDataElement(ref m_CodeMeaning, de, t3);
						break;
					case 0x010F :   // ContextIdentifier
						Type[] t4 = {typeof(CS)};
						SetDataElement(ref m_ContextIdentifier, de, t4);
						break;
					case 0x0105 :   // MappingResource
						Type[] t5 = {typeof(CS)};
						SetDataElement(ref m_MappingResource, de, t5);
						break;
					case 0x0106 :   // ContextGroupVersion
						Type[] t6 = {typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion, de, t6);
						break;
					case 0x010B :   // ContextGroupExtensionFlag
						Type[] t7 = {typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, de, t7);
						break;
					case 0x0107 :   // ContextGroupLocalVersion
						Type[] t8 = {typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, de, t8);
						break;
					case 0x010D :   // ContextGroupExtensionCreatorUID
						Type[] t9 = {typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, t9);
						break;
				}//switch
			}//foreach
		}//ReadGroup0008()

		/// <summary>
		/// Groups other than 0008 are skipped, so reading an item with extra attributes does not
		/// fail and leaves those attributes out.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008 :
						ReadGroup0008(group);
						break;
				}//switch
			}
		}//Read

		/// <summary>Forwarding function to DataElement class to check if each member
		/// is valid.</summary>
		public void Validate()
		{
			// Only value counts are checked; value content and Mandatory settings are not checked
			// here.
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
		}//validate

	}//class Item
}//namespace

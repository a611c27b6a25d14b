/*
 * Represents one item of the PatientSpeciesCodeSequence as ten coded-entry data elements and
 * converts it to and from a DICOM sequence item. The constructor creates every element with its
 * tag and marks each one Optional. Callers then fill the elements either through the Set_ methods
 * or through Read, which routes group 0x0008 to ReadGroup0008, where each element number is
 * matched to its field. Write adds a new item to an SQ, and DoWrite copies into it the elements
 * that the Mandatory settings allow to be sent. Validate checks the count of each element, and
 * CopyTo and Copy duplicate each element separately.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PatientModule.PatientSpeciesCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Ten data elements back this item; the accessors, Read, DoWrite, CopyTo and Validate all
		/// work directly on these fields.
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


		/// <summary>
		/// Returns the element object itself; the Set_ and GetFirst_ methods below are shortcuts
		/// over its list of values.
		/// </summary>
		public SH CodeValue
		{
		    get { return m_CodeValue; }
		}
	
		public void Set_CodeValue(string value)
		{
		    // Empty followed by Count = 1 leaves exactly one value, so any earlier values are
		    // dropped; every Set_ method in this class repeats these three steps.
		    m_CodeValue.Empty();
		    m_CodeValue.Count = 1;
		    m_CodeValue[0] = value;
		}
	
		public string GetFirst_CodeValue(string defaultValue)
		{
		    // This form returns defaultValue for an empty element, while the overload below throws
		    // an ApplicationException; both read only the first value, as every GetFirst_ pair
		    // here does.
		    if(m_CodeValue.Count == 0)
			    return defaultValue;
		    return m_CodeValue[0];
		}
	
		public string GetFirst_CodeValue()
		{
		    // Use this form when an empty element should count as an error; the exception message
		    // names the element.
		    if (m_CodeValue.Count == 0)
			    throw new ApplicationException("CodeValue is empty");
		    return m_CodeValue[0];
		}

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
		    if(m_CodingSchemeDesignator.Count == 0)
			    return defaultValue;
		    return m_CodingSchemeDesignator[0];
		}
	
		public string GetFirst_CodingSchemeDesignator()
		{
		    if (m_CodingSchemeDesignator.Count == 0)
			    throw new ApplicationException("CodingSchemeDesignator is empty");
		    return m_CodingSchemeDesignator[0];
		}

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
		    if(m_CodingSchemeVersion.Count == 0)
			    return defaultValue;
		    return m_CodingSchemeVersion[0];
		}
	
		public string GetFirst_CodingSchemeVersion()
		{
		    if (m_CodingSchemeVersion.Count == 0)
			    throw new ApplicationException("CodingSchemeVersion is empty");
		    return m_CodingSchemeVersion[0];
		}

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
		    if(m_CodeMeaning.Count == 0)
			    return defaultValue;
		    return m_CodeMeaning[0];
		}
	
		public string GetFirst_CodeMeaning()
		{
		    if (m_CodeMeaning.Count == 0)
			    throw new ApplicationException("CodeMeaning is empty");
		    return m_CodeMeaning[0];
		}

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
		    if(m_ContextIdentifier.Count == 0)
			    return defaultValue;
		    return m_ContextIdentifier[0];
		}
	
		public string GetFirst_ContextIdentifier()
		{
		    if (m_ContextIdentifier.Count == 0)
			    throw new ApplicationException("ContextIdentifier is empty");
		    return m_ContextIdentifier[0];
		}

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
		    if(m_MappingResource.Count == 0)
			    return defaultValue;
		    return m_MappingResource[0];
		}
	
		public string GetFirst_MappingResource()
		{
		    if (m_MappingResource.Count == 0)
			    throw new ApplicationException("MappingResource is empty");
		    return m_MappingResource[0];
		}

		public DT ContextGroupVersion
		{
		    get { return m_ContextGroupVersion; }
		}
	
		/// <summary>
		/// Unlike the other elements, the two DT elements take and return DicomDateTime rather than
		/// string, but they follow the same single-value pattern.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
		    m_ContextGroupVersion.Empty();
		    m_ContextGroupVersion.Count = 1;
		    m_ContextGroupVersion[0] = value;
		}
	
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
		    if(m_ContextGroupVersion.Count == 0)
			    return defaultValue;
		    return m_ContextGroupVersion[0];
		}
	
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
		    if (m_ContextGroupVersion.Count == 0)
			    throw new ApplicationException("ContextGroupVersion is empty");
		    return m_ContextGroupVersion[0];
		}

		public CS ContextGroupExtensionFlag
		{
		    get { return m_ContextGroupExtensionFlag; }
		}
	
		public void Set_ContextGroupExtensionFlag(string value)
		{
		    m_ContextGroupExtensionFlag.Empty();
		    m_ContextGroupExtensionFlag.Count = 1;
		    m_ContextGroupExtensionFlag[0] = value;
		}
	
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
		    if(m_ContextGroupExtensionFlag.Count == 0)
			    return defaultValue;
		    return m_ContextGroupExtensionFlag[0];
		}
	
		public string GetFirst_ContextGroupExtensionFlag()
		{
		    if (m_ContextGroupExtensionFlag.Count == 0)
			    throw new ApplicationException("ContextGroupExtensionFlag is empty");
		    return m_ContextGroupExtensionFlag[0];
		}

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
		    if(m_ContextGroupLocalVersion.Count == 0)
			    return defaultValue;
		    return m_ContextGroupLocalVersion[0];
		}
	
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
		    if (m_ContextGroupLocalVersion.Count == 0)
			    throw new ApplicationException("ContextGroupLocalVersion is empty");
		    return m_ContextGroupLocalVersion[0];
		}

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
		    if(m_ContextGroupExtensionCreatorUID.Count == 0)
			    return defaultValue;
		    return m_ContextGroupExtensionCreatorUID[0];
		}
	
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
		    if (m_ContextGroupExtensionCreatorUID.Count == 0)
			    throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
		    return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		///   Constructor
		/// </summary>
		public Item()
		{
			// Construction always runs Create, so all ten fields are assigned before any getter,
			// setter or DoWrite can use them.
			Create();
		}

		private void Create()
		{
			// Each element gets its tag and the Optional setting. With Optional, DoWrite sends an
			// element only after it holds at least one value.
			m_CodeValue = new SH(DicomTag.CodeValue);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(DicomTag.MappingResource);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		public void Write(SQ outputSq)
		{
			// AddItem makes a new item inside the SQ and DoWrite fills it, so each call to Write
			// adds one more item to outputSq.
			Sequence item = outputSq.AddItem();
			DoWrite(item);
		}

		public string Dump(string margin)
		{
		    return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{
			// Each target field is replaced by the result of Copy on the matching element here, so
			// anything the target held before is discarded.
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
		public object Copy()
		{
			// Returns object rather than Item; the collection's CopyTo adds this result to its
			// list as it is.
			return CopyTo(new Item());
		}

		public void DoWrite(Sequence outputMsg)
		{
			// The same rule applies to each element. DontSend always omits it, ReqEmpty sends it
			// even with no values, and any other setting sends it only when Count > 0. For
			// example, an Optional CodeValue with Count 0 is skipped, while a ReqEmpty one with
			// Count 0 is added empty. The ten checks run in field order, and each Add passes the
			// Replace flag.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					outputMsg.Add(m_CodeValue,Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator,Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion,Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning,Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier,Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource,Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion,Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag,Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion,Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID,Sequence.DupFlag.Replace);
				}
			}
		}


		/// <summary>
		///   Read Group 0008
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			// Only the element number is examined here, because Read sends only group 0x0008 to
			// this method; element numbers not listed in the switch are ignored.
			foreach (DataElementBase dataElement in group)
			{
				ushort usType = dataElement.Tag.Element;
				// The case labels are decimal element numbers, each named by the comment above it.
				// Their order differs from the field order, but order has no effect in a switch.
				switch(usType)
				{
					// CodeValue
				    case 256: 
					// Each case passes the one element class accepted for that field, and the ref
					// lets the inherited SetDataElement assign the field itself.
					System.Type[] SetArray256 = {
						typeof(SH)
					};
					SetDataElement(ref m_CodeValue, dataElement, SetArray256);
					break;
				    // CodingSchemeDesignator
				    case 258: 
					System.Type[] SetArray258 = {
						typeof(SH)
					};
					SetDataElement(ref m_CodingSchemeDesignator, dataElement, SetArray258);
					break;
				    // CodingSchemeVersion
				    case 259: 
					System.Type[] SetArray259 = {
						typeof(SH)
					};
					SetDataElement(ref m_CodingSchemeVersion, dataElement, SetArray259);
					break;
				    // CodeMeaning
				    case 260: 
					System.Type[] SetArray260 = {
						typeof(LO)
					};
					SetDataElement(ref m_CodeMeaning, dataElement, SetArray260);
					break;
				    // ContextIdentifier
				    case 271: 
					System.Type[] SetArray271 = {
						typeof(CS)
					};
					SetDataElement(ref m_ContextIdentifier, dataElement, SetArray271);
					break;
				    // MappingResource
				    case 261: 
					System.Type[] SetArray261 = {
						typeof(CS)
					};
					SetDataElement(ref m_MappingResource, dataElement, SetArray261);
					break;
				    // ContextGroupVersion
				    case 262: 
					System.Type[] SetArray262 = {
						typeof(DT)
					};
					SetDataElement(ref m_ContextGroupVersion, dataElement, SetArray262);
					break;
				    // ContextGroupExtensionFlag
				    case 267: 
					System.Type[] SetArray267 = {
						typeof(CS)
					};
					SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, SetArray267);
					break;
				    // ContextGroupLocalVersion
				    case 263: 
					System.Type[] SetArray263 = {
						typeof(DT)
					};
					SetDataElement(ref m_ContextGroupLocalVersion, dataElement, SetArray263);
					break;
				    // ContextGroupExtensionCreatorUID
				    case 269: 
					System.Type[] SetArray269 = {
						typeof(UI)
					};
					SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, SetArray269);
					break;
				}
			}
		}

		/// <summary>
		///   Decode DICOM message and extract to object
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			// Groups other than 0x0008 are skipped. Fields are not reset first, so an element
			// missing from the input keeps whatever it held before the call.
			foreach (Group group in inputMsg)
			{
				ushort groupNum = group.GroupNumber;
				switch (groupNum)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>
		/// Runs ValidateCount on all ten elements in field order; Collection.Validate calls this
		/// method for every item it holds.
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
	}
}

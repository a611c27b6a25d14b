using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence
{
	/// <summary>
	/// This Item does not have a generic collection because
	/// it is contained directly by the Attribute it corresponds
	/// to and it unambiguously has a Cardinality of [1]
	/// </summary>
	public class Item
		: ItemBase
	{
    
		/// <summary>
		/// Each data element field is created once in Create and is never null afterwards, so the
		/// accessors and setters below dereference it without checks.
		/// </summary>
		private SH		m_CodeValue;

		public SH CodeValue 
		{
			get 
			{
				return m_CodeValue;
			}
		}

		/// <summary>
		/// Sets first value and truncates multi-valued collection
		/// </summary>
		/// <param name="value"></param>
		public void Set_CodeValue(string value)
		{
			// Clear any old
			m_CodeValue.Empty();
			// Count is set after Empty so that index 0 exists for the assignment below; the
			// element ends up holding exactly one value.
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;    

		}
  
		/// <summary>
		/// Returns first value or default if value is absent
		/// </summary>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// An element with no values is treated as absent, so the default is returned rather
			// than reading index 0.
			if (m_CodeValue.Count == 0) 
			{
				return defaultValue;
			}
			return m_CodeValue[0];

		}

		/// <summary>
		/// Returns first value   
		/// </summary>
		/// <returns></returns>
		public string GetFirst_CodeValue()
		{
			// Absence is reported by exception here; callers that can handle a missing value
			// should use the overload taking a default.
			if (m_CodeValue.Count == 0) 
			{
				throw new ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}  

		private SH		m_CodingSchemeDesignator;

		public SH CodingSchemeDesignator 
		{
			get 
			{
				return m_CodingSchemeDesignator;
			}
		}

		/// <summary>
		/// Sets first value and truncates multi-valued collection
		/// </summary>
		/// <param name="value"></param>
		public void Set_CodingSchemeDesignator(string value)
		{
			// Clear any old
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;    

		}
  
		/// <summary>
		/// Returns first value or default if value is absent
		/// </summary>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0) 
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];

		}

		/// <summary>
		/// Returns first value   
		/// </summary>
		/// <returns></returns>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0) 
			{
				throw new ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}  

		private SH		m_CodingSchemeVersion;

		public SH CodingSchemeVersion 
		{
			get 
			{
				return m_CodingSchemeVersion;
			}
		}

		/// <summary>
		/// Sets first value and truncates multi-valued collection
		/// </summary>
		/// <param name="value"></param>
		public void Set_CodingSchemeVersion(string value)
		{
			// Clear any old
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;    

		}
  
		/// <summary>
		/// Returns first value or default if value is absent
		/// </summary>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0) 
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];

		}

		/// <summary>
		/// Returns first value   
		/// </summary>
		/// <returns></returns>
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0) 
			{
				throw new ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}  

		private LO		m_CodeMeaning;

		public LO CodeMeaning 
		{
			get 
			{
				return m_CodeMeaning;
			}
		}

		/// <summary>
		/// Sets first value and truncates multi-valued collection
		/// </summary>
		/// <param name="value"></param>
		public void Set_CodeMeaning(string value)
		{
			// Clear any old
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;    

		}
  
		/// <summary>
		/// Returns first value or default if value is absent
		/// </summary>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0) 
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];

		}

		/// <summary>
		/// Returns first value   
		/// </summary>
		/// <returns></returns>
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0) 
			{
				throw new ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}  

		private CS		m_ContextIdentifier;

		public CS ContextIdentifier 
		{
			get 
			{
				return m_ContextIdentifier;
			}
		}

		/// <summary>
		/// Sets first value and truncates multi-valued collection
		/// </summary>
		/// <param name="value"></param>
		public void Set_ContextIdentifier(string value)
		{
			// Clear any old
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;    

		}
  
		/// <summary>
		/// Returns first value or default if value is absent
		/// </summary>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0) 
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];

		}

		/// <summary>
		/// Returns first value   
		/// </summary>
		/// <returns></returns>
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0) 
			{
				throw new ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}  

		private CS		m_MappingResource;

		public CS MappingResource 
		{
			get 
			{
				return m_MappingResource;
			}
		}

		/// <summary>
		/// Sets first value and truncates multi-valued collection
		/// </summary>
		/// <param name="value"></param>
		public void Set_MappingResource(string value)
		{
			// Clear any old
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;    

		}
  
		/// <summary>
		/// Returns first value or default if value is absent
		/// </summary>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0) 
			{
				return defaultValue;
			}
			return m_MappingResource[0];

		}

		/// <summary>
		/// Returns first value   
		/// </summary>
		/// <returns></returns>
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0) 
			{
				throw new ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}  

		private DT		m_ContextGroupVersion;

		public DT ContextGroupVersion 
		{
			get 
			{
				return m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Sets first value and truncates multi-valued collection
		/// </summary>
		/// <param name="value"></param>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// Clear any old
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			// The stored value is a DicomDateTime rather than a string, matching the DT type of
			// this element.
			m_ContextGroupVersion[0] = value;    

		}
  
		/// <summary>
		/// Returns first value or default if value is absent
		/// </summary>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0) 
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];

		}

		/// <summary>
		/// Returns first value   
		/// </summary>
		/// <returns></returns>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0) 
			{
				throw new ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}  

		private CS		m_ContextGroupExtensionFlag;

		public CS ContextGroupExtensionFlag 
		{
			get 
			{
				return m_ContextGroupExtensionFlag;
			}
		}

		/// <summary>
		/// Sets first value and truncates multi-valued collection
		/// </summary>
		/// <param name="value"></param>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			// Clear any old
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;    

		}
  
		/// <summary>
		/// Returns first value or default if value is absent
		/// </summary>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0) 
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];

		}

		/// <summary>
		/// Returns first value   
		/// </summary>
		/// <returns></returns>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0) 
			{
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}  

		private DT		m_ContextGroupLocalVersion;

		public DT ContextGroupLocalVersion 
		{
			get 
			{
				return m_ContextGroupLocalVersion;
			}
		}

		/// <summary>
		/// Sets first value and truncates multi-valued collection
		/// </summary>
		/// <param name="value"></param>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			// Clear any old
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;    

		}
  
		/// <summary>
		/// Returns first value or default if value is absent
		/// </summary>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0) 
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];

		}

		/// <summary>
		/// Returns first value   
		/// </summary>
		/// <returns></returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0) 
			{
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}  

		private UI		m_ContextGroupExtensionCreatorUID;

		public UI ContextGroupExtensionCreatorUID 
		{
			get 
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}

		/// <summary>
		/// Sets first value and truncates multi-valued collection
		/// </summary>
		/// <param name="value"></param>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			// Clear any old
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;    

		}
  
		/// <summary>
		/// Returns first value or default if value is absent
		/// </summary>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0) 
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];

		}

		/// <summary>
		/// Returns first value   
		/// </summary>
		/// <returns></returns>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0) 
			{
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}  


		/// <summary>
		/// Constructs an instance and sets all Data Element attributes 
		/// </summary>
		public Item() 
		{
			// All elements must exist before any getter, setter, Read or Write runs, because none
			// of them check for null.
			Create();    
		}

		private void Create()
		{

			// The cast turns a packed group and element number into a tag; 0x080100 is group
			// 0x0008, element 0x0100, which is the element number that ReadGroup0008 matches.
			m_CodeValue = new SH ((DicomTag)0x080100);
			// Every element starts as Optional, so DoWrite only emits it once it holds a value
			// unless this setting is changed to ReqEmpty.
			m_CodeValue.Mandatory	= Mandatories.Optional;

			m_CodingSchemeDesignator = new SH ((DicomTag)0x080102);
			m_CodingSchemeDesignator.Mandatory	= Mandatories.Optional;

			m_CodingSchemeVersion = new SH ((DicomTag)0x080103);
			m_CodingSchemeVersion.Mandatory	= Mandatories.Optional;

			m_CodeMeaning = new LO ((DicomTag)0x080104);
			m_CodeMeaning.Mandatory	= Mandatories.Optional;

			// ContextIdentifier is element 0x010F, which sits out of numeric order among its
			// neighbours; ReadGroup0008 uses the same order, so keep both lists in step when
			// adding elements.
			m_ContextIdentifier = new CS ((DicomTag)0x08010F);
			m_ContextIdentifier.Mandatory	= Mandatories.Optional;

			m_MappingResource = new CS ((DicomTag)0x080105);
			m_MappingResource.Mandatory	= Mandatories.Optional;

			m_ContextGroupVersion = new DT ((DicomTag)0x080106);
			m_ContextGroupVersion.Mandatory	= Mandatories.Optional;

			m_ContextGroupExtensionFlag = new CS ((DicomTag)0x08010B);
			m_ContextGroupExtensionFlag.Mandatory	= Mandatories.Optional;

			m_ContextGroupLocalVersion = new DT ((DicomTag)0x080107);
			m_ContextGroupLocalVersion.Mandatory	= Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new UI ((DicomTag)0x08010D);
			m_ContextGroupExtensionCreatorUID.Mandatory	= Mandatories.Optional;


		}

		public void Write(SQ outputSq)
		{
			// Each call appends a new item to the sequence, so writing the same Item twice
			// produces two items rather than replacing one.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg) ;
		}

		public string Dump(string margin) 
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Every element is replaced with a copy in the target, so later changes to either Item do
		/// not show up in the other through these fields; whatever the target held before is
		/// discarded.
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
		/// Returns object rather than Item, so callers must cast; Collection.CopyTo stores the
		/// result in an untyped list without casting.
		/// </summary>
		public object Copy() 
		{ 
			return CopyTo(new Item());
		}

		public void DoWrite(Sequence outputMsg) 
		{
			// DontSend always suppresses the element, even when it holds values.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// ReqEmpty forces the element to be written even with no values, so it appears
				// with zero length; otherwise an empty element is skipped.
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					// Replace means an element with the same tag already in the output item is
					// overwritten rather than duplicated.
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}

			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}

			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}

			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}

			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}
  
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				// Only the element number is compared, so this method must receive group 0x0008
				// only; Read makes sure of that.
				ushort element = dataElement.Tag.Element;
				switch(element)
				{
					case (ushort)0x100 :
						// Only the listed type is accepted for this tag; how a mismatch is handled
						// depends on SetDataElement.
						System.Type[] acceptableTypesX = new System.Type[] {typeof (SH) };
						SetDataElement(ref m_CodeValue, dataElement, acceptableTypesX);
						break;
					case (ushort)0x102 :
						System.Type[] acceptableTypesX1 = new System.Type[] {typeof (SH) };
						SetDataElement(ref m_CodingSchemeDesignator, dataElement, acceptableTypesX1);
						break;
					case (ushort)0x103 :
						System.Type[] acceptableTypesX2 = new System.Type[] {typeof (SH) };
						SetDataElement(ref m_CodingSchemeVersion, dataElement, acceptableTypesX2);
						break;
					case (ushort)0x104 :
						System.Type[] acceptableTypesX3 = new System.Type[] {typeof (LO) };
						SetDataElement(ref m_CodeMeaning, dataElement, acceptableTypesX3);
						break;
					case (ushort)0x10F :
						System.Type[] acceptableTypesX4 = new System.Type[] {typeof (CS) };
						SetDataElement(ref m_ContextIdentifier, dataElement, acceptableTypesX4);
						break;
					case (ushort)0x105 :
						System.Type[] acceptableTypesX5 = new System.Type[] {typeof (CS) };
						SetDataElement(ref m_MappingResource, dataElement, acceptableTypesX5);
						break;
					case (ushort)0x106 :
						System.Type[] acceptableTypesX6 = new System.Type[] {typeof (DT) };
						SetDataElement(ref m_ContextGroupVersion, dataElement, acceptableTypesX6);
						break;
					case (ushort)0x10B :
						System.Type[] acceptableTypesX7 = new System.Type[] {typeof (CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, acceptableTypesX7);
						break;
					case (ushort)0x107 :
						System.Type[] acceptableTypesX8 = new System.Type[] {typeof (DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement, acceptableTypesX8);
						break;
					case (ushort)0x10D :
						System.Type[] acceptableTypesX9 = new System.Type[] {typeof (UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, acceptableTypesX9);
						break;
					// Unknown elements in group 0x0008 are skipped silently, so reading never
					// fails on extra attributes.
					default:
						break;
				}
			}
		}

		public void Read(Sequence inputMsg) 
		{
			// this primitive method reads the root dataset as one item
			foreach (Group group in inputMsg) 
			{
				ushort groupNumber = group.GroupNumber;
				switch(groupNumber)
				{
					case (ushort)8 :
					{
						ReadGroup0008(group);
						break;
					}
					default:
						// ignore other groups
						break;
				}
			}

		}


		/// <summary>
		/// Only value counts are checked; Mandatory settings and value content are left unchecked
		/// here.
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
	} // class Item
} // namespace

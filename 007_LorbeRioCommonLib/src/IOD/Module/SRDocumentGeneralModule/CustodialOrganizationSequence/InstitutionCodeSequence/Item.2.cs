/*
 * Models one item of a coded sequence as ten typed DICOM data elements in group 0008, each created
 * by the constructor as Optional and with no value. Values are set and read through Set_ and
 * GetFirst_ accessors that treat each element as holding a single value. Read sends each element
 * of group 8 to its field by element number through the base SetDataElement helper. Write adds a
 * new item to an SQ and DoWrite fills it, emitting each element according to its Mandatory
 * setting. Create, CopyTo, DoWrite, ReadGroup0008 and Validate each handle the same ten fields, so
 * a new field has to be added to all of them.
 */
namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CustodialOrganizationSequence.InstitutionCodeSequence
{
    using System;
    using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Config.Lib;

	/// <summary>
	/// Inherits SetDataElement from ItemBase, which ReadGroup0008 uses to fill the fields.
	/// </summary>
	public class Item:ItemBase
	{
		#region Constructor 

		/// <summary>
		/// All ten fields are built here, so the accessors, DoWrite and Validate find an element in
		/// every field of a newly constructed Item.
		/// </summary>
		public Item()
		{
			Create();
		}

		/// <summary>
		/// Each element gets its tag and Mandatories.Optional. With Optional, DoWrite emits an
		/// element only when it holds at least one value.
		/// </summary>
		void Create()
			{
				// These tags have to stay in step with the case labels in ReadGroup0008 and the
				// tag comments on the fields.
				m_CodeValue = new SH((DicomTag)0x00080100u);
				m_CodeValue.Mandatory	= Mandatories.Optional;
				m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
				m_CodingSchemeDesignator.Mandatory	= Mandatories.Optional;
				m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
				m_CodingSchemeVersion.Mandatory	= Mandatories.Optional;
				m_CodeMeaning = new LO((DicomTag)0x00080104u);
				m_CodeMeaning.Mandatory	= Mandatories.Optional;
				m_ContextIdentifier = new CS((DicomTag)0x0008010Fu);
				m_ContextIdentifier.Mandatory	= Mandatories.Optional;
				m_MappingResource = new CS((DicomTag)0x00080105u);
				m_MappingResource.Mandatory	= Mandatories.Optional;
				m_ContextGroupVersion = new DT((DicomTag)0x00080106u);
				m_ContextGroupVersion.Mandatory	= Mandatories.Optional;
				m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010Bu);
				m_ContextGroupExtensionFlag.Mandatory	= Mandatories.Optional;
				m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107u);
				m_ContextGroupLocalVersion.Mandatory	= Mandatories.Optional;
				m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010Du);
				m_ContextGroupExtensionCreatorUID.Mandatory	= Mandatories.Optional;
			}
		#endregion

		#region Member Variables 

	/// <summary>
	/// CodeValue
	///  Data Element Tag(0008,0100)
	/// </summary>
			 SH m_CodeValue;
	/// <summary>
	/// CodingSchemeDesignator
	///  Data Element Tag(0008,0102)
	/// </summary>
			 SH m_CodingSchemeDesignator;
	/// <summary>
	/// CodingSchemeVersion
	///  Data Element Tag(0008,0103)
	/// </summary>
			 SH m_CodingSchemeVersion;
	/// <summary>
	/// CodeMeaning
	///  Data Element Tag(0008,0104)
	/// </summary>
			 LO m_CodeMeaning;
	/// <summary>
	/// ContextIdentifier
	///  Data Element Tag(0008,010F)
	/// </summary>
			 CS m_ContextIdentifier;
	/// <summary>
	/// MappingResource
	///  Data Element Tag(0008,0105)
	/// </summary>
			 CS m_MappingResource;
	/// <summary>
	/// ContextGroupVersion
	///  Data Element Tag(0008,0106)
	/// </summary>
			 DT m_ContextGroupVersion;
	/// <summary>
	/// ContextGroupExtensionFlag
	///  Data Element Tag(0008,010B)
	/// </summary>
			 CS m_ContextGroupExtensionFlag;
	/// <summary>
	/// ContextGroupLocalVersion
	///  Data Element Tag(0008,0107)
	/// </summary>
			 DT m_ContextGroupLocalVersion;
	/// <summary>
	/// ContextGroupExtensionCreatorUID
	///  Data Element Tag(0008,010D)
	/// </summary>
			 UI m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// Exposes the element whose Mandatory setting and value count decide what DoWrite emits
		/// for CodeValue.
		/// </summary>
		public SH CodeValue { get {return m_CodeValue;} } 
		/// <summary>
		/// The element is emptied before Count is set to 1 and slot 0 is filled, so earlier values
		/// are dropped. An element holding two codes ends with just the new one.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		} 
		/// <summary>
		/// defaultValue is returned only when the element holds no values. A stored empty string is
		/// still returned, and values after index 0 are ignored.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if(m_CodeValue.Count==0)
			{
				return defaultValue;
			}
			return m_CodeValue[0];
		} 
		/// <summary>
		/// Throws ApplicationException when no value is held. Use the defaultValue overload when
		/// the element may be absent.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if(m_CodeValue.Count==0)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}
		public SH CodingSchemeDesignator { get {return m_CodingSchemeDesignator;} } 
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		} 
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if(m_CodingSchemeDesignator.Count==0)
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		} 
		public string GetFirst_CodingSchemeDesignator()
		{
			if(m_CodingSchemeDesignator.Count==0)
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}
		public SH CodingSchemeVersion { get {return m_CodingSchemeVersion;} } 
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		} 
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if(m_CodingSchemeVersion.Count==0)
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		} 
		public string GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count==0)
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}
		public LO CodeMeaning { get {return m_CodeMeaning;} } 
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		} 
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(m_CodeMeaning.Count==0)
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];
		} 
		public string GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count==0)
			{
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}
		public CS ContextIdentifier { get {return m_ContextIdentifier;} } 
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		} 
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(m_ContextIdentifier.Count==0)
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		} 
		public string GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count==0)
			{
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}
		public CS MappingResource { get {return m_MappingResource;} } 
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		} 
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(m_MappingResource.Count==0)
			{
				return defaultValue;
			}
			return m_MappingResource[0];
		} 
		public string GetFirst_MappingResource()
		{
			if(m_MappingResource.Count==0)
			{
				throw new System.ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}
		public DT ContextGroupVersion { get {return m_ContextGroupVersion;} } 
		/// <summary>
		/// DT elements hold DicomDateTime values, so this setter and both getters take and return
		/// DicomDateTime instead of string. ContextGroupLocalVersion follows the same pattern.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		} 
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupVersion.Count==0)
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		} 
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if(m_ContextGroupVersion.Count==0)
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}
		public CS ContextGroupExtensionFlag { get {return m_ContextGroupExtensionFlag;} } 
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		} 
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(m_ContextGroupExtensionFlag.Count==0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		} 
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count==0)
			{
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}
		public DT ContextGroupLocalVersion { get {return m_ContextGroupLocalVersion;} } 
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		} 
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupLocalVersion.Count==0)
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		} 
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(m_ContextGroupLocalVersion.Count==0)
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}
		public UI ContextGroupExtensionCreatorUID { get {return m_ContextGroupExtensionCreatorUID;} } 
		/// <summary>
		/// The UI value is stored as a plain string, with no format check in this setter.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		} 
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(m_ContextGroupExtensionCreatorUID.Count==0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		} 
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count==0)
			{
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		#endregion

		#region Operations 

		/// <summary>
		/// AddItem is called before DoWrite, so a new item is added to the SQ even when DoWrite
		/// emits no elements.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence item = outputSq.AddItem();
			DoWrite(item);
		} 

		public string Dump (string margin)
		{
			return "Unimplemented";
		} 

		/// <summary>
		/// Each field of the target is replaced by the matching element's Copy, cast back to its
		/// element type. The target's earlier elements are dropped, not merged.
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
		} 

		/// <summary>
		/// Returns object, so callers must cast. Collection.CopyTo stores the result in its
		/// ArrayList as it is.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		} 

		/// <summary>
		/// The same rule is applied to each of the ten elements in turn: skip it when Mandatory is
		/// DontSend, otherwise add it when Mandatory is ReqEmpty or it holds a value.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if(m_CodeValue.Mandatory!=Mandatories.DontSend)
			{
				// Worked cases: Optional with Count 0 is left out, Optional with Count 1 is added,
				// ReqEmpty with Count 0 is added with no value, and DontSend is left out whatever
				// its Count.
				if(m_CodeValue.Mandatory==Mandatories.ReqEmpty || m_CodeValue.Count>0)
				{
					outputMsg.Add(m_CodeValue,Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeDesignator.Mandatory!=Mandatories.DontSend)
			{
				if(m_CodingSchemeDesignator.Mandatory==Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count>0)
				{
					outputMsg.Add(m_CodingSchemeDesignator,Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeVersion.Mandatory!=Mandatories.DontSend)
			{
				if(m_CodingSchemeVersion.Mandatory==Mandatories.ReqEmpty || m_CodingSchemeVersion.Count>0)
				{
					outputMsg.Add(m_CodingSchemeVersion,Sequence.DupFlag.Replace);
				}
			}
			if(m_CodeMeaning.Mandatory!=Mandatories.DontSend)
			{
				if(m_CodeMeaning.Mandatory==Mandatories.ReqEmpty || m_CodeMeaning.Count>0)
				{
					outputMsg.Add(m_CodeMeaning,Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextIdentifier.Mandatory!=Mandatories.DontSend)
			{
				if(m_ContextIdentifier.Mandatory==Mandatories.ReqEmpty || m_ContextIdentifier.Count>0)
				{
					outputMsg.Add(m_ContextIdentifier,Sequence.DupFlag.Replace);
				}
			}
			if(m_MappingResource.Mandatory!=Mandatories.DontSend)
			{
				if(m_MappingResource.Mandatory==Mandatories.ReqEmpty || m_MappingResource.Count>0)
				{
					outputMsg.Add(m_MappingResource,Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupVersion.Mandatory!=Mandatories.DontSend)
			{
				if(m_ContextGroupVersion.Mandatory==Mandatories.ReqEmpty || m_ContextGroupVersion.Count>0)
				{
					outputMsg.Add(m_ContextGroupVersion,Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionFlag.Mandatory!=Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionFlag.Mandatory==Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count>0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag,Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupLocalVersion.Mandatory!=Mandatories.DontSend)
			{
				if(m_ContextGroupLocalVersion.Mandatory==Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count>0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion,Sequence.DupFlag.Replace);
				}
			}
			// Add is called in field order, not tag order, so 010F is handed over before 0105.
			if(m_ContextGroupExtensionCreatorUID.Mandatory!=Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionCreatorUID.Mandatory==Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count>0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID,Sequence.DupFlag.Replace);
				}
			}
		} 

		/// <summary>
		/// Only the element number is checked here, because Read has already picked group 8.
		/// Element numbers without a case are skipped without error.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase element in group)
			{
				// The element number is the second half of the tag, so tag (0008,0104) gives
				// 0x0104 and goes to the CodeMeaning case.
				ushort elementNr = element.Tag.Element;
				switch(elementNr)
				{
					case 0x0100:{ // CodeValue
						// Each case accepts a single type, the same type the field is created with
						// in Create.
						Type[] typeList = new Type[]{typeof(SH)};
						// The field is passed by ref, which lets SetDataElement assign a different
						// element instance to it.
						SetDataElement(ref m_CodeValue,element,typeList);
						break;}
					case 0x0102:{ // CodingSchemeDesignator
						Type[] typeList = new Type[]{typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator,element,typeList);
						break;}
					case 0x0103:{ // CodingSchemeVersion
						Type[] typeList = new Type[]{typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion,element,typeList);
						break;}
					case 0x0104:{ // CodeMeaning
						Type[] typeList = new Type[]{typeof(LO)};
						SetDataElement(ref m_CodeMeaning,element,typeList);
						break;}
					case 0x010F:{ // ContextIdentifier
						Type[] typeList = new Type[]{typeof(CS)};
						SetDataElement(ref m_ContextIdentifier,element,typeList);
						break;}
					case 0x0105:{ // MappingResource
						Type[] typeList = new Type[]{typeof(CS)};
						SetDataElement(ref m_MappingResource,element,typeList);
						break;}
					case 0x0106:{ // ContextGroupVersion
						Type[] typeList = new Type[]{typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion,element,typeList);
						break;}
					case 0x010B:{ // ContextGroupExtensionFlag
						Type[] typeList = new Type[]{typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag,element,typeList);
						break;}
					case 0x0107:{ // ContextGroupLocalVersion
						Type[] typeList = new Type[]{typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion,element,typeList);
						break;}
					case 0x010D:{ // ContextGroupExtensionCreatorUID
						Type[] typeList = new Type[]{typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID,element,typeList);
						break;}
				} // switch
			} // loop elements
		} // Group

		/// <summary>
		/// The fields are not reset first. An element missing from the input keeps whatever value
		/// the Item held before, so reading into an Item that already has values can leave earlier
		/// values in place.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				ushort groupNr = group.GroupNumber;
				switch(groupNr)
				{
					// Only group 8 is read. Groups with any other number are ignored.
					case 8:
						ReadGroup0008(group);
						break;
				}
			} // loop Groups
		} 

		/// <summary>
		/// ValidateCount is called on each element in declaration order. If one of these calls
		/// throws, the later elements are not checked.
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
		#endregion

	}

}

namespace LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.PersonIdentificationCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// (0008,0100) VR=SH VM=1 Code Value
		///  </summary>
		private DataElement.SH m_CodeValue;
		public DataElement.SH CodeValue { get { return m_CodeValue; } }
		/// <summary>
		/// Empty() runs first so that earlier values, including several read from a record, are
		/// dropped. Count is then set to one before slot 0 is assigned. The element always ends up
		/// holding exactly one value.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Only the first value is returned, even when a record supplied more than one. With zero
		/// values the caller's default comes back unchanged.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
				return defaultValue;
			else
				return m_CodeValue[0];
		}
		/// <summary>
		/// This overload throws ApplicationException when no value is held. Callers that must
		/// tolerate an absent element should use the overload that takes a default value.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			else
				return m_CodeValue[0];
		}

		/// <summary>
		/// (0008,0102) VR=SH VM=1 Coding Scheme Designator
		/// Required if Code Value (0008,0100) is present. 
		/// May be present otherwise. 
		///  </summary>
		private DataElement.SH m_CodingSchemeDesignator;
		public DataElement.SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
		/// <summary>
		/// The same replace-all rule applies here. Writing a designator without a code value is
		/// accepted, because no cross-element check is made at set time.
		/// </summary>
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
		/// (0008,0103) VR=SH VM=1 Coding Scheme Version
		/// Required if Coding Scheme Designator 
		/// (0008,0102) is present and it has version 
		/// registered with IANA or with the European 
		/// Health Level 7 Standards Committee. 
		/// May be present otherwise. 
		///  </summary>
		private DataElement.SH m_CodingSchemeVersion;
		public DataElement.SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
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
		/// (0008,0104) VR=LO VM=1 Code Meaning
		/// Required if Code Value (0008,0100) is not present. 
		/// May be present otherwise. 
		///  </summary>
		private DataElement.LO m_CodeMeaning;
		public DataElement.LO CodeMeaning { get { return m_CodeMeaning; } }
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
		/// (0008,010F) VR=CS VM=1 Context Identifier
		/// Required if the Coding Scheme defines such a value. 
		/// May be present otherwise. 
		///  </summary>
		private DataElement.CS m_ContextIdentifier;
		public DataElement.CS ContextIdentifier { get { return m_ContextIdentifier; } }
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
		/// (0008,0105) VR=CS VM=1 Mapping Resource
		///  </summary>
		private DataElement.CS m_MappingResource;
		public DataElement.CS MappingResource { get { return m_MappingResource; } }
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
		/// (0008,0106) VR=DT VM=1 Context Group Version
		/// Required if the Coding Scheme defines a 
		/// context for this code, and no Context 
		/// Identifier is used. 
		/// May be present otherwise. 
		///  </summary>
		private DataElement.DT m_ContextGroupVersion;
		public DataElement.DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
		/// <summary>
		/// Context Group Version is a DT element, so it stores a DicomDateTime rather than a
		/// string. The same holds for Context Group Local Version.
		/// </summary>
		public void Set_ContextGroupVersion(DataElement.DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DataElement.DicomDateTime GetFirst_ContextGroupVersion(DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			else
				return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// This throws ApplicationException when empty. It never returns a default DicomDateTime in
		/// place of a missing value.
		/// </summary>
		public DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			else
				return m_ContextGroupVersion[0];
		}

		/// <summary>
		/// (0008,010B) VR=CS VM=1 Context Group Extension Flag
		/// Shall be present and have a value of "Y" if the 
		/// context group has an extension. Otherwise 
		/// shall not be present. 
		///  </summary>
		private DataElement.CS m_ContextGroupExtensionFlag;
		public DataElement.CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
		/// <summary>
		/// The flag is stored exactly as given. Nothing here restricts it to "Y" or ties it to
		/// Context Group Extension Creator UID.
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
		/// (0008,0107) VR=DT VM=1 Context Group Local Version
		/// Required if the Coding Scheme defines a 
		/// context for this code, and no Context 
		/// Identifier is used. 
		/// May be present otherwise. 
		///  </summary>
		private DataElement.DT m_ContextGroupLocalVersion;
		public DataElement.DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
		public void Set_ContextGroupLocalVersion(DataElement.DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			else
				return m_ContextGroupLocalVersion[0];
		}
		public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			else
				return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// (0008,010D) VR=UI VM=1 Context Group Extension Creator UID
		/// Required if the Context Group has an 
		/// extension created by someone other than 
		/// the creator of the Context Group. Not 
		/// permitted otherwise. 
		///  </summary>
		private DataElement.UI m_ContextGroupExtensionCreatorUID;
		public DataElement.UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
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
		/// Constructor
		/// </summary>
		public Item() 
		{ 
			// Create() must run before any other member is used, because every getter, setter and
			// writer dereferences the element fields without a null check.
			Create(); 
		}
    
		/// <summary>
		/// Create each element and set their mandatory state
		/// </summary>
		private void Create()
		{
			// Every element is marked Optional. An Optional element is neither DontSend nor
			// ReqEmpty, so DoWrite emits it only when its Count is above zero; an element that was
			// never set is left out. Each constructor argument packs the group into the high 16
			// bits and the element into the low 16. For example, 0x00080100 is group 0x0008,
			// element 0x0100, which matches the element numbers tested in ReadGroup0008.
			m_CodeValue = new DataElement.SH(0x00080100);
			m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new DataElement.SH(0x00080102);
			m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new DataElement.SH(0x00080103);
			m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
			m_CodeMeaning = new DataElement.LO(0x00080104);
			m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
			m_ContextIdentifier = new DataElement.CS(0x0008010F);
			m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
			m_MappingResource = new DataElement.CS(0x00080105);
			m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new DataElement.DT(0x00080106);
			m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new DataElement.CS(0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new DataElement.DT(0x00080107);
			m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new DataElement.UI(0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
		}
    
		/// <summary>
		/// Wrap a DataElement around this sequence item and write it to the supplied message SQ
		/// </summary>
		/// <param name="outputSq">SQ to write this sequence item to</param>
		public void Write(DataElement.SQ outputSq)
		{
			// Write ourselves to a sequence
			DataElement.Sequence seq = outputSq.AddItem();
			// Call the base writer
			DoWrite(seq);
		}
    
		/// <summary>
		/// Dump this message
		/// </summary>
		/// <param name="margin">The indentation level</param>
		/// <returns>The dump of this message</returns>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
    
		/// <summary>
		/// Copy this sequence's contents to the new sequence item
		/// </summary>
		/// <param name="to">The sequence item to copy to</param>
		/// <returns>to</returns>
		public Item CopyTo(Item to)
		{
			// Each field of the target is replaced by the object that Copy() returns. The target's
			// previous element objects, and any Mandatory state set on them, are no longer
			// referenced by it.
			to.m_CodeValue = (DataElement.SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (DataElement.SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (DataElement.SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (DataElement.LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (DataElement.CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (DataElement.CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DataElement.DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (DataElement.CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DataElement.DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
    
		/// <summary>
		/// Copy this sequence
		/// </summary>
		/// <returns>Copy of this object</returns>
		public object Copy() 
		{ 
			// A freshly constructed Item is used as the target, so every field is already
			// populated before CopyTo overwrites it.
			return this.CopyTo(new Item()); 
		}
    
		/// <summary>
		/// Write this sequence's data to the sequence as a sub-sequence
		/// </summary>
		/// <param name="outputMsg"></param>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			// Write each output element if appropriate
			if (m_CodeValue.Mandatory != DataElement.Mandatories.DontSend) 
			{
				// If empty, write if mandatory is set to ReqEmpty
				if (m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					// This DataElement is to be output
					outputMsg.Add(m_CodeValue, DataElement.Sequence.DupFlag.Replace);
				}
			}
			// Write each output element if appropriate
			if (m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend) 
			{
				// If empty, write if mandatory is set to ReqEmpty
				if (m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					// This DataElement is to be output
					outputMsg.Add(m_CodingSchemeDesignator, DataElement.Sequence.DupFlag.Replace);
				}
			}
			// Write each output element if appropriate
			if (m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend) 
			{
				// If empty, write if mandatory is set to ReqEmpty
				if (m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					// This DataElement is to be output
					outputMsg.Add(m_CodingSchemeVersion, DataElement.Sequence.DupFlag.Replace);
				}
			}
			// Write each output element if appropriate
			if (m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend) 
			{
				// If empty, write if mandatory is set to ReqEmpty
				if (m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					// This DataElement is to be output
					outputMsg.Add(m_CodeMeaning, DataElement.Sequence.DupFlag.Replace);
				}
			}
			// Write each output element if appropriate
			if (m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend) 
			{
				// If empty, write if mandatory is set to ReqEmpty
				if (m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					// This DataElement is to be output
					outputMsg.Add(m_ContextIdentifier, DataElement.Sequence.DupFlag.Replace);
				}
			}
			// Write each output element if appropriate
			if (m_MappingResource.Mandatory != DataElement.Mandatories.DontSend) 
			{
				// If empty, write if mandatory is set to ReqEmpty
				if (m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					// This DataElement is to be output
					outputMsg.Add(m_MappingResource, DataElement.Sequence.DupFlag.Replace);
				}
			}
			// Write each output element if appropriate
			if (m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend) 
			{
				// If empty, write if mandatory is set to ReqEmpty
				if (m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					// This DataElement is to be output
					outputMsg.Add(m_ContextGroupVersion, DataElement.Sequence.DupFlag.Replace);
				}
			}
			// Write each output element if appropriate
			if (m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend) 
			{
				// If empty, write if mandatory is set to ReqEmpty
				if (m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					// This DataElement is to be output
					outputMsg.Add(m_ContextGroupExtensionFlag, DataElement.Sequence.DupFlag.Replace);
				}
			}
			// Write each output element if appropriate
			if (m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend) 
			{
				// If empty, write if mandatory is set to ReqEmpty
				if (m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					// This DataElement is to be output
					outputMsg.Add(m_ContextGroupLocalVersion, DataElement.Sequence.DupFlag.Replace);
				}
			}
			// Write each output element if appropriate
			if (m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend) 
			{
				// If empty, write if mandatory is set to ReqEmpty
				if (m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					// This DataElement is to be output
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, DataElement.Sequence.DupFlag.Replace);
				}
			}
		}
    
		/// <summary>
		/// Read group 0008 elements from inputMsg
		/// </summary>
		/// <param name="group">The elements to be read</param>
		private void ReadGroup0008(DataElement.Group group)
		{
			// Read the elements in this group
			foreach (DataElement.DataElementBase e in group)
			{
				// Check each element in the group
				ushort _e = e.Tag.Element;
				if (_e == 0x0100) // CodeValue
				{
					// (0008,0100)
					System.Type[] types = new System.Type[] { typeof(DataElement.SH) };
					// Only the element numbers tested in this chain are read. Any other element in
					// group 0008 is skipped without error. A field whose element is absent from
					// the input keeps the value it had before Read.
					SetDataElement(ref m_CodeValue, e, types);
				}
				else if (_e == 0x0102) // CodingSchemeDesignator
				{
					// (0008,0102)
					System.Type[] types = new System.Type[] { typeof(DataElement.SH) };
					SetDataElement(ref m_CodingSchemeDesignator, e, types);
				}
				else if (_e == 0x0103) // CodingSchemeVersion
				{
					// (0008,0103)
					System.Type[] types = new System.Type[] { typeof(DataElement.SH) };
					// Each branch offers only the element class that matches the field it fills.
					SetDataElement(ref m_CodingSchemeVersion, e, types);
				}
				else if (_e == 0x0104) // CodeMeaning
				{
					// (0008,0104)
					System.Type[] types = new System.Type[] { typeof(DataElement.LO) };
					SetDataElement(ref m_CodeMeaning, e, types);
				}
				else if (_e == 0x010F) // ContextIdentifier
				{
					// (0008,010F)
					System.Type[] types = new System.Type[] { typeof(DataElement.CS) };
					SetDataElement(ref m_ContextIdentifier, e, types);
				}
				else if (_e == 0x0105) // MappingResource
				{
					// (0008,0105)
					System.Type[] types = new System.Type[] { typeof(DataElement.CS) };
					SetDataElement(ref m_MappingResource, e, types);
				}
				else if (_e == 0x0106) // ContextGroupVersion
				{
					// (0008,0106)
					System.Type[] types = new System.Type[] { typeof(DataElement.DT) };
					SetDataElement(ref m_ContextGroupVersion, e, types);
				}
				else if (_e == 0x010B) // ContextGroupExtensionFlag
				{
					// (0008,010B)
					System.Type[] types = new System.Type[] { typeof(DataElement.CS) };
					SetDataElement(ref m_ContextGroupExtensionFlag, e, types);
				}
				else if (_e == 0x0107) // ContextGroupLocalVersion
				{
					// (0008,0107)
					System.Type[] types = new System.Type[] { typeof(DataElement.DT) };
					SetDataElement(ref m_ContextGroupLocalVersion, e, types);
				}
				else if (_e == 0x010D) // ContextGroupExtensionCreatorUID
				{
					// (0008,010D)
					System.Type[] types = new System.Type[] { typeof(DataElement.UI) };
					SetDataElement(ref m_ContextGroupExtensionCreatorUID, e, types);
				}
			}
		}
    
		/// <summary>
		/// Read a sequence item
		/// </summary>
		/// <param name="inputMsg">The message containing this item</param>
		public void Read(DataElement.Sequence inputMsg) 
		{
			// DICOM IOD modules are supported (and described in DICOM) to a group level
			foreach (DataElement.Group group in inputMsg)
			{
				ushort number = group.GroupNumber;
				// Every element of this item lies in group 0x0008, so groups with any other number
				// are ignored entirely.
				if (number == 0x0008)
				{
					// An input holding several groups numbered 0x0008 is read group by group. A
					// later element with the same number replaces the field set from an earlier
					// one.
					ReadGroup0008(group);
				}
			}
		}
    
		/// <summary>
		/// Validate the sequence item
		/// </summary>
		public void Validate()
		{
			// Validate each element
			m_CodeValue.ValidateCount();
			// Only the value count of each element is checked. The conditional presence rules
			// described in the element summaries, such as a Coding Scheme Designator being
			// required when a Code Value is present, are not checked here.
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

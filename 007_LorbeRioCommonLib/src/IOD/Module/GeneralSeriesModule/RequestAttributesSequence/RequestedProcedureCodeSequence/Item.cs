using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.RequestedProcedureCodeSequence
{
	

	/// <summary>
	/// RequestedProcedureCodeSequence Item implementation
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Every element field is created in Create(), so none of them is null after construction;
		/// CopyTo replaces them with copies rather than mutating them.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
		private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
		private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
		private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
		

		/// <summary>
		/// CodeValue (SH) attribute (0008,0100)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue
		{
			get {return m_CodeValue;}
		}
		

		/// <summary>
		/// Set the CodeValue attribute
		/// </summary>
		public void Set_CodeValue(string value)
		{
			// Set replaces any existing values. After the call the element always holds exactly
			// one value, even if the caller passes null or an empty string.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Get the first string of the CodeValue attribute
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// An element read from a message with no values has a count of zero. That case returns
			// the caller's default instead of indexing.
			if (m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// Get the first string of the CodeValue attribute
		/// </summary>
		public string GetFirst_CodeValue()
		{
			// This overload throws where the other returns a default, so callers that cannot
			// supply a sensible fallback fail loudly.
			if (m_CodeValue.Count == 0)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}
		

		/// <summary>
		/// CodingSchemeDesignator (SH) attribute (0008,0102)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
		{
			get {return m_CodingSchemeDesignator;}
		}
		

		/// <summary>
		/// Set the CodingSchemeDesignator attribute
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		/// <summary>
		/// Get the first string of the CodingSchemeDesignator attribute
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Get the first string of the CodingSchemeDesignator attribute
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}
		

		/// <summary>
		/// CodingSchemeVersion (SH) attribute (0008,0103)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
		{
			get {return m_CodingSchemeVersion;}
		}
		

		/// <summary>
		/// Set the CodingSchemeVersion attribute
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		/// <summary>
		/// Get the first string of the CodingSchemeVersion attribute
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0) return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Get the first string of the CodingSchemeVersion attribute
		/// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}
		

		/// <summary>
		/// CodeMeaning (LO) attribute (0008,0104)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
		{
			get {return m_CodeMeaning;}
		}
		

		/// <summary>
		/// Set the CodeMeaning attribute
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		/// <summary>
		/// Get the first string of the CodeMeaning attribute
		/// </summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0) return defaultValue;
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// Get the first string of the CodeMeaning attribute
		/// </summary>
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
			{
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}
		

		/// <summary>
		/// ContextIdentifier (CS) attribute (0008,010F)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
		{
			get {return m_ContextIdentifier;}
		}
		

		/// <summary>
		/// Set the ContextIdentifier attribute
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		/// <summary>
		/// Get the first string of the ContextIdentifier attribute
		/// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0) return defaultValue;
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// Get the first string of the ContextIdentifier attribute
		/// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
			{
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}
		

		/// <summary>
		/// MappingResource (CS) attribute (0008,0105)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS MappingResource
		{
			get {return m_MappingResource;}
		}
		

		/// <summary>
		/// Set the MappingResource attribute
		/// </summary>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		/// <summary>
		/// Get the first string of the MappingResource attribute
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0) return defaultValue;
			return m_MappingResource[0];
		}
		/// <summary>
		/// Get the first string of the MappingResource attribute
		/// </summary>
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
			{
				throw new System.ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}
		

		/// <summary>
		/// ContextGroupVersion (DT) attribute (0008,0106)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{
			get {return m_ContextGroupVersion;}
		}
		

		/// <summary>
		/// Set the ContextGroupVersion attribute
		/// </summary>
		public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			// DT elements take a DicomDateTime rather than a string, so this setter and its
			// getters differ in type from the string-valued ones.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// Get the first value of the ContextGroupVersion attribute
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Get the first value of the ContextGroupVersion attribute
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}
		

		/// <summary>
		/// ContextGroupExtensionFlag (CS) attribute (0008,010B)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
		{
			get {return m_ContextGroupExtensionFlag;}
		}
		

		/// <summary>
		/// Set the ContextGroupExtensionFlag attribute
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		/// <summary>
		/// Get the first string of the ContextGroupExtensionFlag attribute
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Get the first string of the ContextGroupExtensionFlag attribute
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}
		

		/// <summary>
		/// ContextGroupLocalVersion (DT) attribute (0008,0107)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get {return m_ContextGroupLocalVersion;}
		}
		

		/// <summary>
		/// Set the ContextGroupLocalVersion attribute
		/// </summary>
		public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		/// <summary>
		/// Get the first value of the ContextGroupLocalVersion attribute
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Get the first value of the ContextGroupLocalVersion attribute
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}
		

		/// <summary>
		/// ContextGroupExtensionCreatorUID (UI) attribute (0008,010D)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
		{
			get {return m_ContextGroupExtensionCreatorUID;}
		}
		

		/// <summary>
		/// Set the ContextGroupExtensionCreatorUID attribute
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		/// <summary>
		/// Get the first string of the ContextGroupExtensionCreatorUID attribute
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Get the first string of the ContextGroupExtensionCreatorUID attribute
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		

		/// <summary>
		/// Item Constructor
		/// </summary>
		public Item()
		{
			// All fields must exist before any accessor, Read or Write runs, because none of those
			// methods checks for null.
			Create();
		}
		

		/// <summary>
		/// Create an instance of this Item (called by constructors)
		/// </summary>
		private void Create()
		{
			// The tag is the group and element packed into one unsigned value: 0x00080100 is group
			// 0x0008, element 0x0100. ReadGroup0008 matches on the element half alone.
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080100u);
			// Every element starts as Optional, so DoWrite emits it only once it holds at least
			// one value. Setting the element to ReqEmpty makes it emitted even when empty, and
			// DontSend suppresses it entirely.
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080102u);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080103u);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080104u);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010Fu);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080105u);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080106u);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010Bu);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010Du);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		

		/// <summary>
		/// Write the current Item to Output 'Sequence' (add a new Sequence to the Sequence)
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// Each call adds a new item to the sequence, so writing the same Item twice produces
			// two items.
			LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		

		/// <summary>
		/// Dump contents to string
		/// </summary>
		public string Dump(string margin)
		{
			// Collection.Dump appends this return value directly after the item header, so it must
			// stay a single string.
			return "Unimplemented";
		}
		

		/// <summary>
		/// Copy Item contents
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Each element is replaced by its own copy, so later edits to the source do not show
			// up in the target. Any values the target already held are discarded.
			to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH) m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH) m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH) m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO) m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS) m_ContextIdentifier.Copy();
			to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS) m_MappingResource.Copy();
			to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT) m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS) m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT) m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI) m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		

		/// <summary>
		/// Copy Item contents
		/// </summary>
		public object Copy()
		{
			// The result is typed as object, so callers such as Collection.CopyTo receive it
			// without a cast.
			return CopyTo(new Item());
		}
		
		/// <summary>
		/// Write the current Item to Output 'Message'
		/// </summary>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// DontSend is checked first, so it always wins, even over a non-empty value.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// Replace means a second write into the same item overwrites an element with the
				// same tag rather than adding a duplicate.
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0) outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
		}
		

		/// <summary>
		/// Read all the group 8 elements from the Input sequence
		/// </summary>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			// The same types array is rebuilt for each matched element; it lists the element
			// classes SetDataElement will accept for that field.
			Type[] types;
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase de in group)
			{
				// Only the element number is matched here, because Read has already routed this
				// group by its group number of 8.
				switch (de.Tag.Element)
				{
					case (ushort)0x0100:	// CodeValue
						types = new Type[]{typeof (LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement(ref m_CodeValue, de, types);
						break;
					case (ushort)0x0102:	// CodingSchemeDesignator
						types = new Type[]{typeof (LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement(ref m_CodingSchemeDesignator, de, types);
						break;
					case (ushort)0x0103:	// CodingSchemeVersion
						types = new Type[]{typeof (LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement(ref m_CodingSchemeVersion, de, types);
						break;
					case (ushort)0x0104:	// CodeMeaning
						types = new Type[]{typeof (LorbeRio.Common.Lib.DataElement.LO)};
						SetDataElement(ref m_CodeMeaning, de, types);
						break;
					case (ushort)0x010F:	// ContextIdentifier
						types = new Type[]{typeof (LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement(ref m_ContextIdentifier, de, types);
						break;
					case (ushort)0x0105:	// MappingResource
						types = new Type[]{typeof (LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement(ref m_MappingResource, de, types);
						break;
					case (ushort)0x0106:	// ContextGroupVersion
						types = new Type[]{typeof (LorbeRio.Common.Lib.DataElement.DT)};
						SetDataElement(ref m_ContextGroupVersion, de, types);
						break;
					case (ushort)0x010B:	// ContextGroupExtensionFlag
						types = new Type[]{typeof (LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, de, types);
						break;
					case (ushort)0x0107:	// ContextGroupLocalVersion
						types = new Type[]{typeof (LorbeRio.Common.Lib.DataElement.DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, de, types);
						break;
					case (ushort)0x010D:	// ContextGroupExtensionCreatorUID
						types = new Type[]{typeof (LorbeRio.Common.Lib.DataElement.UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, types);
						// Elements not listed here are skipped silently, and any field whose
						// element is absent keeps its current value.
						break;
				}
			}
		}
		

		/// <summary>
		/// Read the current Item from Input 'Sequence'
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Only group 8 is read. All other groups in the item are ignored, so reading into an
			// existing Item merges into, rather than resets, its fields.
			foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case (ushort)8:
						ReadGroup0008(group);
						break;
				}
			}
		}
		

		/// <summary>
		/// Validate the data elements (according to their definitions
		/// </summary>
		public void Validate()
		{
			// Only value counts are checked here. The Mandatory setting is not enforced by this
			// method.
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

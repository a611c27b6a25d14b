/*
 * Holds the ten group 0x0008 elements that make up one coded entry of the requested procedure code
 * sequence, each starting Optional, and moves them between this item and a Sequence message. Read
 * passes group 0x0008 to ReadGroup0008, which routes each element by its element number to the
 * matching field. Write asks an SQ for a new item, and DoWrite fills it in field order, skipping
 * elements according to their Mandatory setting. Each field has a Set_ method that replaces its
 * values with one value, plus two GetFirst_ methods that differ only in how they treat an empty
 * element.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.RequestedProcedureModule.RequestedProcedureCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// CopyTo, DoWrite and Validate each name every field explicitly. A new field must
		/// therefore be added to each of them, as well as to Create and ReadGroup0008.
		/// </summary>
		private SH				m_CodeValue;
		private SH				m_CodingSchemeDesignator;
		private SH				m_CodingSchemeVersion;
		private LO				m_CodeMeaning;
		private CS				m_ContextIdentifier;
		private CS				m_MappingResource;
		/// <summary>
		/// ContextGroupVersion and ContextGroupLocalVersion are the only DT fields, so their
		/// setters and getters take and return DicomDateTime instead of string.
		/// </summary>
		private DT				m_ContextGroupVersion;
		private CS				m_ContextGroupExtensionFlag;
		private DT				m_ContextGroupLocalVersion;
		private UI				m_ContextGroupExtensionCreatorUID;
		public Item()
		{
			// Create runs on every construction, so all ten fields are non-null once the
			// constructor returns.
			Create();
		}
        private void Create()
		 {
  			// The low half of each tag is its case label in ReadGroup0008. For example, 0x00080100
  			// pairs with case 0x0100, and the other nine pair the same way.
  			m_CodeValue = new SH(0x00080100);
 			m_CodeValue.Mandatory = Mandatories.Optional;
  			m_CodingSchemeDesignator = new SH(0x00080102);
 			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
  			m_CodingSchemeVersion = new SH(0x00080103);
 			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
  			m_CodeMeaning = new LO(0x00080104);
 			m_CodeMeaning.Mandatory = Mandatories.Optional;
  			// ContextIdentifier's tag 0x0008010F is created between 0x0104 and 0x0105. The order
  			// here does not affect Read, which matches elements by number.
  			m_ContextIdentifier = new CS(0x0008010F);
 			m_ContextIdentifier.Mandatory = Mandatories.Optional;
  			m_MappingResource = new CS(0x00080105);
 			m_MappingResource.Mandatory = Mandatories.Optional;
  			// Like every field, this one starts Optional. To have it sent even when it is empty,
  			// set its Mandatory to ReqEmpty through the ContextGroupVersion property.
  			m_ContextGroupVersion = new DT(0x00080106);
 			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
  			m_ContextGroupExtensionFlag = new CS(0x0008010B);
 			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
  			m_ContextGroupLocalVersion = new DT(0x00080107);
 			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
  			m_ContextGroupExtensionCreatorUID = new UI(0x0008010D);
 			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// The property hands out the live element, so changes made through it, such as to
		/// Mandatory, affect what DoWrite sends.
		/// </summary>
		public SH CodeValue
		{
  			get { return m_CodeValue ; }
		}
		public void Set_CodeValue(string value)
		{
  			// The steps run Empty, then Count = 1, then slot 0. The given value therefore replaces
  			// whatever CodeValue held, including several values read from input.
  			m_CodeValue.Empty();
  			m_CodeValue.Count = 1;
  			m_CodeValue[0] = value;
		}
		/// <summary>Return first value of CodeValue or default value if none exist</summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
  			if (m_CodeValue.Count == 0)
    			return defaultValue;
  			// Only slot 0 is returned, and any later values are ignored.
  			return m_CodeValue[0];
		}
 		/// <summary>Return first value of CodeValue</summary>
		/// <exception cref="ApplicationException">if CodeValue is empty</exception>
		public string GetFirst_CodeValue()
		{
  			// Unlike the overload above, this one treats an empty CodeValue as an error. Callers
  			// that may meet items without a code value should pass a default instead.
  			if (m_CodeValue.Count == 0)
    			throw new ApplicationException("CodeValue is empty");
  			return m_CodeValue[0];
		}
		public SH CodingSchemeDesignator
		{
  			get { return m_CodingSchemeDesignator ; }
		}
		public void Set_CodingSchemeDesignator(string value)
		{
  			m_CodingSchemeDesignator.Empty();
  			m_CodingSchemeDesignator.Count = 1;
  			m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>Return first value of CodingSchemeDesignator or default value if none exist</summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
  			if (m_CodingSchemeDesignator.Count == 0)
    			return defaultValue;
  			// An element read with several values still yields only its first value here.
  			return m_CodingSchemeDesignator[0];
		}
 		/// <summary>Return first value of CodingSchemeDesignator</summary>
		/// <exception cref="ApplicationException">if CodingSchemeDesignator is empty</exception>
		public string GetFirst_CodingSchemeDesignator()
		{
  			// Throwing here instead of returning a default lets callers tell an absent designator
  			// from one set to an empty string, which has Count 1.
  			if (m_CodingSchemeDesignator.Count == 0)
    			throw new ApplicationException("CodingSchemeDesignator is empty");
  			return m_CodingSchemeDesignator[0];
		}
		public SH CodingSchemeVersion
		{
  			get { return m_CodingSchemeVersion ; }
		}
		public void Set_CodingSchemeVersion(string value)
		{
  			m_CodingSchemeVersion.Empty();
  			m_CodingSchemeVersion.Count = 1;
  			m_CodingSchemeVersion[0] = value;
		}
		/// <summary>Return first value of CodingSchemeVersion or default value if none exist</summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
  			// The default is used only when Count is 0. An empty string stored in slot 0 is
  			// returned as is.
  			if (m_CodingSchemeVersion.Count == 0)
    			return defaultValue;
  			return m_CodingSchemeVersion[0];
		}
 		/// <summary>Return first value of CodingSchemeVersion</summary>
		/// <exception cref="ApplicationException">if CodingSchemeVersion is empty</exception>
		public string GetFirst_CodingSchemeVersion()
		{
  			if (m_CodingSchemeVersion.Count == 0)
    			throw new ApplicationException("CodingSchemeVersion is empty");
  			return m_CodingSchemeVersion[0];
		}
		public LO CodeMeaning
		{
  			get { return m_CodeMeaning ; }
		}
		public void Set_CodeMeaning(string value)
		{
  			// CodeMeaning is the only LO field, but its setter still takes a plain string, like
  			// the SH and CS setters.
  			m_CodeMeaning.Empty();
  			m_CodeMeaning.Count = 1;
  			m_CodeMeaning[0] = value;
		}
		/// <summary>Return first value of CodeMeaning or default value if none exist</summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
  			if (m_CodeMeaning.Count == 0)
    			return defaultValue;
  			return m_CodeMeaning[0];
		}
 		/// <summary>Return first value of CodeMeaning</summary>
		/// <exception cref="ApplicationException">if CodeMeaning is empty</exception>
		public string GetFirst_CodeMeaning()
		{
  			if (m_CodeMeaning.Count == 0)
    			throw new ApplicationException("CodeMeaning is empty");
  			return m_CodeMeaning[0];
		}
		public CS ContextIdentifier
		{
  			get { return m_ContextIdentifier ; }
		}
		/// <summary>
		/// All values of ContextIdentifier are replaced with the one given.
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
  			m_ContextIdentifier.Empty();
  			m_ContextIdentifier.Count = 1;
  			m_ContextIdentifier[0] = value;
		}
		/// <summary>Return first value of ContextIdentifier or default value if none exist</summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
  			if (m_ContextIdentifier.Count == 0)
    			return defaultValue;
  			return m_ContextIdentifier[0];
		}
 		/// <summary>Return first value of ContextIdentifier</summary>
		/// <exception cref="ApplicationException">if ContextIdentifier is empty</exception>
		public string GetFirst_ContextIdentifier()
		{
  			if (m_ContextIdentifier.Count == 0)
    			throw new ApplicationException("ContextIdentifier is empty");
  			return m_ContextIdentifier[0];
		}
		public CS MappingResource
		{
  			get { return m_MappingResource ; }
		}
		public void Set_MappingResource(string value)
		{
  			m_MappingResource.Empty();
  			m_MappingResource.Count = 1;
  			m_MappingResource[0] = value;
		}
		/// <summary>Return first value of MappingResource or default value if none exist</summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
  			// With the Optional default, a MappingResource left empty is also left out by DoWrite.
  			if (m_MappingResource.Count == 0)
    			return defaultValue;
  			return m_MappingResource[0];
		}
 		/// <summary>Return first value of MappingResource</summary>
		/// <exception cref="ApplicationException">if MappingResource is empty</exception>
		public string GetFirst_MappingResource()
		{
  			if (m_MappingResource.Count == 0)
    			throw new ApplicationException("MappingResource is empty");
  			return m_MappingResource[0];
		}
		public DT ContextGroupVersion
		{
  			get { return m_ContextGroupVersion ; }
		}
		/// <summary>
		/// Takes a DicomDateTime and stores it in slot 0 after the element is emptied and sized to
		/// one.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
  			m_ContextGroupVersion.Empty();
  			m_ContextGroupVersion.Count = 1;
  			m_ContextGroupVersion[0] = value;
		}
		/// <summary>Return first value of ContextGroupVersion or default value if none exist</summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
  			// When the element is empty, the default is returned untouched, so the caller decides
  			// what an absent version means.
  			if (m_ContextGroupVersion.Count == 0)
    			return defaultValue;
  			return m_ContextGroupVersion[0];
		}
 		/// <summary>Return first value of ContextGroupVersion</summary>
		/// <exception cref="ApplicationException">if ContextGroupVersion is empty</exception>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
  			if (m_ContextGroupVersion.Count == 0)
    			throw new ApplicationException("ContextGroupVersion is empty");
  			return m_ContextGroupVersion[0];
		}
		public CS ContextGroupExtensionFlag
		{
  			get { return m_ContextGroupExtensionFlag ; }
		}
		public void Set_ContextGroupExtensionFlag(string value)
		{
  			m_ContextGroupExtensionFlag.Empty();
  			m_ContextGroupExtensionFlag.Count = 1;
  			m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary>Return first value of ContextGroupExtensionFlag or default value if none exist</summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
  			// As in the other getters, Count decides when the default is used, not the content of
  			// slot 0.
  			if (m_ContextGroupExtensionFlag.Count == 0)
    			return defaultValue;
  			return m_ContextGroupExtensionFlag[0];
		}
 		/// <summary>Return first value of ContextGroupExtensionFlag</summary>
		/// <exception cref="ApplicationException">if ContextGroupExtensionFlag is empty</exception>
		public string GetFirst_ContextGroupExtensionFlag()
		{
  			if (m_ContextGroupExtensionFlag.Count == 0)
    			throw new ApplicationException("ContextGroupExtensionFlag is empty");
  			return m_ContextGroupExtensionFlag[0];
		}
		public DT ContextGroupLocalVersion
		{
  			get { return m_ContextGroupLocalVersion ; }
		}
		/// <summary>
		/// Uses the same DicomDateTime handling as Set_ContextGroupVersion, on the local-version
		/// element.
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
  			m_ContextGroupLocalVersion.Empty();
  			m_ContextGroupLocalVersion.Count = 1;
  			m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary>Return first value of ContextGroupLocalVersion or default value if none exist</summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
  			// A DicomDateTime default passes through unchanged when ContextGroupLocalVersion has
  			// no values.
  			if (m_ContextGroupLocalVersion.Count == 0)
    			return defaultValue;
  			return m_ContextGroupLocalVersion[0];
		}
 		/// <summary>Return first value of ContextGroupLocalVersion</summary>
		/// <exception cref="ApplicationException">if ContextGroupLocalVersion is empty</exception>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
  			if (m_ContextGroupLocalVersion.Count == 0)
    			throw new ApplicationException("ContextGroupLocalVersion is empty");
  			return m_ContextGroupLocalVersion[0];
		}
		public UI ContextGroupExtensionCreatorUID
		{
  			get { return m_ContextGroupExtensionCreatorUID ; }
		}
		/// <summary>
		/// The last of the ten setters. Like the others, it leaves the element holding the one
		/// value it is given.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
  			m_ContextGroupExtensionCreatorUID.Empty();
  			m_ContextGroupExtensionCreatorUID.Count = 1;
  			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary>Return first value of ContextGroupExtensionCreatorUID or default value if none exist</summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
  			if (m_ContextGroupExtensionCreatorUID.Count == 0)
    			return defaultValue;
  			return m_ContextGroupExtensionCreatorUID[0];
		}
 		/// <summary>Return first value of ContextGroupExtensionCreatorUID</summary>
		/// <exception cref="ApplicationException">if ContextGroupExtensionCreatorUID is empty</exception>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
  			// None of the GetFirst_ methods changes its element, so calling them has no effect on
  			// what DoWrite sends.
  			if (m_ContextGroupExtensionCreatorUID.Count == 0)
    			throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
  			return m_ContextGroupExtensionCreatorUID[0];
		}
		public void Write(SQ outputSq)
		{
  			// Each call appends a new item to outputSq, so writing the same Item twice puts two
  			// items in the sequence.
  			Sequence outputMsg = outputSq.AddItem();
  			DoWrite(outputMsg);
		}
		public string Dump(string margin)
		{
  			string tempString = "Unimplemented";
  			return tempString;
		}
		/// <summary>
		/// Each of the ten fields in the target is replaced by this item's Copy() result,
		/// discarding the elements the target's constructor made. Each cast throws
		/// InvalidCastException if Copy returns a different kind of element.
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
		/// Returns object, so callers such as Collection.CopyTo get an untyped reference. The new
		/// Item's freshly built elements are replaced at once by CopyTo.
		/// </summary>
		public object Copy()
		{
  			return CopyTo(new Item());
		}
		/// <summary>
		/// Elements are added in field order, not tag order, so ContextIdentifier (0x010F) is added
		/// fifth, before MappingResource (0x0105). With the Optional defaults, an item whose only
		/// value is CodeValue adds just that one element, and an element set to DontSend is never
		/// added, even when it holds values.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
  			// If not DONT_SEND output CodeValue
  			if (m_CodeValue.Mandatory != Mandatories.DontSend)
     			if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
        			outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);

  			// If not DONT_SEND output CodingSchemeDesignator
  			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
     			if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
        			outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);

  			// If not DONT_SEND output CodingSchemeVersion
  			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
     			if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
        			outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);

  			// If not DONT_SEND output CodeMeaning
  			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
     			if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
        			outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);

  			// If not DONT_SEND output ContextIdentifier
  			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
     			if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
        			outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);

  			// If not DONT_SEND output MappingResource
  			if (m_MappingResource.Mandatory != Mandatories.DontSend)
     			if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
        			outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);

  			// If not DONT_SEND output ContextGroupVersion
  			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
     			if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
        			outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);

  			// If not DONT_SEND output ContextGroupExtensionFlag
  			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
     			if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
        			outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);

  			// If not DONT_SEND output ContextGroupLocalVersion
  			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
     			if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
        			outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);

  			// If not DONT_SEND output ContextGroupExtensionCreatorUID
  			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
     			if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
        			outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);

		}

		private void ReadGroup0008(Group group)
		{
  			// Elements outside the ten cases are ignored.
  			foreach (DataElement.DataElementBase de in group)
  			{
    			switch (de.Tag.Element)
    			{

      				// The field goes by ref with its single accepted type, so SetDataElement can
      				// put a new element object there. The field's Mandatory may then come from
      				// that object instead of from Create.
      				case 0x0100 : // CodeValue
        			{
          				Type[] deType = new Type[] { typeof(SH)};
          				SetDataElement(ref m_CodeValue, de, deType);
          				break;
        			}

      				case 0x0102 : // CodingSchemeDesignator
        			{
          				Type[] deType = new Type[] { typeof(SH)};
          				SetDataElement(ref m_CodingSchemeDesignator, de, deType);
          				break;
        			}

      				case 0x0103 : // CodingSchemeVersion
        			{
          				Type[] deType = new Type[] { typeof(SH)};
          				SetDataElement(ref m_CodingSchemeVersion, de, deType);
          				break;
        			}

      				case 0x0104 : // CodeMeaning
        			{
          				Type[] deType = new Type[] { typeof(LO)};
          				SetDataElement(ref m_CodeMeaning, de, deType);
          				break;
        			}

      				// The case labels are not in numeric order, but the switch matches by value,
      				// so 0x010F sitting before 0x0105 has no effect.
      				case 0x010F : // ContextIdentifier
        			{
          				Type[] deType = new Type[] { typeof(CS)};
          				SetDataElement(ref m_ContextIdentifier, de, deType);
          				break;
        			}

      				case 0x0105 : // MappingResource
        			{
          				Type[] deType = new Type[] { typeof(CS)};
          				SetDataElement(ref m_MappingResource, de, deType);
          				break;
        			}

      				// Both version fields accept only DT, which matches their DicomDateTime
      				// accessors.
      				case 0x0106 : // ContextGroupVersion
        			{
          				Type[] deType = new Type[] { typeof(DT)};
          				SetDataElement(ref m_ContextGroupVersion, de, deType);
          				break;
        			}

      				case 0x010B : // ContextGroupExtensionFlag
        			{
          				Type[] deType = new Type[] { typeof(CS)};
          				SetDataElement(ref m_ContextGroupExtensionFlag, de, deType);
          				break;
        			}

      				case 0x0107 : // ContextGroupLocalVersion
        			{
          				Type[] deType = new Type[] { typeof(DT)};
          				SetDataElement(ref m_ContextGroupLocalVersion, de, deType);
          				break;
        			}

      				case 0x010D : // ContextGroupExtensionCreatorUID
        			{
          				Type[] deType = new Type[] { typeof(UI)};
          				SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, deType);
          				break;
        			}
    			}
 			}
		}
		public void Read(Sequence inputMsg)
		{
  			// Groups other than 0x0008 are skipped, and Read does not clear fields first. Values
  			// set before Read survive unless the input carries that element.
  			foreach (DataElement.Group group in inputMsg)
  			{
    			switch (group.GroupNumber)
    			{
      				case 0x0008 :
      				{
        				ReadGroup0008(group);
        				break;
      				}
    			}
  			}
		}
		/// <summary>
		/// Checks all ten elements in field order. An exception from one ValidateCount call stops
		/// the remaining checks, and through Collection.Validate it also stops the remaining items.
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

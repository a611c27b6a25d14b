/*
 * Models one coded entry of the sequence as ten optional data elements and converts them to and
 * from the Sequence element model. The constructor calls Create, which builds each element with
 * its tag and Optional status. Read walks the groups of an incoming Sequence and hands group
 * 0x0008 to ReadGroup0008, which routes each element by its element number into the matching
 * field. Write adds a new item to an SQ and fills it through DoWrite, which emits each field
 * according to its Mandatory setting and value count. The Set_ and GetFirst_ accessors treat each
 * element as holding a single value.
 */
namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.PersonIdentificationCodeSequence
{
	using LorbeRio.Common.Lib.DataElement;
    using LorbeRio.Logger;
    using System;

	/// <summary>
	/// Summary description for Item.
	/// </summary>
	public class Item : ItemBase
	{
		#region Class Members
		/// <summary>
		/// Create assigns these fields with their tags, and CopyTo assigns new element objects to
		/// the target's fields, so a reference taken earlier from a target's getter no longer
		/// points at that target's current field.
		/// </summary>
		SH m_CodeValue;
		SH m_CodingSchemeDesignator;
		SH m_CodingSchemeVersion;
		LO m_CodeMeaning;
		CS m_ContextIdentifier;
		CS m_MappingResource;
		DT m_ContextGroupVersion;
		CS m_ContextGroupExtensionFlag;
		DT m_ContextGroupLocalVersion;
		UI m_ContextGroupExtensionCreatorUID;
		#endregion // Class Members
		#region Accessors
		/// <summary>
		/// Returns the element object itself, so changing its values or Mandatory through this
		/// getter changes what DoWrite emits.
		/// </summary>
		public SH CodeValue
		{
			get {return m_CodeValue;}
		}
		/// <summary>
		/// Empties the element, then sets Count to 1 so that index 0 exists before the assignment;
		/// any values held before are discarded first.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when the element has no values; otherwise only the first value is
		/// returned and any further ones are ignored.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)  return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// Throws ApplicationException on an empty element, so use the defaulting overload when the
		/// value may be absent; every other field follows this same get and set pattern.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)  throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
		public SH CodingSchemeDesignator
		{
			get {return m_CodingSchemeDesignator;}
		}
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)  return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)  throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		public SH CodingSchemeVersion
		{
			get {return m_CodingSchemeVersion;}
		}
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)  return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)  throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		public LO CodeMeaning
		{
			get {return m_CodeMeaning;}
		}
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)  return defaultValue;
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)  throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		public CS ContextIdentifier
		{
			get {return m_ContextIdentifier;}
		}
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)  return defaultValue;
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)  throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		public CS MappingResource
		{
			get {return m_MappingResource;}
		}
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)  return defaultValue;
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)  throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}
		public DT ContextGroupVersion
		{
			get {return m_ContextGroupVersion;}
		}
		/// <summary>
		/// Same single-value pattern as the string setters, but it takes a DicomDateTime because
		/// this field is a DT element.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when no value is held, otherwise the first stored DicomDateTime.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)  return defaultValue;
			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)  throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
		public CS ContextGroupExtensionFlag
		{
			get {return m_ContextGroupExtensionFlag;}
		}
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)  return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)  throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		public DT ContextGroupLocalVersion
		{
			get {return m_ContextGroupLocalVersion;}
		}
		/// <summary>
		/// Like ContextGroupVersion, this DT field is set and read as a DicomDateTime rather than a
		/// string.
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)  return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)  throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		public UI ContextGroupExtensionCreatorUID
		{
			get {return m_ContextGroupExtensionCreatorUID;}
		}
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)  return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)  throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		#endregion // Accessors
		#region Constructors
		/// <summary>
		/// Create runs here so that every field is non-null before any accessor, Read, DoWrite,
		/// Validate or CopyTo uses it.
		/// </summary>
		public Item()
		{
			Create();
		}
		#endregion // Constructors
		#region Methods
		/// <summary>
		/// Pairs each field with its tag and marks all ten as Optional, so by default DoWrite emits
		/// only those that hold values; a caller can change an element's Mandatory later through
		/// its getter.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new SH((DicomTag) 0x00080100);
			m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new SH((DicomTag) 0x00080102);
			m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new SH((DicomTag) 0x00080103);
			m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
			m_CodeMeaning = new LO((DicomTag) 0x00080104);
			m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
			m_ContextIdentifier = new CS((DicomTag) 0x0008010f);
			m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
			m_MappingResource = new CS((DicomTag) 0x00080105);
			m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new DT((DicomTag) 0x00080106);
			m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS((DicomTag) 0x0008010b);
			m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT((DicomTag) 0x00080107);
			m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI((DicomTag) 0x0008010d);
			m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
		}
		/// <summary>
		/// Each call adds a new item to outputSq before filling it, so writing the same Item twice
		/// produces two items in the SQ.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence seq = outputSq.AddItem();
			DoWrite(seq);
		}
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Replaces each of to's fields with the result of calling Copy on the matching field here,
		/// casting back to the field's element type; the Mandatory settings travel with whatever
		/// those copies carry.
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
		/// Returns object rather than Item; Collection.CopyTo adds the result to its list
		/// unchanged, and its indexer casts it back to Item.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}
		/// <summary>
		/// Handles every field the same way. DontSend suppresses the field entirely, and ReqEmpty
		/// sends it even with no values. Any other setting, including the default Optional, sends
		/// it only when Count &gt; 0. For example, an Optional CodeMeaning with Count 0 is skipped,
		/// while the same element set to ReqEmpty is added empty. Every add passes DupFlag.Replace.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if (m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
			{
			if ((m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty)  ||  (m_CodeValue.Count > 0))
			{
				outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			}
			}
			if (m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
			{
			if ((m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty)  ||  (m_CodingSchemeDesignator.Count > 0))
			{
				outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			}
			}
			if (m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
			if ((m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty)  ||  (m_CodingSchemeVersion.Count > 0))
			{
				outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			}
			}
			if (m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
			{
			if ((m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty)  ||  (m_CodeMeaning.Count > 0))
			{
				outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			}
			}
			if (m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
			{
			if ((m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty)  ||  (m_ContextIdentifier.Count > 0))
			{
				outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			}
			}
			if (m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
			{
			if ((m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty)  ||  (m_MappingResource.Count > 0))
			{
				outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			}
			}
			if (m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
			if ((m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty)  ||  (m_ContextGroupVersion.Count > 0))
			{
				outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
			{
			if ((m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty)  ||  (m_ContextGroupExtensionFlag.Count > 0))
			{
				outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			}
			}
			if (m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
			if ((m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty)  ||  (m_ContextGroupLocalVersion.Count > 0))
			{
				outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
			{
			if ((m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty)  ||  (m_ContextGroupExtensionCreatorUID.Count > 0))
			{
				outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			}
			}
		}
		/// <summary>
		/// Dispatches on the element number within group 0x0008 and ignores any element with
		/// another number. Each case passes SetDataElement the field by ref together with an array
		/// holding the single element type that field is declared with.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase element in group)
			{
				switch(element.Tag.Element)
				{
					case 0x0100:
						Type[] dema = { typeof(SH) };
						SetDataElement(ref m_CodeValue, element, dema);
						break;
					case 0x0102:
						Type[] demb = { typeof(SH) };
						SetDataElement(ref m_CodingSchemeDesignator, element, demb);
						break;
					case 0x0103:
						Type[] demc = { typeof(SH) };
						SetDataElement(ref m_CodingSchemeVersion, element, demc);
						break;
					case 0x0104:
						Type[] demd = { typeof(LO) };
						SetDataElement(ref m_CodeMeaning, element, demd);
						break;
					case 0x010f:
						Type[] deme = { typeof(CS) };
						SetDataElement(ref m_ContextIdentifier, element, deme);
						break;
					case 0x0105:
						Type[] demf = { typeof(CS) };
						SetDataElement(ref m_MappingResource, element, demf);
						break;
					case 0x0106:
						Type[] demg = { typeof(DT) };
						SetDataElement(ref m_ContextGroupVersion, element, demg);
						break;
					case 0x010b:
						Type[] demh = { typeof(CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, element, demh);
						break;
					case 0x0107:
						Type[] demi = { typeof(DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, element, demi);
						break;
					case 0x010d:
						Type[] demj = { typeof(UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, demj);
						break;
				}//switch elements
			}//foreach element in group
		}
		/// <summary>
		/// Only group 0x0008 is handled, and other groups in inputMsg are skipped. Fields whose
		/// elements are absent keep whatever they held before, so reading into an Item that already
		/// has values merges into it rather than resetting it.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}//switch group
			}//foreach group
		}
		/// <summary>
		/// Calls ValidateCount on each of the ten fields in declaration order; Collection.Validate
		/// invokes this for each item it holds.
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
		#endregion // Methods
	}
}

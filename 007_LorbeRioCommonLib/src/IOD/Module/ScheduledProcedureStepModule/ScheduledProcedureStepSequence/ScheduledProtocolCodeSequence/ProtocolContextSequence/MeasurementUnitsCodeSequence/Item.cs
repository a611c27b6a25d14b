/*
 * Represents one item of the Measurement Units Code Sequence as ten group 0008 code-attribute data
 * elements. Each element is created empty and Optional. Each has a typed accessor, a setter that
 * stores a single value, and two ways to get the first value: one with a default and one that
 * throws. Read fills the elements from an incoming Sequence by matching element numbers within
 * group 0008. Write/DoWrite emit them into an output item according to each element's Mandatory
 * setting. CopyTo copies every element object, and Validate checks each element's value count.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence
{
	public class Item : ItemBase
	{
		// Data elements that make up this sequence item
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
		/// Returns the element object itself, so changes made through it, including to Mandatory,
		/// affect what DoWrite later sends.
		/// </summary>
		public SH CodeValue { get { return m_CodeValue; } }
		/// <summary>
		/// Empties the element and sizes it to one value before writing slot 0, so after the call
		/// the element holds just the new value whatever it held before.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Returns the supplied default when the element has no values. Otherwise it returns the
		/// first value and ignores any later ones.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if(m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}

		/// <summary>
		/// Use this when an empty element is an error: a Count of 0 raises ApplicationException
		/// instead of returning a default.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if(m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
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
			if(m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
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
			if(m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		public LO CodeMeaning { get { return m_CodeMeaning; } }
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
			if(m_CodeMeaning.Count == 0)
				throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		public CS ContextIdentifier { get { return m_ContextIdentifier; } }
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
			if(m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		public CS MappingResource { get { return m_MappingResource; } }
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
			if(m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
		/// <summary>
		/// The DT elements take and return DicomDateTime values rather than strings, but follow the
		/// same set-one-value and first-value rules as the string elements.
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
			if(m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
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
			if(m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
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
			if(m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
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
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}


		/// <summary>
		/// Every element is created here, so none of the accessors or DoWrite ever meet a null
		/// field on a newly constructed Item.
		/// </summary>
		public Item()
		{
			Create();
		}

		/// <summary>
		/// Each element is bound to its group 0008 tag, and its element number is the same one
		/// ReadGroup0008 matches on. Every element starts Optional, so by default DoWrite sends
		/// only the elements that hold values.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new SH((DicomTag)0x00080100u);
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

		/// <summary>
		/// Asks the SQ for a new nested item and fills it. Each call therefore adds one more item
		/// to the SQ instead of updating an earlier one.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence subSequence = outputSq.AddItem();
			DoWrite(subSequence);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces each of the target's element objects with a copy of this item's element, cast
		/// back to its VR class. Nothing from the target's old elements is kept, including their
		/// Mandatory settings.
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Copy each data element to the target object 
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
		/// The new Item's freshly created elements are immediately replaced by the copies, so the
		/// result matches this item element for element.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}


		/// <summary>
		/// For each element in turn, DontSend suppresses it entirely. ReqEmpty sends it even with
		/// no values. Any other setting sends it only when it holds at least one value. For
		/// example, an Optional CodeValue with Count 0 is left out, while the same element set to
		/// ReqEmpty is added empty. The Replace flag is passed for each element.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if(m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			}
			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			}
			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			}
			if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			}
			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			}
			if(m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			}
		}

		#region Methods to convert input message to IOD fields

		/// <summary>
		/// Elements whose number matches none of the cases below are skipped silently. When an
		/// element number appears more than once, each match is passed to SetDataElement for the
		/// same field in turn.
		/// </summary>
		private void ReadGroup0008( Group group )
		{
			foreach( DataElementBase de in group )
			{
				// Only the element number is compared, because Read sends only group 0008 here.
				switch(de.Tag.Element)
				{
					case 0x0100:
						// Each case passes SetDataElement the target field by reference, together
						// with a one-entry array naming the single VR class accepted for that
						// element.
						Type[] x00080100TypeArray = new Type[] {typeof(SH)};
						SetDataElement(ref m_CodeValue, de, x00080100TypeArray);
						break;
					case 0x0102:
						Type[] x00080102TypeArray = new Type[] {typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator, de, x00080102TypeArray);
						break;
					case 0x0103:
						Type[] x00080103TypeArray = new Type[] {typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion, de, x00080103TypeArray);
						break;
					case 0x0104:
						Type[] x00080104TypeArray = new Type[] {typeof(LO)};
						SetDataElement(ref m_CodeMeaning, de, x00080104TypeArray);
						break;
					case 0x010F:
						Type[] x0008010FTypeArray = new Type[] {typeof(CS)};
						SetDataElement(ref m_ContextIdentifier, de, x0008010FTypeArray);
						break;
					case 0x0105:
						Type[] x00080105TypeArray = new Type[] {typeof(CS)};
						SetDataElement(ref m_MappingResource, de, x00080105TypeArray);
						break;
					case 0x0106:
						Type[] x00080106TypeArray = new Type[] {typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion, de, x00080106TypeArray);
						break;
					case 0x010B:
						Type[] x0008010BTypeArray = new Type[] {typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, de, x0008010BTypeArray);
						break;
					case 0x0107:
						Type[] x00080107TypeArray = new Type[] {typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, de, x00080107TypeArray);
						break;
					case 0x010D:
						Type[] x0008010DTypeArray = new Type[] {typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, x0008010DTypeArray);
						break;
				}
			}
		}

		/// <summary>
		/// Walks the groups of the incoming item. Elements already set on this Item are changed
		/// only where the input has a matching element.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach(Group subGroup in inputMsg)
			{
				switch(subGroup.GroupNumber)
				{
					// Group 0008 is the only group these fields live in, so every other group in
					// the input is ignored.
					case 0x0008: ReadGroup0008(subGroup); break;
				}
			}
		}

		#endregion

		/// <summary>
		/// Checks the value count of each of the ten elements in declaration order. Whatever
		/// ValidateCount does on a bad count stops the checks that follow.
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

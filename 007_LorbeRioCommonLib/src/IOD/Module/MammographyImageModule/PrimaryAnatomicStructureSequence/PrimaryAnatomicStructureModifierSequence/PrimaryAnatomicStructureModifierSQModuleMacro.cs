using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.PrimaryAnatomicStructureSequence.PrimaryAnatomicStructureModifierSequence
{
    /// <summary>
    /// Encapsulates Dicom Primary Anatomic Structure Modifier Sequence for Item
    /// </summary>
	///<remarks>
	///<para>Part3.16 Table D-37 Mammography CAD Image Module Attributes.</para>
	///<para>Part3.16 Table D-36 Breast Imaging Report Module Attributes.</para>
	///<para>Part3.16 Table D-41 PET Image Module Attributes.</para>
	///<para>Part3.16 Table D-42 SC Image Equipment Module Attributes.</para>
	///<para>Part3.16 Table D-5 Breast Tomosynthesis Acquisition Parameters Module Attributes.</para>
	///<para>Part3.16 Table D-25 Chest CAD Image Module Attributes.</para>
	///<para>Part3.16 Table D-13 Optical Path Module Attributes.</para>
	///<para>Part3.16 Table D-24 Spectacle Prescription Report Module Attributes.</para>
	///<para>Part3.16 Table 8-8 General Microscopic Observation Identification Macro Attributes.</para>
	///<para>Part3.16 Table 8-18 General Microscopic Observation Macro Attributes.</para>
	///<para>Part3.16 Table 8-16 General Microscopic Specimen Macro Attributes.</para>
	///<para>Part3.16 Table 8-12 Microscopic Specimen Module Attributes.</para>
	///<para>Part3.16 Table 5-7 Enhanced Mammography Equipment Identification Macro Attributes.</para>
	///<para>Part3.16 Table 5-16 Digital Breast Tomosynthesis Acquisition Parameters Module Attributes.</para>
	///<para>Part3.16 Table 5-14 Enhanced Mammography Equipment Identification Macro Attributes.</para>
	///<para>Part3.16 Table 5-40 Breast Biopsy Module Attributes.</para>
	///<para>Part3.16 Table 5-21 Optical Path Module Attributes.</para>
	///<para>Part3.16 Table 5-44 Mammography Hanging Protocol Presentation State Information Module Attributes.</para>
    ///</remarks>
	public class Item 
		: ItemBase
    {
        private SH m_CodeValue;
		/// <summary>
		/// Gets Code Value
		/// </summary>
		/// <para>
		/// Identifier that is unique within the Coding Scheme identified by Coding Scheme Designator
		/// and Coding Scheme Version (if present).
		/// </para>
		public SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}

		/// <summary>
		/// Set Code Value
		/// </summary>
		public void Set_CodeValue(string value)
		{
				// Empty first, then Count = 1, so the attribute always ends with exactly one
				// value. Any earlier values are discarded, not kept after index 0.
				m_CodeValue.Empty();
				m_CodeValue.Count = 1;
				m_CodeValue[0] = value;
		}
		/// <summary>
		/// Gets the first Code Value
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// Returns the caller's default instead of throwing when no value was set or read. Use
			// the overload without a default where a missing value must stop processing.
			if (m_CodeValue.Count == 0)
                return defaultValue;
            else
			    return m_CodeValue[0];
		}
		/// <summary>
		/// Gets the first Code Value
		/// </summary>
		public string GetFirst_CodeValue()
		{
			// Throws ApplicationException when the attribute holds no values. Before any Set_ or
			// Read, every attribute is empty.
			if (m_CodeValue.Count == 0)
                throw new ApplicationException("CodeValue is empty");
            else
			    return m_CodeValue[0];
		}
        private SH m_CodingSchemeDesignator;
		/// <summary>
		/// Gets Coding Scheme Designator
		/// </summary>
		/// <para>
		/// An identifier of the coding scheme from which the Code Value and Code Meaning are derived,
		/// and the use of which is specified by the Context Group associated with this Content Item.
		/// </para>
		public SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
		}

		/// <summary>
		/// Set Coding Scheme Designator
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
				m_CodingSchemeDesignator.Empty();
				m_CodingSchemeDesignator.Count = 1;
				m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>
		/// Gets the first Coding Scheme Designator
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
                return defaultValue;
            else
			    return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Gets the first Coding Scheme Designator
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
                throw new ApplicationException("CodingSchemeDesignator is empty");
            else
			    return m_CodingSchemeDesignator[0];
		}
        private SH m_CodingSchemeVersion;
		/// <summary>
		/// Gets Coding Scheme Version
		/// </summary>
		/// <para>
		/// Identifier of the version of the Coding Scheme responsible for the mapping of the Code Value
		/// and Code Meaning Attributes for the Code Sequence Item.
		/// </para>
		public SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
		}

		/// <summary>
		/// Set Coding Scheme Version
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
				m_CodingSchemeVersion.Empty();
				m_CodingSchemeVersion.Count = 1;
				m_CodingSchemeVersion[0] = value;
		}
		/// <summary>
		/// Gets the first Coding Scheme Version
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
                return defaultValue;
            else
			    return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Gets the first Coding Scheme Version
		/// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
                throw new ApplicationException("CodingSchemeVersion is empty");
            else
			    return m_CodingSchemeVersion[0];
		}
        private LO m_CodeMeaning;
		/// <summary>
		/// Gets Code Meaning
		/// </summary>
		/// <para>
		/// Meaning of the code, as specified by the Coding Scheme responsible for the assignment
		/// of the Code Value in this Sequence Item.
		/// May be absent, for instance to avoid violating regulatory requirements.
		/// </para>
		public LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
		}

		/// <summary>
		/// Set Code Meaning
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
				m_CodeMeaning.Empty();
				m_CodeMeaning.Count = 1;
				m_CodeMeaning[0] = value;
		}
		/// <summary>
		/// Gets the first Code Meaning
		/// </summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
                return defaultValue;
            else
			    return m_CodeMeaning[0];
		}
		/// <summary>
		/// Gets the first Code Meaning
		/// </summary>
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
                throw new ApplicationException("CodeMeaning is empty");
            else
			    return m_CodeMeaning[0];
		}
        private CS m_ContextIdentifier;
		/// <summary>
		/// Gets Context Identifier
		/// </summary>
		/// <para>
		/// Identifier of the Context Group from which Code Value is selected.
		/// </para>
		public CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
		}

		/// <summary>
		/// Set Context Identifier
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
				m_ContextIdentifier.Empty();
				m_ContextIdentifier.Count = 1;
				m_ContextIdentifier[0] = value;
		}
		/// <summary>
		/// Gets the first Context Identifier
		/// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
                return defaultValue;
            else
			    return m_ContextIdentifier[0];
		}
		/// <summary>
		/// Gets the first Context Identifier
		/// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
                throw new ApplicationException("ContextIdentifier is empty");
            else
			    return m_ContextIdentifier[0];
		}
        private CS m_MappingResource;
		/// <summary>
		/// Gets Mapping Resource
		/// </summary>
		/// <para>
		/// Context Mapping Resource from which the Context Group is obtained.
		/// See Section 8.1.1.
		/// </para>
		public CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}
		}

		/// <summary>
		/// Set Mapping Resource
		/// </summary>
		public void Set_MappingResource(string value)
		{
				m_MappingResource.Empty();
				m_MappingResource.Count = 1;
				m_MappingResource[0] = value;
		}
		/// <summary>
		/// Gets the first Mapping Resource
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
                return defaultValue;
            else
			    return m_MappingResource[0];
		}
		/// <summary>
		/// Gets the first Mapping Resource
		/// </summary>
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
                throw new ApplicationException("MappingResource is empty");
            else
			    return m_MappingResource[0];
		}
        private DT m_ContextGroupVersion;
		/// <summary>
		/// Gets Context Group Version
		/// </summary>
		/// <para>
		/// Version Date and Time of the Context Group from which the Code Value is obtained.
		/// </para>
		public DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Set Context Group Version
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
				// Takes a DicomDateTime, unlike the string setters. Like them, it leaves exactly
				// one value.
				m_ContextGroupVersion.Empty();
				m_ContextGroupVersion.Count = 1;
				m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Gets the first Context Group Version
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
                return defaultValue;
            else
			    return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Gets the first Context Group Version
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
                throw new ApplicationException("ContextGroupVersion is empty");
            else
			    return m_ContextGroupVersion[0];
		}
        private CS m_ContextGroupExtensionFlag;
		/// <summary>
		/// Gets Context Group Extension Flag
		/// </summary>
		/// <para>
		/// Indicates whether this Context Group has a local extension within this Content Item.
		/// See Section 8.7.
		/// </para>
		public CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}

		/// <summary>
		/// Set Context Group Extension Flag
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
				m_ContextGroupExtensionFlag.Empty();
				m_ContextGroupExtensionFlag.Count = 1;
				m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary>
		/// Gets the first Context Group Extension Flag
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;
            else
			    return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Gets the first Context Group Extension Flag
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
                throw new ApplicationException("ContextGroupExtensionFlag is empty");
            else
			    return m_ContextGroupExtensionFlag[0];
		}
        private DT m_ContextGroupLocalVersion;
		/// <summary>
		/// Gets Context Group Local Version
		/// </summary>
		/// <para>
		/// Version Date and Time of the local extension of the Context Group from which the Code Value is obtained.
		/// </para>
		public DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}

		/// <summary>
		/// Set Context Group Local Version
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
				m_ContextGroupLocalVersion.Empty();
				m_ContextGroupLocalVersion.Count = 1;
				m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary>
		/// Gets the first Context Group Local Version
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
                return defaultValue;
            else
			    return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Gets the first Context Group Local Version
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
                throw new ApplicationException("ContextGroupLocalVersion is empty");
            else
			    return m_ContextGroupLocalVersion[0];
		}
        /// <summary>
        /// Holds a UID. The text above ties it to the presence of a local extension, but the shown
        /// code writes it whenever it holds a value, whatever the extension flag says.
        /// </summary>
        private UI m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// Gets Context Group Extension Creator UID
		/// </summary>
		/// <para>
		/// UID of the creator of the local extension of this Context Group (contained within an extended Context Group).
		/// Required if a local extension exists.
		/// See Section 8.7.1.
		/// See Section C.12 for further explanation of the use of a Private UID.
		/// </para>
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}

		/// <summary>
		/// Set Context Group Extension Creator UID
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
				m_ContextGroupExtensionCreatorUID.Empty();
				m_ContextGroupExtensionCreatorUID.Count = 1;
				m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary>
		/// Gets the first Context Group Extension Creator UID
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;
            else
			    return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Gets the first Context Group Extension Creator UID
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            else
			    return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
        /// Constructs an instance of an Item
		/// </summary>
        public Item()
		{
            Create();
		}
		/// <summary>
		/// Gives every attribute its tag and marks it Optional. An Optional attribute with no value
		/// is omitted by DoWrite. Both the constructor and Copy rely on this running before any
		/// getter, setter or write, since the fields start out null.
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
		/// Encodes the attributes of an Item into the specified output Sequence
		/// </summary>
		public void Write(SQ outputSq)
		{
			// A new sequence item is added before any attribute is written. An Item whose
			// attributes are all skipped by DoWrite still produces an empty item in the output.
			Sequence seq = outputSq.AddItem();
			DoWrite(seq);
		}

		/// <summary>
		/// Returns a text representation of an item
		/// </summary>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

        /// <summary>
        /// Each attribute is replaced by its own Copy, not shared. Later Set_ calls on either item
        /// leave the other unchanged. The Mandatory settings travel with whatever Copy carries. The
        /// same `to` instance is returned, so a call can be chained.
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
		/// Starts from a fresh Item, whose Create values are then overwritten field by field in
		/// CopyTo.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}
		/// <summary>
		/// Encodes the attributes of an Item into the specified output message
		/// </summary>
        /// <param name="outputMsg">The message to output to</param>
		public void DoWrite(Sequence outputMsg)
		{
			// Each attribute is written only when its Mandatory setting is not DontSend and either
			// it holds at least one value or it is ReqEmpty. ReqEmpty is the only way an attribute
			// with no values gets written. Every attribute is created as Optional, so by default
			// an empty attribute is skipped. DupFlag.Replace lets a later write of the same tag
			// overwrite an earlier one in the output, so calling DoWrite twice on one Sequence
			// does not duplicate elements.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) ||
					 (m_CodeValue.Count > 0))
				   outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			}

			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) ||
					 (m_CodingSchemeDesignator.Count > 0))
				   outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			}

			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) ||
					 (m_CodingSchemeVersion.Count > 0))
				   outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			}

			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) ||
					 (m_CodeMeaning.Count > 0))
				   outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			}

			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) ||
					 (m_ContextIdentifier.Count > 0))
				   outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			}

			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) ||
					 (m_MappingResource.Count > 0))
				   outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) ||
					 (m_ContextGroupVersion.Count > 0))
				   outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) ||
					 (m_ContextGroupExtensionFlag.Count > 0))
				   outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) ||
					 (m_ContextGroupLocalVersion.Count > 0))
				   outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) ||
					 (m_ContextGroupExtensionCreatorUID.Count > 0))
				   outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			}

		}

		/// <summary>
		/// Decodes the attributes of an Item from the specified input group
		/// </summary>
		private void ReadGroup0008(Group group)
		{
		    // The case labels match only the element half of the tag, so this method must only be
		    // given group 0x0008. Read guarantees that. Elements whose number is not listed fall
		    // through the switch and are dropped.
		    foreach (DataElementBase de in group)
		    {
		        ushort tagElement = de.Tag.Element;
                switch (tagElement)
                {
                    case 0x0100:
                        {
                            Type[] allowedTypes = { typeof(SH) };
                            // The allowed type list limits what SetDataElement will accept for
                            // this field. The field is passed by ref, so the element read in may
                            // replace the instance created in Create.
                            SetDataElement(ref m_CodeValue, de, allowedTypes);
                            break;
                        }
                    case 0x0102:
                        {
                            Type[] allowedTypes = { typeof(SH) };
                            SetDataElement(ref m_CodingSchemeDesignator, de, allowedTypes);
                            break;
                        }
                    case 0x0103:
                        {
                            Type[] allowedTypes = { typeof(SH) };
                            SetDataElement(ref m_CodingSchemeVersion, de, allowedTypes);
                            break;
                        }
                    case 0x0104:
                        {
                            Type[] allowedTypes = { typeof(LO) };
                            SetDataElement(ref m_CodeMeaning, de, allowedTypes);
                            break;
                        }
                    case 0x010F:
                        {
                            Type[] allowedTypes = { typeof(CS) };
                            SetDataElement(ref m_ContextIdentifier, de, allowedTypes);
                            break;
                        }
                    case 0x0105:
                        {
                            Type[] allowedTypes = { typeof(CS) };
                            SetDataElement(ref m_MappingResource, de, allowedTypes);
                            break;
                        }
                    case 0x0106:
                        {
                            Type[] allowedTypes = { typeof(DT) };
                            SetDataElement(ref m_ContextGroupVersion, de, allowedTypes);
                            break;
                        }
                    case 0x010B:
                        {
                            Type[] allowedTypes = { typeof(CS) };
                            SetDataElement(ref m_ContextGroupExtensionFlag, de, allowedTypes);
                            break;
                        }
                    case 0x0107:
                        {
                            Type[] allowedTypes = { typeof(DT) };
                            SetDataElement(ref m_ContextGroupLocalVersion, de, allowedTypes);
                            break;
                        }
                    case 0x010D:
                        {
                            Type[] allowedTypes = { typeof(UI) };
                            SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, allowedTypes);
                            break;
                        }
                }
            }
		}

		/// <summary>
		/// Decodes the attributes of an Item from the specified input Sequence
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			// Only group 0x0008 is read. Elements in any other group are ignored without error, so
			// unknown or foreign attributes in an item never reach this object.
			foreach (Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
					case 0x0008:
					{
						ReadGroup0008(group);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Verifies the attributes after the message has been decoded
		/// </summary>
		public void Validate()
		{
			// Checks only the value count of each attribute, each against its own rules. Nothing
			// here compares one attribute with another.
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

    /// <summary>
    /// An collection of Item
    /// </summary>
    /// <para>
    /// Sequence of Items that describe the anatomic location(s) of a spatial location or region of interest (SRRG) 
    /// or a finding or region of interest (CAD) by morphology, topography and laterality, 
    /// such as coded in the defined context ID.
    /// This sequence addresses the anatomic structure corresponding to the current item and not any of its immediate ancestor items. 
    /// Thus, the content of the anatomic structure items should logically differ from the anatomic structure item of the sequence 
    /// in which it is included.
    /// In order for this sequence to be useful for clinical care, the more specific concept name of
    /// "Finding Site", which is mapped to "more specific case terms" and context 12107 per Table L-2 of Supplement 23, 
    /// should be used unless this clinical care will be limited to the domain of search/screening.
    /// One or more items may be included in this sequence. Each item includes an independent narrower-term code for the same 
    /// attribute (e.g., "image focus is left lateral portion anterior segment lower lobe . . ."). 
    /// This sequence cannot be used as an alternative to Anatomic Region Sequence.
    /// </para>
    public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Gets or sets the Item at the specified index
		/// </summary>
        public Item this[int index]
		{
			get 
			{
				// Valid indices run from 0 to Count - 1. For example, with 3 items, index 3 or -1
				// throws ArgumentOutOfRangeException, and the message names the index.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string message = System.String.Format("Sequence PrimaryAnatomicStructureModifierSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				return (Item)m_Items[index];
			}
			set
			{
				// The setter only replaces an existing slot. It cannot grow the list, so use
				// Append to add items.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string message = System.String.Format("Sequence PrimaryAnatomicStructureModifierSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Starts as Unspecified. Nothing in the collection's Write methods reads this value.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		/// <summary>
		/// Gets or sets the Mandatory attribute
		/// </summary>
		public Mandatories Mandatory
		{
			get
			{
				return m_Mandatory;
			}
			set
			{
				m_Mandatory = value;
			}
		}

		/// <summary>
		/// Add Item
		/// </summary>
		/// <returns>Appended Item</returns>
		public Item Append()
		{
            return Append(new Item());
		}
		/// <summary>
		/// Add Item
		/// </summary>
		public Item Append(Item value)
		{
			// The same Item instance is stored and returned, not a copy. Changes made through the
			// returned reference show up in the collection. A null value is accepted here.
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// Gets the item count
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
		/// <summary>
		/// Dumps the content to a text string
		/// </summary>
		public string Dump(string margin)
		{
            string result;
			try
			{
				// Each item is listed under a zero-based "Item n" header, with its own text
				// indented by four more spaces than the margin.
				StringBuilder b = new StringBuilder();
                b.Append(margin + "PrimaryAnatomicStructureModifierSequence\r\n");
				int itemCount = 0;
				foreach (Item item in m_Items)
				{
					b.Append(margin + "  Item " + itemCount.ToString() + "\r\n");
					itemCount++;
					b.Append(margin + "  " + item.Dump(margin + "    "));
				}
				result = b.ToString();
			}
			catch (Exception e)
			{
				// Any exception while building the text is logged at Error level, if that level is
				// enabled, and Dump then returns a fixed marker string instead of throwing.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
				result = "*** Dump Error ***";
			}
            return result;
		}
		/// <summary>
		/// Validates the content
		/// </summary>
		public void Validate()
		{
			// The count is taken once before the loop. Each item is reached through the indexer,
			// which throws ArgumentOutOfRangeException if the list shrinks during validation.
			int itemCount = m_Items.Count;
			for (int i = 0; i < itemCount; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Decodes the content of the collection from the specified Sequence object
		/// </summary>
		public void Read(SQ inputSq)
		{
			// New items are appended after any items already present. Reading into a collection
			// that is not empty adds to it instead of replacing it. Call Clear first for a fresh
			// read.
			foreach (Sequence seq in inputSq)
			{
				Item item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}
		/// <summary>
		/// Encodes the content of the collection into the specified Sequence object
		/// </summary>
		public void Write(SQ outputSq)
		{
			// Each item calls AddItem on outputSq. Items therefore appear in the output in list
			// order, one sequence item each.
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Encodes the content of the collection into the specified Sequence object
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			// This overload wraps the items in a new sequence element with tag 0x00082230 and adds
			// it with Replace. Calling it again on the same message replaces the earlier sequence
			// rather than appending a second one. With no items, an empty sequence element is
			// still added.
			SQ outputSq = new SQ((DicomTag)0x00082230u);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}
        /// <summary>
        /// Items are appended to whatever `to` already holds. Copying into a non-empty collection
        /// keeps its old items ahead of the copies. The items are copied one by one, so the two
        /// collections share no Item instances.
        /// </summary>
        public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
            return to;
		}
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Removes the items only. The Mandatory setting is kept.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
		/// <summary>
		/// Implements enumerator
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		/// <summary>
		/// Implements enemerator
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// Starts at -1, so MoveNext must be called once before Current is valid. Current reads
			/// through the collection indexer. Reading Current before the first MoveNext, or after
			/// MoveNext has returned false, throws ArgumentOutOfRangeException.
			/// </summary>
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				// Count is re-read on every step. Items appended during enumeration are visited,
				// and a Clear ends the loop at the next step.
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}

		}

    }
}

using System;

using LorbeRio.Common.Lib.DataElement;
using LogInfo = LorbeRio.Common.Lib.LogInfo;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledPerformingPhysicianIdentificationSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// A DICOM Person Identification Code Sequence Item.
    /// Sequence Item number (0004,0102) doesn't appear to be part of the pattern for an item.
    /// Section 10 PS 3.5 2008
	/// </summary>
    public class Item : ItemBase
    {
        #region DICOM Data Members
        /// <summary>
        /// Each field holds one data element of the code item. Set_ stores a single value,
        /// GetFirst_ reads the first, and the element property exposes the whole element.
        /// </summary>
        private SH m_CodeValue;
        /// <summary>
        /// Gets the element.
        /// </summary>
        public DataElement.SH CodeValue { get { return m_CodeValue; } }
        /// <summary>
        /// Replaces the value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Set_CodeValue(string value)
        {
            // Emptying first drops every earlier value, so after any Set_ call the element holds
            // exactly one value.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// If the element has a value, returns the first item in the value as a CodeValue.
        /// If the element doesn't have a value, returns the supplied default value.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value.</returns>
        public string GetFirst_CodeValue(string defaultValue)
        {
            // Use this overload when an empty element is a normal case. The overload without a
            // default throws ApplicationException instead.
            if (m_CodeValue.Count == 0)
                return defaultValue;
            return m_CodeValue[0];
        }
        /// <summary>
        /// Gets the first value.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            // Throws when the element has no values, for example after construction or a Read that
            // did not contain this tag.
            if (m_CodeValue.Count == 0)
                throw new ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }
        private SH m_CodingSchemeDesignator;
        /// <summary>
        /// Gets the element.
        /// </summary>
        public DataElement.SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
        /// <summary>
        /// Replaces the value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        /// <summary>
        /// If the element has a value, returns the first item in the value as a CodingSchemeDesignator.
        /// If the element doesn't have a value, returns the supplied default value.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value.</returns>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
                return defaultValue;
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// Gets the first value.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
                throw new ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }
        private SH m_CodingSchemeVersion;
        /// <summary>
        /// Gets the element.
        /// </summary>
        public DataElement.SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
        /// <summary>
        /// Replaces the value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        /// <summary>
        /// If the element has a value, returns the first item in the value as a CodingSchemeVersion.
        /// If the element doesn't have a value, returns the supplied default value.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value.</returns>
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
                return defaultValue;
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Gets the first value.
        /// </summary>
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
                throw new ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }
        private LO m_CodeMeaning;
        /// <summary>
        /// Gets the element.
        /// </summary>
        public DataElement.LO CodeMeaning { get { return m_CodeMeaning; } }
        /// <summary>
        /// Replaces the value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        /// <summary>
        /// If the element has a value, returns the first item in the value as a CodeMeaning.
        /// If the element doesn't have a value, returns the supplied default value.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value.</returns>
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
                return defaultValue;
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// Gets the first value.
        /// </summary>
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
                throw new ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }
        private CS m_ContextIdentifier;
        /// <summary>
        /// Gets the element.
        /// </summary>
        public DataElement.CS ContextIdentifier { get { return m_ContextIdentifier; } }
        /// <summary>
        /// Replaces the value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        /// <summary>
        /// If the element has a value, returns the first item in the value as a ContextIdentifier.
        /// If the element doesn't have a value, returns the supplied default value.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value.</returns>
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
                return defaultValue;
            return m_ContextIdentifier[0];
        }
        /// <summary>
        /// Gets the first value.
        /// </summary>
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
                throw new ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }
        private CS m_MappingResource;
        /// <summary>
        /// Gets the element.
        /// </summary>
        public DataElement.CS MappingResource { get { return m_MappingResource; } }
        /// <summary>
        /// Replaces the value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        /// <summary>
        /// If the element has a value, returns the first item in the value as a MappingResource.
        /// If the element doesn't have a value, returns the supplied default value.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value.</returns>
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0)
                return defaultValue;
            return m_MappingResource[0];
        }
        /// <summary>
        /// Gets the first value.
        /// </summary>
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
                throw new ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }
        private DT m_ContextGroupVersion;
        /// <summary>
        /// Gets the element.
        /// </summary>
        public DataElement.DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
        /// <summary>
        /// Replaces the value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            // Same replace rule as the string setters, but the value is a DicomDateTime rather
            // than text.
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// If the element has a value, returns the first item in the value as a ContextGroupVersion.
        /// If the element doesn't have a value, returns the supplied default value.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value.</returns>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// Gets the first value.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
                throw new ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }
        private CS m_ContextGroupExtensionFlag;
        /// <summary>
        /// Gets the element.
        /// </summary>
        public DataElement.CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
        /// <summary>
        /// Replaces the value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        /// <summary>
        /// If the element has a value, returns the first item in the value as a ContextGroupExtensionFlag.
        /// If the element doesn't have a value, returns the supplied default value.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value.</returns>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Gets the first value.
        /// </summary>
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                throw new ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }
        private DT m_ContextGroupLocalVersion;
        /// <summary>
        /// Gets the element.
        /// </summary>
        public DataElement.DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
        /// <summary>
        /// Replaces the value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        /// <summary>
        /// If the element has a value, returns the first item in the value as a ContextGroupLocalVersion.
        /// If the element doesn't have a value, returns the supplied default value.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value.</returns>
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// Gets the first value.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                throw new ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }
        private UI m_ContextGroupExtensionCreatorUID;
        /// <summary>
        /// Gets the element.
        /// </summary>
        public DataElement.UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
        /// <summary>
        /// Replaces the value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        /// <summary>
        /// If the element has a value, returns the first item in the value as a ContextGroupExtensionCreatorUID.
        /// If the element doesn't have a value, returns the supplied default value.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value.</returns>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// Gets the first value.
        /// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }
        #endregion
        #region Constructor and helpers

        /// <summary>
        /// Instantiates this <see cref="Item"/>.
        /// </summary>
        public Item()
		{
            // Create must run before any other member, because every accessor dereferences the
            // element fields without a null check.
            Create();
		}

        /// <summary>
        /// Instantiates the data elements for this module.
        /// </summary>
        /// <remarks>Attribute Name, Description, Tag</remarks>
        /// <remarks>Code Value | INCLUDE CODE SEQUENCE MACROS | > Physician | (0008,0100) </remarks>
        /// <remarks>Coding Scheme Designator | INCLUDE CODE SEQUENCE MACROS | >Physician | (0008,0102) </remarks>
        /// <remarks>Coding Scheme Version | INCLUDE CODE SEQUENCE MACROS | >Physician |(0008,0103) </remarks>
        /// <remarks>Code Meaning | INCLUDE CODE SEQUENCE MACROS | >Physician | (0008,0104) </remarks>
        /// <remarks>Mapping Resource | INCLUDE CONTEXT GROUP MACROS | >Physician | (0008,0105) </remarks>
        /// <remarks>Context Group Version | INCLUDE CONTEXT GROUP MACROS | >Physician | (0008,0106) </remarks>
        /// <remarks>Context Group Extension Flag | INCLUDE CONTEXT GROUP MACROS | >Physician | (0008,010B) </remarks>
        /// <remarks>Context Group Local Version | INCLUDE CONTEXT GROUP MACROS | >Physician | (0008,0107) </remarks>
        /// <remarks>Context Group Extension Creator UID | INCLUDE CONTEXT GROUP MACROS | >Physician | (0008,010D) </remarks>
        /// <remarks>Context Identifier | INCLUDE CONTEXT GROUP MACROS | >Physician | (0008,010F) </remarks>
        private void Create()
		{
			// 
			// Sh CodeValue
			// 
            m_CodeValue = new SH(Tags.CodeValue);
            // Every element in this item is created as Optional, so DoWrite sends it only once it
            // holds at least one value.
            m_CodeValue.Mandatory = Mandatories.Optional;

            // 
            // Sh CodingSchemeDesignator
            // 
            m_CodingSchemeDesignator = new SH(Tags.CodingSchemeDesignator);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

            // 
            // Sh CodingSchemeVersion
            // 
            m_CodingSchemeVersion = new SH(Tags.CodingSchemeVersion);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

            // 
            // Lo CodeMeaning
            // 
            m_CodeMeaning = new LO(Tags.CodeMeaning);
            m_CodeMeaning.Mandatory = Mandatories.Optional;

            // 
            // Cs ContextIdentifier
            // 
            m_ContextIdentifier = new CS(Tags.ContextIdentifier);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;

            // 
            // Cs MappingResource
            // 
            m_MappingResource = new CS(Tags.MappingResource);
            m_MappingResource.Mandatory = Mandatories.Optional;

            // 
            // Dt ContextGroupVersion
            // 
            m_ContextGroupVersion = new DT(Tags.ContextGroupVersion);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;

            // 
            // Cs ContextGroupExtensionFlag
            // 
            m_ContextGroupExtensionFlag = new CS(Tags.ContextGroupExtensionFlag);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

            // 
            // Dt ContextGroupLocalVersion
            // 
            m_ContextGroupLocalVersion = new DT(Tags.ContextGroupLocalVersion);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

            // 
            // Ui ContextGroupExtensionCreatorUID
            // 
            m_ContextGroupExtensionCreatorUID = new UI(Tags.ContextGroupExtensionCreatorUID);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

        #endregion

        #region Write

        public void Write(SQ outputSq)
        {
            // Each call adds a new item to outputSq, so writing the same Item twice produces two
            // items in the sequence.
            Sequence sq = outputSq.AddItem();
            DoWrite(sq);

        }

        #endregion

        #region Dump

        public string Dump(string margin)
        {

            // The Collection dump includes this text for every item.
            return "Unimplemented";
        }

        #endregion

        #region CopyTo
        /// <summary>
        /// Copies this <see cref="Item"/>.
        /// </summary>
        /// <param name="to">The <see cref="Item"/> destination.</param>
        /// <returns>The destination.</returns>
		public Item CopyTo(Item to)
		{
            // Each element is replaced with a copy, so the source and destination items can be
            // changed independently afterwards.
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
        /// Copies this <see cref="Item"/>.
        /// </summary>
        /// <returns>The <see cref="Item"/> that was copied.</returns>
		public object Copy()
		{
            // The return type is object, so callers cast it. Collection.CopyTo stores the result
            // in its untyped list.
            return CopyTo(new Item());
		}
        #endregion

        #region DoWrite

        /// <summary>
        /// Writes the data elements in this dataset.
        /// If the <see cref="DataElement.Mandatories"/> is <b>DontSend</b>, this data element will not be written
        /// to the network.
        /// If the Mandatory is ReqEmpty, the tag and a length of 0 will be written.
        /// </summary>
        /// <param name="outputMsg">The stream to which the dataset is written.</param>
        public void DoWrite(Sequence outputMsg)
        {
            // Rule for every element below: DontSend is never written; ReqEmpty is written even
            // with no values, giving a zero-length tag; anything else is written only when it
            // holds a value. Replace keeps one copy per tag in the output item.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
                {
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
                {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
                {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
                {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
        }
        #endregion

        #region ReadGroup0008

        /// <summary>
        /// Reads all data elements in Group 0008.
        /// </summary>
        /// <param name="group">The Group object.</param>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                // Only the element number is checked, because Read passes only group 0008 to this
                // method.
                ushort element = de.Tag.Element;
                switch (element)
                {
                    case 0x0100:
                        Type[] CodeValueTypes = { typeof(SH) };
                        // The type array lists the single type this tag is accepted as when it is
                        // stored into the field.
                        SetDataElement(ref m_CodeValue, de, CodeValueTypes);
                        break;

                    case 0x0102:
                        Type[] CodingSchemeDesignatorTypes = { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeDesignator, de, CodingSchemeDesignatorTypes);
                        break;

                    case 0x0103:
                        Type[] CodingSchemeVersionTypes = { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeVersion, de, CodingSchemeVersionTypes);
                        break;

                    case 0x0104:
                        Type[] CodeMeaningTypes = { typeof(LO) };
                        SetDataElement(ref m_CodeMeaning, de, CodeMeaningTypes);
                        break;

                    // Cases are keyed by element number, so their order here does not affect which
                    // field is set.
                    case 0x010F:
                        Type[] ContextIdentifierTypes = { typeof(CS) };
                        SetDataElement(ref m_ContextIdentifier, de, ContextIdentifierTypes);
                        break;

                    case 0x0105:
                        Type[] MappingResourceTypes = { typeof(CS) };
                        SetDataElement(ref m_MappingResource, de, MappingResourceTypes);
                        break;

                    case 0x0106:
                        Type[] ContextGroupVersionTypes = { typeof(DT) };
                        SetDataElement(ref m_ContextGroupVersion, de, ContextGroupVersionTypes);
                        break;

                    case 0x010B:
                        Type[] ContextGroupExtensionFlagTypes = { typeof(CS) };
                        SetDataElement(ref m_ContextGroupExtensionFlag, de, ContextGroupExtensionFlagTypes);
                        break;

                    case 0x0107:
                        Type[] ContextGroupLocalVersionTypes = { typeof(DT) };
                        SetDataElement(ref m_ContextGroupLocalVersion, de, ContextGroupLocalVersionTypes);
                        break;

                    case 0x010D:
                        Type[] ContextGroupExtensionCreatorUIDTypes = { typeof(UI) };
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, ContextGroupExtensionCreatorUIDTypes);
                        // Elements of group 0008 that are not listed above are ignored without
                        // error.
                        break;

                }
            }
        }

        #endregion ReadGroup0008

        #region Read
        /// <summary>
        /// Reads from an <see cref="Sequence"/>.
        /// </summary>
        /// <param name="inputMsg">The Sequence that is read from.</param>
        public void Read(DataElement.Sequence inputMsg)
        {
            ushort gr;

            // Loop thru Data set reading all tags.
            foreach (Group group in inputMsg)
            {
                gr = group.GroupNumber;

                // Only group 0008 is processed; other groups are skipped.
                if (gr == 0x0008)
                {
                    ReadGroup0008(group);
                }
            }
        }
        #endregion

		#region Validate
        /// <summary>
        /// Validates this <see cref="Item"/>.
        /// </summary>
		public void Validate()
		{
            // Only the value count of each element is checked. Values are not compared with each
            // other or with the Mandatory setting.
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

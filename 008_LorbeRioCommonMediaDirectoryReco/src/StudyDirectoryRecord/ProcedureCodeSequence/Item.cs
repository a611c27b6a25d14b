/*
 * Models one item of a DICOM code sequence, holding ten coded-entry attributes as typed data
 * elements. The constructor builds every element as Optional. Callers fill the elements through
 * the Set_ methods or through Read, and Write or DoWrite emit them into an output item. Read walks
 * the input item's groups and hands only group 0x0008 to ReadGroup0008, which matches element
 * numbers to fields. DoWrite uses each element's Mandatory setting and value count to decide
 * whether to emit it, and CopyTo and Copy fill a second Item from copies of each element.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ProcedureCodeSequence
{
    /// <summary>
    /// SetDataElement, which ReadGroup0008 calls, is inherited rather than declared here. Every
    /// attribute follows one pattern: a read-only property, a Set_ method and two GetFirst_
    /// readers.
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Each field is created once in Create with its DICOM tag and the Optional mandatory
        /// level. Read can replace a field through SetDataElement, and CopyTo replaces the fields
        /// of a target item.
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
        /// Exposes the stored element object rather than a string, so callers can inspect Count and
        /// Mandatory. There is no setter, so the field itself is reassigned only inside this class.
        /// </summary>
        public SH CodeValue
        {
            get { return m_CodeValue; }
        }

        /// <summary>
        /// Clears any existing values before forcing the count to one, so after the call the
        /// element holds exactly this value. An element that held three values now holds just one.
        /// Every Set_ method below uses the same three steps in the same order.
        /// </summary>
        public void Set_CodeValue(String value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }

        /// <summary>
        /// Returns the first value and ignores any later ones. When the element has no values, it
        /// returns the caller's default instead.
        /// </summary>
        public String GetFirst_CodeValue(String defaultValue)
        {
            if (m_CodeValue.Count == 0)
                return defaultValue;

            return m_CodeValue[0];
        }

        /// <summary>
        /// Strict counterpart of the defaulting overload: an empty element raises an
        /// ApplicationException naming the attribute instead of returning a fallback. Callers that
        /// cannot tolerate a missing value must catch the exception or check Count first.
        /// </summary>
        public String GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
                throw new ApplicationException("CodeValue is empty");

            return m_CodeValue[0];
        }

        public SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }

        public void Set_CodingSchemeDesignator(String value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }

        public String GetFirst_CodingSchemeDesignator(String defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
                return defaultValue;

            return m_CodingSchemeDesignator[0];
        }

        public String GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
                throw new ApplicationException("CodingSchemeDesignator is empty");

            return m_CodingSchemeDesignator[0];
        }

        public SH CodingSchemeVersion
        {
            get { return m_CodingSchemeVersion; }
        }

        public void Set_CodingSchemeVersion(String value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }

        public String GetFirst_CodingSchemeVersion(String defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
                return defaultValue;

            return m_CodingSchemeVersion[0];
        }

        public String GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
                throw new ApplicationException("CodingSchemeVersion is empty");

            return m_CodingSchemeVersion[0];
        }

        public LO CodeMeaning
        {
            get { return m_CodeMeaning; }
        }

        public void Set_CodeMeaning(String value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }

        public String GetFirst_CodeMeaning(String defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
                return defaultValue;

            return m_CodeMeaning[0];
        }

        public String GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
                throw new ApplicationException("CodeMeaning is empty");

            return m_CodeMeaning[0];
        }

        public CS ContextIdentifier
        {
            get { return m_ContextIdentifier; }
        }

        public void Set_ContextIdentifier(String value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }

        public String GetFirst_ContextIdentifier(String defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
                return defaultValue;

            return m_ContextIdentifier[0];
        }

        public String GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
                throw new ApplicationException("ContextIdentifier is empty");

            return m_ContextIdentifier[0];
        }

        public CS MappingResource
        {
            get { return m_MappingResource; }
        }

        public void Set_MappingResource(String value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }

        public String GetFirst_MappingResource(String defaultValue)
        {
            if (m_MappingResource.Count == 0)
                return defaultValue;

            return m_MappingResource[0];
        }

        public String GetFirst_MappingResource()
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
        /// Takes a DicomDateTime rather than a string because this element is of DT type. Otherwise
        /// it follows the same empty, set-count, assign order as the string setters.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }

        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0)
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

        public void Set_ContextGroupExtensionFlag(String value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }

        public String GetFirst_ContextGroupExtensionFlag(String defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;

            return m_ContextGroupExtensionFlag[0];
        }

        public String GetFirst_ContextGroupExtensionFlag()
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

        /// <summary>
        /// Returns the supplied DicomDateTime when the element is empty. Callers can pass their own
        /// fallback date-time here instead of handling the exception thrown by the parameterless
        /// overload.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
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

        public void Set_ContextGroupExtensionCreatorUID(String value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }

        public String GetFirst_ContextGroupExtensionCreatorUID(String defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;

            return m_ContextGroupExtensionCreatorUID[0];
        }

        public String GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");

            return m_ContextGroupExtensionCreatorUID[0];
        }


        /// <summary>
        /// Every Item starts with all ten elements allocated, so the accessors, DoWrite and
        /// Validate never meet an unassigned field on a freshly built object.
        /// </summary>
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Binds each field to its tag and marks it Optional, which makes DoWrite skip the element
        /// until it has at least one value. Setting a field to ReqEmpty makes DoWrite write it even
        /// when empty, and DontSend suppresses it entirely.
        /// </summary>
        private void Create()
        {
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
		
        /// <summary>
        /// Appends a fresh item to the given sequence and fills it through DoWrite. Calling Write
        /// twice on the same sequence therefore adds two items.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence outputMsg = outputSq.AddItem();

            DoWrite(outputMsg);
        }

        public String Dump(String margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Overwrites each of the ten fields on the target with the Copy result of this item's
        /// matching element, cast back to its declared type. It returns the same target so the call
        /// can be chained.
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
        /// Builds a new Item whose Create-allocated elements are then overwritten by CopyTo, and
        /// returns it typed as object.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Applies the same two-step test to each element in field order and passes the Replace
        /// duplicate flag on every Add.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            // Worked cases: DontSend is never written, and ReqEmpty is written even when Count is
            // 0. An Optional element with Count 0 is left out, while an Optional element with
            // Count 1 after Set_CodeValue is written.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                {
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

        /// <summary>
        /// Dispatches each element of group 0x0008 to the matching field by its element number.
        /// SetDataElement receives the field by ref together with the expected type, so it can
        /// replace the stored element. Element numbers not listed are skipped.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                switch (de.Tag.Element)
                {
                    // The cases are not in numeric order: ContextIdentifier, at 0x010F, sits
                    // between 0x0104 and 0x0105. Check the whole list rather than assuming a
                    // sequence before adding an attribute.
                    case 0x0100: SetDataElement(ref m_CodeValue, de, typeof(SH)); break;
                    case 0x0102: SetDataElement(ref m_CodingSchemeDesignator, de, typeof(SH)); break;
                    case 0x0103: SetDataElement(ref m_CodingSchemeVersion, de, typeof(SH)); break;
                    case 0x0104: SetDataElement(ref m_CodeMeaning, de, typeof(LO)); break;
                    case 0x010F: SetDataElement(ref m_ContextIdentifier, de, typeof(CS)); break;
                    case 0x0105: SetDataElement(ref m_MappingResource, de, typeof(CS)); break;
                    case 0x0106: SetDataElement(ref m_ContextGroupVersion, de, typeof(DT)); break;
                    case 0x010B: SetDataElement(ref m_ContextGroupExtensionFlag, de, typeof(CS)); break;
                    case 0x0107: SetDataElement(ref m_ContextGroupLocalVersion, de, typeof(DT)); break;
                    case 0x010D: SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, typeof(UI)); break;
                }
            }
        }

        /// <summary>
        /// Only group 0x0008 is read, and all other groups are ignored. Fields are not reset first,
        /// so an attribute absent from inputMsg keeps whatever value it held before, such as one
        /// set through a Set_ method.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0008: ReadGroup0008(group); break;
                }
            }
        }

        /// <summary>
        /// Runs ValidateCount on all ten elements in field order. ValidateCount itself decides what
        /// counts as valid and how a failure is reported.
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

/*
 * Models one code item of PurposeOfReferenceCodeSequence as ten attributes, each held as a typed
 * data element (SH, LO, CS, DT or UI) created and marked Optional by the constructor. Read passes
 * only group 0x0008 to ReadGroup0008, which matches element numbers to fields and hands each to
 * SetDataElement with the expected type. Write adds a new item to an SQ and DoWrite fills it,
 * emitting an element only when its Mandatory setting and value count call for it. Set_ methods
 * store a single value, and GetFirst_ methods read the first value or fall back to a default or an
 * exception. Validate and CopyTo apply ValidateCount or Copy to each of the ten elements.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.ContributingEquipmentSequence.PurposeOfReferenceCodeSequence
{
    public class Item : ItemBase
    {
        public SH   CodeValue
        {
            get { return m_CodeValue; }
        }
        /// <summary>
        /// Calls Empty, sets Count to 1 and fills slot 0, so earlier values give way to this one
        /// and GetFirst_CodeValue then returns it.
        /// </summary>
        public void Set_CodeValue (string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when the element holds no values; otherwise only the first of
        /// possibly several values is returned.
        /// </summary>
        public string GetFirst_CodeValue (string defaultValue)
        {
            if (m_CodeValue.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeValue[0];
        }
        /// <summary>
        /// Same lookup with no fallback: an empty element throws ApplicationException "CodeValue is
        /// empty". Use the overload with a default where absence is normal.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
            {
                throw new ApplicationException ("CodeValue is empty");
            }
            return m_CodeValue[0];
        }
        public SH   CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }
        /// <summary>
        /// Follows the Set_CodeValue pattern: reset, one slot, value in slot 0.
        /// </summary>
        public void Set_CodingSchemeDesignator (string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        public string GetFirst_CodingSchemeDesignator (string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// Throws ApplicationException "CodingSchemeDesignator is empty" when there is no value.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                throw new ApplicationException ("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0];
        }
        public SH   CodingSchemeVersion
        {
            get { return m_CodingSchemeVersion; }
        }
        public void Set_CodingSchemeVersion (string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        public string GetFirst_CodingSchemeVersion (string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeVersion[0];
        }
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                throw new ApplicationException ("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Held as LO, unlike the three SH code fields before it; the set and get methods work the
        /// same way.
        /// </summary>
        public LO   CodeMeaning
        {
            get { return m_CodeMeaning; }
        }
        public void Set_CodeMeaning (string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        public string GetFirst_CodeMeaning (string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeMeaning[0];
        }
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
            {
                throw new ApplicationException ("CodeMeaning is empty");
            }
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// ContextIdentifier, MappingResource and ContextGroupExtensionFlag are CS elements with
        /// string values and the same set/get pattern.
        /// </summary>
        public CS   ContextIdentifier
        {
            get { return m_ContextIdentifier; }
        }
        public void Set_ContextIdentifier (string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        public string GetFirst_ContextIdentifier (string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextIdentifier[0];
        }
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
            {
                throw new ApplicationException ("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0];
        }
        public CS   MappingResource
        {
            get { return m_MappingResource; }
        }
        public void Set_MappingResource (string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        public string GetFirst_MappingResource (string defaultValue)
        {
            if (m_MappingResource.Count == 0)
            {
                return defaultValue;
            }
            return m_MappingResource[0];
        }
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
            {
                throw new ApplicationException ("MappingResource is empty");
            }
            return m_MappingResource[0];
        }
        public DT   ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }
        /// <summary>
        /// Takes a DicomDateTime rather than a string because the element is DT; the value still
        /// goes into slot 0 as the single value.
        /// </summary>
        public void Set_ContextGroupVersion (DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// Returns the caller's DicomDateTime default when the element has no values.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion (DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                throw new ApplicationException ("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];
        }
        public CS   ContextGroupExtensionFlag
        {
            get { return m_ContextGroupExtensionFlag; }
        }
        public void Set_ContextGroupExtensionFlag (string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        public string GetFirst_ContextGroupExtensionFlag (string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new ApplicationException ("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0];
        }
        public DT   ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion; }
        }
        /// <summary>
        /// Same DT pattern as ContextGroupVersion: one DicomDateTime value replaces any earlier
        /// ones.
        /// </summary>
        public void Set_ContextGroupLocalVersion (DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion (DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                throw new ApplicationException ("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];
        }
        public UI   ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID; }
        }
        /// <summary>
        /// The UI element stores its values as strings, so this setter takes a string.
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID (string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID (string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new ApplicationException ("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }

        /// <summary>
        /// One element per attribute. Create assigns all ten, so none is null after construction.
        /// CopyTo and SetDataElement can swap them for other instances.
        /// </summary>
        private SH   m_CodeValue;
        private SH   m_CodingSchemeDesignator;
        private SH   m_CodingSchemeVersion;
        private LO   m_CodeMeaning;
        private CS   m_ContextIdentifier;
        private CS   m_MappingResource;
        private DT   m_ContextGroupVersion;
        private CS   m_ContextGroupExtensionFlag;
        private DT   m_ContextGroupLocalVersion;
        private UI   m_ContextGroupExtensionCreatorUID;

        public Item()
        {
            Create();
        }
        /// <summary>
        /// Each element gets its tag and Mandatories.Optional. Under DoWrite's rules an Optional
        /// element is written only when it holds values, so a fresh Item writes nothing. Setting
        /// one to ReqEmpty would make it appear even when empty, and DontSend suppresses it.
        /// </summary>
        private void Create()
        {
            m_CodeValue = new SH (DicomTag.CodeValue);
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH (DicomTag.CodingSchemeDesignator);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH (DicomTag.CodingSchemeVersion);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO (DicomTag.CodeMeaning);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS (DicomTag.ContextIdentifier);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS (DicomTag.MappingResource);
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT (DicomTag.ContextGroupVersion);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS (DicomTag.ContextGroupExtensionFlag);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT (DicomTag.ContextGroupLocalVersion);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI (DicomTag.ContextGroupExtensionCreatorUID);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// AddItem is called before any check, so each call adds one item to outputSq even when
        /// DoWrite finds no element to put in it.
        /// </summary>
        public void Write (DataElement.SQ outputSq)
        {
            DataElement.Sequence outputMsg = outputSq.AddItem();
            DoWrite (outputMsg);
        }
        public string Dump (string margin)
        {
            return "Unimplemented";
        }
        /// <summary>
        /// Overwrites every field of to with a Copy of this item's element, cast back to its
        /// declared type. The elements that to's constructor created are dropped, and to is
        /// returned.
        /// </summary>
        public Item CopyTo (Item to)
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
        /// Declared to return object; a caller needs a cast to use it as an Item.
        /// </summary>
        public object Copy()
        {
            return CopyTo (new Item());
        }

        /// <summary>
        /// For each element in fixed order: skip it if DontSend; otherwise add it when ReqEmpty,
        /// even with no values, or when it holds at least one value. Example: a fresh Item (all
        /// Optional, Count 0) adds nothing. After Set_CodeMeaning("x") only CodeMeaning is added.
        /// ReqEmpty with Count 0 adds an empty CodeMeaning, and DontSend with values adds nothing.
        /// Every Add uses DupFlag.Replace.
        /// </summary>
        public void DoWrite (Sequence outputMsg)
        {
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                {
                    outputMsg.Add (m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
                {
                    outputMsg.Add (m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
                {
                    outputMsg.Add (m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
                {
                    outputMsg.Add (m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
                {
                    outputMsg.Add (m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
                {
                    outputMsg.Add (m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            // The DT and UI elements below use the same two-step rule as the string elements
            // above.
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
                {
                    outputMsg.Add (m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
                {
                    outputMsg.Add (m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
                {
                    outputMsg.Add (m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
                {
                    outputMsg.Add (m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
        }
        /// <summary>
        /// Dispatches on the element number within group 0x0008; numbers not listed are skipped
        /// without error. Each case passes a one-entry array holding the field's declared type and
        /// passes the field by ref, so the field may be replaced with a different instance.
        /// </summary>
        private void ReadGroup0008 (Group group)
        {
            foreach(DataElementBase element in group)
            {
                switch (element.Tag.Element)
                {
                    case 0x0100:
                        {
                            Type[] aTypes = { typeof (SH) };
                            SetDataElement (ref m_CodeValue, element, aTypes);
                        }
                        break;
                    case 0x0102:
                        {
                            Type[] aTypes = { typeof (SH) };
                            SetDataElement (ref m_CodingSchemeDesignator, element, aTypes);
                        }
                        break;
                    case 0x0103:
                        {
                            Type[] aTypes = { typeof (SH) };
                            SetDataElement (ref m_CodingSchemeVersion, element, aTypes);
                        }
                        break;
                    case 0x0104:
                        {
                            Type[] aTypes = { typeof (LO) };
                            SetDataElement (ref m_CodeMeaning, element, aTypes);
                        }
                        break;
                    // Listed before 0x0105; the order of cases has no effect, since each number
                    // maps to exactly one field.
                    case 0x010f:
                        {
                            Type[] aTypes = { typeof (CS) };
                            SetDataElement (ref m_ContextIdentifier, element, aTypes);
                        }
                        break;
                    case 0x0105:
                        {
                            Type[] aTypes = { typeof (CS) };
                            SetDataElement (ref m_MappingResource, element, aTypes);
                        }
                        break;
                    case 0x0106:
                        {
                            Type[] aTypes = { typeof (DT) };
                            SetDataElement (ref m_ContextGroupVersion, element, aTypes);
                        }
                        break;
                    case 0x010b:
                        {
                            Type[] aTypes = { typeof (CS) };
                            SetDataElement (ref m_ContextGroupExtensionFlag, element, aTypes);
                        }
                        break;
                    case 0x0107:
                        {
                            Type[] aTypes = { typeof (DT) };
                            SetDataElement (ref m_ContextGroupLocalVersion, element, aTypes);
                        }
                        break;
                    case 0x010d:
                        {
                            Type[] aTypes = { typeof (UI) };
                            SetDataElement (ref m_ContextGroupExtensionCreatorUID, element, aTypes);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Only group 0x0008 is examined; other groups in inputMsg are ignored. Attributes absent
        /// from the input keep their current content, so reading into an Item that already holds
        /// values mixes old and new.
        /// </summary>
        public void Read (DataElement.Sequence inputMsg)
        {
            foreach(DataElement.Group g in inputMsg)
            {
                switch(g.GroupNumber)
                {
                    case 0x0008:
                        ReadGroup0008 (g);
                        break;
                }
            }
        }
        /// <summary>
        /// Calls ValidateCount on all ten elements in declaration order, whether or not they hold
        /// values. What passes is decided by each element.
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

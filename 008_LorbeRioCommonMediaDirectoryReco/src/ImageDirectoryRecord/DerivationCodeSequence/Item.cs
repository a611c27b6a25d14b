/*
 * Represents one item of a coded-entry sequence as ten separately held data elements: the code
 * value, its coding scheme, the meaning, and context-group details. Callers fill the elements
 * through the Set_ methods and read them back through the GetFirst_ methods. Read walks the groups
 * of an incoming Sequence and routes each element of group 0x0008 to its field by element number.
 * Write adds a new item to an SQ, and DoWrite then adds each element to that item according to its
 * Mandatory setting and value count. The constructor's call to Create must come first, because
 * every member assumes all ten element objects already exist.
 */
using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.DerivationCodeSequence
{
    public class Item : ItemBase
    {
        /// <summary>
        /// CopyTo assigns a new object to this field, and Read passes it by ref so it can be
        /// replaced. A reference obtained earlier from CodeValue may therefore stop being the one
        /// this item writes.
        /// </summary>
        private SH m_CodeValue;
        /// <summary>
        /// Returns the live element, not a copy, so a caller can change its values or its Mandatory
        /// setting directly, and DoWrite will act on those changes.
        /// </summary>
        public SH CodeValue
        {
            get {
                return m_CodeValue;
            }
        }

        /// <summary>
        /// Empty runs first and Count is then set to 1, so the element ends with exactly one value
        /// whatever it held before. For example, an element holding three values holds only the new
        /// one afterwards. Count has to be set before slot 0 is assigned.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();

            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }

        /// <summary>
        /// Looks only at the first value, ignoring any others. An empty element yields
        /// defaultValue, so after Set_CodeValue("A") this returns "A", while on a fresh Item it
        /// returns the default.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0)
                return defaultValue;
            return m_CodeValue[0];
        }

        /// <summary>
        /// This is the strict form of the getter: an element with no values raises
        /// ApplicationException instead of returning a fallback, so use it only where the value
        /// must be present.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
                throw new ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }


        /// <summary>
        /// Uses the same SH element type and the same single-value set and first-value get pattern
        /// as CodeValue.
        /// </summary>
        private SH m_CodingSchemeDesignator;
        public SH CodingSchemeDesignator
        {
            get {
                return m_CodingSchemeDesignator;
            }
        }

        /// <summary>
        /// Same rule as the other setters: any previous values are dropped and exactly one value
        /// remains.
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
            return m_CodingSchemeDesignator[0];
        }

        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
                throw new ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }


        /// <summary>
        /// Also stored as SH. Create marks it Optional, so DoWrite leaves it out unless a value has
        /// been set or its Mandatory setting is changed.
        /// </summary>
        private SH m_CodingSchemeVersion;
        public SH CodingSchemeVersion
        {
            get {
                return m_CodingSchemeVersion;
            }
        }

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
            return m_CodingSchemeVersion[0];
        }

        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
                throw new ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }


        /// <summary>
        /// This is the only element held as LO rather than SH, CS, DT or UI. Its setter and getters
        /// still take and return plain strings.
        /// </summary>
        private LO m_CodeMeaning;
        public LO CodeMeaning
        {
            get {
                return m_CodeMeaning;
            }
        }

        /// <summary>
        /// Replaces any existing meaning with a single value, following the same Empty, Count, then
        /// index-0 order as the other setters.
        /// </summary>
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
            return m_CodeMeaning[0];
        }

        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
                throw new ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }


        /// <summary>
        /// This and the other two CS elements (MappingResource and ContextGroupExtensionFlag) take
        /// string values through the same accessor pattern.
        /// </summary>
        private CS m_ContextIdentifier;
        public CS ContextIdentifier
        {
            get {
                return m_ContextIdentifier;
            }
        }

        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();

            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }

        /// <summary>
        /// Falls back to defaultValue only when the element has zero values. A value that is
        /// present but empty is returned as it is.
        /// </summary>
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
                return defaultValue;
            return m_ContextIdentifier[0];
        }

        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
                throw new ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }


        /// <summary>
        /// Read fills this field from element 0x0105 of group 0x0008.
        /// </summary>
        private CS m_MappingResource;
        public CS MappingResource
        {
            get {
                return m_MappingResource;
            }
        }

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
            return m_MappingResource[0];
        }

        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
                throw new ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }


        /// <summary>
        /// This DT element holds DicomDateTime values rather than strings, so its setter and
        /// getters use that type throughout.
        /// </summary>
        private DT m_ContextGroupVersion;
        public DT ContextGroupVersion
        {
            get {
                return m_ContextGroupVersion;
            }
        }

        /// <summary>
        /// Stores a single DicomDateTime, discarding any values held before.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();

            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }

        /// <summary>
        /// The default fallback has the same type as the stored values, so callers pass a
        /// DicomDateTime rather than a string.
        /// </summary>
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


        /// <summary>
        /// Read fills this field from element 0x010B, which the switch handles between the two DT
        /// elements.
        /// </summary>
        private CS m_ContextGroupExtensionFlag;
        public CS ContextGroupExtensionFlag
        {
            get {
                return m_ContextGroupExtensionFlag;
            }
        }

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
            return m_ContextGroupExtensionFlag[0];
        }

        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                throw new ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }


        /// <summary>
        /// This second DT element works like ContextGroupVersion but is read from element 0x0107.
        /// </summary>
        private DT m_ContextGroupLocalVersion;
        public DT ContextGroupLocalVersion
        {
            get {
                return m_ContextGroupLocalVersion;
            }
        }

        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();

            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }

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


        /// <summary>
        /// This is the only UI element in the item. Its accessors still use plain strings.
        /// </summary>
        private UI m_ContextGroupExtensionCreatorUID;
        public UI ContextGroupExtensionCreatorUID
        {
            get {
                return m_ContextGroupExtensionCreatorUID;
            }
        }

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
            return m_ContextGroupExtensionCreatorUID[0];
        }

        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }


        /// <summary>
        /// Create runs here because every field starts out null. Without this call, every accessor,
        /// Read, DoWrite, Validate and CopyTo would throw NullReferenceException.
        /// </summary>
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Builds each element with its tag and marks it Optional. Under the DoWrite rules, a fresh
        /// item therefore writes nothing until values are set.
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
        /// Each call adds a new item to outputSq and fills it. Calling it twice on the same SQ
        /// produces two items with the same contents.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence item = outputSq.AddItem();
            DoWrite(item);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Each element's Copy result is cast back to its concrete type and stored in the target,
        /// replacing the target's own element objects. The cast throws InvalidCastException if Copy
        /// returns a different type. The method returns `to` so it can be chained, as Copy does.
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
        /// The new Item's constructor runs Create first, and CopyTo then overwrites all ten fields.
        /// The result is typed as object, so callers must cast it to Item.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Applies one rule to each element in turn. DontSend is never added. ReqEmpty is added
        /// even with zero values. Any other setting, including the default Optional, is added only
        /// when Count &gt; 0. Elements are added in field order, starting with CodeValue.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            // A fresh item with CodeValue set to one value gets this element added. If CodeValue
            // is still empty and Optional, it is skipped.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
                {
                    outputMsg.Add(m_CodeValue);
                }
            }

            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeDesignator);
                }
            }

            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeVersion);
                }
            }

            // The LO element follows the same rule: its type does not change when it is added.
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
                {
                    outputMsg.Add(m_CodeMeaning);
                }
            }

            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
                {
                    outputMsg.Add(m_ContextIdentifier);
                }
            }

            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
                {
                    outputMsg.Add(m_MappingResource);
                }
            }

            // A DT element with no DicomDateTime values is left out unless it has been marked
            // ReqEmpty.
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupVersion);
                }
            }

            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag);
                }
            }

            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupLocalVersion);
                }
            }

            // This element is checked last, so it is the last one added to outputMsg.
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID);
                }
            }
        }

        /// <summary>
        /// Dispatches on the element number only, since Read has already matched the group. Each
        /// case passes the one element type accepted for that field. Elements of the group that are
        /// not listed fall through to default and are ignored.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                switch (de.Tag.Element)
                {
                    case (ushort)0x0100:
                        SetDataElement(ref m_CodeValue, de, new Type[] { typeof(SH) });
                        break;

                    case (ushort)0x0102:
                        SetDataElement(ref m_CodingSchemeDesignator, de, new Type[] { typeof(SH) });
                        break;

                    case (ushort)0x0103:
                        SetDataElement(ref m_CodingSchemeVersion, de, new Type[] { typeof(SH) });
                        break;

                    case (ushort)0x0104:
                        SetDataElement(ref m_CodeMeaning, de, new Type[] { typeof(LO) });
                        break;

                    // This case sits out of numeric order, but switch case order has no effect on
                    // which case matches.
                    case (ushort)0x010F:
                        SetDataElement(ref m_ContextIdentifier, de, new Type[] { typeof(CS) });
                        break;

                    case (ushort)0x0105:
                        SetDataElement(ref m_MappingResource, de, new Type[] { typeof(CS) });
                        break;

                    case (ushort)0x0106:
                        SetDataElement(ref m_ContextGroupVersion, de, new Type[] { typeof(DT) });
                        break;

                    case (ushort)0x010B:
                        SetDataElement(ref m_ContextGroupExtensionFlag, de, new Type[] { typeof(CS) });
                        break;

                    case (ushort)0x0107:
                        SetDataElement(ref m_ContextGroupLocalVersion, de, new Type[] { typeof(DT) });
                        break;

                    case (ushort)0x010D:
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, new Type[] { typeof(UI) });
                        break;

                    // Unknown elements in group 0x0008 are dropped silently, so they do not
                    // survive a read followed by a write.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Only group 0x0008 is read, and every other group is skipped. Fields are not cleared
        /// first, so an element missing from the input keeps whatever value it held before Read.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case (ushort)0x0008:
                        ReadGroup0008(group);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Asks each of the ten elements to check its own value count, in field order. What happens
        /// when a count is unacceptable depends on ValidateCount.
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

/*
 * Holds one item of a coded-entry sequence: ten group-0008 data elements, each kept in its own
 * typed data-element object and exposed through a getter, a single-value setter and two readers of
 * the first value. Item.Read fills the fields from a Sequence by walking its groups and
 * dispatching group 0x0008 elements by element number. Item.Write appends a new item to an SQ and
 * adds each element that its Mandatory setting and value count allow. Collection keeps Items in
 * order, builds one Item per Sequence when reading an SQ, and on writing wraps all items in an SQ
 * tagged 0x00321064 that it adds to the parent message. Copying works by rebuilding: each element
 * is replaced by the result of its own Copy, and each item by a new Item.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule;
using LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence;
using LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence
{
    ///<summary>RequestedProcedureCodeSequence </summary>
    public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase
    {
        /// <summary>
        /// Backing field for (0008,0100), built in Create. CopyTo replaces this object outright on
        /// the target, so a reference fetched earlier from the target's CodeValue no longer
        /// reflects that item afterwards.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
        /// <summary> (0008,0100) CodeValue SH 1 </summary>
        public LorbeRio.Common.Lib.DataElement.SH CodeValue
        {
            // Returns the live element object, not a copy, so changes made through it, such as to
            // its Mandatory setting, affect what DoWrite emits.
            get { return m_CodeValue; }
        }

        /// <summary>
        /// Leaves the element holding exactly one value: Empty clears it, Count = 1 sizes it, then
        /// slot 0 receives the value. Calling it twice keeps only the second value.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }

        /// <summary>
        /// Reads slot 0 only and falls back to defaultValue when the element holds no values. For
        /// example, with Count 0, GetFirst_CodeValue("n/a") returns "n/a", and after
        /// Set_CodeValue("X1") it returns "X1".
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeValue[0];
        }

        /// <summary>
        /// Strict variant of the reader above, for callers that require a value: an element with
        /// Count 0 raises ApplicationException naming the element instead of returning a default.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
            {
                throw new System.ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0];
        }
        /// <summary>
        /// Same layout as CodeValue for tag (0008,0102): a setter that leaves one value and two
        /// readers of slot 0.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
        /// <summary> (0008,0102) CodingSchemeDesignator SH 1 </summary>
        public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }

        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }

        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeDesignator[0];
        }

        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// Follows the CodeValue pattern; its accessors behave identically, down to the
        /// ApplicationException text naming this element.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
        /// <summary> (0008,0103) CodingSchemeVersion SH 1 </summary>
        public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
        {
            get { return m_CodingSchemeVersion; }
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
            {
                return defaultValue;
            }
            return m_CodingSchemeVersion[0];
        }

        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Unlike the three elements before it, this one is an LO element, so Create, CopyTo and
        /// ReadGroup0008 all use the LO type for it; the accessors still take and return strings.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
        /// <summary> (0008,0104) CodeMeaning LO 1 </summary>
        public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
        {
            get { return m_CodeMeaning; }
        }

        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }

        public string GetFirst_CodeMeaning(string defaultValue)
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
                throw new System.ApplicationException("CodeMeaning is empty");
            }
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// Tag 010F is declared between 0104 and 0105. Create, DoWrite and ReadGroup0008 follow
        /// this declaration order rather than numeric tag order, so elements are added to the
        /// output in this order.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
        /// <summary> (0008,010F) ContextIdentifier CS 1 </summary>
        public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
        {
            get { return m_ContextIdentifier; }
        }

        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }

        public string GetFirst_ContextIdentifier(string defaultValue)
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
                throw new System.ApplicationException("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0];
        }
        /// <summary>
        /// A CS element like ContextIdentifier; its accessors work on strings in the same
        /// single-value way.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
        /// <summary> (0008,0105) MappingResource CS 1 </summary>
        public LorbeRio.Common.Lib.DataElement.CS MappingResource
        {
            get { return m_MappingResource; }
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
            {
                return defaultValue;
            }
            return m_MappingResource[0];
        }

        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
            {
                throw new System.ApplicationException("MappingResource is empty");
            }
            return m_MappingResource[0];
        }
        /// <summary>
        /// A DT element whose values are DicomDateTime objects rather than strings, so its setter
        /// and readers are typed to match.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
        /// <summary> (0008,0106) ContextGroupVersion DT 1 </summary>
        public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }

        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }

        /// <summary>
        /// For this DT element the fallback is a DicomDateTime, returned as given when the element
        /// holds no value.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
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
                throw new System.ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// CS element at (0008,010B), handled exactly like MappingResource.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
        /// <summary> (0008,010B) ContextGroupExtensionFlag CS 1 </summary>
        public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
        {
            get { return m_ContextGroupExtensionFlag; }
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
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionFlag[0];
        }

        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Second DT element, with the same DicomDateTime typing as ContextGroupVersion. It is
        /// declared after 010B even though its tag is 0107.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
        /// <summary> (0008,0107) ContextGroupLocalVersion DT 1 </summary>
        public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion; }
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
            {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[0];
        }

        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// UI element for (0008,010D); the accessors below handle its values as strings.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
        /// <summary> (0008,010D) ContextGroupExtensionCreatorUID UI 1 </summary>
        public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID; }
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
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }

        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }

        /// <summary>
        /// The constructor assigns all ten element fields. Copy relies on this by creating a fresh
        /// Item and then overwriting those fields.
        /// </summary>
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Creates each element with its tag and marks it Optional. The hex tag packs group and
        /// element, so 0x00080100 is group 0008, element 0100, matching the summary above
        /// CodeValue. With Optional, DoWrite emits an element only when it holds at least one
        /// value.
        /// </summary>
        private void Create()
        {
            m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH(0x00080100);
            m_CodeValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH(0x00080102);
            m_CodingSchemeDesignator.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH(0x00080103);
            m_CodingSchemeVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO(0x00080104);
            m_CodeMeaning.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS(0x0008010F);
            m_ContextIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS(0x00080105);
            m_MappingResource.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT(0x00080106);
            m_ContextGroupVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS(0x0008010B);
            m_ContextGroupExtensionFlag.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT(0x00080107);
            m_ContextGroupLocalVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI(0x0008010D);
            m_ContextGroupExtensionCreatorUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        }

        /// <summary>
        /// Adds a new item to outputSq through AddItem and lets DoWrite fill it. Each call produces
        /// one more item, even for the same Item object, and Collection.Write relies on this to
        /// write one item per entry.
        /// </summary>
        public void Write(SQ outputSq)
        {
            LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Replaces every element field of the target with the result of this item's element Copy,
        /// cast back to its concrete type; the target's previous element objects are dropped rather
        /// than edited. Returns the target so Copy can hand it straight back.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS)m_ContextIdentifier.Copy();
            to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }

        /// <summary>
        /// Returns object rather than Item; Collection.CopyTo stores the result in its untyped
        /// list, and its indexer casts it back.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Emits the ten elements into outputMsg in field order, each under the same two-step rule,
        /// passing the Replace duplicate flag on every Add.
        /// </summary>
        public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // DontSend suppresses the element whatever it contains.
            if (m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                // Otherwise, ReqEmpty forces the element out even with no values, and any other
                // setting sends it only when it holds values. For example, an Optional CodeValue
                // with Count 0 is skipped, but after Set_CodeValue("X1") its Count is 1 and it is
                // added.
                if ((m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
                {
                    outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
                {
                    outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
                {
                    outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
                {
                    outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        }

        /// <summary>
        /// Walks every element of a group and routes each known element number to its field through
        /// the base class's SetDataElement. The field is passed by ref, so the call may replace the
        /// field's object, together with an array holding the one element type accepted for it.
        /// </summary>
        private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group)
            {
                // Only the element half of the tag is switched on; Read filters the group number
                // beforehand, so this method must be given group 0x0008 only.
                ushort element = dataElement.Tag.Element;
                switch (element)
                {
                    case 0x0100:
                        Type[] codeValueTs = { typeof(SH) };
                        SetDataElement( ref m_CodeValue, dataElement, codeValueTs);
                        break;

                    case 0x0102:
                        Type[] codingSchemeDesignatorTs = { typeof(SH) };
                        SetDataElement( ref m_CodingSchemeDesignator, dataElement, codingSchemeDesignatorTs);
                        break;

                    case 0x0103:
                        Type[] codingSchemeVersionTs = { typeof(SH) };
                        SetDataElement( ref m_CodingSchemeVersion, dataElement, codingSchemeVersionTs);
                        break;

                    case 0x0104:
                        Type[] codeMeaningTs = { typeof(LO) };
                        SetDataElement( ref m_CodeMeaning, dataElement, codeMeaningTs);
                        break;

                    case 0x010F:
                        Type[] contextIdentifierTs = { typeof(CS) };
                        SetDataElement( ref m_ContextIdentifier, dataElement, contextIdentifierTs);
                        break;

                    case 0x0105:
                        Type[] mappingResourceTs = { typeof(CS) };
                        SetDataElement( ref m_MappingResource, dataElement, mappingResourceTs);
                        break;

                    case 0x0106:
                        Type[] contextGroupVersionTs = { typeof(DT) };
                        SetDataElement( ref m_ContextGroupVersion, dataElement, contextGroupVersionTs);
                        break;

                    case 0x010B:
                        Type[] contextGroupExtensionFlagTs = { typeof(CS) };
                        SetDataElement( ref m_ContextGroupExtensionFlag, dataElement, contextGroupExtensionFlagTs);
                        break;

                    case 0x0107:
                        Type[] contextGroupLocalVersionTs = { typeof(DT) };
                        SetDataElement( ref m_ContextGroupLocalVersion, dataElement, contextGroupLocalVersionTs);
                        break;

                    case 0x010D:
                        Type[] contextGroupExtensionCreatorUIDTs = { typeof(UI) };
                        SetDataElement( ref m_ContextGroupExtensionCreatorUID, dataElement, contextGroupExtensionCreatorUIDTs);
                        break;

                    // Element numbers outside these ten are ignored without error, so other
                    // group-0008 attributes in the item are dropped on read.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Scans every group in inputMsg but acts only on group 0x0008. Fields are not reset first,
        /// so an element absent from the input keeps whatever value it had before Read.
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
            {
                ushort groupNo;
                groupNo = group.GroupNumber;
                if (groupNo == 0x0008)
                {
                    ReadGroup0008(group);
                }
            }
        }

        /// <summary>
        /// Asks each of the ten elements to check its own value count through ValidateCount; this
        /// method adds no checks of its own.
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

    /// <summary>
    /// Ordered list of Items for one sequence, with indexed access, appending, reading and writing
    /// against SQ objects, copying, and an enumerator usable by foreach.
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Untyped ArrayList of Item objects; the indexer and the loops cast entries back to Item.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Starts as Unspecified. The property below gets and sets it, and CopyTo does not transfer
        /// it.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

        public Item this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count - 1. For example, with three items, index 3 or
                // -1 raises ArgumentOutOfRangeException with a message naming the index.
                if ((index < 0) || (index >= m_Items.Count))
                {
                    string s = String.Format("Sequence RequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, s);
                }
                return (Item) m_Items[index];
            }
            set
            {
                // The setter only replaces an existing entry, under the same bounds. It cannot
                // grow the list; Append does that.
                if ((index < 0) || (index >= m_Items.Count))
                {
                    string s = String.Format("Sequence RequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, s);
                }
                m_Items[index] = value;
            }
        }

        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Creates a new Item and adds it through Append(Item), returning it so the caller can fill
        /// its elements in place.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Item Append()
        {
            LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Item newItem = new LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Item();
            return Append(newItem);
        }

        /// <summary>
        /// Stores the given reference itself, not a copy, so later edits through the caller's
        /// variable show up in the collection. Returns that same reference.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Item Append(LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Item value)
        {
            m_Items.Add(value);
            return value;
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Builds an indented text listing: a header line, then, for each item, an "Item n" line
        /// numbered from 0 followed by the item's own Dump at a deeper margin. With margin "", the
        /// text starts with "RequestedProcedureCodeSequence" and then "  Item 0", each of these
        /// lines ending in CRLF.
        /// </summary>
        public string Dump(string margin)
        {
            string result;
            try
            {
                System.Text.StringBuilder buffer = new System.Text.StringBuilder();
                buffer.Append(margin + "RequestedProcedureCodeSequence\r\n");
                int itemNo = 0;
                foreach (LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Item item in this.m_Items)
                {
                    buffer.Append(margin + "  Item " + itemNo.ToString() + "\r\n");
                    itemNo++;
                    // The margin is used twice: once in front of the item's text, and once,
                    // extended by four spaces, as the margin passed into Item.Dump.
                    buffer.Append(margin + "  " + item.Dump(margin + "    "));
                }
                result = buffer.ToString();
            }
            catch (System.Exception e)
            {
                // Any exception while building the text is logged at Error level when that level
                // is enabled. The caller then gets the fixed string "*** Dump Error ***" instead
                // of partial output.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                result = "*** Dump Error ***";
            }
            return result;
        }

        /// <summary>
        /// Validates each item in order through the bounds-checked indexer; the count is read once,
        /// before the loop.
        /// </summary>
        public void Validate()
        {
            int count = this.m_Items.Count;
            for (int index = 0; index < count; index++)
            {
                this[index].Validate();
            }
        }

        /// <summary>
        /// Turns each Sequence in inputSq into a new Item filled by Item.Read and appends it.
        /// Existing entries are kept, so a collection holding one item that reads an SQ of two
        /// sequences ends up with three.
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
        {
            foreach (LorbeRio.Common.Lib.DataElement.Sequence elem in inputSq)
            {
                LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Item itemModule = null;
                itemModule = new LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Item();
                itemModule.Read(elem);
                m_Items.Add(itemModule);
            }
        }

        /// <summary>
        /// Writes each item into outputSq in list order through Item.Write, giving one new SQ item
        /// per entry.
        /// </summary>
        public void Write(SQ outputSq)
        {
            foreach (LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }

        /// <summary>
        /// Wraps the items in a new SQ tagged 0x00321064 and adds it to outputMsg with the Replace
        /// duplicate flag. The SQ is added even when the collection is empty, in which case it
        /// carries no items.
        /// </summary>
        public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            LorbeRio.Common.Lib.DataElement.SQ outputSq = new LorbeRio.Common.Lib.DataElement.SQ(0x00321064);
            Write(outputSq);
            // The SQ is filled through Write(SQ) before it is added, so outputMsg receives it
            // complete.
            outputMsg.Add(outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends a copy of each item to the target's list and returns the target. The target's
        /// existing items and its Mandatory setting are left untouched.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Collection CopyTo(LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Collection to)
        {
            foreach (LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        /// <summary>
        /// Builds a fresh collection holding copies of all items. Its Mandatory starts at
        /// Unspecified, whatever this collection's setting is.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Collection Copy()
        {
            return CopyTo(new LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Collection());
        }

        /// <summary>
        /// Empties the list; Mandatory keeps its current value.
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        #region Enumerator

        /// <summary>
        /// Minimal enumerator that foreach accepts through the Current and MoveNext pattern. It
        /// declares no interface and has no Reset.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Collection m_Collection;

            public Enumerator(LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Collection collection)
            {
                m_Collection = collection;
                // Starts before the first item, so MoveNext must be called before Current is read.
                nIndex = -1;
            }

            public LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.RequestedProcedureCodeSequence.Item Current
            {
                get
                {
                    // Goes through the collection's bounds-checked indexer, so reading Current
                    // before the first MoveNext, or after MoveNext has returned false, throws
                    // ArgumentOutOfRangeException.
                    return m_Collection[nIndex];
                }
            }

            /// <summary>
            /// Compares against the collection's live Count on each call, so items appended during
            /// a foreach are also visited.
            /// </summary>
            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_Collection.Count;
            }
        }
    #endregion

        /// <summary>
        /// Returning this pattern-based enumerator lets foreach run over a Collection directly and
        /// yield typed Items.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
    }
}

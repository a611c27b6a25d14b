/*
 * Models one item of the sequence: two UI values, a nested code sequence and an ST title. Each
 * element is created in the constructor with its tag and marked Optional. Read routes the groups
 * of an incoming Sequence by group number, then by element number, into these fields. DoWrite
 * sends back only fields that are not DontSend and are either non-empty or ReqEmpty. The Set_,
 * GetFirst_ and GetAppend_ helpers treat each field as single-valued by working only with index 0.
 * CopyTo replaces every field of the target with a copy of this one.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PertinentDocumentsSequence
{
    public class Item : ItemBase
    {
        /// <summary>
        /// These objects are built in Create. Read may swap them through SetDataElement, and CopyTo
        /// overwrites them on the target, so callers should not keep the references returned by the
        /// properties across those calls.
        /// </summary>
        private UI m_ReferencedSOPClassUID;
        private UI m_ReferencedSOPInstanceUID;
        private Module.PatientMedicalModule.PertinentDocumentsSequence.PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;
        private ST m_DocumentTitle;
        public UI ReferencedSOPClassUID
        {
            get
            {
                return m_ReferencedSOPClassUID;
            }
        }
        /// <summary>
        /// Leaves exactly one value. For example, a field holding two UIDs holds only the new one
        /// after this call.
        /// </summary>
        public void Set_ReferencedSOPClassUID(string value)
        {
            m_ReferencedSOPClassUID.Empty();
            m_ReferencedSOPClassUID.Count = 1;
            m_ReferencedSOPClassUID[0] = value;
        }
        /// <summary>
        /// Returns the first value, or defaultValue when the element holds none. This never throws
        /// for an empty element.
        /// </summary>
        public string GetFirst_ReferencedSOPClassUID(string defaultValue)
        {
            if (m_ReferencedSOPClassUID.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_ReferencedSOPClassUID[0];
            }
        }
        /// <summary>
        /// Same lookup, but an empty element throws ApplicationException instead of returning a
        /// default.
        /// </summary>
        public string GetFirst_ReferencedSOPClassUID()
        {
            if (m_ReferencedSOPClassUID.Count == 0)
            {
                throw new System.ApplicationException("ReferencedSOPClassUID is empty");
            }
            return m_ReferencedSOPClassUID[0];
        }
        public UI ReferencedSOPInstanceUID
        {
            get
            {
                return m_ReferencedSOPInstanceUID;
            }
        }
        /// <summary>
        /// Same single-value replacement as Set_ReferencedSOPClassUID.
        /// </summary>
        public void Set_ReferencedSOPInstanceUID(string value)
        {
            m_ReferencedSOPInstanceUID.Empty();
            m_ReferencedSOPInstanceUID.Count = 1;
            m_ReferencedSOPInstanceUID[0] = value;
        }
        /// <summary>
        /// Returns the first UID, or defaultValue when the element holds none.
        /// </summary>
        public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_ReferencedSOPInstanceUID[0];
            }
        }
        /// <summary>
        /// Throws ApplicationException when the element has no value.
        /// </summary>
        public string GetFirst_ReferencedSOPInstanceUID()
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
            {
                throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");
            }
            return m_ReferencedSOPInstanceUID[0];
        }
        public Module.PatientMedicalModule.PertinentDocumentsSequence.PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence
        {
            get
            {
                return m_PurposeOfReferenceCodeSequence;
            }
        }
        /// <summary>
        /// Returns the first nested item, appending an empty one only when the list is empty.
        /// Repeated calls therefore reuse that same item and never add a second.
        /// </summary>
        public Module.PatientMedicalModule.PertinentDocumentsSequence.PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence()
        {
            if (m_PurposeOfReferenceCodeSequence.Count == 0)
            {
                m_PurposeOfReferenceCodeSequence.Append();
            }
            return m_PurposeOfReferenceCodeSequence[0];
        }
        /// <summary>
        /// Throws ApplicationException on an empty nested list. Use the overload with a default to
        /// avoid the exception.
        /// </summary>
        public Module.PatientMedicalModule.PertinentDocumentsSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence()
        {
            if (m_PurposeOfReferenceCodeSequence.Count == 0)
            {
                throw new System.ApplicationException("PurposeOfReferenceCodeSequence is empty");
            }
            return m_PurposeOfReferenceCodeSequence[0];
        }
        /// <summary>
        /// Returns defaultValue as is when the list is empty. The default is not added to the list.
        /// </summary>
        public Module.PatientMedicalModule.PertinentDocumentsSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence(Module.PatientMedicalModule.PertinentDocumentsSequence.PurposeOfReferenceCodeSequence.Item defaultValue)
        {
            if (m_PurposeOfReferenceCodeSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_PurposeOfReferenceCodeSequence[0];
        }
        public ST DocumentTitle
        {
            get
            {
                return m_DocumentTitle;
            }
        }
        /// <summary>
        /// Empties the title, sets its count to 1 and stores the value at index 0.
        /// </summary>
        public void Set_DocumentTitle(string value)
        {
            m_DocumentTitle.Empty();
            m_DocumentTitle.Count = 1;
            m_DocumentTitle[0] = value;
        }
        /// <summary>
        /// Returns the first title, or defaultValue when none is present.
        /// </summary>
        public string GetFirst_DocumentTitle(string defaultValue)
        {
            if (m_DocumentTitle.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_DocumentTitle[0];
            }
        }
        /// <summary>
        /// Throws ApplicationException when no title is present.
        /// </summary>
        public string GetFirst_DocumentTitle()
        {
            if (m_DocumentTitle.Count == 0)
            {
                throw new System.ApplicationException("DocumentTitle is empty");
            }
            return m_DocumentTitle[0];
        }
        /// <summary>
        /// Create runs here, so every field is non-null and holds no values right after
        /// construction.
        /// </summary>
        public Item()
        {
            Create();
        }
        /// <summary>
        /// The tag numbers set here are the same group and element numbers that Read and the
        /// ReadGroup methods switch on. A change on one side needs the same change on the other.
        /// </summary>
        private void Create()
        {
            m_ReferencedSOPClassUID = new LorbeRio.Common.Lib.DataElement.UI(new LorbeRio.Common.Lib.DataElement.DicomTag(0x8, 0x1150));
            this.m_ReferencedSOPClassUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ReferencedSOPInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(new LorbeRio.Common.Lib.DataElement.DicomTag(0x8, 0x1155));
            this.m_ReferencedSOPInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            // The nested collection keeps its own default Mandatory of Unspecified, unlike the
            // three elements below, which are set to Optional.
            m_PurposeOfReferenceCodeSequence = new Module.PatientMedicalModule.PertinentDocumentsSequence.PurposeOfReferenceCodeSequence.Collection();
            m_DocumentTitle = new LorbeRio.Common.Lib.DataElement.ST(new LorbeRio.Common.Lib.DataElement.DicomTag(0x42, 0x10));
            this.m_DocumentTitle.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        }

        /// <summary>
        /// AddItem creates one new item in outputSq, and DoWrite fills it. An Item with every field
        /// empty still adds an empty item.
        /// </summary>
        public void Write(SQ outputSq)
        {
            var setItem = outputSq.AddItem();
            DoWrite(setItem);
        }

        public string Dump(string margin)
        {
            return ("Unimplemented");
        }



        /// <summary>
        /// Replaces all four fields of the target with copies of this item's fields and returns the
        /// target.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_ReferencedSOPClassUID = (LorbeRio.Common.Lib.DataElement.UI)m_ReferencedSOPClassUID.Copy();
            to.m_ReferencedSOPInstanceUID = (LorbeRio.Common.Lib.DataElement.UI)m_ReferencedSOPInstanceUID.Copy();
            // Collection.Copy copies only the items, so the target's nested collection has
            // Mandatory back at Unspecified.
            to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy();
            to.m_DocumentTitle = (LorbeRio.Common.Lib.DataElement.ST)m_DocumentTitle.Copy();
            return to;
        }
        public object Copy()
        {
            return CopyTo(new Item());
        }
        /// <summary>
        /// The same rule applies to each field. DontSend always skips it; otherwise it is written
        /// when it has values or is ReqEmpty. For example, an Optional title with Count 0 is left
        /// out, but a ReqEmpty one with Count 0 is written empty.
        /// </summary>
        public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            if (this.m_ReferencedSOPClassUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if (this.m_ReferencedSOPClassUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || this.m_ReferencedSOPClassUID.Count > 0)
                {
                    outputMsg.Add(this.m_ReferencedSOPClassUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (this.m_ReferencedSOPInstanceUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if (this.m_ReferencedSOPInstanceUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || this.m_ReferencedSOPInstanceUID.Count > 0)
                {
                    outputMsg.Add(this.m_ReferencedSOPInstanceUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            // With the default Unspecified, an empty nested list is not written.
            if (this.m_PurposeOfReferenceCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if (this.m_PurposeOfReferenceCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || this.m_PurposeOfReferenceCodeSequence.Count > 0)
                {
                    // This goes through Collection.Write(Sequence), which wraps the nested items
                    // in a new SQ under that collection's fixed tag.
                    m_PurposeOfReferenceCodeSequence.Write(outputMsg);
                }
            }
            if (this.m_DocumentTitle.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if (this.m_DocumentTitle.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
                    || this.m_DocumentTitle.Count > 0)
                {
                    outputMsg.Add(this.m_DocumentTitle, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        }

        /// <summary>
        /// Elements other than 0x1150 and 0x1155 in group 0x0008 are ignored.
        /// </summary>
        private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group)
            {
                ushort element = dataElement.Tag.Element;
                switch (element)
                {
                    case (0x1150):
                        {
                            // Lists the element types accepted for this field and passes them to
                            // SetDataElement with a reference to the field.
                            Type[] types = new Type[] 
                                {
                                typeof(LorbeRio.Common.Lib.DataElement.UI),
                                };
                            SetDataElement(ref m_ReferencedSOPClassUID, dataElement, types);
                            break;
                        }
                    case (0x1155):
                        {
                            Type[] types = new Type[] 
                                {
                                typeof(LorbeRio.Common.Lib.DataElement.UI),
                                };
                            SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement, types);
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Only an SQ under element 0xa170 is read. Any other element type with that number is
        /// skipped without an error.
        /// </summary>
        private void ReadGroup0040(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group)
            {
                ushort element = dataElement.Tag.Element;
                switch (element)
                {
                    case (0xa170):
                        {
                            if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
                            {
                            // Collection.Read appends, so items read here join any nested items
                            // already present.
                            m_PurposeOfReferenceCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
                            }
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Only element 0x10 of group 0x0042 is used. The rest of the group is ignored.
        /// </summary>
        private void ReadGroup0042(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group)
            {
                ushort element = dataElement.Tag.Element;
                switch (element)
                {
                    case (0x10):
                        {
                            Type[] types = new Type[] 
                                {
                                typeof(LorbeRio.Common.Lib.DataElement.ST),
                                };
                            SetDataElement(ref m_DocumentTitle, dataElement, types);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Groups other than 0x8, 0x40 and 0x42 are ignored. Fields with no matching element keep
        /// their current objects and values.
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x8:
                        ReadGroup0008(group);
                        break;
                    case 0x40:
                        ReadGroup0040(group);
                        break;
                    case 0x42:
                        ReadGroup0042(group);
                        break;
                }
            }
        }
        /// <summary>
        /// Checks the three elements with ValidateCount and hands the nested list to
        /// Collection.Validate, which validates each nested item in index order.
        /// </summary>
        public void Validate()
        {
            m_ReferencedSOPClassUID.ValidateCount();
            m_ReferencedSOPInstanceUID.ValidateCount();
            m_PurposeOfReferenceCodeSequence.Validate();
            m_DocumentTitle.ValidateCount();
        }
    }
}

/*
 * Holds one item of a referenced-study sequence: two UI elements, tags (0008,1150) and
 * (0008,1155), created at construction and marked Req. Read walks the groups of an incoming
 * Sequence and fills the elements from group 8 through SetDataElement. Write opens a new nested
 * item in a given SQ, and DoWrite adds each element to it according to its Mandatory setting. The
 * parent Collection calls Read, Write, Copy and Validate once per item.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReferencedStudySequence
{
    /// <summary>
    /// Item of a sequence referencing a study
    /// </summary>
    public class Item : ItemBase
    {
        private UI m_ReferencedSOPClassUID;

        /// <summary>
        /// ReferencedSOPClassUID
        /// (CP 470, 0008 1150, UI, 1)
        /// </summary>   
        public UI ReferencedSOPClassUID
        {
            get { return m_ReferencedSOPClassUID; }
        }

        /// <summary>
        /// Set ReferencedSOPClassUID
        /// </summary>    
        public void Set_ReferencedSOPClassUID(string value)
        {
            // Clears any current values and sets the count to one before slot 0 is assigned, so
            // the element ends with exactly one value; an element that held two UIDs is left
            // holding only the new one.
            m_ReferencedSOPClassUID.Empty();
            m_ReferencedSOPClassUID.Count = 1;
            m_ReferencedSOPClassUID[0] = value;
        }

        /// <summary>
        /// Get first ReferencedSOPClassUID
        /// </summary>
        public string GetFirst_ReferencedSOPClassUID(string defaultValue)
        {
            // An empty element yields the caller's fallback here, while the overload without an
            // argument throws instead.
            if (m_ReferencedSOPClassUID.Count == 0)
                return defaultValue;
            return m_ReferencedSOPClassUID[0];
        }

        /// <summary>
        /// Get first ReferencedSOPClassUID
        /// </summary>
        public string GetFirst_ReferencedSOPClassUID()
        {
            if (m_ReferencedSOPClassUID.Count == 0)
                throw (new ApplicationException("ReferencedSOPClassUID is empty"));
            return m_ReferencedSOPClassUID[0];
        }

        private UI m_ReferencedSOPInstanceUID;

        /// <summary>
        /// ReferencedSOPInstanceUID
        /// (CP 470, 0008 1155, UI, 1)
        /// </summary>   
        public UI ReferencedSOPInstanceUID
        {
            get { return m_ReferencedSOPInstanceUID; }
        }

        /// <summary>
        /// Set ReferencedSOPInstanceUID
        /// </summary>    
        public void Set_ReferencedSOPInstanceUID(string value)
        {
            // Same replace-with-one-value sequence as the class UID setter.
            m_ReferencedSOPInstanceUID.Empty();
            m_ReferencedSOPInstanceUID.Count = 1;
            m_ReferencedSOPInstanceUID[0] = value;
        }

        /// <summary>
        /// Get first ReferencedSOPInstanceUID
        /// </summary>
        public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
                return defaultValue;
            return m_ReferencedSOPInstanceUID[0];
        }

        /// <summary>
        /// Get first ReferencedSOPInstanceUID
        /// </summary>
        public string GetFirst_ReferencedSOPInstanceUID()
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
                throw (new ApplicationException("ReferencedSOPInstanceUID is empty"));
            return m_ReferencedSOPInstanceUID[0];
        }

        // ****************** Item - Methods ********************

        /// <summary>
        /// Constructor
        /// </summary>
        public Item()
        {
            // Both elements exist from construction on, so the getters, setters and Validate can
            // use them without null checks.
            Create();
        }

        /// <summary>
        /// Create
        /// </summary>
        private void Create()
        {
            m_ReferencedSOPClassUID = new UI(new DicomTag((ushort) 0x0008, (ushort) 0x1150));
            // Req sets the rule DoWrite and ValidateCount apply; a caller may change it through
            // the element's Mandatory property.
            m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
            m_ReferencedSOPInstanceUID = new UI(new DicomTag((ushort) 0x0008, (ushort) 0x1155));
            m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;
        }

        // *** Item - Methods ********************************************

        /// <summary>
        /// Write
        /// </summary>
        public void Write(SQ outputSq)
        {
            // AddItem gives every call its own nested item, so writing three Items into the same
            // SQ produces three sequence items.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        // *** Item - Methods ********************************************

        /// <summary>
        /// Dump
        /// </summary>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        // Copy members to another Item
        public Item CopyTo(Item to)
        {
            // The destination's element references are replaced with the results of the source
            // elements' Copy, and the same destination is returned.
            to.m_ReferencedSOPClassUID = (UI) m_ReferencedSOPClassUID.Copy();
            to.m_ReferencedSOPInstanceUID = (UI) m_ReferencedSOPInstanceUID.Copy();
            return to;
        }

        // Create a copy of this Item
        public object Copy()
        {
            // The result is typed as object, so callers must cast it back to Item.
            return CopyTo(new Item());
        }

        // *** Item - Methods ********************************************

        /// <summary>
        /// Write
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            // DontSend suppresses the element even when it holds values. Otherwise the element is
            // written when it has a value, or when it is ReqEmpty, in which case it is written
            // even if empty. For example, Req with a count of 0 writes nothing, and ReqEmpty with
            // a count of 0 writes an empty element.
            if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
            {
                if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
                {
                    // Replace keeps a single copy of this tag in the output item.
                    outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
                }
            }
            if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
            {
                if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty ||
                    m_ReferencedSOPInstanceUID.Count > 0)
                {
                    outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
                }
            }
        }

        // *** Item - Methods ********************************************

        /// <summary>
        /// Read information from an Identifying Group.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                // Only the element part of the tag is compared, because the caller passes only
                // group 0008 here; any other element in the group is skipped.
                switch (dataElement.Tag.Element)
                {
                    case 0x1150:
                        {
                            // UI is the only data element type passed as acceptable for this
                            // attribute.
                            Type[] types = new Type[] {typeof (UI)};
                            SetDataElement(ref m_ReferencedSOPClassUID, dataElement, types);
                            break;
                        }
                    case 0x1155:
                        {
                            Type[] types = new Type[] {typeof (UI)};
                            SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement, types);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Read the information contained in the specified DICOM message.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                switch (groupNumber)
                {
                    // Groups other than 8 are ignored, since both attributes live in group 0008.
                    case 8:
                        {
                            ReadGroup0008(group);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// validate
        /// </summary>
        public void Validate()
        {
            // The count of each element is checked against its Mandatory setting; this is
            // triggered by Collection.Validate for every item.
            m_ReferencedSOPClassUID.ValidateCount();
            m_ReferencedSOPInstanceUID.ValidateCount();
        }
    }
}

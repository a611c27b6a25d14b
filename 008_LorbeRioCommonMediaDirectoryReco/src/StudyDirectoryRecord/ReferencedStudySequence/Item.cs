/*
 * Represents one item of the sequence, holding the UI elements (0008,1150) and (0008,1155), both
 * marked Req when the item is built. Read scans the groups of an incoming item and passes matching
 * elements to SetDataElement, inherited from ItemBase. Write adds a new item to an SQ and DoWrite
 * places the elements into it. CopyTo gives the target copies of both elements. The owning
 * Collection calls these methods once per item.
 */
namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ReferencedStudySequence {
    using System;
    using LorbeRio.Common.Lib.DataElement;
    using LorbeRio.Common.Lib.IOD.Module;

    public class Item : ItemBase
    {
        private UI m_ReferencedSOPClassUID;

        public UI ReferencedSOPClassUID
        {
            get { return m_ReferencedSOPClassUID; }
        }

        /// <summary>
        /// Empties the element and sets its count to 1 before storing, so any earlier values are
        /// replaced by exactly one value.
        /// </summary>
        public void Set_ReferencedSOPClassUID(String value)
        {
            m_ReferencedSOPClassUID.Empty();
            m_ReferencedSOPClassUID.Count = 1;
            m_ReferencedSOPClassUID[0] = value;
        }

        /// <summary>
        /// Returns defaultValue when no value is held; otherwise returns only the first value.
        /// </summary>
        public string GetFirst_ReferencedSOPClassUID(String defaultValue)
        {
            if (m_ReferencedSOPClassUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedSOPClassUID[0];
        }

        /// <summary>
        /// The variant without a default throws ApplicationException when the element holds no
        /// values.
        /// </summary>
        public string GetFirst_ReferencedSOPClassUID()
        {
            if (m_ReferencedSOPClassUID.Count == 0)
            {
                throw new System.ApplicationException("ReferencedSOPClassUID is empty");
            }
            return m_ReferencedSOPClassUID[0];
        }

        private UI m_ReferencedSOPInstanceUID;

        public UI ReferencedSOPInstanceUID
        {
            get { return m_ReferencedSOPInstanceUID; }
        }

        public void Set_ReferencedSOPInstanceUID(String value)
        {
            m_ReferencedSOPInstanceUID.Empty();
            m_ReferencedSOPInstanceUID.Count = 1;
            m_ReferencedSOPInstanceUID[0] = value;
        }

        public string GetFirst_ReferencedSOPInstanceUID(String defaultValue)
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedSOPInstanceUID[0];
        }

        public string GetFirst_ReferencedSOPInstanceUID()
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
            {
                throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");
            }
            return m_ReferencedSOPInstanceUID[0];
        }

        /// <summary>
        /// Create runs here so both fields hold tagged UI elements before any Set_, Read or Write
        /// call uses them.
        /// </summary>
        public Item()
        {
            Create();
        }

        private void Create()
        {
            m_ReferencedSOPClassUID = new UI((DicomTag)0x81150);
            m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
            m_ReferencedSOPInstanceUID = new UI((DicomTag)0x81155);
            m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;
        }

        public void Write(SQ outputSq)
        {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Replaces the target's fields with new copies rather than writing values into its
        /// existing elements, then returns the target.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
            to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
            return to;
        }

        /// <summary>
        /// Typed as object; Collection.CopyTo stores the result directly in its untyped list.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// An element is added only when it is not DontSend and either holds at least one value or
        /// is ReqEmpty. A Req element with no values is left out here, and its count is checked
        /// only by Validate.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSOPClassUID.Count > 0))
                {
                    outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Error);
                }
            }
            if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSOPInstanceUID.Count > 0))
                {
                    outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Error);
                }
            }
        }

        /// <summary>
        /// Only element numbers 1150 and 1155 are taken; any other element in group 0008 is
        /// skipped. Each match is handed to SetDataElement by reference, with UI as the only
        /// accepted type.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase element in group)
            {
                System.UInt16 elementId = element.Tag.Element;
                switch (elementId)
                {
                    case 0x1150: // (0008,1150) UI
                    {
                        System.Type[] elementTypes = new System.Type[] {typeof(UI)};
                        SetDataElement(ref m_ReferencedSOPClassUID, element, elementTypes);
                    }
                    break;
                    case 0x1155: // (0008,1155) UI
                    {
                        System.Type[] elementTypes = new System.Type[] {typeof(UI)};
                        SetDataElement(ref m_ReferencedSOPInstanceUID, element, elementTypes);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Groups other than 0008 are ignored, and the fields are not reset first, so an element
        /// missing from the input keeps its current value.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                System.UInt16 groupNumber = group.GroupNumber;
                switch (groupNumber)
                {
                    case 0x0008:
                    {
                        ReadGroup0008(group);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Runs ValidateCount on both UIDs, in the same order DoWrite uses.
        /// </summary>
        public void Validate()
        {
            m_ReferencedSOPClassUID.ValidateCount();
            m_ReferencedSOPInstanceUID.ValidateCount();
        }
    }
}

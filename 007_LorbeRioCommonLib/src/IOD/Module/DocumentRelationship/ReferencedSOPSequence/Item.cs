using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LorbeRio.Config.Lib;

namespace LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.ReferencedSOPSequence
{
    // <summary>
    // Referenced SOP sequence item
    // </summary>
    public class Item : ItemBase
    {
        private UI m_ReferencedSOPClassUID;
        // <summary>
        // Referenced SOP class UID
        // </summary>
        public UI ReferencedSOPClassUID
        {
            get
            {
                return m_ReferencedSOPClassUID;
            }
        }

        /// <summary>
        /// Empties the element first, so any earlier values are dropped and exactly one value is
        /// left. The instance UID setter follows the same rule.
        /// </summary>
        public void Set_ReferencedSOPClassUID(String value)
        {
            m_ReferencedSOPClassUID.Empty();
            m_ReferencedSOPClassUID.Count = 1;
            m_ReferencedSOPClassUID[0] = value;
        }

        /// <summary>
        /// Returns only the first value, or the default when the element holds none.
        /// </summary>
        public String GetFirst_ReferencedSOPClassUID(String defaultValue)
        {
            if (m_ReferencedSOPClassUID.Count == 0)
                return defaultValue;
            return m_ReferencedSOPClassUID[0];
        }
        /// <summary>
        /// Throws ApplicationException when no value has been set or read.
        /// </summary>
        public String GetFirst_ReferencedSOPClassUID()
        {
            if (m_ReferencedSOPClassUID.Count == 0)
                throw new System.ApplicationException("ReferencedSOPClassUID is empty");
            return m_ReferencedSOPClassUID[0];
        }
        private UI m_ReferencedSOPInstanceUID;
        // <summary>
        // Referenced SOP instance UID
        // </summary>
        public UI ReferencedSOPInstanceUID
        {
            get
            {
                return m_ReferencedSOPInstanceUID;
            }
        }

        public void Set_ReferencedSOPInstanceUID(String value)
        {
            m_ReferencedSOPInstanceUID.Empty();
            m_ReferencedSOPInstanceUID.Count = 1;
            m_ReferencedSOPInstanceUID[0] = value;
        }

        public String GetFirst_ReferencedSOPInstanceUID(String defaultValue)
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
                return defaultValue;
            return m_ReferencedSOPInstanceUID[0];
        }
        public String GetFirst_ReferencedSOPInstanceUID()
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
                throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");
            return m_ReferencedSOPInstanceUID[0];
        }

        // <summary>Constructor</summary>
        public Item()
        {
            Create();
        }
        // <summary>
        // Create data elements for this class object
        // </summary>
        private void Create()
        {
            m_ReferencedSOPClassUID = new UI(0x00081150);
            // Req is not ReqEmpty, so DoWrite still leaves this element out while it holds no
            // values. Only ValidateCount looks at the count.
            m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;

            m_ReferencedSOPInstanceUID = new UI(0x00081155);
            m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;

        }

        /// <summary>
        /// Each call appends one new item to outputSq.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence sq = outputSq.AddItem();
            DoWrite(sq);
        }

        public String Dump(String margin)
        {
            return "Unimplemented";
        }
        // <summary>
        // Copy contents to another Item object
        // </summary>
        // <param name="to">  The destination object</param>
        public Item CopyTo(Item to)
        {
            // The destination's elements are replaced by fresh copies. References taken earlier
            // from its properties no longer belong to it.
            to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
            to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
            return to;
        }
        // <summary>
        // Create a copy of the object
        // </summary>
        // <returns>  A copy of the object</returns>
        public Object Copy()
        {
            return CopyTo(new Item());
        }
        // <summary>
        // Copy object data to the outputMsg Item
        // </summary>
        // <param name="outputMsg">  The target io Item</param>
        public void DoWrite(Sequence outputMsg)
        {
            // DontSend suppresses the element. ReqEmpty forces it out even when empty. Otherwise
            // it is written only when it has a value, and the Replace flag keeps a single element
            // per tag in outputMsg.
            if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ReferencedSOPClassUID.Count > 0))
                    outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
            }
            if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ReferencedSOPInstanceUID.Count > 0))
                    outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
            }
        }

        // <summary>
        // Read a data group into class object data elements
        // </summary>
        // <param name="group">       The group being read</param>
        private void ReadGroup0008(Group group)
        {
            // The switch uses the element number alone, which is valid only because Read passes
            // group 0008 only. Other element numbers are ignored.
            foreach (DataElementBase e in group)
            {
                UInt16 t = e.Tag.Element;
                switch (t)
                {
                    // ReferencedSOPClassUID
                    case 0x1150:
                        Type[] m_ReferencedSOPClassUIDTypes = { typeof(UI) };
                        SetDataElement(ref m_ReferencedSOPClassUID, e, m_ReferencedSOPClassUIDTypes);
                        break;
                    // ReferencedSOPInstanceUID
                    case 0x1155:
                        Type[] m_ReferencedSOPInstanceUIDTypes = { typeof(UI) };
                        SetDataElement(ref m_ReferencedSOPInstanceUID, e, m_ReferencedSOPInstanceUIDTypes);
                        break;

                    default: break;
                }
            }
        }
        // <summary>
        // Read the data groups of a sequence item into class object data elements
        // </summary>
        // <param name="inputMsg">    The item being read</param>
        public void Read(Sequence inputMsg)
        {
            // Only group 0008 is read. Elements missing from inputMsg leave the current field
            // values unchanged.
            foreach (Group group in inputMsg)
            {
                UInt16 groupNumber = group.GroupNumber;
                switch (groupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                    default: break;
                }
            }
        }

        // <summary>
        // Validate data conform to 2001 part 3: breakpoint
        // </summary>
        public void Validate()
        {
            // Checks the number of values only. It is the place where the Req status of both UIDs
            // is applied.
            m_ReferencedSOPClassUID.ValidateCount();
            m_ReferencedSOPInstanceUID.ValidateCount();
        }
    }
}

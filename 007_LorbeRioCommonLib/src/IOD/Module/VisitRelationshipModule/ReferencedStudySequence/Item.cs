using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence
{
    /// <summary>
    /// Represents a single ReferencedStudySequence item
    /// </summary>
    /// <remarks> UI Mandatory
    /// <para/>UI UIDOptional SOP class UID (0008,1150) Uniquely identifies the SOP class associated with the Referenced SOP Instance (0008,1155).
    /// <para/>UI UIDOptional SOP Instance UID (0008,1155) Uniquely identifies the Referenced SOP Instance.  
    /// </remarks>
    public class Item : ItemBase
    {
        // Attribute variables
        private UI m_ReferencedSOPClassUID;
        private UI m_ReferencedSOPInstanceUID;

        // Attribute accessor functions

        /// <summary>
        /// Returns the ReferencedSOPClassUID data element.
        /// </summary>
        public UI ReferencedSOPClassUID
        {
            get{return m_ReferencedSOPClassUID;}
        }

        /// <summary>
        /// Resets the array to the single given value
        /// </summary>
        public void Set_ReferencedSOPClassUID(string value)
        {
            // Clears any earlier values first, so after this the element holds exactly one value.
            m_ReferencedSOPClassUID.Empty();
            m_ReferencedSOPClassUID.Count = 1;
            m_ReferencedSOPClassUID[0] = value;
        }

        /// <summary>
        /// Get the first value in the ReferencedSOPClassUID
        /// </summary>
        public string GetFirst_ReferencedSOPClassUID(string defaultValue)
        {
            if(m_ReferencedSOPClassUID.Count == 0)
                return defaultValue;
            return m_ReferencedSOPClassUID[0];
        }

        /// <summary>
        /// Get the first value in the ReferencedSOPClassUID
        /// </summary>
        public string GetFirst_ReferencedSOPClassUID()
        {
            if(m_ReferencedSOPClassUID.Count == 0)
                throw new ApplicationException("ReferencedSOPClassUID is empty");
            return m_ReferencedSOPClassUID[0];
        }

        /// <summary>
        /// Returns the ReferencedSOPInstanceUID data element.
        /// </summary>
        public UI ReferencedSOPInstanceUID
        {
            get{return m_ReferencedSOPInstanceUID;}
        }

        /// <summary>
        /// Resets the array to the single given value
        /// </summary>
        public void Set_ReferencedSOPInstanceUID(string value)
        {
            m_ReferencedSOPInstanceUID.Empty();
            m_ReferencedSOPInstanceUID.Count = 1;
            m_ReferencedSOPInstanceUID[0] = value;
        }

        /// <summary>
        /// Get the first value in the ReferencedSOPInstanceUID
        /// </summary>
        public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
        {
            if(m_ReferencedSOPInstanceUID.Count == 0)
                return defaultValue;
            return m_ReferencedSOPInstanceUID[0];
        }

        /// <summary>
        /// Get the first value in the ReferencedSOPInstanceUID
        /// </summary>
        public string GetFirst_ReferencedSOPInstanceUID()
        {
            if(m_ReferencedSOPInstanceUID.Count == 0)
                throw new ApplicationException("ReferencedSOPInstanceUID is empty");
            return m_ReferencedSOPInstanceUID[0];
        }

        // Construction
        /// <summary>
        /// Standard default class constructor.
        /// </summary>
        public Item() : base()
        {
            Create();
        }

        private void Create()
        {
            // Instatiate the class attribute items	
            m_ReferencedSOPClassUID = new UI((Common.Lib.DataElement.DicomTag)0x00081150);
            // Both UIDs start as Optional, so DoWrite leaves them out while they are empty.
            m_ReferencedSOPClassUID.Mandatory = Common.Lib.DataElement.Mandatories.Optional;

            m_ReferencedSOPInstanceUID = new UI((Common.Lib.DataElement.DicomTag)0x00081155);
            m_ReferencedSOPInstanceUID.Mandatory = Common.Lib.DataElement.Mandatories.Optional;
        }

        /// <summary>
        /// Appends this item to the given sequence
        /// </summary>
        /// <remarks>
        /// <para>This item is appended to the given output sequence.</para>
        /// <para>THIS IS THE WRITE FUNCTION THAT YOU SHOULD USE.</para>
        /// </remarks>
        public void Write(SQ outputSq)
        {
            Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        /// <summary>
        /// Render internals for debugging. 
        /// </summary>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Copies entire ReferencedStudySequence Item structure (deep copies as necessary).
        /// </summary>
        public Item CopyTo(Item to)
        {
            // Replaces the target's elements with copies; the target's own earlier elements are
            // dropped.
            to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
            to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
            return to;
        }

        /// <summary>
        /// Copies entire ReferencedStudySequence Item structure (deep copies as necessary).
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        // Group write function.
        /// <summary>
        /// write function used internally.
        /// </summary>
        public void DoWrite(Common.Lib.DataElement.Sequence outputMsg)
        {
            // DontSend always suppresses the element. Otherwise it is written when it has values,
            // or empty when its flag is ReqEmpty. Replace means a second write overwrites rather
            // than duplicates.
            if(m_ReferencedSOPClassUID.Mandatory != Common.Lib.DataElement.Mandatories.DontSend)
                if(m_ReferencedSOPClassUID.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
                    outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
            if(m_ReferencedSOPInstanceUID.Mandatory != Common.Lib.DataElement.Mandatories.DontSend)
                if(m_ReferencedSOPInstanceUID.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
                    outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
        }

        // private functions used to read in values.
        // Group reader
        private void ReadGroup0008(Common.Lib.DataElement.Group group)
        {		
            foreach(Common.Lib.DataElement.DataElementBase de in group)
            {
                ushort element = de.Tag.Element;
                switch(element)
                {
                    case 0x1150: // (0008,1150) SOP class UID
                        Type[] types0 = {typeof(UI)};
                        // Only elements of type UI are accepted into the member; the check itself
                        // happens in SetDataElement.
                        SetDataElement(ref m_ReferencedSOPClassUID, de, types0);
                        break;
                    case 0x1155: // (0008,1155) SOP Instance UID
                        Type[] types1 = {typeof(UI)};
                        SetDataElement(ref m_ReferencedSOPInstanceUID, de, types1);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Read members and submembers of this item from an input message.
        /// </summary>
        public void Read(Common.Lib.DataElement.Sequence inputMsg)
        {
            foreach(Common.Lib.DataElement.Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                switch(groupNumber)
                {
                    // Only group 0008 holds this item's attributes; every other group is skipped
                    // without error.
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Calls contained validate methods.
        /// </summary>
        public void Validate()
        {
            m_ReferencedSOPClassUID.ValidateCount();
            m_ReferencedSOPInstanceUID.ValidateCount();
        }
    }
}

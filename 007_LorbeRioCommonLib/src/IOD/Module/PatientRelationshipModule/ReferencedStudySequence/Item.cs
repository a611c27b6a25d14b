//********************************************************************
// Class: Item
//
// Description:  Data structures for the items in a referenced
//               study sequence attribure.
//
//********************************************************************

using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PatientRelationshipModule.ReferencedStudySequence
{
    /// <summary>
    /// One item of the referenced study sequence, holding the referenced SOP class and instance
    /// UIDs, both optional.
    /// </summary>
    public class Item : ItemBase
    {
        private UI m_ReferencedSOPClassUID;
        private UI m_ReferencedSOPInstanceUID;

        public Item():base()
        {
            Create ();
        }

        private void Create()
        {
            //
            // Initialize the attributes in this item
            //
            this.m_ReferencedSOPClassUID = new UI (DataElement.DicomTag.ReferencedSOPClassUID);  // (0008,1150)
            // Optional means each UID is written only when it holds a value, and ValidateCount may
            // pass with it empty.
            this.m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
            this.m_ReferencedSOPInstanceUID = new UI (DataElement.DicomTag.ReferencedSOPInstanceUID);  // (0008,1155)
            this.m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Writes the item as a new item of a sequence attribute.
        /// </summary>
        /// <param name="outputSq">The sequence attribute to add the item to.</param>
        public void Write(SQ outputSq)
        {
            // AddItem appends a new empty item to the sequence attribute, and the UIDs are written
            // into that item, so each call adds one more item.
            Sequence outputItem = outputSq.AddItem ();
            DoWrite (outputItem);
        }

        /// <summary>
        /// Provides all attributes as text.
        /// </summary>
        /// <param name="margin">Indentation margin for multi line text blocks.</param>
        /// <returns>Text with a dump of the attributes.</returns>
        public string Dump (string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Copies the item.
        /// </summary>
        /// <param name="to">The Item to copy to.</param>
        /// <returns>The copied Item.</returns>
        public Item CopyTo(Item to)
        {
            // Only the two UID elements are copied; no base-class state is copied here, unlike the
            // message classes.
            to.m_ReferencedSOPClassUID = (UI) m_ReferencedSOPClassUID.Copy ();
            to.m_ReferencedSOPInstanceUID = (UI) m_ReferencedSOPInstanceUID.Copy ();
            return to;
        }

        /// <summary>
        /// Makes a copy of the item.
        /// </summary>
        /// <returns>The new Item that is a copy of the original.</returns>
        public object Copy ()
        {
            return (object) CopyTo (new Item ());
        }

        /// <summary>
        /// Writes the item to an message.
        /// </summary>
        /// <param name="outputMsg">Sequence to write the item to.</param>
        public void DoWrite (Sequence outputMsg)
        {
            // Each UID is written unless DontSend, and then only if it holds a value or is
            // ReqEmpty; Replace overwrites a same-tag element already present.
            if (this.m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty) ||
                    (this.m_ReferencedSOPClassUID.Count > 0))
                {
                    outputMsg.Add (this.m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) ||
                    (this.m_ReferencedSOPInstanceUID.Count > 0))
                {
                    outputMsg.Add (this.m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
                }
            }
        }

        /// <summary>
        /// Only 1150 and 1155 are taken; other group 0008 elements in the item are skipped.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase el in group)
            {
                ushort elementNumber = el.Tag.Element;
                switch (elementNumber)
                {
                    case 0x1150:  // (0008,1150) ReferencedSOPClassUID
                        Type[] dt_GeneralImageModule_ReferencedSOPClassUIDs = { typeof(UI) };  // expected data element types
                        SetDataElement(ref this.m_ReferencedSOPClassUID, el, dt_GeneralImageModule_ReferencedSOPClassUIDs);
                        break;

                    case 0x1155:  // (0008,1155) ReferencedSOPInstanceUID
                        Type[] dt_GeneralImageModule_ReferencedSOPInstanceUIDs = { typeof(UI) };  // expected data element types
                        SetDataElement(ref this.m_ReferencedSOPInstanceUID, el, dt_GeneralImageModule_ReferencedSOPInstanceUIDs);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Read a referenced study sequence item from a sequence.
        /// </summary>
        /// <param name="inputMsg">The sequence that contains the attributes that will be parsed into the item.</param>
        public void Read(Sequence inputMsg)
        {
            // Only group 0008 is read; all other groups in the item are ignored.
            foreach (Group group in inputMsg)
            {
                ushort grpNum = group.GroupNumber;
                switch (grpNum)
                {
                    case 0x0008:
                        ReadGroup0008 (group);
                        break;

                    default:
                        // Ignore other groups.
                        break;
                }
            }
        }

        /// <summary>
        /// Validates the item.
        /// </summary>
        /// <exception cref="LorbeRio.Common.Lib.DataElement.MandatoryException">The item is invalid.</exception>
        public void Validate ()
        {
            // Both UIDs are checked in turn; the first count that breaks its Mandatory setting
            // throws.
            m_ReferencedSOPClassUID.ValidateCount ();
            m_ReferencedSOPInstanceUID.ValidateCount ();
        }

        /// <summary>
        /// Gets the (0008,1150) Referenced SOP Class UID element.
        /// </summary>
        public UI ReferencedSOPClassUID
        {
            get
            {
                return this.m_ReferencedSOPClassUID;
            }
        }
        /// <summary>
        /// Sets the value of the sole item in the (0008,1150) Referenced SOP Class UID element.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void Set_ReferencedSOPClassUID(string value)
        {
            // Emptying first ensures the element ends with exactly one value even if it held
            // several.
            m_ReferencedSOPClassUID.Empty ();   // Remove old value
            m_ReferencedSOPClassUID.Count = 1;  // One value
            m_ReferencedSOPClassUID[0] = value;   // new value
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0008,1150) Referenced SOP Class UID element.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is not a first item.</param>
        /// <returns>The value.</returns>
        public string GetFirst_ReferencedSOPClassUID(string defaultValue)
        {
            // Count 0 means the UID was never set or was read with no values, so the default is
            // returned.
            if (m_ReferencedSOPClassUID.Count == 0)
            {
                return defaultValue;
            }

            return m_ReferencedSOPClassUID[0];
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0008,1150) Referenced SOP Class UID element.
        /// </summary>
        /// <returns>The first string.</returns>
        public string GetFirst_ReferencedSOPClassUID()
        {
            if (m_ReferencedSOPClassUID.Count == 0)
            {
                throw new System.ApplicationException("ReferencedSOPClassUID is empty");
            }

            return m_ReferencedSOPClassUID[0];
        }

        /// <summary>
        /// Gets the (0008,1155) Referenced SOP Instance UID element.
        /// </summary>
        public UI ReferencedSOPInstanceUID
        {
            get
            {
                return this.m_ReferencedSOPInstanceUID;
            }
        }
        /// <summary>
        /// Sets the value of the sole item in the (0008,1155) Referenced SOP Instance UID element.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void Set_ReferencedSOPInstanceUID(string value)
        {
            m_ReferencedSOPInstanceUID.Empty ();   // Remove old value
            m_ReferencedSOPInstanceUID.Count = 1;  // One value
            m_ReferencedSOPInstanceUID[0] = value;   // new value
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0008,1155) Referenced SOP Instance UID element.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is not a first item.</param>
        /// <returns>The value.</returns>
        public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
        {
            // Count 0 returns the caller's default instead of indexing an empty element.
            if (m_ReferencedSOPInstanceUID.Count == 0)
            {
                return defaultValue;
            }

            return m_ReferencedSOPInstanceUID[0];
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0008,1155) Referenced SOP Instance UID element.
        /// </summary>
        /// <returns>The first string.</returns>
        public string GetFirst_ReferencedSOPInstanceUID()
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
            {
                throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");
            }

            return m_ReferencedSOPInstanceUID[0];
        }
    }
}

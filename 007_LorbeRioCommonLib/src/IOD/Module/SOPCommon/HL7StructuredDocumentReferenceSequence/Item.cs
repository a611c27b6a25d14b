/*
 * Models one item of that sequence as four DataElement fields: referenced SOP class UID,
 * referenced SOP instance UID, HL7 instance identifier and retrieve URI. The constructor creates
 * each element with its tag and mandatory level. Read walks the groups of an incoming sequence
 * item and hands groups 0008 and 0040 to per-group readers, which load matching elements through
 * SetDataElement from ItemBase. Write asks the target SQ for a new item and DoWrite fills it,
 * including each element only as its mandatory level and value count allow, while CopyTo gives a
 * target item a Copy() of every element.
 */
using System;

namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.HL7StructuredDocumentReferenceSequence
{
    /// <summary>Summary description for Item.</summary>
    public class Item : ItemBase
    {
        // Attributes:
        private DataElement.UI m_ReferencedSOPClassUID;
        /// <summary>
        /// CopyTo reassigns these fields on the target item, so element references taken from the
        /// target's properties before copying no longer belong to it.
        /// </summary>
        private DataElement.UI m_ReferencedSOPInstanceUID;
        private DataElement.ST m_HL7InstanceIdentifier;
        private DataElement.UT m_RetrieveURI;

        // Properties:
        /// <summary>(0008,1150) VR=&lt;UI&gt; VM=&lt;1&gt; ReferencedSOPClassUID &lt;Req&gt; </summary>
        public DataElement.UI ReferencedSOPClassUID { get { return m_ReferencedSOPClassUID; } }
        /// <summary>(0008,1150) VR=&lt;UI&gt; VM=&lt;1&gt; ReferencedSOPClassUID &lt;Req&gt; </summary>
        public void Set_ReferencedSOPClassUID(string value) { m_ReferencedSOPClassUID.Empty(); m_ReferencedSOPClassUID.Count = 1; m_ReferencedSOPClassUID[0] = value; }
        /// <summary>(0008,1150) VR=&lt;UI&gt; VM=&lt;1&gt; ReferencedSOPClassUID &lt;Req&gt; </summary>
        public string GetFirst_ReferencedSOPClassUID(string defaultValue) { if (m_ReferencedSOPClassUID.Count == 0) return defaultValue; else return m_ReferencedSOPClassUID[0]; }
        /// <summary>(0008,1150) VR=&lt;UI&gt; VM=&lt;1&gt; ReferencedSOPClassUID &lt;Req&gt; </summary>
        public string GetFirst_ReferencedSOPClassUID() { if (m_ReferencedSOPClassUID.Count == 0) throw new ApplicationException("ReferencedSOPClassUID is empty"); return m_ReferencedSOPClassUID[0]; }
        /// <summary>(0008,1155) VR=&lt;UI&gt; VM=&lt;1&gt; ReferencedSOPInstanceUID &lt;Req&gt; </summary>
        public DataElement.UI ReferencedSOPInstanceUID { get { return m_ReferencedSOPInstanceUID; } }
        /// <summary>(0008,1155) VR=&lt;UI&gt; VM=&lt;1&gt; ReferencedSOPInstanceUID &lt;Req&gt; </summary>
        public void Set_ReferencedSOPInstanceUID(string value) { m_ReferencedSOPInstanceUID.Empty(); m_ReferencedSOPInstanceUID.Count = 1; m_ReferencedSOPInstanceUID[0] = value; }
        /// <summary>(0008,1155) VR=&lt;UI&gt; VM=&lt;1&gt; ReferencedSOPInstanceUID &lt;Req&gt; </summary>
        public string GetFirst_ReferencedSOPInstanceUID(string defaultValue) { if (m_ReferencedSOPInstanceUID.Count == 0) return defaultValue; else return m_ReferencedSOPInstanceUID[0]; }
        /// <summary>(0008,1155) VR=&lt;UI&gt; VM=&lt;1&gt; ReferencedSOPInstanceUID &lt;Req&gt; </summary>
        public string GetFirst_ReferencedSOPInstanceUID() { if (m_ReferencedSOPInstanceUID.Count == 0) throw new ApplicationException("ReferencedSOPInstanceUID is empty"); return m_ReferencedSOPInstanceUID[0]; }
        /// <summary>(0040,E001) VR=&lt;ST&gt; VM=&lt;1&gt; HL7InstanceIdentifier &lt;Req&gt; </summary>
        public DataElement.ST HL7InstanceIdentifier { get { return m_HL7InstanceIdentifier; } }
        /// <summary>(0040,E001) VR=&lt;ST&gt; VM=&lt;1&gt; HL7InstanceIdentifier &lt;Req&gt; </summary>
        public void Set_HL7InstanceIdentifier(string value) { m_HL7InstanceIdentifier.Empty(); m_HL7InstanceIdentifier.Count = 1; m_HL7InstanceIdentifier[0] = value; }
        /// <summary>(0040,E001) VR=&lt;ST&gt; VM=&lt;1&gt; HL7InstanceIdentifier &lt;Req&gt; </summary>
        public string GetFirst_HL7InstanceIdentifier(string defaultValue) { if (m_HL7InstanceIdentifier.Count == 0) return defaultValue; else return m_HL7InstanceIdentifier[0]; }
        /// <summary>(0040,E001) VR=&lt;ST&gt; VM=&lt;1&gt; HL7InstanceIdentifier &lt;Req&gt; </summary>
        public string GetFirst_HL7InstanceIdentifier() { if (m_HL7InstanceIdentifier.Count == 0) throw new ApplicationException("HL7InstanceIdentifier is empty"); return m_HL7InstanceIdentifier[0]; }
        /// <summary>(0040,E010) VR=&lt;UT&gt; VM=&lt;1&gt; RetrieveURI &lt;Optional&gt; </summary>
        public DataElement.UT RetrieveURI { get { return m_RetrieveURI; } }
        /// <summary>(0040,E010) VR=&lt;UT&gt; VM=&lt;1&gt; RetrieveURI &lt;Optional&gt; </summary>
        public void Set_RetrieveURI(string value) { m_RetrieveURI.Empty(); m_RetrieveURI.Count = 1; m_RetrieveURI[0] = value; }
        /// <summary>(0040,E010) VR=&lt;UT&gt; VM=&lt;1&gt; RetrieveURI &lt;Optional&gt; </summary>
        public string GetFirst_RetrieveURI(string defaultValue) { if (m_RetrieveURI.Count == 0) return defaultValue; else return m_RetrieveURI[0]; }
        /// <summary>(0040,E010) VR=&lt;UT&gt; VM=&lt;1&gt; RetrieveURI &lt;Optional&gt; </summary>
        public string GetFirst_RetrieveURI() { if (m_RetrieveURI.Count == 0) throw new ApplicationException("RetrieveURI is empty"); return m_RetrieveURI[0]; }

        // Construction:
        // <summary>Initializes a new instance of Item</summary>
        public Item()
        {
            // Every element is created here, so the properties and Set_ helpers do not meet a null
            // field on a freshly built item.
            Create();
        }

        private void Create()
        {
            // The group and element numbers in these tags are the ones Read's switch statements
            // look for when loading incoming elements.
            m_ReferencedSOPClassUID = new DataElement.UI((DataElement.DicomTag)0x00081150u); // (0008,1150) VR=<UI> VM=<1> ReferencedSOPClassUID 
            // DoWrite treats the three Req elements and the Optional retrieve URI alike: each is
            // written only when it has a value, since only ReqEmpty forces output and only
            // DontSend blocks it.
            m_ReferencedSOPClassUID.Mandatory = DataElement.Mandatories.Req;
            m_ReferencedSOPInstanceUID = new DataElement.UI((DataElement.DicomTag)0x00081155u); // (0008,1155) VR=<UI> VM=<1> ReferencedSOPInstanceUID 
            m_ReferencedSOPInstanceUID.Mandatory = DataElement.Mandatories.Req;
            m_HL7InstanceIdentifier = new DataElement.ST((DataElement.DicomTag)0x0040E001u); // (0040,E001) VR=<ST> VM=<1> HL7InstanceIdentifier 
            m_HL7InstanceIdentifier.Mandatory = DataElement.Mandatories.Req;
            m_RetrieveURI = new DataElement.UT((DataElement.DicomTag)0x0040E010u); // (0040,E010) VR=<UT> VM=<1> RetrieveURI 
            m_RetrieveURI.Mandatory = DataElement.Mandatories.Optional;
        }

        // Methods:
        /// <summary>Write to outputSq</summary>
        public void Write(DataElement.SQ outputSq)
        {
            // AddItem is called on every Write, so writing the same Item twice adds two items to
            // the SQ.
            DataElement.Sequence sequence = outputSq.AddItem();
            DoWrite(sequence);
        }

        /// <summary>Dump to a string for debugging</summary>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// The target's previous elements are dropped, not merged, and the casts require each
        /// Copy() to return the same element class it was called on.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_ReferencedSOPClassUID = (DataElement.UI)m_ReferencedSOPClassUID.Copy();
            to.m_ReferencedSOPInstanceUID = (DataElement.UI)m_ReferencedSOPInstanceUID.Copy();
            to.m_HL7InstanceIdentifier = (DataElement.ST)m_HL7InstanceIdentifier.Copy();
            to.m_RetrieveURI = (DataElement.UT)m_RetrieveURI.Copy();
            return to;
        }

        /// <summary>Copy all elements of this sequence item to a new copy and return it</summary>
        public object Copy()
        {
            // Returns object rather than Item; Collection.CopyTo stores the result untyped and its
            // indexer casts it back to Item.
            return CopyTo(new Item());
        }

        public void DoWrite(DataElement.Sequence outputMsg)
        {
            // Per-element rule: DontSend suppresses the element; otherwise it is added when it
            // holds at least one value, or when its level is ReqEmpty even with zero values. For
            // example, a Req element with Count 0 is left out, while a ReqEmpty element with Count
            // 0 is written empty.
            if (m_ReferencedSOPClassUID.Mandatory != DataElement.Mandatories.DontSend)
            {
                if (m_ReferencedSOPClassUID.Mandatory == DataElement.Mandatories.ReqEmpty
                    || m_ReferencedSOPClassUID.Count > 0)
                {
                    outputMsg.Add(m_ReferencedSOPClassUID, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ReferencedSOPInstanceUID.Mandatory != DataElement.Mandatories.DontSend)
            {
                if (m_ReferencedSOPInstanceUID.Mandatory == DataElement.Mandatories.ReqEmpty
                    || m_ReferencedSOPInstanceUID.Count > 0)
                {
                    outputMsg.Add(m_ReferencedSOPInstanceUID, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_HL7InstanceIdentifier.Mandatory != DataElement.Mandatories.DontSend)
            {
                if (m_HL7InstanceIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty
                    || m_HL7InstanceIdentifier.Count > 0)
                {
                    outputMsg.Add(m_HL7InstanceIdentifier, DataElement.Sequence.DupFlag.Replace);
                }
            }
            // The retrieve URI follows the same rule; with its Optional level from Create, it
            // appears only once it holds a value.
            if (m_RetrieveURI.Mandatory != DataElement.Mandatories.DontSend)
            {
                if (m_RetrieveURI.Mandatory == DataElement.Mandatories.ReqEmpty
                    || m_RetrieveURI.Count > 0)
                {
                    outputMsg.Add(m_RetrieveURI, DataElement.Sequence.DupFlag.Replace);
                }
            }
        }

        /// <summary>
        /// Only elements 1150 and 1155 of group 0008 are taken; any other element in the group is
        /// skipped. The validator list names the single DataElement class SetDataElement is given
        /// as acceptable for each field.
        /// </summary>
        private void ReadGroup0008(DataElement.Group group)
        {
            Type[] validatorTypes;
            foreach (DataElement.DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x1150: // (0008,1150) VR=<UI> VM=<1> ReferencedSOPClassUID 
                        validatorTypes = new Type[] { typeof(DataElement.UI) };
                        SetDataElement(ref m_ReferencedSOPClassUID, dataElement, validatorTypes);
                        break;
                    case 0x1155: // (0008,1155) VR=<UI> VM=<1> ReferencedSOPInstanceUID 
                        validatorTypes = new Type[] { typeof(DataElement.UI) };
                        SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement, validatorTypes);
                        break;
                }
            }
        }

        /// <summary>
        /// Same pattern for group 0040: only elements E001 and E010 are loaded, offered ST and UT
        /// respectively as their validator types.
        /// </summary>
        private void ReadGroup0040(DataElement.Group group)
        {
            Type[] validatorTypes;
            foreach (DataElement.DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0xE001: // (0040,E001) VR=<ST> VM=<1> HL7InstanceIdentifier 
                        validatorTypes = new Type[] { typeof(DataElement.ST) };
                        SetDataElement(ref m_HL7InstanceIdentifier, dataElement, validatorTypes);
                        break;
                    case 0xE010: // (0040,E010) VR=<UT> VM=<1> RetrieveURI 
                        validatorTypes = new Type[] { typeof(DataElement.UT) };
                        SetDataElement(ref m_RetrieveURI, dataElement, validatorTypes);
                        break;
                }
            }
        }

        /// <summary>Read from inputMsg</summary>
        public void Read(DataElement.Sequence inputMsg)
        {
            // Groups other than 0008 and 0040 are ignored, and Read never resets fields first, so
            // an element missing from the input keeps whatever value the item already had, such as
            // one set through a Set_ helper.
            foreach (DataElement.Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                    case 0x0040:
                        ReadGroup0040(group);
                        break;
                }
            }
        }

        public void Validate()
        {
            // Runs ValidateCount on all four elements in declaration order; what counts as invalid
            // and how it is reported is decided by the element classes.
            m_ReferencedSOPClassUID.ValidateCount();
            m_ReferencedSOPInstanceUID.ValidateCount();
            m_HL7InstanceIdentifier.ValidateCount();
            m_RetrieveURI.ValidateCount();
        }

    }
}

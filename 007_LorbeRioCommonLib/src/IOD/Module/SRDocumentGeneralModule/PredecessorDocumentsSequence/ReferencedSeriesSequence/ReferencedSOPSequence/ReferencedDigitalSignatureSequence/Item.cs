/*
 * Holds one referenced digital signature entry as two data elements, a UID and an OB value, both
 * created in Create and marked Req. Read sends group 0x0400 of a parsed item to ReadGroup0400,
 * which fills the matching field. DoWrite adds each element to an output item according to its
 * Mandatory setting. CopyTo copies both elements, and Validate asks each to check its count.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence
{
    public class Item : ItemBase
    {
        private UI m_DigitalSignatureUID;            // unique identifier for signature

        public UI DigitalSignatureUID
        {
            get { return m_DigitalSignatureUID; }
        }

        public void Set_DigitalSignatureUID(string value)
        {
            // Empty runs before Count is set to 1, so the element ends up holding only the given
            // UID.
            m_DigitalSignatureUID.Empty();
            m_DigitalSignatureUID.Count = 1;
            m_DigitalSignatureUID[0] = value;
        }

        /// <param name="defaultValue">Return value if value not found</param>
        public string GetFirst_DigitalSignatureUID(string defaultValue)
        {
            // Returns the caller's default when no UID is stored, for example after reading an
            // item that lacked the element.
            if(m_DigitalSignatureUID.Count == 0) return defaultValue;
            return m_DigitalSignatureUID[0];
        }

        /// <exception cref="ApplicationException">Thrown if value not found</exception>
        public string GetFirst_DigitalSignatureUID()
        {
         // Throws ApplicationException instead of indexing an empty element.
         if(m_DigitalSignatureUID.Count == 0)
                throw new System.ApplicationException("DigitalSignatureUID is empty");
            return m_DigitalSignatureUID[0];
        }

        private OB m_Signature;            // encoded value of signature

        public OB Signature
        {
            // Signature has no Set_ or GetFirst_ helpers, so callers work on the OB element
            // through this property.
            get { return m_Signature; }
        }

        public Item()
        {
            Create();
        }

        private void Create()
        {
// Both elements are marked Req; DoWrite still skips a Req element that holds zero values, since
// only ReqEmpty forces an empty write.
m_DigitalSignatureUID = new UI((DicomTag)0x04000100u);
            // unique identifier for signature
            m_DigitalSignatureUID.Mandatory = Mandatories.Req;

m_Signature = new OB((DicomTag)0x04000120u);
            // encoded value of signature
            m_Signature.Mandatory = Mandatories.Req;
        }

        public void Write(SQ outputSq)
        {
            // Adds one new item to the SQ and fills it through DoWrite.
            DataElement.Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        public Item CopyTo(Item to)
        {
            // Both fields in the target are replaced by copies of the source elements.
            to.m_DigitalSignatureUID = (UI)m_DigitalSignatureUID.Copy();
            to.m_Signature = (OB)m_Signature.Copy();
            return to;
        }

        public object Copy()
        {
            return(CopyTo(new Item()));
        }
        
        public void DoWrite(DataElement.Sequence outputMsg)
        {
            // A DontSend element is never written; otherwise the UID goes out when it holds a
            // value or the setting is ReqEmpty.
            if(m_DigitalSignatureUID.Mandatory != Mandatories.DontSend)
            {
                if(m_DigitalSignatureUID.Mandatory == Mandatories.ReqEmpty || m_DigitalSignatureUID.Count > 0)
                {
                    outputMsg.Add(m_DigitalSignatureUID, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_Signature.Mandatory != Mandatories.DontSend)
            {
                if(m_Signature.Mandatory == Mandatories.ReqEmpty || m_Signature.Count > 0)
                {
                    outputMsg.Add(m_Signature, DataElement.Sequence.DupFlag.Replace);
                }
            }
        }

private void ReadGroup0400(Group group)
{
    // Only element numbers 0x0100 and 0x0120 are matched; other elements in group 0x0400 are
    // skipped.
    foreach(DataElementBase rde in group)
    {
        ushort elementNo = rde.Tag.Element;        // fetch actual element number
        switch(elementNo)
        {
            case 0x0100:
            {
                Type[] allowedTypes = {typeof(UI)};
                SetDataElement(ref m_DigitalSignatureUID,rde,allowedTypes);  // unique identifier for signature
            }

            break;
            case 0x0120:
            {
                Type[] allowedTypes = {typeof(OB)};
                SetDataElement(ref m_Signature,rde,allowedTypes);        // encoded value of signature
            }

            break;
        }
    }
}
        public void Read(DataElement.Sequence inputMsg)
        {
            foreach(Group group in inputMsg)
            {
                // Only group 0x0400 is read; elements of other groups in the item are ignored.
                switch(group.GroupNumber)
                {
                    case 0x0400:
                    {
                        ReadGroup0400(group);
                    }
                    break;
                }
            }
        }

        public void Validate()    // check all mandatory count constraints are satisfied
        {
            // Both elements are checked in turn, the UID first and then the signature value.
            m_DigitalSignatureUID.ValidateCount();
            m_Signature.ValidateCount();
        }
    }
}

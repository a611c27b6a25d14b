/*
 * Holds one ReferencedPerformedProcedureStepSequence item with two UI fields, tags (0x0008,0x1150)
 * and (0x0008,0x1155), which the constructor creates as Optional. Read routes group 0x0008
 * elements into these fields by element number. Write adds a new entry to an SQ, and DoWrite adds
 * each field whose Mandatory setting and value count call for it. CopyTo and Copy duplicate both
 * fields, in the same pattern as the InstitutionCodeSequence Item.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.ReferencedPerformedProcedureStepSequence
{
	public class Item : ItemBase
	{
        // Public Accessors
        public UI ReferencedSOPClassUID
        {
            get { return m_ReferencedSOPClassUID; }
        }
        /// <summary>
        /// Empty, then Count = 1, then index 0: the field ends up holding just this UID, whatever
        /// it held before.
        /// </summary>
        public void Set_ReferencedSOPClassUID(string value)
        {
            m_ReferencedSOPClassUID.Empty();
            m_ReferencedSOPClassUID.Count = 1;
            m_ReferencedSOPClassUID[0] = value;
        }
        /// <summary>
        /// Returns defaultValue if no class UID was set or read; otherwise value 0 only.
        /// </summary>
        public string GetFirst_ReferencedSOPClassUID(string defaultValue)
        {
            if (m_ReferencedSOPClassUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedSOPClassUID[0];
        }
        /// <summary>
        /// Throws ApplicationException when empty; use the overload with a default when the element
        /// may be absent.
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
            get { return m_ReferencedSOPInstanceUID; }
        }
        public void Set_ReferencedSOPInstanceUID(string value)
        {
            m_ReferencedSOPInstanceUID.Empty();
            m_ReferencedSOPInstanceUID.Count = 1;
            m_ReferencedSOPInstanceUID[0] = value;
        }
        public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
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
        // Public Methods
        public Item()
        {
            // Both fields must exist before any other member runs, since none of them checks for
            // null.
            Create();
        }
        
        private void Create()
        {
			// Both UIDs start Optional, so an unset UID is left out of the output by DoWrite.
			m_ReferencedSOPClassUID = new UI(new DicomTag(0x0008, 0x1150));
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
			m_ReferencedSOPInstanceUID = new UI(new DicomTag(0x0008, 0x1155));
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
        }
        
        public void Write(SQ outputSq)
        {
			// Each call appends one new entry to outputSq and fills it.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
        }
        
        public string Dump(string margin)
        {
			return "Unimplemented";
        }
        
        public Item CopyTo(Item to)
        {
            // Replaces both fields of to with copies cast back to UI and returns to, so calls can
            // be chained.
            to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
            to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
            return to;
        }
        
        public object Copy()
        {
            return CopyTo(new Item());
        }
        
        public void DoWrite(Sequence outputMsg)
        {
			// A UID marked DontSend is skipped. One marked ReqEmpty is written even when empty.
			// Otherwise it is written only when Count > 0. For example, an instance UID set
			// through Set_ReferencedSOPInstanceUID is added with DupFlag.Replace.
			if( m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend ) {
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0 ) {
					outputMsg.Add( m_ReferencedSOPClassUID, Sequence.DupFlag.Replace );
				}
			}

			if( m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend ) {
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0 ) {
					outputMsg.Add( m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace );
				}
			}
        }
        
        private void ReadGroup0008(Group group)
        {
			foreach (DataElementBase dataElement in group)
			{
				// Only elements 0x1150 and 0x1155 are taken, each by ref through SetDataElement
				// with UI as the accepted type; other elements in the group are passed over.
				switch(dataElement.Tag.Element)
				{
					case (ushort)0x1150:
					{
						System.Type[] expectedDataType = { typeof(UI)};
						SetDataElement(ref m_ReferencedSOPClassUID, dataElement , expectedDataType);
					}
					break;
					case (ushort)0x1155:
					{
						System.Type[] expectedDataType = { typeof(UI)};
						SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement , expectedDataType);
					}
					break;
				}
			}
        }
        
        public void Read(Sequence inputMsg) 
        {
			foreach (Group group in inputMsg)
			{
                // Groups other than 0x0008 are ignored, and fields missing from inputMsg keep
                // their current values.
                switch (group.GroupNumber)
                {
                    case (ushort)0x0008:
				        ReadGroup0008(group);
				        break;
                }
			}
        }
        
        public void Validate()
        {
            // Checks the value count of both UIDs, class UID first.
            m_ReferencedSOPClassUID.ValidateCount();
            m_ReferencedSOPInstanceUID.ValidateCount();
        }
        
        // Private Attributes
        private UI m_ReferencedSOPClassUID;
        private UI m_ReferencedSOPInstanceUID;
    }
}

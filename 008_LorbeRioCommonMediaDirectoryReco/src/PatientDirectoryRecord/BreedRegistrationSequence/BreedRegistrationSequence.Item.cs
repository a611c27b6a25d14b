/*
 * Models one breed registration item: a single-valued LO registration number and a nested
 * collection of registry code items. Read walks the groups of an item sequence and hands group
 * 0x0010 to ReadGroup0010, which matches elements by element number and fills the two fields.
 * DoWrite does the reverse and emits each field only when its Mandatory setting allows. The
 * constructor must run Create first, since the accessors and the read and write paths dereference
 * both fields, and CopyTo gives the target fresh copies of both.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence
{
	public class Item: ItemBase
	{
		private LO m_BreedRegistrationNumber; 
		public LO BreedRegistrationNumber
		{
			get
			{
				return m_BreedRegistrationNumber;
			}
		}
        #region Set, Get and gate methods for: BreedRegistrationNumber (LO)
        // Breed Registration Number, (0010,2295) VM: 1 VR: LO
        public void Set_BreedRegistrationNumber(string value)
        {
            // Clearing first and then fixing the count at 1 leaves exactly one value even if
            // several were held before; index 0 must exist before it is assigned.
            m_BreedRegistrationNumber.Empty();
            m_BreedRegistrationNumber.Count = 1;
            m_BreedRegistrationNumber[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when no value is held, whereas the overload below throws
        /// ApplicationException.
        /// </summary>
        public string GetFirst_BreedRegistrationNumber(string defaultValue)
        {
            if(m_BreedRegistrationNumber.Count == 0) return defaultValue;
            return m_BreedRegistrationNumber[0];
        }
        public string GetFirst_BreedRegistrationNumber()
        {
            if(m_BreedRegistrationNumber.Count == 0)
                throw new ApplicationException("BreedRegistrationNumber is empty");
            return m_BreedRegistrationNumber[0];
        }
        #endregion
        private LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.BreedRegistryCodeSequence.Collection m_BreedRegistryCodeSequence;
        public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.BreedRegistryCodeSequence.Collection BreedRegistryCodeSequence
        {
            get
            {
                return m_BreedRegistryCodeSequence;
            }
        }
        #region Set, Get and gate methods for: BreedRegistryCodeSequence (SQ)
        /// <summary>
        /// Creates an empty first code item only when the collection is empty, so repeated calls
        /// keep returning the same item instead of adding more.
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.BreedRegistryCodeSequence.Item GetAppend_BreedRegistryCodeSequence()
        {
            if (m_BreedRegistryCodeSequence.Count == 0)
            {
                this.m_BreedRegistryCodeSequence.Append();
            }
            return m_BreedRegistryCodeSequence[0];
        }
        public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.BreedRegistryCodeSequence.Item GetFirst_BreedRegistryCodeSequence()
        {
            if (m_BreedRegistryCodeSequence.Count == 0)
            {
                throw new ApplicationException("BreedRegistryCodeSequence is empty");
            }
            return m_BreedRegistryCodeSequence[0];
        }
        public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.BreedRegistryCodeSequence.Item GetFirst_BreedRegistryCodeSequence(LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.BreedRegistryCodeSequence.Item defaultValue)
        {
            if (m_BreedRegistryCodeSequence.Count == 0) return defaultValue;
            return m_BreedRegistryCodeSequence[0];
        }
        #endregion
        public Item()
        {
            Create();
        }
        /// <summary>
        /// The registration number starts as Optional, so DoWrite skips it while it is empty; the
        /// code collection keeps its own default of Unspecified.
        /// </summary>
        private void Create()
        {
            m_BreedRegistrationNumber = new LO(DicomTag.BreedRegistrationNumber);
            m_BreedRegistrationNumber.Mandatory = Mandatories.Optional;
            m_BreedRegistryCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.BreedRegistryCodeSequence.Collection();
        }
        /// <summary>
        /// AddItem opens a new item sequence inside outputSq, which DoWrite then fills, so each
        /// call adds exactly one item.
        /// </summary>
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
        /// Overwrites both fields of the target with fresh copies, so the target shares no element
        /// objects with this item.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_BreedRegistrationNumber = (LO) m_BreedRegistrationNumber.Copy();
            to.m_BreedRegistryCodeSequence = m_BreedRegistryCodeSequence.Copy();
            return to;
        }
        public Object Copy()
        {
            return CopyTo(new Item());
        }
        public void DoWrite(Sequence outputMsg)
        {
            // A field set to DontSend is never written; otherwise it goes out when it holds values
            // or is marked ReqEmpty. For example, an Optional number with Count 0 is skipped,
            // while a ReqEmpty one with Count 0 is written empty.
            if(m_BreedRegistrationNumber.Mandatory != Mandatories.DontSend)
            {
                if (m_BreedRegistrationNumber.Mandatory == Mandatories.ReqEmpty  ||  m_BreedRegistrationNumber.Count > 0)
                    outputMsg.Add(m_BreedRegistrationNumber, Sequence.DupFlag.Replace);
            }
            if (m_BreedRegistryCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_BreedRegistryCodeSequence.Mandatory == Mandatories.ReqEmpty  ||  m_BreedRegistryCodeSequence.Count > 0)
                    m_BreedRegistryCodeSequence.Write(outputMsg);
            }
        }
        private void ReadGroup0010(Group group)
        {
            foreach (DataElementBase dc in group)
            {
                Type[] AllowedVRs;
                // Only the element half of the tag is compared, because Read routes only group
                // 0x0010 here; the unchecked casts keep the low 16 bits of each tag, so
                // (0010,2295) gives 0x2295.
                ushort nElement = dc.Tag.Element;
                switch(nElement)
                {
                    case unchecked((ushort)DicomTag.BreedRegistrationNumber):
                        AllowedVRs = new Type[]{typeof(LO)};
                        // SetDataElement, from ItemBase, receives the list of value
                        // representations this element may carry.
                        SetDataElement(ref m_BreedRegistrationNumber, dc, AllowedVRs);
                        break;
                    case unchecked((ushort)DicomTag.BreedRegistryCodeSequence):
                        // An element with this number that is not an SQ is ignored, as are all
                        // other elements in the group.
                        if(dc is SQ)
                        {
                            m_BreedRegistryCodeSequence.Read((SQ)dc);
                        } 
                        break;
                }
            }
        }
        /// <summary>
        /// Groups other than 0x0010 are skipped without error.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                ushort nGroup = group.GroupNumber;
                switch(nGroup)
                {
                    case 0x0010:
                        ReadGroup0010(group);
                        break;
                }
            }
        }
        /// <summary>
        /// Checks the registration number's value count, then validates each nested code item in
        /// turn.
        /// </summary>
        public void Validate()
        {
            m_BreedRegistrationNumber.ValidateCount();
            m_BreedRegistryCodeSequence.Validate();
        }
	}
}

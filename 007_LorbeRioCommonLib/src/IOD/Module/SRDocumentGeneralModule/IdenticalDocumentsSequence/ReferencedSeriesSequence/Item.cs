/*
 * Models one entry of the referenced-series sequence: four single-valued data elements plus a
 * nested ReferencedSOPSequence collection, each created with its tag and requirement level in
 * Create. Read sends each incoming group by group number to a ReadGroup method, which picks
 * elements by element number and ignores the rest. DoWrite emits each member according to its
 * Mandatory setting, and Write adds a new SQ entry and fills it through DoWrite. CopyTo rebuilds
 * all five members on the target. Each element has three accessors: one replaces the value, one
 * reads the first value with a fallback, and one reads it and throws when it is empty.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.IdenticalDocumentsSequence.ReferencedSeriesSequence
{
    public class Item : ItemBase
    {
        /// <summary>
        /// Series Instance UID element; the only member that Create marks as Mandatories.Req.
        /// </summary>
        private UI m_SeriesInstanceUID;
        public UI SeriesInstanceUID
        {
            get
            {
                return m_SeriesInstanceUID;
            }
        }

        /// <summary>
        /// Replaces any existing values with exactly one value: Empty clears the element, Count = 1
        /// gives it a single slot, and index 0 receives the string.
        /// </summary>
        public void Set_SeriesInstanceUID(string value)
        {
            m_SeriesInstanceUID.Empty();
            m_SeriesInstanceUID.Count = 1;
            m_SeriesInstanceUID[0] = value;
        }
        /// <summary>
        /// Returns the first value, or defaultValue when the element has no values; use the
        /// overload without a default when absence should raise ApplicationException.
        /// </summary>
        public string GetFirst_SeriesInstanceUID(string defaultValue)
        {
            if (m_SeriesInstanceUID.Count == 0)
            {
                return defaultValue;
            }
            return m_SeriesInstanceUID[0];
        }
        public string GetFirst_SeriesInstanceUID()
        {
            if (m_SeriesInstanceUID.Count == 0)
            {
                throw new ApplicationException("SeriesInstanceUID is empty");
            }
            return m_SeriesInstanceUID[0];
        }

        /// <summary>
        /// Retrieve AE Title element, optional; its setter and getters follow the same
        /// replace-with-one and first-value rules as SeriesInstanceUID.
        /// </summary>
        private AE m_RetrieveAETitle;
        public AE RetrieveAETitle
        {
            get
            {
                return m_RetrieveAETitle;
            }
        }

        public void Set_RetrieveAETitle(string value)
        {
            m_RetrieveAETitle.Empty();
            m_RetrieveAETitle.Count = 1;
            m_RetrieveAETitle[0] = value;
        }
        public string GetFirst_RetrieveAETitle(string defaultValue)
        {
            if (m_RetrieveAETitle.Count == 0)
            {
                return defaultValue;
            }
            return m_RetrieveAETitle[0];
        }
        public string GetFirst_RetrieveAETitle()
        {
            if (m_RetrieveAETitle.Count == 0)
            {
                throw new ApplicationException("RetrieveAETitle is empty");
            }
            return m_RetrieveAETitle[0];
        }

        private SH m_StorageMediaFileSetID;
        public SH StorageMediaFileSetID
        {
            get
            {
                return m_StorageMediaFileSetID;
            }
        }

        public void Set_StorageMediaFileSetID(string value)
        {
            m_StorageMediaFileSetID.Empty();
            m_StorageMediaFileSetID.Count = 1;
            m_StorageMediaFileSetID[0] = value;
        }
        public string GetFirst_StorageMediaFileSetID(string defaultValue)
        {
            if (m_StorageMediaFileSetID.Count == 0)
            {
                return defaultValue;
            }
            return m_StorageMediaFileSetID[0];
        }
        public string GetFirst_StorageMediaFileSetID()
        {
            if (m_StorageMediaFileSetID.Count == 0)
            {
                throw new ApplicationException("StorageMediaFileSetID is empty");
            }
            return m_StorageMediaFileSetID[0];
        }

        private UI m_StorageMediaFileSetUID;
        public UI StorageMediaFileSetUID
        {
            get
            {
                return m_StorageMediaFileSetUID;
            }
        }

        public void Set_StorageMediaFileSetUID(string value)
        {
            m_StorageMediaFileSetUID.Empty();
            m_StorageMediaFileSetUID.Count = 1;
            m_StorageMediaFileSetUID[0] = value;
        }
        public string GetFirst_StorageMediaFileSetUID(string defaultValue)
        {
            if (m_StorageMediaFileSetUID.Count == 0)
            {
                return defaultValue;
            }
            return m_StorageMediaFileSetUID[0];
        }
        public string GetFirst_StorageMediaFileSetUID()
        {
            if (m_StorageMediaFileSetUID.Count == 0)
            {
                throw new ApplicationException("StorageMediaFileSetUID is empty");
            }
            return m_StorageMediaFileSetUID[0];
        }

        /// <summary>
        /// Nested sequence collection; it is read from element (0008,1199) and written through its
        /// own Write(Sequence) rather than through Add.
        /// </summary>
        private ReferencedSOPSequence.Collection m_ReferencedSOPSequence;
        public ReferencedSOPSequence.Collection ReferencedSOPSequence
        {
            get
            {
                return m_ReferencedSOPSequence;
            }
        }
        /// <summary>
        /// Returns the first nested item, creating it first when the collection is empty; repeated
        /// calls return that same item and never add a second one.
        /// </summary>
        public ReferencedSOPSequence.Item GetAppend_ReferencedSOPSequence()
        {
            if (m_ReferencedSOPSequence.Count == 0)
            {
                m_ReferencedSOPSequence.Append();
            }
            return m_ReferencedSOPSequence[0];
        }
        public ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence()
        {
            if (m_ReferencedSOPSequence.Count == 0)
            {
                throw new ApplicationException("ReferencedSOPSequence is empty");
            }
            return m_ReferencedSOPSequence[0];
        }
        /// <summary>
        /// Returns defaultValue instead of throwing when there are no nested items.
        /// </summary>
        public ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence(ReferencedSOPSequence.Item defaultValue)
        {
            if (m_ReferencedSOPSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedSOPSequence[0];
        }

        /// <summary>
        /// Every element is created at construction, so the fields are never null on a newly built
        /// Item.
        /// </summary>
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Binds each element to the tag that Read later matches by group and element number. The
        /// four single-valued elements get their requirement levels here, while the nested
        /// collection keeps the default level of its own type.
        /// </summary>
        private void Create()
        {
            m_SeriesInstanceUID = new UI(new DicomTag(0x0020,0x000E));
            m_SeriesInstanceUID.Mandatory = Mandatories.Req;
            m_RetrieveAETitle = new AE(new DicomTag(0x0008,0x0054));
            m_RetrieveAETitle.Mandatory = Mandatories.Optional;
            m_StorageMediaFileSetID = new SH(new DicomTag(0x0088,0x0130));
            m_StorageMediaFileSetID.Mandatory = Mandatories.Optional;
            m_StorageMediaFileSetUID = new UI(new DicomTag(0x0088,0x0140));
            m_StorageMediaFileSetUID.Mandatory = Mandatories.Optional;
            m_ReferencedSOPSequence = new ReferencedSOPSequence.Collection();
        }

        /// <summary>
        /// Adds a new entry to the SQ before filling it, so each call appends one entry even when
        /// DoWrite ends up writing no element.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence seq = outputSq.AddItem();
            DoWrite(seq);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Replaces all five members of the target with copies taken from this item, discarding
        /// whatever the target held, and returns the target.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_SeriesInstanceUID = (UI)m_SeriesInstanceUID.Copy();
            to.m_RetrieveAETitle = (AE)m_RetrieveAETitle.Copy();
            to.m_StorageMediaFileSetID = (SH)m_StorageMediaFileSetID.Copy();
            to.m_StorageMediaFileSetUID = (UI)m_StorageMediaFileSetUID.Copy();
            to.m_ReferencedSOPSequence = m_ReferencedSOPSequence.Copy();
            return to;
        }

        /// <summary>
        /// Returns object, so callers that need an Item must cast the result.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Applies one rule to each member: DontSend always skips it; ReqEmpty writes it even with
        /// no values; any other level writes it only when it has values. Example: an Optional
        /// RetrieveAETitle with Count 0 is left out, while a ReqEmpty one with Count 0 is added
        /// empty. Every single-valued element is added with DupFlag.Replace.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if (m_SeriesInstanceUID.Mandatory != Mandatories.DontSend) 
            {
                if ((m_SeriesInstanceUID.Mandatory == Mandatories.ReqEmpty) || (m_SeriesInstanceUID.Count > 0))
                {
                    outputMsg.Add(m_SeriesInstanceUID, Sequence.DupFlag.Replace);
                }
            }
            if (m_RetrieveAETitle.Mandatory != Mandatories.DontSend) 
            {
                if ((m_RetrieveAETitle.Mandatory == Mandatories.ReqEmpty) || (m_RetrieveAETitle.Count > 0))
                {
                    outputMsg.Add(m_RetrieveAETitle, Sequence.DupFlag.Replace);
                }
            }
            if (m_StorageMediaFileSetID.Mandatory != Mandatories.DontSend) 
            {
                if ((m_StorageMediaFileSetID.Mandatory == Mandatories.ReqEmpty) || (m_StorageMediaFileSetID.Count > 0))
                {
                    outputMsg.Add(m_StorageMediaFileSetID, Sequence.DupFlag.Replace);
                }
            }
            if (m_StorageMediaFileSetUID.Mandatory != Mandatories.DontSend) 
            {
                if ((m_StorageMediaFileSetUID.Mandatory == Mandatories.ReqEmpty) || (m_StorageMediaFileSetUID.Count > 0))
                {
                    outputMsg.Add(m_StorageMediaFileSetUID, Sequence.DupFlag.Replace);
                }
            }
            // The nested collection follows the same rule and, when written, adds its own SQ to
            // outputMsg.
            if (m_ReferencedSOPSequence.Mandatory != Mandatories.DontSend) 
            {
                if ((m_ReferencedSOPSequence.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSOPSequence.Count > 0))
                {
                    m_ReferencedSOPSequence.Write(outputMsg);
                }
            }
        }

        /// <summary>
        /// Only element 000E is taken from group 0020; every other element in the group is ignored.
        /// </summary>
        private void ReadGroup0020(Group group)
        {
            foreach (DataElementBase de in group)
            {
                ushort e = de.Tag.Element;
                switch (e)
                {
                    case 0x000E:
                        // The accepted-type list and the field are passed to SetDataElement, and
                        // because the field goes by ref the call can replace the element object
                        // itself.
                        Type[] m_SeriesInstanceUIDTypes = new Type[] {typeof(UI)};
                        SetDataElement(ref m_SeriesInstanceUID, de, m_SeriesInstanceUIDTypes);
                        break;
                }
            }
        }

        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                ushort e = de.Tag.Element;
                switch (e)
                {
                    case 0x0054:
                        Type[] m_RetrieveAETitleTypes = new Type[] {typeof(AE)};
                        SetDataElement(ref m_RetrieveAETitle, de, m_RetrieveAETitleTypes);
                        break;
                    // The nested sequence is read only when the element really is an SQ; anything
                    // else under this element number is ignored. Its Read appends, so nested items
                    // accumulate if this Item is read twice.
                    case 0x1199:
                        if (de is SQ)
                        {
                            m_ReferencedSOPSequence.Read((SQ)de);
                        }
                        break;
                }
            }
        }

        private void ReadGroup0088(Group group)
        {
            foreach (DataElementBase de in group)
            {
                ushort e = de.Tag.Element;
                switch (e)
                {
                    case 0x0130:
                        Type[] m_StorageMediaFileSetIDTypes = new Type[] {typeof(SH)};
                        SetDataElement(ref m_StorageMediaFileSetID, de, m_StorageMediaFileSetIDTypes);
                        break;
                    case 0x0140:
                        Type[] m_StorageMediaFileSetUIDTypes = new Type[] {typeof(UI)};
                        SetDataElement(ref m_StorageMediaFileSetUID, de, m_StorageMediaFileSetUIDTypes);
                        break;
                }
            }
        }

        /// <summary>
        /// Dispatches each group of the entry by group number. Groups other than 0020, 0008 and
        /// 0088 are skipped, and the order of groups in the input does not matter.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0020:
                        ReadGroup0020(group);
                        break;
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                    case 0x0088:
                        ReadGroup0088(group);
                        break;
                }
            }
        }

        /// <summary>
        /// Checks the value count of each single-valued element, then validates the nested
        /// collection item by item.
        /// </summary>
        public void Validate()
        {
            m_SeriesInstanceUID.ValidateCount();
            m_RetrieveAETitle.ValidateCount();
            m_StorageMediaFileSetID.ValidateCount();
            m_StorageMediaFileSetUID.ValidateCount();
            m_ReferencedSOPSequence.Validate();
        }
    }
}

/*
 * Models one Referenced Series item: a Series Instance UID, an optional Retrieve AE Title, an
 * optional Storage Media File-Set ID and UID, and a nested ReferencedSOPSequence collection. Read
 * sends each group of the incoming item to ReadGroup0020, ReadGroup0008 or ReadGroup0088, which
 * match elements by element number and store them. DoWrite emits each field according to its
 * Mandatory setting. Setters, getters with and without defaults, Copy and Validate follow one
 * pattern per field, and Copy and Validate recurse into the SOP collection.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using System.Reflection;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence
{
    public class Item : ItemBase
    {
        /// <summary>
        /// Tag (0020,000E), set to Req in Create; every other plain element here is Optional.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.UI m_SeriesInstanceUID;
        /// <summary>
        /// The three Optional elements from groups 0x0008 and 0x0088; DoWrite leaves each one out
        /// while it is empty.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.AE m_RetrieveAETitle;
        private LorbeRio.Common.Lib.DataElement.SH m_StorageMediaFileSetID;
        private LorbeRio.Common.Lib.DataElement.UI m_StorageMediaFileSetUID;
        /// <summary>
        /// Nested collection, filled from element 0x1199 of group 0x0008.
        /// </summary>
        private LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Collection m_ReferencedSOPSequence;
        public LorbeRio.Common.Lib.DataElement.UI SeriesInstanceUID 
        { 
            get
            {
                return m_SeriesInstanceUID;
            }
        }
        /// <summary>
        /// Clears any existing values and stores value as the single entry. The UI object stays the
        /// same, so a reference taken from SeriesInstanceUID sees the change.
        /// </summary>
        public void Set_SeriesInstanceUID(string value)
        {
            m_SeriesInstanceUID.Empty();
            m_SeriesInstanceUID.Count = 1;
            m_SeriesInstanceUID[0] = value;
        }
        /// <summary>
        /// Falls back to defaultValue on an empty element; the overload without an argument throws
        /// ApplicationException("SeriesInstanceUID is empty").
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
			if ( m_SeriesInstanceUID.Count == 0 )
			{
				throw ( new System.ApplicationException("SeriesInstanceUID is empty") );
			}
 			return (m_SeriesInstanceUID[0]);
		}
        public LorbeRio.Common.Lib.DataElement.AE RetrieveAETitle 
        { 
            get
            {
                return m_RetrieveAETitle;
            }
        }
        /// <summary>
        /// Same replace-with-one-value pattern as Set_SeriesInstanceUID. It is needed before
        /// DoWrite will emit this Optional element.
        /// </summary>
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
			if ( m_RetrieveAETitle.Count == 0 )
			{
				throw ( new System.ApplicationException("RetrieveAETitle is empty") );
			}
 			return (m_RetrieveAETitle[0]);
		}
        public LorbeRio.Common.Lib.DataElement.SH StorageMediaFileSetID 
        { 
            get
            {
                return m_StorageMediaFileSetID;
            }
        }
        /// <summary>
        /// Same single-value replacement; an empty ID element is not written.
        /// </summary>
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
			if ( m_StorageMediaFileSetID.Count == 0 )
			{
				throw ( new System.ApplicationException("StorageMediaFileSetID is empty") );
			}
 			return (m_StorageMediaFileSetID[0]);
		}
        public LorbeRio.Common.Lib.DataElement.UI StorageMediaFileSetUID 
        { 
            get
            {
                return m_StorageMediaFileSetUID;
            }
        }
        /// <summary>
        /// Same single-value replacement for the file-set UID.
        /// </summary>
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
			if ( m_StorageMediaFileSetUID.Count == 0 )
			{
				throw ( new System.ApplicationException("StorageMediaFileSetUID is empty") );
			}
 			return (m_StorageMediaFileSetUID[0]);
		}
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Collection ReferencedSOPSequence 
        { 
            get
            {
                return m_ReferencedSOPSequence;
            }
        }
        /// <summary>
        /// Adds an empty ReferencedSOPSequence item only when none exists and then returns item 0.
        /// A second call returns that same item, so further references need
        /// ReferencedSOPSequence.Append.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item GetAppend_ReferencedSOPSequence()
        {
            if (m_ReferencedSOPSequence.Count == 0)
            {
                m_ReferencedSOPSequence.Append();
            }
            return m_ReferencedSOPSequence[0];
        }
        /// <summary>
        /// Throws ApplicationException on an empty list; the overload taking defaultValue returns
        /// that value instead.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence()
        {
			if ( m_ReferencedSOPSequence.Count == 0 )
			{
				throw ( new System.ApplicationException("ReferencedSOPSequence is empty") );
			}
 			return (m_ReferencedSOPSequence[0]);
        }
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence(LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item defaultValue)
        {
            if (m_ReferencedSOPSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedSOPSequence[0];
        }
        public Item() 
        {
            Create();
        }
        /// <summary>
        /// Builds each element with its DICOM tag and Mandatory level. A tag packs the group into
        /// the upper 16 bits and the element into the lower 16. For example, 0x00880130 is group
        /// 0x0088, element 0x0130, which is how ReadGroup0088 matches it again.
        /// </summary>
        private void Create()
        {
            m_SeriesInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(new LorbeRio.Common.Lib.DataElement.DicomTag(0x0020000e));
            m_SeriesInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            m_RetrieveAETitle = new LorbeRio.Common.Lib.DataElement.AE(new LorbeRio.Common.Lib.DataElement.DicomTag(0x00080054));
            m_RetrieveAETitle.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_StorageMediaFileSetID = new LorbeRio.Common.Lib.DataElement.SH(new LorbeRio.Common.Lib.DataElement.DicomTag(0x00880130));
            m_StorageMediaFileSetID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_StorageMediaFileSetUID = new LorbeRio.Common.Lib.DataElement.UI(new LorbeRio.Common.Lib.DataElement.DicomTag(0x00880140));
            m_StorageMediaFileSetUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            // The SOP collection's Mandatory stays at its default, so DoWrite omits it while it is
            // empty.
            m_ReferencedSOPSequence = new LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Collection();
        }
		/// <summary>
		/// Write out a sequence item containing the attributes of this module.
		/// </summary>
        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq) 
        {
        	Sequence item = outputSq.AddItem();
        	DoWrite(item);
        }
        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        /// <summary>
        /// Overwrites all five field references of the target with copies from this item. The
        /// elements created by the target's constructor are discarded.
        /// </summary>
        public Item CopyTo(Item to)
        {
			to.m_SeriesInstanceUID = (LorbeRio.Common.Lib.DataElement.UI)m_SeriesInstanceUID.Copy();
			to.m_RetrieveAETitle = (LorbeRio.Common.Lib.DataElement.AE)m_RetrieveAETitle.Copy();
			to.m_StorageMediaFileSetID = (LorbeRio.Common.Lib.DataElement.SH)m_StorageMediaFileSetID.Copy();
			to.m_StorageMediaFileSetUID = (LorbeRio.Common.Lib.DataElement.UI)m_StorageMediaFileSetUID.Copy();
			to.m_ReferencedSOPSequence = m_ReferencedSOPSequence.Copy();
            return to;
        }
		public object Copy() 
		{
			return CopyTo(new Item());
		}
		/// <summary>
		/// Each field passes two checks in turn: a DontSend field is never written, and any other
		/// field is written when it holds at least one value or is ReqEmpty. Example: a new item on
		/// which only Set_SeriesInstanceUID was called writes just (0020,000E), and the three
		/// Optional elements and the empty SOP collection are left out.
		/// </summary>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			if (m_SeriesInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if (m_SeriesInstanceUID.Mandatory == Mandatories.ReqEmpty || m_SeriesInstanceUID.Count > 0)
				{
        			outputMsg.Add(m_SeriesInstanceUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_RetrieveAETitle.Mandatory != Mandatories.DontSend)
			{
				if (m_RetrieveAETitle.Mandatory == Mandatories.ReqEmpty || m_RetrieveAETitle.Count > 0)
				{
        			outputMsg.Add(m_RetrieveAETitle, Sequence.DupFlag.Replace);
				}
			}
			if (m_StorageMediaFileSetID.Mandatory != Mandatories.DontSend)
			{
				if (m_StorageMediaFileSetID.Mandatory == Mandatories.ReqEmpty || m_StorageMediaFileSetID.Count > 0)
				{
        			outputMsg.Add(m_StorageMediaFileSetID, Sequence.DupFlag.Replace);
				}
			}
			if (m_StorageMediaFileSetUID.Mandatory != Mandatories.DontSend)
			{
				if (m_StorageMediaFileSetUID.Mandatory == Mandatories.ReqEmpty || m_StorageMediaFileSetUID.Count > 0)
				{
        			outputMsg.Add(m_StorageMediaFileSetUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_ReferencedSOPSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPSequence.Count > 0)
				{
        			// Passes the whole nested collection to its own write step, which adds the
        			// sequence to outputMsg.
        			m_ReferencedSOPSequence.Write(outputMsg);
				}
			}
		}
        /// <summary>
        /// Only element 0x000E of group 0x0020 is taken; other elements are ignored.
        /// </summary>
        private void ReadGroup0020(Group group)
        {
            foreach (DataElementBase de in group)
            {
                switch (de.Tag.Element) 
                {
                    case 0x000e:
                        System.Type[] type01 = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
                        SetDataElement(ref m_SeriesInstanceUID, de, type01);
                        break;
                }
            }
        }
        /// <summary>
        /// Group 0x0008 holds two unrelated fields. Element 0x0054 is stored through SetDataElement
        /// with AE as the allowed type. Element 0x1199 is read as the SOP sequence only when it is
        /// an SQ, and its items are appended after any existing ones.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                switch (de.Tag.Element) 
                {
                    case 0x0054:
                        System.Type[] type01 = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.AE)};
                        SetDataElement(ref m_RetrieveAETitle, de, type01);
                        break;
                    case 0x1199:
                        if (de is LorbeRio.Common.Lib.DataElement.SQ)
                        {
                            m_ReferencedSOPSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)de);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Group 0x0088 carries the two storage media fields, told apart by element 0x0130 (SH) and
        /// 0x0140 (UI). Each case supplies its own allowed-type list.
        /// </summary>
        private void ReadGroup0088(Group group)
        {
            foreach (DataElementBase de in group)
            {
                switch (de.Tag.Element) 
                {
                    case 0x0130:
                        System.Type[] type01 = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)};
                        SetDataElement(ref m_StorageMediaFileSetID, de, type01);
                        break;
                    case 0x0140:
                        System.Type[] type02 = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
                        SetDataElement(ref m_StorageMediaFileSetUID, de, type02);
                        break;
                }
            }
        }
        /// <summary>
        /// Groups other than 0x0020, 0x0008 and 0x0088 are skipped. Fields absent from the input
        /// keep their current values, so reading into a reused item mixes old and new data.
        /// </summary>
        public void Read (Sequence inputMsg)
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
        /// Calls ValidateCount on all four elements in order, including the Optional ones when they
        /// are empty, then validates each nested SOP item.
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

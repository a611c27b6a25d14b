/*
 * Models one item of the PredecessorDocumentsSequence: a Study Instance UID element (0020,000D)
 * and a nested ReferencedSeriesSequence collection. Read passes each group of an incoming item
 * dataset to a per-group reader, which picks elements by element number. Write adds a new item to
 * the parent SQ, and DoWrite fills it with the fields that pass their Mandatory checks. Copy,
 * Validate and the nested reads and writes recurse one level down into ReferencedSeriesSequence.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using System.Reflection;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence
{
    public class Item : ItemBase
    {
        private LorbeRio.Common.Lib.DataElement.UI m_StudyInstanceUID;
        private LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.Collection m_ReferencedSeriesSequence;
        public LorbeRio.Common.Lib.DataElement.UI StudyInstanceUID 
        { 
            get
            {
                return m_StudyInstanceUID;
            }
        }
        /// <summary>
        /// Replaces any existing values with exactly one. The UI object itself is kept, so a
        /// reference obtained from StudyInstanceUID sees the new value.
        /// </summary>
        public void Set_StudyInstanceUID(string value)
        {
            m_StudyInstanceUID.Empty();
            m_StudyInstanceUID.Count = 1;
            m_StudyInstanceUID[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when the element holds no value; the overload without an argument
        /// throws ApplicationException instead.
        /// </summary>
        public string GetFirst_StudyInstanceUID(string defaultValue)
        {
            if (m_StudyInstanceUID.Count == 0)
            {
                return defaultValue;
            }
            return m_StudyInstanceUID[0];
        }
		public string GetFirst_StudyInstanceUID()
		{
			if ( m_StudyInstanceUID.Count == 0 )
			{
				throw ( new System.ApplicationException("StudyInstanceUID is empty") );
			}
 			return (m_StudyInstanceUID[0]);
		}
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.Collection ReferencedSeriesSequence 
        { 
            get
            {
                return m_ReferencedSeriesSequence;
            }
        }
        /// <summary>
        /// Creates the first nested item only when the list is empty and then returns item 0.
        /// Repeated calls return that same item rather than adding more.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.Item GetAppend_ReferencedSeriesSequence()
        {
            if (m_ReferencedSeriesSequence.Count == 0)
            {
                m_ReferencedSeriesSequence.Append();
            }
            return m_ReferencedSeriesSequence[0];
        }
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence()
        {
			if ( m_ReferencedSeriesSequence.Count == 0 )
			{
				throw ( new System.ApplicationException("ReferencedSeriesSequence is empty") );
			}
 			return (m_ReferencedSeriesSequence[0]);
        }
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence(LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.Item defaultValue)
        {
            if (m_ReferencedSeriesSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedSeriesSequence[0];
        }
        public Item() 
        {
            Create();
        }
        private void Create()
        {
            m_StudyInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(new LorbeRio.Common.Lib.DataElement.DicomTag(0x0020000d));
            // Marked Req. DoWrite still skips the element while it has no value, because only
            // ReqEmpty forces an empty element out.
            m_StudyInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            m_ReferencedSeriesSequence = new LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.Collection();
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
        /// Replaces the target's field objects with copies taken from this item, discarding
        /// whatever the target held, and returns the target.
        /// </summary>
        public Item CopyTo(Item to)
        {
			to.m_StudyInstanceUID = (LorbeRio.Common.Lib.DataElement.UI)m_StudyInstanceUID.Copy();
			to.m_ReferencedSeriesSequence = m_ReferencedSeriesSequence.Copy();
            return to;
        }
		/// <summary>
		/// Returns object; Collection.CopyTo stores the result directly in its untyped list.
		/// </summary>
		public object Copy() 
		{
			return CopyTo(new Item());
		}
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// Each field passes two checks. DontSend suppresses it entirely; otherwise it is
			// written when it has a value or is ReqEmpty. Example: a Req field with no value is
			// omitted, while an Optional field with one value is written.
			if (m_StudyInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if (m_StudyInstanceUID.Mandatory == Mandatories.ReqEmpty || m_StudyInstanceUID.Count > 0)
				{
        			outputMsg.Add(m_StudyInstanceUID, Sequence.DupFlag.Replace);
				}
			}
			// The nested collection's Mandatory defaults to Unspecified, so an empty
			// ReferencedSeriesSequence is left out unless it is set to ReqEmpty.
			if (m_ReferencedSeriesSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSeriesSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedSeriesSequence.Count > 0)
				{
        			m_ReferencedSeriesSequence.Write(outputMsg);
				}
			}
		}
        /// <summary>
        /// Only element 0x000D of group 0x0020 is taken; all other elements in the group are
        /// ignored.
        /// </summary>
        private void ReadGroup0020(Group group)
        {
            foreach (DataElementBase de in group)
            {
                switch (de.Tag.Element) 
                {
                    case 0x000d:
                        System.Type[] type01 = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
                        // Passed by ref so the ItemBase helper can replace the field with the
                        // incoming element, given the list of allowed types.
                        SetDataElement(ref m_StudyInstanceUID, de, type01);
                        break;
                }
            }
        }
        /// <summary>
        /// Element 0x1115 is read only when it actually is an SQ and is otherwise ignored. Its
        /// items are appended after any already in the collection.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                switch (de.Tag.Element) 
                {
                    case 0x1115:
                        if (de is LorbeRio.Common.Lib.DataElement.SQ)
                        {
                            m_ReferencedSeriesSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)de);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Groups other than 0x0020 and 0x0008 are skipped. Fields absent from the input keep their
        /// current values. Group order does not matter because each group sets different fields.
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
                }
            }
        }
        /// <summary>
        /// Checks the UID count, then validates each nested series item, which in turn checks its
        /// own elements and SOP references.
        /// </summary>
        public void Validate()
        {
			m_StudyInstanceUID.ValidateCount();
            m_ReferencedSeriesSequence.Validate();
        }
    }
}

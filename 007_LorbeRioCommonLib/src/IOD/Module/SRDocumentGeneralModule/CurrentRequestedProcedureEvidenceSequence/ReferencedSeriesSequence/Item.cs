using System;
using LorbeRio.Common.Lib.DataElement;
using LogMsg = LorbeRio.Logger.LogMsg;
using LogLevel = LorbeRio.Logger.LogLevel;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence
{
	/// <summary>
	/// Item within sequence (0008,1115).
	/// </summary>
	public class Item : ItemBase
	{
		// (0020,000e) VR=UI VM=1 Series Instance UID
		private UI m_SeriesInstanceUID;
		// (0008,0054) VR=AE VM=1 Retrieve AE Title
		private AE m_RetrieveAETitle;
		// (0088,0130) VR=SH VM=1 Storage Media File-set ID
		private SH m_StorageMediaFileSetID;
		// (0088,0140) VR=UI VM=1 Storage Media File-set UID
		private UI m_StorageMediaFileSetUID;
		// (0008,1199) VR=SQ VM=1 Referenced SOP Sequence
		private LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Collection m_ReferencedSOPSequence;

		/// <summary>
		///SeriesInstanceUID (0020,000e) VR=UI VM=1 
		/// </summary>
		public UI SeriesInstanceUID
		{
			get	{ return m_SeriesInstanceUID; }
		}

		/// <summary>
		/// Set only first value of SeriesInstanceUID [VM1]
		/// </summary>
		/// <param name="value">The value to set</param>
		public void Set_SeriesInstanceUID(string value)
		{
			// Clearing first drops any extra values, so after this call the element holds exactly
			// this one value.
			m_SeriesInstanceUID.Empty();
			m_SeriesInstanceUID.Count = 1;
			m_SeriesInstanceUID[0] = value;
		}
		/// <summary>
		/// Get only first value of SeriesInstanceUID [VM1]
		/// </summary>
		/// <param name="defaultValue">Value to use if none exists</param>
		/// <returns>The value requested</returns>
		public string GetFirst_SeriesInstanceUID(string defaultValue)
		{
			// An empty element yields the caller's default rather than throwing; the overload
			// below throws instead.
			if (m_SeriesInstanceUID.Count == 0) return defaultValue;
			return m_SeriesInstanceUID[0];
		}
		/// <summary>
		/// Get only first value of SeriesInstanceUID, or throw an exception if there aren't any. [VM1]
		/// </summary>
		/// <returns>The only value</returns>
		public string GetFirst_SeriesInstanceUID()
		{
			if (m_SeriesInstanceUID.Count == 0)
				throw new System.ApplicationException("SeriesInstanceUID is empty");
			return m_SeriesInstanceUID[0];
		}
		/// <summary>
		///RetrieveAETitle (0008,0054) VR=AE VM=1 
		/// </summary>
		public AE RetrieveAETitle
		{
			get	{ return m_RetrieveAETitle; }
		}

		/// <summary>
		/// Set only first value of RetrieveAETitle [VM1]
		/// </summary>
		/// <param name="value">The value to set</param>
		public void Set_RetrieveAETitle(string value)
		{
			// Same single-value rule as the other setters: earlier values are dropped.
			m_RetrieveAETitle.Empty();
			m_RetrieveAETitle.Count = 1;
			m_RetrieveAETitle[0] = value;
		}
		/// <summary>
		/// Get only first value of RetrieveAETitle [VM1]
		/// </summary>
		/// <param name="defaultValue">Value to use if none exists</param>
		/// <returns>The value requested</returns>
		public string GetFirst_RetrieveAETitle(string defaultValue)
		{
			if (m_RetrieveAETitle.Count == 0) return defaultValue;
			return m_RetrieveAETitle[0];
		}
		/// <summary>
		/// Get only first value of RetrieveAETitle, or throw an exception if there aren't any. [VM1]
		/// </summary>
		/// <returns>The only value</returns>
		public string GetFirst_RetrieveAETitle()
		{
			if (m_RetrieveAETitle.Count == 0)
				throw new System.ApplicationException("RetrieveAETitle is empty");
			return m_RetrieveAETitle[0];
		}
		/// <summary>
		///StorageMediaFileSetID (0088,0130) VR=SH VM=1 
		/// </summary>
		public SH StorageMediaFileSetID
		{
			get	{ return m_StorageMediaFileSetID; }
		}

		/// <summary>
		/// Set only first value of StorageMediaFileSetID [VM1]
		/// </summary>
		/// <param name="value">The value to set</param>
		public void Set_StorageMediaFileSetID(string value)
		{
			// Same single-value rule as the other setters: earlier values are dropped.
			m_StorageMediaFileSetID.Empty();
			m_StorageMediaFileSetID.Count = 1;
			m_StorageMediaFileSetID[0] = value;
		}
		/// <summary>
		/// Get only first value of StorageMediaFileSetID [VM1]
		/// </summary>
		/// <param name="defaultValue">Value to use if none exists</param>
		/// <returns>The value requested</returns>
		public string GetFirst_StorageMediaFileSetID(string defaultValue)
		{
			if (m_StorageMediaFileSetID.Count == 0) return defaultValue;
			return m_StorageMediaFileSetID[0];
		}
		/// <summary>
		/// Get only first value of StorageMediaFileSetID, or throw an exception if there aren't any. [VM1]
		/// </summary>
		/// <returns>The only value</returns>
		public string GetFirst_StorageMediaFileSetID()
		{
			if (m_StorageMediaFileSetID.Count == 0)
				throw new System.ApplicationException("StorageMediaFileSetID is empty");
			return m_StorageMediaFileSetID[0];
		}
		/// <summary>
		///StorageMediaFileSetUID (0088,0140) VR=UI VM=1 
		/// </summary>
		public UI StorageMediaFileSetUID
		{
			get	{ return m_StorageMediaFileSetUID; }
		}

		/// <summary>
		/// Set only first value of StorageMediaFileSetUID [VM1]
		/// </summary>
		/// <param name="value">The value to set</param>
		public void Set_StorageMediaFileSetUID(string value)
		{
			// Same single-value rule as the other setters: earlier values are dropped.
			m_StorageMediaFileSetUID.Empty();
			m_StorageMediaFileSetUID.Count = 1;
			m_StorageMediaFileSetUID[0] = value;
		}
		/// <summary>
		/// Get only first value of StorageMediaFileSetUID [VM1]
		/// </summary>
		/// <param name="defaultValue">Value to use if none exists</param>
		/// <returns>The value requested</returns>
		public string GetFirst_StorageMediaFileSetUID(string defaultValue)
		{
			if (m_StorageMediaFileSetUID.Count == 0) return defaultValue;
			return m_StorageMediaFileSetUID[0];
		}
		/// <summary>
		/// Get only first value of StorageMediaFileSetUID, or throw an exception if there aren't any. [VM1]
		/// </summary>
		/// <returns>The only value</returns>
		public string GetFirst_StorageMediaFileSetUID()
		{
			if (m_StorageMediaFileSetUID.Count == 0)
				throw new System.ApplicationException("StorageMediaFileSetUID is empty");
			return m_StorageMediaFileSetUID[0];
		}
		/// <summary>
		///ReferencedSOPSequence (0008,1199) VR=SQ VM=1 
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Collection ReferencedSOPSequence
		{
			get	{ return m_ReferencedSOPSequence; }
		}
		/// <summary>
		/// Add and return the only item of ReferencedSOPSequence [VM1]
		/// </summary>
		/// <returns>The (possibly new) first item</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item GetAppend_ReferencedSOPSequence()
		{
			// Appends an empty item only when none exists, so repeated calls return the same first
			// SOP item.
			if (m_ReferencedSOPSequence.Count == 0)
				m_ReferencedSOPSequence.Append();
			return m_ReferencedSOPSequence[0];
		}
		/// <summary>
		/// Get only item of ReferencedSOPSequence, or throw an exception if there aren't any. [VM1]
		/// </summary>
		/// <returns>The only value</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence()
		{
			if (m_ReferencedSOPSequence.Count == 0)
				throw new System.ApplicationException("ReferencedSOPSequence is empty");
			return m_ReferencedSOPSequence[0];
		}
		/// <summary>
		/// Get the only value of ReferencedSOPSequence. [VM1]
		/// </summary>
		/// <param name="defaultValue">Value to use if none exists</param>
		/// <returns>The value requested</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence(LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item defaultValue)
		{
			if (m_ReferencedSOPSequence.Count == 0)
				return defaultValue;
			return m_ReferencedSOPSequence[0];
		}

		public Item()
		{
			Create();
		}

		/// <summary>
		/// Only the series UID starts as required; retrieval and storage-media fields start
		/// optional, and the SOP collection keeps its own default.
		/// </summary>
		private void Create()
		{
			m_SeriesInstanceUID = new UI((LorbeRio.Common.Lib.DataElement.DicomTag)0x0020000eu);
			m_SeriesInstanceUID.Mandatory = Mandatories.Req;
			m_RetrieveAETitle = new AE((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080054u);
			m_RetrieveAETitle.Mandatory = Mandatories.Optional;
			m_StorageMediaFileSetID = new SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00880130u);
			m_StorageMediaFileSetID.Mandatory = Mandatories.Optional;
			m_StorageMediaFileSetUID = new UI((LorbeRio.Common.Lib.DataElement.DicomTag)0x00880140u);
			m_StorageMediaFileSetUID.Mandatory = Mandatories.Optional;
			m_ReferencedSOPSequence = new LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Collection();
		}

		/// <summary>
		/// Each call adds a new item to the output sequence, so writing twice produces two items.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence outSeq = outputSq.AddItem();
			DoWrite(outSeq);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Copies every element and the nested SOP collection so the target shares no data with
		/// this item.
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

		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Write items of this item to the stream.
		/// </summary>
		/// <param name="outputMsg">On output, the message.</param>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{  
			// 0020.000e 
			if (m_SeriesInstanceUID.Mandatory != Mandatories.DontSend &&
				(m_SeriesInstanceUID.Mandatory == Mandatories.ReqEmpty || m_SeriesInstanceUID.Count > 0))
				outputMsg.Add(m_SeriesInstanceUID, Sequence.DupFlag.Replace);
			// 0008.0054 
			if (m_RetrieveAETitle.Mandatory != Mandatories.DontSend &&
				(m_RetrieveAETitle.Mandatory == Mandatories.ReqEmpty || m_RetrieveAETitle.Count > 0))
				outputMsg.Add(m_RetrieveAETitle, Sequence.DupFlag.Replace);
			// 0088.0130 
			if (m_StorageMediaFileSetID.Mandatory != Mandatories.DontSend &&
				(m_StorageMediaFileSetID.Mandatory == Mandatories.ReqEmpty || m_StorageMediaFileSetID.Count > 0))
				outputMsg.Add(m_StorageMediaFileSetID, Sequence.DupFlag.Replace);
			// 0088.0140 
			if (m_StorageMediaFileSetUID.Mandatory != Mandatories.DontSend &&
				(m_StorageMediaFileSetUID.Mandatory == Mandatories.ReqEmpty || m_StorageMediaFileSetUID.Count > 0))
				outputMsg.Add(m_StorageMediaFileSetUID, Sequence.DupFlag.Replace);
			// 0008.1199 
			if (m_ReferencedSOPSequence.Mandatory != Mandatories.DontSend &&
				(m_ReferencedSOPSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPSequence.Count > 0))
				m_ReferencedSOPSequence.Write(outputMsg);
            }
		/// <summary>
		/// Only element 000e is read from group 0020; other elements are skipped.
		/// </summary>
		private void ReadGroup0020(Group group)
		{
		    System.Type[] dataTypes;
			foreach (DataElementBase dataElement in group)
			{
		        switch (dataElement.Tag.Element)
				{
					case (ushort)0x000e: // SeriesInstanceUID
                        dataTypes = new System.Type[]{typeof(UI)};
                        SetDataElement(ref m_SeriesInstanceUID, dataElement, dataTypes);
						break;
				}
			}
		}

		private void ReadGroup0008(Group group)
		{
		    System.Type[] dataTypes;
			foreach (DataElementBase dataElement in group)
			{
		        switch (dataElement.Tag.Element)
				{
					case (ushort)0x0054:
                        dataTypes = new System.Type[]{typeof(AE)};
                        SetDataElement(ref m_RetrieveAETitle, dataElement, dataTypes);
						break;
					case (ushort)0x1199:
						// A non-SQ element with this tag is ignored; a matching one is appended to
						// the existing SOP items.
						if (dataElement is SQ)
							m_ReferencedSOPSequence.Read((SQ)dataElement);
						break;
				}
			}
		}

		/// <summary>
		/// Group 0088 carries both storage-media fields, and each has its own accepted type.
		/// </summary>
		private void ReadGroup0088(Group group)
		{
		    System.Type[] dataTypes;
			foreach (DataElementBase dataElement in group)
			{
		        switch (dataElement.Tag.Element)
				{
					case (ushort)0x0130:
                        dataTypes = new System.Type[]{typeof(SH)};
                        SetDataElement(ref m_StorageMediaFileSetID, dataElement, dataTypes);
						break;
					case (ushort)0x0140:
                        dataTypes = new System.Type[]{typeof(UI)};
                        SetDataElement(ref m_StorageMediaFileSetUID, dataElement, dataTypes);
						break;
				}
			}
		}

		/// <summary>
		/// Read items of this sequence item to the message. This is used to parse a message already on hand, that was all read when the buffer was created.
		/// </summary>
		/// <param name="inputMsg">On input, the message.</param>
		public void Read(Sequence inputMsg)
		{
			// Groups other than 0020, 0008 and 0088 are skipped without error.
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case (ushort)0x0020: // SeriesInstanceUID
						ReadGroup0020(group);
						break;
					case (ushort)0x0008: // RetrieveAETitle
						ReadGroup0008(group);
						break;
					case (ushort)0x0088: // StorageMediaFileSetID
						ReadGroup0088(group);
						break;
				}
			}
		}

		/// <summary>
		/// Validate the item
		/// </summary>
		public void Validate()
		{
			// Counts of all four single-value fields are checked before descending into the SOP
			// items.
			m_SeriesInstanceUID.ValidateCount();
			m_RetrieveAETitle.ValidateCount();
			m_StorageMediaFileSetID.ValidateCount();
			m_StorageMediaFileSetUID.ValidateCount();
			m_ReferencedSOPSequence.Validate();
		}
	} // endclass: Item
} // endnamespace: ReferencedSeriesSequence

using System;
using LorbeRio.Common.Lib.DataElement;
using LogMsg = LorbeRio.Logger.LogMsg;
using LogLevel = LorbeRio.Logger.LogLevel;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence
{
	/// <summary>
	/// Item within sequence (0040,a375).
	/// </summary>
	public class Item : ItemBase
	{
		// (0020,000d) VR=UI VM=1 Study Instance UID
		private UI m_StudyInstanceUID;

		// (0008,1115) VR=SQ VM=1 Referenced Series Sequence
		private LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.Collection m_ReferencedSeriesSequence;

		/// <summary>
		///StudyInstanceUID (0020,000d) VR=UI VM=1 
		/// </summary>
		public UI StudyInstanceUID
		{
			get	{ return m_StudyInstanceUID; }
		}

		/// <summary>
		/// Set only first value of StudyInstanceUID [VM1]
		/// </summary>
		/// <param name="value">The value to set</param>
		public void Set_StudyInstanceUID(string value)
		{
			// Clearing first drops any extra values, so after this call the element holds exactly
			// this one value.
			m_StudyInstanceUID.Empty();
			m_StudyInstanceUID.Count = 1;
			m_StudyInstanceUID[0] = value;
		}
		/// <summary>
		/// Get only first value of StudyInstanceUID [VM1]
		/// </summary>
		/// <param name="defaultValue">Value to use if none exists</param>
		/// <returns>The value requested</returns>
		public string GetFirst_StudyInstanceUID(string defaultValue)
		{
			// An empty element yields the caller's default rather than throwing; the overload
			// below throws instead.
			if (m_StudyInstanceUID.Count == 0) return defaultValue;
			return m_StudyInstanceUID[0];
		}
		/// <summary>
		/// Get only first value of StudyInstanceUID, or throw an exception if there aren't any. [VM1]
		/// </summary>
		/// <returns>The only value</returns>
		public string GetFirst_StudyInstanceUID()
		{
			if (m_StudyInstanceUID.Count == 0)
				throw new System.ApplicationException("StudyInstanceUID is empty");
			return m_StudyInstanceUID[0];
		}
		/// <summary>
		///ReferencedSeriesSequence (0008,1115) VR=SQ VM=1 
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.Collection ReferencedSeriesSequence
		{
			get	{ return m_ReferencedSeriesSequence; }
		}
		/// <summary>
		/// Add and return the only item of ReferencedSeriesSequence [VM1]
		/// </summary>
		/// <returns>The (possibly new) first item</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.Item GetAppend_ReferencedSeriesSequence()
		{
			// Appends an empty item only when none exists, so repeated calls keep returning the
			// same first item and never grow the sequence.
			if (m_ReferencedSeriesSequence.Count == 0)
				m_ReferencedSeriesSequence.Append();
			return m_ReferencedSeriesSequence[0];
		}
		/// <summary>
		/// Get only item of ReferencedSeriesSequence, or throw an exception if there aren't any. [VM1]
		/// </summary>
		/// <returns>The only value</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence()
		{
			if (m_ReferencedSeriesSequence.Count == 0)
				throw new System.ApplicationException("ReferencedSeriesSequence is empty");
			return m_ReferencedSeriesSequence[0];
		}
		/// <summary>
		/// Get the only value of ReferencedSeriesSequence. [VM1]
		/// </summary>
		/// <param name="defaultValue">Value to use if none exists</param>
		/// <returns>The value requested</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence(LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.Item defaultValue)
		{
			if (m_ReferencedSeriesSequence.Count == 0)
				return defaultValue;
			return m_ReferencedSeriesSequence[0];
		}

		public Item()
		{
			Create();
		}

		/// <summary>
		/// Study Instance UID starts as required; the series collection starts with the
		/// collection's default Unspecified setting.
		/// </summary>
		private void Create()
		{
			m_StudyInstanceUID = new UI((LorbeRio.Common.Lib.DataElement.DicomTag)0x0020000du);
			m_StudyInstanceUID.Mandatory = Mandatories.Req;
			m_ReferencedSeriesSequence = new LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.Collection();
		}

		/// <summary>
		/// Each call adds a new item to the output sequence, so writing the same item twice
		/// produces two items.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence outSeq = outputSq.AddItem();
			DoWrite(outSeq);
		}

		public string Dump(string margin)
		{
			// Always returns this fixed text, so collection dumps show it for every item.
			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{
			// Replaces the target's elements with copies, so later edits to either item do not
			// reach the other.
			to.m_StudyInstanceUID = (UI)m_StudyInstanceUID.Copy();
			to.m_ReferencedSeriesSequence = m_ReferencedSeriesSequence.Copy();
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
			// 0020.000d 
			if (m_StudyInstanceUID.Mandatory != Mandatories.DontSend &&
				(m_StudyInstanceUID.Mandatory == Mandatories.ReqEmpty || m_StudyInstanceUID.Count > 0))
				outputMsg.Add(m_StudyInstanceUID, Sequence.DupFlag.Replace);
			// 0008.1115 
			if (m_ReferencedSeriesSequence.Mandatory != Mandatories.DontSend &&
				(m_ReferencedSeriesSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedSeriesSequence.Count > 0))
				m_ReferencedSeriesSequence.Write(outputMsg);
            }
		/// <summary>
		/// Only element 000d is taken from group 0020; other elements in the group are skipped
		/// without error.
		/// </summary>
		private void ReadGroup0020(Group group)
		{
		    System.Type[] dataTypes;
			foreach (DataElementBase dataElement in group)
			{
		        switch (dataElement.Tag.Element)
				{
					case (ushort)0x000d: // StudyInstanceUID
                        dataTypes = new System.Type[]{typeof(UI)};
                        // The accepted type list limits what may be stored into the field to UI.
                        SetDataElement(ref m_StudyInstanceUID, dataElement, dataTypes);
						break;
				}
			}
		}

		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
		        switch (dataElement.Tag.Element)
				{
					case (ushort)0x1115:
						// A non-SQ element with this tag is ignored, leaving the series collection
						// as it was.
						if (dataElement is SQ)
							m_ReferencedSeriesSequence.Read((SQ)dataElement);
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
			// Groups other than 0020 and 0008 are skipped without error.
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case (ushort)0x0020: // StudyInstanceUID
						ReadGroup0020(group);
						break;
					case (ushort)0x0008: // ReferencedSeriesSequence
						ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>
		/// Validate the item
		/// </summary>
		public void Validate()
		{
			// Validation checks the study UID count, then descends into every series item.
			m_StudyInstanceUID.ValidateCount();
			m_ReferencedSeriesSequence.Validate();
		}
	} // endclass: Item
} // endnamespace: CurrentRequestedProcedureEvidenceSequence

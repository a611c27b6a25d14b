/*
 * Represents a document series module that holds Modality, SeriesInstanceUID, SeriesNumber and a
 * collection of referenced procedure-step items. Create builds the elements and marks the three
 * single elements as required. Read walks the incoming groups and routes elements from groups
 * 0x0008 and 0x0020 into fields by element number. DoWrite puts each element back into an output
 * sequence according to its Mandatory setting. CopyTo and Copy duplicate the module through each
 * element's own Copy, and Dump renders an indented text view.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using System;
using System.Collections.Generic;
using System.Text;
using ReferencedPerformedProcedureStepSequence = LorbeRio.Common.Lib.IOD.Module.SRDocumentSeriesModule.ReferencedPerformedProcedureStepSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
	public class CSRDocumentSeriesModule : IODModuleBase
	{
		CS						m_Modality							;
		UI						m_SeriesInstanceUID					;
		IS						m_SeriesNumber						;
		public CS Modality { get { return m_Modality; } }
		/// <summary>
		/// Empty followed by Count = 1 replaces any existing values with exactly one, so a
		/// multi-valued element ends up single-valued.
		/// </summary>
		public void Set_Modality(string value) {
			m_Modality.Empty();
			m_Modality.Count = 1;
			m_Modality[0] = value; 
		}
		/// <summary>
		/// The getters come in pairs. The overload with a default returns that default on an empty
		/// element, and the overload without one throws ApplicationException.
		/// </summary>
		public string GetFirst_Modality(string defaultValue) { if (m_Modality.Count == 0) return defaultValue; return m_Modality[0]; }	
		public string GetFirst_Modality() { if (m_Modality.Count == 0) throw new System.ApplicationException("Modality is empty"); return m_Modality[0]; }
		public UI SeriesInstanceUID { get { return m_SeriesInstanceUID; } }
		public void Set_SeriesInstanceUID(string value) {
			m_SeriesInstanceUID.Empty();
			m_SeriesInstanceUID.Count = 1;
			m_SeriesInstanceUID[0] = value; 
		}
		public string GetFirst_SeriesInstanceUID(string defaultValue) { if (m_SeriesInstanceUID.Count == 0) return defaultValue; return m_SeriesInstanceUID[0]; }	
		public string GetFirst_SeriesInstanceUID() { if (m_SeriesInstanceUID.Count == 0) throw new System.ApplicationException("SeriesInstanceUID is empty"); return m_SeriesInstanceUID[0]; }
		public IS SeriesNumber { get { return m_SeriesNumber; } }
		public void Set_SeriesNumber(string value) {
			m_SeriesNumber.Empty();
			m_SeriesNumber.Count = 1;
			m_SeriesNumber[0] = value; 
		}
		public string GetFirst_SeriesNumber(string defaultValue) { if (m_SeriesNumber.Count == 0) return defaultValue; return m_SeriesNumber[0]; }	
		public string GetFirst_SeriesNumber() { if (m_SeriesNumber.Count == 0) throw new System.ApplicationException("SeriesNumber is empty"); return m_SeriesNumber[0]; }
		ReferencedPerformedProcedureStepSequence.Collection m_ReferencedPerformedProcedureStepSequence		;
		public ReferencedPerformedProcedureStepSequence.Collection ReferencedPerformedProcedureStepSequence { get { return m_ReferencedPerformedProcedureStepSequence; } }
		/// <summary>
		/// Returns the first item and appends a new one only when the collection is empty, so
		/// repeated calls hand back the same item.
		/// </summary>
		public ReferencedPerformedProcedureStepSequence.Item GetAppend_ReferencedPerformedProcedureStepSequence() { if (m_ReferencedPerformedProcedureStepSequence.Count == 0) m_ReferencedPerformedProcedureStepSequence.Append(); return m_ReferencedPerformedProcedureStepSequence[0]; }
		public ReferencedPerformedProcedureStepSequence.Item GetFirst_ReferencedPerformedProcedureStepSequence() { if (m_ReferencedPerformedProcedureStepSequence.Count == 0) throw new System.ApplicationException("ReferencedPerformedProcedureStepSequence is empty"); return m_ReferencedPerformedProcedureStepSequence[0]; }
		public ReferencedPerformedProcedureStepSequence.Item GetFirst_ReferencedPerformedProcedureStepSequence(ReferencedPerformedProcedureStepSequence.Item defaultValue) { if (m_ReferencedPerformedProcedureStepSequence.Count == 0) return defaultValue; return m_ReferencedPerformedProcedureStepSequence[0]; }
		public CSRDocumentSeriesModule()
		{
			Create();
		}
		void Create() {
			m_Modality = new CS(DicomTag.Modality);
			m_Modality.Mandatory = Mandatories.Req;
			m_SeriesInstanceUID = new UI(DicomTag.SeriesInstanceUID);
			m_SeriesInstanceUID.Mandatory = Mandatories.Req;
			m_SeriesNumber = new IS(DicomTag.SeriesNumber);
			m_SeriesNumber.Mandatory = Mandatories.Req;
			// The sequence collection keeps its default Mandatory of Unspecified, so DoWrite emits
			// it only when it holds items.
			m_ReferencedPerformedProcedureStepSequence = new ReferencedPerformedProcedureStepSequence.Collection();
		}
		/// <summary>
		/// Checks the value count of each element and then validates every sequence item in turn.
		/// </summary>
		public void Validate() {
			m_Modality.ValidateCount();
			m_SeriesInstanceUID.ValidateCount();
			m_SeriesNumber.ValidateCount();
			m_ReferencedPerformedProcedureStepSequence.Validate();
		}
		/// <summary>
		/// Dispatches on the element number within group 0x0008. Elements not listed are ignored,
		/// and SetDataElement receives the element types accepted for each field.
		/// </summary>
		void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group) { 
            System.Type[] GeneralCheck; 
			foreach (DataElementBase e in group) {
				System.UInt16 element = e.Tag.Element;
				switch(element) {
				case 0x0060:			// Modality
					GeneralCheck = new System.Type[] { typeof(CS) }; 
					SetDataElement(ref m_Modality, e, GeneralCheck); 
					break; 
				case 0x1111:			// ReferencedPerformedProcedureStepSequence
					// An element at this tag that is not an SQ is skipped silently. Read appends
					// items to any already held, so reading into a populated module accumulates
					// items.
					if (e is SQ) { m_ReferencedPerformedProcedureStepSequence.Read((SQ)e); }
					break; 
				}
			}
		}
		void ReadGroup0020(LorbeRio.Common.Lib.DataElement.Group group) { 
            System.Type[] GeneralCheck; 
			foreach (DataElementBase e in group) {
				System.UInt16 element = e.Tag.Element;
				switch(element) {
				case 0x000E:			// SeriesInstanceUID
					GeneralCheck = new System.Type[] { typeof(UI) }; 
					SetDataElement(ref m_SeriesInstanceUID, e, GeneralCheck); 
					break; 
				case 0x0011:			// SeriesNumber
					GeneralCheck = new System.Type[] { typeof(IS) }; 
					SetDataElement(ref m_SeriesNumber, e, GeneralCheck); 
					break; 
				}
			}
		}
		public override void Read(Sequence inputMsg)
		{
			base.Read(inputMsg);
			// Only groups 0x0008 and 0x0020 are examined; all other groups in the message are
			// ignored here.
			foreach (Group g in inputMsg) {
			switch(g.GroupNumber) {
			case 0x0008: ReadGroup0008(g);break;
			case 0x0020: ReadGroup0020(g);break;
			}
			}
		}
		public override void DoWrite(Sequence outputMsg)
        {
			base.DoWrite(outputMsg);
			// Each element follows the same rule. DontSend suppresses it, ReqEmpty sends it even
			// with no values, and any other setting sends it only when it has at least one value,
			// passing Replace as the duplicate flag.
			if (m_Modality.Mandatory != Mandatories.DontSend) { if ((m_Modality.Mandatory == Mandatories.ReqEmpty) || (m_Modality.Count > 0)) { outputMsg.Add(m_Modality, Sequence.DupFlag.Replace);	} }
			if (m_SeriesInstanceUID.Mandatory != Mandatories.DontSend) { if ((m_SeriesInstanceUID.Mandatory == Mandatories.ReqEmpty) || (m_SeriesInstanceUID.Count > 0)) { outputMsg.Add(m_SeriesInstanceUID, Sequence.DupFlag.Replace);	} }
			if (m_SeriesNumber.Mandatory != Mandatories.DontSend) { if ((m_SeriesNumber.Mandatory == Mandatories.ReqEmpty) || (m_SeriesNumber.Count > 0)) { outputMsg.Add(m_SeriesNumber, Sequence.DupFlag.Replace);	} }
			if (m_ReferencedPerformedProcedureStepSequence.Mandatory != Mandatories.DontSend) { if ((m_ReferencedPerformedProcedureStepSequence.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedPerformedProcedureStepSequence.Count > 0)) { m_ReferencedPerformedProcedureStepSequence.Write(outputMsg);	} }
		}
		/// <summary>
		/// Replaces the target's fields with the objects returned by each Copy, so the target no
		/// longer shares element objects with the source.
		/// </summary>
		public CSRDocumentSeriesModule CopyTo(CSRDocumentSeriesModule to)
		{
			base.CopyTo(to);
			to.m_Modality = (CS)m_Modality.Copy();
			to.m_SeriesInstanceUID = (UI)m_SeriesInstanceUID.Copy();
			to.m_SeriesNumber = (IS)m_SeriesNumber.Copy();
			to.m_ReferencedPerformedProcedureStepSequence = m_ReferencedPerformedProcedureStepSequence.Copy();
			return to;
		}
        public override System.Object Copy()
        {
            return CopyTo(new CSRDocumentSeriesModule());
        }
		/// <summary>
		/// Each element name is written on its own line, followed by that element's dump indented
		/// two more spaces. Any exception is logged and the fixed error marker is returned instead.
		/// </summary>
		public string Dump(string margin)
		{
			try {
				StringBuilder dumpStr = new StringBuilder();
				dumpStr.Append(margin + "  Modality" + "\r\n");
				dumpStr.Append(m_Modality.Dump(margin + "  "));
				dumpStr.Append(margin + "  SeriesInstanceUID" + "\r\n");
				dumpStr.Append(m_SeriesInstanceUID.Dump(margin + "  "));
				dumpStr.Append(margin + "  SeriesNumber" + "\r\n");
				dumpStr.Append(m_SeriesNumber.Dump(margin + "  "));
				dumpStr.Append(margin + "  ReferencedPerformedProcedureStepSequence" + "\r\n");
				dumpStr.Append(m_ReferencedPerformedProcedureStepSequence.Dump(margin + "  "));
				return dumpStr.ToString();
			}
			catch (System.Exception e) {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) { LogMsg.Error(LogInfo.Subsystem, e); }
				return "*** Dump Error ***";
			}
		}
	}
}

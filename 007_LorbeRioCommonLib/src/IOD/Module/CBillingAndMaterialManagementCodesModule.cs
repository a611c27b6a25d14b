/*
 * Holds two sequence collections, one for billing procedure steps and one for film consumption,
 * and moves them in and out of a message. Read walks the message's groups, and in group 0x0040 it
 * loads element 0x0320 into the billing collection and element 0x0321 into the film collection,
 * but only when the element is an SQ. DoWrite sends each collection according to its Mandatory
 * setting. CopyTo and Copy replace both collections in the target, and Dump renders both as
 * indented text.
 */
using System;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
	public class CBillingAndMaterialManagementCodesModule : IODModuleBase
	{
		/// <summary>
		/// Set by Create at construction and replaced by CopyTo; the property below hands out this
		/// same collection object.
		/// </summary>
		BillingAndMaterialManagementCodesModule.BillingProcedureStepSequence.Collection m_BillingProcedureStepSequence;
		public BillingAndMaterialManagementCodesModule.BillingProcedureStepSequence.Collection BillingProcedureStepSequence { get { return m_BillingProcedureStepSequence; } }
		/// <summary>
		/// Appends an empty item only when the collection is empty, so callers always get item 0 to
		/// fill in: with a count of 0 it appends and returns the new item, with a count of 3 it
		/// returns the existing first item and appends nothing.
		/// </summary>
		public BillingAndMaterialManagementCodesModule.BillingProcedureStepSequence.Item GetAppend_BillingProcedureStepSequence()
		{
			if(m_BillingProcedureStepSequence.Count == 0) m_BillingProcedureStepSequence.Append();
			return m_BillingProcedureStepSequence[0];
		}
		public BillingAndMaterialManagementCodesModule.BillingProcedureStepSequence.Item GetFirst_BillingProcedureStepSequence()
		{
			// Throws ApplicationException when empty; the overload below returns the caller's
			// default instead.
			if(m_BillingProcedureStepSequence.Count == 0) throw new System.ApplicationException("BillingProcedureStepSequence is empty");
			return m_BillingProcedureStepSequence[0];
		}
		public BillingAndMaterialManagementCodesModule.BillingProcedureStepSequence.Item GetFirst_BillingProcedureStepSequence(BillingAndMaterialManagementCodesModule.BillingProcedureStepSequence.Item defaultValue)
		{
			if(m_BillingProcedureStepSequence.Count == 0) return defaultValue;
			return m_BillingProcedureStepSequence[0];
		}
		BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.Collection m_FilmConsumptionSequence;
		public BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.Collection FilmConsumptionSequence { get { return m_FilmConsumptionSequence; } }
		public BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.Item GetAppend_FilmConsumptionSequence()
		{
			if(m_FilmConsumptionSequence.Count == 0) m_FilmConsumptionSequence.Append();
			return m_FilmConsumptionSequence[0];
		}
		public BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.Item GetFirst_FilmConsumptionSequence()
		{
			if(m_FilmConsumptionSequence.Count == 0) throw new System.ApplicationException("FilmConsumptionSequence is empty");
			return m_FilmConsumptionSequence[0];
		}
		public BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.Item GetFirst_FilmConsumptionSequence(BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.Item defaultValue)
		{
			if(m_FilmConsumptionSequence.Count == 0) return defaultValue;
			return m_FilmConsumptionSequence[0];
		}
		public CBillingAndMaterialManagementCodesModule()
		{
			// Create must run here because every other member dereferences both collections.
			Create();
		}
		private void Create()
		{
			m_BillingProcedureStepSequence = new BillingAndMaterialManagementCodesModule.BillingProcedureStepSequence.Collection();
			m_FilmConsumptionSequence = new BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.Collection();
		}
		public void Validate()
		{
			m_BillingProcedureStepSequence.Validate();
			m_FilmConsumptionSequence.Validate();
		}
		private void ReadGroup0040(DataElement.Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				switch(dataElement.Tag.Element)
				{
					case(0x0320):
						// An element with a matching tag that is not an SQ reaches break and is
						// skipped; continue and break both move on to the next element, since
						// nothing follows the switch.
						if(dataElement is SQ)
						{
							m_BillingProcedureStepSequence.Read((SQ)dataElement);
							continue;
						}
						break;
					case(0x0321):
						if(dataElement is SQ)
						{
							m_FilmConsumptionSequence.Read((SQ)dataElement);
							continue;
						}
						break;
				}
			}
		}
		public override void Read(DataElement.Sequence inputMsg)
		{
			// The base class reads first, then only group 0x0040 is examined and other groups are
			// ignored.
			base.Read(inputMsg);
			foreach(Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					case(0x0040):
						ReadGroup0040(group);
						break;
				}
			}
		}
		public override void DoWrite(DataElement.Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			// DontSend suppresses the write, ReqEmpty writes even with zero items, and any other
			// setting writes only when Count > 0; the billing collection is written before the
			// film collection.
			if(m_BillingProcedureStepSequence.Mandatory != Mandatories.DontSend && (m_BillingProcedureStepSequence.Mandatory == Mandatories.ReqEmpty || m_BillingProcedureStepSequence.Count > 0))
				m_BillingProcedureStepSequence.Write(outputMsg);
			if(m_FilmConsumptionSequence.Mandatory != Mandatories.DontSend && (m_FilmConsumptionSequence.Mandatory == Mandatories.ReqEmpty || m_FilmConsumptionSequence.Count > 0))
				m_FilmConsumptionSequence.Write(outputMsg);
		}
		public CBillingAndMaterialManagementCodesModule CopyTo(CBillingAndMaterialManagementCodesModule to)
		{
			// The base state is copied first, then the target's collections are replaced, and the
			// target is returned so Copy can hand back the new instance.
			base.CopyTo(to);
			to.m_BillingProcedureStepSequence = m_BillingProcedureStepSequence.Copy();
			to.m_FilmConsumptionSequence = m_FilmConsumptionSequence.Copy();
			return to;
		}
		public override object Copy()
		{
			return CopyTo(new CBillingAndMaterialManagementCodesModule());
		}
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "  BillingProcedureStepSequence\r\n");
				// Nested output gets the margin plus two more spaces, so each level indents
				// further.
				sb.Append(m_BillingProcedureStepSequence.Dump(margin + "  "));
				sb.Append(margin + "  FilmConsumptionSequence\r\n");
				sb.Append(m_FilmConsumptionSequence.Dump(margin + "  "));
				return sb.ToString();
			}
			catch(System.Exception e)
			{
				// Logs only when Error level is enabled and returns a marker string instead of
				// rethrowing.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}
	}
}

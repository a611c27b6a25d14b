/*
 * Holds one module's referenced-series sequence as a collection and moves it between this object
 * and a message. Read lets the base class read the message first, then scans its groups and hands
 * the SQ element at group 0x0008, element 0x1115 to the collection's Read. DoWrite writes the base
 * part, then writes the collection unless it is marked DontSend, or unless it is empty and not
 * marked ReqEmpty. The constructor must run Create before anything else, because every member
 * dereferences the collection field.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using ReferencedSeriesSequence = LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
    /// <summary>
    /// CPresentationStateRelationshipModule
    /// </summary>
    public class CPresentationStateRelationshipModule : IODModuleBase
    {
        private ReferencedSeriesSequence.Collection m_ReferencedSeriesSequence;
        public ReferencedSeriesSequence.Collection ReferencedSeriesSequence
        {
            get { return m_ReferencedSeriesSequence; }
        }
        public ReferencedSeriesSequence.Item GetAppend_ReferencedSeriesSequence()
        {
            // The first item is created on demand, so repeated calls return that same item instead
            // of adding new ones.
            if (m_ReferencedSeriesSequence.Count == 0) { m_ReferencedSeriesSequence.Append(); }
	        return m_ReferencedSeriesSequence[0];
		}
        public ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence()
        {
			// Empty is an error here; the overload below returns the caller's default instead.
			if (m_ReferencedSeriesSequence.Count == 0) { throw new ApplicationException("ReferencedSeriesSequence is empty"); }
			return m_ReferencedSeriesSequence[0];
		}
        public ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence(ReferencedSeriesSequence.Item defaultValue)
        {
			if (m_ReferencedSeriesSequence.Count == 0) { return defaultValue; }
			return m_ReferencedSeriesSequence[0];
		}

        public CPresentationStateRelationshipModule()
        {
            Create();
        }
        
        private void Create()
        {
			m_ReferencedSeriesSequence = new LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Collection();
		}
        
        
        public void Validate()
        {
			m_ReferencedSeriesSequence.Validate();
        }
        
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
			    	case 0x1115:
						// An element with this tag but another type is skipped, leaving the
						// collection as it was.
						if (dataElement is SQ)
						{
							m_ReferencedSeriesSequence.Read((SQ) dataElement);
						}
					break;
				}
			}
		}
        
        public override void Read(Sequence inputMsg)
        {
            base.Read(inputMsg);
            foreach (Group loopGroup in inputMsg)
		    {
		        switch (loopGroup.GroupNumber)
		        {
			        case 0x0008:
			            ReadGroup0008(loopGroup);
					break;
				}
			}
        }

		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			// Example: an empty collection marked ReqEmpty is still written, while an empty one
			// with any other marker except DontSend is left out.
			if (m_ReferencedSeriesSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSeriesSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedSeriesSequence.Count > 0)
				{
					m_ReferencedSeriesSequence.Write(outputMsg);
				}
			}
		}
        
        public CPresentationStateRelationshipModule CopyTo(CPresentationStateRelationshipModule to)
        {
			base.CopyTo(to);
            // Replaces the collection the target's constructor made with this one's Copy result,
            // discarding whatever the target held.
            to.m_ReferencedSeriesSequence = m_ReferencedSeriesSequence.Copy();
            return to;
        }
        
        public override object Copy()
        {
            return CopyTo(new CPresentationStateRelationshipModule());
        }
        
        public string Dump(string margin)
        {
	        try
	        {
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "  ReferencedSeriesSequence\r\n");
				sb.Append(m_ReferencedSeriesSequence.Dump(margin + "  "));
				return sb.ToString();
	        }
	        catch (Exception exception)
	        {
                // Errors are logged only at Error level and never rethrown, so Dump callers get a
                // placeholder string instead.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
        		    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, exception);
                }
		        return "*** Dump Error ***";
            }
        }
	}
}

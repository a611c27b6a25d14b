/*
 * Holds a module with a single sequence element, DisplayedAreaSelectionSequence, read from element
 * 0x005a of group 0x0070 and written back under the Mandatory rule. Construction creates an empty
 * collection. Read, DoWrite and CopyTo run the base step first and then handle the collection.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Common.Lib.IOD.Module.DisplayedAreaModule.DisplayedAreaSelectionSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
	public class CDisplayedAreaModule : IODModuleBase
	{
		private Collection m_DisplayedAreaSelectionSequence;
		public Collection DisplayedAreaSelectionSequence{get{ return this.m_DisplayedAreaSelectionSequence;}}
		/// <summary>
		/// Returns the first item, appending an empty one first when there is none; later calls
		/// return that same item.
		/// </summary>
		public Item GetAppend_DisplayedAreaSelectionSequence()
		{
			if(this.m_DisplayedAreaSelectionSequence.Count == 0)
			{
				this.m_DisplayedAreaSelectionSequence.Append();
			}
			return this.m_DisplayedAreaSelectionSequence[0];
		}
		public Item GetFirst_DisplayedAreaSelectionSequence()
		{
			if(this.m_DisplayedAreaSelectionSequence.Count == 0)
			{
				throw new System.ApplicationException("DisplayedAreaSelectionSequence is empty");
			}
			return this.m_DisplayedAreaSelectionSequence[0];
		}
		/// <summary>
		/// Returns defaultValue instead of throwing when the sequence is empty.
		/// </summary>
		public Item GetFirst_DisplayedAreaSelectionSequence(Item defaultValue)
		{
			if(this.m_DisplayedAreaSelectionSequence.Count == 0)
			{
				return defaultValue;
			}
			return this.m_DisplayedAreaSelectionSequence[0];
		}
		public CDisplayedAreaModule()
		{
			this.Create();
		}
		private void Create()
		{
			this.m_DisplayedAreaSelectionSequence = new Collection();
		}
		public void Validate()
		{
			this.m_DisplayedAreaSelectionSequence.Validate();
		}
		/// <summary>
		/// Takes only element 0x005a, and only when it arrived as an SQ; other elements of the
		/// group are ignored.
		/// </summary>
		private void ReadGroup0070(Group group)
		{
			foreach(DataElementBase D_0_DataElement in group)
			{
				switch(D_0_DataElement.Tag.Element)
				{
				case 0x005a:
				{
					if(D_0_DataElement is SQ)
					{
						this.m_DisplayedAreaSelectionSequence.Read((SQ) D_0_DataElement);
					}
					break;
				}
				default:
				{
					break;
				}
				}
			}
		}
		/// <summary>
		/// Base fields are read first; then every group numbered 0x0070 in the message is scanned.
		/// </summary>
		public override void Read(Sequence inputMsg)
		{
			base.Read(inputMsg);
			foreach(Group group in inputMsg)
			{
				int groupNumber = group.GroupNumber;
				if(groupNumber == 0x0070)
				{
					this.ReadGroup0070(group);
				}
			}
		}
		/// <summary>
		/// The sequence is skipped when marked DontSend; otherwise it is written when it has items
		/// or is marked ReqEmpty, so an empty Req sequence is left out.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			if(this.m_DisplayedAreaSelectionSequence.Mandatory != Mandatories.DontSend)
			{
				if(this.m_DisplayedAreaSelectionSequence.Mandatory == Mandatories.ReqEmpty || this.m_DisplayedAreaSelectionSequence.Count > 0)
				{
					this.m_DisplayedAreaSelectionSequence.Write(outputMsg);
				}
			}
		}
		public CDisplayedAreaModule CopyTo(CDisplayedAreaModule to)
		{
			base.CopyTo(to);
			// Replaces the target's collection with a copy rather than merging into it.
			to.m_DisplayedAreaSelectionSequence = this.m_DisplayedAreaSelectionSequence.Copy();
			return to;
		}
		public override object Copy()
		{
			return(this.CopyTo(new CDisplayedAreaModule()));
		}
		public string Dump(string margin)
		{
			try
			{
				StringBuilder d = new StringBuilder();
				{
					d.Append(margin + "  DisplayedAreaSelectionSequence\r\n");
					d.Append(this.m_DisplayedAreaSelectionSequence.Dump(margin + "  "));
				}
				return d.ToString();
			}
			catch(System.Exception ex)
			{
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}
	}
}

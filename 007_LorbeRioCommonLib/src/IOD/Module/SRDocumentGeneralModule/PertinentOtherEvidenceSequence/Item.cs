/*
 * Represents one PertinentOtherEvidenceSequence item: a Study Instance UID element plus a nested
 * collection of referenced series items. Read sends group 0x0020 elements to the UID and an SQ
 * found in group 0x0008 to the nested collection. DoWrite emits both under the same Mandatory
 * rules and lets the nested collection write its own SQ. Copy and Validate also pass on to the
 * nested collection.
 */
using System;

using LogMsg = LorbeRio.Logger.LogMsg;
using Group = LorbeRio.Common.Lib.DataElement.Group;
using Sequence = LorbeRio.Common.Lib.DataElement.Sequence;
using DataElementBase = LorbeRio.Common.Lib.DataElement.DataElementBase;
using SQ = LorbeRio.Common.Lib.DataElement.SQ;
using Mandatories = LorbeRio.Common.Lib.DataElement.Mandatories;
using CS = LorbeRio.Common.Lib.DataElement.CS;
using UI = LorbeRio.Common.Lib.DataElement.UI;
using AE = LorbeRio.Common.Lib.DataElement.AE;
using ST = LorbeRio.Common.Lib.DataElement.ST;
using LT = LorbeRio.Common.Lib.DataElement.LT;
using UT = LorbeRio.Common.Lib.DataElement.UT;
using DA = LorbeRio.Common.Lib.DataElement.DA;
using DS = LorbeRio.Common.Lib.DataElement.DS;
using DT = LorbeRio.Common.Lib.DataElement.DT;
using TM = LorbeRio.Common.Lib.DataElement.TM;
using IS = LorbeRio.Common.Lib.DataElement.IS;
using AS = LorbeRio.Common.Lib.DataElement.AS;
using SS = LorbeRio.Common.Lib.DataElement.SS;
using US = LorbeRio.Common.Lib.DataElement.US;
using SL = LorbeRio.Common.Lib.DataElement.SL;
using UL = LorbeRio.Common.Lib.DataElement.UL;
using PN = LorbeRio.Common.Lib.DataElement.PN;
using AT = LorbeRio.Common.Lib.DataElement.AT;
using OB = LorbeRio.Common.Lib.DataElement.OB;
using OW = LorbeRio.Common.Lib.DataElement.OW;
using OF = LorbeRio.Common.Lib.DataElement.OF;
using FL = LorbeRio.Common.Lib.DataElement.FL;
using FD = LorbeRio.Common.Lib.DataElement.FD;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence
{
	public class Item : ItemBase
	{
		#region Variables

		private UI m_StudyInstanceUID;
		private ReferencedSeriesSequence.Collection m_ReferencedSeriesSequence;

		#endregion

		#region Properties

		public UI StudyInstanceUID
		{
			get
			{
				return m_StudyInstanceUID;
			}
		}

		public void Set_StudyInstanceUID(string value)
		{
			// Replaces any previous UID values with the single given value; Count is set before
			// slot 0 is written.
			m_StudyInstanceUID.Empty();
			m_StudyInstanceUID.Count = 1;
			m_StudyInstanceUID[0] = value;
		}

		public string GetFirst_StudyInstanceUID(string defaultValue)
		{
			if(m_StudyInstanceUID.Count == 0)
			{
				return defaultValue;
			}
			return m_StudyInstanceUID[0];
		}

		public string GetFirst_StudyInstanceUID()
		{
			if(m_StudyInstanceUID.Count == 0)
			{
				throw new ApplicationException("StudyInstanceUID is empty");
			}
			return m_StudyInstanceUID[0];
		}

		public ReferencedSeriesSequence.Collection ReferencedSeriesSequence
		{
			get
			{
				return m_ReferencedSeriesSequence;
			}
		}

		/// <summary>
		/// Makes sure at least one series item exists and returns the first one. With Count 0 it
		/// appends an empty item and returns it; with Count 3 it returns item 0 and adds nothing.
		/// </summary>
		public ReferencedSeriesSequence.Item GetAppend_ReferencedSeriesSequence()
		{
			if(m_ReferencedSeriesSequence.Count == 0)
			{
				m_ReferencedSeriesSequence.Append();
			}
			return m_ReferencedSeriesSequence[0];
		}

		public ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence()
		{
			if(m_ReferencedSeriesSequence.Count == 0)
			{
				throw new ApplicationException("ReferencedSeriesSequence is empty");
			}
			return m_ReferencedSeriesSequence[0];
		}

		public ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence(ReferencedSeriesSequence.Item defaultValue)
		{
			if(m_ReferencedSeriesSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_ReferencedSeriesSequence[0];
		}

		#endregion

		#region Methods

		public Item()
		{
			this.Create();
		}

		private void Create()
		{
			m_StudyInstanceUID = new UI((uint)2097165); // (0x0020,0x000D)
			m_StudyInstanceUID.Mandatory = Mandatories.Req;
			// The nested collection's Mandatory is not set here, so it keeps whatever its own
			// default is.
			m_ReferencedSeriesSequence = new ReferencedSeriesSequence.Collection();
		}

    public void Write(SQ outputSq)
    {
      Sequence outputMsg = outputSq.AddItem();
      DoWrite(outputMsg);
    }

		public String Dump(string margin)
		{
			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{
			to.m_StudyInstanceUID = (UI)m_StudyInstanceUID.Copy();
			// The target's series list is replaced by the result of the nested collection's Copy.
			to.m_ReferencedSeriesSequence = m_ReferencedSeriesSequence.Copy();
			return to;
		}

		public object Copy()
		{
			return CopyTo(new Item());
		}

		public void DoWrite(Sequence outputMsg)
		{
			if(m_StudyInstanceUID.Mandatory != Mandatories.DontSend) 
			{
				if((m_StudyInstanceUID.Mandatory == Mandatories.ReqEmpty)||
					(m_StudyInstanceUID.Count > 0))
				{
					outputMsg.Add(m_StudyInstanceUID, Sequence.DupFlag.Replace);
				}
			}
			// The series sequence is written when its Mandatory is ReqEmpty or it has at least one
			// item, unless it is DontSend; an empty list with any other setting adds no SQ at all.
			if(m_ReferencedSeriesSequence.Mandatory != Mandatories.DontSend)
			{
				if((m_ReferencedSeriesSequence.Mandatory == Mandatories.ReqEmpty)||
					(m_ReferencedSeriesSequence.Count > 0))
				{
					m_ReferencedSeriesSequence.Write(outputMsg);
				}
			}
		}

		private void ReadGroup0020(Group group)
		{
			foreach(DataElementBase de in group)
			{
				switch(de.Tag.Element)
				{
					case 13: // (0x0020,0x000D)
					{
					  Type[] allowedTypes = { typeof(UI) };
					  SetDataElement(ref m_StudyInstanceUID, de, allowedTypes);
					  break;
					}
				}
			}
		}

		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase de in group)
			{
				switch(de.Tag.Element)
				{
					case 4373: // (0x0008,0x1115)
					{
						// An element with this number that is not an SQ is ignored, as are all
						// other element numbers in group 0x0008.
						if(de is SQ)
						{	
							m_ReferencedSeriesSequence.Read((SQ)de);
						}
						break;
					}
				}
			}
		}

		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				// Only groups 0x0020 and 0x0008 are read; any other group in the input item is
				// skipped.
				switch(group.GroupNumber)
				{
					case 32: // 0x0020
						this.ReadGroup0020(group);
						break;
					case 8: // 0x0008
						this.ReadGroup0008(group);
						break;
				}
			}
		}

		public void Validate()
		{
			m_StudyInstanceUID.ValidateCount();
			// Besides checking the UID count, this hands validation on to the nested series
			// collection.
			m_ReferencedSeriesSequence.Validate();
		}

		#endregion
	}
}

/*
 * Represents one item of ReferencedSOPInstanceMACSequence as four data elements in group 0x0400:
 * the MAC calculation transfer syntax UID, the MAC algorithm, the signed data element tags and the
 * MAC value. The constructor runs Create, which gives each element its tag and marks it Req, so
 * every field is assigned before any accessor is used. Read dispatches first by group and then by
 * element number. Write adds a new sequence item to an SQ, and DoWrite fills it according to each
 * element's Mandatory value. Copy and Validate handle the four elements one after another.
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

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence
{
	public class Item : ItemBase
	{
		#region Variables

		private UI m_MACCalculationTransferSyntaxUID;
		private CS m_MACAlgorithm;
		private AT m_DataElementsSigned;
		private OB m_MAC;

		#endregion

		#region Properties

		public UI MACCalculationTransferSyntaxUID
		{
			get
			{
				return m_MACCalculationTransferSyntaxUID;
			}
		}

		/// <summary>
		/// Clears the element, sizes it to one value and stores the given string in slot 0,
		/// replacing earlier values in one call; index 0 is written only after Count is set.
		/// </summary>
		public void Set_MACCalculationTransferSyntaxUID(string value)
		{
			m_MACCalculationTransferSyntaxUID.Empty();
			m_MACCalculationTransferSyntaxUID.Count = 1;
			m_MACCalculationTransferSyntaxUID[0] = value;
		}

		/// <summary>
		/// Returns defaultValue when the element has no values, so callers can read an optional
		/// value without catching an exception; the overload below throws ApplicationException
		/// instead.
		/// </summary>
		public string GetFirst_MACCalculationTransferSyntaxUID(string defaultValue)
		{
			if(m_MACCalculationTransferSyntaxUID.Count == 0)
			{
				return defaultValue;
			}
			return m_MACCalculationTransferSyntaxUID[0];
		}

		public string GetFirst_MACCalculationTransferSyntaxUID()
		{
			if(m_MACCalculationTransferSyntaxUID.Count == 0)
			{
				throw new ApplicationException("MACCalculationTransferSyntaxUID is empty");
			}
			return m_MACCalculationTransferSyntaxUID[0];
		}

		public CS MACAlgorithm
		{
			get
			{
				return m_MACAlgorithm;
			}
		}

		public void Set_MACAlgorithm(string value)
		{
			m_MACAlgorithm.Empty();
			m_MACAlgorithm.Count = 1;
			m_MACAlgorithm[0] = value;
		}

		public string GetFirst_MACAlgorithm(string defaultValue)
		{
			if(m_MACAlgorithm.Count == 0)
			{
				return defaultValue;
			}
			return m_MACAlgorithm[0];
		}

		public string GetFirst_MACAlgorithm()
		{
			if(m_MACAlgorithm.Count == 0)
			{
				throw new ApplicationException("MACAlgorithm is empty");
			}
			return m_MACAlgorithm[0];
		}

		public AT DataElementsSigned
		{
			get
			{
				return m_DataElementsSigned;
			}
		}

		/// <summary>
		/// Same clear, size and store steps as the string setters, but the single value is an
		/// AT.AttributeTag, so only one signed tag is held after this call.
		/// </summary>
		public void Set_DataElementsSigned(AT.AttributeTag value)
		{
			m_DataElementsSigned.Empty();
			m_DataElementsSigned.Count = 1;
			m_DataElementsSigned[0] = value;
		}

		public AT.AttributeTag GetFirst_DataElementsSigned(AT.AttributeTag defaultValue)
		{
			if(m_DataElementsSigned.Count == 0)
			{
				return defaultValue;
			}
			return m_DataElementsSigned[0];
		}

		public AT.AttributeTag GetFirst_DataElementsSigned()
		{
			if(m_DataElementsSigned.Count == 0)
			{
				throw new ApplicationException("DataElementsSigned is empty");
			}
			return m_DataElementsSigned[0];
		}

		public OB MAC
		{
			get
			{
				return m_MAC;
			}
		}

		#endregion

		#region Methods

		public Item()
		{
			this.Create();
		}

		private void Create()
		{
			m_MACCalculationTransferSyntaxUID = new UI((uint)67108880); // (0x0400,0x0010)
			m_MACCalculationTransferSyntaxUID.Mandatory = Mandatories.Req;
			m_MACAlgorithm = new CS((uint)67108885); // (0x0400,0x0015)
			m_MACAlgorithm.Mandatory = Mandatories.Req;
			m_DataElementsSigned = new AT((uint)67108896); // (0x0400,0x0020)
			m_DataElementsSigned.Mandatory = Mandatories.Req;
			m_MAC = new OB((uint)67109892); // (0x0400,0x0404)
			m_MAC.Mandatory = Mandatories.Req;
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

		/// <summary>
		/// Overwrites all four fields of the target with the results of each element's Copy,
		/// discarding the target's previous element objects.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_MACCalculationTransferSyntaxUID = (UI)m_MACCalculationTransferSyntaxUID.Copy();
			to.m_MACAlgorithm = (CS)m_MACAlgorithm.Copy();
			to.m_DataElementsSigned = (AT)m_DataElementsSigned.Copy();
			to.m_MAC = (OB)m_MAC.Copy();
			return to;
		}

		/// <summary>
		/// Returns object rather than Item, which lets Collection.CopyTo add the result straight to
		/// its ArrayList; other callers must cast.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		public void DoWrite(Sequence outputMsg)
		{
			// Every element follows the same rule: DontSend is never written, ReqEmpty is written
			// even with no values, and any other setting is written only when Count is above zero.
			// For example, a Req MACAlgorithm with Count 0 is skipped, but once Set_MACAlgorithm
			// gives it Count 1 it is added.
			if(m_MACCalculationTransferSyntaxUID.Mandatory != Mandatories.DontSend) 
			{
				if((m_MACCalculationTransferSyntaxUID.Mandatory == Mandatories.ReqEmpty)||
					(m_MACCalculationTransferSyntaxUID.Count > 0))
				{
					outputMsg.Add(m_MACCalculationTransferSyntaxUID, Sequence.DupFlag.Replace);
				}
			}
			if(m_MACAlgorithm.Mandatory != Mandatories.DontSend) 
			{
				if((m_MACAlgorithm.Mandatory == Mandatories.ReqEmpty)||
					(m_MACAlgorithm.Count > 0))
				{
					outputMsg.Add(m_MACAlgorithm, Sequence.DupFlag.Replace);
				}
			}
			if(m_DataElementsSigned.Mandatory != Mandatories.DontSend) 
			{
				if((m_DataElementsSigned.Mandatory == Mandatories.ReqEmpty)||
					(m_DataElementsSigned.Count > 0))
				{
					outputMsg.Add(m_DataElementsSigned, Sequence.DupFlag.Replace);
				}
			}
			if(m_MAC.Mandatory != Mandatories.DontSend) 
			{
				if((m_MAC.Mandatory == Mandatories.ReqEmpty)||
					(m_MAC.Count > 0))
				{
					outputMsg.Add(m_MAC, Sequence.DupFlag.Replace);
				}
			}
		}

		private void ReadGroup0400(Group group)
		{
			foreach(DataElementBase de in group)
			{
				// Only the element number is switched on because Read has already chosen group
				// 0x0400; elements other than the four listed are ignored.
				switch(de.Tag.Element)
				{
					case 16: // (0x0400,0x0010)
					{
					  Type[] allowedTypes = { typeof(UI) };
					  // The field is passed by ref so SetDataElement can replace it with the
					  // element read, given the one type this field accepts.
					  SetDataElement(ref m_MACCalculationTransferSyntaxUID, de, allowedTypes);
					  break;
					}
					case 21: // (0x0400,0x0015)
					{
					  Type[] allowedTypes = { typeof(CS) };
					  SetDataElement(ref m_MACAlgorithm, de, allowedTypes);
					  break;
					}
					case 32: // (0x0400,0x0020)
					{
					  Type[] allowedTypes = { typeof(AT) };
					  SetDataElement(ref m_DataElementsSigned, de, allowedTypes);
					  break;
					}
					case 1028: // (0x0400,0x0404)
					{
					  Type[] allowedTypes = { typeof(OB) };
					  SetDataElement(ref m_MAC, de, allowedTypes);
					  break;
					}
				}
			}
		}

		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				// Groups other than 1024 are skipped, so data outside group 0x0400 in the input
				// item is not kept.
				switch(group.GroupNumber)
				{
					case 1024: // 0x0400
						this.ReadGroup0400(group);
						break;
				}
			}
		}

		/// <summary>
		/// Calls ValidateCount on the four elements in field order; the collection's Validate
		/// reaches this for each stored item.
		/// </summary>
		public void Validate()
		{
			m_MACCalculationTransferSyntaxUID.ValidateCount();
			m_MACAlgorithm.ValidateCount();
			m_DataElementsSigned.ValidateCount();
			m_MAC.ValidateCount();
		}

		#endregion
	}
}

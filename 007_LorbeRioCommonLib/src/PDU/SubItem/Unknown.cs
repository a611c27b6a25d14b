/*
 * Stands in for a sub-item whose item type has no dedicated class, keeping only the base fields.
 * ReadData reads those fields and then skips Length bytes of payload, which keeps the reader
 * positioned at whatever follows. Write emits only the base fields, and Copy keeps the name and
 * item type.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.Lib.PDU.SubItem
{
	public class Unknown : SubItemBase
	{
		public Unknown(string name, byte itemType) : base(name, itemType)
		{
		}		 

		public override string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(string.Format("{0}PDU.SubItem.Unknown:\r\n", margin));
				margin += MarginInc;
				sb.Append(base.Dump(margin + MarginInc));
				return sb.ToString();
			}
			catch
			{
				return "*** Error ***";
			}
		}

		#region IO

		public override bool ReadData(IDicomStreamReader inputBuffer)
		{
			if (!base.ReadData(inputBuffer)) return false;

			// Without this skip the unparsed payload bytes would be read as the start of the next
			// item.
			inputBuffer.SkipData(Length);
			return true;			
		}

		public override bool Write(IDicomStreamWriter outputBuffer)
		{
			return base.Write(outputBuffer);
		}

		#endregion

		#region Object Special Methods

		public SubItemBase CopyTo(SubItemUIDBase to)
		{
			base.CopyTo(to);
			return to;
		}

		public override SubItemBase Copy()
		{
			return base.CopyTo(new Unknown(m_Name, Type));
		}
		#endregion
	}
}

/*
 * Represents a PDU sub-item that carries one 32-bit maximum length value after the common sub-item
 * fields handled by SubItemBase. The value starts at 0, the no-maximum constant, and can be set
 * directly. Write and ReadData put and get it as a uint after the base fields, in the same order,
 * and DataLength adds its encoded size to the base length.
 */
using System;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.Lib.PDU.SubItem
{
	public class MaximumSubLength : SubItemBase
	{
		public const uint NoMaximumLengthSpecified = 0;

		#region Object Properties/Methods
		private uint m_MaximumLength;
		public override ushort DataLength
		{
			get
			{
				// Adds the encoded size of the uint field to the base data length and narrows the
				// sum to ushort.
				ushort len = (ushort)(base.DataLength + Constants.Length(m_MaximumLength));
				return len;
			}
		}

		public uint MaximumLength
		{
			get { return m_MaximumLength; }
			set { m_MaximumLength = value; }
		}
		#endregion

		#region Object Creation/Destruction

		/// <summary>
		/// Passes item type 0x51 to the base and starts with no maximum specified.
		/// </summary>
		public MaximumSubLength(string name) : base(name, 0x51)
		{
			m_MaximumLength = NoMaximumLengthSpecified;
		}		 

		public override string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(string.Format("{0}PDU.SubItem.MaximumSubLength:\r\n", margin));
				margin += MarginInc;
				sb.Append(base.Dump(margin));
				// Prints the value in lowercase hex; for example, 16384 shows as 4000.
				sb.Append(string.Format("{0}MaximumSubLength: {1}\r\n", margin, m_MaximumLength.ToString("x")));
				return sb.ToString();
			}
			catch
			{
				return "*** Error ***";
			}
		}
		#endregion

		#region Object I/O

		public override bool Write(IDicomStreamWriter outputBuffer)
		{
			long checkpoint = outputBuffer.Checkpoint();
			if (!base.Write(outputBuffer)) return false;

			outputBuffer.PutUInt32(m_MaximumLength);
#pragma warning disable CS0219 // Variable 'checkLength' is assigned but its value is never used
			int checkLength = TotalLength;
#pragma warning restore CS0219
			outputBuffer.BytesSinceCheckpoint(checkpoint);
			return true;
		}

		public override bool ReadData(IDicomStreamReader inputBuffer)
		{
			if (!base.ReadData(inputBuffer)) return false;

			// Read after the base fields, matching the order Write uses when putting them.
			m_MaximumLength = inputBuffer.GetUInt32();
			return true;
		}
		#endregion

		#region Object Special Methods

		public MaximumSubLength CopyTo(MaximumSubLength to)
		{
			base.CopyTo(to);
			to.m_MaximumLength = m_MaximumLength;
			return to;
		}

		public override SubItemBase Copy()
		{
			return CopyTo(new MaximumSubLength(m_Name));
		}
		#endregion
	}
}

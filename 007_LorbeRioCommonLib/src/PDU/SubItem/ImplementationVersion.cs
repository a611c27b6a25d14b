using System;
using System.Collections.Generic;
using System.Text;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.PDU.SubItem
{
	/// <summary>
	/// Implementation version name sub-item; its contents are all handled by SubItemUIDBase.
	/// </summary>
	public class ImplementationVersion : SubItemUIDBase
	{
		public ImplementationVersion(string name)
			: base(name, PDUSubItemTypes.ImplementationVersion)
		{
		}

		/// <summary>
		/// Copy the class data to the given object
		/// parameter copyObj: The class to copy to
		/// </summary>
		public ImplementationVersion CopyTo(ImplementationVersion to)
		{
			// This class adds no fields of its own, so the base copy is the whole copy.
			base.CopyTo(to);
			return to;
		}

		public override SubItemBase Copy()
		{
			return CopyTo(new ImplementationVersion(m_Name));
		}

		/// <summary>
		/// This is a helper function for diagnostic support
		/// </summary>
		/// <param name="margin">Blank lines before each diagnostic
		/// code line.</param>
		public override string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(String.Format("{0}ImplementationVersion:\r\n", margin));
				sb.Append(base.Dump(margin));
				return sb.ToString();
			}
			catch
			{
				return "*** Error ***";
			}
		}

		/// <summary>
		/// Use the same primitives to write the pdu to the BaseStream
		/// and the master packet. They are separated to simplify the
		/// use of this huge collection of methods and objects.
		/// </summary>
		/// <param name="outputBuffer">The buffer (stream) in which
		/// this PDU will be sent.</param>
		/// <seealso cref="PDUBase::Send"/>
		/// <seealso cref="CommandPacket::Send"/>
		public override bool Write(IDicomStreamWriter outputBuffer)
		{
			// There is no payload beyond what the base class writes; the override exists only to
			// keep the Write and ReadData pattern.
			if (!base.Write(outputBuffer))
				return false;
			return true;
		}

		/// <summary>
		/// Use the same primitives to read the pdu to the BaseStream
		/// and the master packet. They are separated to simplify the
		/// use of this huge collection of methods and objects.
		/// </summary>
		/// <param name="inputBuffer">The buffer (stream) from which
		/// this PDU will be read.</param>
		/// <seealso cref="PDUBase::Read"/>
		/// <seealso cref="CommandPacket::Send"/>
		public override bool ReadData(IDicomStreamReader inputBuffer)
		{
			if (!base.ReadData(inputBuffer))
				return false;
			return true;
		}
	}
}

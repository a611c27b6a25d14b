using System;
using System.Collections.Generic;
using System.Text;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.PDU.SubItem
{
	/// <summary>
	/// This packet combines all the information about the application's
	/// information
	/// </summary>
	public class UserInformation : SubItemBase
	{
		private uint m_UserInfoBaggage;
		private MaximumSubLength m_MaximumSubLength;
		private ImplementationClass m_ImplementationClass;
		private ImplementationVersion m_ImplementationVersion;
		private List<SCPSCURoleSelect> m_SCPSCURoleSelects;

		/// <summary>
		/// Retrieve the data length associated with this sub amount
		/// of data.
		/// </summary>
		public override ushort DataLength
		{
			get
			{
				// The total is the base length plus each sub-item's full length, header included.
				// All additions are done in ushort, so a total above 65535 wraps.
				ushort ret = base.DataLength;
				ret += m_MaximumSubLength.TotalLength;
				ret += m_ImplementationClass.TotalLength;
				ret += m_ImplementationVersion.TotalLength;
				foreach (SCPSCURoleSelect r in m_SCPSCURoleSelects)
					ret += r.TotalLength;
				return ret;
			}
		}

		public MaximumSubLength MaximumSubLength => m_MaximumSubLength;
		public ImplementationClass ImplementationClass => m_ImplementationClass;
		public ImplementationVersion ImplementationVersion => m_ImplementationVersion;
		public List<SCPSCURoleSelect> SCPSCURoleSelects => m_SCPSCURoleSelects;

		public
		UserInformation(string name)
			: base(name, PDUSubItemTypes.UserInformation)
		{
			m_UserInfoBaggage = 0;
			m_MaximumSubLength = new MaximumSubLength(m_Name);
			m_ImplementationClass = new ImplementationClass(m_Name);
			m_ImplementationVersion = new ImplementationVersion(m_Name);
			m_SCPSCURoleSelects = new List<SCPSCURoleSelect>();
		}

		public SCPSCURoleSelect AddSCPSCURoleSelect()
		{
			SCPSCURoleSelect ret = new SCPSCURoleSelect(m_Name);
			m_SCPSCURoleSelects.Add(ret);
			return ret;
		}

		/// <summary>
		/// This is a helper function for diagnostic support
		/// </summary>
		/// <param name="margin">Blank lines before each diagnostic
		/// code line.</param>
		public override string Dump(string margin)
		{
		    string ret;
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(String.Format(
					"{0}PDU.SubItem.UserInfomation.ReadData:\r\n", margin));
				margin += MarginInc;
				sb.Append(base.Dump(margin));
				sb.Append(m_MaximumSubLength.Dump(margin + MarginInc));
				sb.Append(m_ImplementationClass.Dump(margin + MarginInc));
				sb.Append(m_ImplementationVersion.Dump(margin + MarginInc));
				foreach (SCPSCURoleSelect role in m_SCPSCURoleSelects )
					sb.Append(role.Dump(margin + MarginInc));
				ret = sb.ToString();
			}
			catch
			{
				ret = "*** Error ***";
			}
			return ret;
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
			// The checkpoint marks the start of this item in the output stream before the header
			// and sub-items are written.
			long command_stat = outputBuffer.Checkpoint();
			if (!base.Write(outputBuffer))
				return false;
            m_MaximumSubLength.Write(outputBuffer);
            m_ImplementationClass.Write(outputBuffer);
            m_ImplementationVersion.Write(outputBuffer);
            foreach (SCPSCURoleSelect role in m_SCPSCURoleSelects)
                role.Write(outputBuffer);
			outputBuffer.BytesSinceCheckpoint(command_stat);
			return true;
		}

		/// <summary>
		/// Use the same primitives to read the pdu to the BaseStream
		/// and the master packet. They are separated to simplify the
		/// use of this huge collection of methods and objects.
		/// </summary>
		/// <param name="inputBuffer">The buffer (stream) in which
		/// this PDU will be read.</param>
		/// <seealso cref="PDUBase::Read"/>
		/// <seealso cref="CommandPacket::Send"/>
		public override bool ReadData(IDicomStreamReader inputBuffer)
		{
			if (!base.ReadData(inputBuffer))
				return false;
			m_UserInfoBaggage = 0;
			long Checkpoint = inputBuffer.Checkpoint();
			// Sub-items are read until Length bytes have been consumed, with Length as given in
			// the item header read by the base class.
			while (inputBuffer.BytesSinceCheckpoint(Checkpoint) < Length)
			{
				byte subtype = inputBuffer.GetByte();

				switch (subtype)
				{
					case PDUSubItemTypes.MaximumLength:
						m_MaximumSubLength.ReadData(inputBuffer);
						break;
					case PDUSubItemTypes.ImplementationClass:
						m_ImplementationClass.ReadData(inputBuffer);
						break;
					case PDUSubItemTypes.SCPSCURoleSelect:
						SCPSCURoleSelect SCPSCURoleSelectSubItem =
							new SCPSCURoleSelect(m_Name);
						SCPSCURoleSelectSubItem.ReadData(inputBuffer);
						m_SCPSCURoleSelects.Add(SCPSCURoleSelectSubItem);
						// Only role selection items are added to this running total; the other
						// sub-items are not counted in it.
						m_UserInfoBaggage += SCPSCURoleSelectSubItem.DataLength;
						break;
					case PDUSubItemTypes.ImplementationVersion:
						m_ImplementationVersion.ReadData(inputBuffer);
						break;
					default:
						// Sub-items with an unrecognised type are read and thrown away, so that
						// later sub-items stay aligned with the stream.
						Unknown unknown = new Unknown(m_Name, subtype);
						unknown.ReadData(inputBuffer);
						break;
				}
			}
			// A sub-item that ran past the declared length means the item's boundaries were
			// inconsistent.
			if (inputBuffer.BytesSinceCheckpoint(Checkpoint) > Length)
			{
			    string strMsg = "";
				strMsg += "UserInformation.ReadData(): Invalid packet length detected.";
				throw new ApplicationException(strMsg);
			}
			return true;
		}

		public override SubItemBase Copy()
		{
			return CopyTo(new UserInformation(m_Name));
		}

		/// <summary>
		/// Copy the class data to the given object
		/// parameter copyObj: The class to copy to
		/// </summary>
		public UserInformation CopyTo(UserInformation to)
		{
			base.CopyTo(to);
			// Role selections are copied as new objects; because they are appended, the target
			// should start with an empty list.
			to.m_UserInfoBaggage = m_UserInfoBaggage;
			m_MaximumSubLength.CopyTo(to.m_MaximumSubLength);
			m_ImplementationClass.CopyTo(to.m_ImplementationClass);
			m_ImplementationVersion.CopyTo(to.m_ImplementationVersion);
			foreach (SCPSCURoleSelect i in m_SCPSCURoleSelects)
			{
				SCPSCURoleSelect v = new SCPSCURoleSelect(m_Name);
				i.CopyTo(v);
				to.m_SCPSCURoleSelects.Add(v);
			}
			return to;
		}
	}
}

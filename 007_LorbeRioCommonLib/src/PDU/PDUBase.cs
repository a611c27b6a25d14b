using System;

using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Logger;


namespace LorbeRio.Common.Lib.PDU
{
	/// <summary>
	///   Summary description for PDUBase.
	/// </summary>
	public abstract class PDUBase
	{
        /// <summary>
        /// Every PDU begins with a type byte, a reserved byte and a four byte length, so the header
        /// is six bytes.
        /// </summary>
        protected string m_Name;
        protected internal byte m_ItemType;
        protected internal byte m_Reserved1;
        protected internal uint m_Length;

		protected string MarginInc = "    ";

		/// <summary>
		///   Constructor for PDUBase
		/// </summary>
		/// <param name = "name"></param>
		/// <param name = "itemType"></param>
		public PDUBase(string name, byte itemType)
		{
			m_Name = name;
			m_ItemType = itemType;
			m_Reserved1 = 0;
		}

		/// <summary>
		///   Copy
		/// </summary>
		/// <returns></returns>
		public abstract PDUBase Copy();

		/// <summary>
		/// Header size plus body, for example 6 header bytes plus 4 body bytes gives 10 for an
		/// associate reject.
		/// </summary>
		public virtual uint TotalLength
		{
			get
			{
				uint rc = 0;

				rc += Constants.Length(m_ItemType);
				rc += Constants.Length(m_Reserved1);
				rc += Constants.Length(m_Length);
				rc += DataLength;

				return rc;
			}
		}

		/// <summary>
		///   Type
		/// </summary>
		public byte Type
		{
			get { return this.m_ItemType; }
		}

		/// <summary>
		///   DataLength
		/// </summary>
		public virtual uint DataLength
		{
			get { return 0; }
		}

		/// <summary>
		///   MsgHdr
		/// </summary>
		/// <param name = "method"></param>
		/// <param name = "msgs"></param>
		/// <returns></returns>
		public string MsgHdr(string method, params string[] msgs)
		{
			return LogMsg.MsgHdrArr(method, m_Name, msgs);
		}

		/// <summary>
		///    CopyTo
		/// </summary>
		/// <param name = "pdu"></param>
		/// <returns></returns>
		public PDUBase CopyTo(PDUBase pdu)
		{
			pdu.m_ItemType = m_ItemType;
			pdu.m_Reserved1 = m_Reserved1;
			pdu.m_Length = m_Length;

			return pdu;
		}

		/// <summary>
		///   Write a PDU
		/// </summary>
		/// <param name = "outputBuffer">Stream to write the PDU to.</param>
		/// <returns></returns>
		public virtual bool Write(IDicomStreamWriter outputBuffer)
		{
			// The length is recomputed from the current fields at every write, so any stored
			// length is overwritten.
			m_Length = DataLength;

			outputBuffer.PutByte(m_ItemType);
			outputBuffer.PutByte(m_Reserved1);
			outputBuffer.PutUInt32(m_Length);

			return true;
		}

		/// <summary>
		///   ReadPDU
		/// </summary>
		/// <param name = "name"></param>
		/// <param name = "reader"></param>
		/// <returns></returns>
		public static PDUBase ReadPDU(String name, IDicomStreamReader reader)
		{
			// The type byte is consumed here, so ReadData starts at the reserved byte that follows
			// it.
			PDUBase pdu = null;

			// get the type
			int pduType = reader.GetByte();

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string txt = LogMsg.MsgHdrArr("PDUBase.ReadPDU", name, String.Format("Reading in PDU {0}", pduType.ToString()));
				LogMsg.Dump(LogInfo.Subsystem, txt);
			}

			switch (pduType)
			{
				case 0x01: //AAssociateRq.ItemType
					pdu = new AAssociateRq(name);
					break;

				case 0x02: //AAssociateAc.ItemType
					pdu = new AAssociateAc(name);
					break;

				case 0x03: //AAssociateRj.ItemType
					pdu = new AAssociateRj(name);
					break;

				case 0x04: //PDataTF.ItemType
					pdu = new PDataTF(name);
					break;

				case 0x05: //AReleaseRq.ItemType
					pdu = new AReleaseRq(name);
					break;

				case 0x06: //AReleaseRp.ItemType
					pdu = new AReleaseRp(name);
					break;

				case 0x07: //AAbortRq.ItemType
					pdu = new AAbortRq(name);
					break;

				default:
					// An unrecognised type byte throws, and nothing after the type byte is
					// consumed.
					throw new System.ApplicationException("PDU.Base.ReadPDU. Unknown PDU received");

			}

			pdu.ReadData(reader);
			return pdu;
		}

		/// <summary>
		///   Read a pdu
		/// </summary>
		/// <param name = "inputBuffer"></param>
		/// <returns></returns>
		public virtual bool Read(IDicomStreamReader inputBuffer)
		{
			// Read consumes the type byte itself, so it must not be used on a stream where ReadPDU
			// already took it.
			m_ItemType = inputBuffer.GetByte();

			return ReadData(inputBuffer);
		}

		/// <summary>
		///   ReadData
		/// </summary>
		/// <param name = "inputBuffer"></param>
		/// <returns></returns>
		public virtual bool ReadData(IDicomStreamReader inputBuffer)
		{
			m_Reserved1 = inputBuffer.GetByte();
			m_Length = inputBuffer.GetUInt32();

			return true;
		}

		/// <summary>Dump method displays the contents of this DataSet in a string
		/// which is returned to the caller.</summary>
		/// <param name="margin">Supplies a string which is added to the beginning 
		/// of each line of output in the Dump.  This string will contain spaces
		/// in order to indent the output of the Dump.</param>
		/// <returns>The Dump is returned to be output.</returns>
		public virtual string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder outString = new System.Text.StringBuilder();
				outString.Append(margin + "PDU: Type ");
				outString.Append(m_ItemType.ToString("x2"));
				// The length shown is recomputed from the fields, not the value read from the
				// stream.
				outString.Append(" Length 0x" + DataLength.ToString("x4") + "\r\n");

				return outString.ToString();
			}
			catch (Exception xcpt)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, xcpt);

				return "*** Dump Error ***";
			}
		}
	}
}

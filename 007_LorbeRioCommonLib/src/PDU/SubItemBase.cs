/*
 * Holds the common sub-item header (type byte, reserved byte, 16-bit length) that subclasses
 * extend. Write stores DataLength into the length field before emitting the header, so Length only
 * matches the data after a write or a read. Read consumes the type byte and then calls ReadData,
 * which expects the type byte to be gone already and reads the reserved byte and length.
 * Subclasses call the base first in Write and ReadData so the header comes before their payload.
 */
using System.Text;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.PDU
{
	/// <summary>
	/// SubItemBase: base class for P-DU sub-items.
	/// </summary>
	public abstract class SubItemBase	{
		protected	string	MarginInc	=	"    ";

				byte	m_ItemType;
		protected		string	m_Name;
						byte	m_Reserved1;
						ushort	m_Length;

		public virtual	ushort	Length
		{
			get	{
					return	m_Length;
				}
		}
		
		/// <summary>
		/// Each header field's size comes from Constants.Length for that field's type, and the
		/// payload size comes from the overridable DataLength.
		/// </summary>
		public virtual	ushort	TotalLength
		{
			get	{
					ushort	lenTotal	=	(ushort)0;

					lenTotal += Misc.Constants.Length(m_ItemType);	// Type
					lenTotal += Misc.Constants.Length(m_Reserved1);	// Reserved-1
					lenTotal += Misc.Constants.Length(m_Length);		// Length
					lenTotal += DataLength;						// Data;
					return	lenTotal;
				}
		}
		public	byte	Type
		{
			get	{ return m_ItemType; }
		}

		public virtual	ushort	DataLength
		{
			get	{
					ushort	len	= (ushort)0;
					return len;
				}
		}

		public	SubItemBase(string name, byte itemType)		{
			m_Name			= name;
			m_ItemType	=	itemType;
			m_Reserved1	=	(byte)0;
		}

		public			string			MsgHdr(string method, params string[] msgs)	{
			return	LogMsg.MsgHdrArr(method, m_Name, msgs);
		}

		/// <summary>
		/// Copies header fields only; the name comes from the target's constructor, as in
		/// AbstractSyntax.Copy.
		/// </summary>
		public			SubItemBase		CopyTo(SubItemBase pdu)	{
			pdu.m_ItemType	=	m_ItemType;
			pdu.m_Reserved1	=	m_Reserved1;
			pdu.m_Length		=	m_Length;
			return	pdu;
		}

		public abstract	SubItemBase		Copy();

		public virtual	bool			Write(IDicomStreamWriter outputBuffer)	{
			m_Length = DataLength;					// Save length for dump()
			outputBuffer.PutByte(m_ItemType);		// Type
			outputBuffer.PutByte(m_Reserved1);		// Reserved-1
			outputBuffer.PutUInt16(m_Length);		// Length
			return	true;
		}

		public virtual	string	Dump(string margin)	{
			var sb			=	new StringBuilder();
			sb.Append(string.Format("{0}SubItemBase:\r\n", margin));
			sb.Append(string.Format("{0}Type: 0x{1}\r\n", margin, m_ItemType.ToString("X")));
			sb.Append(string.Format("{0}Reserved1: 0x{1}\r\n", margin, m_Reserved1.ToString("X")));
			sb.Append(string.Format("{0}Length: 0x{1}\r\n",margin, DataLength.ToString("x4")));
			return	sb.ToString();
		}

		public virtual	bool	Read(IDicomStreamReader inputBuffer)	{
			inputBuffer.GetByte();		// ITEM-Type
			return ReadData(inputBuffer);
		}

		public virtual	bool	ReadData(IDicomStreamReader inputBuffer){
			inputBuffer.GetByte();			// reserved-1
			m_Length	=	inputBuffer.GetUInt16();
			return	true;
		}

	} // class SubItemBase
} // namespace

/*
 * Adds one UID string after the sub-item header. DataLength grows by the UID's character count,
 * and Write emits the header and then the UID text. ReadData fills the UID using the Length that
 * the base has just read. For example, the UID "1.2.840.10008.1.1" has 17 characters, so
 * DataLength is 17 and Length becomes 17 after Write.
 */
using System.Text;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;


namespace LorbeRio.Common.Lib.PDU.SubItem
{
	/// <summary>SubItemUIDBase: Sub-ITEM containing only a UID.</summary>
	public abstract class SubItemUIDBase : SubItemBase	{
		string				m_UID;

		/// <summary>UID value.</summary>
		public	string		UID
		{
			get	{
					return m_UID;
				}
			set	{
					m_UID	=	string.Copy(value);
				}
		}

		public override	ushort	DataLength
		{
			get	{
					return (ushort) (base.DataLength + m_UID.Length);
				}
		}

		public	SubItemUIDBase(string name, byte itemType) : base(name, itemType)	{
			// Starting empty keeps DataLength and Dump usable before any UID is assigned.
			m_UID	=	"";		// Initial UID to zero length string
		}

		public override	string	Dump(string margin)		{
			try	{
				var sb	=	new StringBuilder();
				sb.Append(base.Dump(margin));
				sb.Append(string.Format("{0}UID: {1}\r\n", margin, m_UID));
				return	sb.ToString();
			}	catch {return "*** Error ***";}
		}

		public override	bool	Write(IDicomStreamWriter outputBuffer)		{
			outputBuffer.Checkpoint();
			if (base.Write(outputBuffer) == false)		return false;

			outputBuffer.PutString(m_UID);
			return true;
		}

		public override	bool	ReadData(IDicomStreamReader inputBuffer)	{
			if (base.ReadData(inputBuffer) == false)	return false;

			m_UID = inputBuffer.GetString(Length);
			return true;
		}

		public			SubItemBase	CopyTo(SubItemUIDBase to)	{
			base.CopyTo(to);
			to.m_UID	=	m_UID;
			return to;
		}

	} // class SubItemUIDBase
} // namespace

using System.Text;
using LorbeRio.Common.Lib.DicomStreams;


namespace LorbeRio.Common.Lib.PDU.SubItem
{
	/// <summary>TransferSyntax: Sub-ITEM containing only a UID.</summary>

	public class TransferSyntax : SubItemUIDBase
	{
		/// <summary>
		/// Item type 0x40 identifies a transfer syntax sub-item.
		/// </summary>
		public	TransferSyntax(string name) : base(name, PDUSubItemTypes.TransferSyntax)	{}

		public			TransferSyntax	CopyTo(TransferSyntax to)	{
			base.CopyTo(to);
			return to;
		}

		public override	string			Dump(string margin)	{
			try	{
				var sb	=	new StringBuilder();
				sb.Append(string.Format("{0}PDU.SubItem.TransferSyntax:\r\n", margin));
				margin += MarginInc;
				sb.Append(base.Dump(margin));
				return	sb.ToString();
			}	catch {return "*** Error ***";}
		}

		public override	SubItemBase		Copy()	{
			return	CopyTo(new TransferSyntax(m_Name));
		}

	} // class TransferSyntax
} // namespace

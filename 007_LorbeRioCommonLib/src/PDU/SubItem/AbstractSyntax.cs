/*
 * Models a sub-item whose only payload is a UID, tagged with item type 0x30. Reading, writing and
 * dumping all defer to SubItemUIDBase. Copy builds a new instance with the same name and then
 * copies the header and UID into it.
 */
using System.Text;
using LorbeRio.Common.Lib.DicomStreams;


namespace LorbeRio.Common.Lib.PDU.SubItem
{
	/// <summary>AbstractSyntax: Sub-ITEM containing only a UID.</summary>

	public class AbstractSyntax : SubItemUIDBase
	{
		public	AbstractSyntax(string name) : base(name, 0x30)	{}

		public			AbstractSyntax	CopyTo(AbstractSyntax to)	{
			base.CopyTo(to);
			return to;
		}

		public override	string			Dump(string margin)	{
			try	{
				var sb	=	new StringBuilder();
				sb.Append(string.Format("{0}PDU.SubItem.AbstractSyntax:\r\n", margin));
				// Inherited fields print one MarginInc deeper, so they nest under this heading.
				margin += MarginInc;
				sb.Append(base.Dump(margin));
				return	sb.ToString();
			}	catch {return "*** Error ***";}
		}

		public override	bool			ReadData(IDicomStreamReader inputBuffer)	{
			if (base.ReadData(inputBuffer) == false)		return false;

			return true;
		}

		public override	bool			Write(IDicomStreamWriter outputBuffer)		{
			if (base.Write(outputBuffer) == false)		return false;

			return true;
		}

		public override	SubItemBase		Copy()	{
			return	CopyTo(new AbstractSyntax(m_Name));
		}

	} // class AbstractSyntax
} // namespace

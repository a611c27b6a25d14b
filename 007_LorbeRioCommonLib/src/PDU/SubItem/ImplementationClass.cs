using System;
using System.Text;

namespace LorbeRio.Common.Lib.PDU.SubItem
{
	/// <summary>
	/// Implementation class UID sub-item; its contents are all handled by SubItemUIDBase.
	/// </summary>
	public class ImplementationClass : SubItemUIDBase
	{
		public ImplementationClass(string name)
			: base(name, PDUSubItemTypes.ImplementationClass)
		{
		}

		public ImplementationClass CopyTo(ImplementationClass to)
		{
			base.CopyTo(to);
			return to;
		}

		public override SubItemBase Copy()
		{
			return CopyTo(new ImplementationClass(m_Name));
		}

		public override string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(String.Format("{0}ImplementationClass:\r\n", margin));
				sb.Append(base.Dump(margin));
				return sb.ToString();
			}
			catch
			{
				return "*** Error ***";
			}
		}
	}
}

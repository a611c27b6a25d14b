// Stand-in (part of the DicomReceiver stand-in, see Program.cs): the storage SCP's factory, in
// 009's VerificationMgr pattern, with only the members 007's SOPLoader and DIMSE Service call.
// It binds every SOP class that its Assemblies/*.xml lists under sopclasses.
using System.Xml;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.PDU;
using LorbeRio.Common.Lib.SOP;

namespace DicomReceiver
{
	public class StorageMgr : ISOPFactory
	{
		public void Load(XmlNode xml, SOPLoader loader)
		{
			foreach (XmlNode node in xml["sopclasses"])
			{
				loader.BindSOPClass(this, node.Attributes["name"].Value, ScuScpRoleFlags.AllowScuRole);
			}
		}

		public void Unload()
		{
		}

		public ISOP CreateSOP(Service service, string sopClass)
		{
			return new Storage();
		}

		public string CommonName()
		{
			return "SOP Class Storage";
		}

		public void ShowConsole()
		{
		}

		public void AssociationOpen(Service service)
		{
		}

		public void AssociationClose(Service service)
		{
		}
	}
}

/*
 * Declares a factory that is loaded from an XML node, creates ISOP handlers per service and SOP
 * class, and receives association open and close notifications.
 */
namespace LorbeRio.Common.Lib.SOP
{
	public interface ISOPFactory
	{
		void Load(System.Xml.XmlNode node, SOPLoader loader);
		void Unload();
		ISOP CreateSOP(LorbeRio.Common.Lib.DIMSE.Service dimseService, string sopClass);
		string CommonName();
		void ShowConsole();

	  void AssociationOpen(DIMSE.Service dimseService);
	  void AssociationClose(DIMSE.Service dimseService);
	}
}

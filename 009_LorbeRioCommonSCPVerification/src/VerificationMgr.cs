using System;
using System.Xml;

using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.PDU;
using LorbeRio.Common.Lib.SOP;

using LorbeRio.Logger;

namespace LorbeRio.Common.SCPVerification
{
	/// <summary>
	/// Verification SOP management. The behavior of the VerificationMgr class is to 
	/// be the manager the Verification service. It allows the Verification service
	/// to be added and registered with the service and sop loader without there
	/// being any depenencies between classes.
	/// </summary>
	public class VerificationMgr : ISOPFactory
	{
		public VerificationMgr()
		{
		}
		//IPlugin methods
		/// <summary>
		/// Load the verification object. The verification management
		/// reads its configuration from an xml node.
		/// It looks into the configuration for his generic sop class
		/// </summary>
		/// <param name="xml"></param>
		/// <param name="loader"></param>
		public void Load(System.Xml.XmlNode xml, SOPLoader loader)
		{
			try
			{
				// Both the config and sopclasses nodes must exist even though only sopclasses is
				// read; a missing node fails the load.
				XmlNode configNode = xml["config"];
				if (configNode == null)
				{
					throw new ApplicationException("Configuration error. Xml node config not found!");
				}

				XmlNode sopClassesNode = xml["sopclasses"];
				if (sopClassesNode == null)
				{
					throw new ApplicationException("Configuration error. Xml node sopclasses not found!");
				}

				// Entries without a name attribute, or naming any other UID, are skipped; only the
				// Verification UID is bound, as SCP.
				foreach (XmlNode node in sopClassesNode)
				{
                    if (node.Attributes != null && node.Attributes["name"] != null)
                    {
                        switch (node.Attributes["name"].Value)
                        {
                            case SOPClassUID.SOPVerification:
                                {
                                    loader.BindSOPClass(this, SOPClassUID.SOPVerification, ScuScpRoleFlags.AllowScuRole);
                                }
                                break;
                        }
                    }
				}
			}
			catch (Exception exception)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, "Error Loading LorbeRio.Common.VerificationMgr. Reason {0}", exception.Message);
					LogMsg.Error(LogInfo.Subsystem, exception);
				}
				// Rethrowing the caught variable resets its stack trace; the full exception was
				// already logged just above.
				throw exception;
			}
		}

		/// <summary>
		/// Unload the plugin. Since we're releasing all the object we don't
		/// need to do anything special here, GC should take care of ourselves.
		/// </summary>
		public void Unload()
		{
		}

		//ISOPFactory methods
		/// <summary>
		/// Create the SOP object for this service.
		/// </summary>
		public ISOP CreateSOP(Service service, string sopClass)
		{
			// Returns a new Verification on every call whatever the sopClass, since this factory
			// only binds the Verification class.
			return new Verification();
		}

		/// <summary>
		/// Return the common name of the verification service.
		/// </summary>
		public string CommonName()
		{
			return "SOP Class Verification";
		}

		// Methods
		/// <summary>
		/// Implement ISOPFactory::AssociationOpen
		/// </summary>
		public void AssociationOpen(Service service)
		{
		}

		/// <summary>
		/// Implement ISOPFactory::AssociationClose
		/// </summary>
		public void AssociationClose(Service service)
		{
		}

        public void ShowConsole()
        {
        }
	}
}

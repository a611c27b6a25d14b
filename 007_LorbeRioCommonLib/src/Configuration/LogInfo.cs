/*
 * Holds one shared log subsystem for the configuration namespace, created once and returned by
 * Subsystem.
 */
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.Configuration
{
	class LogInfo
	{
		static private LogSubsystem s_SubSystem = new LogSubsystem("LorbeRio.Common.Lib.Configuration", 
																               "Logs LorbeRio.Common.Lib.Configuration classes");
		static internal LogSubsystem Subsystem
		{
			get
			{
				return s_SubSystem;
			}
		}
	}
}

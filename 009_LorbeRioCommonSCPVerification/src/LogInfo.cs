/*
 * Holds one static log subsystem, created once, that the verification classes use to check log
 * levels before writing messages.
 */
using LorbeRio.Logger;

namespace LorbeRio.Common.SCPVerification
{
	internal class LogInfo
	{
		private static LogSubsystem s_SubSystem = new LogSubsystem(

			"LorbeRio.Common.SCPVerification",
			"Logs LorbeRio.Common.SCPVerification classes"
			);

		internal static LogSubsystem Subsystem { get { return s_SubSystem; }	}
	}
}

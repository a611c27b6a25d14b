using LorbeRio.Logger;

namespace LorbeRio.Common.SCU
{
	/// <summary>
	/// Summary description for LogInfo.
	/// </summary>
	internal class LogInfo
	{
		// subsystem
		static LogSubsystem s_SubSystem = new LogSubsystem("LorbeRio.Common.SCU", "Logs LorbeRio.Common.SCU");
		/// <summary>
		/// Shared logging subsystem for this assembly, created once per process.
		/// </summary>
		static internal LogSubsystem Subsystem     { get { return s_SubSystem; } }
	}
}

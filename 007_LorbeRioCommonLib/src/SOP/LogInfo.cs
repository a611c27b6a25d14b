/*
 * Provides one static log subsystem for the SOP layer, created once when the type initializes, and
 * exposes it read-only.
 */
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.SOP
{
	internal class LogInfo
	{
		private static LogSubsystem s_SubSystem = new LogSubsystem("LorbeRio.Common.Lib.SOP", "Logs DICOM SOP layer, including logging of all LorbeRio loaded SOP classes");
		internal static LogSubsystem Subsystem
		{
			get { return s_SubSystem; }
		}
	}
}

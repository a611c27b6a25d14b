using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.Misc
{
	/// <summary>
	/// Log subsystem for the miscellaneous classes
	/// </summary>
	internal class  LogInfo
	{
		/// <summary>
		/// Shared by all classes in this namespace for their log level checks.
		/// </summary>
		private static LogSubsystem s_SubSystem = new LogSubsystem("LorbeRio.Common.LorbeRio", "Logs LorbeRio miscellaenous classes");
		internal static LogSubsystem Subsystem
		{
			get
			{
				return s_SubSystem;
			}
		}
	}
}

using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.Exceptions
{
	/// <summary>
	/// Log subsystem for the exception classes
	/// </summary>
	internal class  LogInfo
	{
		/// <summary>
		/// Shared by all classes in this namespace for their log level checks.
		/// </summary>
		private static LogSubsystem s_SubSystem = new LogSubsystem("LorbeRio.Common.Lib.Exceptions", "Logs Exceptions thrown using LorbeRio exception classes");
		internal static LogSubsystem Subsystem
		{
			get
			{
				return s_SubSystem;
			}
		}
	}
}

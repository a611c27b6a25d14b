/*
 * Supplies one static log subsystem; the N-SET request and response classes check its Error level
 * and log to it when Dump fails.
 */
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DIMSE
{
	/// <summary>
	/// Log subsystem
	/// </summary>
	internal class LogInfo
	{
		#region Attributes
		/// <summary>
		/// The static initializer builds this once, so every caller shares the same instance.
		/// </summary>
		static private LogSubsystem s_SubSystem = new LogSubsystem(
			"LorbeRio.Common.Lib.DIMSE",
			"Logs DICOM DIMSE protocol layer, including all input and output DICOM commands");
		#endregion

		#region Properties
		/// <summary>
		/// Gets the subsystem.
		/// </summary>
		internal static LogSubsystem Subsystem
		{
			get { return s_SubSystem; }
		}
		#endregion
    }
}

namespace LorbeRio.Logger
{
	/// <summary>
	///		Class with some default logging information for this DLL.
	/// </summary>
	class LogInfo
	{
		/// <summary>
		///		Default DLL's log subsystem.
		/// </summary>
		static LogSubsystem s_SubSystem = new LogSubsystem( "LorbeRio.Logger", "Logs LorbeRio.Logger classes" );

		/// <summary>
		///		Return the DLL's log subsystem.
		/// </summary>
		internal static LogSubsystem Subsystem
		{
			// Built when LogInfo is first touched, so its level is read from the XML document
			// loaded at that point.
			get { return s_SubSystem; }
		}
	}
}

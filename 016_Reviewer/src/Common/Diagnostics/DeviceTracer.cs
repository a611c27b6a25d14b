/*
 * Same level gate as the other tracers, keyed to the Device switch: writes reach ReviewerTrace
 * only when the message level is at or below that switch's level.
 */
using System;
using System.Diagnostics;

namespace Reviewer.Common.Diagnostics
{
	public class DeviceTracer : Tracer
	{
		private static new TraceSwitch Switch;

		static DeviceTracer() 
		{
			// Display name and switch name are both Device, so formatted lines carry the tag
			// [Device].
			Switch = new TraceSwitch(TraceSwitchNames.Device, TraceSwitchNames.Device);
		}
		/// <summary>
		/// Write-only; setting it changes the threshold for every later call.
		/// </summary>
		public static TraceLevel Level { set { Switch.Level = value; } }

		public static void WriteFormatted(TraceLevel level, string message)
		{
			if (level <= Switch.Level)
			{
				ReviewerTrace.WriteLine(TraceFormatter.TraceFormat(Switch.DisplayName, level, message));
			}
		}

		public static void WriteFormatted(TraceLevel level, Exception ex)
		{
			if (level <= Switch.Level)
			{
				ReviewerTrace.WriteLine(TraceFormatter.TraceFormat(ex));
			}
		}

		public static void WriteFormatted(TraceLevel level, string message, params object[] args)
		{
			if (level <= Switch.Level)
			{
				ReviewerTrace.WriteLine(TraceFormatter.TraceFormat(Switch.DisplayName, level, message, args));
			}
		}
	}
}

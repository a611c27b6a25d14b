/*
 * Gates application trace messages on a switch named Application: each write goes out through
 * ReviewerTrace only when its level passes that switch, formatted by TraceFormatter.
 */
using System;
using System.Diagnostics;

namespace Reviewer.Common.Diagnostics
{
	public class ApplicationTracer : Tracer
	{
		private static new TraceSwitch Switch;

		static ApplicationTracer() 
		{
			Switch = new TraceSwitch(TraceSwitchNames.Application, TraceSwitchNames.Application);
		}
		public static TraceLevel Level { set { Switch.Level = value; } }

		public static void WriteFormatted(TraceLevel level, string message)
		{
			// A message passes when its level is at or below the switch; Warning (2) passes a
			// switch set to Info (3), Verbose (4) does not.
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

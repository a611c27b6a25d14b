/*
 * Level-gated tracing for IO messages: each overload checks the IO switch before formatting, so a
 * filtered-out message costs only a comparison.
 */
using System;
using System.Diagnostics;

namespace Reviewer.Common.Diagnostics
{
	public class IOTracer : Tracer
	{
		private static new TraceSwitch Switch;

		static IOTracer() 
		{
			Switch = new TraceSwitch(TraceSwitchNames.IO, TraceSwitchNames.IO);
		}
		/// <summary>
		/// Write-only threshold.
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
			// args fill the placeholders in message through string.Format; a placeholder with no
			// matching argument throws FormatException here.
			if (level <= Switch.Level)
			{
				ReviewerTrace.WriteLine(TraceFormatter.TraceFormat(Switch.DisplayName, level, message, args));
			}
		}
	}
}

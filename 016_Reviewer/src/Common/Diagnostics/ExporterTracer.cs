/*
 * Writes export trace messages through ReviewerTrace when their level passes the Export switch;
 * messages above that level are dropped before any formatting.
 */
using System;
using System.Diagnostics;

namespace Reviewer.Common.Diagnostics
{
	public class ExporterTracer : Tracer
	{
		private static new TraceSwitch Switch;

		static ExporterTracer() 
		{
			Switch = new TraceSwitch(TraceSwitchNames.Export, TraceSwitchNames.Export);
		}
		/// <summary>
		/// Write-only; the new level applies to all later writes.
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
				// Exceptions become a block listing each inner exception, with no [Export] or
				// level tag.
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

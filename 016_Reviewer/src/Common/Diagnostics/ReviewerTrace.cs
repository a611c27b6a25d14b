/*
 * Thin static wrapper over System.Diagnostics.Trace: every write method hands its arguments
 * straight through, so output goes to whatever listeners Trace has.
 */
using System.Diagnostics;

namespace Reviewer.Common.Diagnostics
{
	public class ReviewerTrace
	{
		public static ReviewerTraceLevel GetLevel()
		{
			return ReviewerTraceLevel.Custom;
		}

		public static void SetLevel(ReviewerTraceLevel level)
		{
		}

		public static void Write(object value)
		{
			Trace.Write(value);
		}
		public static void Write(string message)
		{
			Trace.Write(message);
		}

		/// <summary>
		/// The tracers send each formatted message through here, so each becomes one line in the
		/// Trace output.
		/// </summary>
		public static void WriteLine(string message)
		{
			Trace.WriteLine(message);
		}

		public static void WriteIf(bool condition, object value)
		{
			Trace.WriteIf(condition, value);
		}

		public static void WriteIf(bool condition, string message)
		{
			Trace.WriteIf(condition, message);
		}

		public static void WriteLineIf(bool condition, object value)
		{
			Trace.WriteLineIf(condition, value);
		}

		public static void WriteLineIf(bool condition, string message)
		{
			Trace.WriteLineIf(condition, message);
		}
	}
}

/*
 * Builds trace text. The tracers use the name-level-message overloads, which prepend [name], then
 * a numeric level tag, then the app domain name and a time stamp; the exception overload builds a
 * multi-line block from an exception chain and stamps it the same way.
 */
using System;
using System.Diagnostics;

namespace Reviewer.Common.Diagnostics
{
	public class TraceFormatter
	{
		/// <summary>
		/// Add trace options to trace format
		/// </summary>
		public static string TraceFormat(string message, TraceOptions options)
		{
			string traceMessage = string.Empty;

			switch (options)
			{
				case TraceOptions.DateTime:
					traceMessage += "[";
					traceMessage += DateTime.Now.ToShortDateString();
					traceMessage += " ";
					traceMessage += DateTime.Now.ToString("HH:mm:ss:ffff");
					traceMessage += "]";
					break;

				case TraceOptions.None:
					break;

				case TraceOptions.Callstack:
					StackTrace trace = new StackTrace();
					break;

				case TraceOptions.LogicalOperationStack:
					break;

				case TraceOptions.ProcessId:
					break;

				case TraceOptions.ThreadId:
					break;

				default:
					break;
			}

			// With None or any option other than DateTime the prefix is empty, so the result is a
			// space followed by message.
			traceMessage += " " + message;

			return traceMessage;
		}

		public static string TraceFormat(Exception ex)
		{
			string traceMessage = Environment.NewLine;
			traceMessage += "----------" + Environment.NewLine;
			traceMessage += "EXCEPTION START" + Environment.NewLine;

			Exception currentException = ex;
			// Walks the InnerException chain outermost first, one section per exception with
			// message, source and stack.
			while (currentException != null)
			{
				traceMessage += "----------";
				traceMessage += Environment.NewLine + Environment.NewLine;
				traceMessage += currentException.Message + Environment.NewLine;
				traceMessage += "SOURCE: " + currentException.Source + Environment.NewLine;
				traceMessage += "STACK: " + currentException.StackTrace + Environment.NewLine;
				traceMessage += Environment.NewLine;
				currentException = currentException.InnerException;
			}

			traceMessage += Environment.NewLine;
			traceMessage += "----------" + Environment.NewLine;
			traceMessage += "EXCEPTION END" + Environment.NewLine;
			traceMessage += "----------" + Environment.NewLine;
			traceMessage += Environment.NewLine;

			return TraceFormat(traceMessage);
		}

		public static string TraceFormat(string message)
		{
			// Result is [domain][short date HH:mm:ss:ffff] followed directly by message; the date
			// follows the current culture and seconds keep four fractional digits after a colon.
			string dateTime = "[" + AppDomain.CurrentDomain.FriendlyName + "]";
			dateTime += "[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToString("HH:mm:ss:ffff") + "]";
			dateTime += message;

			return dateTime;
		}

		public static string TraceFormat(TraceLevel traceLevel, string message)
		{
			// Verbose through Error map to tags [4] down to [1], matching TraceLevel's numeric
			// values; Off or any other value yields an empty string.
			switch (traceLevel)
			{
				case TraceLevel.Verbose:
					return TraceFormat("[4]" + message);

				case TraceLevel.Info:
					return TraceFormat("[3]" + message);

				case TraceLevel.Warning:
					return TraceFormat("[2]" + message);

				case TraceLevel.Error:
					return TraceFormat("[1]" + message);

				default:
					return string.Empty;
			}
		}

		public static string TraceFormat(string traceName, TraceLevel traceLevel, string message)
		{
			message = "[" + traceName + "]" + message;

			return TraceFormat(traceLevel, message);
		}

		public static string TraceFormat(string traceName, TraceLevel traceLevel, string message, params object[] args)
		{
			// Example: traceName IO, message "read {0}", args 5 gives [IO]read 5 before the level
			// tag is added.
			message = string.Format("[" + traceName + "]" + message, args);

			return TraceFormat(traceLevel, message);
		}
	}
}

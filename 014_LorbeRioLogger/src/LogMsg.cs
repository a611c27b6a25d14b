/*
 * Static logging front end: each level method formats its text with String.Format, then Msg drops
 * it unless the subsystem's level allows it, passes the raw text to the optional watcher and
 * writes a bracketed, timestamped line to System.Diagnostics.Trace. Start loads the XML level file
 * through LogSubsystem.LoadXmlLogLevels, and each LogSubsystem constructor locks and reads that
 * loaded document, so Start has to run before subsystems are constructed. The Dump array overloads
 * and the MsgHdr helpers only build and return strings.
 */
using System;
using System.Text;
using System.Diagnostics;

namespace LorbeRio.Logger
{
	/// <summary>
	///		This class is the basic logging class from this module. It sends all the logging
	///		to the trace output.
	/// </summary>
	public class LogMsg
	{
		#region Private Members
		/// <summary>
		///		The application name.
		/// </summary>
		static string			s_AppName	= "Unset";

		/// <summary>
		/// Single watcher shared by all callers; null means none, and assigning through Watcher
		/// replaces whatever was there.
		/// </summary>
		static LogWatcher		s_LogWatcher		= null;
		#endregion

		#region Public Members
		/// <summary>
		///		Prototype for the Logging watchers.
		/// </summary>
		public delegate void LogWatcher( LogLevel level, LogSubsystem subsystem, string msg );

		/// <summary>
		///		Return the current application name.
		/// </summary>
		public static string AppName
		{
			get { return s_AppName; }
		}

		/// <summary>
		///		The current watcher
		/// </summary>
		public static LogWatcher Watcher
		{
			get { return s_LogWatcher; }
			set { s_LogWatcher = value; }
		}
		#endregion

		#region Global Operations
		public static void Start( string configDir, string appName )
		{
			s_AppName = appName;

			// Sets the XML path under configDir, creating the directory if absent, and ensures the
			// document has a root with a loglevels element, without writing the file.
			LogSubsystem.LoadXmlLogLevels( configDir );
			Restart();

			System.Diagnostics.Trace.AutoFlush = true;
		}

		public static void Restart()
		{
		}

		public static void Stop()
		{
		}

		private static void ForceClose()
		{
		}
		#endregion

		#region Private Operations
		/// <summary>
		/// The watcher is called before the trace write and is not guarded, so an exception from it
		/// skips the trace output. CheckLevel is consulted first, so a message that the subsystem's
		/// level does not allow is dropped.
		/// </summary>
		private static void Msg( LogLevel level, LogSubsystem subsystem, string msg )
		{
			// CheckLevel passes when the message level's number is at or below the subsystem's: a
			// subsystem at the default Warn (2) lets Error (1) and Warn (2) through and drops Info
			// (4) and above.
			if ( !subsystem.CheckLevel( level ) )
				return;

			if ( s_LogWatcher != null )
			{
				// The watcher gets the bare message, without the bracketed name or timestamp added
				// below, and only for messages that passed the level check.
				s_LogWatcher( level, subsystem, msg );
			}
			
			// Any exception from building or writing the line is swallowed, so a failing trace
			// listener never reaches the logging caller.
			try
			{
				StringBuilder temp = new StringBuilder();

				temp.Append( "[" );
				temp.Append( subsystem.Name );
				temp.Append( "] " );
				temp.Append( DateTime.Now.ToString() );
				temp.Append( ": " );
				temp.Append( msg );

				// Produces a line such as "[LorbeRio.Logger] <local time in the current culture's
				// format>: text".
				System.Diagnostics.Trace.WriteLine( temp.ToString() );
				// Flushes each line itself, so output is not held back even when Start has not
				// turned on AutoFlush.
				System.Diagnostics.Trace.Flush();
			}
			catch
			{
			}
		}
		#endregion

		#region Generic methods & functions
		public static void Error( LogSubsystem subsystem, Exception exception )
		{
			string msg = String.Format("Unexpected exception caught. Reason {0}", exception.Message);

			Msg( LogLevel.Error, subsystem, msg );
			Msg( LogLevel.Error, subsystem, exception.StackTrace );
		}

		public static void Error( LogSubsystem subsystem, string  msg )
		{
			// The text goes out unformatted, as in the single-string Dump, so braces in it are
			// kept as written.
			string temp = msg;
			Msg( LogLevel.Error, subsystem, temp );
		}

		public static void Error( LogSubsystem subsystem, string msg, string p1 )
		{
			// Formatting runs before Msg checks the level, so its cost is paid even for dropped
			// messages, and a FormatException from a bad format string reaches the caller because
			// it is outside Msg's try block.
			string temp = String.Format( msg, p1 );
			Msg( LogLevel.Error, subsystem, temp );
		}

		public static void Error( LogSubsystem subsystem, string msg, string p1, string p2 )
		{
			string temp = String.Format( msg, p1, p2 );
			Msg( LogLevel.Error, subsystem, temp );
		}

		public static void Error( LogSubsystem subsystem, string msg, string p1, string p2, string p3 )
		{
			string temp = String.Format( msg, p1, p2, p3 );
			Msg( LogLevel.Error, subsystem, temp );
		}

		public static void Warn( LogSubsystem subsystem, string msg )
		{
			// Passing the text through String.Format with no arguments turns "{{" into "{", and a
			// lone brace or a placeholder such as {0} throws FormatException.
			string temp = String.Format( msg );
			Msg( LogLevel.Warn, subsystem, temp );
		}
		public static void Warn( LogSubsystem subsystem, string msg, string p1 )
		{
			string temp = String.Format( msg, p1 );
			Msg( LogLevel.Warn, subsystem, temp );
		}
		public static void Warn( LogSubsystem subsystem, string msg, string p1, string p2 )
		{
			string temp = String.Format( msg, p1, p2 );
			Msg( LogLevel.Warn, subsystem, temp );
		}
		public static void Warn( LogSubsystem subsystem, string msg, string p1, string p2, string p3 )
		{
			string temp = String.Format( msg, p1, p2, p3 );
			Msg( LogLevel.Warn, subsystem, temp );
		}
		public static void Warn( LogSubsystem subsystem, Exception exception )
		{
			string msg = String.Format("Unexpected exception caught. Reason {0}", exception.Message);

			Msg( LogLevel.Warn, subsystem, msg );
			Msg( LogLevel.Warn, subsystem, exception.StackTrace );
		}

		public static void Info( LogSubsystem subsystem, string msg )
		{
			string temp = String.Format( msg );
			Msg( LogLevel.Info, subsystem, temp );
		}
		public static void Info( LogSubsystem subsystem, string msg, string p1 )
		{
			string temp = String.Format( msg, p1 );
			Msg( LogLevel.Info, subsystem, temp );
		}
		public static void Info( LogSubsystem subsystem, string msg, string p1, string p2 )
		{
			string temp = String.Format( msg, p1, p2 );
			Msg( LogLevel.Info, subsystem, temp );
		}
		public static void Info( LogSubsystem subsystem, string msg, string p1, string p2, string p3 )
		{
			string temp = String.Format( msg, p1, p2, p3 );
			Msg( LogLevel.Info, subsystem, temp );
		}

		public static void Trace( LogSubsystem subsystem, string msg )
		{
			string temp = String.Format( msg );
			Msg( LogLevel.Trace, subsystem, temp );
		}
		public static void Trace( LogSubsystem subsystem, string msg, string p1 )
		{
			string temp = String.Format( msg, p1 );
			Msg( LogLevel.Trace, subsystem, temp );
		}
		public static void Trace( LogSubsystem subsystem, string msg, string p1, string p2 )
		{
			string temp = String.Format( msg, p1, p2 );
			Msg( LogLevel.Trace, subsystem, temp );
		}
		public static void Trace( LogSubsystem subsystem, string msg, string p1, string p2, string p3 )
		{
			string temp = String.Format( msg, p1, p2, p3 );
			Msg( LogLevel.Trace, subsystem, temp );
		}

		public static void Dump( LogSubsystem subsystem, string msg )
		{
			Msg( LogLevel.Dump, subsystem, msg );
		}
		public static void Dump( LogSubsystem subsystem, string msg, string p1 )
		{
			string temp = String.Format( msg, p1 );
			Msg( LogLevel.Dump, subsystem, temp );
		}
		public static void Dump( LogSubsystem subsystem, string msg, string p1, string p2 )
		{
			string temp = String.Format( msg, p1, p2 );
			Msg( LogLevel.Dump, subsystem, temp );
		}
		public static void Dump( LogSubsystem subsystem, string msg, string p1, string p2, string p3 )
		{
			string temp = String.Format( msg, p1, p2, p3 );
			Msg( LogLevel.Dump, subsystem, temp );
		}

		/// <summary>
		/// Writes 16 values per line: margin, the element index as four lowercase hex digits and ".
		/// ", then space-separated uppercase hex values, each line ending in CRLF; an empty array
		/// gives an empty string.
		/// </summary>
		public static string Dump( string margin, ushort[] data )
		{
			StringBuilder temp = new StringBuilder();
			int dataCount = data.Length;
			int curCount = 0;
			string dataLine = "";
			bool marginOnce = false;

			// Dump the array in lines of 16 characters.
			while ( curCount < dataCount )
			{
				// Print the index.
				string line = margin + curCount.ToString("x04") + ". ";
				string curLine = "";

				// Write the next group of bytes.
				for ( int index = 0; curCount < dataCount && index < 16; index++, curCount++ )
				{
					ushort value = data[curCount];

					if ( curLine.Length > 0 )
						curLine += " ";
					curLine += value.ToString("X04");
				}

				// When the content of the data is the same do not put out
				// additional lines and only once the standard margin.
				if ( dataLine.CompareTo( curLine ) == 0 )
				{
					// marginOnce keeps the placeholder to one per run and is cleared at the next
					// differing line, so a later run gets its own placeholder.
					if ( !marginOnce )
					{
						marginOnce = true;
						temp.Append( margin + "...\r\n" );
					}
				}
				else
				{
					marginOnce = false;
					temp.Append( line );
					temp.Append( curLine );
					temp.Append( "\r\n" );
				}

				// Updated for skipped chunks too, so each chunk is compared with its immediate
				// predecessor rather than the last printed one.
				dataLine = curLine;
			}

			return temp.ToString();
		}

		/// <summary>
		/// Same layout with two hex digits per byte: for 40 zero bytes, offset 0000 prints sixteen
		/// "00", offset 0010 repeats it and becomes margin + "...", and offset 0020 holds only
		/// eight values, so its text differs and prints.
		/// </summary>
		public static string Dump( string margin, byte[] data )
		{
			StringBuilder temp = new StringBuilder();
			int dataCount = data.Length;
			int curCount = 0;
			string dataLine = "";
			bool marginOnce = false;

			// Dump the array in lines of 16 characters.
			while ( curCount < dataCount )
			{
				// Print the index.
				string line = margin + curCount.ToString("x04") + ". ";
				string curLine = "";

				// Write the next group of bytes.
				for ( int index = 0; curCount < dataCount && index < 16; index++, curCount++ )
				{
					byte value = data[curCount];

					if ( curLine.Length > 0 )
						curLine += " ";
					curLine += value.ToString("X02");
				}

				// When the content of the data is the same do not put out
				// additional lines and only once the standard margin.
				if ( dataLine.CompareTo( curLine ) == 0 )
				{
					if ( !marginOnce )
					{
						marginOnce = true;
						temp.Append( margin + "...\r\n" );
					}
				}
				else
				{
					marginOnce = false;
					temp.Append( line );
					temp.Append( curLine );
					temp.Append( "\r\n" );
				}

				dataLine = curLine;
			}

			return temp.ToString();
		}

		/// <summary>
		/// Each MsgHdr overload forwards its extra strings to MsgHdrArr.
		/// </summary>
		public static string MsgHdr( string name, string jobName )
		{
			return MsgHdrArr( name, jobName );
		}
		public static string MsgHdr( string name, string jobName, string p1 )
		{
			return MsgHdrArr( name, jobName, p1 );
		}
		public static string MsgHdr( string name, string jobName, string p1, string p2 )
		{
			return MsgHdrArr( name, jobName, p1, p2 );
		}
		public static string MsgHdr( string name, string jobName, string p1, string p2, string p3 )
		{
			return MsgHdrArr( name, jobName, p1, p2, p3 );
		}
		/// <summary>
		/// Starts with "name [jobName]" and puts each extra string on its own line after CRLF and a
		/// tab; MsgHdr("Copy", "J1", "a") returns "Copy [J1]\r\n\ta", and with no extras only the
		/// first part is returned.
		/// </summary>
		public static string MsgHdrArr( string name, string jobName, params string[] lines )
		{
			StringBuilder temp = new StringBuilder();

			temp.Append( String.Format( "{0} [{1}]", name, jobName ) );

			foreach( string line in lines )
			{
				temp.Append( "\r\n\t" );
				temp.Append( line );
			}

			return temp.ToString();
		}
		#endregion
	}
}

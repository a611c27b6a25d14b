/*
 * Switch names passed to the tracers' TraceSwitch constructors as both display name and
 * description.
 */
namespace Reviewer.Common.Diagnostics
{
	public class TraceSwitchNames
	{
		public const string Application		= "Application";
		public const string UserInterface	= "UserInterface";
		public const string Export			= "Export";
		public const string IO				= "IO";
		public const string Device			= "Device";
	}
}

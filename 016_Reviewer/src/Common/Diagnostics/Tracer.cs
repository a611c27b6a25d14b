using System.Diagnostics;

namespace Reviewer.Common.Diagnostics
{
	public abstract class Tracer
	{
		/// <summary>
		/// One static field shared by every subclass; each tracer's static constructor overwrites
		/// it.
		/// </summary>
		public static TraceSwitch Switch;
	}
}

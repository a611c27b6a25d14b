using System.Diagnostics;

namespace Reviewer.Common.Diagnostics
{
	public abstract class Tracer
	{
		/// <summary>
		/// Each tracer hides this field with a switch of its own, so that each keeps its own level
		/// and name.
		/// </summary>
		public static TraceSwitch Switch;
	}
}

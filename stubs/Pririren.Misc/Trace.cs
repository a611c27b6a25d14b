// Stand-in for the vendor's Pririren.Misc library, which no package registry serves. It holds
// only what its callers use: the trace hook that 017's provider, browser and query interfaces
// inherit and that 016's DicomPhiBrowser keeps.
namespace Pririren.Misc
{
	/// <summary>
	/// Receives one line of trace text.
	/// </summary>
	public delegate void TraceDelegate(string message);

	/// <summary>
	/// Something that can be handed a trace hook.
	/// </summary>
	public interface ITrace
	{
		TraceDelegate Trace { set; }
	}
}

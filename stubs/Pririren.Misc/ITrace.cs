// Stand-in for the vendor's Pririren.Misc trace hook: a component that can be handed a method to write its trace lines to.
namespace Pririren.Misc
{
    public delegate void TraceDelegate(string message);

    public interface ITrace
    {
        TraceDelegate Trace { set; }
    }
}

/*
 * Trace verbosity levels ordered from Off (0) to Extreme, followed by Custom.
 */
namespace Reviewer.Common.Diagnostics
{
    public enum ReviewerTraceLevel
    {
        Off,
        Low,
        Medium,
        High,
        Extreme,
        Custom
    }
}

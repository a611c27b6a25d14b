/*
 * Ordered levels: a subsystem logs messages whose value is at or below its own.
 */
namespace LorbeRio.Logger
{
	public enum LogLevel
	{
		Error= 1,
		Warn = 2,
		Info = 4,
		Trace= 8,
		Dump = 16
	}
}

/*
 * Holds priority code constants whose numeric values don't follow rank: Medium 0, High 1, Low 2.
 */
namespace LorbeRio.Common.Lib.DicomStreams
{
	/// <summary>
    /// Summary description for Priorities.
	/// </summary>
	public class Priorities
	{
        public const ushort Low = 0x0002;
        public const ushort Medium = 0x0000;
        public const ushort High = 0x0001;

        public Priorities()
        {
        }
    }
}

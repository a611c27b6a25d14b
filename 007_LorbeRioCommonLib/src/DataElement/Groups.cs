/*
 * Defines a single ushort group number constant, 0x0000.
 */
namespace LorbeRio.Common.Lib.DataElement
{
	public class Groups
	{
		public const ushort CommandGroup = 0x0000;
	}
}

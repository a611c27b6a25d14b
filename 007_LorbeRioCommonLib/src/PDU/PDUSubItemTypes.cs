/*
 * Byte codes naming each PDU sub-item type; UserInformation.ReadData switches on them to pick
 * which sub-item to read next.
 */
namespace LorbeRio.Common.Lib.PDU
{
	/// <summary>
	/// All of the packet identifiers that PDU support
	/// </summary>
	public class PDUSubItemTypes
	{
		public const byte ApplicationContext = 0x10;
		public const byte PresentationContext = 0x20;
		public const byte PresentationContextAc = 0x21;
		public const byte AbstractSyntax = 0x30;
		public const byte TransferSyntax = 0x40;
		public const byte UserInformation = 0x50;
		/// <summary>
		/// MaximumLength through ImplementationVersion are read by UserInformation from inside its
		/// own body.
		/// </summary>
		public const byte MaximumLength = 0x51;
		public const byte ImplementationClass = 0x52;
		public const byte SCPSCURoleSelect = 0x54;
		public const byte ImplementationVersion = 0x55;

		public PDUSubItemTypes()
		{
		}
	}
}

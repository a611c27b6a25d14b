/*
 * Lists DICOM message command codes as ushort constants, where each response code is its request
 * code with the top bit 0x8000 set.
 */
namespace LorbeRio.Common.Lib.DataElement
{
	public class Commands
	{		
	  /// <summary>
	  /// Zero marks the absence of a command, and no request or response code below uses it.
	  /// </summary>
	  public const ushort NotACommand		=   0x0000;
		public const ushort CStoreRQ			=   0x0001;
		/// <summary>
		/// For example, CStoreRQ 0x0001 plus the 0x8000 response bit gives 0x8001, and every
		/// request and response pair below follows this rule.
		/// </summary>
		public const ushort CStoreRSP			=   0x8001;
		public const ushort CGetRQ				=   0x0010;
		public const ushort CGetRSP				=   0x8010;
		public const ushort CFindRQ				=   0x0020;
		public const ushort CFindRSP			=   0x8020;
		public const ushort CMoveRQ				=   0x0021;
		public const ushort CMoveRSP			=   0x8021;
		public const ushort CEchoRQ				=   0x0030;
		public const ushort CEchoRSP			=   0x8030;
		public const ushort NEventReportRQ	=   0x0100;
		public const ushort NEventReportRSP	=   0x8100;
		public const ushort NGetRQ				=   0x0110;
		public const ushort NGetRSP				=   0x8110;
		public const ushort NSetRQ				=   0x0120;
		public const ushort NSetRSP				=   0x8120;
		public const ushort NActionRQ			=   0x0130;
		public const ushort NActionRSP			=   0x8130;
		public const ushort NCreateRQ			=   0x0140;
		public const ushort NCreateRSP		=   0x8140;
		public const ushort NDeleteRQ			=   0x0150;
		public const ushort NDeleteRSP		=   0x8150;
		public const ushort CCancelRQ			=   0x0FFF;
	}
}

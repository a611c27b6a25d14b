namespace LorbeRio.Common.Lib.PDU
{
	/// <summary>
	/// The one-byte PDU type values that PDUBase.ReadPDU switches on and each PDU passes to its base.
	/// </summary>
	public static class PduType
	{
		public const byte AAssociateRq = 0x01;
		public const byte AAssociateAc = 0x02;
		public const byte AAssociateRj = 0x03;
		public const byte PDataTF = 0x04;
		public const byte AReleaseRq = 0x05;
		public const byte AReleaseRp = 0x06;
		public const byte AAbortRq = 0x07;
	}
}

/*
 * Named numbers for the product code: the product nibble held in the top four bits, the edition
 * values held in bits 20-27, and the option flags held in the low 20 bits.
 */
using System;


namespace Reviewer.Common.Activation
{
	public struct ActivationCodes
	{
		/// <summary>
		/// Compared with the top four bits of a product code; ActivationEntryFactory and
		/// InstallationInfo reject any code whose top nibble differs.
		/// </summary>
		public const uint ProductCode = 0x0000000A;
		public const uint CDEditionCode = 0x00000001;

		[Obsolete("No longer implemented", false)]
		public const uint StandardEditionCode = 0x00000002;
		public const uint AdministratorEditionCode = 0x00000003;
		public const uint ObstetricsEditionCode = 0x00000004;
		public const uint EMREditionCode = 0x00000005;
		public const uint MDEditionCode = 0x00000006;
		public const uint TwoDicomCode = 0x00000007;
		public const uint EmbeddedCode = 0x00000008;
		public const uint Importer = 0x00000009;
		public const uint RScan = 0x0000000A;
		public const uint VertexViewer = 0x0000000B;
		public const uint EnterpriseEditionCode = 0x000000FF;
		/// <summary>
		/// The option codes below are single bit flags that may be combined, unlike the edition
		/// codes above.
		/// </summary>
		public const uint ActivatedOptionCode = 0x00000001;
		public const uint DuetOptionCode = 0x00000002;
		public const uint SeOptionCode = 0x00000004;
		public const uint SonyInternalOptionCode = 0x00000008;
		public const uint PlusOptionCode = 0x00000010;
	}
}

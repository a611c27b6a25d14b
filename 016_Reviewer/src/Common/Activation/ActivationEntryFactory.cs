/*
 * Decodes a 32-bit product code into activation entries. The top nibble must equal
 * ActivationCodes.ProductCode, bits 20-27 pick at most one edition entry, and the low 20 bits add
 * option entries after it.
 */
using System.Collections.Generic;

namespace Reviewer.Common.Activation
{
	public class ActivationEntryFactory
	{
		public static List<ActivationEntry> CreateEntries(uint pCode)
		{
			uint pCodeVrsn				= 0;
			List<ActivationEntry> entries = new List<ActivationEntry>();

			// Codes from another product yield an empty list, which leaves ActivationInfo with no
			// features.
			if((pCode >> 28) != ActivationCodes.ProductCode)
				return entries;

			// Example: 0xA0100003 gives edition (0xA0100003 >> 20) & 0xFF = 0x01, the CD edition.
			// An edition with no branch below, such as 0 or 2, adds no edition entry.
			pCodeVrsn					= ((pCode >> 20) & 0x000000FF);

			// add base codes
			if(pCodeVrsn == ActivationCodes.AdministratorEditionCode)
				entries.Add(new ActivationEntryAdministrator());

			if(pCodeVrsn == ActivationCodes.ObstetricsEditionCode) 
				entries.Add(new ActivationEntryObstetrics());

			if(pCodeVrsn == ActivationCodes.EnterpriseEditionCode)
				entries.Add(new ActivationEntryEnterprise());

			if (pCodeVrsn == ActivationCodes.CDEditionCode)
				entries.Add(new ActivationEntryCd());

			if (pCodeVrsn == ActivationCodes.MDEditionCode)
				entries.Add(new ActivationEntryMd());

			if (pCodeVrsn == ActivationCodes.EMREditionCode)
				entries.Add(new ActivationEntryEmr());

			if (pCodeVrsn == 7)
				entries.Add(new ActivationEntryTwoDicom());

			if (pCodeVrsn == 8)
				entries.Add(new ActivationEntryEmbedded());

			if (pCodeVrsn == 9)
				entries.Add(new ActivationEntryImporter());

			if (pCodeVrsn == 10)
				entries.Add(new ActivationEntryRScan());

			if (pCodeVrsn == 11)
				entries.Add(new ActivationEntryVertexViewer());


			// Continuing the example, options 0x00003 add the Duet entry (bit 1) and then the
			// Activated entry (bit 0). Only bits 0 to 4 are read, and none of them creates
			// ActivationEntryRimage.
			uint options			= pCode & 0x000FFFFF;

			if((options & 0x00000002) == 0x00000002)
				entries.Add(new ActivationEntryDuet());

			if((options & 0x00000004) == 0x00000004)
				entries.Add(new ActivationEntrySe());

			if((options & 0x00000001) == 0x00000001)
				entries.Add(new ActivationEntryActivated());

			if ((options & 0x00000008) == 0x00000008)
				entries.Add(new ActivationEntrySony());

			if ((options & 0x00000010) == 0x00000010)
				entries.Add(new ActivationEntryPlus());

			return entries;
		}

	}
}

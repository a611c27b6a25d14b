/*
 * Holds one installation record: the install date, an 8-byte machine id and the 32-bit product
 * code, serialized as a fixed 17-byte array for ActivationManager to encrypt and store. The
 * machine id is the first eight ASCII bytes of the BIOS serial number read over WMI. IsValid
 * checks the product nibble and edition and, when the current activation grants
 * DynamicConfiguration, that the stored id matches this machine. AddProductCode merges a new
 * code's edition and option bits into the current one.
 */
using System;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Security;
using System.Text;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.Activation;

namespace Reviewer.Common.Activation
{
	public class InstallationInfo
	{
		/// <summary>
		/// The 17 bytes are day, month, a two-byte year, the eight-byte id, the four-byte product
		/// code and one pad byte.
		/// </summary>
		const int maxLength				= 17;
		const int installationIdLength	= 8;
		const int trialDays				= 30;

		#region Public


		/// <summary>
		/// The defaults describe 1 January 1900 with a zeroed id and product code 0, which fails
		/// IsValid's product nibble check.
		/// </summary>
		public InstallationInfo()
		{
			installationDay				= 1;
			installationMonth			= 1;
			installationYear			= 1900;
			installationId				= new byte[installationIdLength];
			productCode					= 0;
		}

		public static InstallationInfo CreateNew()
		{
			InstallationInfo hInfo		= new InstallationInfo();
			hInfo.SetInstallationId(getMachineInstallationId());
			hInfo.SetInstallDate(DateTime.Now);
			// 0xA0000000 has the product nibble with edition 0 and no options, so IsValid rejects
			// it until an edition is written, as WriteInitialInstallationInformation does.
			hInfo.SetProductCode(0xA0000000);

			return hInfo;
		}

		public DateTime GetInstallDate()
		{
			return new DateTime(installationYear, installationMonth, installationDay);
		}

		public void SetInstallDate(DateTime dt)
		{
			installationMonth			= (byte)dt.Month;
			installationDay				= (byte)dt.Day;
			installationYear			= (ushort)dt.Year;
		}

		public byte[] GetInstallationId()
		{
			return installationId;
		}

		private void SetInstallationId(byte[] id)
		{
			// Ids must be exactly eight bytes to match the fixed slots in ReadBytes and GetBytes.
			if(id.Length != installationIdLength)
				throw new Exception("Invalid installation id length");

			installationId				= id;
		}

		public bool IsValid()
		{

			// The machine check depends on the features of ActivationManager.Activation, which is
			// built from the stored record's product code.
			if (ActivationManager.Activation.DynamicConfiguration())
			{
				byte[] hostId			= GetInstallationId();
				byte[] machineId		= getMachineInstallationId();

				// The stored id's length bounds the loop; both ids are eight bytes here, so every
				// byte is compared.
				if (hostId.Length > machineId.Length)
				{
					return false;
				}

				for (int idx		= 0; idx < hostId.Length; idx++)
				{
					if (hostId[idx] != machineId[idx])
					{
						return false;
					}
				}
			}

			// Example: 0xA0600002 >> 28 is 0xA, so it passes, and its edition 6 then passes the
			// switch.
			if (GetProductCode() >> 28 != ActivationCodes.ProductCode)
				return false;

			uint edition			= GetEdition();
			// Edition 2 and any undefined value fall to the default case and make the record
			// invalid.
			switch (edition)
			{
				case ActivationCodes.CDEditionCode:
				case ActivationCodes.AdministratorEditionCode:
				case ActivationCodes.ObstetricsEditionCode:
				case ActivationCodes.EnterpriseEditionCode:
				case ActivationCodes.MDEditionCode:
				case ActivationCodes.EMREditionCode:
				case ActivationCodes.TwoDicomCode:
				case ActivationCodes.EmbeddedCode:
				case ActivationCodes.Importer:
				case ActivationCodes.RScan:
				case ActivationCodes.VertexViewer:
					break;
				default:
					ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, "");
					return false;
			}

			return true;
		}

		public uint GetEdition()
		{
			return (productCode >> 20) & 0x000000FF;
		}

		public uint GetProductCode()
		{
			return productCode;
		}

		public void SetProductCode(uint pCode)
		{
			productCode					= pCode;
		}

		/// <summary>
		/// Example: the current code 0xA0100001 (CD, activated) merged with 0xA0000010 (edition 0,
		/// option 0x10) keeps edition 1 and gives 0xA0100011.
		/// </summary>
		public void AddProductCode(uint pCode)
		{
			// A code without the product nibble sets the current code to 0 instead of leaving it
			// unchanged.
			if ((pCode >> 28) != ActivationCodes.ProductCode)
			{
				productCode				= 0;
				return;
			}

			uint oldOptions				= productCode & 0x000FFFFF;
			uint oldEdition				= (productCode >> 20) & 0x000000FF;

			uint newEdition				= (pCode >> 20) & 0x000000FF;
			uint newEditionParts		= newEdition;

			// Edition 0 in the new code means the current edition is kept.
			if(newEdition == 0)
				newEditionParts			= oldEdition;

			uint editionParts			= pCode & 0x000FFFFF;

			uint totalParts				= 0;

			// On an edition change, the old Activated bit (bit 0) is dropped before the new
			// options are ORed in; the new code can still set that bit again.
			if (oldEdition != newEditionParts)
			
				// clear out licensing since edition changed
				totalParts				= (oldOptions & 0xFFFFFFFE) | editionParts;
			else
				totalParts				= oldOptions  | editionParts;
			

			// Uses the same byte packing and big-endian reassembly as
			// ActivationManager.WriteInitialInstallationInformation.
			byte[] bytes		= new byte[4];
			bytes[0]			= (byte)(0xA0 | (byte)((newEditionParts & 0x000000F0) >> 4));
			bytes[1]			= (byte)(((newEditionParts & 0x0000000F) << 4) | ((totalParts & 0x000F0000) >> 16));
			bytes[2]			= (byte)((totalParts & 0x0000FF00) >> 8);

			bytes[3]			= (byte)(totalParts & 0x000000FF);

			if(BitConverter.IsLittleEndian)
				Array.Reverse(bytes);

			uint installationCode	= BitConverter.ToUInt32(bytes, 0);

			productCode				= installationCode;
		}

		#endregion

		#region Strings

		/// <summary>
		/// Multi-byte fields use BitConverter's machine byte order, which matches GetBytes on the
		/// same platform.
		/// </summary>
		public void ReadBytes(byte[] bytes)
		{
			if (bytes.Length != maxLength)
				throw new Exception("Invalid installation information length");

			installationDay		= bytes[0];
			installationMonth	= bytes[1];
			installationYear	= BitConverter.ToUInt16(bytes, 2);

			installationId[0]	= bytes[4];
			installationId[1]	= bytes[5];
			installationId[2]	= bytes[6];
			installationId[3]	= bytes[7];
			installationId[4]	= bytes[8];
			installationId[5]	= bytes[9];
			installationId[6]	= bytes[10];
			installationId[7]	= bytes[11];

			productCode			= BitConverter.ToUInt32(bytes, 12);

		}

		public byte[] GetBytes()
		{
			byte[] year		= BitConverter.GetBytes(installationYear);
			byte[] product	= BitConverter.GetBytes(productCode);
			Random random   = new Random();

			// The last byte is filler that ReadBytes ignores; it only keeps the length at 17.
			return new byte[] {
								installationDay,
								installationMonth,
								year[0],
								year[1],

								installationId[0],
								installationId[1],
								installationId[2],
								installationId[3],
								installationId[4],
								installationId[5],
								installationId[6],
								installationId[7],

								product[0],
								product[1],
								product[2],
								product[3],


								//pad
								
								(byte)random.Next(0, 255),
							};
		}

		#endregion

		#region Private

		private byte	installationDay;
		private byte	installationMonth;
		private ushort	installationYear;

		private byte[]	installationId;
		private uint	productCode;
		#endregion

		//helpers -----------------------------------------------

		private static string readBiosSerialNumber()
		{
			// The first BIOS object whose SerialNumber reads without error is used; a null or
			// failing property moves on to the next object.
			string theQuery = "SELECT * FROM Win32_BIOS";
			try
			{
				ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", theQuery);
				foreach (ManagementObject queryObj in searcher.Get())
				{
					try
					{
						return queryObj.GetPropertyValue("SerialNumber").ToString();

					}
					catch
					{
					}
				}
			}
			catch (NotImplementedException)
			{
				// No WMI on this platform (Mono): no BIOS answers, as when it has no serial number.
			}

			// Reached when WMI yields no usable serial number, which gives every such machine the
			// same id.
			return "Unknown";
				
		}


		/// <summary>
		/// Takes the first eight ASCII bytes and zero-fills the rest; for "Unknown" that means
		/// seven characters and one zero byte.
		/// </summary>
		private static byte[] getMachineInstallationId()
		{
			//ASCII
			byte[] bytes	= Encoding.ASCII.GetBytes(readBiosSerialNumber());
			byte[] retVal	= new byte[installationIdLength];

			for (int idx = 0; idx < retVal.Length; idx++)
			{
				if (idx < bytes.Length)
				{
					retVal[idx] = bytes[idx];
				}
				else
				{
					retVal[idx] = 0;
				}
			}

			return retVal;
		}
	}
}

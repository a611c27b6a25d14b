/*
 * Static access point for licensing. It lazily loads the installation record from the hex string
 * in AppInfo.PData, decrypts it with RegistryEncryptor, and caches both that record and the
 * ActivationInfo built from its product code. Writing goes the other way: the record's bytes are
 * encrypted and stored as hex. WriteInitialInstallationInformation rebuilds the product code for a
 * chosen edition while keeping the option bits, then saves it through SetProductInfo.
 */
using System;
using System.Linq;
using Reviewer.Common.Activation;
using System.Text;
using System.Diagnostics;
using Reviewer.Common.Utility;

namespace Reviewer.Common.Activation
{
	public class ActivationManager
	{
		public delegate void ActivationChangedEventHandler(ActivationInfo actInfo);
		public static event ActivationChangedEventHandler ActivationChanged;

		/// <summary>
		/// Built on first access from the installation record's product code and reused after that.
		/// </summary>
		public static ActivationInfo Activation
		{
			get
			{
				if (_activationInfo == null)
				{
					_activationInfo = new ActivationInfo(GetProductInfo().GetProductCode());
				}

				return _activationInfo;
			}
		}

		/// <summary>
		/// Attaches an empty handler, so the event always has at least one subscriber.
		/// </summary>
		static ActivationManager()
		{
			_activationInfo = null;
			ActivationChanged += new ActivationChangedEventHandler(ActivationManager_ActivationChanged);
		}

		/// <summary>
		/// Returns null when PData is empty or when decoding throws; the exception is only traced.
		/// </summary>
		public static InstallationInfo GetProductInfo()
		{
			try
			{
				if (_installationInfo == null)
				{
					_installationInfo	= new InstallationInfo();
					string pData		= AppInfo.PData;

					if (pData == null || pData.Length <= 0)
						return null;

					//hex string to bytes
					byte[] starr		= new byte[pData.Length / 2];

					for (int idx = 0; idx < pData.Length; idx += 2)
					{
						starr[idx / 2] = Convert.ToByte(pData.Substring(idx, 2), 16);
					}

					//decode
					RegistryEncryptor enc = new RegistryEncryptor();
					// The decrypted bytes must be exactly the 17-byte layout that ReadBytes
					// expects, or it throws.
					byte[] decVal		= enc.Decrypt(starr);

					_installationInfo.ReadBytes(decVal);

				}

				return _installationInfo;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(string.Format("GetProductInfo() error {0} stack {1}", ex.Message, ex.StackTrace));
			}

			return null;
		}

		/// <summary>
		/// Editions without a case here, including Obstetrics and Enterprise, report "Unknown".
		/// </summary>
		public static string GetEditionName()
		{
			InstallationInfo info	= ActivationManager.GetProductInfo();
			string edName			= "Unknown";

			switch (info.GetEdition())
			{
				case ActivationCodes.CDEditionCode:
					edName			= "Reviewer CD Edition";
					break;
				case ActivationCodes.AdministratorEditionCode:
					edName			= "Reviewer Administrator Edition";
					break;
				case ActivationCodes.EMREditionCode:
					edName			= "Reviewer EMR Edition";
					break;
				case ActivationCodes.MDEditionCode:
					edName			= "Reviewer MD Edition";
					break;
				case ActivationCodes.TwoDicomCode:
					edName			= "Reviewer 2DICOM Edition";
					break;
				case ActivationCodes.EmbeddedCode:
					edName			= "Reviewer Embedded Edition";
					break;
				case ActivationCodes.Importer:
					edName			= "Reviewer Importer Edition";
					break;
				case ActivationCodes.RScan:
					edName			= "Reviewer RScan Edition";
					break;
				case ActivationCodes.VertexViewer:
					edName			= "Reviewer Vertex Edition";
					break;
			}
			return edName;
		}

		/// <summary>
		/// Replaces the cached record and saves it. Each encrypted byte becomes two lowercase hex
		/// digits, the reverse of the parsing in GetProductInfo.
		/// </summary>
		public static void SetProductInfo(InstallationInfo info)
		{
			_installationInfo	= info;
			RegistryEncryptor enc			= new RegistryEncryptor();
			byte[] val			= enc.Encrypt(_installationInfo.GetBytes());

			StringBuilder sb	= new StringBuilder();

			foreach (byte bval in val)
			{
				sb.Append(bval.ToString("x02"));
			}
			

			AppInfo.PData		= sb.ToString();

		}

		public static void WriteInitialInstallationInformation(uint edition)
		{
			WriteInitialInstallationInformation(edition, false);
		}

		public static void WriteInitialInstallationInformation(uint edition, bool forceActivated)
		{
			// A stored record that fails IsValid stops the write with an exception. With no stored
			// record, a new one is created for this machine.
			InstallationInfo activationInfo	= GetProductInfo();

			//valid test
			if(activationInfo != null && !activationInfo.IsValid())
				throw new Exception("Current installation information is invalid");

			if(activationInfo == null)
				activationInfo	= InstallationInfo.CreateNew();

			uint pCode			= activationInfo.GetProductCode();

			// The existing option bits are kept and the edition is replaced. The Activated bit
			// survives only when the edition is unchanged, unless forceActivated sets it.
			uint options		= 0x000FFFFF & pCode;
			uint oldEdition		= (pCode >> 20) & 0x000000FF;

			byte[] bytes		= new byte[4];
			// Bytes are built most significant first: 0xA with the edition's high nibble, then its
			// low nibble with option bits 16-19, then option bits 8-15 and 0-7. Example: edition 6
			// over old edition 1 with options 0x3 gives A0 60 00 02, which is 0xA0600002.
			bytes[0]			= (byte)(0xA0 | (byte)((edition & 0x000000F0) >> 4));
			bytes[1]			= (byte)(((edition & 0x0000000F) << 4) | ((options & 0x000F0000) >> 16));
			bytes[2]			= (byte)((options & 0x0000FF00) >> 8);
			
			if(oldEdition == edition)
				bytes[3]			= (byte)(options & 0x000000FF);
			else
				bytes[3]			= (byte)(options & 0xFFFFFFFE & 0x000000FF);

			if (forceActivated)
				bytes[3]			= (byte)((options | 0x00000001) & 0x000000FF);

			// Reversing on little-endian machines makes ToUInt32 read the array as big-endian, so
			// the result matches the layout above on any platform.
			if(BitConverter.IsLittleEndian)
				Array.Reverse(bytes);
				
			uint installationCode	= BitConverter.ToUInt32(bytes, 0);

			activationInfo.SetProductCode(installationCode);

			SetProductInfo(activationInfo);
		}

		private static void ActivationManager_ActivationChanged(ActivationInfo registration)
		{
		}

		private static ActivationInfo _activationInfo					= null;

		private static InstallationInfo _installationInfo				= null;
	}

}

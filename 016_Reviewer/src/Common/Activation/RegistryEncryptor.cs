/*
 * Triple DES encryption with a fixed key and IV, used by ActivationManager to protect the
 * installation record before it is stored as hex. Encrypt and Decrypt share one routine that
 * pushes all input through a CryptoStream into memory.
 */
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Reviewer.Common.Activation
{
	public class RegistryEncryptor
	{
		public RegistryEncryptor()
		{
			// Triple DES needs a 24-byte key and an 8-byte IV, taken here as ASCII bytes.
			keyValue		= Encoding.ASCII.GetBytes("REPLACE_WITH_24BYTE_KEY!");
			iVValue			= Encoding.ASCII.GetBytes("IV_8BYTE");
			des				= new TripleDESCryptoServiceProvider();

		}


		public byte[] Decrypt(byte[] bytes)
		{
			return doEncryptDecrypt(bytes, des.CreateDecryptor(keyValue, iVValue));
		}


		public byte[] Encrypt(byte[] bytes)
		{
			return doEncryptDecrypt(bytes, des.CreateEncryptor(keyValue, iVValue));
		}

		private byte[] doEncryptDecrypt(byte[] inBytes, ICryptoTransform cryptoTransform)
		{
			byte[] retVal;
			MemoryStream stream	= null;
			CryptoStream crStream = null;

			
			try
			{

				stream			= new MemoryStream();
				crStream		= new CryptoStream(stream, cryptoTransform, CryptoStreamMode.Write);
				crStream.Write(inBytes, 0, inBytes.Length);
				// FlushFinalBlock writes the padded last block; with the provider's default
				// padding, a 17-byte record encrypts to 24 bytes.
				crStream.FlushFinalBlock();

				retVal			= new byte[stream.Length];
				stream.Seek(0, SeekOrigin.Begin);
				stream.Read(retVal, 0, retVal.Length);

				return retVal;
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}

				if (crStream != null)
				{
					crStream.Close();
				}
			}
			
		}

		TripleDESCryptoServiceProvider	des;
		byte[]							keyValue;
		byte[]							iVValue;
	}
}

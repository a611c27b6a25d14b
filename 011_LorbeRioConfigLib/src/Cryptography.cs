/*
 * Encrypts and decrypts byte streams, XML documents and strings with an RSA key held in an EZRSA
 * instance. It cuts the data into chunks, and each chunk becomes one encrypted block. The key is
 * either generated fresh or rebuilt from the XML that CspParams exports, and the block length
 * comes from the key's modulus. EncryptData pads the final chunk with zero bytes and DecryptData
 * returns that padding with the plain text, so decrypted output can end in zero bytes.
 * DecryptString stops at the first zero character.
 */
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using AlpineSoft;

namespace LorbeRio.Config.Lib	{
	/// <summary>
	/// Summary description for Cryptography.
	/// </summary>
	public class Cryptography	{
		
		/// <summary>
		/// Bytes of each block left for padding: a chunk carries the block length minus 11 bytes,
		/// so 117 bytes for a 128-byte modulus.
		/// </summary>
		private	const	int		MaxPadding	= 11;
		private	const	int		KeyLen		= 1024;
		private	EZRSA			m_CryptoServiceProvider;
		private	int				m_BlockLength;

		/// <summary>
		/// Exports the key including its private parameters; passing this text to the string
		/// constructor recreates a provider that can decrypt what this one encrypted.
		/// </summary>
		public string CspParams
		{
			get{return m_CryptoServiceProvider.ToXmlString(true);}
		}

		public Cryptography() 
		{
			m_CryptoServiceProvider = new EZRSA(KeyLen);
			m_CryptoServiceProvider.GenerateKeyPair(17);
			RSAParameters rsaParams = m_CryptoServiceProvider.ExportParameters(false);
			// The modulus length in bytes sets both the encrypted block size that DecryptData
			// reads and the chunk size that EncryptData uses.
			m_BlockLength = rsaParams.Modulus.Length;
		}

		public Cryptography(string xmlParams) 
		{
			m_CryptoServiceProvider = new EZRSA(KeyLen);
			m_CryptoServiceProvider.FromXmlString(xmlParams);
			RSAParameters rsaParams = m_CryptoServiceProvider.ExportParameters(false);
			m_BlockLength = rsaParams.Modulus.Length;
		}
		
		public byte[] WriteEncryptedXml(XmlDocument doc)
		{
			MemoryStream ms = null;
			try
			{
				ms = new MemoryStream();
				this.WriteEncryptedXml(doc, ms);
				byte[] bytes = ms.ToArray();
				return bytes;
			}
			finally
			{
				if (ms!=null)
				{
					ms.Close();
					ms = null;
				}
			}
		}

		/// <summary>
		/// The whole document is encrypted in memory before the file is opened, so a failure during
		/// encryption leaves any existing file untouched.
		/// </summary>
		public void WriteEncryptedXml(XmlDocument doc, string fileName)
		{
			FileStream outFS = null;
			try
			{
				byte[] bytes = WriteEncryptedXml(doc);
				outFS = File.Open(fileName, FileMode.Create, FileAccess.Write);
				outFS.Write(bytes, 0, bytes.Length);
				outFS.Flush();
				outFS.Close();
				// Clearing outFS marks success; if any step above throws, the finally block sees
				// it still set and removes the partial file.
				outFS = null;
			}
			finally
			{
				if (outFS != null)
				{
					outFS.Close();
					outFS = null;
					// Clears the read-only flag so the delete can go ahead, and ignores any error
					// here so the original exception is the one that propagates.
					try
					{
						FileAttributes attr = File.GetAttributes(fileName);
						attr &= ~FileAttributes.ReadOnly;
						File.SetAttributes(fileName, attr);
						File.Delete(fileName);
					}
					catch
					{}
				}
			}
		}

		public void WriteEncryptedXml(XmlDocument doc, Stream outStream)
		{
			using (MemoryStream msXml = new MemoryStream())
			{
				XmlTextWriter xmlWriter = new XmlTextWriter(msXml, System.Text.Encoding.Unicode);
				doc.WriteTo(xmlWriter);
				xmlWriter.Flush();
				// Rewinds so EncryptData reads from the start, since it processes from the current
				// position to the end.
				msXml.Position = 0;
				EncryptData(msXml, outStream);
			}
		}

		public void EncryptData(Stream inStream, Stream outStream)
		{
			long			realLen;
			long			dataLen;
			byte[]			data;			

			// With a 128-byte modulus, 300 input bytes become chunks of 117, 117 and 66 bytes, and
			// the last is filled to 117 with zeros, giving three encrypted blocks.
			realLen = m_BlockLength - MaxPadding;
			data = new byte[realLen];

			while (inStream.Position < inStream.Length)
			{
				dataLen = inStream.Length - inStream.Position;
				if (dataLen > data.Length)
					dataLen = data.Length;
				inStream.Read(data, 0, (int)dataLen);
				// Zero-fills the rest of the buffer so bytes left from the previous chunk are not
				// encrypted again in the last, shorter chunk.
				for (int i=(int)dataLen;i<realLen;i++)
					data[i] = 0;
				byte[] result = EncryptData(data);
				outStream.Write(result, 0, result.Length);
			}
		}
		public XmlDocument ReadEncryptedXml(Stream inStream)
		{
			using (MemoryStream msXml = new MemoryStream())
			{
				DecryptData(inStream, msXml);
				msXml.Position = 0;
				XmlDocument doc = new XmlDocument();
				// StreamReader picks the encoding from a byte order mark if one is present.
				using (StreamReader reader = new StreamReader(msXml))
				{
					string str = reader.ReadToEnd();
					doc.LoadXml(str);
				}
				return doc;
			}
		}

		public byte[] EncryptString(string clearText)
		{
			using (MemoryStream msData = new MemoryStream())
			{
				using (MemoryStream msCoded = new MemoryStream())
				{
					// Each character is stored as two bytes, low byte first, so 'A' (65) becomes
					// 0x41, 0x00.
					foreach (char c in clearText)
					{
						int i = (int)c;
						msCoded.WriteByte((byte)(i & 255));
						msCoded.WriteByte((byte)((i >> 8)&255));
					}
					msCoded.Position = 0;
					EncryptData(msCoded, msData);
					msData.Position = 0;
					byte[] result = new byte[msData.Length];
					msData.Read(result, 0, (int)msData.Length);
					return result;
				}
			}
		}

		public string DecryptString(byte[] encryptedData)
		{
			using (MemoryStream msCoded = new MemoryStream(encryptedData))
			{
				using (MemoryStream msClear = new MemoryStream())
				{
					DecryptData(msCoded, msClear);
					msClear.Position = 0;

					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					// Reads the output two bytes at a time and stops at the first zero character,
					// which drops the zero padding added by EncryptData but also ends the string
					// at any embedded '\0'.
					for (int i=(int)(msClear.Length / 2);i>0;i--)
					{
						int a = msClear.ReadByte();
						int b = msClear.ReadByte();
						int c = (a) | (b << 8);
						if (c == 0)
							break;
						sb.Append((char)c);
					}
					return sb.ToString();
				}
			}
		}

		public void DecryptData(Stream inStream, Stream outStream)
		{			
			long			length = inStream.Length;
			
			// Output is written from position 0 of outStream; the input is expected to be whole
			// encrypted blocks as EncryptData writes them.
			outStream.Position = 0;
			byte[] data = new byte[m_BlockLength];

			while (inStream.Position < inStream.Length)
			{
				long numBytes = inStream.Length - inStream.Position;
				if (numBytes > m_BlockLength)
					numBytes = m_BlockLength;
				inStream.Read(data, 0, (int)numBytes);
				byte[] result = DecryptData(data);
				outStream.Write(result, 0, result.Length);
			}
		}
		private byte[] EncryptData(byte[] clearText)
		{
			return m_CryptoServiceProvider.Encrypt(clearText, false);
		}

		private byte[] DecryptData(byte[] codedText)
		{
			return m_CryptoServiceProvider.Decrypt(codedText, false);
		}
	}
}

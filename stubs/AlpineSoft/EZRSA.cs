// Stand-in for the third-party AlpineSoft EZRSA class, which no package registry serves.
// It holds only the members that 011 Cryptography calls and does the RSA work through
// System.Security.Cryptography.RSACryptoServiceProvider; GenerateKeyPair makes a key pair with
// the public exponent the caller asks for, which the framework's own generator cannot do.
using System;
using System.Numerics;
using System.Security.Cryptography;

namespace AlpineSoft
{
	public class EZRSA
	{
		private readonly int m_KeySize;
		private readonly RSACryptoServiceProvider m_Rsa;

		public EZRSA(int keySize)
		{
			m_KeySize = keySize;
			m_Rsa = new RSACryptoServiceProvider(keySize);
		}

		/// <summary>
		/// Makes a fresh key pair of the key size with the given public exponent.
		/// </summary>
		public void GenerateKeyPair(int exponent)
		{
			BigInteger e = exponent;
			int half = m_KeySize / 2;
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				BigInteger p, q;
				do
				{
					p = Prime(rng, half, e);
					q = Prime(rng, half, e);
				} while (p == q);
				BigInteger n = p * q;
				BigInteger d = Inverse(e, (p - 1) * (q - 1));
				RSAParameters rp = new RSAParameters();
				rp.Modulus = Bytes(n, m_KeySize / 8);
				rp.Exponent = Bytes(e, 0);
				rp.D = Bytes(d, m_KeySize / 8);
				rp.P = Bytes(p, half / 8);
				rp.Q = Bytes(q, half / 8);
				rp.DP = Bytes(d % (p - 1), half / 8);
				rp.DQ = Bytes(d % (q - 1), half / 8);
				rp.InverseQ = Bytes(Inverse(q, p), half / 8);
				m_Rsa.ImportParameters(rp);
			}
		}

		public RSAParameters ExportParameters(bool includePrivateParameters)
		{
			return m_Rsa.ExportParameters(includePrivateParameters);
		}

		public void FromXmlString(string xmlString)
		{
			m_Rsa.FromXmlString(xmlString);
		}

		public string ToXmlString(bool includePrivateParameters)
		{
			return m_Rsa.ToXmlString(includePrivateParameters);
		}

		public byte[] Encrypt(byte[] rgb, bool fOAEP)
		{
			return m_Rsa.Encrypt(rgb, fOAEP);
		}

		public byte[] Decrypt(byte[] rgb, bool fOAEP)
		{
			return m_Rsa.Decrypt(rgb, fOAEP);
		}

		/// <summary>
		/// A random prime of the given bit length with its top two bits set, so that two of them
		/// make a modulus of twice the length, and with gcd(prime - 1, e) = 1.
		/// </summary>
		private static BigInteger Prime(RandomNumberGenerator rng, int bits, BigInteger e)
		{
			byte[] buf = new byte[bits / 8 + 1];
			for (;;)
			{
				rng.GetBytes(buf);
				buf[buf.Length - 1] = 0;
				buf[buf.Length - 2] |= 0xC0;
				buf[0] |= 1;
				BigInteger c = new BigInteger(buf);
				if (BigInteger.GreatestCommonDivisor(c - 1, e).IsOne && IsProbablePrime(rng, c))
				{
					return c;
				}
			}
		}

		/// <summary>
		/// Miller-Rabin with 40 random bases.
		/// </summary>
		private static bool IsProbablePrime(RandomNumberGenerator rng, BigInteger n)
		{
			BigInteger d = n - 1;
			int s = 0;
			while (d.IsEven)
			{
				d >>= 1;
				s++;
			}
			byte[] buf = new byte[n.ToByteArray().Length];
			for (int round = 0; round < 40; round++)
			{
				rng.GetBytes(buf);
				buf[buf.Length - 1] = 0;
				BigInteger a = new BigInteger(buf) % (n - 3) + 2;
				BigInteger x = BigInteger.ModPow(a, d, n);
				if (x.IsOne || x == n - 1)
				{
					continue;
				}
				int r = 1;
				for (; r < s; r++)
				{
					x = BigInteger.ModPow(x, 2, n);
					if (x == n - 1)
					{
						break;
					}
				}
				if (r == s)
				{
					return false;
				}
			}
			return true;
		}

		private static BigInteger Inverse(BigInteger a, BigInteger m)
		{
			BigInteger r0 = m, r1 = a % m, t0 = 0, t1 = 1;
			while (!r1.IsZero)
			{
				BigInteger q = r0 / r1;
				BigInteger t = r0 - q * r1; r0 = r1; r1 = t;
				t = t0 - q * t1; t0 = t1; t1 = t;
			}
			return t0 < 0 ? t0 + m : t0;
		}

		/// <summary>
		/// Big-endian unsigned bytes, left-padded with zeros to length when length is given.
		/// </summary>
		private static byte[] Bytes(BigInteger v, int length)
		{
			byte[] le = v.ToByteArray();
			int n = le.Length;
			while (n > 1 && le[n - 1] == 0)
			{
				n--;
			}
			byte[] be = new byte[Math.Max(n, length)];
			for (int i = 0; i < n; i++)
			{
				be[be.Length - 1 - i] = le[i];
			}
			return be;
		}
	}
}

/*
 * Hands out numbers from one process-wide counter that starts at 1. Every method takes the next
 * value under the same lock, so all callers share a single sequence, and the 16- and 8-bit forms
 * are its low bits.
 */
using System;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.Misc
{
	/// <summary>
	/// Summary description for Unique.
	/// </summary>
	public class Unique
	{
		private static UInt32 s_UniqueId;
		private static readonly object s_UniqueLock = new object();

		static Unique()
		{
			s_UniqueId = 1;
		}

		public static UInt32 Unique32()
		{
			// Wraps to 0 after UInt32.MaxValue; the increment is done under a lock so
			// concurrent calls get distinct values.
			lock (s_UniqueLock)
			{
				return s_UniqueId++;
			}
		}
		
		public static UInt16 Unique16()
		{
			lock (s_UniqueLock)
			{
				// Keeps the low 16 bits, so values repeat every 65536 calls and 0 can be returned;
				// for example, a counter of 65537 gives 1.
				return (UInt16)(s_UniqueId++ & 0xffff);
			}
		}
		
		public static byte Unique8()
		{
			lock (s_UniqueLock)
			{
				return (byte)(s_UniqueId++ & 0xff);
			}
		}
		
		public static byte Unique8Odd()
		{
			lock (s_UniqueLock)
			{
				// An even counter is made odd first, so a counter of 4 returns 5 and leaves 6.
				if ((s_UniqueId & 1) == 0)
				{
					s_UniqueId |= 1;
				}
				return (byte)(s_UniqueId++ & 0xff);
			}
		}
		
		public static UInt16 Unique16Odd()
		{
			lock (s_UniqueLock)
			{
				if ((s_UniqueId & 1) == 0)
				{
					s_UniqueId |= 1;
				}
				return (UInt16)(s_UniqueId++ & 0xffff);
			}
		}

		// Unique identifier generator

		public static string CreateUniqueUID()
		{
			string userId = Guid.NewGuid().ToString("N");
			// returns [0-f]{32}

			uint part1 = UInt32.Parse(userId.Substring(0, 8), 
				            System.Globalization.NumberStyles.HexNumber);
            // Each eight-hex-digit part of the GUID becomes its decimal value, and the parts are
            // joined with no separator; for example, part 0000000a gives 10.
            string part2 = part1.ToString() +
				            UInt32.Parse(userId.Substring(8, 8), 
				            System.Globalization.NumberStyles.HexNumber).ToString() +
				            UInt32.Parse(userId.Substring(16, 8), 
				            System.Globalization.NumberStyles.HexNumber).ToString() +
				            UInt32.Parse(userId.Substring(24, 8), 
				            System.Globalization.NumberStyles.HexNumber).ToString();
			string UID = string.Format("{0}.{1}", Global.ImplementationClassUID, part2);

			return UID;
		}
	}
}

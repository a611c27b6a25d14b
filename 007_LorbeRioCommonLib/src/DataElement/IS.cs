using System;
using System.Globalization;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// DataElement class for IS - Integer String
	/// </summary>
	public sealed class IS:BaseVarStr
	{
		/// <summary>
		/// The maximum length of an IS string, passed to the base class along with the characters
		/// it allows.
		/// </summary>
		private const uint MaxISStringLength = 12;
		private const string AcceptableChars = "0123456789+-";

		/// <summary>
		/// Initializes a new instance of the <see cref="IS"/> class.
		/// </summary>
		/// <param name="tag">The tag.</param>
		public IS(DicomTag tag) : 
			base(tag, VR.IS, IS.MaxISStringLength, BaseVarStr.TrimTypes.All, 32, AcceptableChars)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IS"/> class.
		/// </summary>
		/// <param name="tag">The tag.</param>
		/// <param name="val">The val.</param>
		public IS(DicomTag tag, string val) : 
			base(tag, VR.IS, IS.MaxISStringLength, BaseVarStr.TrimTypes.All, 32, AcceptableChars)
		{
			this.Count = 1;
			this[0] = val;
		}
		
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="to">To.</param>
		/// <returns>IS.</returns>
		public IS CopyTo(IS to)
		{
			base.CopyTo(to);
			return to;
		}
		
		/// <summary>
		/// Copies this.
		/// </summary>
		/// <returns>DataElementBase.</returns>
		public override DataElementBase Copy()
		{
			return CopyTo(new IS(Tag));
		}

		/// <summary>
		/// Converts the string to an integer.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
		public int ToInt32(int index)
		{
			int ival = 0;
			
			string sval = this[index];
			// An empty or missing value converts to 0, the same result as a real zero.
			if(sval == null || sval.Length == 0)
				return 0; // not right but shouldn't get it.

			// Should not be any leading or imbeeded spaces 
			foreach (char c in sval)
			{
				// Any character other than a digit, apart from a single leading sign, makes the result 0
				// and logs a warning instead of throwing.
				if ((c < '0' || c > '9') && !((c == '+' || c == '-') && sval.Length > 1 && sval.LastIndexOf(c) == 0))
				{
					if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Warn))
					{
						Logger.LogMsg.Warn(LogInfo.Subsystem, "IS.ToInt32: Invalid instance number {0}", sval);
					}
					return 0;
				}
			}

			// Only digits and an optional leading sign reach this point, but more than ten digits can still overflow
			// Convert.ToInt32.
			ival = Convert.ToInt32(sval, CultureInfo.InvariantCulture);
			return ival;
		}

	}

}

using System;
using System.Globalization;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// DICOM Data element of type 'DS'
	/// </summary>
	public sealed class DS : BaseVarStr
	{	
		// DS is defined as a character string (but arithmetic) to overcome the
		// DICOM integer (IS) 12 byte limit.
		private const uint  MaxDSStringLength = 16;

		/// <summary>
		/// Only these characters are passed to the base class as the allowed character set for a
		/// value.
		/// </summary>
		private const string AcceptableChars = "0123456789+-Ee.";
		/// <summary>
		/// Constructor
		/// </summary>
		public DS(DicomTag tag) : base(tag, VR.DS, MaxDSStringLength, TrimTypes.All, 32, AcceptableChars)
		{                    
			
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public DS(DicomTag tag, string val) : base(tag, VR.DS, MaxDSStringLength, TrimTypes.All, 32, AcceptableChars)
		{           
			// The count must be set before the value, because the indexer checks the index against
			// the count.
			this.Count = 1;
			this[0] = val;
		}

		/// <summary>
		/// CopyTo - Create a copy of the current DataElement
		/// </summary>
		public DS CopyTo(DS to)
		{
			base.CopyTo(to);
			return to;
		}

		/// <summary>
		/// Copy - Create a copy of the current DataElement
		/// </summary>
		public override DataElementBase Copy()
		{
			return this.CopyTo(new DS(this.Tag));
		}
	
		/// <summary>
		/// Get Int32 version of string value
		/// </summary>
		public int GetInt32Value(int index)
		{
			string s = "";
			try
			{
				s = this[index];
				// Parsing uses the invariant culture, so a decimal value such as "1.5" fails here
				// and ends up as ApplicationException.
				return Int32.Parse(s, CultureInfo.InvariantCulture);
			}
			catch
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
				{
					LogMsg.Warn(LogInfo.Subsystem, "DataElement.DS Invalid DS value '{0}'", s);
				}
				throw new ApplicationException(string.Format("DataElement.DS Invalid DS value '{0}'", s));
			}
		}

		/// <summary>
		/// Writes with the invariant culture so the text reads back through GetInt32Value.
		/// </summary>
		public void SetInt32Value(int index, int value)
		{
			this[index] = value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Get Double version of string value
		/// </summary>
		public double GetDoubleValue(int index)
		{
			string s = "";
			try
			{
				s = this[index];
				// Invariant culture keeps '.' as the decimal separator whatever the machine locale
				// is.
				return Double.Parse(s, CultureInfo.InvariantCulture);
			}
			catch
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
				{
					LogMsg.Warn(LogInfo.Subsystem, "DataElement.DS Invalid DS value '{0}'", s);
				}
				// Every parse failure, including a bad index, comes back to the caller as
				// ApplicationException.
				throw new ApplicationException(string.Format("DataElement.DS Invalid DS value '{0}'", s));
			}
		}

		public void SetDoubleValue(int index, double value)
		{
			string s = value.ToString(CultureInfo.InvariantCulture);
			for (int p = 15; s.Length > MaxDSStringLength && p > 0; p--)
			{
				s = value.ToString("G" + p, CultureInfo.InvariantCulture);
			}
			this[index] = s;
		}
	}
}

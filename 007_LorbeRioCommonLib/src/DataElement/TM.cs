using System;

using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// VR type for time
	/// </summary>
	public sealed class TM: BaseDateTime
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TM"/> class.
		/// </summary>
		/// <param name="tag">Tag</param>
		public TM(DicomTag tag):base(tag, VR.TM, 10 * 12, "HMS.F")
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TM"/> class.
		/// </summary>
		/// <param name="tag">Tag</param>
		/// <param name="val">DicomDateTime</param>
		public TM(DicomTag tag, DicomDateTime val) : base(tag, VR.TM, 10 * 12, "HMS.F")
		{
			// The count must be set before assigning this[0], or the indexer has no slot to write.
			Count = 1;
			this[0] = val;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TM"/> class.
		/// </summary>
		/// <param name="tag">Tag</param>
		/// <param name="val">DateTime</param>
		public TM(DicomTag tag, DateTime val) : base(tag, VR.TM, 10 * 12, "HMS.F")
		{
			// The DateTime is wrapped as a single value, so Count is 1.
			Count = 1;
			this[0] = new DicomDateTime(new DicomDateTime.DT(val)); 
		}
		
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="to">To.</param>
		/// <returns>TM.</returns>
		public TM CopyTo(TM to)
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
			return CopyTo(new TM(Tag));
		}

		/// <summary>
		/// Gets the date time string.
		/// </summary>
		/// <param name="dt">The dt.</param>
		/// <returns>System.String.</returns>
		protected internal override string GetDateTimeString(DicomDateTime.DT dt)
		{
			string retVal = dt.ToString("HMS.F");
			return retVal;
		}

		//--------------------------------------------------
		public override void WriteData(IDicomStreamWriter dicomWriter)
		{
			base.WriteData(dicomWriter);
		}
		//--------------------------------------------------
		private bool CharIs(string s, int index, char c)
		{
			// An index past the end returns false instead of throwing, so a separator check at the
			// end of the string is harmless.
			if (s.Length <= index)
				return false;
			if (s[index] != c)
				return false;
			return true;
		}
		//--------------------------------------------------
		protected internal override DicomDateTime.DT DateTimeFormat(string inputStr)
		{
			try
			{
				inputStr = inputStr.Trim();
				DicomDateTime.DT dt = new DicomDateTime.DT();
				int startPos = 0;

				// At least two characters are needed for the hour, so an empty or one-character
				// string fails here and is reported as an invalid TM value.
				if (inputStr.Length < startPos + 2)
					throw new ApplicationException("TM VR requires Hour component to be present. Data is missing.");
				dt.Hour = (short)ParseInt(ref inputStr, ref startPos, 2);

				// The colon separator is optional, so both "13:45:10" and "134510" are accepted.
				if (CharIs(inputStr, startPos, ':'))
					startPos++;

				// Minutes, seconds and fraction may be absent; the parts parsed so far are
				// returned and the rest stay at their defaults.
				if (inputStr.Length < startPos + 2)
					return dt; //**** Exit early ***

				dt.Minute = (short)ParseInt(ref inputStr, ref startPos, 2);

				if (CharIs(inputStr, startPos, ':'))
					startPos++;

				if (inputStr.Length < startPos + 2)
					return dt; //**** Exit early ***

				dt.Second = (short)ParseInt(ref inputStr, ref startPos, 2);

				if (CharIs(inputStr, startPos, '.'))
					startPos++;

				if (inputStr.Length < startPos + 1)
					return dt; //**** Exit early ***

				// The fraction takes every remaining character, however many there are.
				int toParse = inputStr.Length - startPos;
				int fraction = ParseInt(ref inputStr, ref startPos, toParse);
				//---
				int numParse = toParse;
				// The fraction is scaled to six digits, so ".5" becomes 500000 and ".123" becomes
				// 123000.
				while (numParse++ < 6)
					fraction *= 10;
				//---
				dt.FractionSec = fraction;

				return dt;
			}
			catch (Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Warn))
				{
					string msg = "";
					msg += String.Format("DataElement.TM.DateTimeFormat. Error parsing input string.");
					msg += String.Format("\r\n\tException: {0}", ex.Message);
					msg += String.Format("\r\n\tInput String: {0}", inputStr);
					Logger.LogMsg.Warn(LogInfo.Subsystem, ex);
				}
				
				// Every parse failure, including the missing-hour case, is rethrown as an invalid
				// attribute value for this tag.
				throw DicomException.FailInvalidAttributeValue(Tag, "Invalid TM String");
			}
		}

	}		// TM class

}

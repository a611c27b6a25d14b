/*
 * Defines the date-time element, which stores DicomDateTime values formatted with the "YMDHMS.FO"
 * pattern. DateTimeFormat parses text right to left. It strips a trailing signed offset, then a
 * fractional-seconds part, then reads the remaining digits as year, month, day, hour, minute and
 * second, stopping at the first field that is missing. Any parsing failure is logged as a warning
 * and turned into an invalid-attribute DicomException for this element's tag.
 */
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using System;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DataElement
{
	public sealed class DT : BaseDateTime
	{
		public DT(DicomTag tag) : base(tag, VR.DT, 255, "YMDHMS.FO") {}
		public DT(DicomTag tag, DicomDateTime val) : base(tag, VR.DT, 255, "YMDHMS.FO") {
			Count = 1;
            this[0] = val;
        }
		/// <summary>
		/// The System.DateTime value is wrapped into the DicomDateTime structure, so callers need
		/// not build one themselves.
		/// </summary>
		public DT(DicomTag tag, System.DateTime val) : base(tag, VR.DT, 255, "YMDHMS.FO") {
			Count = 1;
            this[0] = new DicomDateTime(new DicomDateTime.DT(val));
        }
		public DT CopyTo(DT to) {
			base.CopyTo (to);
			return to;
		}
		public override DataElementBase Copy() {
			return CopyTo(new DT(this.Tag));
		}
		/// <summary>
		/// Uses the same pattern as the constructors, so values written out keep the offset and
		/// fraction parts.
		/// </summary>
		protected internal override string GetDateTimeString(DicomDateTime.DT dt) {
			string s = dt.ToString("YMDHMS.FO");
			return s;
		}
		public override void WriteData(LorbeRio.Common.Lib.DicomStreams.IDicomStreamWriter dicomWriter) {
			base.WriteData(dicomWriter);
        }
		protected internal override DicomDateTime.DT DateTimeFormat(string originalInputStr) {
			string inputStr = originalInputStr.Trim();
			DicomDateTime.DT output = new DicomDateTime.DT();
			try {
				char[] SearchArray = new char[] {'+', '-'};
				// The first '+' or '-' starts the offset, and everything from there to the end is
				// taken as the offset.
				int TPOffCharPos = inputStr.IndexOfAny(SearchArray);
				if (TPOffCharPos >= 0) {
					int OffsetLength = inputStr.Length - TPOffCharPos;
					string OffsetString = inputStr.Substring(TPOffCharPos, OffsetLength);
					inputStr = inputStr.Remove(TPOffCharPos, OffsetLength);
					// The offset must be exactly five characters, a sign and four digits. For
					// example "+0100" becomes the Int16 value 100, while "+1" is rejected.
					if (OffsetLength != 5) {
						string errorStr = string.Format("Invalid timezone offset '{0}' in '{1}'", OffsetString, inputStr);
						throw new System.ArgumentException(errorStr, "inputStr");
					}
					output.Offset = Convert.ToInt16(OffsetString);
				}
				char[] SearchArray2 = new char[] {'.'};
				int FracSecStartCharPos = inputStr.IndexOfAny(SearchArray2);
				if (FracSecStartCharPos >= 0) {
					int FracSecLength = inputStr.Length - FracSecStartCharPos;
					// The text after the dot is taken and then normalised to six digits. For
					// example ".25" becomes "250000", which stores 250000, and ".1234567" is
					// truncated to "123456".
					string FracSecString = inputStr.Substring(FracSecStartCharPos + 1, FracSecLength - 1);
					inputStr = inputStr.Remove(FracSecStartCharPos, FracSecLength);
					if (FracSecString.Length > 6) {
						FracSecString = FracSecString.Substring(0, 6);
					}
					while (FracSecString.Length < 6) {
						FracSecString += '0';	// Pad right with 0's
					}
					output.FractionSec = Convert.ToInt32(FracSecString);
				}
				int indexPos = 0;
				System.Int32 tempDTValue;
				// ParseInt advances indexPos through the remaining digits and returns -1 when a
				// field is absent. Only a missing year is an error; every later field may end the
				// value early.
				tempDTValue = ParseInt(ref inputStr, ref indexPos, 4);	// Number of Digits Expected
				if (tempDTValue == -1) {
					throw new System.ApplicationException("DT VR requires the minimum of Year to be present in the data. Year is missing.");
				}
				output.Year = (Int16)tempDTValue;  
                tempDTValue = ParseInt(ref inputStr, ref indexPos, 2);	// Number of Digits Expected
                // If number not found return
				if (tempDTValue == -1) {
					return output;
				}
				output.Month = (Int16)tempDTValue;  
                tempDTValue = ParseInt(ref inputStr, ref indexPos, 2);	// Number of Digits Expected
                // If number not found return
				if (tempDTValue == -1) {
					return output;
				}
				output.Day = (Int16)tempDTValue;  
                tempDTValue = ParseInt(ref inputStr, ref indexPos, 2);	// Number of Digits Expected
                // If number not found return
				if (tempDTValue == -1) {
					return output;
				}
				output.Hour = (Int16)tempDTValue;  
                tempDTValue = ParseInt(ref inputStr, ref indexPos, 2);	// Number of Digits Expected
                // If number not found return
				if (tempDTValue == -1) {
					return output;
				}
				output.Minute = (Int16)tempDTValue;  
                tempDTValue = ParseInt(ref inputStr, ref indexPos, 2);	// Number of Digits Expected
                // If number not found return
				if (tempDTValue == -1) {
					return output;
				}
				output.Second = (Int16)tempDTValue;  
				return output;
			}
			catch (System.Exception e) {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn)) {
                    string logmsg = "";
                    logmsg += string.Format("DataElement.DT.DateTimeFormat. Error parsing input string.");
                    logmsg += string.Format("\r\n\tException: {0}", e.Message);
                    logmsg += string.Format("\r\n\tInput String: {0}", inputStr);
                    LogMsg.Warn(LogInfo.Subsystem, e);
                }
				
				throw DicomException.FailInvalidAttributeValue(Tag, "Invalid DT String");
			}
		}
    }
}

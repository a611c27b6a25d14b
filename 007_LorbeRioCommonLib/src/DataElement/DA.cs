using System;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.Lib.DataElement {
/// <summary>
/// Encapsulates DICOM's Date Value.
/// All we store is an Integer value, to represent Date;
/// Loading and Saving this DE is significantly faster
/// </summary>
public sealed class DA : BaseDateTime {
	/// <summary>
	/// Free-Form Constructor
	/// </summary>
	public DA(DicomTag tag) : base(tag, VR.DA, 7,"YMD") {
	}

	/// <summary>
	/// Construct a Date attribute holding a single value
	/// </summary>
	/// <param name="tag">DICOM Tag to Represent this DE</param>
	/// <param name="val">Date to set attribute to</param>
	public DA(DicomTag tag, DicomDateTime val) : base(tag, VR.DA, 7,"YMD") {
		// Count must be set before the indexer is used, so that slot 0 exists.
		this.Count = 1;
		this[0] = val;
	}

	/// <summary>
	/// Construct a Date attribute holding a single value
	/// </summary>
	/// <param name="tag">DICOM Tag to Represent this DE</param>
	/// <param name="val">Date to set attribute to</param>
	public DA(DicomTag tag, System.DateTime val) : base(tag,VR.DA, 7,"YMD") {
		this.Count = 1;
		// The system DateTime is wrapped in the DICOM date-time holder before it is stored.
		this[0] =  new DicomDateTime(new DicomDateTime.DT(val));
	}

	public DA CopyTo(DA to) {
		base.CopyTo(to);
		return to;
	}

	public override DataElementBase Copy() {
		return CopyTo(new DA(this.Tag));
	}

	/// <summary>
	/// Override in order to provide specific dateformat support
	/// </summary>
	/// <param name="dt"></param>
	/// <returns></returns>
	internal protected override string GetDateTimeString(DicomDateTime.DT dt) {
		string formattedStr = dt.ToString("YMD");
		return formattedStr;
	}

	/// <summary>
	/// Override to provide specific data output support
	/// </summary>
	/// <param name="dicomWriter"></param>
	/// <returns></returns>
	public override void WriteData(IDicomStreamWriter dicomWriter) {
		base.WriteData(dicomWriter);
	}

	/// <summary>
	/// Override in order to provide specific dateformat support
	/// </summary>
	/// <param name="inputStr"></param>
	/// <returns></returns>
	internal protected override DicomDateTime.DT DateTimeFormat(string inputStr) {
		try {
			// Surrounding padding is removed, so the fixed-width checks below count only digit
			// positions.
			inputStr = inputStr.Trim();		//-- leading or lagging values will cause 
			DicomDateTime.DT val = new DicomDateTime.DT();
    		int index = 0;

			//-- YEAR
			if( inputStr.Length < (index+4)) {
				throw new ApplicationException("DA VR requires all three components (Year, Month, and Day) to be present. One or more missing");
			}
			val.Year = (short)ParseInt(ref inputStr, ref index, 4);
			// A dot is skipped only when one is present, so the dotted and undotted forms share
			// the same position checks.
			if( inputStr.Length > index && inputStr[index] == '.') {
				index++;
			}

			//-- MONTH
			if( inputStr.Length < (index+2) ) {
				throw new ApplicationException("DA VR requires all three components (Year, Month, and Day) to be present. One or more missing");
			}
			val.Month = (short)ParseInt(ref inputStr, ref index,2);
			if( inputStr.Length > index && inputStr[index] == '.') {
				index++;
			}

			//-- DAY
			if( inputStr.Length < (index+2) ) {
				throw new ApplicationException("DA VR requires all three components (Year, Month, and Day) to be present. One or more missing");
			}
			// Any text after the day is not looked at.
			val.Day = (short)ParseInt(ref inputStr, ref index, 2);
			return val;
		} catch( Exception e) {
			if( LogInfo.Subsystem.CheckLevel(LogLevel.Warn) ) {
				string msg = "";
				msg += string.Format("DataElement.DA.DateTimeFormat. Error parsing input string.");
				msg += string.Format("\r\n\tException: {0}",e.Message);
				msg += string.Format("\r\n\tInput String: {0}", inputStr);

				LogMsg.Warn(LogInfo.Subsystem, e);
			}
			throw DicomException.FailInvalidAttributeValue(this.Tag, "Invalid DA String");
		}
	}
}

}	//-- DataElement 

/*
 * Names the value representations that element classes such as SL and TM pass to their base
 * constructors.
 */
namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// DICOM value representations.
	/// </summary>
	public enum VR
	{
		Undefined,
		Group,
		AE,
		AS,
		AT,
		CS,
		DA,
		DS,
		DT,
		FD,
		FL,
		IS,
		LO,
		LT,
		OB,
		OF,
		OW,
		PN,
		SH,
		SL,
		SQ,
		SS,
		ST,
		TM,
		UI,
		UL,
		US,
		UT,
	}
}

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// How an attribute must be present in a data set.
	/// </summary>
	public enum Mandatories
	{
		/// <summary>
		/// How strictly an attribute must be present in a data set.
		/// </summary>
		Req,
		ReqEmpty,
		Optional,
		DontSend,
		Unspecified,
	}
}

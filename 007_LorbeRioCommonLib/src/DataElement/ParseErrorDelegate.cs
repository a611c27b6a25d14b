namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// Called when a data element could not be parsed.
	/// </summary>
	/// <param name="tag">Tag of the element.</param>
	/// <param name="vr">VR of the element.</param>
	/// <param name="data">Raw element data.</param>
	/// <returns>A replacement data element.</returns>
	public delegate DataElementBase ParseErrorDelegate(DicomTag tag, VR vr, byte[] data);
}

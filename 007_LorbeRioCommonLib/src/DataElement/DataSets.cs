using LorbeRio.Logger;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>Dynamic Data Set Constants</summary>
	public class DataSets
	{	
		/// <summary>Incoming Data is in VR/No VR form</summary>
		public const ushort TypeNoData = 0x0101;

		/// <summary>Incoming Data is in VR/Data form</summary>
		public const ushort TypeData = 0x1212;
	}
}

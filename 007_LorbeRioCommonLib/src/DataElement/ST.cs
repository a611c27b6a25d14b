/*
 * Defines the ST data element: a single string value of at most 1024 characters, trimmed on the
 * right, with a null set of acceptable characters passed to the base class.
 */
using System.Collections;

namespace LorbeRio.Common.Lib.DataElement
{
	/////////////////////////////////////////////////////////////////////////////
	//
	// ST
	//
	public sealed class ST : BaseVarStr
	{
		const string AcceptableChars = null;
		const uint MaxLengthValue = 1024;

		public ST( DicomTag tag ) : base( tag, VR.ST, MaxLengthValue, BaseVarStr.TrimTypes.Right, 32 ,AcceptableChars)
		{
		}

		public ST( DicomTag tag, string val ) : base( tag, VR.ST, MaxLengthValue, BaseVarStr.TrimTypes.Right, 32 ,AcceptableChars)
		{
			Count = 1;
			this[0] = val;
		}

		public ST CopyTo( ST to )
		{
			base.CopyTo( to );
			return to;
		}

		public override DataElementBase Copy()
		{
			return CopyTo( new ST( Tag ) );
		}

		protected internal override ArrayList DicomStringSplit(string input)
		{
			// The whole input becomes one entry, so delimiter characters stay inside the value.
			return new ArrayList() {input};
		}
	};
}

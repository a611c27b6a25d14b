using System.Collections;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// Long text: at most 10240 characters, trimmed on the right only and never split into
	/// multiple values.
	/// </summary>
	public sealed class LT : BaseVarStr
	{
		const string AcceptableChars = null;
		const uint MaxLengthValue = 10240;

		public LT( DicomTag tag ) : base( tag, VR.LT, MaxLengthValue, BaseVarStr.TrimTypes.Right, 32, AcceptableChars )
		{
		}

		public LT( DicomTag tag, string val ) : base( tag, VR.LT, MaxLengthValue, BaseVarStr.TrimTypes.Right, 32, AcceptableChars )
		{
			Count = 1;
			this[0] = val;
		}

		public LT CopyTo( LT to )
		{
			base.CopyTo( to );
			return to;
		}

		public override DataElementBase Copy()
		{
			return CopyTo( new LT( Tag ) );
		}

		/// <summary>
		/// Returns the whole input as one value, so backslashes stay part of the text.
		/// </summary>
		protected internal override ArrayList DicomStringSplit( string input )
		{
			return new ArrayList() { input };
		}
	}
}

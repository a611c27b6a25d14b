namespace LorbeRio.Common.Lib.DataElement
{
	public sealed class LO : BaseVarStr
	{
		/// <summary>
		/// This is the maximum length for an LO value, counted in characters.
		/// </summary>
		private const uint		MaxLOStringLength	=	64;  // maximum length

		private const string	AcceptableChars		=  @"A-Za-z0-9 !" + "\" % & ' ( ) * + , -" + @" . \ / : ; < = > ? _";
				
		/// <summary>
		/// The trim mode All removes both leading and trailing spaces. The final argument, 32, is
		/// passed through to the base class unchanged.
		/// </summary>
		public LO( DicomTag tag ) :
			base( tag, VR.LO, MaxLOStringLength, BaseVarStr.TrimTypes.All, 32 )
		{
				
		}
		public LO( DicomTag tag, string val ) :
			base( tag, VR.LO, MaxLOStringLength, BaseVarStr.TrimTypes.All, 32 )
		{
			// Count must be set before indexing so that slot 0 exists when the value is assigned.
			Count = 1;
			// explicitly call prop to insure whitespace removal
			this[0] = val;
		}

		/// <summary>
		/// This copies the base state into the given instance and returns that same instance, so
		/// calls can be chained.
		/// </summary>
		public LO CopyTo ( LO to )
		{
			base.CopyTo( to );
			return to;
		}

		/// <summary>
		/// Copies a data element
		/// </summary>
		/// <returns>copied element</returns>
		public override DataElementBase Copy()
		{
			return CopyTo ( new LO( Tag ) );
		}
	}
}

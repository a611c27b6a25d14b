/*
 * Defines the code-string element: a variable-length string limited to 16 characters drawn from
 * upper-case letters, digits, underscore and space, trimmed by the base on both ends. Copy builds
 * a new element with the same tag and lets the base copy the values into it.
 */
using System;

namespace LorbeRio.Common.Lib.DataElement
{
	public sealed class CS : BaseVarStr
    {
        /// <summary>
        /// The new keyword hides the base class's character set; this one is the set passed to the
        /// base constructor.
        /// </summary>
        new const string AcceptableChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789_ ";
        const UInt32 MaxCSStringLength = 16;
		public CS (DicomTag tag)
            : base(tag, VR.CS, MaxCSStringLength, BaseVarStr.TrimTypes.All, 32, AcceptableChars) 
		{
		}
		public CS(DicomTag tag, String val) : base(tag, VR.CS, MaxCSStringLength, BaseVarStr.TrimTypes.All, 32, AcceptableChars) 
		{
			Count = 1;
			this[0] = val;
		}
		public CS CopyTo(CS to) {
			base.CopyTo(to);
			return to;
		}
		public override DataElementBase Copy() {
			return CopyTo(new CS(this.Tag));
		}
    }
}

/*
 * Defines the unlimited-text element: a right-trimmed string with no character restriction and a
 * length limit of 0x8FFFFFFD. DicomStringSplit is overridden so the whole input is kept as one
 * value and is never split into several values.
 */
using System.Collections;


namespace LorbeRio.Common.Lib.DataElement
{
	public sealed class UT : BaseVarStr
	{
		/// <summary>
		/// A null character set is passed to the base, so this element has no list of accepted
		/// characters.
		/// </summary>
		new const string AcceptableChars = null;
		const uint MaxLengthValue = 0x8FFFFFFD;
		public UT (DicomTag tag) : base (tag, VR.UT, MaxLengthValue, BaseVarStr.TrimTypes.Right, 32, AcceptableChars) {}
		public UT(DicomTag tag, System.String val) : base(tag, VR.UT, MaxLengthValue, BaseVarStr.TrimTypes.Right, 32, AcceptableChars) {
			Count = 1;
			this[0] = val;
		}
		public UT CopyTo(UT to) {
			base.CopyTo(to);
			return to;
		}
		public override DataElementBase Copy() {
			return CopyTo(new UT(Tag));
		}
		protected internal override ArrayList DicomStringSplit(string input) {
			return new ArrayList {input};
		}
	}
}

using System;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	///   Summary description for UI.
	/// </summary>
	public sealed class UI : BaseVarStr
	{
		/// <summary>
		/// Only digits and dots are accepted, and a value may hold at most 64 characters.
		/// </summary>
		const string AcceptableChars = "0123456789.";
		const int MaxUILength = 64;

		/// <summary>
		///   Constructor for UI.
		/// </summary>
		/// <param name = "tag">The tag element</param>
		public UI(DicomTag tag) 
			: base(tag, VR.UI, MaxUILength, TrimTypes.All, 0, AcceptableChars)
		{
		}

		/// <summary>
		///   Constructor for UI with a single value.
		/// </summary>
		/// <param name = "tag">The tag element</param>
		/// <param name = "val">The value of the element</param>
		public UI(DicomTag tag, string val) 
			: base(tag, VR.UI, MaxUILength, TrimTypes.All, 0, AcceptableChars)
		{
			// The count is set before the value is stored so index 0 exists when it is assigned.
			Count = 1;
			this[0] = val;
		}

		/// <summary>
		///   CopyTo
		/// </summary>
		/// <param name = "to"></param>
		/// <returns></returns>
		public UI CopyTo(UI to)
		{
			base.CopyTo(to);
			return to;
		}

		/// <summary>
		/// Makes a new element with the same tag and copies this element's base state into it.
		/// </summary>
		public override DataElementBase Copy()
		{
			return CopyTo(new UI(Tag));
		}
	}
}

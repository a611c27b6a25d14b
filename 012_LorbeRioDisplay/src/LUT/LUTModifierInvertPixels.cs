using System;

namespace LorbeRio.Display.LUT
{
	/// <summary>
	/// Summary description for LUTModifierInvertPixels.
	/// </summary>
	public class LUTModifierInvertPixels : LUTModifier
	{
		public LUTModifierInvertPixels() : base()
		{
		}

		/// <summary>
		/// Every entry v becomes maxPixel + minPixel - v, whatever the index, e.g. range 0 to
		/// 4095 maps 0 to 4095 and 4095 to 0, and range -32768 to 32767 maps -32768 to 32767.
		/// </summary>
		unsafe override public void ModifyValues(int[] lutValues, int minPixel, int maxPixel )
		{
            int maxMinusMin = maxPixel - minPixel;
			fixed (int *lutPtr = &lutValues[0])
			{
				int *lutPtrAt = lutPtr;

				int valuesLeft = lutValues.Length;
				while ( valuesLeft-- > 0 )
				{
                    *lutPtrAt = (int) maxMinusMin -( *lutPtrAt - minPixel ) + minPixel;
					lutPtrAt++;
				}
			}
		}

		override public LUTModifier Clone()
		{
			LUTModifier newModifier = new LUTModifierInvertPixels();
			CopyTo( newModifier );

			return newModifier;
		}

		override public void CopyTo( LUTModifier to )
		{
			base.CopyTo(to);
		}

		/// <summary>
		/// This modifier has no state, so any other instance counts as equal.
		/// </summary>
		override public bool CompareTo( LUTModifier to )
		{
			return true;
		}
	}
}

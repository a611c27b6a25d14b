/*
 * Builds a byte lookup table that stretches or flattens values around mid-gray 127.5. The strength
 * comes from Contrast, which is clamped and rebuilds the table on every assignment, including the
 * one in the constructor.
 */
namespace LorbeRio.Display.Filters
{
	public class ContrastFilter : Filter
	{
		public const int ContrastMax	=  100;
		public const int ContrastMin	= -100;
		private int _contrast;

		public int Contrast
		{
			get{ return _contrast;}
			set
			{ 
				_contrast = value;
				if ( value > ContrastFilter.ContrastMax )
					_contrast = ContrastFilter.ContrastMax;
				if ( value < ContrastFilter.ContrastMin )
					_contrast = ContrastFilter.ContrastMin;
				updateLut();
			}
		}

		public ContrastFilter( int size, int contrast ):base(size)
		{
			Contrast = contrast;
		}

		private void updateLut()
		{
			// The factor is ((100 + c) / 100) squared. A value of 0 gives 1, which leaves entries
			// unchanged; 100 gives 4; -100 gives 0, which maps every entry to 127.
			double contrastan = ((double) (ContrastMax+_contrast)) / (double) ContrastMax;
			contrastan *= contrastan;

			double val;
			for ( int loop = 0; loop < values.Length; loop++ )
			{
				val = ( (double)loop )/255.0;
				val -= 0.5;
				val *= contrastan;
				val += 0.5;
				val *= 255;

				// Strong contrast pushes entries past the byte range, so they are clamped. For
				// example, c = 100 and index 200 give (0.784 - 0.5) * 4 + 0.5 = 1.637, times 255
				// is 417, which is stored as 255.
				if ( val < 0 ) val = 0;
				if ( val > 255 ) val = 255;

				values[loop] = (byte) val;
			}
		}
	}
}

namespace LorbeRio.Display {
	public class MouseHit {
		/// <summary>
		/// The built-in codes run from 0 to 9; codes from HitUser upward are left free for derived
		/// classes.
		/// </summary>
		public const int Nowhere		= 0;
		public const int HitInside		= 1;
		public const int HitTop			= 2;
		public const int HitLeft		= 3;
		public const int HitBottom		= 4;
		public const int HitRight		= 5;
		public const int HitTopLeft		= 6;
		public const int HitTopRight	= 7;
		public const int HitBottomLeft	= 8;
		public const int HitBottomRight	= 9;

		/// <summary>
		/// Available to derrived classes to add more mousehit codes.
		/// </summary>
		public const int HitUser		= 25;
	}
}

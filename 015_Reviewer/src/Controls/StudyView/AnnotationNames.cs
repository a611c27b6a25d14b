namespace Reviewer.Controls.StudyView
{
	/// <summary>
	/// Assign names to each option available within image annotations, so they can be accessed
	/// throughout the program more clearly.  These will be used for calls to change the visibility
	/// or layout of the image annotations.
	/// </summary>
	public class AnnotationNames
	{
		/// <summary>
		/// Const values are copied into calling code at build time, so changing one requires
		/// callers to be rebuilt.
		/// </summary>
		public const string ReferenceLines = "ReferenceLines";
		public const string User = "User";
		public const string MovingDensityLabel = "MovingDensityLabel";

		public AnnotationNames() { }

	}
}

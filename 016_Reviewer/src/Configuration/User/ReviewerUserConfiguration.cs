using Reviewer.Common.Diagnostics;

namespace Reviewer.Configuration.User
{
	/// <summary>
	/// Specifies the macro to apply to overlays.
	/// </summary>
	public enum OverlayMacro
	{
		Window,
		Level,
		Zoom
	}

	/// <summary>
	/// AllStudies is the default; each other choice narrows the export to the current selection.
	/// </summary>
	public enum StudiesToExport 
	{ 
		AllStudies,
		SelectedStudies, 
		SelectedSeries, 
		SelectedInstances 
	}

	/// <summary>
	/// Specifies how de-identified data should be re-identified when received by an SCP.
	/// </summary>
	public enum Reidentification 
	{ 
		/// <summary>
		/// None is the default, so received de-identified data is not re-identified unless another
		/// choice is set.
		/// </summary>
		None, 
		Automatic,
		Manual
	}
}

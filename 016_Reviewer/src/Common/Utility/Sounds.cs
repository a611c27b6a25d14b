/*
 * Sound categories for outcomes; None is 0, the default value.
 */
namespace Reviewer.Common.Utility
{
	public enum Sounds
	{
		None,
		Success,
		Warning,
		Failure
	}
}

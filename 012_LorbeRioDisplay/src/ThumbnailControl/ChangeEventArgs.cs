/*
 * Carries which kind of change a thumbnail list event reports: an item added, an item removed, or
 * items reordered.
 */
namespace LorbeRio.Display.ThumbnailControl
{
	/// <summary>
	/// Summary description for ChangeEvent.
	/// </summary>
	public class ChangeEventArgs
	{
		public enum ChangeFlagEnum
		{
			ItemAdded,
			ItemRemoved,
			ItemsReordered
		}

		ChangeFlagEnum m_ChangeFlag;
		public ChangeFlagEnum ChangeFlag
		{
			get{ return m_ChangeFlag; }
		}

		public ChangeEventArgs( ChangeFlagEnum flag )
		{
			m_ChangeFlag = flag;
		}
	}
}

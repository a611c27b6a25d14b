/*
 * A text overlay showing one fixed string. SetText wraps the string in a one-element array for the
 * base array SetText, then calls Update.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Display.Utilities;

namespace LorbeRio.Display.Overlays
{
	/// <summary>
	/// Summary description for TextOverlay.
	/// </summary>
	public class StaticTextOverlay : TextOverlay
	{
		public StaticTextOverlay( DicomViewGDI view, string overlayName, string txt ) : base(view, overlayName)
		{
			SetText( txt );
		}


		public void SetText( string txt )
		{
			string[] txts = { txt };
			SetText( txts );
			Update();
		}
	}
}

/*
 * Hands out mouse cursors for the study view's tools from a cache that fills on demand and is
 * shared by the whole process, indexed by the enum value. The first request for a type builds its
 * cursor and stores it in that slot, and later requests return the stored object. A cursor is
 * built either from an embedded resource, written to a temporary file and loaded through the Win32
 * LoadCursorFromFile call, or from a stock Windows Forms cursor. Some types share one image, such
 * as Pen and CobbsAngle.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using Reviewer.Properties;

namespace Reviewer.Controls.StudyView
{
	/// <summary>
	/// Provides caching for custom cursors
	/// </summary>
	public class CursorCache
	{
		/// <summary>
		/// Types of custom cursors the program uses
		/// </summary>
		public enum CustomCursors
		{
			/// <summary>
			/// GetCursor uses each member's numeric value as its cache slot, so this order fixes
			/// the slots: HandOpen is slot 0 and None is slot 22.
			/// </summary>
			HandOpen,
			HandClosed,
			WindowLevel,
			Pen,
			MagnifyingGlass,
			EyeDropper,
			Circle,
			Ellipse,
			Rectangle,
			CobbsAngle,
			RegionOfInterest,
			Navigate,
			SelectInside,	// Selection tool inside image content
			SelectTop,		// Selection cursors outside the image content
			SelectLeft,
			SelectBottom,
			SelectRight,
			SelectTopLeft,
			SelectTopRight,
			SelectBottomLeft,
			SelectBottomRight,
			SelectOther,
			None
		}

		/// <summary>
		/// Slot N holds the cursor for enum value N, or null until that type is first requested;
		/// this class never removes or disposes an entry.
		/// </summary>
		private static List<Cursor> _customCursors = new List<Cursor>();

		/// <summary>
		/// Win32 call that builds a cursor handle from a .cur or .ani file named by path, which is
		/// why GetCursor goes through a temporary file.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern System.IntPtr LoadCursorFromFile(string lpFileName);
#region Cache Access Methods
		/// <summary>
		/// Retreives a cursor form the cache.
		/// </summary>
		/// <param name="type">The type of cursor.</param>
		/// <returns>the cursor</returns>
		public static Cursor GetCursor(CustomCursors type)
		{
			string fileName;
			// Worked case: the first call with Pen on an empty cache has index 3, so the loop adds
			// four nulls (slots 0 to 3) and the switch fills slot 3; a later HandOpen call finds
			// the list long enough and fills slot 0.
			int index = (int)type;
			//	Pad list with nulls till we find the index
			while (_customCursors.Count <= index)
				_customCursors.Add(null);

			//	If there isn't a cached cursor for this cursor type
			if (_customCursors[index] == null) {
				//	Create the cursor and save it for later
				switch (type) {
					// Each file-backed case writes the resource bytes to a fresh temporary file,
					// loads the cursor from that path and only then deletes the file, since the
					// load reads from disk.
					case CustomCursors.HandOpen:
						fileName = Path.GetTempFileName();
						File.WriteAllBytes(fileName, Resources.cursorHandOpen);
						_customCursors[index] = new Cursor(LoadCursorFromFile(fileName));
						File.Delete(fileName);
						break;
					case CustomCursors.HandClosed:
					// The inside-selection type reuses the closed-hand image but has its own slot,
					// so a second Cursor object is built from the same bytes.
					case CustomCursors.SelectInside:
						fileName = Path.GetTempFileName();
						File.WriteAllBytes(fileName, Resources.cursorHandClosed);
						_customCursors[index] = new Cursor(LoadCursorFromFile(fileName));
						File.Delete(fileName);
						break;
					case CustomCursors.MagnifyingGlass:
						fileName = Path.GetTempFileName();
						File.WriteAllBytes(fileName, Resources.cursorMagnify);
						_customCursors[index] = new Cursor(LoadCursorFromFile(fileName));
						File.Delete(fileName);
						break;
					case CustomCursors.WindowLevel:
						fileName = Path.GetTempFileName();
						File.WriteAllBytes(fileName, Resources.cursorWindowing);
						_customCursors[index] = new Cursor(LoadCursorFromFile(fileName));
						File.Delete(fileName);
						break;
					case CustomCursors.Pen:
						fileName = Path.GetTempFileName();
						File.WriteAllBytes(fileName, Resources.cursorLine);
						_customCursors[index] = new Cursor(LoadCursorFromFile(fileName));
						File.Delete(fileName);
						break;
					case CustomCursors.Circle:
						fileName = Path.GetTempFileName();
						File.WriteAllBytes(fileName, Resources.cursorCircle);
						_customCursors[index] = new Cursor(LoadCursorFromFile(fileName));
						File.Delete(fileName);
						break;
					case CustomCursors.Ellipse:
						fileName = Path.GetTempFileName();
						File.WriteAllBytes(fileName, Resources.cursorEllipse);
						_customCursors[index] = new Cursor(LoadCursorFromFile(fileName));
						File.Delete(fileName);
						break;
					case CustomCursors.EyeDropper:
						fileName = Path.GetTempFileName();
						File.WriteAllBytes(fileName, Resources.cursorEyedropper);
						_customCursors[index] = new Cursor(LoadCursorFromFile(fileName));
						File.Delete(fileName);
						break;
					case CustomCursors.Rectangle:
						fileName = Path.GetTempFileName();
						File.WriteAllBytes(fileName, Resources.cursorRectangle);
						_customCursors[index] = new Cursor(LoadCursorFromFile(fileName));
						File.Delete(fileName);
						break;
					case CustomCursors.CobbsAngle:
						fileName = Path.GetTempFileName();
						File.WriteAllBytes(fileName, Resources.cursorLine);
						_customCursors[index] = new Cursor(LoadCursorFromFile(fileName));
						File.Delete(fileName);
						break;
					case CustomCursors.RegionOfInterest:
						fileName = Path.GetTempFileName();
						File.WriteAllBytes(fileName, Resources.cursorRoi);
						_customCursors[index] = new Cursor(LoadCursorFromFile(fileName));
						File.Delete(fileName);
						break;
					case CustomCursors.Navigate:
						fileName = Path.GetTempFileName();
						File.WriteAllBytes(fileName, Resources.cursorRectangle);
						_customCursors[index] = new Cursor(LoadCursorFromFile(fileName));
						File.Delete(fileName);
						break;
					case CustomCursors.None:
						fileName = Path.GetTempFileName();
						File.WriteAllBytes(fileName, Resources.cursorBlank);
						_customCursors[index] = new Cursor(LoadCursorFromFile(fileName));
						File.Delete(fileName);
						break;
					case CustomCursors.SelectTop:
					case CustomCursors.SelectLeft:
					case CustomCursors.SelectBottom:
					case CustomCursors.SelectRight:
					case CustomCursors.SelectTopLeft:
					case CustomCursors.SelectTopRight:
					case CustomCursors.SelectBottomLeft:
					case CustomCursors.SelectBottomRight:
					case CustomCursors.SelectOther:
						// All edge and corner selection types share the stock four-way sizing
						// cursor, so no temporary file is made for them.
						_customCursors[index] = Cursors.SizeAll;
						break;
					default:
						// Reached only for integers cast to the enum that name no member; nothing
						// is stored, so every such call runs the switch again.
						return Cursors.Default;
				}
			}
			return _customCursors[index];
		}

#endregion
	}
}

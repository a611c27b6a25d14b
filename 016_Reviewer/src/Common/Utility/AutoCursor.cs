using System;
using System.Windows.Forms;

namespace Reviewer.Common.Utility
{
	// This class allow change cursor and return it to original 
	// Useful within methods.
	// Use it in linked with using statement.
	// Example 
	//	using( new Reviewer.Common.Utility.AutoCursor( this, Cursors.WaitCursor ) )
	// This causes AutoCursor to be created with (this, Cursors.WaitCursor)
	// and when using returns it is disposed.
	// This disposer sets the cursor to the old one.
	public class AutoCursor : IDisposable
	{
		// Palce it this way you could not change forms during using(...) and
		// receive some error out of the box.
		private Control m_Form;
		private Cursor		m_OldCursor;
		/// <summary>
		/// Shorthand for the wait cursor.
		/// </summary>
		public AutoCursor( Control form ):this (form, Cursors.WaitCursor)
		{
		}
		/// <summary>
		/// Records the control's current cursor before replacing it, so Dispose puts back that
		/// exact cursor rather than a default. Nested instances restore correctly only when
		/// disposed in reverse order.
		/// </summary>
		public AutoCursor( Control form , Cursor newCursor)
		{	
			// Store form object
			m_Form = form;
			// Store old cursor
			m_OldCursor = m_Form.Cursor;
			// change the cursor
			m_Form.Cursor = newCursor;
		}

		#region IDisposable Members
		public void Dispose()
		{
			// set old cursor.
			m_Form.Cursor = m_OldCursor;
		}
		#endregion
	}
}

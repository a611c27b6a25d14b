/*
 * Shows everything written to System.Diagnostics.Trace in a text box that keeps only its newest
 * MaxLength characters. The constructor registers a nested listener that stamps each message and
 * hands it to the control's thread with BeginInvoke. On that thread SetMessage appends the text
 * and UpdateDisplay trims and scrolls. WndProc watches scroll messages to remember where the user
 * left each scrollbar. With ScrollLock off every update restores that place; with it on the view
 * follows the newest text, and Dispose unregisters the listener.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Reviewer.Controls
{
	public class TraceTextBox : TextBox
	{
		enum ScrollInfoMask
		{
			SIF_RANGE = 0x0001,
			SIF_PAGE = 0x0002,
			SIF_POS = 0x0004,
			SIF_DISABLENOSCROLL = 0x0008,
			SIF_TRACKPOS = 0x0010,
			/// <summary>
			/// Sums to 0x17: range, page, position and track position, without SIF_DISABLENOSCROLL.
			/// </summary>
			SIF_ALL = (SIF_RANGE + SIF_PAGE + SIF_POS + SIF_TRACKPOS),
		}
		enum ScrollBarDirection
		{
			SB_HORZ = 0,
			SB_VERT = 1,
		}
		public delegate void SetMessageDelegate(string message);

		public class RichTextBoxTraceListener : TraceListener
		{

			TraceTextBox box;

			public RichTextBoxTraceListener(TraceTextBox b) 
			{
				box = b;
			}

			public override void Write(string message)
			{
				message = Reviewer.Common.Diagnostics.TraceFormatter.TraceFormat(message,TraceOutputOptions);
				object[] args = {message};
				SetMessageDelegate del = new SetMessageDelegate(box.SetMessage);
				// Messages written before the control's window has been created are dropped, not
				// queued.
				if (box.Created)
				{
					// BeginInvoke queues SetMessage for the UI thread and returns at once, so the
					// tracing thread does not wait on the text box.
					box.BeginInvoke(del, args);
				}
			}

			public override void WriteLine(string message)
			{
				Write(message + Environment.NewLine);
			}
			
		}

		const int WM_HSCROLL = 0x114;
		const int WM_VSCROLL = 0x115;
		const int WM_MOUSEWHEEL = 0x020A;

		const int SB_LINELEFT = 0;
		const int SB_LINERIGHT = 1;
		const int SB_PAGELEFT = 2;
		const int SB_PAGERIGHT = 3;
		const int SB_THUMBPOSITION = 4;
		const int SB_THUMBTRACK = 5;
		const int SB_LEFT = 6;
		const int SB_RIGHT = 7;
		const int SB_ENDSCROLL = 8;


		bool _scrollLock;
		int _vScrollPosition;
		int _hScrollPosition;
		/// <summary>
		/// Range maximum of whichever scrollbar last sent a message, since both directions write
		/// this field; ScrollToEnd uses it for the vertical bar.
		/// </summary>
		int maxScroll;
		RichTextBoxTraceListener listener;
		private System.ComponentModel.IContainer components;

		struct SCROLLINFO 
		{ 
			public int cbSize; 
			public int fMask; 
			public int nMin; 
			public int nMax; 
			public int nPage; 
			public int nPos; 
			public int nTrackPos; 
		} 

		[DllImport("user32", EntryPoint = "GetScrollInfo")] 
		static extern bool GetScrollInfo(IntPtr hwnd, int fnBar, ref SCROLLINFO lpsi); 

		[DllImport("user32.dll")]
		public static extern int GetScrollPos(IntPtr hWnd, int nBar);

		[DllImport("user32.dll")]
		public static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);
		
		[DllImport("user32.dll")]
		static extern IntPtr PostMessage(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);


		public bool ScrollLock
		{
			get { return _scrollLock; }
			set 
			{ 
				_scrollLock = value;
				UpdateDisplay();
			}
		}

		public int VScrollPosition
		{
			get { return _vScrollPosition; }
			set { _vScrollPosition = value; }
		}

		public int HScrollPosition
		{
			get { return _hScrollPosition; }
			set { _hScrollPosition = value; }
		}


		public TraceTextBox()
		{
			InitializeComponent();
			VScrollPosition = 0;

			listener = new RichTextBoxTraceListener(this);
			// Write passes these options to TraceFormatter for every message.
			listener.TraceOutputOptions = TraceOptions.DateTime;
			Trace.Listeners.Add(listener);
		}

		void UpdateDisplay()
		{
			lock (this)
			{
				string s = Text;
				// Keeps the newest MaxLength characters: with MaxLength 100 and 130 characters of
				// text, i is 30 and characters 30 through 129 remain.
				if (s.Length >= MaxLength)
				{
					int i = s.Length - MaxLength;
					s = s.Substring(i, MaxLength);
				}
				Text = s;

				// With ScrollLock on, the caret moves to the end so the newest text stays in view;
				// with it off, Scroll puts both bars back at the stored positions.
				if (_scrollLock)
				{
					Select(Text.Length, 0);
					this.ScrollToCaret();
				}
				else
				{
					Scroll();
				}
			}
		}

		public void SetMessage(string message)
		{
			// The monitor is re-entrant, so the nested lock in UpdateDisplay on the same thread
			// does not block.
			lock (this)
			{
				Text += message;
				UpdateDisplay();
			}

		}

		protected override void WndProc(ref Message msg)
		{
			base.WndProc(ref msg);

			if ((msg.Msg == WM_VSCROLL) || (msg.Msg == WM_MOUSEWHEEL))
			{
				SCROLLINFO info = new SCROLLINFO();
				info.cbSize = Marshal.SizeOf(info);
				info.fMask = (int)ScrollInfoMask.SIF_RANGE;

				GetScrollInfo(msg.HWnd, (int)ScrollBarDirection.SB_VERT, ref info);

				maxScroll = info.nMax;

				int v = GetScrollPos(Handle, (int)ScrollBarDirection.SB_VERT);
				
				// Positions are stored only when a drag ends or after a wheel event, so
				// thumb-track values and the SB_THUMBPOSITION messages this class posts itself
				// never overwrite them.
				if ((msg.WParam.ToInt32() == SB_ENDSCROLL) || (msg.Msg == WM_MOUSEWHEEL))
				{
					VScrollPosition = v;
				}

			}
			else if ((msg.Msg == WM_HSCROLL))
			{
				SCROLLINFO info = new SCROLLINFO();
				info.cbSize = Marshal.SizeOf(info);
				info.fMask = (int)ScrollInfoMask.SIF_RANGE;

				GetScrollInfo(msg.HWnd, (int)ScrollBarDirection.SB_HORZ, ref info);

				maxScroll = info.nMax;

				int h = GetScrollPos(Handle, (int)ScrollBarDirection.SB_HORZ);

				if (msg.WParam.ToInt32() == SB_ENDSCROLL)
				{
					HScrollPosition = h;
				}
			}
		}

		public void Scroll()
		{
			scrollVTo(VScrollPosition);
			scrollHTo(HScrollPosition);
		}

		public void ScrollToEnd()
		{
			// maxScroll is 0 until a scroll message has arrived, so before that this goes to the
			// top.
			scrollVTo(maxScroll);
			scrollHTo(0);
		}

		/// <summary>
		/// Moves only the scrollbar thumbs to the stored positions; unlike Scroll, it posts no
		/// scroll message.
		/// </summary>
		public void SetScrollPosition()
		{
			SetScrollPos(Handle, (int)ScrollBarDirection.SB_VERT, VScrollPosition, true);
			SetScrollPos(Handle, (int)ScrollBarDirection.SB_HORZ, HScrollPosition, true);
		}

		void scrollVTo(int pos)
		{
			SetScrollPos(Handle, (int)ScrollBarDirection.SB_VERT, pos, true);
			// wParam packs SB_THUMBPOSITION in the low word and the position in the high word: pos
			// 5 gives 4 + 5 * 65536 = 327684. SetScrollPos moves the thumb, and the posted message
			// asks the control to scroll its content to match.
			PostMessage(Handle, WM_VSCROLL, (UIntPtr)(SB_THUMBPOSITION + 65536 * pos), (IntPtr)0);
		}

		void scrollHTo(int pos)
		{
			SetScrollPos(Handle, (int)ScrollBarDirection.SB_HORZ, pos, true);
			PostMessage(Handle, WM_HSCROLL, (UIntPtr)(SB_THUMBPOSITION + 65536 * pos), (IntPtr)0);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (listener != null)
				{
					// Trace.Listeners is global, so a listener left in it would keep this control
					// referenced and keep receiving trace messages for it.
					Trace.Listeners.Remove(listener);
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only a vertical scrollbar is shown, though HScrollPosition is still tracked and
		/// restored.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TraceTextBox
			base.ScrollBars = ScrollBars.Vertical;
			this.ResumeLayout(false);
		}
	}

}

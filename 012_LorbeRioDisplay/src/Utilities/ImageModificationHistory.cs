/*
 * Records image edits (window/level, invert, flips, rotations) as a list of items, each of which
 * applies itself to shared state: the VOI LUT modifier, the invert flag and the rotate/flip array.
 * Adding an item applies it at once. Removing the last item only drops it from the list, so the
 * state keeps its effect until ReapplyAllItems resets to defaults and replays the list in order.
 * The default window spans the full pixel range given to the constructor.
 */
using System;
using System.Collections.Generic;
using LorbeRio.Display.LUT;
using LorbeRio.Display.CLib;

namespace LorbeRio.Display.Utilities
{
	/// <summary>
	/// Summary description for ImageModificationHistory.
	/// </summary>
	public class ImageModificationHistory: IDisposable
	{
		/// <summary>
		/// Each item changes its parent's state, so replaying items in a different order can give a
		/// different result.
		/// </summary>
		private interface EditHistoryItem
		{
			void Apply(ImageModificationHistory parent);
		}
		private class WindowLevelHistoryItem: EditHistoryItem
		{
			double m_WindowCenter;
			double m_WindowWidth;
			public double WindowCenter { get { return m_WindowCenter; } }
			public double WindowWidth { get { return m_WindowWidth; } }
			public WindowLevelHistoryItem(double center, double width)
			{
				m_WindowCenter = center;
				m_WindowWidth = width;
			}
			void EditHistoryItem.Apply(ImageModificationHistory parent)
			{
				parent._lut.Set(m_WindowCenter, m_WindowWidth);
			}
		}
		/// <summary>
		/// Toggles the flag, so two inverts cancel out.
		/// </summary>
		private class InvertHistoryItem: EditHistoryItem
		{
			void EditHistoryItem.Apply(ImageModificationHistory parent)
			{
				if (parent._invertFlag)
				{
					parent._invertFlag = false;
				}
				else
				{
					parent._invertFlag = true;
				}
			}
		}
		private class FlipXHistoryItem: EditHistoryItem
		{
			void EditHistoryItem.Apply(ImageModificationHistory parent)
			{
				parent._imageRotateFlipArray.SetImageFlipX();
			}
		}
		private class FlipYHistoryItem: EditHistoryItem
		{
			void EditHistoryItem.Apply(ImageModificationHistory parent)
			{
				parent._imageRotateFlipArray.SetImageFlipY();
			}
		}
		private class RotateHistoryItem: EditHistoryItem
		{
			private int m_DegreesRotation;
			public RotateHistoryItem(int degreesRotation)
			{
				m_DegreesRotation = degreesRotation;
			}

			void EditHistoryItem.Apply(ImageModificationHistory parent)
			{
				parent._imageRotateFlipArray.Rotate(m_DegreesRotation);
			}
		}


        private List<EditHistoryItem> _history;
		int m_MaxPixel = 0;
		int m_MinPixel = 0;
		private ImageRotateFlipArray _imageRotateFlipArray;
		private bool _invertFlag;
		private LUTModifierVOI _lut;
		
		
		public ImageRotateFlipArray ImageRotateFlipArray { get { return _imageRotateFlipArray; } }
		public bool InvertFlag { get { return _invertFlag; } }
		public LUTModifierVOI Lut { get { return _lut; } }
		public int Count { get { return _history.Count; } }
		
		
		public ImageModificationHistory(int minPixel, int maxPixel)
		{
			m_MaxPixel = maxPixel;
			m_MinPixel = minPixel;
            _history = new List<EditHistoryItem>();
			_imageRotateFlipArray = new ImageRotateFlipArray();
			Reset();
		}
		public void Dispose()
		{
			if (_history != null)
			{
				_history.Clear();
				_history = null;
			}
			_imageRotateFlipArray = null;
		}
		/// <summary>
		/// Only window/level items count as not modifying the image; any other item makes this
		/// true.
		/// </summary>
		public bool ImageModified()
		{
			foreach (EditHistoryItem edithistoryItem in _history)
				if (!(edithistoryItem is WindowLevelHistoryItem))
					return true;
			return false;
		}
		/// <summary>
		/// Scans from the newest item back; with no window/level item it returns false and sets
		/// both outputs to zero.
		/// </summary>
		public bool GetMostRecentWindowing(out double windowCenter, out double windowWidth)
		{
			for (int index = _history.Count - 1; index >= 0; index--)
			{
                EditHistoryItem historyItem = _history[index];
				if (historyItem is WindowLevelHistoryItem)
				{
                    WindowLevelHistoryItem wlHistoryItem = (WindowLevelHistoryItem)historyItem;
					windowWidth = wlHistoryItem.WindowWidth;
					windowCenter = wlHistoryItem.WindowCenter;
					return true;
				}
			}
			windowWidth = 0;
			windowCenter = 0;
			return false;
		}
		/// <summary>
		/// Records the item first, then applies it to the current state.
		/// </summary>
		private void Add(EditHistoryItem historyItem)
		{
			_history.Add(historyItem);
			historyItem.Apply(this);
		}
		/// <summary>
		/// Restores defaults without clearing history. Example: a range of 0 to 4095 gives width
		/// 4096 and center 2048; a range of -32768 to 32767 gives width 65536 and center 0.
		/// </summary>
		public void Reset()
		{
			_invertFlag = false;
			_imageRotateFlipArray.Reset();
			double width = m_MaxPixel - m_MinPixel + 1;
			double center = width / 2 + m_MinPixel;
			_lut = new LUTModifierVOI("", "", center, width);
		}
		/// <summary>
		/// State is rebuilt from defaults because items like invert toggle and flips change
		/// relative state; applying them on top of the current state would double them.
		/// </summary>
		public void ReapplyAllItems()
		{
			Reset();
			foreach (EditHistoryItem historyItem in _history)
				historyItem.Apply(this);
		}
		/// <summary>
		/// Drops the item but leaves its effect in place until ReapplyAllItems runs; an empty list
		/// is ignored.
		/// </summary>
		public void RemoveMostRecentItem()
		{
			if (_history.Count > 0)
				_history.RemoveAt(_history.Count - 1);
		}
		public void WindowLevel(double center, double width)
		{
			Add(new WindowLevelHistoryItem(center, width));
		}
		public void Rotate(int degrees)
		{
			// Negative multiples pass too, since -90 % 90 is 0; 45 throws.
			if (degrees % 90 != 0)
				throw new ApplicationException("Rotation must be multiple of 90 degrees");
			Add(new RotateHistoryItem(degrees));
		}
		public void FlipX()
		{
			Add(new FlipXHistoryItem());
		}
		public void FlipY()
		{
			Add(new FlipYHistoryItem());
		}
		public void Invert()
		{
			Add(new InvertHistoryItem());
		}
	}
}

/*
 * Finds groups by number in a Sequence of Group objects, moving forward from a stored index.
 * SkipToGroup moves DataIndex past every group numbered below the target and stops at the first
 * one at or above it. It leaves that group in Item, so later calls with larger numbers resume from
 * there.
 */
using System;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.DicomStreams
{
	/// <summary>
	///  A class to jump directly to particular groups if they exist
	/// </summary>
	public class GroupIterator
	{
		#region Members
		Sequence m_DataGroups;
		int m_DataIndex;
		Group m_Item;
		#endregion

		#region Properties

		/// <summary>
		/// 
		/// </summary>
		public Sequence DataGroups
		{
			get
			{ 
				return m_DataGroups;
			}

			set
			{ 
				m_DataGroups = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public int DataIndex
		{
			get
			{ 
				return m_DataIndex;
			}

			set
			{ 
				m_DataIndex = value; 
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public Group Item
		{
			get
			{ 
				return m_Item;
			}

			set
			{ 
				m_Item = value;
			}
		}
		#endregion


		#region Constructor

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dataGroups"></param>
		public GroupIterator(Sequence dataGroups)
		{
			m_DataGroups = dataGroups;
			m_DataIndex = 0;
		}
		#endregion

		#region Methods

        /// <summary>
        /// 
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
		public bool SkipToGroup(uint group)
		{
			bool rval = false;
			while (m_DataIndex < m_DataGroups.Count)
			{
				m_Item = m_DataGroups[m_DataIndex];
				if (m_Item.GroupNumber >= group)
					break;
				m_DataIndex++;
			}

			// Item stays null on an empty sequence, and past the end it keeps the last group seen.
			// For example, with groups 0x0008 and 0x0020 and target 0x0010, the loop stops at
			// 0x0020 and the call returns false.
			if (m_Item != null && m_Item.GroupNumber == group)
				rval = true;

			return rval;
		}
		#endregion
	}
}

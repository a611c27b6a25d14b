using System;
using System.Collections;
using System.Text;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence
{
	/// <summary>
	/// This is an ordered list of GraphicCoordinatesDataSequence items. Order is kept on write, and
	/// duplicates are allowed.
	/// </summary>
	public class Collection
	{
		///<summary>
		///Indexer accessment
		///</summary>
		public Item this[int index] 
		{ 
			get 
			{
				// Valid indexes run from 0 to Count-1. For example, with Count 2 an index of 2
				// throws ArgumentOutOfRangeException.
				if (index < 0 || index >= m_Items.Count)
				{
					string err = string.Format("Sequence GraphicCoordinatesDataSequence element #{0} does not exist", index.ToString());
					throw (new ArgumentOutOfRangeException("index", index, err));
				}

				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string err = string.Format("Sequence GraphicCoordinatesDataSequence element #{0} does not exist", index.ToString());
					throw (new ArgumentOutOfRangeException("index", index, err));
				}

				// A null value is not rejected here, but later Write or Validate calls on that
				// slot would fail.
				m_Items[index] = value;
			}
		}

		//Private member variables
		private ArrayList m_Items = new ArrayList();

		///<summary>
		/// Property to indicate if this must be sent or not
		/// This is only used when writing a sequence
		///</summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		/// <summary>
		/// Nothing in this class reads this value. Item.DoWrite checks it only for the nested
		/// sequence.
		/// </summary>
		public Mandatories Mandatory
		{
			get
			{ 
				return m_Mandatory;
			}
			set
			{
				m_Mandatory = value;
			}
		}


		//Public methods
		public Item Append()
		{
			Item item = new Item();
			// The new item is created with empty elements and then added at the end.
			return Append(item);
		}

		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		///<summary>
		/// Property to return the number of items in the collection
		///</summary>
		///<returns>The number of items</returns>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		///<summary>
		///Create a human readable string containing the structure of the class
		///</summary>
		///<param name="margin">String containing white space for readablity</param>
		///<returns>The human readable string</returns>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "GraphicCoordinatesDataSequence\r\n");

				int itemOrder = 0;
				// The cast in foreach throws if a non-Item was stored, and the catch turns that
				// into the error text.
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + itemOrder.ToString() + "\r\n");
					itemOrder++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (Exception e)
			{
				// Dump never throws. Failures are logged and a placeholder string is returned.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int count = m_Items.Count;
			// The count is captured once, so items added during validation are not checked.
			for (int i=0; i<count; i++)
				this[i].Validate();
		}

		#region Read/Write
        /// <summary>
        /// This appends to the existing items and does not clear them, so calling Clear first gives
        /// a fresh load.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach (Sequence item in inputSq)
            {
                Item newMsg = new Item();
                newMsg.Read(item);
                m_Items.Add(newMsg);
            }
        }

		///<summary>
		///Write the group to the passed SQ
		///</summary>
		///<param name="outputSq">The sequence that the command is written to</param>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
				item.Write(outputSq);
		}

		///<summary>
		///Write the group to the passed sequence
		///</summary>
		///<param name="outputMsg">The sequence that the command is written to</param>
		public void Write(Sequence outputMsg)
		{
			// The tag is 0070,0318. With zero items an empty SQ is still added, and it replaces
			// any existing SQ with that tag.
			SQ outputSq = new SQ(0x00700318);
			this.Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}
		#endregion
		#region Misc
		public Collection CopyTo(Collection to)
		{
			// The items are deep-copied and appended to the target's existing items.
			foreach(Item item in m_Items)
				to.m_Items.Add(item.Copy());
			return to;
		}

		public Collection Copy()
		{
			return this.CopyTo(new Collection());
		}

		public void Clear()
		{
			m_Items.Clear();
		}
		#endregion
		#region GetEnumerator
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		 /// <summary>
		 /// This is a pattern-based enumerator for foreach over typed Items. It has no Reset, and
		 /// it does not detect changes to the list.
		 /// </summary>
		 public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			/// <summary>
			/// Count is read on every step, so items appended during iteration are visited too.
			/// </summary>
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current         
			{
				get
				{
					// Reading Current before MoveNext, or after MoveNext returns false, throws
					// through the indexer.
					return (m_Collection[nIndex]);
				}
			}   
		}
		#endregion

	}
}

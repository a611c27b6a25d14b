using System;
using System.Collections;
using System.Text;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.ReferencedImageSequence
{
	/// <summary>
	/// This is an ordered list of ReferencedImageSequence items. Order is kept on write, and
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
				// Valid indexes run from 0 to Count-1. For example, with Count 3 an index of -1 or
				// 3 throws.
				if (index < 0 || index >= m_Items.Count)
				{
					string err = string.Format("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString());
					throw (new ArgumentOutOfRangeException("index", index, err));
				}

				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string err = string.Format("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString());
					throw (new ArgumentOutOfRangeException("index", index, err));
				}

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
		/// The parent Item.DoWrite checks this value. With the default, Unspecified, an empty
		/// collection is not written.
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
				sb.Append(margin + "ReferencedImageSequence\r\n");

				int itemOrder = 0;
				// A stored non-Item makes the cast throw, and that error is logged below.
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
				// Dump never throws. An error is logged, and the placeholder text is returned.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int count = m_Items.Count;
			// The count is fixed before the loop, and each item validates its own elements.
			for (int i=0; i<count; i++)
				this[i].Validate();
		}

		#region Read/Write
        /// <summary>
        /// Read items are appended after any existing ones and not merged with them.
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
			// The tag is 0008,1140. Replace drops any existing sequence with this tag in
			// outputMsg.
			SQ outputSq = new SQ(0x00081140);
			this.Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}
		#endregion
		#region Misc
		public Collection CopyTo(Collection to)
		{
			// The items are deep-copied and appended, and the target's own items are kept.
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
			/// Count is re-read on each step, so the enumerator also sees items appended during the
			/// loop.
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
					// Reading Current outside the valid range throws ArgumentOutOfRangeException
					// through the indexer.
					return (m_Collection[nIndex]);
				}
			}   
		}
		#endregion

	}
}

using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence 
{
	/// <summary>
	/// 	Sequence Protocol Context Sequence class.
	/// </summary>
	public class Collection 
	{
		/// <summary>
        /// Gets or sets the ProtocolContextSequence with the specified index.
        /// </summary>
        /// <value></value>
		public Item this[int index] 
		{
			get
			{
				// Both get and set check the range, and an out-of-range index throws
				// ArgumentOutOfRangeException with the index in the message.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string Msg = string.Format("Sequence ProtocolContextSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, Msg);
				}
				return (Item) m_Items[index];
			}
			set	
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					string Msg = string.Format("Sequence ProtocolContextSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, Msg);
				}
				// The setter replaces an existing slot only and cannot grow the list; use Append
				// to add.
				m_Items[index] = value;
			}
			
		}
		
		#region Public Methods
		
		///<summary>
		/// Access to Mandatory flag indicating if the group should be written
		///</summary>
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
		
		///<summary>
		 /// Appends a new Item and returns it.
		 ///</summary>
         /// <returns></returns>
		public Item Append()
		{
			// Returns the item that was appended so the caller can fill it in place.
			Item NewItem = new Item();
			return Append(NewItem);
		}

		///<summary>
		/// Appends the specified value.
		///</summary>
        /// <param name="value">The value.</param>
		public Item Append(Item value)
		{
			// The item is stored by reference, so later changes made through the caller's variable
			// show up in the list.
			m_Items.Add(value);
			return value;
		}

		///<summary>
		/// Return the count of items
		///</summary>
		public int Count
		{
			get {return m_Items.Count; }
		}

        /// <summary>
        /// Dumps data to string.
        /// </summary>
        /// <param name="margin">The margin.</param>
        /// <returns></returns>
        public string Dump(string margin)
        {
            try {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "ProtocolContextSequence\r\n");
                int count = 0;
                // Each item is headed by its zero-based index, for example "  Item 0" and then "
                // Item 1".
                foreach (Item item in m_Items) {
                    sb.Append(margin + "  Item " + count.ToString() + "\r\n");
                    count++;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }

                return sb.ToString();
            }
            catch (Exception e) {
                // Any exception is logged at Error level only when that level is enabled, and the
                // caller then gets a fixed error string instead of an exception.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }

		///<summary>
		/// Check that count of each Item is conform to mandatory
		///</summary>
        /// <exception cref="ApplicationException">Missing mandatory attribute in dataset</exception>
		public void Validate()
		{
			int count = m_Items.Count;
			// An empty collection passes validation, since Mandatory on the collection is not
			// checked here.
			for (int i = 0; i<count; i++) this[i].Validate();
		}

        /// <summary>
        /// Reads SQ into this instance.
        /// </summary>
        /// <param name="inputSq">The input sq.</param>
		public void Read(SQ inputSq)
		{
			// Items are appended after any that are already held; call Clear first to replace the
			// contents.
			foreach (Sequence msg in inputSq) 
			{
				Item item = new Item();
				item.Read(msg);
				m_Items.Add(item);
			}
		}
        /// <summary>
        /// Writes this instance into the SQ.
        /// </summary>
        /// <param name="outputSq">The output sq.</param>
		public void Write(SQ outputSq) 
		{
			foreach (Item item in m_Items) 
			{
				item.Write(outputSq);
			}
		}

        /// <summary>
        /// Writes this instance into the specified output MSG.
        /// </summary>
        /// <param name="outputMsg">The output MSG.</param>
		public void Write(Sequence outputMsg) 
		{
			// All items go into one new sequence element that replaces any existing
			// ProtocolContextSequence in outputMsg, even when the list is empty.
			SQ outputSq = new SQ(DicomTag.ProtocolContextSequence);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

        /// <summary>
        /// Copies this instance to the specified target.
        /// </summary>
        /// <param name="to">To.</param>
        /// <returns></returns>
		public Collection CopyTo(Collection to)
		{
			// Items are deep-copied and appended after the target's current items; the target's
			// Mandatory is not copied.
			foreach (Item item in m_Items) to.m_Items.Add(item.Copy());
			return to;
		}

        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns></returns>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

        /// <summary>
        /// Clears this instance.
        /// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		#endregion
		#region Private Attributes
		/// <summary>
		/// A non-generic enumerator shaped for foreach; it starts at -1 and reads through the
		/// indexer, so changing the list during enumeration can throw out of range.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			Collection collection;
			public Enumerator(Collection collection)
			{
				this.collection = collection;
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < collection.Count);
			}
			public Item Current 
			{
				get
				{
					return collection[nIndex];
				}
			}
		}
		ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Unspecified sends the sequence only when it has items.
		/// </summary>
		Mandatories m_Mandatory = Mandatories.Unspecified;
		#endregion
	}

}

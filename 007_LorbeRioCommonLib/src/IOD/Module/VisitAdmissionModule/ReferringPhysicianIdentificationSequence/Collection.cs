using System;
using System.Collections;
using System.Text;

namespace LorbeRio.Common.Lib.IOD.Module.VisitAdmissionModule.ReferringPhysicianIdentificationSequence
{
	/// <summary>
	/// Collection class
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Item(index) 
		/// </summary>
		public Item this[int index]
		{
			get 
			{
				// Indexes outside 0 to Count-1 throw a message that names the sequence, rather
				// than the bare ArrayList error.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferringPhysicianIdentificationSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferringPhysicianIdentificationSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}

		private ArrayList m_Items = new ArrayList();
		#region Mandatory Property
		/// <summary>
		/// Unspecified by default; the writer sends an empty sequence only when this is set to
		/// ReqEmpty.
		/// </summary>
		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
		/// <summary>
		/// Mandatory : Dont care when used as a command, use Optional or Required when used with N-CREATE or N-SET 
		/// </summary>
		public DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }	// Optional, Req, ReqEmpty
		}
		#endregion
		/// <summary>
		/// Append a new Item to the end of the collection and return it 
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}

		/// <summary>
		/// Append an existing Item to the end of the collection and return it 
		/// </summary>
		public Item Append(Item value)
		{
			// The item is stored by reference, so later changes to the passed item show up in the
			// collection.
			m_Items.Add(value);
			return value;
		}

		#region Collection
		/// <summary>
		/// Return the number of Items in the collection 
		/// </summary>
		public int Count
		{
			get {return m_Items.Count;}
		}

		/// <summary>
		/// Return a formatted dump for diagnostic purposes 
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "ReferringPhysicianIdentificationSequence\r\n");
				int n = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  " + "Item " + n.ToString() + "\r\n");
					n++;
					// Item.Dump returns only a fixed text, so this shows how many items there are
					// but not what they hold.
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error)) Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Validate counts of all the Items in the collection 
		/// </summary>
		public void Validate()
		{
			int itemCount = m_Items.Count;
			for (int i = 0; i < itemCount; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Read an incoming dataset and put the data into the Collection and its child objects 
		/// </summary>
		public void Read(DataElement.SQ inputSq)
		{
			// Appends to any items already present instead of replacing them, so clear the
			// collection first to reload it.
			foreach (DataElement.Sequence sequenceItem in inputSq)
			{
				Item item = new Item();
				item.Read(sequenceItem);
				m_Items.Add(item);
			}
		}

		/// <summary>
		/// Write the SQ containing the full collection 
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// Write a closed SQ to an output sequence 
		/// </summary>
		public void Write(DataElement.Sequence outputMsg)
		{
			// 0x080096 is group 0x0008, element 0x0096, the tag of this sequence; Replace makes a
			// second write overwrite the first rather than duplicate it.
			DataElement.SQ outputSq = new DataElement.SQ(0x080096);
			Write(outputSq);
			outputMsg.Add(outputSq, DataElement.Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copy the entire collection to a new collection 
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			// Items are added to what the target already holds, and each one is deep copied
			// through Item.Copy.
			foreach (Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		/// <summary>
		/// Copy the entire collection to a new collection 
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Empty the collection of all elements
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Enumerator for this collection 
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// Starts at -1 so the first MoveNext moves to item 0; Current before MoveNext, or
			/// after the end, throws through the indexer.
			/// </summary>
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection) 
			{
				m_Collection = collection;
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}

		/// <summary>
		/// Return a collection enumerator 
		/// </summary>
		public Enumerator GetEnumerator() 
		{
			// Supports foreach without IEnumerable; the enumerator reads Count live, so items
			// appended during the loop are also visited.
			return new Enumerator(this);
		}
		#endregion
	}
}

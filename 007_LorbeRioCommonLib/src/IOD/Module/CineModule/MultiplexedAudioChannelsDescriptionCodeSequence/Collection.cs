/*
 * Holds the items of one code sequence as Item objects in an ArrayList. Read builds one Item per
 * item Sequence of an SQ. Write(Sequence) wraps every item in a new SQ with this sequence's tag
 * and adds it to the message. Copy deep-copies each item, and Validate passes the check down to
 * every item. Mandatory is only stored here, for callers to consult.
 */
using System;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.CineModule.MultiplexedAudioChannelsDescriptionCodeSequence
	{
	/// <summary>
	///  Summary description for MultiplexedAudioChannelsDescriptionCodeSequence.Collection.
	/// </summary>

	public class Collection
		{
		/// <summary>
		/// Both get and set reject any index outside 0..Count-1 with ArgumentOutOfRangeException,
		/// so the setter only replaces an existing slot; use Append to grow the list.
		/// </summary>
		public Item this[int index] 
			{
			get 
				{
				if (index < 0 || index >= m_Items.Count)
					{
					string msg = string.Format("Sequence MultiplexedAudioChannelsDescriptionCodeSequence element #{0} does not exist",
											index.ToString() );
					throw new System.ArgumentOutOfRangeException ("index" , index , msg);
					}
				return (Item)(m_Items[index]); 
				}
			set 
				{ 
				if (index < 0 || index >= m_Items.Count)
					{
					string msg = string.Format("Sequence MultiplexedAudioChannelsDescriptionCodeSequence element #{0} does not exist",
											index.ToString() );
					throw new System.ArgumentOutOfRangeException ("index" , index , msg);
					}
				m_Items[index] = value; 
				}
			}

		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;

		public DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Adds a new empty Item at the end and returns it so the caller can fill in its elements.
		/// </summary>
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

		public int Count
			{
			get { return m_Items.Count; }
			}

		/// <summary>
		/// Created temporarily for Debug
		/// </summary>
		/// <param name="margin"></param>
		/// <returns></returns>

		public string Dump(string margin)
			{
			System.Text.StringBuilder s;
			int nItem;

			try
				{
				s = new System.Text.StringBuilder();

				s.Append(margin + "MultiplexedAudioChannelsDescriptionCodeSequence\r\n");
				nItem = 0;
				foreach (Item x in this.m_Items)
					{
					s.Append(margin + "  Item " + nItem.ToString() + "\r\n");
					nItem++;
					s.Append(margin + "  " + x.Dump(margin + "    " ) );
					}
				}

			// Exception error ( may be program error ) 

			catch(System.Exception e)
				{
				// On any failure the error is logged if the Error level is enabled, and a fixed
				// marker is returned instead of partial text.
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
					Logger.LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
				}

			return s.ToString();
			}



		/// <summary>
		/// Validate multiplicity each DataElement
		/// </summary>

		public void Validate()
			{
			
			int j = m_Items.Count;
			
			for (int i=0; i < j;  i++)
				this[i].Validate();

			}

		/// <summary>
		/// Read Sequence
		/// </summary>
		/// <param name="inputSq">parent Sequence</param>

		public void Read(SQ inputSq)
			{
			Item item;

			// Items are appended to those already held, so reading twice without Clear accumulates
			// both sets.
			foreach(Sequence sq in inputSq)
				{
				item = new Item();
				item.Read(sq);
				m_Items.Add(item);
				}		
			}


		/// <summary>
		/// Wtite SQ
		/// </summary>
		/// <param name="outputSq">parent Sequence</param>

		public void Write(SQ outputSq)
			{
			foreach(Item x in m_Items)
				x.Write(outputSq);
			}

		/// <summary>
		/// Write SQ to output Msg
		/// </summary>
		/// <param name="outputMsg"></param>

		public void Write(Sequence outputMsg)
			{
			SQ depSq;

			// The SQ is added even when the collection holds no items.
			depSq = new SQ(DicomTag.MultiplexedAudioChannelsDescriptionCodeSequence);
			Write(depSq);
			outputMsg.Add(depSq, Sequence.DupFlag.Replace);
			}

		/// <summary>
		/// Copy DataElement
		/// </summary>
		/// <param name="to">destination</param>

		public Collection CopyTo(Collection to)
			{
			// Copies are appended after any items already in the destination; Copy starts from an
			// empty collection, so its count matches the source.
			foreach (Item x in m_Items)
				to.m_Items.Add(x.Copy());			
			return to;
			}


		/// <summary>
		/// Copy DataElement
		/// </summary>

		public Collection Copy()
			{
			return CopyTo (new Collection());
			}

		public void Clear()
			{
			m_Items.Clear();
			}


		/// <summary>
		/// Manage the Item collection of MultiplexedAudioChannelsDescriptionCodeSequence
		/// </summary>

		public class Enumerator 
		{
			int nIndex;
			Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 makes the first MoveNext land on index 0; with Count 2, MoveNext
				// returns true, true, then false.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count) ;
			}

			public Item Current
			{
				get 
				{
					// Reading Current before the first MoveNext or after the end throws through
					// the indexer's range check.
					return m_Collection[nIndex];
				}
			}
		}

		/// <summary>
		/// Lets foreach walk the collection with Item-typed elements; there is no Reset, so each
		/// loop needs a new enumerator.
		/// </summary>
		public Collection.Enumerator GetEnumerator()
		{
			return new Collection.Enumerator(this);
		}

		//Item Collection
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

		}	// End of Collection

	}	//  of Namespace

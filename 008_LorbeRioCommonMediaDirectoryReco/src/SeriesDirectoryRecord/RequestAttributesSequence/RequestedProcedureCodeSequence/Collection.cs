using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.RequestedProcedureCodeSequence
{
	/// <summary>
	/// A Collection of all the RequestedProcedureCodeSequence elements in
	/// an SeriesDirectoryRecord's RequestAttributesSequence.
	/// </summary>
	public class Collection : Object
	{
		#region Indexers For Sequence Collection Of RequestedProcedureCodeSequence

		// Indexer:
		public Item this[int index]
		{
			get 
			{
				// Try To Lookup The item
				if ((index < 0) || (index >= this.m_Items.Count))
				{
					string error = String.Format(
										"Sequence RequestedProcedureCodeSequence element #{0} does not exist",
										index.ToString());

					throw new ArgumentOutOfRangeException("index", index, error);
				}

				return (Item)this.m_Items[index];
			}
			set 
			{
				// Try To Lookup The item
				if ((index < 0) || (index >= this.m_Items.Count))
				{
					string error = String.Format(
										"Sequence RequestedProcedureCodeSequence element #{0} does not exist",
										index.ToString());

					throw new ArgumentOutOfRangeException("index", index, error);
				}

				this.m_Items[index] = value;
			}
		}

		#endregion

		#region Public Properties

		// Element Mandatory:
		public Mandatories Mandatory
		{
			get { return this.m_Mandatory; }
			set { this.m_Mandatory = value; }
		}

		#endregion

		#region Public Methods

		// Append a new item:
		public Item Append()
		{
			Item item = new Item();				// Default Constructor

			return this.Append(item);
		}


		// Append a new Item:
		public Item Append(Item value)
		{
			// Add to item at end of collection
			this.m_Items.Add(value);

			return value;
		}


		// Count:
		public int Count
		{
			get { return this.m_Items.Count; }
		}


		// Dump:
		public string Dump(string margin)
		{
			StringBuilder builder = new StringBuilder();

			try 
			{
				builder.Append(margin + "RequestedProcedureCodeSequence\r\n");

				// Loop Through Items:
				int nIndex = 0;
				foreach (Item item in this.m_Items)
				{
					builder.Append(margin + "  Item " + nIndex.ToString()+ "\r\n");
					nIndex++;
					// The item's own dump gets a margin four spaces deeper; with margin "" the
					// header line is "  Item 0" and item text starts at "    ".
					builder.Append(margin + "  " + item.Dump(margin + "    "));
				}
			} 
			catch (Exception Ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
				{
					LogMsg.Error(LogInfo.Subsystem, Ex);
				}

				// Any failure in an item's dump turns the whole result into this marker rather
				// than a partial text.
				return "*** Dump Error ***";
			}

			// Return Result:
			return builder.ToString();
		}


		// Validation:
		public void Validate()
		{
			// Loop Through Items:
			int count = this.m_Items.Count;
			for (int n=0;n<count;n++)
			{
				// Goes through the range-checked indexer, so every index from 0 to Count-1 is
				// valid and none can throw here.
				this[n].Validate();		// Indexer ... 
			}
		}


		// Read => Collection:
		public void Read(SQ inputSq)
		{
			// Create element
			Item item;

			// Loop Through Items:
			foreach (Sequence itemSq in inputSq)
			{
				// Create item & read
				item = new Item();
				// Items are appended in sequence order, and the existing contents are kept rather
				// than replaced.
				item.Read(itemSq);

				// And add to collection
				this.m_Items.Add(item);
			}

		}


		// Write: Collection -> SQ
		public void Write(SQ outputSq)
		{
			// Loop Through Items:
			foreach (Item item in this.m_Items)
			{
				item.Write(outputSq);
			}
		}


		// Write: Collection -> Sequence
		public void Write(Sequence outputMsg)
		{
			// Create sequence
			DicomTag tag = DicomTag.RequestedProcedureCodeSequence;
			// Builds a new sequence with this collection's tag, so calling this twice on the same
			// output adds the sequence twice, as handled by the Fre flag.
			SQ sq = new SQ(tag);

			// Loop Through Items:
			this.Write(sq);

			// And add sequence to output
			outputMsg.Add(sq, Sequence.DupFlag.Replace);		// Msg Cannot Be NULL
		}


		// CopyTo => other:
		public Collection CopyTo(Collection to)
		{
			Item item;

			// Loop Through Items:
			foreach (Item items in this.m_Items)
			{
				// Each item is copied, so the target's items are separate objects from this
				// collection's; the target keeps what it held already.
				item = (Item)items.Copy();
				to.m_Items.Add(item);
			}

			return to;
		}


		// Copy:
		public Collection Copy()
		{
			return this.CopyTo(new Collection());
		}


		// Clear:
		public void Clear()
		{
			this.m_Items.Clear();
		}

		#endregion

		#region Enumerating

		// GetEnumerator:
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		#endregion

		#region Private Members

		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// The requirement defaults to conditional.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		#endregion
		
		#region Enumerator Class

		// Enumerator:
		public class Enumerator
		{
			// Construction:
			public Enumerator(Collection collection)
			{
				this.m_Collection = collection;
				// Starts before the first item, so the first MoveNext moves to index 0; Current is
				// only valid once MoveNext has returned true.
				this.nIndex = -1;
			}


			// MoveNext:
			public bool MoveNext()
			{
				this.nIndex ++;
				// Count is read on every step, so items appended while enumerating are also
				// visited; an item removed would end the loop early.
				return this.nIndex < this.m_Collection.Count;
			}


			// Current:
			public Item Current
			{ 
				get	{ return (Item) this.m_Collection[this.nIndex]; }
			}


			// Instance Data:
			private int nIndex;
			private Collection m_Collection;
		}
		#endregion
	}
}

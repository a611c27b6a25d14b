using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

#pragma warning disable 1591
namespace LorbeRio.Common.Lib
{
    namespace IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence
    {
		/// <summary>
		/// Implements a collection of Items.
		/// </summary>
		public class Collection
		{

   			#region Private Members
			/// <summary>
			/// The list is untyped. Items enter only through Append, Read, CopyTo and the indexer,
			/// which keeps every entry an Item for the casts below.
			/// </summary>
			private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
			/// <summary>
			/// A new collection is Unspecified. The owner must set Mandatory for DoWrite's DontSend
			/// and ReqEmpty checks to take effect.
			/// </summary>
			private Mandatories m_Mandatory = Mandatories.Unspecified;
			#endregion
			#region Public Properties

			/// <summary>
			/// Get a selected Item.
			/// </summary>
			/// <exception cref="ArgumentOutOfRangeException">if the element doesn't exist</exception>
			public Item this[int index]
			{
				get
				{
					// Valid indexes are 0 to Count-1. The setter applies the same check, so it can
					// replace an item but never grow the list.
					if(index<0 || index>=m_Items.Count)
						throw new ArgumentOutOfRangeException("index", index, "Sequence FilmConsumptionSequence element #" + index.ToString() + " does not exist");
					return (Item) m_Items[index];
				}

				set
				{
					if(index<0 || index>=m_Items.Count)
						throw new ArgumentOutOfRangeException("index", index, "Sequence FilmConsumptionSequence element #" + index.ToString() + " does not exist");
					m_Items[index] = value;
				}
			}

			/// <summary>
			/// Get/Set the Mandatory/Optional status of the Sequence.
			/// </summary>
			public Mandatories Mandatory
			{
				get { return m_Mandatory; }
				set { m_Mandatory = value; }
			}
			#endregion

   			#region Public Methods

			/// <summary>
			/// Prepare a new Item for appending to the collection.
			/// All DataElements are initialized to appropriate values.
			/// </summary>
			public Item Append()
			{
				Item defaultValue = new Item();
			
				// The new item is returned as stored in the list, not as a copy, so callers fill
				// it in place.
				return Append(defaultValue); 
			}


			/// <summary>
			/// Append an existing Item.
			/// </summary>
			public Item Append(Item value)
			{
				m_Items.Add(value);
				return value;
			}

			/// <summary>
			/// Get the number of items in a collection.
			/// </summary>
			public int Count
			{
				get { return m_Items.Count; }
			}

			/// <summary>
			/// Dump(this) for testing and diagnostic purposes.
			/// </summary>
			public string Dump(string margin)
			{
				// Any failure while dumping is logged and turned into a marker string, so
				// diagnostics never throw to the caller.
				try
				{
					StringBuilder sb = new StringBuilder();

					sb.Append(margin + "FilmConsumptionSequence\r\n");

					int n=0;
					foreach(Item item in m_Items)
					{
						sb.Append(margin + "  Item " + n.ToString() + "\r\n");
						n++;

						sb.Append(margin + "  " + item.Dump(margin + "    "));
					}

					return sb.ToString();
				}
				catch(Exception ex)
				{
					if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
						LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);

					return "*** Dump Error ***";
				}
			}

			/// <summary>
			/// Validate the existence and values of required metadata.
			/// </summary>
			public void Validate()
			{
				foreach (Item item in  m_Items)
				{
					item.Validate();
				}
			}

			/// <summary>
    		/// Internal method to read the Items of a Sequence DataElement.
			/// </summary>
			public void Read(SQ inputSq)
			{
				// Read appends to the items already held. To replace them instead, call Clear
				// first.
				foreach (Sequence sq in inputSq)
				{
					Item item = new Item();
					item.Read(sq);
					m_Items.Add(item);
				}
			}

			/// <summary>
			/// Write(this).
			/// </summary>
			public void Write(SQ outputSq)
			{
				foreach (Item item in m_Items)
				{
					item.Write(outputSq);
				}
			}

			/// <summary>
			/// Write(this) wrapped in a Sequence message.
			/// </summary>
			public void Write(Sequence outputMsg)
			{
				// Even an empty collection writes an empty sequence under the
				// FilmConsumptionSequence tag. Replace overwrites any such sequence already in
				// outputMsg.
				SQ sq = new SQ(DicomTag.FilmConsumptionSequence);
				Write(sq);

				outputMsg.Add(sq, Sequence.DupFlag.Replace);
			}

			/// <summary>
			/// Copy this Collection.
			/// </summary>
			public Collection CopyTo(Collection to)
			{
				foreach(Item item in m_Items)
				{
					// Each item is copied through Item.Copy, so the new collection shares no Items
					// with this one.
					to.m_Items.Add(item.Copy()); 
				}
				return to;
			}

			/// <summary>
			/// Create a copy of this Collection that can be attached anywhere.
			/// </summary>
			public Collection Copy()
			{
				return CopyTo(new Collection()); 
			}

			/// <summary>
			/// Clear the Collection.
			/// </summary>
			public void Clear()
			{
				m_Items.Clear();
			}

			/// <summary>Get a strongly-typed enumerator for iterating through the collection.<br/>
			/// Unlike most enumerators, this enumerator may be used for insertion and deletion
			/// of Items while iterating through a collection.</summary>
			public Enumerator GetEnumerator()
			{
				return new Enumerator(this);
			}
			#endregion

			#region Public Enumerator Class

			/// <summary>
			/// Strongly-typed enumerator, allowing iteration during Item insertion and deletion.
			/// </summary>
			public class Enumerator
			{
				/// <summary>
				/// Iteration is by index and Count is read again on every MoveNext, so items
				/// appended during iteration are visited. Removing an item at or before the current
				/// position shifts the rest down and skips one. For example, at index 2, removing
				/// index 0 moves the old item 3 to index 2, and the next step lands on index 3.
				/// </summary>
				private int nIndex;
				private Collection m_Collection;

				/// <summary>
				/// Constructor.
				/// </summary>
				public Enumerator(Collection collection)
				{
					m_Collection = collection;
					nIndex = -1;
				}

				/// <summary>
				/// Move to the next Item.
				/// </summary>
				public Boolean MoveNext()
				{
					nIndex++;
					return (nIndex < m_Collection.Count);
				}

				/// <summary>
				/// Return the current Item.
				/// </summary>
				public Item Current
				{
					get
					{
						// Reading Current before the first MoveNext, or after MoveNext has
						// returned false, throws ArgumentOutOfRangeException from the indexer.
						return m_Collection[nIndex];
					}
				}
			} // class Enumerator
			#endregion
		} // class Collection
	} // namespace FilmConsumptionSequence
} // namespace LorbeRio.Common.Lib

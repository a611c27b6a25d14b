/*
 * Holds an ordered list of ReferencedPerformedProcedureStepSequence items and moves them between
 * this object model and a DICOM SQ data element. Read turns each nested Sequence of an incoming SQ
 * into a new Item and appends it. Write does the reverse, and its Sequence overload wraps the
 * items in a newly tagged SQ. The Mandatory flag is kept here for the owning item to consult when
 * writing; nothing in this class reads it.
 */
namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.ReferencedPerformedProcedureStepSequence
{
	using LorbeRio.Common.Lib.DataElement;
	using System;
	using System.Collections;
	using System.Text;

	public class Collection
	{
		/// <summary>
		/// Items are stored as objects in an untyped list, so the indexer casts them back to Item.
		/// </summary>
		private ArrayList               m_Items     = new ArrayList();
		private Mandatories             m_Mandatory = Mandatories.Unspecified;

		public Item this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count-1; with two items, index 2 or -1 throws
				// ArgumentOutOfRangeException.
				if( index < 0 || index >= m_Items.Count )
				{
					string message = string.Format("Sequence ReferencedPerformedProcedureStepSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException("index", index, message );
				}

				return (Item)m_Items[index];
			}
			set
			{
				if( index < 0 || index >= m_Items.Count )
				{
					string message = string.Format("Sequence ReferencedPerformedProcedureStepSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException("index", index, message );
				}

				m_Items[index] = value;
			}
		}

		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Adds a new empty Item at the end and returns it so the caller can fill it in place.
		/// </summary>
		public Item Append()
		{
		    Item temp = new Item();
		    return Append( temp );
		}

		public Item Append(Item value)
		{
			m_Items.Add( value );
			return value;
		}

		public int Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Hand-written enumerator used by foreach through GetEnumerator. It starts before the
		/// first item, and MoveNext compares against the live Count, so items appended during a
		/// loop are still visited.
		/// </summary>
		public class Enumerator
		{
			private int            nIndex;
			private Collection     m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex       = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get
				{
					// Goes through the range-checked indexer, so reading Current before the first
					// MoveNext, or after MoveNext returned false, throws.
					return m_Collection[nIndex];
				}
			}
		}

		public string Dump(string margin)
		{
		    try
		    {
				StringBuilder returnValue = new StringBuilder();

				returnValue.Append( margin + "ReferencedPerformedProcedureStepSequence\r\n" );
				int index = 0;
				// Each item is headed by its zero-based number and dumped with a margin four
				// spaces deeper.
				foreach( Item sqItem in m_Items )
				{
					returnValue.Append( margin + "  Item " + index.ToString() + "\r\n" );
					index++;
					returnValue.Append( margin + "  " + sqItem.Dump( margin + "    " ) );
				}

				return returnValue.ToString();
			}
			catch( Exception exception )
			{
				// Any failure while building the text is logged at Error level, when that level is
				// enabled, and a fixed error string is returned instead of throwing.
				if( LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error) )
				{
					LorbeRio.Logger.LogMsg.Error( LogInfo.Subsystem, exception );
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int count = m_Items.Count;
			for( int index = 0 ; index < count ; index++ )
			{
				this[index].Validate();
			}
		}

		public void Read( DataElement.SQ inputSq )
		{
			// Read appends to the items already held and does not clear first, so reading the same
			// SQ twice doubles the list.
			foreach( Sequence item in inputSq )
			{
				Item sequence = new Item();
				sequence.Read( item );
				m_Items.Add( sequence );
			}
		}

		public void Write( LorbeRio.Common.Lib.DataElement.SQ outputSq )
		{
			foreach( Item item in m_Items )
			{
				item.Write( outputSq );
			}
		}

		public void Write( LorbeRio.Common.Lib.DataElement.Sequence outputMsg )
		{
			// The SQ is created and added even when the list is empty, which yields an empty
			// sequence under this tag.
			SQ sq = new SQ( LorbeRio.Common.Lib.DataElement.DicomTag.ReferencedPerformedProcedureStepSequence );
			Write( sq );
			outputMsg.Add( sq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
		}

		/// <summary>
		/// Each item is copied through Item.Copy and added after any items the target already
		/// holds; the target's Mandatory is left unchanged.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
		    foreach( Item item in m_Items )
		    {
				to.m_Items.Add( item.Copy() );
			}
			return to;
		}

		public Collection Copy()
		{
		    return CopyTo( new Collection() );
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public Collection.Enumerator GetEnumerator()
		{
			return new Collection.Enumerator( this );
		}
	}
}

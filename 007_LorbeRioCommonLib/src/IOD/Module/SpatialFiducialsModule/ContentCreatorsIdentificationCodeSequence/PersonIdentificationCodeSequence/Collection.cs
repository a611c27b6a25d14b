/*
 * Keeps an ordered list of Item objects for one sequence and moves them to and from DataElement
 * sequences. Read turns each item of an input SQ into a new Item. Write emits every Item into an
 * SQ, and the Sequence overload wraps that SQ under a fixed tag and adds it to a message. Copy
 * clones each Item, Validate checks each one, and the nested Enumerator lets foreach walk the list
 * by index.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;

namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// This is an implementation class for the PersonIdentificationCodeSequence IOD element.
	/// This class was generated from a template.
	/// <seealso cref="LorbeRio.Common.Lib.IOD.StructureGenerator.TemplateGenerator"/>
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Bounds-checked access: any index outside 0..Count-1 throws ArgumentOutOfRangeException,
		/// so the setter can only replace an existing item and never grows the list; use Append to
		/// add one.
		/// </summary>
		public Item this[ int index ] 
		{
			get 
			{
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}
				return (Item)m_Items[index];
			}
			set
			{
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}
				m_Items[index] = value;
			}
		}

		public DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		public Item Append()
		{
			Item value = new Item();
			return Append( value );
		}

		/// <summary>
		/// Stores the given instance itself rather than a copy and returns it, so callers can fill
		/// it in after appending.
		/// </summary>
		public Item Append( Item value )
		{
			m_Items.Add( value );
			return value;
		}

		public int Count 
		{ 
			get { return m_Items.Count; }
		}

		#region Members
		private ArrayList m_Items = new ArrayList();
		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
		#endregion

		#region Methods

		/// <summary>
		/// For two items and margin "" this gives the header line, then an "  Item 0" line and an "
		/// Item 1" line, each followed by that item's dump at margin "    ".
		/// </summary>
		public string Dump( string margin )
		{
			try 
			{
				StringBuilder sb = new StringBuilder();

				sb.Append( margin + "PersonIdentificationCodeSequence\r\n" );
				int itemNumber = 0;
				foreach( Item item in m_Items )
				{
					sb.Append( margin + "  Item " + itemNumber.ToString() + "\r\n" );
					itemNumber++;
					sb.Append( margin + "  " + item.Dump( margin + "    " ) );
				}

				return sb.ToString();
			}
			catch (Exception ex)
			{
				// A failure is logged only when the Error level is enabled, and a marker string is
				// returned instead of rethrowing.
				if ( LogInfo.Subsystem.CheckLevel( Logger.LogLevel.Error ) )
				{
					Logger.LogMsg.Error( LogInfo.Subsystem, ex );
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			Item item;

			for ( int k=m_Items.Count, i = 0; i < k; i++ )
			{
				item = this[i];
				item.Validate();
			}
		}

		/// <summary>
		/// Items already held are kept, and each item read is appended after them.
		/// </summary>
		public void Read( DataElement.SQ inputSq )
		{
			Item localItem;

			foreach ( DataElement.Sequence item in inputSq )
			{
				localItem = new Item();
				localItem.Read( item );
				m_Items.Add( localItem );
			}
		}

		public void Write( DataElement.SQ outputSq )
		{
			foreach ( Item item in m_Items )
			{
				item.Write( outputSq );
			}
		}

		public void Write( DataElement.Sequence outputMsg )
		{
			DataElement.SQ sq = new DataElement.SQ(0x401101);

			this.Write( sq );

			outputMsg.Add( sq, Sequence.DupFlag.Replace );
		}

		/// <summary>
		/// Appends clones to the target without clearing it, so copying into a non-empty collection
		/// adds to what it already holds.
		/// </summary>
		public Collection CopyTo( Collection to )
		{
			foreach ( Item item in m_Items )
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

		#endregion

		#region Enumerator

		public Enumerator GetEnumerator() 
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// Starts before the first item. Current reads through the bounds-checked indexer, so
		/// reading it before MoveNext, or after MoveNext returns false, throws.
		/// </summary>
		public class Enumerator
		{
			public Enumerator( Collection collection )
			{
				m_Collection = collection;
				nIndex = -1;
			}
			public bool MoveNext() 
			{
				nIndex ++;
				return (nIndex < m_Collection.Count );
			}
			public Item Current 
			{
				get { return m_Collection[nIndex]; }
			}

			private int nIndex;
			private Collection m_Collection;
		} // Enumerator

		#endregion

	} // Collection
}

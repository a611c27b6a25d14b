/*
 * Keeps the ordered list of Item objects that make up one CodingSchemeIdentificationSequence. Read
 * turns each nested Sequence of an incoming SQ into a new Item. Write passes the output SQ to each
 * Item in list order, and each Item adds its own nested item. Write(Sequence) builds that SQ under
 * tag 0008,0110 and places it in the message. CopyTo and Copy duplicate items through Item.Copy,
 * and the nested Enumerator lets foreach visit items typed as Item.
 */
namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.CodingSchemeIdentificationSequence
{
	using System;
	using System.Collections;
	using System.Text;
	using System.Reflection;

	using LorbeRio.Logger;

	using LorbeRio.Common.Lib.DataElement;

	public class Collection
	{

		//=========================================
		//=           Member Variables            =
		//=========================================
		#region Member Variables

		ArrayList m_Items = new ArrayList();

		private Mandatories m_Mandatory = Mandatories.Unspecified;

		#endregion // end of "Member Variables"


		//=========================================
		//=            Property Methods           =
		//=========================================
		#region Property Methods

		public Item this[ int index ]
		{
			get
			{
				// Checking here gives an out-of-range error whose message names the sequence and
				// the index, for example index 3 on a two-item list.
				if ( (index < 0) || (index >= m_Items.Count) )
				{
					string msg = string.Format("Sequence CodingSchemeIdentificationSequence element #{0} does not exist", index.ToString() );
					throw new System.ArgumentOutOfRangeException("index", index, msg );
				}

				return (Item)m_Items[ index ];
			}
			set
			{
				if ( (index < 0) || (index >= m_Items.Count) )
				{
					string msg = string.Format("Sequence CodingSchemeIdentificationSequence element #{0} does not exist", index.ToString() );
					throw new System.ArgumentOutOfRangeException("index", index, msg );
				}

				m_Items[ index ] = value;
			}
		}

		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/**
		 * Create an Item, initialize it with default values and the add it to the Sequence.
		 **/
		public Item Append()
		{
			Item i = new Item(  );
			return Append( i );
		}

		/**
		 * Add an existing item to the Sequence
		 **/
		public Item Append(Item value)
		{
			// The item is stored by reference, so later changes made through the returned Item
			// show up in the sequence.
			this.m_Items.Add ( (Object)value );

			return value;
		}


		/*
		 * Return the # of items in this sequence
		 **/
		public int Count
		{
			get
			{
				return m_Items.Count;
			}

		}


		public string Dump(System.String margin)
		{
			try
			{
				System.Text.StringBuilder buf = new System.Text.StringBuilder();

				buf.Append(margin + "CodingSchemeIdentificationSequence" + "\r\n");
				// Items are numbered from 0. Each item's header line gets the margin plus two
				// spaces, and the item's own Dump text is indented by the margin plus four.
				int count = 0;
				foreach( Item item in m_Items )
				{
					buf.Append(margin + "  Item " + count.ToString() + "\r\n");
					count++;
					buf.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return buf.ToString();
			}
			catch ( System.Exception exc )
			{
				// Any exception while building the text is logged only if the Error level is
				// enabled, and the caller gets the marker string instead of the exception.
				if ( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) )
				{
					LogMsg.Error( LogInfo.Subsystem, exc );
				}
				return "*** Dump Error ***";
			}
		}

		#endregion // end of "Property Methods"

		public void Validate()
		{
			int count = m_Items.Count;
			for ( int i = 0; i < count; i++ )
			{
				// Exceptions from an item are not caught, so the first failing item stops
				// validation of the remaining ones.
				this[ i ].Validate();
			}
		}

		#region Reading and Writing

		public void Read( SQ inputSq )
		{
			// Items are appended to whatever the list already holds, so calling Read twice doubles
			// the items unless Clear is called first.
			foreach( Sequence sq in  inputSq )
			{
				Item i = new Item();
				i.Read( sq );
				m_Items.Add( i );
			}
		}

		public void Write( SQ outputSq )
		{
			foreach( Item i in m_Items )
			{
				i.Write( outputSq );
			}
		}

		public void Write(Sequence outputMsg)
		{
			// 524560 is 0x00080110: group 0008 sits in the high 16 bits and element 0110 in the
			// low 16.
			SQ outputSq = new SQ( (DicomTag)524560u )   ;  // 0008,0110
			this.Write( outputSq );
			outputMsg.Add( (DataElementBase )outputSq, Sequence.DupFlag.Replace );
		}

		public Collection CopyTo(Collection to)
		{
			foreach( Item i in m_Items )
			{
				// Copies are appended to the target without clearing it, and the target's
				// Mandatory value is left as it was.
				to.m_Items.Add( i.Copy() );
			}
			return to;
		}

		public Collection Copy()
		{
			Collection copy = new Collection();
			return CopyTo( copy );
		}

		#endregion // Public methods


		public void Clear()
		{
			m_Items.Clear();
		}


		#region IEnumerator

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext moves to index 0. Reading Current before
				// that, or after MoveNext returns false, throws through the indexer's range check.
				// Count is read on every call, so items appended during enumeration are still
				// visited.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return( nIndex < m_Collection.Count );
			}

			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}

		#endregion // IEnumerator


	} // end of "class Collection"
} // end of "namespace"

/*
 * Models a sequence whose items each hold two UI elements, tagged (0008,1150) and (0008,1155).
 * Collection.Read turns each nested Sequence of an incoming SQ into an Item, and Item.Read keeps
 * only group 0x0008 elements with those two element numbers. Output runs the other way:
 * Collection.Write(Sequence) wraps the items in a new SQ tagged (0008,1111), Item.Write adds one
 * nested item per Item, and DoWrite decides which elements go into it. CopyTo builds new Items by
 * calling Copy on each element.
 */
namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.ReferencedPerformedProcedureStepSequence
{
using LorbeRio.Common.Lib.DataElement;
    using System;
	using System.Text;
	using System.Collections;
	using LorbeRio.Logger;

	#region Item
    /// <summary>
    /// Each Item owns its two element objects from construction on. The setters and getters act on
    /// those objects in place, while Read and CopyTo can swap them out.
    /// </summary>
    public class Item: ItemBase
	{
            #region Member Variables
		private UI m_ReferencedSOPClassUID;
		private UI m_ReferencedSOPInstanceUID;
			#endregion

			#region Constructor(s)
			public Item( )
			{
				Create( );
			}
			#endregion

			#region Public Properties
			public UI ReferencedSOPClassUID
				{
				get
				{
				return m_ReferencedSOPClassUID;
				}
			}


			/// <summary>
			/// Leaves the element holding exactly one value. For example, after two earlier values,
			/// Set_ReferencedSOPClassUID(x) ends with Count 1 and [0] == x.
			/// </summary>
			public void Set_ReferencedSOPClassUID( string value )
			{
				m_ReferencedSOPClassUID.Empty( );
				m_ReferencedSOPClassUID.Count = 1;
				m_ReferencedSOPClassUID[0] = value;
			}

			/// <summary>
			/// Returns defaultValue when no value is held, so an absent element can be read without
			/// catching; the parameterless overload below throws ApplicationException instead.
			/// </summary>
			public string GetFirst_ReferencedSOPClassUID( string defaultValue )
			{
				if ( m_ReferencedSOPClassUID.Count == 0 )
				{
					return defaultValue;
				}
				return m_ReferencedSOPClassUID[0];
			}

			public string GetFirst_ReferencedSOPClassUID( )
			{
				if ( m_ReferencedSOPClassUID.Count == 0 )
				{
					throw new ApplicationException( "ReferencedSOPClassUID is empty" );
				}
				return m_ReferencedSOPClassUID[0];
			}
					
			public UI ReferencedSOPInstanceUID
				{
				get
				{
				return m_ReferencedSOPInstanceUID;
				}
			}


			/// <summary>
			/// Same one-value rule as Set_ReferencedSOPClassUID.
			/// </summary>
			public void Set_ReferencedSOPInstanceUID( string value )
			{
				m_ReferencedSOPInstanceUID.Empty( );
				m_ReferencedSOPInstanceUID.Count = 1;
				m_ReferencedSOPInstanceUID[0] = value;
			}

			public string GetFirst_ReferencedSOPInstanceUID( string defaultValue )
			{
				if ( m_ReferencedSOPInstanceUID.Count == 0 )
				{
					return defaultValue;
				}
				return m_ReferencedSOPInstanceUID[0];
			}

			public string GetFirst_ReferencedSOPInstanceUID( )
			{
				if ( m_ReferencedSOPInstanceUID.Count == 0 )
				{
					throw new ApplicationException( "ReferencedSOPInstanceUID is empty" );
				}
				return m_ReferencedSOPInstanceUID[0];
			}
					
			#endregion 

			#region Private Methods

			/// <summary>
			/// Both elements are marked Req, but DoWrite only forces output for ReqEmpty, so a Req
			/// element with no value is still left out of the written item.
			/// </summary>
			private void Create( )
			{
            m_ReferencedSOPClassUID = new UI(new DicomTag(0x0008, 0x1150));
            m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
            m_ReferencedSOPInstanceUID = new UI(new DicomTag(0x0008, 0x1155));
            m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;

			}


			#endregion

			#region Public Methods

			/// <summary>
			/// Each call appends a new nested item to outputSq, so writing the same Item twice
			/// produces two items.
			/// </summary>
			public void Write( SQ outputSq )
			{
				Sequence item = outputSq.AddItem( );
				DoWrite( item );
			}


			public string Dump( string margin )
			{
				return "Unimplemented";
			}


			/// <summary>
			/// Overwrites the target's element references with copies of this item's elements and
			/// returns the target, so Copy and Collection.CopyTo can chain it.
			/// </summary>
			public Item CopyTo( Item to )
			{
				to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy( );
				to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy( );
				return to;
			}


			public object Copy( )
			{
				return CopyTo( new Item( ) );
			}


			/// <summary>
			/// An element is written when its Mandatory is not DontSend and it is either ReqEmpty
			/// or holds a value. Example: Req with Count 0 is skipped, ReqEmpty with Count 0 is
			/// written empty, and Req with Count 1 is written.
			/// </summary>
			public void DoWrite( Sequence outputMsg )
			{
				if ( m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend )
				{
					if ( m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty
						|| m_ReferencedSOPClassUID.Count > 0 )
					{
						outputMsg.Add( m_ReferencedSOPClassUID, Sequence.DupFlag.Replace );
					}
				}

				if ( m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend )
				{
					if ( m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty
						|| m_ReferencedSOPInstanceUID.Count > 0 )
					{
						outputMsg.Add( m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace );
					}
				}
		}
		/// <summary>
		/// Switches on the element number alone because Read has already limited the group to
		/// 0x0008. Other numbers are ignored, and the type array names the element class accepted
		/// for each field.
		/// </summary>
		private void ReadGroup0008( Group group )
		{
			foreach( DataElementBase element in group )
			{
				switch( element.Tag.Element )
				{
						case 0x1150: // ReferencedSOPClassUID
						SetDataElement( ref m_ReferencedSOPClassUID, element, new Type[] { typeof( UI ) } );
						break;

						case 0x1155: // ReferencedSOPInstanceUID
						SetDataElement( ref m_ReferencedSOPInstanceUID, element, new Type[] { typeof( UI ) } );
						break;

				} // switch
			} // foreach
		}


			public void Read( Sequence inputMsg )
			{
				foreach( Group group in inputMsg )
				{
					switch( group.GroupNumber )
					{
						case 0x0008:
							ReadGroup0008( group );
						break;

					} // switch
				} // foreach
			}

			public void Validate( )
			{
				m_ReferencedSOPClassUID.ValidateCount( );
				m_ReferencedSOPInstanceUID.ValidateCount( );
				return;
			}
			#endregion 
	}  // Item
	#endregion

	#region Collection

	/// <summary>
	/// Keeps Items in insertion order in an untyped ArrayList, and the indexer casts them back to
	/// Item. Mandatory starts as Unspecified and is only stored here.
	/// </summary>
	public class Collection 
	{
		#region Private Variables
		private ArrayList m_Items;


		#region Enumerator
	/// <summary>
	/// Supports foreach through the GetEnumerator/MoveNext/Current pattern. The index starts at -1,
	/// so the first MoveNext lands on 0. Count is reread on each call, so items appended during a
	/// loop are also visited.
	/// </summary>
	public class Enumerator
		{
			int nIndex;
			Collection m_Collection;


			public Enumerator( Collection collection )
			{

				m_Collection = collection;
				nIndex = -1;
			}


			public bool MoveNext( )
			{
				nIndex++;
				return ( nIndex < m_Collection.Count );
			}
			
			
			/// <summary>
			/// Uses the range-checked indexer, so reading Current before MoveNext, or after it
			/// returned false, throws ArgumentOutOfRangeException.
			/// </summary>
			public Item Current
			{
				get { return( m_Collection[nIndex] ); }
			}


		}





	#endregion // Enumerator
	#endregion // Private Variables


		/// <summary>
		/// Both accessors reject an index outside 0..Count-1. The setter only replaces existing
		/// slots and never grows the list; use Append to add items.
		/// </summary>
		public Item this[ int index ]
		{
			get 
			{
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = string.Format( "Sequence ReferencedPerformedProcedureStepSequence element #{0} does not exist", index.ToString( ) );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}

				return (Item)m_Items[index]; 
			}
			set 
			{
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = string.Format( "Sequence ReferencedPerformedProcedureStepSequence element #{0} does not exist", index.ToString( ) );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}

				m_Items[index] = value;
			}
		}

		#region Private Instance variables
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		#endregion
	
		#region Public Methods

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

		public Item Append( )
		{
			Item item = new Item( );
			return Append( item);
		}
	
		public Item Append( Item value )
		{
			m_Items.Add( value );
			return value;
		}
	
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
	
		public string Dump( string margin )
		{
			try
			{
				StringBuilder sb;

				sb = new StringBuilder( );

				sb.Append( margin + "ReferencedPerformedProcedureStepSequence\r\n" );
				int nIndex = 0;
				foreach ( Item item in m_Items )
				{
					sb.Append( margin + "  Item " + nIndex.ToString( ) + "\r\n" );
					nIndex++;
					sb.Append( margin + "  " + item.Dump( margin + "    " ) );
				}  
				return sb.ToString( );
			}
			catch ( Exception exception )
			{
				if ( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) )
				{
					LogMsg.Error( LogInfo.Subsystem, exception );
				}
				return "*** Dump Error ***";
			}
		}
	
		public void Validate( )
		{
			for ( int i = m_Items.Count, j = 0 ; j < i ; j++ )
			{
				 this[j].Validate( );
			}
		}


		/// <summary>
		/// Appends to the existing items rather than replacing them, so call Clear first to reread.
		/// Each nested Sequence becomes one new Item.
		/// </summary>
		public void Read( SQ inputSq )
		{
			foreach ( Sequence sq in inputSq )
			{
				Item item = new Item( );
				item.Read( sq );
				m_Items.Add( item );
			}
		}

		public void Write( SQ outputSq )
		{
			foreach( Item item in m_Items )
			{
				item.Write( outputSq );
			}
		}

		/// <summary>
		/// Builds a fresh SQ tagged (0008,1111) and fills it with one nested item per Item before
		/// adding it to outputMsg. An empty collection still adds an empty SQ.
		/// </summary>
		public void Write( Sequence outputMsg )
		{
			SQ sq = new SQ(new DicomTag((ushort)0x0008, (ushort)0x1111));
			Write( sq );
			outputMsg.Add( sq, Sequence.DupFlag.Replace );
		}

		/// <summary>
		/// Appends copies to the target's existing items without clearing it first.
		/// </summary>
		public Collection CopyTo( Collection to )
		{
			foreach ( Item item in m_Items )
			{
				 to.m_Items.Add( item.Copy( ) );
			}
			return to;
		}

		public Collection Copy( )
		{
			return CopyTo( new Collection( ) );
		}

		public Collection( )
		{
			m_Items = new ArrayList( );
		}
	
		public void Clear ()
		{
			m_Items.Clear( );
		}


		public Enumerator GetEnumerator( )
		{
			return new Enumerator( this );
		}


		#endregion // Public Methods


	} // Collection


	#endregion // Collection
}

/*
 * Models a sequence whose items carry four Optional text elements in group 0x0040 plus two nested
 * code-sequence collections. Collection.Read turns each nested Sequence of an incoming SQ into an
 * Item. Item.Read passes only group 0x0040 to ReadGroup0040, which fills the scalar fields through
 * SetDataElement and hands SQ elements to the nested collections' own Read. Writing runs the other
 * way: Collection.Write(Sequence) creates an SQ tagged (0040,0275), and each Item.Write adds one
 * nested item that DoWrite fills in field order. Validate and CopyTo likewise walk the scalars and
 * then call into the nested collections.
 */
namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence
{
using LorbeRio.Common.Lib.DataElement;
    using System;
	using System.Text;
	using System.Collections;
	using LorbeRio.Logger;

	#region Item
	/// <summary>
	/// Create builds every field, and the fields stay for the item's life unless Read or CopyTo
	/// replace them. Both nested collections start empty.
	/// </summary>
	public class Item: ItemBase
	{
            #region Member Variables
		private SH m_RequestedProcedureID;
		private LO m_ReasonForTheRequestedProcedure;
		private LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Collection m_ReasonForRequestedProcedureCodeSequence;
		private SH m_ScheduledProcedureStepID;
		private LO m_ScheduledProcedureStepDescription;
		private LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Collection m_ScheduledProtocolCodeSequence;
			#endregion

			#region Constructor(s)
			public Item( )
			{
				Create( );
			}
			#endregion

			#region Public Properties
			public SH RequestedProcedureID
				{
				get
				{
				return m_RequestedProcedureID;
				}
			}


			/// <summary>
			/// Leaves exactly one value. For example, after Set_RequestedProcedureID("A"), Count is
			/// 1 and GetFirst_RequestedProcedureID() returns "A".
			/// </summary>
			public void Set_RequestedProcedureID( string value )
			{
				m_RequestedProcedureID.Empty( );
				m_RequestedProcedureID.Count = 1;
				m_RequestedProcedureID[0] = value;
			}

			/// <summary>
			/// Returns defaultValue when Count is 0; the parameterless overload throws
			/// ApplicationException in that case instead.
			/// </summary>
			public string GetFirst_RequestedProcedureID( string defaultValue )
			{
				if ( m_RequestedProcedureID.Count == 0 )
				{
					return defaultValue;
				}
				return m_RequestedProcedureID[0];
			}

			public string GetFirst_RequestedProcedureID( )
			{
				if ( m_RequestedProcedureID.Count == 0 )
				{
					throw new ApplicationException( "RequestedProcedureID is empty" );
				}
				return m_RequestedProcedureID[0];
			}
					
			public LO ReasonForTheRequestedProcedure
				{
				get
				{
				return m_ReasonForTheRequestedProcedure;
				}
			}


			/// <summary>
			/// Same one-value rule as Set_RequestedProcedureID.
			/// </summary>
			public void Set_ReasonForTheRequestedProcedure( string value )
			{
				m_ReasonForTheRequestedProcedure.Empty( );
				m_ReasonForTheRequestedProcedure.Count = 1;
				m_ReasonForTheRequestedProcedure[0] = value;
			}

			public string GetFirst_ReasonForTheRequestedProcedure( string defaultValue )
			{
				if ( m_ReasonForTheRequestedProcedure.Count == 0 )
				{
					return defaultValue;
				}
				return m_ReasonForTheRequestedProcedure[0];
			}

			public string GetFirst_ReasonForTheRequestedProcedure( )
			{
				if ( m_ReasonForTheRequestedProcedure.Count == 0 )
				{
					throw new ApplicationException( "ReasonForTheRequestedProcedure is empty" );
				}
				return m_ReasonForTheRequestedProcedure[0];
			}
					
				
		/// <summary>
		/// Returns the live collection rather than a copy, so items appended through it are written
		/// by DoWrite and checked by Validate.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Collection ReasonForRequestedProcedureCodeSequence
			{
				get
				{
					return m_ReasonForRequestedProcedureCodeSequence;
				}
			}

		/// <summary>
		/// Creates an item only when the collection is empty and always returns item 0. Repeated
		/// calls therefore hand back the same item rather than adding more, and items after the
		/// first are never touched.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item GetAppend_ReasonForRequestedProcedureCodeSequence( )
			{
				if ( m_ReasonForRequestedProcedureCodeSequence.Count == 0 )
				{
					m_ReasonForRequestedProcedureCodeSequence.Append( );
				}
				return m_ReasonForRequestedProcedureCodeSequence[0];
			}

		/// <summary>
		/// Throws ApplicationException on an empty collection, while the overload below returns
		/// defaultValue. Neither overload adds an item.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item GetFirst_ReasonForRequestedProcedureCodeSequence( )
			{
				if ( m_ReasonForRequestedProcedureCodeSequence.Count == 0 )
				{
					throw new ApplicationException( "ReasonForRequestedProcedureCodeSequence is empty" );
				}
				return m_ReasonForRequestedProcedureCodeSequence[0];
			}

		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item GetFirst_ReasonForRequestedProcedureCodeSequence( LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item defaultValue )
			{
				if ( m_ReasonForRequestedProcedureCodeSequence.Count == 0 )
				{
					return defaultValue;
				}
				return m_ReasonForRequestedProcedureCodeSequence[0];
			}
					
				
			public SH ScheduledProcedureStepID
				{
				get
				{
				return m_ScheduledProcedureStepID;
				}
			}


			/// <summary>
			/// Same one-value rule as Set_RequestedProcedureID.
			/// </summary>
			public void Set_ScheduledProcedureStepID( string value )
			{
				m_ScheduledProcedureStepID.Empty( );
				m_ScheduledProcedureStepID.Count = 1;
				m_ScheduledProcedureStepID[0] = value;
			}

			public string GetFirst_ScheduledProcedureStepID( string defaultValue )
			{
				if ( m_ScheduledProcedureStepID.Count == 0 )
				{
					return defaultValue;
				}
				return m_ScheduledProcedureStepID[0];
			}

			public string GetFirst_ScheduledProcedureStepID( )
			{
				if ( m_ScheduledProcedureStepID.Count == 0 )
				{
					throw new ApplicationException( "ScheduledProcedureStepID is empty" );
				}
				return m_ScheduledProcedureStepID[0];
			}
					
			public LO ScheduledProcedureStepDescription
				{
				get
				{
				return m_ScheduledProcedureStepDescription;
				}
			}


			/// <summary>
			/// Same one-value rule as Set_RequestedProcedureID.
			/// </summary>
			public void Set_ScheduledProcedureStepDescription( string value )
			{
				m_ScheduledProcedureStepDescription.Empty( );
				m_ScheduledProcedureStepDescription.Count = 1;
				m_ScheduledProcedureStepDescription[0] = value;
			}

			public string GetFirst_ScheduledProcedureStepDescription( string defaultValue )
			{
				if ( m_ScheduledProcedureStepDescription.Count == 0 )
				{
					return defaultValue;
				}
				return m_ScheduledProcedureStepDescription[0];
			}

			public string GetFirst_ScheduledProcedureStepDescription( )
			{
				if ( m_ScheduledProcedureStepDescription.Count == 0 )
				{
					throw new ApplicationException( "ScheduledProcedureStepDescription is empty" );
				}
				return m_ScheduledProcedureStepDescription[0];
			}
					
				
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Collection ScheduledProtocolCodeSequence
			{
				get
				{
					return m_ScheduledProtocolCodeSequence;
				}
			}

		/// <summary>
		/// Same create-if-empty rule as GetAppend_ReasonForRequestedProcedureCodeSequence. For
		/// example, a collection already holding three items returns item 0 and still holds three.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item GetAppend_ScheduledProtocolCodeSequence( )
			{
				if ( m_ScheduledProtocolCodeSequence.Count == 0 )
				{
					m_ScheduledProtocolCodeSequence.Append( );
				}
				return m_ScheduledProtocolCodeSequence[0];
			}

		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item GetFirst_ScheduledProtocolCodeSequence( )
			{
				if ( m_ScheduledProtocolCodeSequence.Count == 0 )
				{
					throw new ApplicationException( "ScheduledProtocolCodeSequence is empty" );
				}
				return m_ScheduledProtocolCodeSequence[0];
			}

		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item GetFirst_ScheduledProtocolCodeSequence( LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item defaultValue )
			{
				if ( m_ScheduledProtocolCodeSequence.Count == 0 )
				{
					return defaultValue;
				}
				return m_ScheduledProtocolCodeSequence[0];
			}
					
			#endregion 

			#region Private Methods

			/// <summary>
			/// The scalars are marked Optional, so DoWrite writes each one only while it holds a
			/// value. The nested collections get no Mandatory here and keep whatever their own type
			/// starts with.
			/// </summary>
			private void Create( )
			{
            m_RequestedProcedureID = new SH(new DicomTag(0x0040, 0x1001));
            m_RequestedProcedureID.Mandatory = Mandatories.Optional;
            m_ReasonForTheRequestedProcedure = new LO(new DicomTag(0x0040, 0x1002));
            m_ReasonForTheRequestedProcedure.Mandatory = Mandatories.Optional;
            m_ReasonForRequestedProcedureCodeSequence = new LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Collection();
            m_ScheduledProcedureStepID = new SH(new DicomTag(0x0040, 0x0009));
            m_ScheduledProcedureStepID.Mandatory = Mandatories.Optional;
            m_ScheduledProcedureStepDescription = new LO(new DicomTag(0x0040, 0x0007));
            m_ScheduledProcedureStepDescription.Mandatory = Mandatories.Optional;
            m_ScheduledProtocolCodeSequence = new LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Collection();

			}


			#endregion

			#region Public Methods

			/// <summary>
			/// Each call adds one nested item to outputSq and fills it through DoWrite.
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
			/// Replaces every field of the target, including both nested collections, with results
			/// of Copy() and returns the target. Any items the target's collections held before are
			/// no longer reachable from it.
			/// </summary>
			public Item CopyTo( Item to )
			{
				to.m_RequestedProcedureID = (SH)m_RequestedProcedureID.Copy( );
				to.m_ReasonForTheRequestedProcedure = (LO)m_ReasonForTheRequestedProcedure.Copy( );
				to.m_ReasonForRequestedProcedureCodeSequence = m_ReasonForRequestedProcedureCodeSequence.Copy( );
				to.m_ScheduledProcedureStepID = (SH)m_ScheduledProcedureStepID.Copy( );
				to.m_ScheduledProcedureStepDescription = (LO)m_ScheduledProcedureStepDescription.Copy( );
				to.m_ScheduledProtocolCodeSequence = m_ScheduledProtocolCodeSequence.Copy( );
				return to;
			}


			public object Copy( )
			{
				return CopyTo( new Item( ) );
			}


			/// <summary>
			/// Each field follows the same rule: it is skipped if its Mandatory is DontSend, and
			/// otherwise written when Mandatory is ReqEmpty or it holds at least one value or item.
			/// Example: an Optional SH with Count 0 is skipped, and one with Count 1 is added.
			/// </summary>
			public void DoWrite( Sequence outputMsg )
			{
				if ( m_RequestedProcedureID.Mandatory != Mandatories.DontSend )
				{
					if ( m_RequestedProcedureID.Mandatory == Mandatories.ReqEmpty
						|| m_RequestedProcedureID.Count > 0 )
					{
						outputMsg.Add( m_RequestedProcedureID, Sequence.DupFlag.Replace );
					}
				}

				if ( m_ReasonForTheRequestedProcedure.Mandatory != Mandatories.DontSend )
				{
					if ( m_ReasonForTheRequestedProcedure.Mandatory == Mandatories.ReqEmpty
						|| m_ReasonForTheRequestedProcedure.Count > 0 )
					{
						outputMsg.Add( m_ReasonForTheRequestedProcedure, Sequence.DupFlag.Replace );
					}
				}

				// A nested collection writes itself into outputMsg through its own Write. Here
				// Count is the number of items, not values, so a collection with two items and a
				// Mandatory other than DontSend is written.
				if( m_ReasonForRequestedProcedureCodeSequence.Mandatory != Mandatories.DontSend 
					&& ( m_ReasonForRequestedProcedureCodeSequence.Mandatory == Mandatories.ReqEmpty
						|| m_ReasonForRequestedProcedureCodeSequence.Count > 0 ) ) 
				{
					{
						m_ReasonForRequestedProcedureCodeSequence.Write( outputMsg );
					}
				}

				if ( m_ScheduledProcedureStepID.Mandatory != Mandatories.DontSend )
				{
					if ( m_ScheduledProcedureStepID.Mandatory == Mandatories.ReqEmpty
						|| m_ScheduledProcedureStepID.Count > 0 )
					{
						outputMsg.Add( m_ScheduledProcedureStepID, Sequence.DupFlag.Replace );
					}
				}

				if ( m_ScheduledProcedureStepDescription.Mandatory != Mandatories.DontSend )
				{
					if ( m_ScheduledProcedureStepDescription.Mandatory == Mandatories.ReqEmpty
						|| m_ScheduledProcedureStepDescription.Count > 0 )
					{
						outputMsg.Add( m_ScheduledProcedureStepDescription, Sequence.DupFlag.Replace );
					}
				}

				if( m_ScheduledProtocolCodeSequence.Mandatory != Mandatories.DontSend 
					&& ( m_ScheduledProtocolCodeSequence.Mandatory == Mandatories.ReqEmpty
						|| m_ScheduledProtocolCodeSequence.Count > 0 ) ) 
				{
					{
						m_ScheduledProtocolCodeSequence.Write( outputMsg );
					}
				}

		}
		/// <summary>
		/// Element numbers 0x100A and 0x0008 are read as nested sequences only when the element
		/// really is an SQ. An element with one of those numbers but another type is ignored, as
		/// are unknown numbers.
		/// </summary>
		private void ReadGroup0040( Group group )
		{
			foreach( DataElementBase element in group )
			{
				switch( element.Tag.Element )
				{
						case 0x1001: // RequestedProcedureID
						SetDataElement( ref m_RequestedProcedureID, element, new Type[] { typeof( SH ) } );
						break;

						case 0x1002: // ReasonForTheRequestedProcedure
						SetDataElement( ref m_ReasonForTheRequestedProcedure, element, new Type[] { typeof( LO ) } );
						break;

					// The nested collection's Read is called on the existing collection, so
					// calling Item.Read twice on the same input accumulates items there instead of
					// replacing them.
					case 0x100A: // ReasonForRequestedProcedureCodeSequence
						if ( element is SQ )
						{
						m_ReasonForRequestedProcedureCodeSequence.Read( (SQ)element );
					    }
					break;


						case 0x0009: // ScheduledProcedureStepID
						SetDataElement( ref m_ScheduledProcedureStepID, element, new Type[] { typeof( SH ) } );
						break;

						case 0x0007: // ScheduledProcedureStepDescription
						SetDataElement( ref m_ScheduledProcedureStepDescription, element, new Type[] { typeof( LO ) } );
						break;

					case 0x0008: // ScheduledProtocolCodeSequence
						if ( element is SQ )
						{
						m_ScheduledProtocolCodeSequence.Read( (SQ)element );
					    }
					break;


				} // switch
			} // foreach
		}


			/// <summary>
			/// Only group 0x0040 is examined, and all other groups in the input are skipped.
			/// </summary>
			public void Read( Sequence inputMsg )
			{
				foreach( Group group in inputMsg )
				{
					switch( group.GroupNumber )
					{
						case 0x0040:
							ReadGroup0040( group );
						break;

					} // switch
				} // foreach
			}

			/// <summary>
			/// Checks the scalar counts, then recurses so that each item in both nested collections
			/// validates its own fields.
			/// </summary>
			public void Validate( )
			{
				m_RequestedProcedureID.ValidateCount( );
				m_ReasonForTheRequestedProcedure.ValidateCount( );
				m_ReasonForRequestedProcedureCodeSequence.Validate( );
				m_ScheduledProcedureStepID.ValidateCount( );
				m_ScheduledProcedureStepDescription.ValidateCount( );
				m_ScheduledProtocolCodeSequence.Validate( );
				return;
			}
			#endregion 
	}  // Item
	#endregion

	#region Collection

	/// <summary>
	/// An ordered, index-checked list of Items. Its stored Mandatory starts as Unspecified and is
	/// not read by any of this class's own methods.
	/// </summary>
	public class Collection 
	{
		#region Private Variables
		private ArrayList m_Items;


		#region Enumerator
	/// <summary>
	/// Supports foreach through the GetEnumerator/MoveNext/Current pattern. Starting at -1 makes
	/// the first MoveNext land on item 0, and Count is reread each step, so items appended mid-loop
	/// are visited.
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
			/// Uses the range-checked indexer, so reading Current outside a successful MoveNext
			/// throws ArgumentOutOfRangeException.
			/// </summary>
			public Item Current
			{
				get { return( m_Collection[nIndex] ); }
			}


		}





	#endregion // Enumerator
	#endregion // Private Variables


		/// <summary>
		/// Both accessors reject an index outside 0..Count-1. The setter cannot grow the list;
		/// Append is the way to add.
		/// </summary>
		public Item this[ int index ]
		{
			get 
			{
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = string.Format( "Sequence RequestAttributesSequence element #{0} does not exist", index.ToString( ) );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}

				return (Item)m_Items[index]; 
			}
			set 
			{
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = string.Format( "Sequence RequestAttributesSequence element #{0} does not exist", index.ToString( ) );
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
	
		/// <summary>
		/// Writes a header line, then for each item an "Item n" line with n counting from 0,
		/// followed by the item's own text indented by margin plus spaces.
		/// </summary>
		public string Dump( string margin )
		{
			try
			{
				StringBuilder sb;

				sb = new StringBuilder( );

				sb.Append( margin + "RequestAttributesSequence\r\n" );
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
			// The item count is taken once, before the loop starts.
			for ( int i = m_Items.Count, j = 0 ; j < i ; j++ )
			{
				 this[j].Validate( );
			}
		}


		/// <summary>
		/// Appends one new Item per nested Sequence to the existing list; call Clear first to
		/// replace the contents instead.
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
		/// Builds a fresh SQ tagged (0040,0275), fills it with one nested item per Item, and adds
		/// it to outputMsg with the Replace flag. An empty collection still adds an empty SQ.
		/// </summary>
		public void Write( Sequence outputMsg )
		{
			SQ sq = new SQ(new DicomTag((ushort)0x0040, (ushort)0x0275));
			Write( sq );
			outputMsg.Add( sq, Sequence.DupFlag.Replace );
		}

		/// <summary>
		/// Appends a copy of each item to the target's existing items without clearing the target
		/// first.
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
	
		/// <summary>
		/// Empties the list so that a following Read or CopyTo into this collection starts from
		/// zero items.
		/// </summary>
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

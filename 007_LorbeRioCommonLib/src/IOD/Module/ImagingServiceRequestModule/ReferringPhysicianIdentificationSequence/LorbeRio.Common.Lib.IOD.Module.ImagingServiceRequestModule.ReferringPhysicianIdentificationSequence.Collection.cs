/*
 * An ordered, growable list of Item objects for one sequence, kept in an ArrayList, with
 * bounds-checked indexing, appending, deep copying, validation and a text dump. Read turns each
 * Sequence inside an incoming SQ into a new Item and appends it. Write hands every Item the target
 * SQ so each adds itself as a new entry. The Sequence overload wraps this in a freshly built SQ
 * and puts it into the message. The nested Enumerator walks the list through the indexer, so
 * foreach works without implementing IEnumerable.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.PersonIdentificationCodeSequence;
using LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.InstitutionCodeSequence;

namespace LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence
{
	public class Collection
	{
		/// <summary>
		/// Untyped storage, so the indexer casts each entry back to Item; entries stay in insertion
		/// order.
		/// </summary>
		private ArrayList m_Items = new ArrayList();

		/// <summary>
		/// Valid indexes are 0 to Count-1; e.g. with 2 items, index 2 or -1 throws
		/// ArgumentOutOfRangeException. The setter only replaces an existing slot and never grows
		/// the list.
		/// </summary>
		public Item this[ int index ]
		{
			get
			{
				if ( (index < 0) || (index >= m_Items.Count) )
				{
					string msg = string.Format( @"Sequence ReferringPhysicianIdentificationSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}

				return (Item)m_Items[ index ];
			}
			set
			{
				if ( (index < 0) || (index >= m_Items.Count) )
				{
					string msg = string.Format( @"Sequence ReferringPhysicianIdentificationSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}

				m_Items[ index ]=value;
			}
		}

		/// <summary>
		/// Starts as Unspecified; this class only stores the value and never acts on it itself.
		/// </summary>
		private Mandatories m_Mandatory=Mandatories.Unspecified;

		public Mandatories Mandatory
		{
			get { return m_Mandatory;}
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Appends a new empty Item and returns it so the caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item element=new Item();
			return Append( element );
		}

		/// <summary>
		/// No null or duplicate check, so the same instance can be appended twice and would then be
		/// written twice.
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

		/// <summary>
		/// Emits a header line, then for each item an "Item n" line and that item's dump indented
		/// four more spaces. Any exception is logged when Error level is enabled and replaced by a
		/// fixed marker string, so Dump does not throw.
		/// </summary>
		public string Dump( string margin )
		{
			string rs;

			try
			{
				StringBuilder sb=new StringBuilder();
				sb.Append( margin + "ReferringPhysicianIdentificationSequence\r\n" );
				int index=0;
				foreach ( Item item in m_Items )
				{
					sb.Append( margin + "  Item " + index.ToString() + "\r\n" );
					++index;
					sb.Append( margin + "  " + item.Dump( margin + "    " ) );
				}
				rs = sb.ToString();
			}
			catch ( Exception e )
			{
				if ( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) )
				{
					LogMsg.Error( LogInfo.Subsystem, e );
				}
				rs = "*** Dump Error ***";
			}

			return rs;
		}

		public void Validate()
		{
			// Count is taken once and each item is reached through the bounds-checked indexer, in
			// list order.
			int itemCount=m_Items.Count;
			for ( int i=0; i < itemCount; i++ )
			{
				this[ i ].Validate();
			}
		}

		/// <summary>
		/// Appends to the existing items without clearing, so reading into a non-empty collection
		/// keeps the old items ahead of the new ones.
		/// </summary>
		public void Read( SQ inputSq )
		{
			foreach ( Sequence sequence in inputSq )
			{
				Item element=new Item();
				element.Read( sequence );
				m_Items.Add( element );
			}
		}

		public void Write( SQ outputSq )
		{
			foreach( Item element in m_Items )
			{
				element.Write( outputSq );
			}
		}

		/// <summary>
		/// Builds a new SQ with a fixed tag, fills it and adds it with Replace, so an element with
		/// that tag already in outputMsg is replaced. An empty collection still produces an empty
		/// SQ.
		/// </summary>
		public void Write( Sequence outputMsg )
		{
			SQ outputSq=new SQ( (DicomTag)0x00080096u );
			Write( outputSq );
			outputMsg.Add( outputSq, Sequence.DupFlag.Replace );
		}

		/// <summary>
		/// Appends a copy of each item to the target, keeping whatever the target already held;
		/// Mandatory is not copied.
		/// </summary>
		public Collection CopyTo( Collection to )
		{
			foreach ( Item value in m_Items )
			{
				to.m_Items.Add( value.Copy() );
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

		#region Enumerator Support Member

		/// <summary>
		/// The enumerator starts at -1, so the first MoveNext moves to index 0. It reads live
		/// through the indexer, so Current before MoveNext or past the end throws, and changes made
		/// to the list during a loop are seen.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator( this );
		}

		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			public Enumerator( Collection collection )
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public Item Current
			{
				get	{	return m_Collection[ nIndex ];	}
			}

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

		}

		#endregion


	}
}

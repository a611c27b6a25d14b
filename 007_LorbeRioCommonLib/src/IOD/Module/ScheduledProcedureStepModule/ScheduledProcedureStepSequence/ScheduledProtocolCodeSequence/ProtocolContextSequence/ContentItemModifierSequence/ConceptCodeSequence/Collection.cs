/*
 * Holds an ordered list of Item objects that together make up one sequence element, and moves them
 * to and from DataElement sequences. Read turns each item of an incoming SQ into a new Item and
 * appends it. Write emits each Item as a fresh item of an SQ. The Sequence overload wraps the
 * items in a new SQ under tag 0x0040A168 before adding it to a message. Items live in an untyped
 * ArrayList, so the indexer casts on each read.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
public class Collection
{
    /// <summary>
    /// Untyped list in which every entry is expected to be an Item, because the indexer, Dump and
    /// the loops all cast entries back to Item.
    /// </summary>
    private ArrayList m_Items = new ArrayList();
    DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
    /// <summary>
    /// Both get and set reject any index outside 0..Count-1 with ArgumentOutOfRangeException. The
    /// setter only replaces an existing slot and cannot grow the list, so use Append to add items.
    /// </summary>
    public Item this[int index]
    {
        get
        {
            if ( ( index < 0 ) || ( index >= m_Items.Count ) )
            {
                string msg = string.Format( "Sequence ConceptCodeSequence element #{0} does not exist",
                                                    index.ToString() );
                throw new ArgumentOutOfRangeException( "index", index, msg );
            }
            return( ( Item )m_Items[ index ] );
        }
        set
        {
            if ( ( index < 0 ) || ( index >= m_Items.Count ) )
            {
                string msg = string.Format( "Sequence ConceptCodeSequence element #{0} does not exist",
                                                     index.ToString() );
                throw new ArgumentOutOfRangeException( "index", index, msg );
            }
            m_Items[ index ] = value;
        }
    }

    public DataElement.Mandatories Mandatory
    {
        get { return( m_Mandatory ); }
        set { m_Mandatory = value; }
    }

    /// <summary>
    /// Creates an empty Item and appends it, returning that same Item so the caller can fill its
    /// fields in place.
    /// </summary>
    public Item Append()
    {
        Item item = new Item();
        return( Append( item ) );
    }

    public Item Append( Item value )
    {
        m_Items.Add( value );
        return( value );
    }

    public int Count
    {
        get { return( m_Items.Count ); }
    }

    /// <summary>
    /// Output is a header line, then for each item an "Item n" line numbered from 0, followed by
    /// the item's own dump indented four spaces deeper. Any exception is logged at Error level and
    /// yields a fixed error string instead of propagating.
    /// </summary>
    public string Dump( string margin )
    {
        string retVal;
        try
        {
            StringBuilder sb = new StringBuilder();
            sb.Append( margin + "ConceptCodeSequence\r\n" );
            int itemNum = 0;
            foreach ( Item item in m_Items )
            {
                sb.Append( margin + "  Item " + itemNum.ToString() + "\r\n" );
                itemNum++;
                sb.Append( margin + "  " + item.Dump( margin + "    " ) );
            }
            retVal = sb.ToString();
        }
        catch ( Exception exc )
        {
            if ( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) )
            {
                LogMsg.Error( LogInfo.Subsystem, exc );
            }
            retVal = "*** Dump Error ***";
        }
        return( retVal );
    }

    public void Validate()
    {
        int count = m_Items.Count;
        for ( int ii = 0; ii < count; ii++ )
        {
            this[ii].Validate();
        }
    }

    /// <summary>
    /// Appends to whatever is already held, so reading into a non-empty collection keeps the
    /// earlier items in front of the new ones.
    /// </summary>
    public void Read( DataElement.SQ inputSq )
    {
        foreach ( DataElement.Sequence sequence in inputSq )
        {
            Item item = new Item();
            item.Read( sequence );
            m_Items.Add( item );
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
        // A new SQ is built on each call, filled through the SQ overload, and added to the target
        // message with the Replace flag.
        DataElement.SQ outputSq = new DataElement.SQ( ( DataElement.DicomTag )0x0040A168 );
        this.Write( outputSq );
        outputMsg.Add( outputSq, DataElement.Sequence.DupFlag.Replace );
    }

    /// <summary>
    /// Deep-copies each item through Item.Copy into the target's list, after any items the target
    /// already holds. The Mandatory setting is not copied, so Copy returns a collection left at
    /// Unspecified.
    /// </summary>
    public Collection CopyTo(Collection to )
    {
        foreach ( Item item in m_Items )
        {
            to.m_Items.Add( item.Copy() );
        }
        return( to );
    }
    public Collection Copy()
    {
        return( CopyTo( new Collection() ) );
    }

    public void Clear()
    {
        m_Items.Clear();
    }

	public Collection.Enumerator GetEnumerator()
	{
		return( new Collection.Enumerator( this ) );
	}
	/// <summary>
	/// Supports foreach through the GetEnumerator pattern. It reads through the bounds-checked
	/// indexer, so reading Current before the first MoveNext, at index -1, throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public class Enumerator
	{
	    private int nIndex = -1;
		Collection m_Collection;

		public Enumerator( 
			Collection collection )
		{
			m_Collection = collection;
			nIndex = -1;
		}

		public bool MoveNext()
		{
			nIndex++;
			return ( nIndex < m_Collection.Count );
		}

		public Item Current
		{
		    get { return( m_Collection[nIndex] ); }
		}
	}
}
}

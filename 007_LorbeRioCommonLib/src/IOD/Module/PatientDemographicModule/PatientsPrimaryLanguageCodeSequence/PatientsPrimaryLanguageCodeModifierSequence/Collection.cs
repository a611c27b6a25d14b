/*
 * Keeps an ordered list of Item objects for one sequence and moves it to and from the data-element
 * layer. Read appends one Item per item Sequence in an SQ. Write(SQ) lets each Item add its own
 * item in list order. Write(Sequence) wraps them in a new SQ tagged 0x00100102, which replaces any
 * element with the same tag in the message.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.PatientsPrimaryLanguageCodeModifierSequence
{
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();

		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Both get and set reject indexes outside 0..Count-1 with ArgumentOutOfRangeException, so
		/// the setter can only replace an existing item and never extends the list; Append is the
		/// way to grow it.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if( index < 0 ||
					index >= m_Items.Count )
				{
					string msg = string.Format("Sequence PatientsPrimaryLanguageCodeModifierSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}
				return (Item)m_Items[index];
			}
			set
			{
				if( index < 0 ||
					index >= m_Items.Count )
				{
					string msg = string.Format("Sequence PatientsPrimaryLanguageCodeModifierSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}
				m_Items[index] = value;
			}
		}

		public Mandatories Mandatory
		{
			get { return this.m_Mandatory; }
			set { this.m_Mandatory = value; }
		}


		public Item Append()
		{
			Item item = new Item();
			return Append( item );
		}

		public Item Append( Item value )
		{
			m_Items.Add( value );
			return value;
		}

		public int Count
		{
			get { return m_Items.Count; }
		}

		public string Dump( string margin )
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "PatientsPrimaryLanguageCodeModifierSequence" + "\r\n");
				int itemNo = 0;
				foreach( Item item in m_Items )
				{
					sb.Append(margin + "  Item " + itemNo.ToString() + "\r\n");
					itemNo ++;
					sb.Append(margin + "  " + item.Dump( margin + "    ") );
				}
				return sb.ToString();
			}
			catch(Exception e)
			{
				// Any failure while building the text is logged when error logging is enabled, and
				// a marker string is returned instead of rethrowing.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem,e);
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{

			int count = m_Items.Count;
			for( int ii = 0; ii < count; ii++)
			{
				this[ii].Validate();
			}

		}



		public Enumerator GetEnumerator()
		{
			return new Enumerator( this );
		}

		public void Read( SQ inputSq )
		{
			// Existing items are kept, so reading twice into one collection leaves both sets in
			// it, in order.
			foreach( Sequence inputItem in inputSq )
			{
				Item outputItem = new Item();
				outputItem.Read( inputItem );
				m_Items.Add( outputItem );
			}
		}

		public void Write( SQ outputSq )
		{
			foreach( Item item in m_Items )
			{
				item.Write( outputSq );
			}
		}

		public void Write( Sequence outputMsg )
		{
			SQ outputSq = new SQ((DicomTag)0x00100102);
			this.Write( outputSq );
			outputMsg.Add( outputSq, Sequence.DupFlag.Replace );
		}

		public Collection CopyTo( Collection to )
		{
			// New Items from Item.Copy are appended after whatever 'to' already holds; the
			// Mandatory setting is not carried over.
			foreach( Item item in m_Items )
			{
				to.m_Items.Add( item.Copy() );
			}
			return to;
		}

		public Collection Copy()
		{
			return this.CopyTo( new Collection() );
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 makes the first MoveNext land on index 0. Current goes through
				// the checked indexer, so reading it before MoveNext, or after MoveNext has
				// returned false, throws.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex ++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}
	}
}

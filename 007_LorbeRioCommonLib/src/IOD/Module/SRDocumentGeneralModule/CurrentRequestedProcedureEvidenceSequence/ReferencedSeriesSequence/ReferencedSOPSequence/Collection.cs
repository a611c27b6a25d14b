using System;
using System.Collections;
using System.Text;

using LorbeRio.Logger;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence
{
	/// <summary>
	/// ReferencedSOPSequence
	/// </summary>
	public class Collection
	{
		//	Collection
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		/// <summary>
		/// Unspecified is neither DontSend nor ReqEmpty, so an empty collection with the default
		/// setting is simply not written by its parent.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
		/// <summary>
		/// accesser
		/// </summary>
		public Item this [int index]
		{
			get
			{
				//	if exceeding
				if ( index < 0 || index >= m_Items.Count )
				{
					// The message uses the zero-based index, e.g. index 3 on a two-item list
					// reports element #3.
					string message = string.Format ( "Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString() );
					//	Throw Error
					throw new System.ArgumentOutOfRangeException ( "index", index, message );
				}
				return (Item)m_Items[index];
			}
			set
			{
				//if exceeding
				if ( index < 0 || index >= m_Items.Count )
				{
					string message = string.Format ( "Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString() );
					//	Throw Error
					throw new System.ArgumentOutOfRangeException ( "index", index, message );
				}
				// The setter replaces an existing slot only; it cannot grow the list, so use
				// Append for new items.
				m_Items[index] = value;
			}
		}
		/// <summary>
		/// (0008,1199) ReferencedSOPSequence.Mandatory
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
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
		/// <summary>
		/// Append new item
		/// </summary>
		/// <returns>Item instance appended</returns>
		public Item Append ()
		{
			Item item = new Item();
			return Append ( item );
		}
		/// <summary>
		/// Append new item
		/// </summary>
		/// <param name="value">Item instance to be appended</param>
		/// <returns>Item instance appended</returns>
		public Item Append ( Item value )
		{
			// No duplicate check: the same Item instance can be appended twice and will then be
			// written twice.
			m_Items.Add ( value );
			return value;
		}
		/// <summary>
		/// Count of items
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
		/// <summary>
		/// Dump
		/// </summary>
		public string Dump ( string margin )
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				// Lines end in CRLF regardless of platform.
				sb.Append ( margin + "ReferencedSOPSequence" + "\r\n" );
				int i = 0;
				//	Loop over Items
				foreach ( Item item in m_Items )
				{
					// Items are numbered from 0 in the dump.
					sb.Append ( margin + "  " + "Item " + i.ToString() + "\r\n" );
					i ++;
					sb.Append ( margin + "  " + item.Dump ( margin + "    " ) );
				}
				return sb.ToString();
			}
			catch ( System.Exception ex )
			{
				if ( LogInfo.Subsystem.CheckLevel ( LogLevel.Error ) )
				{
					LorbeRio.Logger.LogMsg.Error ( LogInfo.Subsystem, ex );
				}
				// Any failure while dumping is logged and turned into a marker string, so Dump
				// never throws.
				return "*** Dump Error ***";
			}
		}
		/// <summary>
		/// Validate
		/// </summary>
		public void Validate ()
		{
			int nItems = m_Items.Count;
			for ( int i=0; i<nItems; i++ )
			{
				this[i].Validate();
			}
		}
		/// <summary>
		/// Read
		/// </summary>
		/// <param name="inputSq">High level message</param>
		public void Read ( LorbeRio.Common.Lib.DataElement.SQ inputSq )
		{
			//	Loop over item
			foreach ( Sequence sequence in inputSq )
			{
				// Each item of the incoming sequence becomes a new Item added after any items
				// already held.
				Item item = new Item();
				item.Read ( sequence );
				m_Items.Add ( item );
			}
		}
		/// <summary>
		/// Write
		/// </summary>
		/// <param name="outputSq">High level message</param>
		public void Write ( LorbeRio.Common.Lib.DataElement.SQ outputSq )
		{
			//	loop over items
			foreach ( Item item in m_Items )
			{
				item.Write ( outputSq );
			}
		}
		/// <summary>
		/// Write
		/// </summary>
		/// <param name="outputMsg">Low level message</param>
		public void Write ( LorbeRio.Common.Lib.DataElement.Sequence outputMsg )
		{
			// A new SQ is built on every call and, with Replace, overwrites any Referenced SOP
			// Sequence already in outputMsg.
			LorbeRio.Common.Lib.DataElement.SQ sqReferencedSOPSequence = new LorbeRio.Common.Lib.DataElement.SQ ( DicomTag.ReferencedSOPSequence );
			Write ( sqReferencedSOPSequence );
			outputMsg.Add ( sqReferencedSOPSequence, Sequence.DupFlag.Replace );
		}
		/// <summary>
		/// copy values from this to the argument instance
		/// </summary>
		public Collection CopyTo ( Collection to )
		{
			foreach ( Item item in m_Items )
			{
				// Copy returns object, so items are stored untyped and are cast back to Item by
				// the indexer.
				to.m_Items.Add ( item.Copy() );
			}
			return to;
		}
		/// <summary>
		/// copy values from this to a new instance
		/// </summary>
		public Collection Copy()
		{
			return this.CopyTo(new Collection());
		}
		/// <summary>
		/// Clear
		/// </summary>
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
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				// MoveNext checks the current Count on each step, so items added during
				// enumeration are also visited.
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get { return (m_Collection[nIndex]); }
			}
		} // Enumerator
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
	} // class Collection
}

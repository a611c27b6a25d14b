/*
 * Represents one item of the sequence: a required StudyInstanceUID tagged (0020,000D) and a nested
 * ReferencedSeriesSequence collection, both built by Create in the constructor. Read fills them by
 * dispatching on group and element number. DoWrite emits them into a Sequence, subject to each
 * member's Mandatory setting, and Write(SQ) first opens a new item in the SQ, so the owning
 * collection gets one SQ item per Item. Validate and CopyTo cover the same two members.
 */
using System;

using LorbeRio.Common.Lib;
using DataElement_Base = LorbeRio.Common.Lib.DataElement.DataElementBase;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.IdenticalDocumentsSequence
{
	public class Item : ItemBase
	{
		// Local members
		private UI m_StudyInstanceUID;
		private ReferencedSeriesSequence.Collection m_ReferencedSeriesSequence;

		// Properties
		public UI StudyInstanceUID
		{
			get
			{
				return m_StudyInstanceUID;
			}
		}

		public void Set_StudyInstanceUID( String value )
		{
			// Empty followed by Count = 1 replaces any earlier values, so after the call the UID
			// holds just the given string.
			m_StudyInstanceUID.Empty();
			m_StudyInstanceUID.Count = 1;
			m_StudyInstanceUID[0] = value;
		}
		
		/// <summary>
		/// Returns defaultValue instead of throwing when no value has been set or read; the
		/// overload below throws ApplicationException in that case.
		/// </summary>
		public String GetFirst_StudyInstanceUID( String defaultValue )
		{
			if( m_StudyInstanceUID.Count == 0 )
				return defaultValue;
			return m_StudyInstanceUID[0];
		}

		public String GetFirst_StudyInstanceUID()
		{
			if( m_StudyInstanceUID.Count == 0 )
				throw new System.ApplicationException( "StudyInstanceUID is empty" );
			return m_StudyInstanceUID[0];
		}

		public ReferencedSeriesSequence.Collection ReferencedSeriesSequence
		{
			get
			{
				return m_ReferencedSeriesSequence;
			}
		}

		/// <summary>
		/// Creates the first series entry on demand, so repeated calls return that same entry
		/// rather than adding more.
		/// </summary>
		public ReferencedSeriesSequence.Item GetAppend_ReferencedSeriesSequence()
		{
			if( m_ReferencedSeriesSequence.Count == 0 )
				m_ReferencedSeriesSequence.Append();
			return m_ReferencedSeriesSequence[0];
		}

		public ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence()
		{
			if( m_ReferencedSeriesSequence.Count == 0 )
				throw new System.ApplicationException( "ReferencedSeriesSequence is empty" );
			return m_ReferencedSeriesSequence[0];
		}

		public ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence( ReferencedSeriesSequence.Item defaultValue )
		{
			if( m_ReferencedSeriesSequence.Count == 0 )
				return defaultValue;
			return m_ReferencedSeriesSequence[0];
		}

		// constructors
		public Item()
		{
			Create();
		}

		// Member functions
		private void Create()
		{
			m_StudyInstanceUID = new UI( new DicomTag(0x0020000D) );
			// Although marked Req, DoWrite still omits the UID while it has no value; only
			// ReqEmpty forces an empty element out.
			m_StudyInstanceUID.Mandatory = Mandatories.Req;
			m_ReferencedSeriesSequence = new ReferencedSeriesSequence.Collection();
		}

		public void Write( SQ outputSq )
		{
			Sequence seq = outputSq.AddItem();
			DoWrite( seq );
		}

		public string Dump( string margin )
		{
			return "Unimplemented";
		}

		public Item CopyTo( Item to )
		{
			to.m_StudyInstanceUID = (UI) m_StudyInstanceUID.Copy();
			// Both fields of the target are replaced by fresh copies, so the target's previous UID
			// and series collection are dropped rather than merged.
			to.m_ReferencedSeriesSequence = m_ReferencedSeriesSequence.Copy();
			return to;
		}

		public Object Copy()
		{
			return CopyTo( new Item() );
		}

		public void DoWrite( Sequence outputMsg )
		{
			// Write all data elements, taking into account mandatory constraint
			if( m_StudyInstanceUID.Mandatory != Mandatories.DontSend )
			{
				// Rule per member: DontSend never writes; ReqEmpty writes even with zero values;
				// any other setting writes only when Count > 0. For example, a fresh Item with no
				// UID set and status Req writes nothing for it.
				if((( m_StudyInstanceUID.Mandatory == Mandatories.ReqEmpty )||
					( m_StudyInstanceUID.Count > 0 )))
				outputMsg.Add(  m_StudyInstanceUID , Sequence.DupFlag.Replace );
			}
			if( m_ReferencedSeriesSequence.Mandatory != Mandatories.DontSend )
			{
				// The nested collection follows the same rule using the collection's own Mandatory
				// and Count, then hands outputMsg to the collection's Write.
				if((( m_ReferencedSeriesSequence.Mandatory == Mandatories.ReqEmpty )||
					( m_ReferencedSeriesSequence.Count > 0 )))
				m_ReferencedSeriesSequence.Write( outputMsg );
			}
		}

		private void ReadGroup0020( Group group )
		{
			foreach( DataElement_Base element in group )
			{
				ushort element_num = element.Tag.Element;

				switch( element_num )
				{
					// m_StudyInstanceUID (0020,000D)
					case 13:
					{
					// Case 13 is element 0x000D; only UI is listed as an accepted type when
					// handing the element to the inherited SetDataElement.
					Type[] types = new Type[]{ typeof( UI ) };
					SetDataElement( ref m_StudyInstanceUID , element , types );
					break;}
	
				}
			}
		}

		private void ReadGroup0008( Group group )
		{
			foreach( DataElement_Base element in group )
			{
				ushort element_num = element.Tag.Element;

				switch( element_num )
				{
					// m_ReferencedSeriesSequence (0008,1115)
					case 4373:
					{
					// Case 4373 is element 0x1115; an element that is not an SQ is skipped without
					// error, and a matching SQ is read into the existing collection.
					if( (element as SQ) != null )
						m_ReferencedSeriesSequence.Read( (SQ)element );
					break;}
	
				}
			}
		}

		public void Read( Sequence inputMsg )
		{
			// Only groups 0x0020 and 0x0008 are handled, and elements in any other group are
			// ignored; fields are not reset first, so values already held stay unless a matching
			// element replaces them.
			foreach( Group grp in inputMsg )
			{
				ushort group = grp.GroupNumber;
				switch( group )
				{
					// Group0020
					case 0x0020:
						ReadGroup0020( grp );
						break;

					// Group0008
					case 0x0008:
						ReadGroup0008( grp );
						break;

				}
			}
		}

		public void Validate()
		{
			m_StudyInstanceUID.ValidateCount();
			m_ReferencedSeriesSequence.Validate();
		}
	}
}

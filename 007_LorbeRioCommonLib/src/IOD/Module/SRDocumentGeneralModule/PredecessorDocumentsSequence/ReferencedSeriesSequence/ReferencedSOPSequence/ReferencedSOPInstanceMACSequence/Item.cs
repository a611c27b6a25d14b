/*
 * Models one item of the sequence with four required elements in group 0x0400: a transfer syntax
 * UID, an algorithm code string, a list of signed attribute tags and the MAC bytes. Create gives
 * each element its tag and Req status. Read fills them from a Sequence by element number, and
 * DoWrite writes them back in a fixed order under each element's Mandatory rule. Write(SQ) opens a
 * new SQ item for that output. The three UID, code and tag members have Set_ and GetFirst_
 * helpers, while MAC is reached only through its property.
 */
using System;

using LorbeRio.Common.Lib;
using DataElement_Base = LorbeRio.Common.Lib.DataElement.DataElementBase;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence
{
	public class Item : ItemBase
	{
		// Local members
		private UI m_MACCalculationTransferSyntaxUID;
		private CS m_MACAlgorithm;
		private AT m_DataElementsSigned;
		private OB m_MAC;

		// Properties
		public UI MACCalculationTransferSyntaxUID
		{
			get
			{
				return m_MACCalculationTransferSyntaxUID;
			}
		}

		public void Set_MACCalculationTransferSyntaxUID( String value )
		{
			// Empty followed by Count = 1 discards prior values, so the element ends up holding
			// only the given UID.
			m_MACCalculationTransferSyntaxUID.Empty();
			m_MACCalculationTransferSyntaxUID.Count = 1;
			m_MACCalculationTransferSyntaxUID[0] = value;
		}
		
		/// <summary>
		/// Falls back to defaultValue when the element holds no value, instead of throwing.
		/// </summary>
		public String GetFirst_MACCalculationTransferSyntaxUID( String defaultValue )
		{
			if( m_MACCalculationTransferSyntaxUID.Count == 0 )
				return defaultValue;
			return m_MACCalculationTransferSyntaxUID[0];
		}

		/// <summary>
		/// This no-argument form throws ApplicationException on an empty element, where the
		/// overload above returns the supplied default.
		/// </summary>
		public String GetFirst_MACCalculationTransferSyntaxUID()
		{
			if( m_MACCalculationTransferSyntaxUID.Count == 0 )
				throw new System.ApplicationException( "MACCalculationTransferSyntaxUID is empty" );
			return m_MACCalculationTransferSyntaxUID[0];
		}

		public CS MACAlgorithm
		{
			get
			{
				return m_MACAlgorithm;
			}
		}

		public void Set_MACAlgorithm( String value )
		{
			m_MACAlgorithm.Empty();
			m_MACAlgorithm.Count = 1;
			m_MACAlgorithm[0] = value;
		}
		
		public String GetFirst_MACAlgorithm( String defaultValue )
		{
			if( m_MACAlgorithm.Count == 0 )
				return defaultValue;
			return m_MACAlgorithm[0];
		}

		public String GetFirst_MACAlgorithm()
		{
			if( m_MACAlgorithm.Count == 0 )
				throw new System.ApplicationException( "MACAlgorithm is empty" );
			return m_MACAlgorithm[0];
		}

		public AT DataElementsSigned
		{
			get
			{
				return m_DataElementsSigned;
			}
		}

		public void Set_DataElementsSigned( AT.AttributeTag value )
		{
			// As with the string setters, any earlier tags are replaced by the single AttributeTag
			// passed in; a list of three tags becomes one.
			m_DataElementsSigned.Empty();
			m_DataElementsSigned.Count = 1;
			m_DataElementsSigned[0] = value;
		}
		
		public AT.AttributeTag GetFirst_DataElementsSigned( AT.AttributeTag defaultValue )
		{
			if( m_DataElementsSigned.Count == 0 )
				return defaultValue;
			return m_DataElementsSigned[0];
		}

		public AT.AttributeTag GetFirst_DataElementsSigned()
		{
			if( m_DataElementsSigned.Count == 0 )
				throw new System.ApplicationException( "DataElementsSigned is empty" );
			return m_DataElementsSigned[0];
		}

		/// <summary>
		/// Unlike the other three members, the MAC bytes have no Set_ or GetFirst_ helper; callers
		/// work on the OB object returned here.
		/// </summary>
		public OB MAC
		{
			get
			{
				return m_MAC;
			}
		}

		// constructors
		public Item()
		{
			Create();
		}

		// Member functions
		private void Create()
		{
			// All four members start as Req, but DoWrite still skips any whose Count is 0, so Req
			// alone does not force output.
			m_MACCalculationTransferSyntaxUID = new UI( new DicomTag(0x04000010) );
			m_MACCalculationTransferSyntaxUID.Mandatory = Mandatories.Req;
			m_MACAlgorithm = new CS( new DicomTag(0x04000015) );
			m_MACAlgorithm.Mandatory = Mandatories.Req;
			m_DataElementsSigned = new AT( new DicomTag(0x04000020) );
			m_DataElementsSigned.Mandatory = Mandatories.Req;
			m_MAC = new OB( new DicomTag(0x04000404) );
			m_MAC.Mandatory = Mandatories.Req;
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
			// The target's four fields are overwritten with copies of this item's elements, and
			// none of the target's previous element objects are kept.
			to.m_MACCalculationTransferSyntaxUID = (UI) m_MACCalculationTransferSyntaxUID.Copy();
			to.m_MACAlgorithm = (CS) m_MACAlgorithm.Copy();
			to.m_DataElementsSigned = (AT) m_DataElementsSigned.Copy();
			to.m_MAC = (OB) m_MAC.Copy();
			return to;
		}

		public Object Copy()
		{
			return CopyTo( new Item() );
		}

		public void DoWrite( Sequence outputMsg )
		{
			// Write all data elements, taking into account mandatory constraint
			if( m_MACCalculationTransferSyntaxUID.Mandatory != Mandatories.DontSend )
			{
				// Elements go out in the order transfer syntax, algorithm, signed tags, MAC. Each
				// is skipped under DontSend, forced out under ReqEmpty even with no value, and
				// otherwise written only if it holds at least one value.
				if((( m_MACCalculationTransferSyntaxUID.Mandatory == Mandatories.ReqEmpty )||
					( m_MACCalculationTransferSyntaxUID.Count > 0 )))
				outputMsg.Add(  m_MACCalculationTransferSyntaxUID , Sequence.DupFlag.Replace );
			}
			if( m_MACAlgorithm.Mandatory != Mandatories.DontSend )
			{
				if((( m_MACAlgorithm.Mandatory == Mandatories.ReqEmpty )||
					( m_MACAlgorithm.Count > 0 )))
				outputMsg.Add(  m_MACAlgorithm , Sequence.DupFlag.Replace );
			}
			if( m_DataElementsSigned.Mandatory != Mandatories.DontSend )
			{
				if((( m_DataElementsSigned.Mandatory == Mandatories.ReqEmpty )||
					( m_DataElementsSigned.Count > 0 )))
				outputMsg.Add(  m_DataElementsSigned , Sequence.DupFlag.Replace );
			}
			if( m_MAC.Mandatory != Mandatories.DontSend )
			{
				if((( m_MAC.Mandatory == Mandatories.ReqEmpty )||
					( m_MAC.Count > 0 )))
				outputMsg.Add(  m_MAC , Sequence.DupFlag.Replace );
			}
		}

		private void ReadGroup0400( Group group )
		{
			foreach( DataElement_Base element in group )
			{
				ushort element_num = element.Tag.Element;

				switch( element_num )
				{
					// m_MACCalculationTransferSyntaxUID (0400,0010)
					case 16:
					{
					// Case labels are the decimal form of the element part of the tag: 16 = 0x0010
					// here, and below 21 = 0x0015, 32 = 0x0020 and 1028 = 0x0404.
					Type[] types = new Type[]{ typeof( UI ) };
					// Each case passes only its member's own type, UI here, as the accepted type
					// list to the inherited SetDataElement.
					SetDataElement( ref m_MACCalculationTransferSyntaxUID , element , types );
					break;}
	
					// m_MACAlgorithm (0400,0015)
					case 21:
					{
					Type[] types = new Type[]{ typeof( CS ) };
					SetDataElement( ref m_MACAlgorithm , element , types );
					break;}
	
					// m_DataElementsSigned (0400,0020)
					case 32:
					{
					Type[] types = new Type[]{ typeof( AT ) };
					SetDataElement( ref m_DataElementsSigned , element , types );
					break;}
	
					// m_MAC (0400,0404)
					case 1028:
					{
					Type[] types = new Type[]{ typeof( OB ) };
					SetDataElement( ref m_MAC , element , types );
					break;}
	
				}
			}
		}

		public void Read( Sequence inputMsg )
		{
			// Only group 0x0400 is examined; other groups and unlisted element numbers within
			// 0x0400 are ignored, and members with no matching element keep their current values.
			foreach( Group grp in inputMsg )
			{
				ushort group = grp.GroupNumber;
				switch( group )
				{
					// Group0400
					case 0x0400:
						ReadGroup0400( grp );
						break;

				}
			}
		}

		public void Validate()
		{
			// ValidateCount is called on each of the four elements, in the same order DoWrite
			// uses.
			m_MACCalculationTransferSyntaxUID.ValidateCount();
			m_MACAlgorithm.ValidateCount();
			m_DataElementsSigned.ValidateCount();
			m_MAC.ValidateCount();
		}
	}
}

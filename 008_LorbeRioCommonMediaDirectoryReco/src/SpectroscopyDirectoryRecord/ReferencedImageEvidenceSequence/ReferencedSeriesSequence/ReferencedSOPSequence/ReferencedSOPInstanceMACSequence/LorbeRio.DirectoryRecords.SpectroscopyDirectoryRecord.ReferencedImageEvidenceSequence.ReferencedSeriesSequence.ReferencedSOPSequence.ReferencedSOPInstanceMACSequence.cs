/*
 * Models one item of a ReferencedSOPInstanceMACSequence with four group 0x0400 elements:
 * MACCalculationTransferSyntaxUID (UI), MACAlgorithm (CS), DataElementsSigned (AT) and MAC (OB),
 * plus a Collection of such items. Reading walks each incoming item's groups, passes group 0x0400
 * to ReadGroup0400 and stores matching elements by element number. Writing adds each element that
 * passes the Mandatory check to the outgoing item, in field order. Collection.Write(Sequence)
 * wraps all items in the SQ tagged 0x04000403, one SQ item per Item, in list order. All four
 * elements start Optional, so a fresh Item writes nothing until values are set.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;


namespace LorbeRio.Common.Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence
{
	public class Item:ItemBase
	{
		private	UI							m_MACCalculationTransferSyntaxUID;
		private	CS							m_MACAlgorithm;
		private	AT							m_DataElementsSigned;
		private	OB							m_MAC;


		public UI							MACCalculationTransferSyntaxUID			{ get { return m_MACCalculationTransferSyntaxUID; } }
		/// <summary>
		/// Leaves exactly one value: Empty removes any earlier values, then Count is set to 1 and
		/// index 0 is filled.
		/// </summary>
		public void							Set_MACCalculationTransferSyntaxUID		( string value)
		{
			m_MACCalculationTransferSyntaxUID.Empty();
			m_MACCalculationTransferSyntaxUID.Count = 1;
			m_MACCalculationTransferSyntaxUID[0] = value;

		}
		/// <summary>
		/// Returns defaultValue only when there are no values; with values it returns index 0 and
		/// ignores the rest.
		/// </summary>
		public string						GetFirst_MACCalculationTransferSyntaxUID	( string defaultValue)
		{
			if( m_MACCalculationTransferSyntaxUID.Count == 0)
			{
				return defaultValue;
			}
			return m_MACCalculationTransferSyntaxUID[0];

		}
		/// <summary>
		/// Throws ApplicationException on an empty element instead of returning a fallback.
		/// </summary>
		public string GetFirst_MACCalculationTransferSyntaxUID()
		{
			if( m_MACCalculationTransferSyntaxUID.Count == 0)
			{
				throw new System.ApplicationException( "MACCalculationTransferSyntaxUID is empty");
			}
			return m_MACCalculationTransferSyntaxUID[0];
		}


		public CS							MACAlgorithm			{ get { return m_MACAlgorithm; } }
		public void							Set_MACAlgorithm		( string value)
		{
			m_MACAlgorithm.Empty();
			m_MACAlgorithm.Count = 1;
			m_MACAlgorithm[0] = value;

		}
		public string						GetFirst_MACAlgorithm	( string defaultValue)
		{
			if( m_MACAlgorithm.Count == 0)
			{
				return defaultValue;
			}
			return m_MACAlgorithm[0];

		}
		public string GetFirst_MACAlgorithm()
		{
			if( m_MACAlgorithm.Count == 0)
			{
				throw new System.ApplicationException( "MACAlgorithm is empty");
			}
			return m_MACAlgorithm[0];
		}



		public AT							DataElementsSigned			{ get { return m_DataElementsSigned; } }
		/// <summary>
		/// Takes one AT.AttributeTag and, like the string setters, leaves it as the only value; to
		/// record several signed tags, set Count and the indexer on the AT returned by
		/// DataElementsSigned.
		/// </summary>
		public void							Set_DataElementsSigned		( AT.AttributeTag value)
		{
			m_DataElementsSigned.Empty();
			m_DataElementsSigned.Count = 1;
			m_DataElementsSigned[0] = value;

		}
		public AT.AttributeTag				GetFirst_DataElementsSigned	( AT.AttributeTag defaultValue)
		{
			if( m_DataElementsSigned.Count == 0)
			{
				return defaultValue;
			}
			return m_DataElementsSigned[0];

		}
		public AT.AttributeTag GetFirst_DataElementsSigned()
		{
			if( m_DataElementsSigned.Count == 0)
			{
				throw new System.ApplicationException( "DataElementsSigned is empty");
			}
			return m_DataElementsSigned[0];
		}


		public OB							MAC							{ get { return m_MAC; } }

		//	Constructors
		public Item()
		{
			Create();
		}

		//	Member Functions
		private void Create()
		{
			//	MACCalculationTransferSyntaxUID
			m_MACCalculationTransferSyntaxUID = new UI( new DicomTag( 0x04000010));
			m_MACCalculationTransferSyntaxUID.Mandatory = Mandatories.Optional;

			//	MACAlgorithm
			m_MACAlgorithm = new CS( new DicomTag( 0x04000015));
			m_MACAlgorithm.Mandatory = Mandatories.Optional;

			//	DataElementsSigned
			m_DataElementsSigned = new AT( new DicomTag( 0x04000020));
			m_DataElementsSigned.Mandatory = Mandatories.Optional;

			//	MAC
			m_MAC = new OB( new DicomTag( 0x04000404));
			m_MAC.Mandatory = Mandatories.Optional;

		}

		public void Write(SQ outputSq)
		{
			// The outgoing item is obtained from outputSq.AddItem before DoWrite runs, and it is
			// requested even when DoWrite then adds no element.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite( outputMsg);


		}

		public string Dump( string margin)
		{
			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{
			// Each of the four fields of the target is overwritten with the result of Copy on the
			// matching element here, then the target is returned; Copy builds a new Item first,
			// whose own elements are discarded.
			to.m_MACCalculationTransferSyntaxUID = (UI) m_MACCalculationTransferSyntaxUID.Copy();
			to.m_MACAlgorithm = (CS) m_MACAlgorithm.Copy();
			to.m_DataElementsSigned = (AT) m_DataElementsSigned.Copy();
			to.m_MAC = (OB) m_MAC.Copy();
			return to;
		}

		public object Copy()
		{
			return CopyTo( new Item());
		}

		public void DoWrite(Sequence outputMsg)
		{
			// The same rule applies to all four elements: DontSend never writes; otherwise the
			// element goes in if it has at least one value or is ReqEmpty. For example,
			// MACAlgorithm set to one value is written, while an empty MAC left at Optional is
			// not.
			if( m_MACCalculationTransferSyntaxUID.Mandatory != Mandatories.DontSend)
			{
				if( (m_MACCalculationTransferSyntaxUID.Mandatory == Mandatories.ReqEmpty) || (m_MACCalculationTransferSyntaxUID.Count > 0) )
				{
					outputMsg.Add( m_MACCalculationTransferSyntaxUID, Sequence.DupFlag.Error);
				}
			}
			if( m_MACAlgorithm.Mandatory != Mandatories.DontSend)
			{
				if( (m_MACAlgorithm.Mandatory == Mandatories.ReqEmpty) || (m_MACAlgorithm.Count > 0) )
				{
					outputMsg.Add( m_MACAlgorithm, Sequence.DupFlag.Error);
				}
			}
			if( m_DataElementsSigned.Mandatory != Mandatories.DontSend)
			{
				if( (m_DataElementsSigned.Mandatory == Mandatories.ReqEmpty) || (m_DataElementsSigned.Count > 0) )
				{
					outputMsg.Add( m_DataElementsSigned, Sequence.DupFlag.Error);
				}
			}
			if( m_MAC.Mandatory != Mandatories.DontSend)
			{
				if( (m_MAC.Mandatory == Mandatories.ReqEmpty) || (m_MAC.Count > 0) )
				{
					outputMsg.Add( m_MAC, Sequence.DupFlag.Error);
				}
			}

		}


		private void ReadGroup0400(Group	group)
		{
			foreach( DataElementBase dataElement in group)
			{
				// Element numbers are matched within group 0x0400 only; 0x0010, 0x0015, 0x0020 and
				// 0x0404 map to the four fields, and other elements in the group are ignored.
				switch( dataElement.Tag.Element)
				{

					case 0x0010:
						Type[] typesUI = { typeof( UI)};
						SetDataElement( ref m_MACCalculationTransferSyntaxUID, dataElement, typesUI);
						break;

					case 0x0015:
						Type[] typesCS = { typeof( CS)};
						SetDataElement( ref m_MACAlgorithm, dataElement, typesCS);
						break;

					case 0x0020:
						Type[] typesAT = { typeof( AT)};
						SetDataElement( ref m_DataElementsSigned, dataElement, typesAT);
						break;

					case 0x0404:
						Type[] typesOB = { typeof( OB)};
						SetDataElement( ref m_MAC, dataElement, typesOB);
						break;


					default:
						break;
				}
			}
		}
		public void Read(Sequence inputMsg)
		{
			foreach( Group group in inputMsg)
			{
				// Only group 0x0400 is read; elements from other groups in the incoming item are
				// dropped.
				switch( group.GroupNumber)
				{
					case 0x0400:
						ReadGroup0400( group);
						break;

					default:
						break;
				}
			}
		}

		public void Validate()
		{
			// Calls ValidateCount on all four elements in field order; which counts are accepted
			// is decided there.
			m_MACCalculationTransferSyntaxUID.ValidateCount();
			m_MACAlgorithm.ValidateCount();
			m_DataElementsSigned.ValidateCount();
			m_MAC.ValidateCount();
		}
	};

	public class Collection
	{
		//	Member Vars
		private ArrayList					m_Items = new ArrayList();
		private Mandatories					m_Mandatory = Mandatories.Unspecified;


		//	Properties
		public Item this[int index]
		{
			get
			{
				// Zero-based: with four items the valid indices are 0 to 3, and 4 or -1 throws
				// with a message naming this sequence.
				if( (index<0) || (index>=m_Items.Count) )
				{
					string strMsg = string.Format("Sequence ReferencedSOPInstanceMACSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, strMsg);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if( (index<0) || (index>=m_Items.Count) )
				{
					string strMsg = string.Format("Sequence ReferencedSOPInstanceMACSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, strMsg);
				}
				m_Items[index] = value;
			}
		}


		public Mandatories Mandatory
		{
			get	{ return m_Mandatory; }
			set	{ m_Mandatory = value; }
		}

		//	Member Functions
		public Item Append()
		{
			// Creates an Item with all elements Optional and empty, adds it, and returns it for
			// the caller to fill.
			Item item = new Item();
			return Append(item);
		}
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		public string Dump(string margin)
		{
			try
			{
				StringBuilder buf = new StringBuilder();

				buf.Append( margin + "ReferencedSOPInstanceMACSequence\r\n");
				int i=0;
				foreach(Item item in m_Items)
				{
					buf.Append(margin + "  " + "Item " + i.ToString() + "\r\n");
					i++;

					buf.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return buf.ToString();
			}
			catch(Exception x)
			{
				// Any exception while building the text is swallowed: it is logged only at Error
				// level, and the partial text is replaced by the fixed marker.
				if( LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error( LogInfo.Subsystem, x);
				}
			}
			return "*** Dump Error ***";
		}

		public void Validate()
		{
			int n = m_Items.Count;
			for(int i=0; i<n; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Appends, so existing items stay; call Clear first when reloading from a new SQ.
		/// </summary>
		public void Read( SQ inputSq)
		{
			Item item;
			foreach(Sequence inputMsg in inputSq)
			{
				item = new Item();
				item.Read( inputMsg);
				m_Items.Add(item);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			//	ReferencedSOPInstanceMACSequence
			SQ sq = new SQ( new DicomTag( 0x04000403));
			// The sequence is filled before it is added, and DupFlag.Error keeps a second write
			// from adding a duplicate tag to the message.
			Write( sq);
			outputMsg.Add( sq, Sequence.DupFlag.Error);

		}

		public Collection CopyTo(Collection to)
		{
			// Appends copies to the target without clearing it; the target is returned so that
			// Copy can pass in a new Collection and return it directly.
			foreach(Item item in m_Items)
			{
				to.m_Items.Add( item.Copy());
			}
			return to;
		}

		public Collection Copy()
		{
			return CopyTo( new Collection());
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
				// Index -1 means before the first item; reading Current now, or after MoveNext
				// returns false, throws from the indexer.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex ++;
				return( nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}
		
		/// <summary>
		/// Returns a fresh Enumerator on each call; foreach uses it because the class has a public
		/// GetEnumerator whose result has MoveNext and Current.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

	};

}

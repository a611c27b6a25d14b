/*
 * Models one item of a ReferencedDigitalSignatureSequence, holding a DigitalSignatureUID (UI) and
 * a Signature (OB) element, plus a Collection of such items. Item.Read copies the group 0x0400
 * elements of an incoming sequence item into those fields. DoWrite puts them back into an outgoing
 * item, and Write(SQ) first asks the SQ for a new item. Collection repeats this for each item, and
 * Write(Sequence) wraps the items in the SQ tagged 0x04000402. Both elements start Optional, so
 * empty ones are left out on write.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;


namespace LorbeRio.Common.Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence
{
	public class Item:ItemBase
	{
		private	UI							m_DigitalSignatureUID;
		private	OB							m_Signature;


		public UI							DigitalSignatureUID			{ get { return m_DigitalSignatureUID; } }
		/// <summary>
		/// Replaces any values with exactly one: after Empty and Count = 1, index 0 holds value, so
		/// a UID that had two values ends up with one.
		/// </summary>
		public void							Set_DigitalSignatureUID		( string value)
		{
			m_DigitalSignatureUID.Empty();
			m_DigitalSignatureUID.Count = 1;
			m_DigitalSignatureUID[0] = value;

		}
		/// <summary>
		/// Returns defaultValue when the element holds no values; otherwise only the first value,
		/// ignoring any others.
		/// </summary>
		public string						GetFirst_DigitalSignatureUID	( string defaultValue)
		{
			if( m_DigitalSignatureUID.Count == 0)
			{
				return defaultValue;
			}
			return m_DigitalSignatureUID[0];

		}
		/// <summary>
		/// Same as the overload above, but throws ApplicationException when empty, for callers that
		/// treat a missing UID as an error.
		/// </summary>
		public string GetFirst_DigitalSignatureUID()
		{
			if( m_DigitalSignatureUID.Count == 0)
			{
				throw new System.ApplicationException( "DigitalSignatureUID is empty");
			}
			return m_DigitalSignatureUID[0];
		}


		public OB							Signature					{ get { return m_Signature; } }

		//	Constructors
		public Item()
		{
			Create();
		}

		//	Member Functions
		private void Create()
		{
			//	DigitalSignatureUID
			m_DigitalSignatureUID = new UI( new DicomTag( 0x04000100));
			// With Optional, DoWrite skips the element while it is empty.
			m_DigitalSignatureUID.Mandatory = Mandatories.Optional;

			//	Signature
			m_Signature = new OB( new DicomTag( 0x04000120));
			m_Signature.Mandatory = Mandatories.Optional;

		}

		public void Write(SQ outputSq)
		{
			// Each call adds a new item to outputSq, so writing the same Item twice yields two
			// items.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite( outputMsg);


		}

		public string Dump( string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Overwrites both element fields of the target with the results of Copy on this item's
		/// elements, and returns the target.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_DigitalSignatureUID = (UI) m_DigitalSignatureUID.Copy();
			to.m_Signature = (OB) m_Signature.Copy();
			return to;
		}

		public object Copy()
		{
			return CopyTo( new Item());
		}

		public void DoWrite(Sequence outputMsg)
		{
			// An element is written unless marked DontSend, and then only if it has values or is
			// marked ReqEmpty: an empty Optional element is skipped, while an empty ReqEmpty one
			// is added with no value.
			if( m_DigitalSignatureUID.Mandatory != Mandatories.DontSend)
			{
				if( (m_DigitalSignatureUID.Mandatory == Mandatories.ReqEmpty) || (m_DigitalSignatureUID.Count > 0) )
				{
					outputMsg.Add( m_DigitalSignatureUID, Sequence.DupFlag.Error);
				}
			}
			if( m_Signature.Mandatory != Mandatories.DontSend)
			{
				if( (m_Signature.Mandatory == Mandatories.ReqEmpty) || (m_Signature.Count > 0) )
				{
					outputMsg.Add( m_Signature, Sequence.DupFlag.Error);
				}
			}

		}


		private void ReadGroup0400(Group	group)
		{
			foreach( DataElementBase dataElement in group)
			{
				// Within group 0x0400 only elements 0x0100 and 0x0120 are kept, and other elements
				// are ignored; the one-entry type array names the value representation that
				// SetDataElement is given for that field.
				switch( dataElement.Tag.Element)
				{

					case 0x0100:
						Type[] typesUI = { typeof( UI)};
						SetDataElement( ref m_DigitalSignatureUID, dataElement, typesUI);
						break;

					case 0x0120:
						Type[] typesOB = { typeof( OB)};
						SetDataElement( ref m_Signature, dataElement, typesOB);
						break;


					default:
						break;
				}
			}
		}
		public void Read(Sequence inputMsg)
		{
			// Groups other than 0x0400 are skipped, so data elements outside that group are
			// dropped on read.
			foreach( Group group in inputMsg)
			{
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
			m_DigitalSignatureUID.ValidateCount();
			m_Signature.ValidateCount();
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
				// Zero-based; with two items, index 2 or -1 throws with a message naming this
				// sequence.
				if( (index<0) || (index>=m_Items.Count) )
				{
					string strMsg = string.Format("Sequence ReferencedDigitalSignatureSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, strMsg);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if( (index<0) || (index>=m_Items.Count) )
				{
					string strMsg = string.Format("Sequence ReferencedDigitalSignatureSequence element #{0} does not exist", index.ToString());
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

				buf.Append( margin + "ReferencedDigitalSignatureSequence\r\n");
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
		/// Adds to the existing items; each incoming sequence item becomes one new Item, filled
		/// through Item.Read.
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
			//	ReferencedDigitalSignatureSequence
			SQ sq = new SQ( new DicomTag( 0x04000402));
			// Items are written into the new SQ before it is added, and DupFlag.Error prevents a
			// second copy of the sequence in the same message.
			Write( sq);
			outputMsg.Add( sq, Sequence.DupFlag.Error);

		}

		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
			{
				// Appends copies to the target without clearing it first.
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
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex ++;
				// Checked against the current Count on every call, so the enumerator follows
				// appends made while iterating.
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
		
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

	};

}

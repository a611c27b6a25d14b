using System;
using System.Collections;
using System.Text;

using LorbeRio.Logger;

using LorbeRio.Config;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence
{
	/// <summary>
	/// <br/>
	/// Sequence Collection of the ConceptNameCodeSequence
	/// <br/>
	///
	/// CID 53	Protocol Context
	///
	///  0040,A043			Concept Name Code Sequence, this provide method for including a direct, named, code for workflow coding.
	///
	/// See DICOM Standard for full details
	///
	///
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Items are held untyped, so every read through the indexer casts back to Item; anything
		/// else stored here would fail at that cast.
		/// </summary>
		private ArrayList						m_Items								= new ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories			m_Mandatory							= LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

///<summary>
///<br/> Indexer for this collection.
///<br/>
///</summary>
		public Item this[int index]
		{
			get
			{
				//check that the item is in range
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg	= string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index];
			}
			set
			{
				//check that the item is in range
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg	= string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index]	= value;
			}
		}

		
		/// <summary>
		/// This module's mandatory flag. The default is Mandatories.Unspecified
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Appends a new <see cref="Item"/> sequence item to the collection
		/// </summary>
		/// <returns>
		/// The new <see cref="Item"/>
		/// </returns>
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}

		/// <summary>
		/// Appends a <see cref="Item"/> sequence item to the collection
		/// </summary>
		/// <param name="value">The item to be appended</param>
		/// <returns>The item that was inserted (the item passed as the
		/// method parameter, not a copy)</returns>
		public Item Append(Item value)
		{
			// The caller's instance is stored, not a copy, so later changes to it show up here.
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// The number of sequence items in the collection
		/// </summary>
		public int Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Formatted string of the sequence item content
		/// </summary>
		/// <param name="margin">The left margin to be applied to each line of the dump</param>
		/// <returns>Formatted string of the sequence item content</returns>
		public string Dump(string margin)
		{
			string retMsg;
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "ConceptNameCodeSequence\r\n");
				int index = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					// Each item prints under an "Item n" header with the margin widened by four
					// spaces. The Item Dump shown here returns a fixed text, so element values do
					// not appear.
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				retMsg = sb.ToString();
			}
			catch (Exception exc)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error ))
				{
					LogMsg.Error(LogInfo.Subsystem, exc); 
				}
				// Any failure is logged and turned into a fixed marker string, so Dump never
				// throws.
				retMsg = "*** Dump Error ***";
			}
			return retMsg;
		}

		/// <summary>
		/// Validates this <see cref="Item"/> sequence item data elements
		/// </summary>
		public void Validate()
		{
			int count = m_Items.Count;
			for( int index=0; index<count; index ++ )
			{
				this[ index ].Validate();
			}
		}

		/// <summary>
		/// Reads the element values from the supplied <see cref="LorbeRio.Common.Lib.DataElement.SQ "/> data element
		/// </summary>
		/// <param name="inputSq">The Dicom <see cref="LorbeRio.Common.Lib.DataElement.SQ "/> data element (sequence) whose value(s) are to be read </param>
		public void Read( LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			// Read appends to the existing items and does not clear them first.
			foreach( LorbeRio.Common.Lib.DataElement.Sequence sqItem in inputSq)
			{
				Item item = new Item();
				item.Read( sqItem);
				m_Items.Add( item);
			}
		}

		/// <summary>
		/// Writes the element value(s) to the supplied <see cref="LorbeRio.Common.Lib.DataElement.SQ "/> data element
		/// </summary>
		/// <param name="outputSq">The Dicom <see cref="LorbeRio.Common.Lib.DataElement.SQ "/> data element (sequence) the value(s) are to be written to </param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach( Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// Writes the element value(s) to the supplied <see cref="LorbeRio.Common.Lib.DataElement.Sequence "/> data element
		/// </summary>
		/// <param name="outputMsg">The Dicom <see cref="LorbeRio.Common.Lib.DataElement.Sequence "/> data element (sequence) the value(s) are to be written to </param>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// The wrapper is always tagged (0040,A043) and replaces an existing sequence with that
			// tag in the message. With no items, an empty sequence is still written.
			SQ outputSq = new SQ(new DicomTag(0x0040,0xA043));
			Write( outputSq);
			outputMsg.Add( outputSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copy this objects values to the supplied collection
		/// </summary>
		/// <param name="to">The <see cref="Collection "/> object that the values are to be copied to</param>
		/// <returns>The <see cref="Collection "/> that the values were copied to</returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Items are deep-copied and added after any items already in the target; the
				// Mandatory flag is not copied.
				to.m_Items.Add(item.Copy());
			}
			return (Collection)to;
		}

		/// <summary>
		/// Returns a copy of this collection
		/// </summary>
		/// The copied collection
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Clears all of the sequence items from this collection
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Returns a <see cref="Enumerator" /> that is used to enumerate
		/// the <see cref="Item"/> objects in this collection
		/// </summary>
		/// <returns>
		/// a <see cref="Enumerator" />
		/// </returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// This class represents an enumerator used to enumerate the <see cref="Item" />
		/// expected values
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			public Enumerator( Collection collection)
			{
				m_Collection	= collection;
				// The index starts at -1 so the first MoveNext selects item 0. Current read before
				// that call throws from the indexer.
				nIndex			= -1;
			}

			/// <summary>
			/// Advances the enumerator to the next <see cref="Item" />
			/// </summary>
			/// <returns>
			/// true if the enumerator was successfully advanced to the next expected
			/// value; false if the enumerator has passed the end of the sequence items
			/// </returns>

			public bool MoveNext()
			{
				nIndex++;
                // Count is read again on each call, so the loop follows items added or cleared
                // while enumerating.
                return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get 
				{
					return m_Collection[nIndex];
				}
			}
			
		}
	}

}

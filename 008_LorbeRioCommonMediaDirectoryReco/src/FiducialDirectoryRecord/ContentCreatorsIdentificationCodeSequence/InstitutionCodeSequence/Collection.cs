using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence.InstitutionCodeSequence
{
	/// <summary>
    /// Sequence of one or more Items that describes a name associated with an organization responsible for approving and supporting the linguistic translation of a Content Item. Baseline Context ID is an empty string.
    /// </summary>

	public class Collection
	{
		//Private attributes


		private ArrayList m_Items = new ArrayList ();


		/// <summary>
		/// Notset is neither Unused nor Required, so a parent's DoWrite writes this sequence only
		/// when it holds at least one item.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		//Public methods
		
		public Collection()
		{

		}
		
		/// <value>Requires an index to access the item</value>
		public Item this [int index]
		{			
			get
			{
				// Both bounds are checked here so a bad index fails with a message naming this
				// sequence rather than the list's own exception.
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format  ("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString ());
					throw new ArgumentOutOfRangeException ("index", index, message);
				}
				return (Item) m_Items[index];
			}
			set
			{
				// The setter only replaces an existing slot and never grows the list; use Append
				// to add items.
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format ("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString ());
					throw new ArgumentOutOfRangeException ("index", index, message);
				}
				m_Items[index] = value;
			}
			
		}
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

		/// <summary>
		/// This sets the defined single item into the sequence
		/// </summary>

		public Item Append ()
		{
			Item item = new Item ();
			// The new item is stored by reference, so later changes to the returned item show up
			// in this sequence.
			return Append (item);
		}
		public Item Append (Item value)
		{
			m_Items.Add (value);
			return value;
		}

		/// <summary>
		/// This returns the total count of the sequences for this sequence item
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		public string Dump (string margin)
		{
			try
			{
				StringBuilder buffer = new StringBuilder ();

				buffer.Append (margin + "InstitutionCodeSequence\r\n");
				int index = 0;
				
				foreach (Item item in m_Items)
				{
					buffer.Append  (margin + "  Item " + index.ToString() + "\r\n");
					index++;
					// The nested dump gets four extra spaces of margin, so each level of nesting
					// indents by two more than its "Item n" header.
					buffer.Append (margin + "  " + item.Dump (margin + "    "));
				}   
				return buffer.ToString ();
			}
			catch (Exception eX)
			{
				//Log the exception and return a generic error
				//If you turn on the logger, this will be saved to the log module
				//Please include this in your support request
				if (LogInfo.Subsystem.CheckLevel (LogLevel.Error))
					LogMsg.Error (LogInfo.Subsystem, eX);
				
				// Any failure while dumping is logged and turned into this marker, so Dump itself
				// never throws.
				return "*** Dump Error ***";
			}
		}

		public void Validate ()
		{
			int count = m_Items.Count;
			// Validation stops at the first item whose own Validate throws; later items are not
			// checked.
			for (int n = 0; n < count; n++)
				this [n].Validate();
		}
		public void Read (SQ inputSq)
		{
			// Each item of the incoming sequence becomes a new Item appended after any already
			// held, so reading twice without Clear doubles the list.
			foreach (Sequence sequence in inputSq)
			{
				Item	item = new Item();
				
				item.Read (sequence);
				m_Items.Add (item);
			}
		}

		public void Write (SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write (outputSq);
			}
			
		}
		
		public void Write (Sequence outputMsg)
		{
			// The wrapper element is built fresh on every call and carries this collection's tag.
			SQ outputSq = new SQ (DicomTag.InstitutionCodeSequence);

			Write (outputSq);
			// DupFlag.Error means the target must not already hold an InstitutionCodeSequence, so
			// this overload can be used only once per target.
			outputMsg.Add (outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Error);
		}
		
		public Collection CopyTo (Collection to)
		{
			foreach (Item item in m_Items )
			{
				// Items are deep-copied and appended, so copying into a non-empty collection keeps
				// what it already held.
				to.m_Items.Add (item.Copy());
			}
			return to;
		}
		public Collection Copy ()
		{
			return CopyTo (new Collection ());
		}
		
		/// <summary>
		/// Clear all data elements.  After this is called, this object can be written again to compose another message.
		/// </summary>
		public void Clear ()
		{
			m_Items.Clear ();
		}
		
		/// <summary>
		/// This encapsulates the enumeration
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			
			public Enumerator (Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 means MoveNext must be called once before Current points at the
				// first item.
				nIndex = -1;
			}
			public bool MoveNext ()
			{
				nIndex ++;
				// Count is read on every step, so items appended during enumeration are also
				// visited.
				return nIndex < m_Collection.Count;
			}
			public Item Current
			{
				get { return m_Collection [nIndex];}
			}
			
		}
		
		/// <summary>
		/// This returns the enumerator
		/// </summary>
		public Collection.Enumerator GetEnumerator ()
  		{
   			return new Enumerator (this);
  		}
	}
}

using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence
{
	/// <summary>
    /// Sequence of one or more Items that defines a set of fiducials
    /// </summary>

	public class Collection
	{
		//Private attributes


		private ArrayList m_Items = new ArrayList ();


		/// <summary>
		/// While this stays Notset, a parent item writes the sequence only when it has items;
		/// Required forces an empty sequence to be written.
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
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format  ("Sequence FiducialSetSequence element #{0} does not exist", index.ToString ());
					throw new ArgumentOutOfRangeException ("index", index, message);
				}
				return (Item) m_Items[index];
			}
			set
			{
				// Only existing slots can be replaced; an index equal to Count throws instead of
				// appending.
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format ("Sequence FiducialSetSequence element #{0} does not exist", index.ToString ());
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
			// The returned item is the stored instance, so filling it in afterwards fills the
			// sequence.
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

				buffer.Append (margin + "FiducialSetSequence\r\n");
				int index = 0;
				
				foreach (Item item in m_Items)
				{
					buffer.Append  (margin + "  Item " + index.ToString() + "\r\n");
					index++;
					// Each nested level indents by four spaces under a two-space "Item n" header.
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
				
				// Errors during dumping are logged and swallowed so that printing a record never
				// raises.
				return "*** Dump Error ***";
			}
		}

		public void Validate ()
		{
			int count = m_Items.Count;
			for (int n = 0; n < count; n++)
				this [n].Validate();
		}
		public void Read (SQ inputSq)
		{
			// Items read are appended after existing ones; call Clear first to replace the
			// contents.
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
			// DupFlag.Error rejects a second FiducialSetSequence in the same target, so call this
			// once per output.
			SQ outputSq = new SQ (DicomTag.FiducialSetSequence);

			Write (outputSq);
			outputMsg.Add (outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Error);
		}
		
		public Collection CopyTo (Collection to)
		{
			foreach (Item item in m_Items )
			{
				// Each item is copied, not shared, so later edits to either collection do not
				// affect the other.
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
				// Current is valid only after MoveNext has returned true; before that the indexer
				// throws.
				nIndex = -1;
			}
			public bool MoveNext ()
			{
				nIndex ++;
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

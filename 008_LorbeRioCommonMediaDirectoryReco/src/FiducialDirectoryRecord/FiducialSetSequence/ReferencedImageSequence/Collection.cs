using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.ReferencedImageSequence
{
	/// <summary>
    /// An Item within the ReferencedImageSequence.
    /// </summary>

	public class Collection
	{
		//Private attributes


		private ArrayList m_Items = new ArrayList ();


		/// <summary>
		/// Stays Notset unless a caller changes it, so an empty list is normally left out of the
		/// parent on write.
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
					string message = string.Format  ("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString ());
					throw new ArgumentOutOfRangeException ("index", index, message);
				}
				return (Item) m_Items[index];
			}
			set
			{
				// The setter never extends the list; an index at or beyond Count throws.
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format ("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString ());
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
			// The caller gets back the stored item, not a copy.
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

				buffer.Append (margin + "ReferencedImageSequence\r\n");
				int index = 0;
				
				foreach (Item item in m_Items)
				{
					buffer.Append  (margin + "  Item " + index.ToString() + "\r\n");
					index++;
					// Item dumps in this namespace return only a placeholder, so the output lists
					// item numbers only.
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
				
				// Exceptions are logged and replaced by this text so Dump never throws.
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
			// Read appends to the current items; it does not clear first.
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
			SQ outputSq = new SQ (DicomTag.ReferencedImageSequence);

			Write (outputSq);
			// DupFlag.Error means a second ReferencedImageSequence added to the same target fails.
			outputMsg.Add (outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Error);
		}
		
		public Collection CopyTo (Collection to)
		{
			foreach (Item item in m_Items )
			{
				// Copies are appended, so the target keeps any items it already had.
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
				nIndex = -1;
			}
			public bool MoveNext ()
			{
				nIndex ++;
				// The count is rechecked on each step rather than fixed when enumeration starts.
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

/*
 * Keeps an ordered list of ProtocolContextSequence items and moves them between DataElement
 * sequences and Item objects. Read builds one Item per incoming Sequence, and Write puts all items
 * back into a new SQ element. Dump, Validate and Copy each pass the call on to every item in turn.
 */
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence
{
    using System;
    using System.Collections;
    using LorbeRio.Logger;
    using DataElement = LorbeRio.Common.Lib.DataElement;

    public class Collection
	{
		public Item this[int index] 
		{
			get
			{
				// Valid indices run from 0 to Count-1, so on an empty collection every index
				// throws, and the setter cannot grow the list; use Append for that.
				if (index<0 || index>=m_Items.Count)
				{
					string s = string.Format ("Sequence ProtocolContextSequence element #{0} does not exist", 
						index.ToString());
					throw new ArgumentOutOfRangeException ("index", index, s);
				}
				return (Item) m_Items[index];
			}
			set
			{
				if (index<0 || index>=m_Items.Count)
				{
					string s = string.Format ("Sequence ProtocolContextSequence element #{0} does not exist", 
						index.ToString());
					throw new ArgumentOutOfRangeException ("index", index, s);
				}
				m_Items[index] = value;
			}
		}

        public DataElement.Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

		public Item Append()
		{
			Item thisValue = new Item();
			return Append (thisValue);
		}

		/// <summary>
		/// Stores the given object itself, not a copy, so later changes to it show through the
		/// collection.
		/// </summary>
		public Item Append (Item value)
		{
			m_Items.Add (value);
			return value;
		}

		public int Count
		{
			get {return m_Items.Count;}
		}

		public string Dump (string margin)
		{
			try
			{
				System.Text.StringBuilder msg = new System.Text.StringBuilder ();
				msg.Append (margin + "ProtocolContextSequence\r\n");

				int itemCount = 0;
				foreach (Item thisItem in m_Items)
				{
					// Items are numbered from 0, and each item's own dump is indented four spaces
					// past the margin.
					msg.Append (margin + "  Item " + itemCount.ToString() + "\r\n");
					++itemCount;

					msg.Append (margin + "  " + thisItem.Dump (margin + "    "));
				}
				return msg.ToString();
			}
			catch (Exception e)
			{
				// Any exception is logged if Error level is enabled, then replaced by a fixed
				// marker string instead of being rethrown.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				    LogMsg.Error (LogInfo.Subsystem, e);

				return "*** Dump Error ***";
			}
		}


		public void Validate()
		{
			int iCount = m_Items.Count;
			for (int i = 0; i<iCount; ++i)
				this[i].Validate();
		}


		private ArrayList m_Items = new ArrayList();
        private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Optional;

        public void Read (DataElement.SQ inputSq)
		{
			// Appends without clearing first, so reading twice leaves both sets of items.
			foreach (DataElement.Sequence inputMsg in inputSq)
			{
				Item thisValue = new Item();
				thisValue.Read (inputMsg);
				m_Items.Add (thisValue);
			}
		}


		public void Write (DataElement.SQ outputSq)
		{
			foreach (Item thisValue in m_Items)
				thisValue.Write (outputSq);
		}


		public void Write (DataElement.Sequence outputMsg)
		{
			// Builds a fresh SQ under a fixed tag, fills it from every item, then adds it to the
			// message with DupFlag.Error.
			DataElement.SQ outputSq = new DataElement.SQ ((DataElement.DicomTag) 0x400440);
			Write (outputSq);
			outputMsg.Add (outputSq, DataElement.Sequence.DupFlag.Error);
		}


		public Collection CopyTo (Collection to)
		{
			// Appends per-item copies to the target without clearing it first.
			foreach (Item thisValue in m_Items)
				to.m_Items.Add (thisValue.Copy());
			return to;
		}


		public Collection Copy()
		{
			return CopyTo (new Collection());
		}


		public void Clear ()
		{
			m_Items.Clear ();
		}

		public Enumerator GetEnumerator ()
		{
			return new Enumerator (this);
		}

		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection; 
			public Enumerator (Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 makes the first MoveNext land on index 0, and reading Current
				// before that throws through the indexer's bounds check.
				nIndex = -1;
			}

			public bool MoveNext ()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get {return m_Collection[nIndex];}
			}
		}
		
	}
}

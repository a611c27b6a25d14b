using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using Logger = LorbeRio.Logger.LogMsg;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence
{
	/// <summary>
	/// This Sequence Collection class for listing available Item of MeasurementUnitsCodeSequence Sequence.
	/// The MeasurementUnitsCodeSequence holds the units of measurement used for the parameter, if present as
	/// Numeric values in the Protocol.
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Duck-typed enumerator for foreach: it starts before the first item and reads the live
		/// list, so appending during a loop extends the loop.
		/// </summary>
		public class Enumerator
		{
			private int				nIndex;
			private Collection		m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}
		
			public Item Current
			{
				get
				{
					// Reading Current before MoveNext, or after MoveNext returned false, hits the
					// indexer's range check and throws.
					return((Item)m_Collection[nIndex]);
				}
			}

			public bool MoveNext()
			{
				nIndex++;
				return nIndex < m_Collection.Count;
			}
				
		}

		private ArrayList	m_Items = new ArrayList();

		/// <summary>
		/// Type3 is the default requirement level until a caller sets Mandatory.
		/// </summary>
		private Mandatories	m_Mandatory = Mandatories.Unspecified;

		public Collection()
		{
		}

		public Item this[int index]
		{
			get {
				if (index < 0 || index >= m_Items.Count) {
					String message = String.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist",
												   index.ToString());
					throw new ArgumentOutOfRangeException("index",
														  index,
														  message);
				}
				return ((Item)m_Items[index]);
			}
			set {
				if (index < 0 || index >= m_Items.Count) {
					String message = String.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist",
												   index.ToString());
					throw new ArgumentOutOfRangeException("index",
														  index,
														  message);
				}
				m_Items[index] = value;
			}
		}

		public Mandatories Mandatory {
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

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
			get {
				return (m_Items.Count);
            }
		}


		// Dump the Sequence in Readable format.
		public string Dump (string margin)
		{
			StringBuilder	dump;
			int				itemNumber;

			string dumpString;

			// Any failure, including one from an item's Dump, turns the whole result into the
			// error marker rather than returning partial text.
			try
			{
				dump = new StringBuilder();
				dump.Append(margin + "MeasurementUnitsCodeSequence\r\n");
				itemNumber = 0;
				foreach (Item currentItem in m_Items)
				{
					// Items are numbered from zero, so three items print as Item 0, Item 1 and
					// Item 2.
					dump.Append(margin + "  Item " + itemNumber + "\r\n");
					++itemNumber;
					dump.Append(margin + "  " + currentItem.Dump(margin + "    "));
				}
				dumpString = dump.ToString();
			}
			catch (Exception except)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, except);
				}
				dumpString = "*** Dump Error ***";
			}
			return dumpString;
		}
		
		public void Validate ()
		{
			int itemCount = m_Items.Count;
			for (int i = 0; i < itemCount; i++)
			{	
				// The first item that fails validation stops the loop, so later items are not
				// checked.
				this[i].Validate();
			}
		
		}
		
		public void Read (SQ inputSq)
		{
			// Read appends to whatever items are already held; call Clear first to replace them.
			foreach (Sequence inputSequence in inputSq)
			{
				Item currentItem = new Item();
				currentItem.Read(inputSequence);
				m_Items.Add(currentItem);
			}
		}
		
		public void Write (SQ outputSq)
		{
			foreach (Item currentItem in m_Items)
			{
				currentItem.Write(outputSq);
			}
		}
		
		public void Write (Sequence outputMsg)
		{
			// The SQ is filled completely before being attached, so the parent never receives a
			// half-written sequence if an item's Write throws; ERROR means a second
			// MeasurementUnitsCodeSequence in the parent is not silently accepted.
			SQ outputSq = new SQ(DicomTag.MeasurementUnitsCodeSequence);
			Write(outputSq);
			// If we got this far we can add our sequence to the parent.
			outputMsg.Add(outputSq, Sequence.DupFlag.Error);
		}

		/// <summary>
		/// Copy this Sequence to another Collection class.
		/// Items will be newly instantiated in this method, and Items’ value will be copied.
		/// </summary>
		/// <param name="to">Destination Collection class.</param>
		/// <returns>CopyTo returns the Destination Collection instance.</returns>
		public Collection CopyTo(Collection to) 
		{
			foreach (Item current in m_Items) 
			{
				// Each item is copied before being added, so editing the destination's items
				// leaves this collection's items unchanged; existing items in the destination are
				// kept.
				to.m_Items.Add(current.Copy());
			}
			
			return to;
		}

		/// <summary>
		/// This method creates new instance of Collection class, and copy all items into the class.
		/// </summary>
		/// <returns>Copied Instance of Collection class.</returns>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		public void Clear() 
		{ 
			m_Items.Clear(); 
		}

		/// <summary>
		/// Public method for returning Enumerator of this Sequence.
		/// </summary>
		/// <returns>Enumerator of this Sequence.</returns>
		public Enumerator GetEnumerator()
		{
			return (new Enumerator(this));
		}
	}
}

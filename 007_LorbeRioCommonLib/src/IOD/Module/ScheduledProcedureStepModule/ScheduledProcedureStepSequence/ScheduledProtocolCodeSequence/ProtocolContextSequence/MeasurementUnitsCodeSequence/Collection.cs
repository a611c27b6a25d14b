/*
 * Holds the ordered list of items in a DICOM Measurement Units Code Sequence and moves them
 * between the library's SQ/Sequence message objects and Item objects. Read turns each nested
 * Sequence of an incoming SQ into a new Item and appends it. Write goes the other way: each Item
 * adds its own nested item to an SQ. Dump, Validate, Copy and the enumerator each walk the same
 * internal list in index order.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence
{
	public class Collection
	{
		/// <summary>
		/// Untyped ArrayList of Item objects in insertion order, so every read casts back to Item.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		public Item this[int index]
		{
			get
			{
				// Only indexes 0 to Count-1 are valid; anything else throws
				// ArgumentOutOfRangeException rather than the list's own exception.
				if(index<0 || index >= m_Items.Count)
				{
					string msg = 
						string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist",
							index.ToString());

					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}

				return (Item)m_Items[index];
			}
			set
			{
				// The setter can only replace an existing slot. New positions are added through
				// Append.
				if(index<0 || index >= m_Items.Count)
				{
					string msg = 
						string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist",
							index.ToString());

					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}

				m_Items[index] = value;
			}
		}

		private Mandatories m_Mandatory = Mandatories.Unspecified;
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
		/// Creates a blank Item, adds it at the end and returns it so the caller can fill in its
		/// fields.
		/// </summary>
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
				StringBuilder sb = new StringBuilder();
				sb.Append(margin+"MeasurementUnitsCodeSequence\r\n");
				int i=0;
				foreach(Item item in m_Items)
				{
					sb.Append(margin+"  Item "+i+"\r\n");
					i ++;

					// Each item's text is indented two spaces past the "Item n" header, and its
					// own lines use the margin plus four spaces.
					sb.Append(margin+"  " + item.Dump(margin+"    "));
				}

				return sb.ToString();
			}
			catch(Exception e)
			{
				// Any exception while building the text is logged, but only if error-level logging
				// is enabled, and the method then returns the marker string below.
				if(LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
					Logger.LogMsg.Error(LogInfo.Subsystem, e);
			}

			return "*** Dump Error ***";
		}

		public void Validate()
		{
			int count = m_Items.Count;
			for(int i=0; i<count; i++)
			{
				this[i].Validate();
			}
		}

		#region Methods to convert input message to IOD fields

		/// <summary>
		/// Appends one Item per nested Sequence of the input without clearing first, so reading
		/// into a non-empty collection keeps the earlier items ahead of the new ones.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach(Sequence inputItem in inputSq)
			{
				Item newItem = new Item();
				newItem.Read(inputItem);
				m_Items.Add(newItem);
			}
		}

		#endregion

		#region Methods to convert IOD data to output message

		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			// Builds a fresh SQ under this sequence's tag, fills it with one nested item per Item,
			// and adds it to the message with the Replace duplicate flag.
			SQ subSq = new SQ((DicomTag)0x004008EAu);
			Write(subSq);
			outputMsg.Add(subSq, Sequence.DupFlag.Replace);
		}

		#endregion

		/// <summary>
		/// Adds a copy of each item to the target without clearing it, so the target's existing
		/// items stay in front.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}

			return to;
		}

		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection; 
				// Starts one before the first item, so MoveNext must be called before Current.
				nIndex = -1;
			} 

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			} 

			public Item Current
			{
				get
				{
					// Reads the live collection through the indexer. Calling Current before
					// MoveNext, or after MoveNext has returned false, throws
					// ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		}
	}
}

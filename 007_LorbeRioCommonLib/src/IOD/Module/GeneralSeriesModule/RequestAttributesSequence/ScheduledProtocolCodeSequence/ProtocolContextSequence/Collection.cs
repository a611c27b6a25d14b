/*
 * Holds an ordered list of ProtocolContextSequence Item objects and moves them between the DICOM
 * data-element classes and the typed Item model. Read turns each Sequence found in an SQ into a
 * new Item and appends it. Write gives the SQ to each Item so that it adds its own item, and
 * Write(Sequence) wraps this in a new SQ with tag 0x00400440 and places it in a message. Copy,
 * Validate and Dump visit the items in list order, and the owning Item reads Mandatory to decide
 * whether the sequence is written.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using SQ=LorbeRio.Common.Lib.DataElement.SQ;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence
{
	public class Collection
	{

		/// <summary>
		/// Enumerates the items in a collection object
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// Starts at -1, so the first MoveNext moves to index 0; on an empty collection the
			/// first MoveNext already returns false. Reading Current before MoveNext goes through
			/// the indexer with -1 and throws.
			/// </summary>
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return(nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get
				{
					return(m_Collection[nIndex]);
				}
			}
		}

		/// <summary>
		/// Untyped list of Item objects; every read casts back to Item, so only Item instances may
		/// be stored.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Access item items by index
		/// </summary>
		/// <remarks>
		/// The index parameter is zero based
		/// </remarks>
		public Item this [int index]
		{
			get
			{
				// Accepts 0 to Count-1; with 3 items, index 3 throws ArgumentOutOfRangeException
				// carrying the index.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = String.Format("Sequence ProtocolContextSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = String.Format("Sequence ProtocolContextSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}

		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
		/// <summary>
		/// Indicate Mandatory attribute
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Create and append a new item
		/// </summary>
		public Item Append()
		{
			Item item = new Item();

			// Returns the same instance that was stored, so the caller fills in the new item in
			// place.
			return Append(item);
		}
		/// <summary>
		/// Append Item
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		/// <summary>
		/// Number of items
		/// </summary>
		public int Count
		{
			get { return m_Items.Count;}
		}

		/// <summary>
		/// Dump Contents
		/// </summary>
		public string  Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();

				sb.Append(margin + "ProtocolContextSequence\r\n");
				int itemNumber=0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + itemNumber + "\r\n");
						itemNumber++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
			
			
				return sb.ToString();
			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error ))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int dataCount = m_Items.Count;
			for (int idx=0; idx<dataCount; idx++)
				this[idx].Validate();
		}

		/// <summary>
		/// Read items from DICOM sequence
		/// </summary>
		/// <param name="inputSq">DICOM sequence</param>
		public void Read(SQ inputSq)
		{
			// Appends to the items already held and does not clear them, so reading twice into one
			// collection doubles its items.
			foreach (Sequence inputMsg in inputSq)
			{
				Item item = new Item();
				item.Read(inputMsg);
				m_Items.Add(item);
			}
		}
		/// <summary>
		/// Set Message information from DICOM message
		/// </summary>
		/// <param name="outputSq">DICOM sequence</param>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
				item.Write(outputSq);
		}

		/// <summary>
		/// A new SQ is built on each call, and it is added even when the collection is empty,
		/// giving an empty sequence element.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ outputSq = new SQ(0x00400440);

			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		#region Implementation of IMessage

		/// <summary>
		/// Each item is added as its own Copy, so later edits to the copy do not reach this
		/// collection.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
				to.m_Items.Add(item.Copy());
			return to;
		}
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		#endregion

		public void Clear()
		{
			m_Items.Clear();
		}

		#region Implementation of IEnumerable

		public Collection.Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}



		#endregion

	}
}

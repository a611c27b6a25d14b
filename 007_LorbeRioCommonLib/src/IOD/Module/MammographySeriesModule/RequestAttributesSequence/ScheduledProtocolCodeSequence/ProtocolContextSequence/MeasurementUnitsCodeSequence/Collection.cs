/*
 * Keeps an ordered, ArrayList-backed list of Item objects for one code sequence and moves them to
 * and from an SQ element. Read turns each incoming sequence item into a new Item. Write(Sequence)
 * builds an SQ, has each Item add its own entry, and puts the SQ into the message. Copy
 * deep-copies the items, and the nested Enumerator lets foreach walk the live list.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence {
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Both accessors reject indexes outside 0..Count-1 with ArgumentOutOfRangeException. The
		/// setter can only replace an existing slot, so new items must go through Append.
		/// </summary>
		public Item this[int index]
		{
      get {
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object)index, msg);
				}
				return ((Item)(m_Items[index]));
			}
      set {
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object)index, msg);
				}
				m_Items[index] = value;
      }
		}

		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		public Item Append()
		{
			Item item = new Item();
			return this.Append(item);
		}

		/// <summary>
		/// The same Item instance can be added more than once, and each occurrence is then written
		/// separately.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add( value );
			return value;
		}

		public int Count
		{
			get { return m_Items.Count; }
		}

		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "MeasurementUnitsCodeSequence\r\n");
				int index = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (Exception ex)
			{
				// An exception while building the text is logged at Error level when that level is
				// enabled, and a fixed marker string is returned in place of the dump.
				if (LorbeRio.Common.Lib.LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LorbeRio.Common.Lib.LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int count = m_Items.Count;
			for (int i = 0; i < count; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Items are appended after whatever the collection already holds, so call Clear first to
		/// replace its contents.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach (Sequence inputMsg in inputSq)
			{
				Item item = new Item();
				item.Read(inputMsg);
				m_Items.Add(item);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// An empty collection still produces an empty SQ element, which is added to the message
		/// with the Replace duplicate flag.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ outputSq = new SQ(new DicomTag( 64,2282));
			this.Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Each item is copied through Item.Copy and appended after the target's existing items.
		/// Mandatory is not carried over.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		public Collection Copy()
		{
			return this.CopyTo(new Collection());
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
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext lands on index 0. Reading Current before
				// that, or after MoveNext has returned false, throws through the indexer's range
				// check.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}
	}
}

/*
 * Holds the items of one sequence element as a list of Item objects and converts them to and from
 * the library's SQ and Sequence message objects. Read adds one new Item for each input sequence
 * item. Write(Sequence) wraps all items in a new SQ and puts it into the message, replacing any
 * element with the same tag. Copy and CopyTo copy each item through Item.Copy. The nested
 * Enumerator lets foreach walk the items through the range-checked indexer.
 */
namespace LorbeRio.Common.Lib.IOD.Module.VisitAdmissionModule.ReferringPhysicianIdentificationSequence.InstitutionCodeSequence
{
	using System;
	using System.Text;
	using System.Collections;

	using LorbeRio.Common.Lib;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Logger;
	using LogInfo = LorbeRio.Common.Lib.LogInfo;

	public class Collection
	{
		// Items
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		/// <summary>
		/// Index must be 0..Count-1, so with 2 items index 2 throws ArgumentOutOfRangeException.
		/// The setter only replaces an existing slot; use Append to grow the list.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string tst = String.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (Object)index, tst);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string tst = String.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (Object)index, tst);
				}
				m_Items[index] = (Object) value;
			}
		}

		// CommonProperties
		private Mandatories	m_Mandatory	= Mandatories.Unspecified;
		public Mandatories Mandatory
		{
			get {  return m_Mandatory;  }
			set {  m_Mandatory = value;  }
		}
		
		// methods
		public Item Append()
		{
			// The new item starts with every element empty and Optional, and is returned so the
			// caller can fill it in place.
			Item newItem = new Item();
			return (Append(newItem));
		}

		public Item Append(Item value)
		{
			m_Items.Add(value);
			return (value);
		}

		public int Count
		{
			get {  return (m_Items.Count);  }
		}

		public string Dump(string margin)
		{
			// Items are numbered from 0, and each item's text is indented by margin plus four
			// spaces. Any exception is logged at Error level when enabled and the marker string is
			// returned instead, so Dump does not throw.
			try
			{
				StringBuilder dumpString = new StringBuilder();
				dumpString.Append(margin + "InstitutionCodeSequence\r\n");
				int n = 0;
				foreach (Item item in m_Items)
				{
					dumpString.Append(margin + "  Item " + n.ToString() + "\r\n");
					n++;
					dumpString.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return (dumpString.ToString());
			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
				return ("*** Dump Error ***");
			}
		}

		public void Validate()
		{
			int n = m_Items.Count;
			// Each item checks the value count of each of its own elements.
			for (int ix = 0; ix < n; ix++)
			{
				this[ix].Validate();
			}
		}
		
		/// <summary>
		/// Items are appended to the existing list; call Clear first to replace the contents.
		/// </summary>
		public void Read(SQ inputSq)
		{
			Item item;
			// Loop through sequence items
			foreach (Sequence sqMsg in inputSq)
			{
				item = new Item();
				item.Read(sqMsg);
				m_Items.Add(item);
			}
		}
		
		public void Write(SQ outputSq)
		{
			// Hand items to output Sq
			foreach (Item item in m_Items)
			{
				// Each item adds its own new item to outputSq, so the output order follows list
				// order.
				item.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			// Output sequence
			SQ outputSq = new SQ(0x00080082);
			this.Write(outputSq);
			// Replace overwrites an element already in outputMsg with this tag instead of adding a
			// second one.
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		public Collection CopyTo(Collection to)
		{
			// Items already in 'to' are kept and the copies are appended after them; each copy is
			// a new Item, not a shared reference.
			foreach (Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return (to);
		}

		public Collection Copy()
		{
			return (this.CopyTo(new Collection()));
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		// IEnumerable support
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
				// Starting at -1 makes the first MoveNext land on index 0. Reading Current before
				// MoveNext, or after it returns false, throws through the indexer. foreach works
				// through the GetEnumerator/MoveNext/Current pattern without any interface.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get {  return (m_Collection[nIndex]);  }
			}
		} // Enumerator
	} // Collection
} // namespace

/*
 * Keeps an ordered, growable list of SequenceOfUltrasoundRegions items and moves it between item
 * objects and a DICOM SQ element. Read turns each nested Sequence of an input SQ into a new Item
 * and appends it. Write(Sequence) builds a freshly tagged SQ, lets Write(SQ) have each Item emit
 * itself in list order, and then adds that SQ to the message. The indexer, Validate, Dump, Copy
 * and the nested Enumerator all walk the same ArrayList, so insertion order is also the order used
 * for reading, writing, dumping and validating.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.USRegionCalibrationModule.SequenceOfUltrasoundRegions
{
	public class Collection
	{
		/// <summary>
		/// Filled only by Append, Read and CopyTo, which add Item references or, through
		/// Append(Item), possibly null; the casts in the indexer and loops depend on that.
		/// </summary>
		private ArrayList m_Items = new ArrayList ();

		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

		/// <summary>
		/// Both accessors accept only 0..Count-1, so the setter replaces an existing item and never
		/// grows the list.
		/// </summary>
		public Item this [int index] 
		{
			get 
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format ("Sequence SequenceOfUltrasoundRegions element #{0} does not exist", index.ToString ());
					throw new ArgumentOutOfRangeException ("index", index, msg);
				}

				return (Item) m_Items[index];
			}

			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format ("Sequence SequenceOfUltrasoundRegions element #{0} does not exist", index.ToString ());
					throw new ArgumentOutOfRangeException ("index", index, msg);
				}

				m_Items[index] = value;
			}
		}

		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory 
		{
			set { m_Mandatory = value; }
			get { return m_Mandatory; }
		}

		// Add new element by appending
		public Item Append ()
		{
			Item newItem = new Item ();
			return Append (newItem);
		}

		// Add new element by appending
		public Item Append (Item value)
		{
			m_Items.Add (value);
			return value;
		}

		// Length of collection
		public int Count
		{
			get { return m_Items.Count; }
		}

		// Dump 
		public string Dump (string margin)
		{
			// Any exception while building the text is logged when the Error level is enabled, and
			// the fixed marker string is returned in place of partial output. A null item added
			// through Append is one way to cause this.
			try
			{
				StringBuilder strbld = new StringBuilder ();

				strbld.Append (margin + "SequenceOfUltrasoundRegions\r\n");

				int i = 0;
				foreach (Item item in m_Items)
				{
					strbld.Append (margin + "  " + "Item " + i.ToString () + "\r\n");
					++i;

					strbld.Append (margin + "  " + item.Dump (margin + "    "));
				}
				return strbld.ToString ();
			}
			catch (Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel (LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error (LogInfo.Subsystem, ex);
				}

				return "*** Dump Error ***";
			}
		}

		public void Validate ()
		{
			int count = m_Items.Count;
			for (int x = 0; x < count; x++)
			{
				this [x].Validate ();
			}
		}

		// Read collection from Sq
		public void Read (SQ inputSq)
		{
			foreach (Sequence seq in inputSq)
			{
				Item item = new Item ();
				item.Read (seq);
				m_Items.Add (item);
			}
		}

		// Write collection to Sq
		public void Write (SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write (outputSq);
			}
		}

		// Write collection to Sequence
		public void Write (Sequence outputMsg)
		{
			// An empty collection still produces an SQ with no items, and that SQ is added to
			// outputMsg like any other.
			SQ SequenceOfUltrasoundRegions = new SQ ((DicomTag) 0x00186011u);

			Write (SequenceOfUltrasoundRegions);

			outputMsg.Add (SequenceOfUltrasoundRegions, Sequence.DupFlag.Replace);
		}

		public Collection CopyTo (Collection to)
		{
			foreach (Item item in m_Items)
			{
				to.m_Items.Add (item.Copy ());
			}
			return to;
		}

		public Collection Copy ()
		{
			return CopyTo (new Collection ());
		}

		public void Clear ()
		{
			m_Items.Clear ();
		}

		/// <summary>
		/// Implements the GetEnumerator method for <see cref="Collection"/>
		/// </summary>
		public Enumerator GetEnumerator ()
		{
			return new Enumerator (this);
		}

		/// <summary>
		/// Supports foreach through the GetEnumerator pattern without implementing IEnumerator.
		/// Count is read on every MoveNext, so items appended during a loop are also visited.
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
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current 
			{
				get { return (m_Collection [nIndex]); }
			}
		}
	}
}

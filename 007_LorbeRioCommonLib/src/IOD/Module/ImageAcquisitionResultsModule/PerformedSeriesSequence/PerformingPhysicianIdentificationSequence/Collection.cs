/*
 * Holds an ordered list of Item objects for one DICOM sequence and converts between that list and
 * SQ data elements. Read turns each nested Sequence of an SQ into a new Item. Write adds each Item
 * to a given SQ, or builds a fresh SQ tagged PerformingPhysicianIdentificationSequence and adds it
 * to a message with the Replace flag. Mandatory is only stored here for callers; nothing in this
 * class acts on it.
 */
#region using

using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

#endregion

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedSeriesSequence.PerformingPhysicianIdentificationSequence
{
	public class Collection
	{
		#region Private declarations
		private ArrayList m_Items = new ArrayList(); 
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		#endregion

		#region Public methods
		public Item this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count-1; with three items, index 3 throws
				// ArgumentOutOfRangeException.
				if(index < 0 || index >= m_Items.Count)
				{
					String msg = String.Format("Sequence PerformingPhysicianIdentificationSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (Object)index, msg);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if(index < 0 || index >= m_Items.Count)
				{
					String msg = String.Format("Sequence PerformingPhysicianIdentificationSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (Object)index, msg);
				}
				m_Items[index] = value;
			}
		}
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
		/// <summary>
		/// Append a new Item
		/// </summary>
		public Item Append() { Item item = new Item(); return Append(item);	}
		/// <summary>
		/// Append the Item to the end of the Collection
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		/// <summary>
		/// The number of Items in the Collection
		/// </summary>
		public int Count { get { return m_Items.Count;}}
		/// <summary>
		/// Dump contents of Collection
		/// </summary>
		/// <param name="margin">The indentation level at the left margin.  Dump will add 2 spaces for each additional level of tags.</param>
		public string Dump(string margin)
		{
			try{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "PerformingPhysicianIdentificationSequence\r\n");
				int i = 0;
				// Output is the header line, then for each item an "Item n" line numbered from 0,
				// followed by that item's dump, which starts two spaces in and nests four spaces
				// deeper.
				foreach(Item item in m_Items)
				{
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(Exception Ex)
			{
				// Failures are logged only when the Error level is enabled, and a placeholder
				// string is returned instead of the exception.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error)) {LogMsg.Error(LogInfo.Subsystem, Ex);}
				return "*** Dump Error ***";
			}
		}

		public void Validate() {
			int c = m_Items.Count;
			for (int i = 0; i < c; i++) this[i].Validate();
		}
		
		public void Read(SQ inputSq)
		{
			// Read appends to the items already held, so reading the same SQ twice doubles the
			// Count.
			foreach(Sequence sequence in inputSq)
			{
				Item item = new Item();
				item.Read(sequence);
				m_Items.Add(item);
			}
		}
		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ(DataElement.DicomTag.PerformingPhysicianIdentificationSequence);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		public Collection CopyTo(Collection to)
		{
			// Items are added after whatever the target already holds, and the target's Mandatory
			// is left unchanged.
			foreach(Item item in m_Items) to.m_Items.Add(item.Copy());
			return to;
		}
		public Collection Copy( )
		{
			return CopyTo(new Collection());
		}
		public void Clear() { m_Items.Clear();	}
		public Enumerator GetEnumerator() { return new Enumerator(this); }
		#endregion

		public class Enumerator 
		{ 
			private int nIndex; 
			private Collection m_Collection; 
			/// <summary>
			/// The index starts at -1 so the first MoveNext moves it to item 0; Current goes
			/// through the range-checked indexer.
			/// </summary>
			public Enumerator(Collection collection) { m_Collection = collection; nIndex = -1; } 
			public bool MoveNext() { nIndex++; return (nIndex < m_Collection.Count); } 
			public Item Current { get { return m_Collection[nIndex]; } } 
		} 
	}
}

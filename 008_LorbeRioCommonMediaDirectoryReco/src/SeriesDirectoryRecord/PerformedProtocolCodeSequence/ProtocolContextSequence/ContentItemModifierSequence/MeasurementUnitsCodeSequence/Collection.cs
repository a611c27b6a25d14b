using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Media;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
	/// <summary>
	/// Sequence MeasurementUnitsCodeSequence (0040,08EA)
	/// </summary>
	public class Collection
	{
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		private ArrayList			m_Items = new ArrayList();
		//-----------
		public Item this[int index]
		{
			get
			{
				if ((index < 0) || (index >= (int)m_Items.Count))
				{
					string strT = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, strT);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if ((index < 0) || (index >= (int)m_Items.Count))
				{
					string strT = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, strT);
				}
				m_Items[index] = value;
			}
		}
		//------------
		/// <summary>
		/// Gets or sets how mandatory this sequence is
		/// </summary>
		public Mandatories Mandatory
		{
			get{return m_Mandatory;}
			set{m_Mandatory = value;}
		}
		//------------
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		//------------
		public Item Append(Item value)
		{
			// No null check, so a null item is stored and fails later in Dump, Validate or Write.
			m_Items.Add(value);
			return value;
		}
		//-------------
		public int Count
		{
			get{return m_Items.Count;}
		}
		#region Virtual Methods
		//------------------
		public string Dump(string margin)
		{
			try
			{
				StringBuilder strRet = new StringBuilder();
                strRet.Append(margin + "MeasurementUnitsCodeSequence" + "\r\n");
				int index=0;
				foreach (Item item in m_Items)
				{	// Go over once for each item in this sequence...
					strRet.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					// Each item is indented two spaces deeper than its "Item n" header, for
					// example margin "  " gives header "    Item 0" and item fields under "
					// ".
					strRet.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return strRet.ToString();
			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				// A failing item dump is logged and replaced by this marker, so the output of the
				// whole sequence is lost.
				return "*** Dump Error ***";
			}
		}
		//----------------
		public void Validate()
		{
			int count = m_Items.Count;	// Going to use this a lot
			for (int index=0;index<count;index++)
			{	// validate each item in the list
				this[index].Validate();
			}
		}
		//----------------
		public void Read(SQ inputSq)
		{
			// Read appends to whatever is already held; call Clear() first to replace the list
			// rather than extend it.
			foreach (Sequence inputSeq in inputSq)
			{	// Go over all the Items the SQ has
				Item item = new Item();
				item.Read(inputSeq);
				m_Items.Add(item);
			}
		}
		//------------------
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{	// Go over all the Items we have
				item.Write(outputSq);
			}
		}
		//-------------
		public void Write(Sequence outputMsg)
		{
			LorbeRio.Common.Lib.DataElement.SQ sq = new LorbeRio.Common.Lib.DataElement.SQ(LorbeRio.Common.Lib.DataElement.DicomTag.MeasurementUnitsCodeSequence);
			Write(sq);
			// The SQ is always added under Sequence.DupFlag.Ignore; the SQ element itself is
			// built here even when there are no items, so an empty list still writes an empty
			// sequence.
			outputMsg.Add(sq, Sequence.DupFlag.Ignore);	// Add this SQ to the given Sequence (may be an Item)
		}
		#endregion Virtual Methods
		//------------------
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Each item is deep-copied with Copy(), so editing the copy leaves this
				// collection's items untouched; items already in the target are kept and the new
				// ones go after them.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		//-------------
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		//----------------
		public void Clear()
		{
			m_Items.Clear();
		}
		//-----------------
		// This class simply lets foreach loops over a collection work.
		public class Enumerator
		{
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
				// nIndex starts at -1, so the first MoveNext moves to 0; an empty collection
				// returns false at once and Current is never read.
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get {
					// Goes through the indexer, so reading Current before MoveNext or after the
					// end throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];}
			}
		}
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
	}
}

/*
 * Keeps an ordered list of sequence items and moves them between this class and the data element
 * model. Read turns each incoming sequence item into a new Item, and Write hands each Item to an
 * output SQ. The Sequence overload of Write wraps the items in a new SQ tagged 0040,0260. Copy
 * builds a new collection from per-item copies. The nested Enumerator lets foreach walk the items
 * through the bounds-checked indexer.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence
{
	public class Collection 
	{
		#region Private Members

		/// <summary>
		/// Untyped list; every read casts to Item, so only Item objects should be added, as Append,
		/// Read and CopyTo do.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;



		#endregion

		#region SQ Indexers

		/// <summary>
		/// Get and set both reject indexes outside 0..Count-1, so the setter can only replace an
		/// item; use Append to grow the list.
		/// </summary>
		public Item this[int index]   // Indexer declaration
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string err = string.Format(
						"Sequence PerformedProtocolCodeSequence element #{0} does not exist",
						index.ToString());

					throw new ArgumentOutOfRangeException("index", index, err);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string err = string.Format(
						"Sequence PerformedProtocolCodeSequence element #{0} does not exist",
						index.ToString());

					throw new ArgumentOutOfRangeException("index", index, err);
				}
				m_Items[index] = value;
			}
		}
		# endregion

		#region Type 3 Attributes
		public Mandatories Mandatory
		{
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
		}
		#endregion




		#region Public Methods

		/// <summary>
		/// Adds an empty Item at the end and returns it so the caller can fill in its values.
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
			get { return m_Items.Count; }
		}

		#endregion

		#region Dump Method
		/// <summary>
		/// Each item gets an "Item n" line at margin plus two spaces, then its own dump at margin
		/// plus four. Any exception is logged and turned into a fixed string, so callers never see
		/// it.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "PerformedProtocolCodeSequence\r\n");
				int index = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  " + "Item " + index.ToString() + "\r\n");
					index ++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}
		#endregion

		#region Validate Method

		/// <summary>
		/// Items are validated in list order; an exception from one item stops the rest.
		/// </summary>
		public void Validate()
		{
			int count = m_Items.Count;
			for (int index = 0; index < count; index ++)
				this[index].Validate();
		}
		#endregion

		#region Read Method
		/// <summary>
		/// Appends without clearing: 2 existing items plus an input of 3 gives 5, so call Clear
		/// first to replace the contents.
		/// </summary>
		public void Read(DataElement.SQ inputSq)
		{
			foreach (DataElement.Sequence sq in inputSq)
			{
				Item item = new Item();
				item.Read(sq);
				m_Items.Add(item);
			}
		}
		#endregion

		#region Write Methods

		public void Write(DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Even an empty collection writes an empty SQ, and the Replace flag keeps one element per
		/// tag in outputMsg.
		/// </summary>
		public void Write(DataElement.Sequence outputMsg)
		{
			DataElement.SQ sq = new DataElement.SQ(0x00400260); // 0040,0260
			Write(sq);
			outputMsg.Add(sq, DataElement.Sequence.DupFlag.Replace);
		}
		#endregion


		//  this API will assume the memory for "to" has been allocated. the caller should control it.
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Collection CopyTo(LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Collection to)
		{
			// Adds copies after whatever `to` already holds, so existing items in `to` stay in
			// place.
			foreach( LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Item item in m_Items  )
			{
				to.m_Items.Add( item.Copy() );
				
			} 

			return to;
		}
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Collection Copy()
		{
			return CopyTo(new LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Collection());
		}
		public void Clear()
		{
		   	this.m_Items.Clear();
		}

		#region Enumerator
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		public class Enumerator
		{
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1; // First enumeration will increment this value to 0
			}

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			#region Current

			/// <summary>
			///  Current defines
			/// </summary>
			public Item Current
			{
				get
				{
					// Reads through the indexer, so using Current before MoveNext or after it
					// returns false throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}

			#endregion
			private int nIndex;
			private Collection m_Collection;
		}
		#endregion
	}
}

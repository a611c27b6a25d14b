/*
 * Keeps an ordered list of Item objects for one sequence attribute and moves them to and from the
 * library's SQ and Sequence data elements. Read turns each nested Sequence of an input SQ into a
 * new Item appended at the end. Write(Sequence) builds a new SQ with tag 0x00400441, has each Item
 * add its own nested entry to it in list order, and then adds that SQ to the message with
 * DupFlag.Replace.
 */
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{//Module
	/// <summary>
	///  Description of  ContentItemModifierSequence
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Get and set both accept only indices 0 to Count-1 and throw ArgumentOutOfRangeException
		/// otherwise. With Count 2, for example, this[2] throws even on set, so new entries can
		/// only be added through Append.
		/// </summary>
		public Item this[int index] 
		{ 
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message); 
				}
				return (Item)m_Items[index]; 
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message); 
				}
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Item.DoWrite reads this to decide whether the sequence is written; it starts as
		/// Unspecified.
		/// </summary>
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
		/// <summary>
		/// Adds a new empty Item at the end and returns it so the caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item); 
		}

		/// <summary>
		/// Stores the given reference itself rather than a copy, so later changes to value show up
		/// in this list.
		/// </summary>
		public Item Append(Item value )
		{
			m_Items.Add(value); 
			return value; 
		}

		public int Count { get { return m_Items.Count; } }



		// Returns a pretty (multi-line) description of the contents
		public string Dump(string margin)
		{
			// Each Item's own Dump output is indented four more spaces than the margin. Any
			// exception is logged at Error level when that level is enabled, and a fixed marker
			// text is returned instead of the partial text.
			try 
			{
				string result;
				System.Text.StringBuilder builder;

				builder = new System.Text.StringBuilder();
				builder.Append(margin + "ContentItemModifierSequence\r\n");
				int i = 0;
				foreach (Item item in m_Items)
				{
					builder.Append(margin + "  Item " + i + "\r\n");
					i++;
					builder.Append(margin + "  " + item.Dump(margin  + "    "));
				}
				result = builder.ToString();
				return result;
			}
			catch (System.Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error)) 
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}
		public void Validate()
		{
			int cnt = m_Items.Count;
			// Runs each Item's Validate in index order.
			for (int i = 0; i < cnt; i++) this[i].Validate();
		}
		/// <summary>
		/// Appends to any existing items without clearing them, so call Clear first to replace the
		/// contents.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach (Sequence sq in inputSq)
			{
				Item item = new Item();
				item.Read(sq);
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
		/// Each call builds a fresh SQ, so repeated writes rebuild the sequence from the current
		/// items.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ(0x00400441); // Sequence

			Write(sq);

			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		///  Make a copy of the specified DICOM element
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			// Appends a Copy of every item to the target and keeps whatever the target already
			// held; m_Mandatory is not copied, so Copy() returns a collection whose Mandatory is
			// Unspecified.
			foreach (Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		#region Enumerator
		/// <summary>
		/// Supports foreach through GetEnumerator. The index starts at -1, so reading Current
		/// before MoveNext throws through the indexer. Because Count is read on each step, items
		/// appended during a loop are also visited.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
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
					return m_Collection[nIndex];
				}
			}

		}
		#endregion

		/// <summary>
		/// Untyped list; items are cast back to Item when read through the indexer.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public void Clear()
		{
			m_Items.Clear();
		}
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
	} // end of class ContentItemModifierSequence
}  // end of namespace

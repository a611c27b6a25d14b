/*
 * Holds an ordered list of Item objects for one sequence element and moves them between that list
 * and the SQ/Sequence data-element model. Read turns each Sequence inside an input SQ into a new
 * Item and appends it. Write does the reverse by asking each Item to add its own entry to an SQ.
 * The Sequence overload wraps that SQ under a fixed tag and stores it in the parent message. Copy,
 * Validate, Dump and the enumerator all walk the items in insertion order.
 */
namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.PersonIdentificationCodeSequence
{
	using LorbeRio.Common.Lib.DataElement;
    using LorbeRio.Logger;
    using System;
	using System.Collections;
	using System.Text;

	/// <summary>
	/// Summary description for PersonIdentificationCodeSequence.Collection.
	/// </summary>
	public class Collection
	{
		#region Class Members
		/// <summary>
		/// Only Item objects are added here, through Append, Read and CopyTo, which is why the
		/// indexer and enumerator can cast each entry back to Item.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
		#endregion // Class Members
		#region Indexer
		/// <summary>
		/// Both accessors accept only 0 to Count-1, so on an empty collection every index throws
		/// ArgumentOutOfRangeException; the setter replaces an existing entry and never grows the
		/// list.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if ((index < 0)  ||  (index >= m_Items.Count))
				{
					string strError = String.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, strError);
				}
				return (Item) m_Items[index];
			}
			set
			{
				if ((index < 0)  ||  (index >= m_Items.Count))
				{
					string strError = String.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, strError);
				}
				m_Items[index] = value;
			}
		}
		#endregion // Indexer
		#region Constructors
		public Collection()
		{
		}
		#endregion // Constructors
		#region Properties
		public Mandatories Mandatory
		{
			get	{return m_Mandatory;}
			set	{m_Mandatory = value;}
		}
		#endregion // Properties
		#region Methods
		/// <summary>
		/// Creates a blank Item and appends it, returning it so the caller can fill in its fields
		/// afterwards.
		/// </summary>
		public Item Append()
		{
			Item value = new Item();
			return Append(value);
		}
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		public int Count
		{
			get {return m_Items.Count;}
		}
		/// <summary>
		/// Writes a header line, then an index line and the item's own dump for each item, all
		/// prefixed by margin; any exception is logged at error level when that level is enabled,
		/// and a fixed marker string is returned instead.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder strDump = new StringBuilder();
				strDump.Append(margin + "PersonIdentificationCodeSequence\r\n");
				int nItem = 0;
				foreach (Item item in m_Items)
				{
					strDump.Append(margin + "  Item " + nItem.ToString() + "\r\n");
					nItem++;
					strDump.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return strDump.ToString();
			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}
		public void Validate()
		{
			int count = m_Items.Count;
			for (int index = 0; index < count; index++)
			{
				this[index].Validate();
			}
		}
		/// <summary>
		/// Appends to any items already held rather than replacing them, so call Clear first to
		/// load a fresh list.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach (Sequence seq in inputSq)
			{
				Item value = new Item();
				value.Read(seq);
				m_Items.Add(value);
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
		/// Builds a fresh SQ under a fixed tag, fills it through Write(SQ), and adds it to
		/// outputMsg with DupFlag.Replace.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ((DicomTag) 0x00401101);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Appends the copies to whatever to already holds; the Mandatory setting is not carried
		/// over.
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
			return CopyTo(new Collection());
		}
		public void Clear()
		{
			m_Items.Clear();
		}
		#endregion // Methods
		#region Enumerator
		/// <summary>
		/// nIndex starts at -1 so the first MoveNext lands on 0, and Current reads through the
		/// bounds-checked indexer.
		/// </summary>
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
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get	{return (m_Collection[nIndex]);}
			}
		}
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		#endregion // Enumerator
	}
}

using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferringPhysicianIdentificationSequence.InstitutionCodeSequence
{
	public class Collection
	{
		/// <summary>
		/// Index into an item.
		/// </summary>
		public Item	this[int index]
		{
			get {
				// A negative index or one at or past Count throws ArgumentOutOfRangeException. The
				// setter cannot add items, so use Append to grow the collection.
				if (index < 0 || index >= m_Items.Count) {
					string errMsg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, errMsg);
				}
				return (Item)m_Items[index];
			}
			set {
				if (index < 0 || index >= m_Items.Count) {
					string errMsg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, errMsg);
				}
				m_Items[index] = value;
			}
		}
		/// <summary>
		/// Add an item to the end.
		/// </summary>
		public Item	Append()
		{
			Item item = new Item();
			return Append(item);
		}
		/// <summary>
		/// Add an item to the end.
		/// </summary>
		public Item	Append(Item value)
		{
			// The same Item instance is stored and returned, so later changes to it are seen
			// through the collection.
			m_Items.Add(value);
			return value;
		}
		/// <summary>
		/// Return the number of items.
		/// </summary>
		public int Count { get { return m_Items.Count; } }
		/// <summary>
		/// Dump the contents of the sequence into the string.
		/// </summary>
		public string Dump(string margin)
		{
			// Any exception while dumping is logged, and the fixed error text is returned instead
			// of being thrown.
			try {
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "InstitutionCodeSequence\r\n");
				int index = 0;
				foreach (Item item in m_Items) {
					// Items are numbered from 0 in the output, matching the indexer.
					sb.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return(sb.ToString());
			} catch (Exception ex) {
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) {
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
			}
			return "*** Dump Error ***";
		}
		/// <summary>
		/// Validate required elements
		/// </summary>
		public void Validate() 
		{
			//--- Validate sequence items ---
			int Count = m_Items.Count;
			for (int i = 0; i < Count; i++) {
				Item item = (Item)this[i];
				item.Validate();
			}
		}
		/// <summary>
		/// Extract the data elements.
		/// </summary>
		public void Read(SQ inputSq)
		{
			// Items are appended to whatever the collection already holds, so reading into a
			// non-empty collection keeps the old items first.
			foreach (Sequence seq in inputSq) {
				Item item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}
		/// <summary>
		/// Copy contents to a SQ data element.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items) {
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Copy all data elements to a sequence.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ(DicomTag.InstitutionCodeSequence);
			Write(sq);
			// A fresh SQ is built each time. Replace means it overwrites any sequence with this
			// tag already in the output, and an empty collection still writes an empty sequence.
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Copy this object to another one.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			// Items are deep-copied and appended, so the target keeps any items it already had.
			foreach (Item item in m_Items) {
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		/// <summary>
		/// Copy this object.
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set	{ m_Mandatory = value; }
		}

		// --------
		// data members
		private ArrayList				m_Items					= new ArrayList();
		/// <summary>
		/// This defaults to Unspecified. Nothing in this class reads the value, so it takes effect
		/// only where callers check it.
		/// </summary>
		private Mandatories				m_Mandatory				= Mandatories.Unspecified;

		/// <summary>Clear the collection.</summary>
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
			public Enumerator(Collection collection)
			{
				m_Collection	= collection;
				// Starting at -1 means MoveNext must be called before Current. Reading Current
				// first throws through the indexer's range check.
				nIndex			= -1;
			}
			/// <summary>
			/// Count is read on every step, so items appended while enumerating are also visited.
			/// </summary>
			public bool MoveNext()
			{
				nIndex++;
				return nIndex < m_Collection.Count;
			}
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
			private int					nIndex;
			private Collection			m_Collection;
		}
	}
}

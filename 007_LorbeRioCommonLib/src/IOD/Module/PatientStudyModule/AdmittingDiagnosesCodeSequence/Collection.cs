/*
 * Keeps the items of one coded sequence in an ArrayList and moves them to and from an SQ element.
 * Read makes one Item per nested sequence in the input SQ. Write(Sequence) builds an SQ tagged
 * 0x00081084, has each Item add itself to it, and adds that SQ to the message. The indexer,
 * Validate, Copy and Dump all walk the same list in insertion order.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.PatientStudyModule.AdmittingDiagnosesCodeSequence
{
	public class Collection
	{
		public Item this[int index]
		{
			get 
			{
				// A bad index raises ArgumentOutOfRangeException carrying the index and the
				// sequence name. For example, index 2 in a two-item list reports element #2.
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format("Sequence AdmittingDiagnosesCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format("Sequence AdmittingDiagnosesCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				m_Items[index] = value;
			}
		}
		public DataElement.Mandatories Mandatory
		{
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
		}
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
			get {return m_Items.Count;}
		}
		public string Dump(string margin)
		{
		try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "AdmittingDiagnosesCodeSequence\r\n");
				int itemNum = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + itemNum.ToString() + "\r\n");
					itemNum ++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}
		public void Validate()
		{
			int n = m_Items.Count;
			for (int i = 0; i < n; i++)
			{
				this[i].Validate();
			}
		}
		#region Read
		/// <summary>
		/// New items go after any already present, because nothing is cleared first, so reading the
		/// same SQ twice into one collection doubles its items.
		/// </summary>
		public void Read(DataElement.SQ inputSq)
		{
			foreach (DataElement.Sequence sequence in inputSq)
			{
				Item item = new Item();
				item.Read(sequence);
				m_Items.Add(item);
			}
		}
		#endregion
		#region Write
		public void Write(DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		public void Write(DataElement.Sequence outputMsg)
		{
			// The new SQ is filled before it is added, so the element placed in outputMsg already
			// holds every item in list order.
			DataElement.SQ sq = new DataElement.SQ((DicomTag)0x00081084u);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		#endregion
		#region CopyTo
		/// <summary>
		/// Each item goes through Item.Copy, so the target gets new Item objects, and its existing
		/// items stay in front of the copied ones.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		#endregion
		#region Copy
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		#endregion
		#region Clear
		public void Clear()
		{
			m_Items.Clear();
		}
		#endregion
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
				// Starts one before the first item so the first MoveNext lands on index 0. Reading
				// Current before MoveNext, or after the end, goes through the indexer and throws
				// ArgumentOutOfRangeException.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				// Count is read on every step, so items appended during a foreach are visited too.
				return (nIndex < m_Collection.Count); 
			}
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
	}
}

/*
 * Holds an ordered list of PerformedProcedureStepDiscontinuationReasonCodeSequence items. It fills
 * the list from an SQ element by building one Item per contained Sequence, and writes it back by
 * letting each Item append itself to an SQ. It also offers bounds-checked indexing, copying,
 * validation, a text dump and a foreach-compatible enumerator that reads through the indexer.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepInformationModule.PerformedProcedureStepDiscontinuationReasonCodeSequence
{
	public class Collection
	{
		public class Enumerator
		{
			public Enumerator(Collection collection) 
			{
				m_Collection = collection;
				// Starting before the first item means Current is only valid after MoveNext
				// returns true; reading it earlier reaches the indexer with -1 and throws.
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

			private	int	nIndex;
			private Collection m_Collection;
		}

		private ArrayList m_Items = new ArrayList();
		public Item this[int index]
		{
			get
			{
				// Both accessors reject index -1 and index Count alike, so set can only overwrite
				// an existing slot; adding goes through Append.
				if (index < 0 || index >= m_Items.Count)
				{
					String msg = String.Format("Sequence PerformedProcedureStepDiscontinuationReasonCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item) m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					String msg = String.Format("Sequence PerformedProcedureStepDiscontinuationReasonCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}

		private	Mandatories	m_Mandatory = Mandatories.Unspecified;
		public	Mandatories	Mandatory
		{
			get
			{
				return m_Mandatory;
			}
			set
			{
				m_Mandatory = value;
			}
		}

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
			get
			{
				return m_Items.Count;
			}
		}

		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin+"PerformedProcedureStepDiscontinuationReasonCodeSequence\r\n");
				int i = 0;
				// Item headers are numbered from 0 and each item's own dump is indented two spaces
				// deeper than its header.
				foreach (Item item in m_Items)
				{
					sb.Append(margin+"  Item "
						+ i.ToString()
						+ "\r\n");
					i++;
					sb.Append(margin+"  "+item.Dump(margin+"    "));
				}
				return sb.ToString();
			}
			catch (System.Exception ex)
			{
				// Any exception while dumping is logged only if Error level is enabled, and a
				// marker string is returned instead of rethrowing.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int nItems = m_Items.Count;
			for (int i = 0; i < nItems; i++)
			{
				this[i].Validate();
			}
		}

		public void Read(SQ inputSq)
		{
			// New items are appended after any already held, so reading twice without Clear
			// duplicates the list.
			foreach (Sequence seq in inputSq)
			{
				Item node = new Item();
				node.Read(seq);
				m_Items.Add(node);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach (Item node in m_Items)
			{
				node.Write(outputSq);
			}
		}


		public void Write(Sequence outputMsg)
		{
			// The whole list is wrapped in a fresh SQ tagged for this sequence, which is added
			// with DupFlag.Replace as the duplicate policy.
			SQ sq = new SQ(DicomTag.PerformedProcedureStepDiscontinuationReasonCodeSequence);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		public Collection CopyTo(Collection to)
		{
			// Existing items in the target are kept; each source item contributes its Copy result,
			// not the same instance.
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


		/// <summary>
		/// Return an enumerator that can iterate through the item array.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

	} // end Collection class
} // end Namespace

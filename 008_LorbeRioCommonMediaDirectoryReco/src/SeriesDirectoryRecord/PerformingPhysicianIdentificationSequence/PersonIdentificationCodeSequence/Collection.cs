/*
 * Holds the ordered items of a DICOM PersonIdentificationCodeSequence. Items come from Append or
 * from Read, which turns each nested Sequence of an SQ element into one Item. Write emits every
 * item into an SQ, or wraps them in a new tagged SQ that replaces any same-tagged element in a
 * Sequence. Copy and CopyTo duplicate items through Item.Copy.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence.PersonIdentificationCodeSequence
{
	public  class Collection
	{
		/// <summary>
		/// Starts at -1, so Current is only valid after MoveNext returns true. It reads the live
		/// collection by index, so items appended during the loop are also visited.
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
				return(nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get
				{
					return(m_Collection[nIndex]);
				}
			}

		}

		ArrayList m_Items = new ArrayList();

		Mandatories m_Mandatory = Mandatories.Optional;

		/// <summary>
		/// Valid indexes are 0 to Count-1; the setter only replaces an item and cannot grow the
		/// list.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string strErr = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, strErr);
				}
				return((Item) m_Items[index]);
			}
			set
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string strErr = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, strErr);
				}
				m_Items[index] = value;
			}
		}

		public Item Append()
		{
			Item item = new Item();
			return( Append(item) );
		}

		/// <summary>
		/// Stores the given reference as is and returns it, so the caller can keep filling the same
		/// object.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return(value);
		}

		public int Count
		{
			get
			{
				return(m_Items.Count);
			}
		}

		public Mandatories Mandatory
		{
			set
			{
				m_Mandatory = value;
			}
			get
			{
				return(m_Mandatory);
			}
		}

		/// <summary>
		/// Items are numbered from 0. Any exception is logged and turned into a marker string
		/// rather than thrown.
		/// </summary>
		public string Dump(string margin)
		{
			string strDump;
			int i = 0;
			try
			{
				StringBuilder sb = new StringBuilder();

				sb.Append(margin + "PersonIdentificationCodeSequence\r\n");
				i = 0;
				foreach (Item i1 in m_Items)
				{
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;

					sb.Append(margin + "  " + i1.Dump(margin + "    "));
				}
			
				strDump = sb.ToString();
			}catch(Exception e)
			{
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				strDump = "*** Dump Error ***";
			}
			return(strDump);
		}

		public void Validate()
		{
			int nItems = m_Items.Count;
			for(int i = 0; i < nItems; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Adds to the items already held and does not clear them first.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			foreach (Sequence seq in inputSq)
			{
				Item item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}

		public  void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}

		}

		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ(DicomTag.PersonIdentificationCodeSequence);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Appends copies after the target's existing items and returns the target.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return(to);

		}

		public Collection Copy()
		{
			return(CopyTo(new Collection()));
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public Enumerator GetEnumerator()
		{
			return(new Enumerator(this));
		}
	} //Collection

}

/*
 * Same list structure as the ScheduledStepAttributesSequence collection, but it holds
 * ReferencedStudySequence items, each carrying the two referenced SOP UIDs. Read builds one Item
 * per Sequence in an incoming SQ. Write emits one sequence item per stored Item, either into a
 * given SQ or into a new SQ tagged ReferencedStudySequence that is added to a message.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ReferencedStudySequence
{

	public class Collection
	{
		/// <summary>
		/// Only Item objects are ever added, which the cast in the indexer depends on.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;

		#region Public Accessors
		/// <summary>
		/// Out-of-range indexes, including negatives, raise ArgumentOutOfRangeException with the
		/// position in the message. Appending is the only way to grow the list.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string errMsg = string.Format("Sequence ReferencedStudySequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object)index, errMsg);
				}
				return ((Item)m_Items[index]);
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
                    string errMsg = string.Format("Sequence ReferencedStudySequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object)index, errMsg);
				}
				m_Items[index] = value;
			}
		}
		public DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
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

		/// <summary>
		/// For margin "" the header is followed by "  Item 0", "  Item 1" and so on, each followed
		/// by that item's text. A failure anywhere returns the error marker rather than partial
		/// output.
		/// </summary>
		public string Dump(string margin)
		{
		    StringBuilder dumpBuilder;
		    int i;
		    string dumpInfo;
			
		    try
			{
				dumpBuilder = new StringBuilder();
				dumpBuilder.Append(margin + "ReferencedStudySequence" + "\r\n");
				i = 0;
				foreach  (Item value in m_Items) 
				{
			        dumpBuilder.Append(margin + "  Item " + i.ToString() + "\r\n");
			        i++;
			        dumpBuilder.Append(margin + "  " + value.Dump(margin + "    "));
				}
                dumpInfo = dumpBuilder.ToString();
			}
			catch (System.Exception errMsg)
			{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
				{
                    Logger.LogMsg.Error(LogInfo.Subsystem, errMsg);
				}
                dumpInfo = "*** Dump Error ***";
			}
			return dumpInfo;
		}
		public void Validate()
		{


			for (int i = 0, endIdx = m_Items.Count; i < endIdx; i++) 
				this[i].Validate();
			
		}
		/// <summary>
		/// Existing items stay; the new ones are added after them in input order.
		/// </summary>
		public void Read(DataElement.SQ inputSq)
		{
			Item newItem;

			foreach (DataElement.Sequence value in inputSq) 
			{
				newItem = new Item();
				newItem.Read(value);
				m_Items.Add(newItem);
			}
		}
		public void Write(DataElement.SQ outputSq)
		{
			foreach (Item value in m_Items)
				value.Write(outputSq);
		}
		/// <summary>
		/// Builds a fresh SQ each call, so the written sequence always mirrors the current list,
		/// even when it is empty.
		/// </summary>
		public void Write(DataElement.Sequence outputMsg)
		{
			DataElement.SQ outputSq;

			outputSq = new DataElement.SQ(Tags.ReferencedStudySequence);
			Write(outputSq);
			outputMsg.Add(outputSq,DataElement.Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Each item is copied through Item.Copy, so the two collections do not share Item objects
		/// afterwards.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item value in m_Items)
				to.m_Items.Add(value.Copy());
			return to;
		}
		public Collection Copy()
		{
			return (CopyTo(new Collection()));

		}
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
	  private int nIndex;
	  private Collection m_Collection;
	  public Enumerator(Collection collection) 
	  {
		m_Collection = collection;
		nIndex = -1;
	  }
	  /// <summary>
	  /// The count is read on each call, so items appended during enumeration are still visited.
	  /// </summary>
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
	}
}

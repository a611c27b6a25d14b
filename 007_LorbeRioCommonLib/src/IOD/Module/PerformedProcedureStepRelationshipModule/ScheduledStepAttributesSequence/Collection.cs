/*
 * Keeps an ordered list of ScheduledStepAttributesSequence items and moves them between objects
 * and DICOM sequence data. Read turns each Sequence inside an SQ into a new Item and appends it.
 * Write either fills a given SQ or builds one under the ScheduledStepAttributesSequence tag and
 * adds it to a message. Copy, Dump and Validate each walk the list in order and delegate to the
 * items.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence
{

	public class Collection
	{
		/// <summary>
		/// Stored untyped, so the indexer casts back to Item; every path that adds (Append, Read,
		/// CopyTo) adds only Item objects.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;

		#region Public Accessors
		/// <summary>
		/// Both accessors check bounds first, so index 3 on a three-item list throws
		/// ArgumentOutOfRangeException naming this sequence; the setter only replaces an existing
		/// slot and cannot grow the list.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string errMsg = string.Format("Sequence ScheduledStepAttributesSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object)index, errMsg);
				}
				return ((Item)m_Items[index]);
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
                    string errMsg = string.Format("Sequence ScheduledStepAttributesSequence element #{0} does not exist", index.ToString());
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
		/// <summary>
		/// Returns the new empty item so the caller can fill its fields after it is already in the
		/// list.
		/// </summary>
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
		/// Item numbers start at 0 and each item's own dump gets four more spaces of margin; any
		/// exception is logged when the Error level is enabled, and a marker string is returned
		/// instead of the exception.
		/// </summary>
		public string Dump(string margin)
		{
		    StringBuilder dumpBuilder;
		    int i;
		    string dumpInfo;
			
		    try
			{
				dumpBuilder = new StringBuilder();
				dumpBuilder.Append(margin + "ScheduledStepAttributesSequence" + "\r\n");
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
		/// Appends without clearing, so reading into a filled collection keeps the old items; call
		/// Clear first to replace them.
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
		/// The new SQ is added with DupFlag.Replace for the case where outputMsg already holds an
		/// element with this tag.
		/// </summary>
		public void Write(DataElement.Sequence outputMsg)
		{
			DataElement.SQ outputSq;

			outputSq = new DataElement.SQ(Tags.ScheduledStepAttributesSequence);
			Write(outputSq);
			outputMsg.Add(outputSq,DataElement.Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Adds copies of the items after whatever the target already holds and returns the target;
		/// Mandatory is not copied.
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
	/// <summary>
	/// Starts at -1 so the first MoveNext lands on index 0; on an empty collection that first call
	/// returns false, and Current goes through the bounds-checked indexer.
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

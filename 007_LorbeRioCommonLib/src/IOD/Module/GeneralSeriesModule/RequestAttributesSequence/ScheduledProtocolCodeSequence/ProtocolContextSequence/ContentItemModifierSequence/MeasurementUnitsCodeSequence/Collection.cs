/*
 * Keeps an ordered list of MeasurementUnitsCodeSequence Item objects in one private ArrayList and
 * moves them to and from the library's SQ and Sequence types. Read turns each Sequence in an SQ
 * into a new Item and appends it. Write(SQ) lets each Item add its own entry in list order, and
 * Write(Sequence) wraps that output in a fresh SQ that it adds to a message.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
  public class Collection
  {
		/// <summary>
		/// Both accessors reject indexes outside 0..Count-1 with ArgumentOutOfRangeException; with
		/// 3 items, index 3 throws.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					string sErrorMessage = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist",index.ToString());

					throw new ArgumentOutOfRangeException("index", index, sErrorMessage);
				}

				return (Item)m_Items[index];
			}
			set
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					string sErrorMessage = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist",index.ToString());

					throw new ArgumentOutOfRangeException("index", index, sErrorMessage);
				}

				m_Items[index] = value;
			}
		}

		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Builds an Item whose elements start empty and Optional, appends it, and returns it so
		/// the caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();

			this.Append(item);

			return item;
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

		/// <summary>
		/// Items are numbered from 0, and each item's own dump is indented four spaces past margin.
		/// Any exception is logged when Error level is enabled, and a fixed error text is returned
		/// instead.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();

				sb.Append(margin + "MeasurementUnitsCodeSequence\r\n");

				int i=0;

				foreach(Item item in m_Items)
				{
				  sb.Append(margin + "  Item " + i.ToString() + "\r\n");

				  i++;

					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}

				return sb.ToString();
			}
			catch(Exception e)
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
			int iCount = m_Items.Count;

			for (int i = 0; (i < iCount); i++)
			{
				this[i].Validate();
			}
		}


		/// <summary>
		/// Existing items are kept; items read from inputSq are appended after them.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach(Sequence sequence in inputSq)
			{
				Item item = new Item();

				item.Read(sequence);

				m_Items.Add(item);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			SQ outputSq = new SQ((DicomTag)4196586);

			Write(outputSq);

			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Appends the copies to whatever to already holds; Copy passes a new Collection, whose
		/// Mandatory stays Unspecified.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}

			return to;
		}
		public Collection Copy()
		{
			Collection collection = new Collection();

			return CopyTo(collection);
		}

    public void Clear()
    {
      m_Items.Clear();
    }

    #region "GetEnumerator"

    public Enumerator GetEnumerator()
    {
      return new Enumerator(this);
    }

    /// <summary>
    /// Works with foreach through the GetEnumerator pattern. Count is read on every MoveNext, and
    /// Current goes through the checked indexer, so reading Current before the first MoveNext
    /// throws.
    /// </summary>
    public class Enumerator
    {
      private int                m_Index;
      private Collection m_Collection;

      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        m_Index = -1;
      }

      public bool MoveNext()
      {
        m_Index++;
        return (m_Index < m_Collection.Count);
      }

      public Item Current
      {
        get
        {
          return m_Collection[m_Index];
        }
      }
    }

    #endregion


		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
	}
}

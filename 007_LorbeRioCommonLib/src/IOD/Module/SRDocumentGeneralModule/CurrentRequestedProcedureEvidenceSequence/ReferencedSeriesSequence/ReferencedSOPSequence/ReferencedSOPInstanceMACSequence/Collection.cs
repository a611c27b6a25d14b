/*
 * Holds the ReferencedSOPInstanceMACSequence items of one referenced SOP entry and copies them
 * between this list and SQ data elements. Read appends one Item per sequence item found in the
 * input SQ, and Write(SQ) asks each Item to add its own sequence item. Write(Sequence) wraps that
 * output in a newly created SQ before adding it to the parent message.
 */
using System;
using System.Text;
using System.Collections;

using LogMsg = LorbeRio.Logger.LogMsg;
using Sequence = LorbeRio.Common.Lib.DataElement.Sequence;
using SQ = LorbeRio.Common.Lib.DataElement.SQ;
using Mandatories = LorbeRio.Common.Lib.DataElement.Mandatories;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence
{
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		public Item this[int index]
		{
			get
			{
				if((index < 0)||(index >= m_Items.Count))
				{
					String _message = String.Format("Sequence ReferencedSOPInstanceMACSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, _message);
				}
        return (Item)m_Items[index];
			}
			set
			{
				if((index < 0)||(index >= m_Items.Count))
				{
					String _message = String.Format("Sequence ReferencedSOPInstanceMACSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, _message);
				}
        m_Items[index] = value;
			}
		}

		public Mandatories Mandatory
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
			Item _new = new Item();
			return Append(_new);
		}

		/// <summary>
		/// The same Item reference is stored, not a copy, so later changes made through the
		/// returned value show up in this list.
		/// </summary>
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
		public String Dump(string margin)
		{
			try
			{
				StringBuilder _dump = new StringBuilder();

				_dump.Append(margin + "ReferencedSOPInstanceMACSequence\r\n");
				int i = 0;
				// Items are labelled from 0, and each Item's text is indented four spaces past the
				// margin.
				foreach(Item itm in m_Items)
				{
					_dump.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					_dump.Append(margin + "  " + itm.Dump(margin + "    "));
				}

				return _dump.ToString();
			}
			catch(Exception ex)
			{
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
          LogMsg.Error(LogInfo.Subsystem, ex);
			}
			return "*** Dump Error ***";
		}

		public void Validate()
		{
			int i = 0;
			// The count is taken once before the loop, and each Item then calls ValidateCount on
			// its own elements.
			int count = m_Items.Count;
			while(i < count)
			{
				this[i].Validate();
				i++;
			}
		}

		public void Read(SQ inputSq)
		{
			foreach(Sequence itm in inputSq)
			{
				Item newItm = new Item();
				newItm.Read(itm);
				m_Items.Add(newItm);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach(Item itm in m_Items)
			{
				itm.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			SQ outputMsg_ReferencedSOPInstanceMACSequence = new SQ((uint)67109891);
			Write(outputMsg_ReferencedSOPInstanceMACSequence);
			outputMsg.Add(outputMsg_ReferencedSOPInstanceMACSequence, Sequence.DupFlag.Replace);
		}

		public Collection CopyTo(Collection to)
		{
			// Each item is copied through Item.Copy and appended to the target, whose existing
			// items are kept; Mandatory is not carried over.
			foreach(Item i in m_Items)
			{
				to.m_Items.Add(i.Copy());
			}

			return to;
		}

		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		public void Clear()
		{
			this.m_Items.Clear();
		}

		#region Iteration

		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext moves to index 0; reading Current before
				// that throws from the range-checked indexer.
				nIndex = -1;
			}

			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		#endregion
	}
}

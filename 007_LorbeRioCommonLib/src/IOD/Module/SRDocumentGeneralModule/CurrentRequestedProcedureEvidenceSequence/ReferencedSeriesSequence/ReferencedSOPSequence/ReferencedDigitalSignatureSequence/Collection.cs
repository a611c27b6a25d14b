/*
 * Keeps the ReferencedDigitalSignatureSequence items of one parent item in an ArrayList and
 * converts them to and from SQ data elements. Read turns each sequence item of an input SQ into a
 * new Item. Write(Sequence) builds a fresh SQ, has every Item add its own sequence item to it,
 * then attaches the SQ to the output message. Validate, Copy and Dump walk the same list in order.
 */
using System;
using System.Text;
using System.Collections;

using LogMsg = LorbeRio.Logger.LogMsg;
using Sequence = LorbeRio.Common.Lib.DataElement.Sequence;
using SQ = LorbeRio.Common.Lib.DataElement.SQ;
using Mandatories = LorbeRio.Common.Lib.DataElement.Mandatories;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence
{
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Both accessors accept only 0 through Count-1, so the setter replaces an existing slot
		/// and cannot grow the list; index 2 on a two-item list throws ArgumentOutOfRangeException.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if((index < 0)||(index >= m_Items.Count))
				{
					String _message = String.Format("Sequence ReferencedDigitalSignatureSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, _message);
				}
        return (Item)m_Items[index];
			}
			set
			{
				if((index < 0)||(index >= m_Items.Count))
				{
					String _message = String.Format("Sequence ReferencedDigitalSignatureSequence element #{0} does not exist", index.ToString());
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

				_dump.Append(margin + "ReferencedDigitalSignatureSequence\r\n");
				int i = 0;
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
			int count = m_Items.Count;
			while(i < count)
			{
				this[i].Validate();
				i++;
			}
		}

		/// <summary>
		/// Items are appended to those already held, so call Clear first to replace the contents.
		/// </summary>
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
			// The SQ is filled before it is attached, and it is attached even when the collection
			// is empty.
			SQ outputMsg_ReferencedDigitalSignatureSequence = new SQ((uint)67109890);
			Write(outputMsg_ReferencedDigitalSignatureSequence);
			outputMsg.Add(outputMsg_ReferencedDigitalSignatureSequence, Sequence.DupFlag.Replace);
		}

		public Collection CopyTo(Collection to)
		{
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
				// Count is re-read on every call, so items appended during a foreach are visited
				// too.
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

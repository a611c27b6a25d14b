/*
 * Holds the ordered items of a ProtocolContextSequence element and converts them to and from the
 * data-element layer. Read turns each nested Sequence of an SQ into a new appended Item. Write
 * emits one SQ item per Item, and the Sequence overload wraps that in a new SQ added to the parent
 * message. Mandatory is only stored; nothing in this class reads it.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Logger;


namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence
{
	public class Collection
	{
		#region Fields
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
		#endregion
		#region Properties
		public Item this[int index]
		{
			get 
			{ 
				// Valid indices run from 0 to Count-1, so an empty collection rejects every index,
				// including 0.
				if ((index < 0) || (index >= m_Items.Count)) 
				{
					string message = string.Format("Sequence ProtocolContextSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				return (Item) m_Items[index]; 
			}
			set 
			{ 
				if ((index < 0) || (index >= m_Items.Count)) 
				{
					string message = string.Format("Sequence ProtocolContextSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				m_Items[index] = value; 
			}
		}
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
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

		public Item Append() {
			Item item = new Item();
			// Returns the stored instance so the caller can fill it in after appending.
			return Append(item);
		}
		public Item Append(Item value) {
			m_Items.Add(value);
			return value;
		}
		public int Count {get {return m_Items.Count;}}

		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();	
				sb.Append(margin + "ProtocolContextSequence\r\n");
				int i = 0;
				foreach (Item item in m_Items)
				{
					// The label is built before i is incremented, so items are numbered from 0.
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (Exception e)
			{
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
					LogMsg.Error(LogInfo.Subsystem, e);
                }
				// Any exception is logged, when the Error level is enabled, and replaced by this
				// marker instead of propagating.
				return "*** Dump Error ***";
			}
		}
		#endregion

		#region Public Methods
		public void Validate()
		{
			for (int index=0; index < m_Items.Count; index++)
			{
				this[index].Validate();
			}
		}
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			// Items are appended without clearing, so reading twice into one collection doubles
			// its contents.
			foreach (Sequence seq in inputSq)
			{
				Item item = new Item();
				item.Read(seq);

				m_Items.Add(item);
			}
		}
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		public void Write(Sequence outputMsg)
		{
			// A new SQ is built on every call and added with the Replace flag.
			LorbeRio.Common.Lib.DataElement.SQ outputSq = new LorbeRio.Common.Lib.DataElement.SQ((DicomTag)0x00400440);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Each item is copied, not shared; the target's existing items and its Mandatory
				// value are left unchanged.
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
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		#endregion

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
				// Count is read on each step, so items appended during enumeration are also
				// visited.
				return nIndex < m_Collection.Count;
			}
			public Item Current
			{
				// Uses the checked indexer, so reading Current before MoveNext or past the end
				// throws ArgumentOutOfRangeException.
				get { return (m_Collection[nIndex]); }
			}
		}
	}
}

/*
 * Holds one FiducialSetSequence item and the ordered list of such items, and moves them between
 * this object form and the Sequence/SQ element tree. Each Item owns a frame-of-reference UID
 * element and two nested collections, ReferencedImageSequence and FiducialSequence, so Read,
 * Write, Validate and Copy all recurse through the same shape. Reading dispatches first on group
 * number, then on element number. Writing runs from Collection.Write(Sequence) into a new SQ, then
 * Item.Write adds one SQ item per entry, and DoWrite fills that item. A Mandatory setting on each
 * element or collection decides whether it is emitted.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

using LorbeRio.Logger;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.ReferencedImageSequence;
using LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence;
namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence
{
	public class Item : ItemBase
	{
		UI m_FrameOfReferenceUID;
		public UI FrameOfReferenceUID { get { return m_FrameOfReferenceUID; } }
		/// <summary>
		/// Existing values are cleared first, so after this call the element holds exactly one
		/// value.
		/// </summary>
		public void Set_FrameOfReferenceUID(string value)
		{
			m_FrameOfReferenceUID.Empty();
			m_FrameOfReferenceUID.Count = 1;
			m_FrameOfReferenceUID[0] = value;
		}
		/// <summary>
		/// Returns defaultValue on an empty element; the parameterless overload throws
		/// ApplicationException instead.
		/// </summary>
		public string GetFirst_FrameOfReferenceUID(string defaultValue)
		{
			return m_FrameOfReferenceUID.Count == 0 ? defaultValue : m_FrameOfReferenceUID[0];
		}
		public string GetFirst_FrameOfReferenceUID()
		{
			if (m_FrameOfReferenceUID.Count == 0)
				throw new ApplicationException("FrameOfReferenceUID is empty");
			return m_FrameOfReferenceUID[0];
		}
		ReferencedImageSequence.Collection m_ReferencedImageSequence;
		public ReferencedImageSequence.Collection ReferencedImageSequence { get { return m_ReferencedImageSequence; } }
		/// <summary>
		/// The first call on an empty collection appends one item. Later calls return that same
		/// item at index 0 and never add a second.
		/// </summary>
		public ReferencedImageSequence.Item GetAppend_ReferencedImageSequence()
		{
			if (m_ReferencedImageSequence.Count == 0)
				m_ReferencedImageSequence.Append();
			return m_ReferencedImageSequence[0];
		}
		public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence()
		{
			if (m_ReferencedImageSequence.Count == 0)
				throw new ApplicationException("ReferencedImageSequence is empty");
			return m_ReferencedImageSequence[0];
		}
		public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence(ReferencedImageSequence.Item defaultValue)
		{
			return m_ReferencedImageSequence.Count == 0 ? defaultValue : m_ReferencedImageSequence[0];
		}
		FiducialSequence.Collection m_FiducialSequence;
		public FiducialSequence.Collection FiducialSequence { get { return m_FiducialSequence; } }
		public FiducialSequence.Item GetAppend_FiducialSequence()
		{
			if (m_FiducialSequence.Count == 0)
				m_FiducialSequence.Append();
			return m_FiducialSequence[0];
		}
		public FiducialSequence.Item GetFirst_FiducialSequence()
		{
			if (m_FiducialSequence.Count == 0)
				throw new ApplicationException("FiducialSequence is empty");
			return m_FiducialSequence[0];
		}
		public FiducialSequence.Item GetFirst_FiducialSequence(FiducialSequence.Item defaultValue)
		{
			return m_FiducialSequence.Count == 0 ? defaultValue : m_FiducialSequence[0];
		}
		public Item()
		{
			Create();
		}
		/// <summary>
		/// Only the UID gets a Mandatory setting here; both collections keep Unspecified, so
		/// DoWrite writes them only when they hold items.
		/// </summary>
		private void Create()
		{
			m_FrameOfReferenceUID = new UI(DicomTag.FrameOfReferenceUID);
			m_FrameOfReferenceUID.Mandatory = Mandatories.Optional;
			m_ReferencedImageSequence = new ReferencedImageSequence.Collection();
			m_FiducialSequence = new FiducialSequence.Collection();
		}
		public void Write(SQ outputSq)
		{
			Sequence sq;
			sq = outputSq.AddItem();
			DoWrite(sq);
		}
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		public Item CopyTo(Item to)
		{
			to.m_FrameOfReferenceUID = (UI)m_FrameOfReferenceUID.Copy();
			to.m_ReferencedImageSequence = m_ReferencedImageSequence.Copy();
			to.m_FiducialSequence = m_FiducialSequence.Copy();
			return to;
		}
		public object Copy() { return this.CopyTo(new Item()); }
		/// <summary>
		/// Each child follows one rule: DontSend suppresses it, ReqEmpty writes it even with no
		/// values (an empty SQ for a collection), and any other setting writes it only when Count
		/// is above zero.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if (m_FrameOfReferenceUID.Mandatory != Mandatories.DontSend)
			{
				if (m_FrameOfReferenceUID.Mandatory == Mandatories.ReqEmpty || m_FrameOfReferenceUID.Count > 0)
					outputMsg.Add(m_FrameOfReferenceUID, Sequence.DupFlag.Replace);
			}
			if (m_ReferencedImageSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedImageSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedImageSequence.Count > 0)
					m_ReferencedImageSequence.Write(outputMsg);
			}
			if (m_FiducialSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_FiducialSequence.Mandatory == Mandatories.ReqEmpty || m_FiducialSequence.Count > 0)
					m_FiducialSequence.Write(outputMsg);
			}
		}
		/// <summary>
		/// Only element 0x52 is taken from group 0x20, with UI as the single class listed in
		/// okTypes; other elements of the group are ignored.
		/// </summary>
		private void ReadGroup0020(Group group)
		{
			Type[] okTypes;
			foreach (DataElementBase t in group)
			{
				switch (t.Tag.Element)
				{
					case 0x52:
					{
						okTypes = new Type[] {
							typeof(UI)
						};
						SetDataElement(ref m_FrameOfReferenceUID, t, okTypes); 
					}
					break;
				}
			}
		}
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase t in group)
			{
				switch (t.Tag.Element)
				{
					case 0x1140:
					{
						// A non-SQ element at this tag is skipped. Read appends to the collection,
						// so items already present stay.
						if (t is SQ)
							m_ReferencedImageSequence.Read((SQ)t);
					}
					break;
				}
			}
		}
		private void ReadGroup0070(Group group)
		{
			foreach (DataElementBase t in group)
			{
				switch (t.Tag.Element)
				{
					case 0x31E:
					{
						if (t is SQ)
							m_FiducialSequence.Read((SQ)t);
					}
					break;
				}
			}
		}
		/// <summary>
		/// Groups other than 0x20, 0x08 and 0x70 are ignored. Because nested collections are
		/// appended to, calling Read twice on one Item doubles their items.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x20:
					{
						ReadGroup0020(group);
					}
					break;
					case 0x8:
					{
						ReadGroup0008(group);
					}
					break;
					case 0x70:
					{
						ReadGroup0070(group);
					}
					break;
				}
			}
		}
		/// <summary>
		/// Checks the UID's value count, then recurses into every item of both nested collections.
		/// </summary>
		public void Validate()
		{
			m_FrameOfReferenceUID.ValidateCount();
			m_ReferencedImageSequence.Validate();
			m_FiducialSequence.Validate();
		}
	}
	/// <summary>
	/// Items are kept in insertion order in an untyped ArrayList. Only Append and Read add items;
	/// the indexer setter can replace an existing slot but not add one.
	/// </summary>
	public class Collection
	{
		ArrayList m_Items = new ArrayList();
		public Item this[int index]
		{
			get
			{
				// With three items, only indexes 0 to 2 pass; -1 or 3 throws
				// ArgumentOutOfRangeException.
				if (index < 0 || index >= m_Items.Count)
				{
					string e = string.Format("Sequence FiducialSetSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, e);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string e = string.Format("Sequence FiducialSetSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, e);
				}
				m_Items[index] = value;
			}
		}
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory { get { return m_Mandatory; } set { m_Mandatory = value; } }
		public Item Append()
		{
			Item o;
			o = new Item();
			return Append(o);
		}
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		public int Count { get { return m_Items.Count; } }
		public string Dump(string margin)
		{
			StringBuilder dump;
			int index;
			string retVal;
			try
			{
				dump = new StringBuilder();
				dump.Append(margin + "FiducialSetSequence\r\n");
				index = 0;
				foreach (Item item in m_Items)
				{
					dump.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					dump.Append(margin + "  " + item.Dump(margin + "    "));
				}
				retVal = dump.ToString();
			}
			catch (Exception e)
			{
				// A failure while building the text is logged when the Error level is enabled, and
				// the caller gets a fixed marker string instead of an exception.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				retVal = "*** Dump Error ***";
			}
			return retVal;
		}
		public void Validate()
		{
			int count;
			int i;
			count = m_Items.Count;
			for (i = 0; i < count; i++)
			{
				this[i].Validate();
			}
		}
		/// <summary>
		/// Each SQ item becomes a new Item appended after any existing ones; nothing is cleared
		/// first.
		/// </summary>
		public void Read(SQ inputSq)
		{
			Item o;
			foreach (Sequence sequence in inputSq)
			{
				o = new Item();
				o.Read(sequence);
				m_Items.Add(o);
			}
		}
		public void Write(SQ outputSq)
		{
			foreach (Item t in m_Items)
			{
				t.Write(outputSq);
			}
		}
		/// <summary>
		/// A fresh SQ tagged FiducialSetSequence is created and added even when the collection is
		/// empty.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ outSq;
			outSq = new SQ(DicomTag.FiducialSetSequence);
			Write(outSq);
			outputMsg.Add(outSq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Copies are appended after whatever `to` already holds. Mandatory is not carried over, so
		/// Copy's result starts as Unspecified.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item t in m_Items)
			{
				to.m_Items.Add(t.Copy());
			}
			return to;
		}
		public Collection Copy() { return this.CopyTo(new Collection()); }
		public void Clear()
		{
			m_Items.Clear();
		}
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		/// <summary>
		/// Supplies the MoveNext/Current pattern that foreach uses. Starting at -1 makes the first
		/// MoveNext land on 0. Current goes through the checked indexer, so reading it before
		/// MoveNext or past the end throws. Count is re-read on each step, so items appended during
		/// iteration are visited.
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
				return nIndex < m_Collection.Count;
			}
			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}
	}
}

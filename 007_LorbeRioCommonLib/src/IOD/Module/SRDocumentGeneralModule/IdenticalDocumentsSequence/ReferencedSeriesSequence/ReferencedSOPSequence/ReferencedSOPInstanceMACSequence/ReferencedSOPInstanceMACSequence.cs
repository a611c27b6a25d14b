/*
 * Models one item of the Referenced SOP Instance MAC Sequence (0400,0403) and the list that holds
 * such items. Item owns four data elements, each built in Create with its tag and marked Req. Read
 * fills them from group 0400 of a nested Sequence, DoWrite adds them back, and the Set_ and
 * GetFirst_ methods give single-value access. Collection keeps Items in order and reads each
 * nested Sequence of an SQ into a new Item. On Write it lets each item add an entry to an SQ
 * tagged (0400,0403) and then adds that SQ to the message.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.IdenticalDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence
{
	//	(0400,0403) SQ 1 Referenced SOP Instance MAC Sequence
	/*
		>MAC Calculation Transfer Syntax UID (0400,0010) 
		>MAC Algorithm (0400,0015) 
		>Data Elements Signed (0400,0020) 
		>MAC (0400,0404) 
	*/
	public class Item : ItemBase
	{
		#region Private Members
		private	UI m_MACCalculationTransferSyntaxUID;
		private	CS m_MACAlgorithm;
		private	AT m_DataElementsSigned;
		private	OB m_MAC;
		#endregion


		public UI MACCalculationTransferSyntaxUID {get {return m_MACCalculationTransferSyntaxUID;}}
		/// <summary>
		/// Any earlier values are cleared and exactly one is kept, so a UID read with several
		/// values is reduced to this one.
		/// </summary>
		public void		Set_MACCalculationTransferSyntaxUID(string value)
		{
			m_MACCalculationTransferSyntaxUID.Empty();

			m_MACCalculationTransferSyntaxUID.Count = 1;
			m_MACCalculationTransferSyntaxUID[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when the element holds no values. The overload below throws
		/// ApplicationException instead, so callers choose between a fallback and a hard failure.
		/// </summary>
		public string	GetFirst_MACCalculationTransferSyntaxUID(string defaultValue)
		{
			if (m_MACCalculationTransferSyntaxUID.Count == 0)
			{
				return defaultValue;
			}
			return m_MACCalculationTransferSyntaxUID[0];
		}
		public string	GetFirst_MACCalculationTransferSyntaxUID()
		{
			if (m_MACCalculationTransferSyntaxUID.Count == 0)
			{
				throw new System.ApplicationException("MACCalculationTransferSyntaxUID is empty");
			}
			return m_MACCalculationTransferSyntaxUID[0];
		}

		public CS MACAlgorithm {get {return m_MACAlgorithm;}}
		public void		Set_MACAlgorithm(string value)
		{
			m_MACAlgorithm.Empty();

			m_MACAlgorithm.Count = 1;
			m_MACAlgorithm[0] = value;
		}
		public string	GetFirst_MACAlgorithm(string defaultValue)
		{
			if (m_MACAlgorithm.Count == 0)
			{
				return defaultValue;
			}
			return m_MACAlgorithm[0];
		}
		public string	GetFirst_MACAlgorithm()
		{
			if (m_MACAlgorithm.Count == 0)
			{
				throw new System.ApplicationException("MACAlgorithm is empty");
			}
			return m_MACAlgorithm[0];
		}

		public AT DataElementsSigned {get {return m_DataElementsSigned;}}
		public void		Set_DataElementsSigned(AT.AttributeTag value)
		{
			m_DataElementsSigned.Empty();

			m_DataElementsSigned.Count = 1;
			m_DataElementsSigned[0] = value;
		}
		public AT.AttributeTag	GetFirst_DataElementsSigned(AT.AttributeTag defaultValue)
		{
			if (m_DataElementsSigned.Count == 0)
			{
				return defaultValue;
			}
			return m_DataElementsSigned[0];
		}
		public AT.AttributeTag	GetFirst_DataElementsSigned()
		{
			if (m_DataElementsSigned.Count == 0)
			{
				throw new System.ApplicationException("DataElementsSigned is empty");
			}
			return m_DataElementsSigned[0];
		}

		/// <summary>
		/// Unlike the other three elements, the MAC has no Set_ or GetFirst_ helpers; its value is
		/// reached through this element or filled by Read.
		/// </summary>
		public OB MAC {get {return m_MAC;}}


		// Construction
		public Item()
		{
			// Every field stays null until Create builds the four elements, so it must run before
			// any accessor.
			Create();
		}
		private void	Create()
		{
			m_MACCalculationTransferSyntaxUID = new UI(new DicomTag(0x0400, 0x0010));
			m_MACCalculationTransferSyntaxUID.Mandatory = Mandatories.Req;

			m_MACAlgorithm = new CS(new DicomTag(0x0400, 0x0015));
			m_MACAlgorithm.Mandatory = Mandatories.Req;

			m_DataElementsSigned = new AT(new DicomTag(0x0400, 0x0020));
			m_DataElementsSigned.Mandatory = Mandatories.Req;

			m_MAC = new OB(new DicomTag(0x0400, 0x0404));
			m_MAC.Mandatory = Mandatories.Req;
		}

		public void Write(SQ	outputSq)
		{
			// The elements go into the Sequence returned by AddItem, not into the SQ itself.
			Sequence outputMsg =  outputSq.AddItem();

			DoWrite(outputMsg);
		}

		public string Dump(string	margin)
		{
			return "Unimplemented";
		}

		// Deep copy
		public Item	CopyTo(Item to)
		{
			// Overwrites all four of the target's elements, discarding the ones that the target's
			// own Create built.
			to.m_MACCalculationTransferSyntaxUID = (UI)m_MACCalculationTransferSyntaxUID.Copy();
			to.m_MACAlgorithm = (CS)m_MACAlgorithm.Copy();
			to.m_DataElementsSigned = (AT)m_DataElementsSigned.Copy();
			to.m_MAC = (OB)m_MAC.Copy();
			return to;
		}
		public object	Copy()
		{
			return CopyTo(new Item());
		}

		public void		DoWrite(Sequence	outputMsg)
		{
			// Each element follows the same rule: DontSend suppresses it; otherwise it is written
			// when it has values, or even when empty if its Mandatory is ReqEmpty. With the Req
			// set in Create, an element with Count 0 is left out, and switching it to ReqEmpty
			// makes it go out empty.
			if (m_MACCalculationTransferSyntaxUID.Mandatory != Mandatories.DontSend)
			{
				if (m_MACCalculationTransferSyntaxUID.Mandatory == Mandatories.ReqEmpty || m_MACCalculationTransferSyntaxUID.Count > 0)
				{
					outputMsg.Add(m_MACCalculationTransferSyntaxUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_MACAlgorithm.Mandatory != Mandatories.DontSend)
			{
				if (m_MACAlgorithm.Mandatory == Mandatories.ReqEmpty || m_MACAlgorithm.Count > 0)
				{
					outputMsg.Add(m_MACAlgorithm, Sequence.DupFlag.Replace);
				}
			}
			if (m_DataElementsSigned.Mandatory != Mandatories.DontSend)
			{
				if (m_DataElementsSigned.Mandatory == Mandatories.ReqEmpty || m_DataElementsSigned.Count > 0)
				{
					outputMsg.Add(m_DataElementsSigned, Sequence.DupFlag.Replace);
				}
			}
			if (m_MAC.Mandatory != Mandatories.DontSend)
			{
				if (m_MAC.Mandatory == Mandatories.ReqEmpty || m_MAC.Count > 0)
				{
					outputMsg.Add(m_MAC, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Only elements 0010, 0015, 0020 and 0404 of group 0400 are matched, and other elements in
		/// the group are skipped. Each case passes the field by ref, together with the single type
		/// accepted for that tag, to SetDataElement.
		/// </summary>
		private void	ReadGroup0400(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				Type[]		setType;
				ushort element = dataElement.Tag.Element;
				switch(element)
				{
					case 0x0010:
						setType = new Type[] {typeof(UI)};
						SetDataElement(ref m_MACCalculationTransferSyntaxUID, dataElement, setType);
						break;
					case 0x0015:
						setType = new Type[] {typeof(CS)};
						SetDataElement(ref m_MACAlgorithm, dataElement, setType);
						break;
					case 0x0020:
						setType = new Type[] {typeof(AT)};
						SetDataElement(ref m_DataElementsSigned, dataElement, setType);
						break;
					case 0x0404:
						setType = new Type[] {typeof(OB)};
						SetDataElement(ref m_MAC, dataElement, setType);
						break;
				}
			}
		}

		public void	Read(Sequence	inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				ushort groupNum = group.GroupNumber;
				// Groups other than 0400 are ignored, so elements outside this item's four are
				// dropped on read.
				switch (groupNum)
				{
					case 0x0400:
						ReadGroup0400(group);
						break;
				}
			}
		}

		public void	Validate()
		{
			// Each of the four elements is checked with its own ValidateCount; the item adds no
			// checks across elements.
			m_MACCalculationTransferSyntaxUID.ValidateCount();
			m_MACAlgorithm.ValidateCount();
			m_DataElementsSigned.ValidateCount();
			m_MAC.ValidateCount();
		}
	}

	/// <summary>
	/// Holds the Items of one (0400,0403) sequence in insertion order. An index must lie within
	/// 0..Count-1 for both get and set, and only Append and Read grow the list.
	/// </summary>
	public class Collection
	{
		private ArrayList	m_Items = new ArrayList();
		private Mandatories	m_Mandatory = Mandatories.Unspecified;

		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedSOPInstanceMACSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				else
					return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedSOPInstanceMACSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				else
					m_Items[index] = value;
			}
		}
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set	{ m_Mandatory = value; }
		}

		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		public Item Append(Item	value)
		{
			m_Items.Add(value);
			return value;
		}
		public int Count {get {return m_Items.Count;}}


		public string Dump(string	margin)
		{
			try
			{
				StringBuilder	sb = new StringBuilder();
				sb.Append(margin + "ReferencedSOPInstanceMACSequence\r\n");
				int	itemNum = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + itemNum.ToString() + "\r\n");
					++itemNum;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}

				return sb.ToString();
			}
			catch(Exception e)
			{
				// Errors while building the text are logged at Error level and replaced by a
				// marker string rather than rethrown.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}
		public void Validate()
		{
			int	itemCount = m_Items.Count;
			for (int idx = 0; idx < itemCount; ++idx)
			{
				Item item = this[idx];
				item.Validate();
			}
		}

		public void Read(SQ	inputSq)
		{
			foreach (Sequence seq in inputSq)
			{
				// A new Item is created for every nested Sequence and appended after any items
				// already present; call Clear first to replace the contents.
				Item item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}
		public void Write(SQ	outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		public void Write(Sequence outputMsg)
		{
			// A fresh SQ with tag (0400,0403) is built on each call, filled by Write(SQ), and
			// handed to the message with DupFlag.Replace.
			SQ sq = new SQ(new DicomTag(0x0400, 0x0403));
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		public Collection	CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Item.Copy returns object, which ArrayList accepts. The target keeps its existing
				// items and gets the copies appended.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		public Collection	Copy()
		{
			return CopyTo(new Collection());
		}

		public void Clear()
		{
			m_Items.Clear();
		}
		public class Enumerator
		{
			private int				nIndex;
			private Collection		m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				// The cursor starts at -1, so the first MoveNext lands on item 0. There is no
				// Reset, and reading Current past the end throws through the indexer.
				nIndex = nIndex + 1;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}

		public Enumerator GetEnumerator()
		{
			// A GetEnumerator with this MoveNext and Current shape lets foreach walk a Collection
			// and yield typed Items without casts.
			return new Enumerator(this);
		}
	}
}

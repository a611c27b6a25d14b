/*
 * Maps one item of the patient module's breed registration sequence to and from the library's
 * data-element model. Item keeps a single-valued LO registration number and a nested registry code
 * collection. It fills them from group 0x0010 of a parsed sequence and writes them back out
 * through DoWrite. Collection holds the items in list order; Write(Sequence) wraps each item in a
 * fresh SQ and puts that into the outgoing message, and Read(SQ) builds one Item per incoming
 * sequence item.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.PatientModule.BreedRegistrationSequence
{
	//<summary>
	//Breed Registration Sequence IOD Module Item class
	//</summary>
	public class Item : ItemBase
	{
		private LO m_BreedRegistrationNumber;
		/// <summary>
		/// Unique number that identifies the animal's pedigree
		/// </summary>
		public LO BreedRegistrationNumber
		{
			get { return m_BreedRegistrationNumber; }
		}
		/// <summary>
		/// Clears any existing values first, so the element ends up holding exactly one value, the
		/// one passed in.
		/// </summary>
		public void Set_BreedRegistrationNumber(string value)
		{
			m_BreedRegistrationNumber.Empty();
			m_BreedRegistrationNumber.Count = 1;
			m_BreedRegistrationNumber[0] = value;
		}
		/// <summary>
		/// Returns only the first value, or defaultValue when nothing is stored; the overload below
		/// throws instead.
		/// </summary>
		public string GetFirst_BreedRegistrationNumber(string defaultValue)
		{
			if (m_BreedRegistrationNumber.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_BreedRegistrationNumber[0];
			}
		}
		public string GetFirst_BreedRegistrationNumber()
		{
			if (m_BreedRegistrationNumber.Count == 0)
			{
				throw new ApplicationException("BreedRegistrationNumber is empty");	
			}
			else
			{
				return m_BreedRegistrationNumber[0];
			}
		}
		private Common.Lib.IOD.Module.PatientModule.BreedRegistrationSequence.BreedRegistryCodeSequence.Collection m_BreedRegistryCodeSequence;
		/// <summary>
		/// Sequence identifying the registry responsible for defining the animal's breed
		/// </summary>
		public Common.Lib.IOD.Module.PatientModule.BreedRegistrationSequence.BreedRegistryCodeSequence.Collection BreedRegistryCodeSequence
		{
			get { return m_BreedRegistryCodeSequence; }
		}
		/// <summary>
		/// Returns the first nested item, appending a new one only when the collection is empty, so
		/// repeated calls hand back the same item rather than adding more.
		/// </summary>
		public Common.Lib.IOD.Module.PatientModule.BreedRegistrationSequence.BreedRegistryCodeSequence.Item GetAppend_BreedRegistryCodeSequence()
		{
			if (m_BreedRegistryCodeSequence.Count == 0)
			{
				m_BreedRegistryCodeSequence.Append();
			}
			return m_BreedRegistryCodeSequence[0];
		}
		public Common.Lib.IOD.Module.PatientModule.BreedRegistrationSequence.BreedRegistryCodeSequence.Item GetFirst_BreedRegistryCodeSequence()
		{
			if (m_BreedRegistryCodeSequence.Count == 0)
			{
				throw new ApplicationException("BreedRegistryCodeSequence is empty");	
			}
			else
			{
				return m_BreedRegistryCodeSequence[0];
			}
		}
		public Common.Lib.IOD.Module.PatientModule.BreedRegistrationSequence.BreedRegistryCodeSequence.Item GetFirst_BreedRegistryCodeSequence(Common.Lib.IOD.Module.PatientModule.BreedRegistrationSequence.BreedRegistryCodeSequence.Item defaultValue)
		{
			if (m_BreedRegistryCodeSequence.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_BreedRegistryCodeSequence[0];
			}
		}
		public Item()
		{
			Create();
		}
		/// <summary>
		/// The LO is created with the full tag whose element part, 0x2295, is matched in
		/// ReadGroup0010. Marking it Req means DoWrite sends it only once it has a value.
		/// </summary>
		private void Create()
		{
			m_BreedRegistrationNumber = new LO(0x00102295);
			m_BreedRegistrationNumber.Mandatory = Mandatories.Req;
			m_BreedRegistryCodeSequence = new Common.Lib.IOD.Module.PatientModule.BreedRegistrationSequence.BreedRegistryCodeSequence.Collection();
		}
		public void Write(SQ outputSq)
		{
			Sequence seq = outputSq.AddItem();
			DoWrite(seq);
		}
		
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Overwrites both fields of the target with copies and returns it, so whatever the target
		/// held before is discarded.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_BreedRegistrationNumber = (LO)m_BreedRegistrationNumber.Copy();
			to.m_BreedRegistryCodeSequence = (Common.Lib.IOD.Module.PatientModule.BreedRegistrationSequence.BreedRegistryCodeSequence.Collection)m_BreedRegistryCodeSequence.Copy();
			return to;
		}
		new public object Copy()
		{
			return CopyTo(new Item());
		}
		
		/// <summary>
		/// Write a sequence, that is already set up, where to put the encoded data into the message
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			//Replace, addIfNotFound, skipIfFound
					if (m_BreedRegistrationNumber.Mandatory != Mandatories.DontSend)
					{
						// An element with values is always sent unless it is marked DontSend. An
						// empty one is sent only when marked ReqEmpty; with Req and Count 0,
						// nothing is written.
						if ( m_BreedRegistrationNumber.Mandatory == Mandatories.ReqEmpty 
							|| m_BreedRegistrationNumber.Count > 0 )
						{
							outputMsg.Add(m_BreedRegistrationNumber, Sequence.DupFlag.Replace);
						}
					}
					if (m_BreedRegistryCodeSequence.Mandatory != Mandatories.DontSend)
					{
						// The nested collection starts as Unspecified, so by default it is written
						// only when it holds at least one item.
						if (m_BreedRegistryCodeSequence.Mandatory == Mandatories.ReqEmpty 
							|| m_BreedRegistryCodeSequence.Count > 0 )
						{
							m_BreedRegistryCodeSequence.Write(outputMsg);
						}
					}
		}
		#region "Private member functions"
		private void ReadGroup0010(Group group)
		{
			foreach (DataElementBase de in group)
			{
				ushort w = de.Tag.Element;
				switch(w)
				{
					// Element numbers are matched only within group 0x0010; Read routes no other
					// group here. Unknown elements fall to default and are dropped.
					case 0x2295:
						SetDataElement(ref m_BreedRegistrationNumber, de, new System.Type[] {typeof(LO)});
						break;
					case 0x2296:
						// A 0x2296 element that is not an SQ is ignored. Matching elements append
						// to the existing nested collection, so reading into a used Item adds to
						// it rather than replacing it.
						if (de is SQ)
						{
							m_BreedRegistryCodeSequence.Read((SQ)de);
						}
						break;
					default:
						break;
				}
			}
		}
		
		#endregion
		//---Read---
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
					case 0x0010:
						ReadGroup0010(group);
						break;
					default:
						break;
				}
			}
		}
	
		public void Validate()
		{
			m_BreedRegistrationNumber.ValidateCount();			m_BreedRegistryCodeSequence.Validate();
		}
	}
	
	//<summary>
	//Breed Registration Sequence IOD Module Collection class
	//</summary>
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		/// <summary>
		/// The setter can only replace an existing slot; use Append to grow the list. Out-of-range
		/// indexes in either direction raise ArgumentOutOfRangeException carrying the index.
		/// </summary>
		public Item this [int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string sMsg = String.Format("Sequence BreedRegistrationSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index",index,sMsg);
				}
				return (Item)(m_Items[index]);
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string sMsg = String.Format("Sequence BreedRegistrationSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index",index,sMsg);
				}
				m_Items[index] = value;
			}
		}

		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		public Item Append()
		{
			Item item = new Item();
			return Append(item);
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
		
		public string Dump(string margin)
		{
			try
			{	
				StringBuilder sb = new StringBuilder();
				sb.Append(margin+"BreedRegistrationSequence\r\n");
				int i=0;
				// Items are labelled from 0 in list order, for example "Item 0" then "Item 1".
				foreach (Item item in m_Items)
				{
					sb.Append(margin+"  Item "+i.ToString()+"\r\n");
					++i;
					sb.Append(margin+"  "+item.Dump(margin+"    "));
				}
				return sb.ToString();
			}
			catch (Exception e)
			{				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem,e);
				}				return "*** Dump Error ***";
			}
		}
		
		public void Validate()
		{
			for (int i=0,nMax=m_Items.Count;i < nMax;++i)
			{
				this[i].Validate();
			}
		}
		
		//---reading in---
		public void Read(SQ inputSq)
		{
			// Each incoming sequence item becomes a new Item appended after the existing ones; the
			// list is not cleared first.
			foreach (Sequence seq in inputSq)
			{
				Item item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}
		//---writing out---
		/// <summary>
		/// Write the current values into the message passed in
		/// </summary>
		/// <param name="outputSq">The SQ to receive the SQ item</param>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Write the current values into the message passed in
		/// </summary>
		/// <param name="outputMsg">The output Message that everything is being written to</param>
		public void Write(Sequence outputMsg)
		{
			// The SQ is added even when there are no items, so an empty collection still replaces
			// any existing element with this tag by an empty sequence.
			SQ sq = new SQ(0x00102294);
			Write(sq);
			outputMsg.Add(sq,Sequence.DupFlag.Replace);
		}
		
		/// <summary>
		/// Appends copies after whatever the target already holds, so copying into a non-empty
		/// collection merges the two lists.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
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
		/// Supports foreach with Item typed results. It starts at -1 so the first MoveNext moves to
		/// index 0. Count is read on every step, so items appended during the loop are also
		/// visited.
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
				++nIndex;
				return nIndex < m_Collection.Count;
			}
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
	} //Collection class

}

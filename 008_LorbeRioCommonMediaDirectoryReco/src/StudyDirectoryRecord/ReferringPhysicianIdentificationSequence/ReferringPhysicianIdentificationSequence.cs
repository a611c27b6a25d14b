/*
 * Holds one entry of a nested sequence: a person identification code sequence, an address and
 * telephone numbers, an institution name and address, and an institution code sequence. A
 * Collection holds these entries and is written as one SQ element. When reading, Collection.Read
 * builds one Item per item sequence in the SQ, and Item.Read sends each group and element number
 * to the field it fills. When writing, Collection.Write(Sequence) builds the SQ, each Item.Write
 * adds one item to it, and DoWrite adds only the fields that their Mandatory setting lets through.
 * The constructor has to run Create first, because no member checks its fields for null.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Logger;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

using LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ReferringPhysicianIdentificationSequence.PersonIdentificationCodeSequence;
using LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ReferringPhysicianIdentificationSequence.InstitutionCodeSequence;


namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ReferringPhysicianIdentificationSequence {
	


	public class Item : ItemBase
	{
		private PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;
		public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence 
		{
			get { return m_PersonIdentificationCodeSequence; }
		}

		/// <summary>
		/// Returns the first entry and appends a new empty one only when the sequence is empty, so
		/// repeated calls return the same entry: with Count 0 it appends and returns [0]; with
		/// Count 3 it returns [0] and leaves the sequence unchanged.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
		{
			if (m_PersonIdentificationCodeSequence.Count == 0)
			{
				m_PersonIdentificationCodeSequence.Append ();
			}
			return m_PersonIdentificationCodeSequence[0];
		}

		/// <summary>
		/// Throws ApplicationException on an empty sequence, while the overload below returns the
		/// given default instead.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
		{
			if (m_PersonIdentificationCodeSequence.Count == 0)
			{
				throw new ApplicationException("PersonIdentificationCodeSequence is empty");
			}
			return m_PersonIdentificationCodeSequence[0];
		}

		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue)
		{
			if (m_PersonIdentificationCodeSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_PersonIdentificationCodeSequence[0];
		}

		private ST m_PersonsAddress;
		public ST PersonsAddress 
		{
			get { return m_PersonsAddress; }
		}

		/// <summary>
		/// Emptying first and then setting Count to 1 throws away any earlier values, so the
		/// element ends up with exactly one value, at index 0.
		/// </summary>
		public void Set_PersonsAddress(string value )
		{
			m_PersonsAddress.Empty ();
			m_PersonsAddress.Count = 1;
			m_PersonsAddress[0] = value;
		}

		/// <summary>
		/// Gives back the default only when the element has no values; when it has several, only
		/// the first is returned.
		/// </summary>
		public string GetFirst_PersonsAddress(string defaultValue)
		{
			if (m_PersonsAddress.Count == 0)
			{
				return defaultValue;
			}
			return m_PersonsAddress[0];
		}

		public string GetFirst_PersonsAddress()
		{
			if (m_PersonsAddress.Count == 0)
			{
				throw new ApplicationException("PersonsAddress is empty");
			}
			return m_PersonsAddress[0];
		}

		private LO m_PersonsTelephoneNumbers;
		public LO PersonsTelephoneNumbers 
		{
			get { return m_PersonsTelephoneNumbers; }
		}

		public void Set_PersonsTelephoneNumbers(string value )
		{
			m_PersonsTelephoneNumbers.Empty ();
			m_PersonsTelephoneNumbers.Count = 1;
			m_PersonsTelephoneNumbers[0] = value;
		}

		public string GetFirst_PersonsTelephoneNumbers(string defaultValue)
		{
			if (m_PersonsTelephoneNumbers.Count == 0)
			{
				return defaultValue;
			}
			return m_PersonsTelephoneNumbers[0];
		}

		public string GetFirst_PersonsTelephoneNumbers()
		{
			if (m_PersonsTelephoneNumbers.Count == 0)
			{
				throw new ApplicationException("PersonsTelephoneNumbers is empty");
			}
			return m_PersonsTelephoneNumbers[0];
		}

		private LO m_InstitutionName;
		public LO InstitutionName 
		{
			get { return m_InstitutionName; }
		}

		public void Set_InstitutionName(string value )
		{
			m_InstitutionName.Empty ();
			m_InstitutionName.Count = 1;
			m_InstitutionName[0] = value;
		}

		public string GetFirst_InstitutionName(string defaultValue)
		{
			if (m_InstitutionName.Count == 0)
			{
				return defaultValue;
			}
			return m_InstitutionName[0];
		}

		public string GetFirst_InstitutionName()
		{
			if (m_InstitutionName.Count == 0)
			{
				throw new ApplicationException("InstitutionName is empty");
			}
			return m_InstitutionName[0];
		}

		private ST m_InstitutionAddress;
		public ST InstitutionAddress 
		{
			get { return m_InstitutionAddress; }
		}

		public void Set_InstitutionAddress(string value )
		{
			m_InstitutionAddress.Empty ();
			m_InstitutionAddress.Count = 1;
			m_InstitutionAddress[0] = value;
		}

		public string GetFirst_InstitutionAddress(string defaultValue)
		{
			if (m_InstitutionAddress.Count == 0)
			{
				return defaultValue;
			}
			return m_InstitutionAddress[0];
		}

		public string GetFirst_InstitutionAddress()
		{
			if (m_InstitutionAddress.Count == 0)
			{
				throw new ApplicationException("InstitutionAddress is empty");
			}
			return m_InstitutionAddress[0];
		}

		private InstitutionCodeSequence.Collection m_InstitutionCodeSequence;
		public InstitutionCodeSequence.Collection InstitutionCodeSequence 
		{
			get { return m_InstitutionCodeSequence; }
		}

		public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
		{
			if (m_InstitutionCodeSequence.Count == 0)
			{
				m_InstitutionCodeSequence.Append ();
			}
			return m_InstitutionCodeSequence[0];
		}

		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
		{
			if (m_InstitutionCodeSequence.Count == 0)
			{
				throw new ApplicationException("InstitutionCodeSequence is empty");
			}
			return m_InstitutionCodeSequence[0];
		}

		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue)
		{
			if (m_InstitutionCodeSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_InstitutionCodeSequence[0];
		}

		public Item()
		{
			Create ();
		}

		/// <summary>
		/// Each plain element is built with its tag and marked Optional, while the two code
		/// sequences keep the Collection default of Unspecified.
		/// </summary>
		private void Create()
		{
			m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection ();
			
			// The tag carries the same group 0x0040 and element 0x1102 that ReadGroup0040 matches
			// for this field, so writing and reading line up.
			m_PersonsAddress = new ST ((DicomTag)0x00401102u);
			m_PersonsAddress.Mandatory = Mandatories.Optional;
			
			m_PersonsTelephoneNumbers = new LO ((DicomTag)0x00401103u);
			m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;
	
			m_InstitutionName = new LO ((DicomTag)0x00080080u);
			m_InstitutionName.Mandatory = Mandatories.Optional;
			
			m_InstitutionAddress = new ST ((DicomTag)0x00080081u);
			m_InstitutionAddress.Mandatory = Mandatories.Optional;
			
			m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection ();
			
		}

		/// <summary>
		/// Each call adds another item to outputSq, so writing the same Item twice gives two items.
		/// </summary>
		public void Write (SQ outputSq)
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite (outputMsg);
		}

		public string Dump (string margin )
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces all six fields of the target with the results of their Copy calls and returns
		/// the target; Copy below wraps this and returns object, so callers must cast.
		/// </summary>
		public Item CopyTo(Item to )
		{
			to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy ();
			to.m_PersonsAddress = (ST)(object)m_PersonsAddress.Copy();
			to.m_PersonsTelephoneNumbers = (LO)(object)m_PersonsTelephoneNumbers.Copy();
			to.m_InstitutionName = (LO)(object)m_InstitutionName.Copy();
			to.m_InstitutionAddress = (ST)(object)m_InstitutionAddress.Copy();
			to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy ();
			return to;
		}

		public object Copy()
		{
			Item to;
			to = CopyTo ( new Item () );
			return to;
		}

		/// <summary>
		/// Each field follows the same rule: it is skipped when DontSend; otherwise it is written
		/// when ReqEmpty, even if empty, or when it has at least one value. For example, Optional
		/// with Count 0 writes nothing, while ReqEmpty with Count 0 writes an empty element.
		/// </summary>
		public void DoWrite (Sequence outputMsg)
		{
			if (m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PersonIdentificationCodeSequence.Count > 0)
				{
					// The nested sequence is written through its Collection, which adds its own SQ
					// to outputMsg.
					m_PersonIdentificationCodeSequence.Write (outputMsg);
				}
			}
			if (m_PersonsAddress.Mandatory != Mandatories.DontSend)
			{
				if (m_PersonsAddress.Mandatory == Mandatories.ReqEmpty || m_PersonsAddress.Count > 0)
				{
					outputMsg.Add (m_PersonsAddress, Sequence.DupFlag.Replace);
				}
			}
			if (m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend)
			{
				if (m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty || m_PersonsTelephoneNumbers.Count > 0)
				{
					outputMsg.Add (m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace);
				}
			}
			if (m_InstitutionName.Mandatory != Mandatories.DontSend)
			{
				if (m_InstitutionName.Mandatory == Mandatories.ReqEmpty || m_InstitutionName.Count > 0)
				{
					outputMsg.Add (m_InstitutionName, Sequence.DupFlag.Replace);
				}
			}
			if (m_InstitutionAddress.Mandatory != Mandatories.DontSend)
			{
				if (m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty || m_InstitutionAddress.Count > 0)
				{
					outputMsg.Add (m_InstitutionAddress, Sequence.DupFlag.Replace);
				}
			}
			if (m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty || m_InstitutionCodeSequence.Count > 0)
				{
					m_InstitutionCodeSequence.Write (outputMsg);
				}
			}
		}

		/// <summary>
		/// The element number alone selects the field, since the group is already known; element
		/// numbers not listed are ignored, and the accepted type list is passed on to
		/// SetDataElement.
		/// </summary>
		private void ReadGroup0040(Group group )
		{
			Type[] types;
			Type[] types1;
			foreach (DataElementBase element in group)
			{
				ushort uElement;
				uElement = element.Tag.Element;
				switch (uElement)
				{
					case 0x1101:
						// A sequence-numbered element that is not an SQ is skipped. Read appends
						// to the items already present, so reading into a filled Item adds to
						// them.
						if (element is SQ)
						{
							m_PersonIdentificationCodeSequence.Read((SQ)element);
						}
						break;
					case 0x1102:
						types = new Type[1];
						types[0] = typeof(ST);
						SetDataElement(ref m_PersonsAddress, element, types);
						break;
					case 0x1103:
						types1 = new Type[1];
						types1[0] = typeof(LO);
						SetDataElement(ref m_PersonsTelephoneNumbers, element, types1);
						break;
				}
			}
		}

		private void ReadGroup0008(Group group )
		{
			Type[] types;
			Type[] types1;
			foreach (DataElementBase element in group)
			{
				ushort uElement;
				uElement = element.Tag.Element;
				switch (uElement)
				{
					case 0x0080:
						types = new Type[1];
						types[0] = typeof(LO);
						SetDataElement(ref m_InstitutionName, element, types);
						break;
					case 0x0081:
						types1 = new Type[1];
						types1[0] = typeof(ST);
						SetDataElement(ref m_InstitutionAddress, element, types1);
						break;
					case 0x0082:
						if (element is SQ)
						{
							m_InstitutionCodeSequence.Read((SQ)element);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Groups other than 0x0008 and 0x0040 are ignored. Each field is set only from its own
		/// case, so the order of the groups does not change the result.
		/// </summary>
		public void Read(Sequence inputMsg )
		{
			foreach (Group group in inputMsg)
			{
				ushort uGroup;
				uGroup = group.GroupNumber;
				switch (uGroup)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0040:
						ReadGroup0040(group);
						break;
				}
			}
		}

		/// <summary>
		/// The code sequences check each of their items in turn, while the plain elements only run
		/// ValidateCount.
		/// </summary>
		public void Validate()
		{
			m_PersonIdentificationCodeSequence.Validate ();
			m_PersonsAddress.ValidateCount ();
			m_PersonsTelephoneNumbers.ValidateCount ();
			m_InstitutionName.ValidateCount ();
			m_InstitutionAddress.ValidateCount ();
			m_InstitutionCodeSequence.Validate ();
			
		}
	}

	/// <summary>
	/// Ordered list of Items backed by an ArrayList; Mandatory starts as Unspecified.
	/// </summary>
	public class Collection {
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Both getter and setter throw ArgumentOutOfRangeException outside 0..Count-1, so the
		/// setter can only replace an existing entry; use Append to grow the list.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format ("Sequence ReferringPhysicianIdentificationSequence element #{0} does not exist", index.ToString () );
					throw new ArgumentOutOfRangeException ("index", index, message );
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format ("Sequence ReferringPhysicianIdentificationSequence element #{0} does not exist", index.ToString () );
					throw new ArgumentOutOfRangeException ("index", index, message );
				}
				m_Items[index] = value;
			}
		}

		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Creates an empty Item, adds it at the end and returns it so the caller can fill it.
		/// </summary>
		public Item Append()
		{
			Item value = new Item ();
			return Append (value);
		}

		/// <summary>
		/// Stores the given reference itself, so later changes to value show up in the collection.
		/// </summary>
		public Item Append(Item value )
		{
			m_Items.Add (value);
			return value;
		}

		public int Count { get { return m_Items.Count; } }

		/// <summary>
		/// Writes a header line and then an "Item n" line, counting from 0, before each item's own
		/// dump. Any exception is logged at Error level when that level is on, and the result
		/// becomes a marker string.
		/// </summary>
		public string Dump(string margin )
		{
			StringBuilder sb;
			int iItem;
			string sDump;
			try
			{
				sb = new StringBuilder ();
				sb.Append (margin + "ReferringPhysicianIdentificationSequence\r\n");
				iItem = 0;
				foreach (Item item in m_Items)
				{
					sb.Append (margin + "  Item " + iItem.ToString () + "\r\n");
					iItem ++;
					sb.Append (margin + "  " + item.Dump ( margin + "    ") );
				}
				sDump = sb.ToString ();
			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel ( LogLevel.Error ) )
				{
					LogMsg.Error (LogInfo.Subsystem, e);
				}
				sDump = "*** Dump Error ***";
			}
			return sDump;
		}

		/// <summary>
		/// Walks the items through the indexer in order and stops at the first exception an item's
		/// Validate throws.
		/// </summary>
		public void Validate()
		{
			int cItem;
			int iItem;
			cItem = m_Items.Count;
			for (iItem = 0; iItem < cItem; iItem ++)
			{
				this[iItem].Validate ();
			}
		}

		/// <summary>
		/// Appends one Item per item sequence in inputSq without clearing first; call Clear
		/// beforehand to replace the contents instead.
		/// </summary>
		public void Read(SQ inputSq )
		{
			Item sqItem;
			foreach (Sequence sqSequence in inputSq)
			{
				sqItem = new Item ();
				sqItem.Read (sqSequence );
				m_Items.Add (sqItem);
			}
		}

		/// <summary>
		/// Items are written in list order, one SQ item each.
		/// </summary>
		public void Write (SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write (outputSq);
			}
		}

		public void Write (Sequence outputMsg)
		{
			SQ outputSq;
			// The whole collection is written as one SQ element under tag 0x00080096, with one
			// item per entry. Writing twice replaces the first SQ, because DupFlag.Replace is used.
			outputSq = new SQ ((DicomTag)0x00080096u);
			Write (outputSq);
			outputMsg.Add (outputSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Appends copies to whatever the target already holds. Copy starts from a new Collection,
		/// so its result holds only the copies.
		/// </summary>
		public Collection CopyTo (Collection to )
		{
			foreach (Item item in m_Items)
			{
				to.m_Items.Add(item.Copy ());
			}
			return to;
		}

		public Collection Copy ()
		{
			Collection to;
			to = CopyTo (new Collection ());
			return to;
		}
		public void Clear()
		{
			m_Items.Clear ();
		}

		/// <summary>
		/// Returns an Enumerator with MoveNext and Current, which is what foreach over a Collection
		/// calls.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator (this);
		}

		/// <summary>
		/// Starts at -1 so the first MoveNext moves to 0. Count is read on every step, so items
		/// appended during enumeration are visited too. Reading Current before MoveNext or after
		/// the end goes through the indexer and throws ArgumentOutOfRangeException.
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
				nIndex ++;
				return nIndex < m_Collection.Count;
			}
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}

	}
}

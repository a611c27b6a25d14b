using System;

namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.ContentCreatorsIdentificationCodeSequence
{
	/// <summary>
	/// Macro Item
	/// </summary>
	public class Item : ItemBase
	{
		#region Implementation

		private PersonIdentificationCodeSequence.Collection	m_PersonIdentificationCodeSequence;
		private DataElement.ST								m_PersonsAddress;
		private DataElement.LO								m_PersonsTelephoneNumbers;
		private DataElement.LO								m_InstitutionName;
		private DataElement.ST								m_InstitutionAddress;
		private InstitutionCodeSequence.Collection			m_InstitutionCodeSequence;

		public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
		{
			get { return m_PersonIdentificationCodeSequence; }
		}

		/// <summary>
		/// Get PersonIdentificationCodeSequence[0], adding an item if collection is empty
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence ()
		{
			// Appending on empty means this never throws; callers that only want to look should
			// use GetFirst instead, which leaves the sequence unchanged.
			if (m_PersonIdentificationCodeSequence.Count == 0)
				m_PersonIdentificationCodeSequence.Append ();
			return m_PersonIdentificationCodeSequence[0];
		}

		/// <summary>
		/// Get first PersonIdentificationCodeSequence, throw exception if empty
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence ()
		{
			if (m_PersonIdentificationCodeSequence.Count == 0)
				throw new ApplicationException ("PersonIdentificationCodeSequence is empty");
			return m_PersonIdentificationCodeSequence[0];
		}

		/// <summary>
		/// Get first PersonIdentificationCodeSequence or default value
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence (PersonIdentificationCodeSequence.Item defaultValue)
		{
			// No item is added here, so an empty sequence stays empty and is not written by
			// DoWrite unless it is marked ReqEmpty.
			if (m_PersonIdentificationCodeSequence.Count == 0)
				return defaultValue;
			return m_PersonIdentificationCodeSequence[0];
		}

		public DataElement.ST PersonsAddress
		{
			get { return m_PersonsAddress; }
		}

		/// <summary>
		/// Set PersonsAddress value
		/// </summary>
		public void Set_PersonsAddress (string value)
		{
			m_PersonsAddress.Empty ();
			m_PersonsAddress.Count = 1;
			m_PersonsAddress[0] = value;
		}

		/// <summary>
		/// Get first value or default value
		/// </summary>
		public string GetFirst_PersonsAddress (string defaultValue)
		{
			if (m_PersonsAddress.Count == 0)
				return defaultValue;
			return m_PersonsAddress[0];
		}

		/// <summary>
		/// Get first value or throw exception
		/// </summary>
		public string GetFirst_PersonsAddress ()
		{
			if (m_PersonsAddress.Count == 0)
				throw new ApplicationException ("PersonsAddress is empty");
			return m_PersonsAddress[0];
		}

		public DataElement.LO PersonsTelephoneNumbers
		{
			get { return m_PersonsTelephoneNumbers; }
		}

		/// <summary>
		/// Set PersonsTelephoneNumbers value
		/// </summary>
		public void Set_PersonsTelephoneNumbers (string value)
		{
			m_PersonsTelephoneNumbers.Empty ();
			m_PersonsTelephoneNumbers.Count = 1;
			m_PersonsTelephoneNumbers[0] = value;
		}

		/// <summary>
		/// Get first value or default value
		/// </summary>
		public string GetFirst_PersonsTelephoneNumbers (string defaultValue)
		{
			if (m_PersonsTelephoneNumbers.Count == 0)
				return defaultValue;
			return m_PersonsTelephoneNumbers[0];
		}

		/// <summary>
		/// Get first value or throw exception
		/// </summary>
		public string GetFirst_PersonsTelephoneNumbers ()
		{
			if (m_PersonsTelephoneNumbers.Count == 0)
				throw new ApplicationException ("PersonsTelephoneNumbers is empty");
			return m_PersonsTelephoneNumbers[0];
		}

		public DataElement.LO InstitutionName
		{
			get { return m_InstitutionName; }
		}

		/// <summary>
		/// Set InstitutionName value
		/// </summary>
		public void Set_InstitutionName (string value)
		{
			m_InstitutionName.Empty ();
			m_InstitutionName.Count = 1;
			m_InstitutionName[0] = value;
		}

		/// <summary>
		/// Get first value or default value
		/// </summary>
		public string GetFirst_InstitutionName (string defaultValue)
		{
			if (m_InstitutionName.Count == 0)
				return defaultValue;
			return m_InstitutionName[0];
		}

		/// <summary>
		/// Get first value or throw exception
		/// </summary>
		public string GetFirst_InstitutionName ()
		{
			if (m_InstitutionName.Count == 0)
				throw new ApplicationException ("InstitutionName is empty");
			return m_InstitutionName[0];
		}

		public DataElement.ST InstitutionAddress
		{
			get { return m_InstitutionAddress; }
		}

		/// <summary>
		/// Set InstitutionAddress value
		/// </summary>
		public void Set_InstitutionAddress (string value)
		{
			m_InstitutionAddress.Empty ();
			m_InstitutionAddress.Count = 1;
			m_InstitutionAddress[0] = value;
		}

		/// <summary>
		/// Get first value or default value
		/// </summary>
		public string GetFirst_InstitutionAddress (string defaultValue)
		{
			if (m_InstitutionAddress.Count == 0)
				return defaultValue;
			return m_InstitutionAddress[0];
		}

		/// <summary>
		/// Get first value or throw exception
		/// </summary>
		public string GetFirst_InstitutionAddress ()
		{
			if (m_InstitutionAddress.Count == 0)
				throw new ApplicationException ("InstitutionAddress is empty");
			return m_InstitutionAddress[0];
		}

		public InstitutionCodeSequence.Collection InstitutionCodeSequence
		{
			get { return m_InstitutionCodeSequence; }
		}

		/// <summary>
		/// Get InstitutionCodeSequence[0], adding an item if collection is empty
		/// </summary>
		public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence ()
		{
			if (m_InstitutionCodeSequence.Count == 0)
				m_InstitutionCodeSequence.Append ();
			return m_InstitutionCodeSequence[0];
		}

		/// <summary>
		/// Get first InstitutionCodeSequence, throw exception if empty
		/// </summary>
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence ()
		{
			if (m_InstitutionCodeSequence.Count == 0)
				throw new ApplicationException ("InstitutionCodeSequence is empty");
			return m_InstitutionCodeSequence[0];
		}

		/// <summary>
		/// Get first InstitutionCodeSequence or default value
		/// </summary>
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence (InstitutionCodeSequence.Item defaultValue)
		{
			if (m_InstitutionCodeSequence.Count == 0)
				return defaultValue;
			return m_InstitutionCodeSequence[0];
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Item ()
		{
			Create ();
		}

		/// <summary>
		/// Initialize all fields
		/// </summary>
		private void Create ()
		{
			m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection ();
			// Tags are packed as group in the high 16 bits and element in the low 16, e.g.
			// 0x00401102 is group 0x0040, element 0x1102, matching the cases in ReadGroup0040.
			m_PersonsAddress = new DataElement.ST ((DataElement.DicomTag)0x00401102u);
			// Optional elements with no values are left out on write; only ReqEmpty forces an
			// empty element into the output.
			m_PersonsAddress.Mandatory = DataElement.Mandatories.Optional;
			m_PersonsTelephoneNumbers = new DataElement.LO ((DataElement.DicomTag)0x00401103u);
			m_PersonsTelephoneNumbers.Mandatory = DataElement.Mandatories.Optional;
			m_InstitutionName = new DataElement.LO ((DataElement.DicomTag)0x00080080u);
			m_InstitutionName.Mandatory = DataElement.Mandatories.Optional;
			m_InstitutionAddress = new DataElement.ST ((DataElement.DicomTag)0x00080081u);
			m_InstitutionAddress.Mandatory = DataElement.Mandatories.Optional;
			m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection ();
		}

		/// <summary>
		/// Write dataelements to sequence item
		/// </summary>
		/// <param name="outputSq">destination sequence</param>
		public void Write (DataElement.SQ outputSq)
		{
			// Each call adds a new item to outputSq, so writing the same Item twice yields two
			// sequence items.
			DataElement.Sequence	seqItem = outputSq.AddItem ();
			DoWrite (seqItem);
		}

		/// <summary>
		/// Dumps the item as a string
		/// </summary>
		/// <param name="margin">Line margin</param>
		/// <returns>Item dump</returns>
		public string Dump (string margin)
		{
			// Collection.Dump calls this for every item, so its output appears under each "Item n"
			// line.
			return "Unimplemented";
		}

		/// <summary>
		/// Copy this instance
		/// </summary>
		public Item CopyTo (Item to)
		{
			// Each field is replaced by a copy rather than shared, so later Set_ calls on the copy
			// leave this instance alone; whatever fields "to" held before are discarded.
			to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy ();
			to.m_PersonsAddress = (DataElement.ST)m_PersonsAddress.Copy ();
			to.m_PersonsTelephoneNumbers = (DataElement.LO)m_PersonsTelephoneNumbers.Copy ();
			to.m_InstitutionName = (DataElement.LO)m_InstitutionName.Copy ();
			to.m_InstitutionAddress = (DataElement.ST)m_InstitutionAddress.Copy ();
			to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy ();
			return to;
		}

		/// <summary>
		/// Copy this instance
		/// </summary>
		public object Copy ()
		{
			return CopyTo (new Item ());
		}

		/// <summary>
		/// Write dataelements to sequence item
		/// </summary>
		/// <param name="outputMsg">destination sequence</param>
		public void DoWrite (DataElement.Sequence outputMsg)
		{
			// DontSend suppresses the element even when it has values; otherwise it is written if
			// it has values or is ReqEmpty, so a field left at Optional with no values produces
			// nothing.
			if (m_PersonIdentificationCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
				if (m_PersonIdentificationCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_PersonIdentificationCodeSequence.Count > 0)
					m_PersonIdentificationCodeSequence.Write (outputMsg);
			if (m_PersonsAddress.Mandatory != DataElement.Mandatories.DontSend)
				if (m_PersonsAddress.Mandatory == DataElement.Mandatories.ReqEmpty || m_PersonsAddress.Count > 0)
					outputMsg.Add (m_PersonsAddress, DataElement.Sequence.DupFlag.Replace);
			if (m_PersonsTelephoneNumbers.Mandatory != DataElement.Mandatories.DontSend)
				if (m_PersonsTelephoneNumbers.Mandatory == DataElement.Mandatories.ReqEmpty || m_PersonsTelephoneNumbers.Count > 0)
					outputMsg.Add (m_PersonsTelephoneNumbers, DataElement.Sequence.DupFlag.Replace);
			if (m_InstitutionName.Mandatory != DataElement.Mandatories.DontSend)
				if (m_InstitutionName.Mandatory == DataElement.Mandatories.ReqEmpty || m_InstitutionName.Count > 0)
					outputMsg.Add (m_InstitutionName, DataElement.Sequence.DupFlag.Replace);
			if (m_InstitutionAddress.Mandatory != DataElement.Mandatories.DontSend)
				if (m_InstitutionAddress.Mandatory == DataElement.Mandatories.ReqEmpty || m_InstitutionAddress.Count > 0)
					outputMsg.Add (m_InstitutionAddress, DataElement.Sequence.DupFlag.Replace);
			if (m_InstitutionCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
				if (m_InstitutionCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_InstitutionCodeSequence.Count > 0)
					m_InstitutionCodeSequence.Write (outputMsg);
		}

		/// <summary>
		/// Read group 0040 dataelements from sequence item
		/// </summary>
		/// <param name="group">Source group</param>
		private void ReadGroup0040 (DataElement.Group group)
		{
			foreach (DataElement.DataElementBase de in group)
			{
				Type[]	typelist;
				// Only the element number is switched on here; the caller has already chosen this
				// group, so 0x1101 here means (0040,1101).
				switch (de.Tag.Element)
				{
					case 0x1101:	// ((0040, 1101)) PersonIdentificationCodeSequence
						// An element with this tag that is not an SQ is skipped silently and the
						// collection keeps its earlier contents.
						if (de is DataElement.SQ)
							m_PersonIdentificationCodeSequence.Read ((DataElement.SQ)de);
						break;
					case 0x1102:	// ((0040, 1102)) PersonsAddress
						typelist = new Type[] { typeof (DataElement.ST) };
						// SetDataElement is passed the field by ref with the accepted types, so
						// the field may be swapped for the element read from the record.
						SetDataElement (ref m_PersonsAddress, de, typelist);
						break;
					case 0x1103:	// ((0040, 1103)) PersonsTelephoneNumbers
						typelist = new Type[] { typeof (DataElement.LO) };
						SetDataElement (ref m_PersonsTelephoneNumbers, de, typelist);
						break;
				}
			}
		}
		/// <summary>
		/// Read group 0008 dataelements from sequence item
		/// </summary>
		/// <param name="group">Source group</param>
		private void ReadGroup0008 (DataElement.Group group)
		{
			foreach (DataElement.DataElementBase de in group)
			{
				Type[]	typelist;
				// Tags in this group other than 0x0080 to 0x0082 are ignored, as are unknown
				// groups in Read.
				switch (de.Tag.Element)
				{
					case 0x0080:	// ((0008, 0080)) InstitutionName
						typelist = new Type[] { typeof (DataElement.LO) };
						SetDataElement (ref m_InstitutionName, de, typelist);
						break;
					case 0x0081:	// ((0008, 0081)) InstitutionAddress
						typelist = new Type[] { typeof (DataElement.ST) };
						SetDataElement (ref m_InstitutionAddress, de, typelist);
						break;
					case 0x0082:	// ((0008, 0082)) InstitutionCodeSequence
						if (de is DataElement.SQ)
							m_InstitutionCodeSequence.Read ((DataElement.SQ)de);
						break;
				}
			}
		}

		/// <summary>
		/// Read sequence item
		/// </summary>
		/// <param name="inputMsg">source sequence</param>
		public void Read (DataElement.Sequence inputMsg)
		{
			foreach (DataElement.Group group in inputMsg)
			{
				// Group numbers are compared as plain numbers, so 0x08 and 0x40 stand for groups
				// 0008 and 0040.
				switch (group.GroupNumber)
				{
					case 0x08:
						ReadGroup0008 (group);
						break;
					case 0x40:
						ReadGroup0040 (group);
						break;
				}
			}
		}

		/// <summary>
		/// Check validity of values
		/// </summary>
		public void Validate ()
		{
			// Only value counts are checked here; the nested sequences check their own items in
			// turn.
			m_PersonIdentificationCodeSequence.Validate ();
			m_PersonsAddress.ValidateCount ();
			m_PersonsTelephoneNumbers.ValidateCount ();
			m_InstitutionName.ValidateCount ();
			m_InstitutionAddress.ValidateCount ();
			m_InstitutionCodeSequence.Validate ();
		}

		#endregion

	}
}

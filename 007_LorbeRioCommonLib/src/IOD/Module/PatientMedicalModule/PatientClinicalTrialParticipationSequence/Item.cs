/*
 * Holds the seven clinical-trial text elements of one sequence entry and converts them to and from
 * the data-element layer. Create gives every field a new LO with its tag and Optional status, so
 * no field is null after construction. The getters return these live objects. Read routes group
 * 0x0012 elements into the fields by element number. DoWrite adds each field to an output Sequence
 * according to its Mandatory setting and value count. Validate asks each field to check its own
 * count.
 */
namespace LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PatientClinicalTrialParticipationSequence
{
	/// <summary>
	/// Summary description for PatientClinicalTrialParticipationSequence module Item.
	/// </summary>
	public class Item : ItemBase
	{
		#region Private_Members
		/// <summary>
		/// Each field is an LO object created in Create and replaced by SetDataElement or CopyTo;
		/// the properties hand out the object itself, not a copy of its values.
		/// </summary>
		private	LorbeRio.Common.Lib.DataElement.LO	m_ClinicalTrialSponsorName;
		private	LorbeRio.Common.Lib.DataElement.LO	m_ClinicalTrialProtocolID;
		private	LorbeRio.Common.Lib.DataElement.LO	m_ClinicalTrialProtocolName;
		private	LorbeRio.Common.Lib.DataElement.LO	m_ClinicalTrialSiteID;
		private	LorbeRio.Common.Lib.DataElement.LO	m_ClinicalTrialSiteName;
		private	LorbeRio.Common.Lib.DataElement.LO	m_ClinicalTrialSubjectID;
		private	LorbeRio.Common.Lib.DataElement.LO	m_ClinicalTrialSubjectReadingID;
		#endregion
		
		#region Public_Properties
		/// <summary>
		/// Returns the field object, so changes made through it affect this Item and what DoWrite
		/// later sends.
		/// </summary>
		public	LorbeRio.Common.Lib.DataElement.LO	ClinicalTrialSponsorName
		{
			get { return m_ClinicalTrialSponsorName; }
		}
		/// <summary>
		/// Replaces all existing values with one: Empty clears them, Count = 1 makes one slot, then
		/// slot 0 is set. A field holding three values ends with exactly one.
		/// </summary>
		public void															Set_ClinicalTrialSponsorName (string value)
		{
			// Delete old value(s)
			m_ClinicalTrialSponsorName.Empty ();

			// Set the new value
			m_ClinicalTrialSponsorName.Count = 1;
			m_ClinicalTrialSponsorName [0] = value;
		}
		/// <summary>
		/// Returns defaultValue when the field holds no values; otherwise returns only the first of
		/// possibly several values.
		/// </summary>
		public string GetFirst_ClinicalTrialSponsorName(string defaultValue)
		{
			if (m_ClinicalTrialSponsorName.Count == 0)
				return defaultValue;

			return m_ClinicalTrialSponsorName [0];
		}
		/// <summary>
		/// Same lookup, but an empty field throws ApplicationException instead of returning a
		/// default.
		/// </summary>
		public string GetFirst_ClinicalTrialSponsorName()
		{
			if (m_ClinicalTrialSponsorName.Count == 0)
				throw new System.ApplicationException ("ClinicalTrialSponsorName is empty");

			return m_ClinicalTrialSponsorName [0];
		}
		public	LorbeRio.Common.Lib.DataElement.LO	ClinicalTrialProtocolID
		{
			get { return m_ClinicalTrialProtocolID; }
		}
		/// <summary>
		/// Same clear-then-set pattern as the other setters; after the call Count is 1 whatever it
		/// was before.
		/// </summary>
		public void															Set_ClinicalTrialProtocolID (string value)
		{
			// Delete old value(s)
			m_ClinicalTrialProtocolID.Empty ();

			// Set the new value
			m_ClinicalTrialProtocolID.Count = 1;
			m_ClinicalTrialProtocolID [0] = value;
		}
		public string GetFirst_ClinicalTrialProtocolID(string defaultValue)
		{
			if (m_ClinicalTrialProtocolID.Count == 0)
				return defaultValue;

			return m_ClinicalTrialProtocolID [0];
		}
		/// <summary>
		/// Throws when nothing was read or set, so callers unsure whether the element is present
		/// should use the overload with a default.
		/// </summary>
		public string GetFirst_ClinicalTrialProtocolID()
		{
			if (m_ClinicalTrialProtocolID.Count == 0)
				throw new System.ApplicationException ("ClinicalTrialProtocolID is empty");

			return m_ClinicalTrialProtocolID [0];
		}
		public	LorbeRio.Common.Lib.DataElement.LO	ClinicalTrialProtocolName
		{
			get { return m_ClinicalTrialProtocolName; }
		}
		public void															Set_ClinicalTrialProtocolName (string value)
		{
			// Delete old value(s)
			m_ClinicalTrialProtocolName.Empty ();

			// Set the new value
			m_ClinicalTrialProtocolName.Count = 1;
			m_ClinicalTrialProtocolName [0] = value;
		}
		public string GetFirst_ClinicalTrialProtocolName(string defaultValue)
		{
			if (m_ClinicalTrialProtocolName.Count == 0)
				return defaultValue;

			return m_ClinicalTrialProtocolName [0];
		}
		public string GetFirst_ClinicalTrialProtocolName()
		{
			if (m_ClinicalTrialProtocolName.Count == 0)
				throw new System.ApplicationException ("ClinicalTrialProtocolName is empty");

			return m_ClinicalTrialProtocolName [0];
		}
		public	LorbeRio.Common.Lib.DataElement.LO	ClinicalTrialSiteID
		{
			get { return m_ClinicalTrialSiteID; }
		}
		public void															Set_ClinicalTrialSiteID (string value)
		{
			// Delete old value(s)
			m_ClinicalTrialSiteID.Empty ();

			// Set the new value
			m_ClinicalTrialSiteID.Count = 1;
			m_ClinicalTrialSiteID [0] = value;
		}
		public string GetFirst_ClinicalTrialSiteID(string defaultValue)
		{
			if (m_ClinicalTrialSiteID.Count == 0)
				return defaultValue;

			return m_ClinicalTrialSiteID [0];
		}
		public string GetFirst_ClinicalTrialSiteID()
		{
			if (m_ClinicalTrialSiteID.Count == 0)
				throw new System.ApplicationException ("ClinicalTrialSiteID is empty");

			return m_ClinicalTrialSiteID [0];
		}
		public	LorbeRio.Common.Lib.DataElement.LO	ClinicalTrialSiteName
		{
			get { return m_ClinicalTrialSiteName; }
		}
		public void															Set_ClinicalTrialSiteName (string value)
		{
			// Delete old value(s)
			m_ClinicalTrialSiteName.Empty ();

			// Set the new value
			m_ClinicalTrialSiteName.Count = 1;
			m_ClinicalTrialSiteName [0] = value;
		}
		public string GetFirst_ClinicalTrialSiteName(string defaultValue)
		{
			if (m_ClinicalTrialSiteName.Count == 0)
				return defaultValue;

			return m_ClinicalTrialSiteName [0];
		}
		public string GetFirst_ClinicalTrialSiteName()
		{
			if (m_ClinicalTrialSiteName.Count == 0)
				throw new System.ApplicationException ("ClinicalTrialSiteName is empty");

			return m_ClinicalTrialSiteName [0];
		}
		public	LorbeRio.Common.Lib.DataElement.LO	ClinicalTrialSubjectID
		{
			get { return m_ClinicalTrialSubjectID; }
		}
		public void															Set_ClinicalTrialSubjectID (string value)
		{
			// Delete old value(s)
			m_ClinicalTrialSubjectID.Empty ();

			// Set the new value
			m_ClinicalTrialSubjectID.Count = 1;
			m_ClinicalTrialSubjectID [0] = value;
		}
		public string GetFirst_ClinicalTrialSubjectID(string defaultValue)
		{
			if (m_ClinicalTrialSubjectID.Count == 0)
				return defaultValue;

			return m_ClinicalTrialSubjectID [0];
		}
		public string GetFirst_ClinicalTrialSubjectID()
		{
			if (m_ClinicalTrialSubjectID.Count == 0)
				throw new System.ApplicationException ("ClinicalTrialSubjectID is empty");

			return m_ClinicalTrialSubjectID [0];
		}
		public	LorbeRio.Common.Lib.DataElement.LO	ClinicalTrialSubjectReadingID
		{
			get { return m_ClinicalTrialSubjectReadingID; }
		}
		/// <summary>
		/// Setting a value here does not change Mandatory, so the field stays Optional and is
		/// written only because Count is now 1.
		/// </summary>
		public void															Set_ClinicalTrialSubjectReadingID (string value)
		{
			// Delete old value(s)
			m_ClinicalTrialSubjectReadingID.Empty ();

			// Set the new value
			m_ClinicalTrialSubjectReadingID.Count = 1;
			m_ClinicalTrialSubjectReadingID [0] = value;
		}
		public string GetFirst_ClinicalTrialSubjectReadingID(string defaultValue)
		{
			if (m_ClinicalTrialSubjectReadingID.Count == 0)
				return defaultValue;

			return m_ClinicalTrialSubjectReadingID [0];
		}
		public string GetFirst_ClinicalTrialSubjectReadingID()
		{
			if (m_ClinicalTrialSubjectReadingID.Count == 0)
				throw new System.ApplicationException ("ClinicalTrialSubjectReadingID is empty");

			return m_ClinicalTrialSubjectReadingID [0];
		}
		#endregion
		
		#region Public_Methods
		/// <summary>
		/// The constructor runs Create, so every field exists before any setter, getter, Read or
		/// CopyTo touches it.
		/// </summary>
		public Item ()
		{
			Create ();
		}

		private void Create ()
		{
			// The low four hex digits of each tag, such as 0x0010 in 0x00120010, are the element
			// numbers ReadGroup0012 switches on, and the high part 0x0012 is the group Read
			// accepts; a new field needs matching entries in Create, ReadGroup0012, DoWrite,
			// CopyTo and Validate.
			m_ClinicalTrialSponsorName = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag) 0x00120010u);
			// Every field starts as Optional, so DoWrite skips it while it is empty unless its
			// Mandatory is changed to ReqEmpty.
			m_ClinicalTrialSponsorName.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ClinicalTrialProtocolID = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag) 0x00120020u);
			m_ClinicalTrialProtocolID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ClinicalTrialProtocolName = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag) 0x00120021u);
			m_ClinicalTrialProtocolName.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ClinicalTrialSiteID = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag) 0x00120030u);
			m_ClinicalTrialSiteID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ClinicalTrialSiteName = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag) 0x00120031u);
			m_ClinicalTrialSiteName.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ClinicalTrialSubjectID = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag) 0x00120040u);
			m_ClinicalTrialSubjectID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ClinicalTrialSubjectReadingID = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag) 0x00120042u);
			m_ClinicalTrialSubjectReadingID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
		}
		#endregion

		#region Write

		public void Write (LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// AddItem yields a new entry in the SQ, so each Item written becomes one entry and its
			// fields are placed inside that entry.
			LorbeRio.Common.Lib.DataElement.Sequence		outputMsg = outputSq.AddItem ();
			DoWrite (outputMsg);
		}
		public string Dump(string margin)
		{
			string			 rtnStr = "Unimplemented";
			return rtnStr;
		}
		public Item CopyTo (Item to)
		{
			// Each field of the target is overwritten with a copy of this field, so whatever the
			// target held before is discarded.
			to.m_ClinicalTrialSponsorName = m_ClinicalTrialSponsorName.Copy () as LorbeRio.Common.Lib.DataElement.LO;
			to.m_ClinicalTrialProtocolID = m_ClinicalTrialProtocolID.Copy () as LorbeRio.Common.Lib.DataElement.LO;
			to.m_ClinicalTrialProtocolName = m_ClinicalTrialProtocolName.Copy () as LorbeRio.Common.Lib.DataElement.LO;
			to.m_ClinicalTrialSiteID = m_ClinicalTrialSiteID.Copy () as LorbeRio.Common.Lib.DataElement.LO;
			to.m_ClinicalTrialSiteName = m_ClinicalTrialSiteName.Copy () as LorbeRio.Common.Lib.DataElement.LO;
			to.m_ClinicalTrialSubjectID = m_ClinicalTrialSubjectID.Copy () as LorbeRio.Common.Lib.DataElement.LO;
			to.m_ClinicalTrialSubjectReadingID = m_ClinicalTrialSubjectReadingID.Copy () as LorbeRio.Common.Lib.DataElement.LO;

			return to;
		}
		public object Copy ()
		{
			// Returns object rather than Item; Collection stores the result in its untyped list
			// and casts it back when read.
			return CopyTo (new Item ());
		}
		public void DoWrite (LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{

			// ClinicalTrialSponsorName
			if (m_ClinicalTrialSponsorName.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				// Per field: DontSend never writes; otherwise the field is written when it has
				// values or when Mandatory is ReqEmpty. An Optional field with Count 0 is skipped,
				// while a ReqEmpty field with Count 0 is written with no values.
				if (m_ClinicalTrialSponsorName.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty  ||  m_ClinicalTrialSponsorName.Count > 0)
					outputMsg.Add (m_ClinicalTrialSponsorName, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// ClinicalTrialProtocolID
			if (m_ClinicalTrialProtocolID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ClinicalTrialProtocolID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty  ||  m_ClinicalTrialProtocolID.Count > 0)
					outputMsg.Add (m_ClinicalTrialProtocolID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// ClinicalTrialProtocolName
			if (m_ClinicalTrialProtocolName.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ClinicalTrialProtocolName.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty  ||  m_ClinicalTrialProtocolName.Count > 0)
					outputMsg.Add (m_ClinicalTrialProtocolName, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// ClinicalTrialSiteID
			if (m_ClinicalTrialSiteID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ClinicalTrialSiteID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty  ||  m_ClinicalTrialSiteID.Count > 0)
					outputMsg.Add (m_ClinicalTrialSiteID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// ClinicalTrialSiteName
			if (m_ClinicalTrialSiteName.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ClinicalTrialSiteName.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty  ||  m_ClinicalTrialSiteName.Count > 0)
					outputMsg.Add (m_ClinicalTrialSiteName, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// ClinicalTrialSubjectID
			if (m_ClinicalTrialSubjectID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ClinicalTrialSubjectID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty  ||  m_ClinicalTrialSubjectID.Count > 0)
					outputMsg.Add (m_ClinicalTrialSubjectID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

			// ClinicalTrialSubjectReadingID
			if (m_ClinicalTrialSubjectReadingID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ClinicalTrialSubjectReadingID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty  ||  m_ClinicalTrialSubjectReadingID.Count > 0)
					outputMsg.Add (m_ClinicalTrialSubjectReadingID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}

		}
		#endregion
		#region Read

		private void ReadGroup0012 (LorbeRio.Common.Lib.DataElement.Group group)
		{
			// LO is the only type accepted for every element in this group; the same array is
			// handed to SetDataElement for each match.
			System.Type[]		allowedDataTypesLO =
								new System.Type[] {typeof (LorbeRio.Common.Lib.DataElement.LO)};

			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase element in group)
			{

				// Elements whose number has no case fall through with no action and are not kept
				// by this Item.
				switch (element.Tag.Element)
				{
				case 0x0010:
					// The field is passed by ref, which lets SetDataElement assign a new object to
					// it.
					SetDataElement (ref m_ClinicalTrialSponsorName, element, allowedDataTypesLO);
					break;
				case 0x0020:
					SetDataElement (ref m_ClinicalTrialProtocolID, element, allowedDataTypesLO);
					break;
				case 0x0021:
					SetDataElement (ref m_ClinicalTrialProtocolName, element, allowedDataTypesLO);
					break;
				case 0x0030:
					SetDataElement (ref m_ClinicalTrialSiteID, element, allowedDataTypesLO);
					break;
				case 0x0031:
					SetDataElement (ref m_ClinicalTrialSiteName, element, allowedDataTypesLO);
					break;
				case 0x0040:
					SetDataElement (ref m_ClinicalTrialSubjectID, element, allowedDataTypesLO);
					break;
				case 0x0042:
					SetDataElement (ref m_ClinicalTrialSubjectReadingID, element, allowedDataTypesLO);
					break;
				}
			}
		}
		public void Read (LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Only group 0x0012 is read and other groups are skipped. Fields absent from the input
			// keep their current values, so reading into a used Item does not clear it.
			foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
				case 0x0012: ReadGroup0012 (group); break;
				}
			}
		}
		#endregion
		#region Validate

		/// <summary>
		/// Checks the fields one after another; what counts as valid and how a failure is reported
		/// are up to ValidateCount on each LO.
		/// </summary>
		public void Validate ()
		{
			// Validate Data Element counts
			m_ClinicalTrialSponsorName.ValidateCount ();
			m_ClinicalTrialProtocolID.ValidateCount ();
			m_ClinicalTrialProtocolName.ValidateCount ();
			m_ClinicalTrialSiteID.ValidateCount ();
			m_ClinicalTrialSiteName.ValidateCount ();
			m_ClinicalTrialSubjectID.ValidateCount ();
			m_ClinicalTrialSubjectReadingID.ValidateCount ();
		}
		#endregion
	}
}

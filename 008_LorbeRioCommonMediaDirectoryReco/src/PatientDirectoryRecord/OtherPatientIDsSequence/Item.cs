namespace LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.OtherPatientIDsSequence
{
	using System;
	using LorbeRio.Common.Lib;
	using LorbeRio.Common.Lib.IOD.Module;
	using LorbeRio.Common.Lib.DataElement;

	/// <summary>
	/// Patient Module
	/// Item in sequence OtherPatientIDsSequence.
	/// </summary>
	public class Item : ItemBase
	{
		#region Private members

		/// <summary>
		/// All three elements are created in the constructor and are never null afterwards.
		/// </summary>
		PN m_PatientsName;
		LO m_IssuerOfPatientID;
		CS m_TypeOfPatientID;

		#endregion

		#region Public properties

		public PN PatientsName
		{
			get
			{
				return m_PatientsName;
			}
		}

		public void Set_PatientsName(PersonName value)
		{
			// Any earlier values are discarded, so after a set the element always holds exactly
			// one value.
			m_PatientsName.Empty();
			m_PatientsName.Count = 1;
			m_PatientsName[0] = value;
		}

		public PersonName GetFirst_PatientsName(PersonName defaultValue)
		{
			// Returns the caller's default instead of throwing when nothing was read or set.
			if (m_PatientsName.Count == 0)
			{
				return defaultValue;
			}
			return m_PatientsName[0];
		}

		public PersonName GetFirst_PatientsName()
		{
			if (m_PatientsName.Count == 0)
			{
				// Throws when empty; use the overload that takes a default where the element may
				// be absent.
				throw new ApplicationException("PatientsName is empty");
			}
			return m_PatientsName[0];
		}

		public LO IssuerOfPatientID
		{
			get
			{
				return m_IssuerOfPatientID;
			}
		}

		public void Set_IssuerOfPatientID(string value)
		{
			m_IssuerOfPatientID.Empty();
			m_IssuerOfPatientID.Count = 1;
			m_IssuerOfPatientID[0] = value;
		}

		public string GetFirst_IssuerOfPatientID(string defaultValue)
		{
			if (m_IssuerOfPatientID.Count == 0)
			{
				return defaultValue;
			}
			return m_IssuerOfPatientID[0];
		}

		public string GetFirst_IssuerOfPatientID()
		{
			if (m_IssuerOfPatientID.Count == 0)
			{
				throw new ApplicationException("IssuerOfPatientID is empty");
			}
			return m_IssuerOfPatientID[0];
		}

		public CS TypeOfPatientID
		{
			get
			{
				return m_TypeOfPatientID;
			}
		}

		public void Set_TypeOfPatientID(string value)
		{
			m_TypeOfPatientID.Empty();
			m_TypeOfPatientID.Count = 1;
			m_TypeOfPatientID[0] = value;
		}

		public string GetFirst_TypeOfPatientID(string defaultValue)
		{
			if (m_TypeOfPatientID.Count == 0)
			{
				return defaultValue;
			}
			return m_TypeOfPatientID[0];
		}

		public string GetFirst_TypeOfPatientID()
		{
			if (m_TypeOfPatientID.Count == 0)
			{
				throw new ApplicationException("TypeOfPatientID is empty");
			}
			return m_TypeOfPatientID[0];
		}

		#endregion

		#region Constructor

		public Item() : base()
		{
			// Data Element instantiation
			Create();
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Instantiate all data element members of this group.
		/// 
		/// remarks
		/// We instantiate all data element members as such so that
		/// we don't need to handle null objects. As subclasses, this will
		/// also simplify the way we initialized the class module base elements.
		/// </summary>
		void Create()
		{
			m_PatientsName = new PN( (uint)Tags.PatientName );
			// Optional means the element is written only when it has a value, as DoWrite checks.
			m_PatientsName.Mandatory = Mandatories.Optional;

			m_IssuerOfPatientID = new LO( (uint)Tags.IssuerOfPatientID );
			m_IssuerOfPatientID.Mandatory = Mandatories.Optional;

			m_TypeOfPatientID = new CS( (uint)Tags.TypeOfPatientID );
			m_TypeOfPatientID.Mandatory = Mandatories.Optional;

		}

		#endregion

		#region Public methods

		/// <summary>
		/// Write the Message item data members to a message.
		/// This function multiplies nested items in a sequence.
		/// </summary>
		/// <param name="outputSq">Target sq element.</param> 
		public void Write(SQ outputSq)
		{
			// Each call adds a new item to the target, so writing the same Item twice produces two
			// items.
			Sequence item = outputSq.AddItem();
			this.DoWrite(item);
		}

		/// <summary>
		/// Get the dump of the IOD item.
		/// </summary>
		/// <param name="margin">Current margin for formatting nested items.</param> 
		public string Dump(string margin)
		{
			// Returns a fixed text, so the collection dump shows item headers without any field
			// values.
			return "Unimplemented";
		}

		/// <summary>
		/// Copy this object to another one.
		/// Don't override an object System.Object.Copy method.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public Item CopyTo(Item to)
		{
			// Each element is copied, so the copy and the source do not share element objects.
			to.m_PatientsName = (PN)m_PatientsName.Copy();
			to.m_IssuerOfPatientID = (LO)m_IssuerOfPatientID.Copy();
			to.m_TypeOfPatientID = (CS)m_TypeOfPatientID.Copy();

			return to;
		}

		/// <summary>
		/// Copy this object.
		/// Don't override an object System.Object.Copy method.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public new object Copy()
		{
			// Returns object, so callers must cast the result back to Item.
			Item tmp = new Item();
			return CopyTo(tmp);
		}

		/// <summary>
		/// Write the Message item data members to a message.
		/// </summary>
		/// <param name="outputMsg">Target message.</param> 
		/// <remarks>
		/// This function calls Add on the message only when required.
		/// Giving care to not adding optional elements without 
		/// any defined value, which will violate the IOD.
		/// </remarks>
		public void DoWrite(Sequence outputMsg)
		{
			// NotAllowed elements are never written; Mandatory ones are written even when empty,
			// optional ones only when they have at least one value.
			if (m_PatientsName.Mandatory != Mandatories.DontSend)
			{
				if ((m_PatientsName.Mandatory == Mandatories.ReqEmpty) || (m_PatientsName.Count > 0))
				{
					outputMsg.Add(m_PatientsName);
				}
			}
			if (m_IssuerOfPatientID.Mandatory != Mandatories.DontSend)
			{
				if ((m_IssuerOfPatientID.Mandatory == Mandatories.ReqEmpty) || (m_IssuerOfPatientID.Count > 0))
				{
					outputMsg.Add(m_IssuerOfPatientID);
				}
			}
			if (m_TypeOfPatientID.Mandatory != Mandatories.DontSend)
			{
				if ((m_TypeOfPatientID.Mandatory == Mandatories.ReqEmpty) || (m_TypeOfPatientID.Count > 0))
				{
					outputMsg.Add(m_TypeOfPatientID);
				}
			}
		}

		/// <summary>
		/// Read the module group 0010 (Patient).
		/// </summary>
		void ReadGroup0010(Group group)
		{
			int n;
			Type[] keywords;
			foreach (DataElementBase de in group)
			{
				// Only the element part of the tag is matched here; Read passes only group 0010
				// in.
				n = de.Tag.Element;
				switch (n)
				{				
					// SetDataElement receives the accepted type list, PN here, and replaces the
					// field by reference.
					case (ushort)(Tags.PatientName & 0xFFFF): keywords = new Type[] { typeof(PN) }; base.SetDataElement(ref m_PatientsName, de, keywords); break;
					case (ushort)(Tags.IssuerOfPatientID & 0xFFFF): keywords = new Type[] { typeof(LO) }; base.SetDataElement(ref m_IssuerOfPatientID, de, keywords); break;
					case (ushort)(Tags.TypeOfPatientID & 0xFFFF): keywords = new Type[] { typeof(CS) }; base.SetDataElement(ref m_TypeOfPatientID, de, keywords); break;

				}
			}
		}

		/// <summary>
		/// Read all data elements, nested sequnce items and message items 
		/// from an input message.
		/// </summary>
		/// <param name="inputMsg">Target message.</param> 
		/// <remarks>
		/// While reading the message members, validate all rquired members are
		/// in the input message. This is usually the case when using an input
		/// file, or when getting the message from another source.
		/// This can also be done when needed, or necessary.
		/// </remarks>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				// Groups other than 0010 are skipped without error.
				switch (group.GroupNumber)
				{
					case 0x0010: ReadGroup0010(group); break;
				}
			}
		}

		/// <summary>
		/// Validate all data elements.
		/// </summary>
		/// <returns>void.</returns>
		/// <remarks>
		/// While validating the message members, confirm all mandatory data elements
		/// in the input message have at least one value.
		/// </remarks>
		public void Validate()
		{			
			// Checks each element's value count against its Mandatory setting.
			m_PatientsName.ValidateCount();
			m_IssuerOfPatientID.ValidateCount();
			m_TypeOfPatientID.ValidateCount();
		}

		#endregion
	}
}

/*
 * Models one item of the PerformingPhysicianIdentificationSequence: two nested code sequences and
 * four single-valued text elements, all built by the constructor. Read walks the groups of an item
 * Sequence and routes elements from groups 0x0008 and 0x0040 to the matching members by element
 * number. DoWrite emits the members back into a Sequence in a fixed order, driven by each member's
 * Mandatory setting. The Set_ and GetFirst_ helpers treat each element as holding one value.
 * CopyTo replaces every member with a copy, and Validate asks each member to check itself.
 */
#pragma warning disable 1591

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence
{
	using System;

	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD.Module;

	public class Item : ItemBase
	{	
		/// <summary>
		/// Filled from group 0x0040 element 0x1101 only when that element is an SQ, and written
		/// first by DoWrite.
		/// </summary>
		private PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;
		/// <summary>
		/// Filled from group 0x0040 element 0x1102.
		/// </summary>
		private ST m_PersonsAddress;
		private LO m_PersonsTelephoneNumbers;
		/// <summary>
		/// Filled from group 0x0008 element 0x0080.
		/// </summary>
		private LO m_InstitutionName;
		private ST m_InstitutionAddress;
		/// <summary>
		/// Filled from group 0x0008 element 0x0082 only when that element is an SQ, and written
		/// last by DoWrite.
		/// </summary>
		private InstitutionCodeSequence.Collection m_InstitutionCodeSequence;



		#region Method: PersonIdentificationCodeSequence methods

		// member collection methods
		public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
		{
			get {return m_PersonIdentificationCodeSequence;}
		}

		// singleton member methods
		public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
		{
			// An empty item is appended only when the sequence has none, so repeated calls return
			// the same first item.
			if( m_PersonIdentificationCodeSequence.Count == 0 )
				m_PersonIdentificationCodeSequence.Append();

			return m_PersonIdentificationCodeSequence[0];
		}

		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
		{
			if( m_PersonIdentificationCodeSequence.Count == 0 )
				throw new ApplicationException( "PersonIdentificationCodeSequence is empty" );

			return m_PersonIdentificationCodeSequence[0];
		}

		/// <summary>
		/// Returns defaultValue, which may be null, instead of throwing when the sequence is empty.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue)
		{
			if( m_PersonIdentificationCodeSequence.Count == 0 )
				return defaultValue;

			return m_PersonIdentificationCodeSequence[0];
		}
		#endregion

		#region Method: PersonsAddress methods

		// singleton element methods
		public ST PersonsAddress
		{
			get {return m_PersonsAddress;}
		}


		/// <summary>
		/// Clears the element, sizes it to one value and stores value in slot 0, so
		/// GetFirst_PersonsAddress() then returns value.
		/// </summary>
		public void Set_PersonsAddress(string value)
		{
			m_PersonsAddress.Empty();
			m_PersonsAddress.Count = 1;
			m_PersonsAddress[0] = value; 
		}

		/// <summary>
		/// Only the first value is returned; when Count is 0 the caller's default comes back
		/// instead of an exception.
		/// </summary>
		public string GetFirst_PersonsAddress(string defaultValue)
		{
			if( m_PersonsAddress.Count == 0 )
				return defaultValue;

			return m_PersonsAddress[0]; 
		}

		/// <summary>
		/// Throws ApplicationException when empty, so a caller that can't be sure a value was read
		/// should use the overload with a default.
		/// </summary>
		public string GetFirst_PersonsAddress()
		{

			if( m_PersonsAddress.Count == 0 )
                throw new ApplicationException( "PersonsAddress is empty" );

			return m_PersonsAddress[0]; 
		}
		#endregion

		#region Method: PersonsTelephoneNumbers methods

		// singleton element methods
		public LO PersonsTelephoneNumbers
		{
			get {return m_PersonsTelephoneNumbers;}
		}


		/// <summary>
		/// Leaves the element with a single value, so GetFirst_PersonsTelephoneNumbers() returns it
		/// afterwards.
		/// </summary>
		public void Set_PersonsTelephoneNumbers(string value)
		{
			m_PersonsTelephoneNumbers.Empty();
			m_PersonsTelephoneNumbers.Count = 1;
			m_PersonsTelephoneNumbers[0] = value; 
		}

		public string GetFirst_PersonsTelephoneNumbers(string defaultValue)
		{
			if( m_PersonsTelephoneNumbers.Count == 0 )
				return defaultValue;

			return m_PersonsTelephoneNumbers[0]; 
		}

		public string GetFirst_PersonsTelephoneNumbers()
		{

			if( m_PersonsTelephoneNumbers.Count == 0 )
                throw new ApplicationException( "PersonsTelephoneNumbers is empty" );

			return m_PersonsTelephoneNumbers[0]; 
		}
		#endregion

		#region Method: InstitutionName methods

		// singleton element methods
		public LO InstitutionName
		{
			get {return m_InstitutionName;}
		}


		/// <summary>
		/// Leaves InstitutionName with one value, which DoWrite then sends because Count is above
		/// 0.
		/// </summary>
		public void Set_InstitutionName(string value)
		{
			m_InstitutionName.Empty();
			m_InstitutionName.Count = 1;
			m_InstitutionName[0] = value; 
		}

		public string GetFirst_InstitutionName(string defaultValue)
		{
			if( m_InstitutionName.Count == 0 )
				return defaultValue;

			return m_InstitutionName[0]; 
		}

		public string GetFirst_InstitutionName()
		{

			if( m_InstitutionName.Count == 0 )
                throw new ApplicationException( "InstitutionName is empty" );

			return m_InstitutionName[0]; 
		}
		#endregion

		#region Method: InstitutionAddress methods

		// singleton element methods
		public ST InstitutionAddress
		{
			get {return m_InstitutionAddress;}
		}


		/// <summary>
		/// Leaves InstitutionAddress with one value in slot 0.
		/// </summary>
		public void Set_InstitutionAddress(string value)
		{
			m_InstitutionAddress.Empty();
			m_InstitutionAddress.Count = 1;
			m_InstitutionAddress[0] = value; 
		}

		public string GetFirst_InstitutionAddress(string defaultValue)
		{
			if( m_InstitutionAddress.Count == 0 )
				return defaultValue;

			return m_InstitutionAddress[0]; 
		}

		public string GetFirst_InstitutionAddress()
		{

			if( m_InstitutionAddress.Count == 0 )
                throw new ApplicationException( "InstitutionAddress is empty" );

			return m_InstitutionAddress[0]; 
		}
		#endregion

		#region Method: InstitutionCodeSequence methods

		// member collection methods
		public InstitutionCodeSequence.Collection InstitutionCodeSequence
		{
			get {return m_InstitutionCodeSequence;}
		}

		// singleton member methods
		public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
		{
			// Creates the first item only when the sequence is empty, so this method never adds a
			// second item.
			if( m_InstitutionCodeSequence.Count == 0 )
				m_InstitutionCodeSequence.Append();

			return m_InstitutionCodeSequence[0];
		}

		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
		{
			if( m_InstitutionCodeSequence.Count == 0 )
				throw new ApplicationException( "InstitutionCodeSequence is empty" );

			return m_InstitutionCodeSequence[0];
		}

		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue)
		{
			if( m_InstitutionCodeSequence.Count == 0 )
				return defaultValue;

			return m_InstitutionCodeSequence[0];
		}
		#endregion


		#region Methods: Create

		/// <summary>
		/// All components created in constructor.
		/// </summary>
		public Item()
		{
			// Create must run before any other member is used, because every accessor, Read and
			// DoWrite use the fields it builds.
			this.Create();
		}


		private void Create()
		{
			m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();
			// Each element gets its tag here and is marked Optional, so DoWrite sends it only when
			// it holds values.
			m_PersonsAddress = new ST( DicomTag.PersonAddress );
			m_PersonsAddress.Mandatory = Mandatories.Optional;
			m_PersonsTelephoneNumbers = new LO( DicomTag.PersonTelephoneNumbers );
			m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;
			m_InstitutionName = new LO( DicomTag.InstitutionName );
			m_InstitutionName.Mandatory = Mandatories.Optional;
			m_InstitutionAddress = new ST( DicomTag.InstitutionAddress );
			m_InstitutionAddress.Mandatory = Mandatories.Optional;
			// Both code sequences keep their collection's default Mandatory of Optional.
			m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();
		}


		#endregion

		#region Methods: Write

		public void Write(SQ outputSq)
		{
			// AddItem supplies the item Sequence inside outputSq, and DoWrite fills that Sequence.
			Sequence outputMsg = outputSq.AddItem();
			this.DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}


		/// <summary>
		/// Replaces every member of to with a copy of this item's member instead of merging, so
		/// whatever to held before is discarded.
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Copy the member fields defined in this class

			to.m_PersonIdentificationCodeSequence = (PersonIdentificationCodeSequence.Collection) m_PersonIdentificationCodeSequence.Copy();
			to.m_PersonsAddress = (ST) m_PersonsAddress.Copy();
			to.m_PersonsTelephoneNumbers = (LO) m_PersonsTelephoneNumbers.Copy();
			to.m_InstitutionName = (LO) m_InstitutionName.Copy();
			to.m_InstitutionAddress = (ST) m_InstitutionAddress.Copy();
			to.m_InstitutionCodeSequence = (InstitutionCodeSequence.Collection) m_InstitutionCodeSequence.Copy();

			return to;
		}


		public object Copy()
		{
			// Returns object, so Collection.CopyTo casts the result back to Item.
			return this.CopyTo(new Item());
		}

		/// <summary>
		/// Every member goes through the same test: DontSend skips it, ReqEmpty writes it even with
		/// no values, and any other setting writes it only when Count is above 0. With the defaults
		/// from Create, an item whose only value is an institution name writes just that one
		/// element.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			//  Add the PersonIdentificationCodeSequence SQ
			if( m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend )
			{
				if( (m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty) ||
					(m_PersonIdentificationCodeSequence.Count > 0) )
				{
					m_PersonIdentificationCodeSequence.Write( outputMsg );
				}
			}

			//  Add the PersonsAddress 
			if( m_PersonsAddress.Mandatory != Mandatories.DontSend )
			{
				if( (m_PersonsAddress.Mandatory == Mandatories.ReqEmpty) ||
					(m_PersonsAddress.Count > 0) )
				{
					outputMsg.Add( m_PersonsAddress, Sequence.DupFlag.Error );
				}
			}

			//  Add the PersonsTelephoneNumbers 
			if( m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend )
			{
				if( (m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty) ||
					(m_PersonsTelephoneNumbers.Count > 0) )
				{
					outputMsg.Add( m_PersonsTelephoneNumbers, Sequence.DupFlag.Error );
				}
			}

			//  Add the InstitutionName 
			if( m_InstitutionName.Mandatory != Mandatories.DontSend )
			{
				if( (m_InstitutionName.Mandatory == Mandatories.ReqEmpty) ||
					(m_InstitutionName.Count > 0) )
				{
					outputMsg.Add( m_InstitutionName, Sequence.DupFlag.Error );
				}
			}

			//  Add the InstitutionAddress 
			if( m_InstitutionAddress.Mandatory != Mandatories.DontSend )
			{
				if( (m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty) ||
					(m_InstitutionAddress.Count > 0) )
				{
					outputMsg.Add( m_InstitutionAddress, Sequence.DupFlag.Error );
				}
			}

			//  Add the InstitutionCodeSequence SQ
			if( m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend )
			{
				if( (m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty) ||
					(m_InstitutionCodeSequence.Count > 0) )
				{
					m_InstitutionCodeSequence.Write( outputMsg );
				}
			}

		}
		#endregion


		#region Methods: Read
		/// <summary>
		/// Read has already matched group 0x0040, so the switch uses only the element number, and
		/// other element numbers in the group are ignored.
		/// </summary>
		private void ReadGroup0040( Group group )
		{
			foreach( DataElementBase element in group )
			{
				switch( element.Tag.Element )
				{
					case 0x1101:
						// An element with this number that is not an SQ is skipped, and the
						// sequence stays as it was.
						if( element is SQ )
						{
							m_PersonIdentificationCodeSequence.Read( (SQ) element );
						}
						break;
					case 0x1102:
						// The field is passed by ref so that base.SetDataElement may replace it;
						// the Type array offers ST as the one accepted type.
						base.SetDataElement( ref m_PersonsAddress, 
							element, new Type[] { typeof(ST) });
						break;
					case 0x1103:
						base.SetDataElement( ref m_PersonsTelephoneNumbers, 
							element, new Type[] { typeof(LO) });
						break;
				}		
			}
		}	
	
		private void ReadGroup0008( Group group )
		{
			foreach( DataElementBase element in group )
			{
				switch( element.Tag.Element )
				{
					// Same pattern as group 0x0040: element numbers select the member, and
					// anything unmatched is ignored.
					case 0x0080:
						base.SetDataElement( ref m_InstitutionName, 
							element, new Type[] { typeof(LO) });
						break;
					case 0x0081:
						base.SetDataElement( ref m_InstitutionAddress, 
							element, new Type[] { typeof(ST) });
						break;
					case 0x0082:
						if( element is SQ )
						{
							m_InstitutionCodeSequence.Read( (SQ) element );
						}
						break;
				}		
			}
		}	

		public void Read(Sequence inputMsg)
		{
			foreach( Group group in inputMsg )
			{
				// The group number picks the reader; each group fills separate members, so the
				// order of groups in inputMsg doesn't matter.
				switch( group.GroupNumber )
				{
					case 0x0008:
						this.ReadGroup0008( group );
						break;
					case 0x0040:
						this.ReadGroup0040( group );
						break;
				}		
			}
		}
		
		#endregion



		#region Methods: Validate
		/// <summary>
		/// This method will turn membership indicators into user error exceptions.
		/// </summary>
		public void  Validate() 
		{
			// Validate member SQ: PersonIdentificationCodeSequence
			m_PersonIdentificationCodeSequence.Validate();
	
			// Validate required element: PersonsAddress
			m_PersonsAddress.ValidateCount();
	
			// Validate required element: PersonsTelephoneNumbers
			m_PersonsTelephoneNumbers.ValidateCount();
	
			// Validate required element: InstitutionName
			m_InstitutionName.ValidateCount();
	
			// Validate required element: InstitutionAddress
			m_InstitutionAddress.ValidateCount();
	
			// Validate member SQ: InstitutionCodeSequence
			m_InstitutionCodeSequence.Validate();
	
		}
		#endregion
	}
}

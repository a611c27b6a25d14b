/*
 * One entry of a sequence, holding two nested sequence collections and four text elements that are
 * usually set to a single string. The constructor builds every field, so none of them is null.
 * Read sends groups 0x0008 and 0x0040 to per-group readers that match element numbers and either
 * fill a nested collection or hand the element to SetDataElement. DoWrite puts each field into an
 * output Sequence according to its Mandatory setting and value count. Write adds a new item to an
 * SQ and fills it through DoWrite, while CopyTo and Validate work through the same six fields.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.PersonIdentificationCodeSequence;
using LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.InstitutionCodeSequence;

namespace LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence
{
	public class Item : ItemBase
	{
		#region ReferringPhysicianIdentificationSequence element methods

		private PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;

		public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
		{
			get { return m_PersonIdentificationCodeSequence;}
		}

		/// <summary>
		/// Returns the first entry, appending an empty one first when the list is empty, so it
		/// never fails on an empty list; later entries are ignored.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
		{
			if ( m_PersonIdentificationCodeSequence.Count == 0 ) { m_PersonIdentificationCodeSequence.Append(); }

			return m_PersonIdentificationCodeSequence[ 0 ];
		}

		/// <summary>
		/// Throws ApplicationException when empty; the overload below returns the supplied default
		/// instead.
		/// </summary>
		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
		{
			if ( m_PersonIdentificationCodeSequence.Count == 0 ) { throw new ApplicationException( "PersonIdentificationCodeSequence is empty" ); }

			return m_PersonIdentificationCodeSequence[ 0 ];
		}

		public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence( PersonIdentificationCodeSequence.Item defaultValue )
		{
			if ( m_PersonIdentificationCodeSequence.Count == 0 ) { return defaultValue; }

			return m_PersonIdentificationCodeSequence[ 0 ];
		}

		private ST m_PersonsAddress;

		public ST PersonsAddress
		{
			get { return m_PersonsAddress;}
		}

		/// <summary>
		/// Empties the element, sets its count to 1 and stores the value in slot 0, so any earlier
		/// values are dropped and exactly one remains.
		/// </summary>
		public void Set_PersonsAddress( string value )
		{
			m_PersonsAddress.Empty();
			m_PersonsAddress.Count=1;
			m_PersonsAddress[ 0 ]=value;
		}

		/// <summary>
		/// Returns defaultValue when there are no values; the parameterless overload throws
		/// ApplicationException in that case.
		/// </summary>
		public string GetFirst_PersonsAddress( string defaultValue )
		{
			if ( m_PersonsAddress.Count == 0 ) { return defaultValue; }

			return m_PersonsAddress[ 0 ];
		}

		public string GetFirst_PersonsAddress()
		{
			if ( m_PersonsAddress.Count == 0 ) { throw new ApplicationException( "PersonsAddress is empty" ); }

			return m_PersonsAddress[ 0 ];
		}

		private LO m_PersonsTelephoneNumbers;

		public LO PersonsTelephoneNumbers
		{
			get { return m_PersonsTelephoneNumbers;}
		}

		/// <summary>
		/// Same single-value replace as Set_PersonsAddress.
		/// </summary>
		public void Set_PersonsTelephoneNumbers( string value )
		{
			m_PersonsTelephoneNumbers.Empty();
			m_PersonsTelephoneNumbers.Count=1;
			m_PersonsTelephoneNumbers[ 0 ]=value;
		}

		public string GetFirst_PersonsTelephoneNumbers( string defaultValue )
		{
			if ( m_PersonsTelephoneNumbers.Count == 0 ) { return defaultValue; }

			return m_PersonsTelephoneNumbers[ 0 ];
		}

		public string GetFirst_PersonsTelephoneNumbers()
		{
			if ( m_PersonsTelephoneNumbers.Count == 0 ) { throw new ApplicationException( "PersonsTelephoneNumbers is empty" ); }

			return m_PersonsTelephoneNumbers[ 0 ];
		}

		private LO m_InstitutionName;

		public LO InstitutionName
		{
			get { return m_InstitutionName;}
		}

		/// <summary>
		/// Same single-value replace; the other InstitutionName getters read only slot 0.
		/// </summary>
		public void Set_InstitutionName( string value )
		{
			m_InstitutionName.Empty();
			m_InstitutionName.Count=1;
			m_InstitutionName[ 0 ]=value;
		}

		public string GetFirst_InstitutionName( string defaultValue )
		{
			if ( m_InstitutionName.Count == 0 ) { return defaultValue; }

			return m_InstitutionName[ 0 ];
		}

		public string GetFirst_InstitutionName()
		{
			if ( m_InstitutionName.Count == 0 ) { throw new ApplicationException( "InstitutionName is empty" ); }

			return m_InstitutionName[ 0 ];
		}

		private ST m_InstitutionAddress;

		public ST InstitutionAddress
		{
			get { return m_InstitutionAddress;}
		}

		/// <summary>
		/// Same single-value replace as the other setters.
		/// </summary>
		public void Set_InstitutionAddress( string value )
		{
			m_InstitutionAddress.Empty();
			m_InstitutionAddress.Count=1;
			m_InstitutionAddress[ 0 ]=value;
		}

		public string GetFirst_InstitutionAddress( string defaultValue )
		{
			if ( m_InstitutionAddress.Count == 0 ) { return defaultValue; }

			return m_InstitutionAddress[ 0 ];
		}

		public string GetFirst_InstitutionAddress()
		{
			if ( m_InstitutionAddress.Count == 0 ) { throw new ApplicationException( "InstitutionAddress is empty" ); }

			return m_InstitutionAddress[ 0 ];
		}

		private InstitutionCodeSequence.Collection m_InstitutionCodeSequence;

		public InstitutionCodeSequence.Collection InstitutionCodeSequence
		{
			get { return m_InstitutionCodeSequence;}
		}

		/// <summary>
		/// Same lazy first-entry creation as GetAppend_PersonIdentificationCodeSequence.
		/// </summary>
		public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
		{
			if ( m_InstitutionCodeSequence.Count == 0 ) { m_InstitutionCodeSequence.Append(); }

			return m_InstitutionCodeSequence[ 0 ];
		}

		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
		{
			if ( m_InstitutionCodeSequence.Count == 0 ) { throw new ApplicationException( "InstitutionCodeSequence is empty" ); }

			return m_InstitutionCodeSequence[ 0 ];
		}

		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence( InstitutionCodeSequence.Item defaultValue )
		{
			if ( m_InstitutionCodeSequence.Count == 0 ) { return defaultValue; }

			return m_InstitutionCodeSequence[ 0 ];
		}


		#endregion

		/// <summary>
		/// Create runs here so every accessor and setter can rely on non-null fields.
		/// </summary>
		public Item()
		{
			Create();
		}

		/// <summary>
		/// Each text element gets its own tag and is marked Optional, so under DoWrite it is
		/// written only when it holds values. The two nested collections keep their default
		/// Unspecified setting.
		/// </summary>
		private void Create()
		{
			m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();
			m_PersonsAddress = new ST((DicomTag)0x00401102u);
			m_PersonsAddress.Mandatory = Mandatories.Optional;
			m_PersonsTelephoneNumbers = new LO((DicomTag)0x00401103u);
			m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;
			m_InstitutionName = new LO((DicomTag)0x00080080u);
			m_InstitutionName.Mandatory = Mandatories.Optional;
			m_InstitutionAddress = new ST((DicomTag)0x00080081u);
			m_InstitutionAddress.Mandatory = Mandatories.Optional;
			m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();
		}

		#region Item Methods

		/// <summary>
		/// Each call appends one new item to outputSq and writes this item's fields into it.
		/// </summary>
		public void Write( SQ outputSq )
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite( outputMsg );
		}

		public string Dump( string margin )
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces every field of the target with a copy of this item's field; the nested
		/// collections are rebuilt through Collection.Copy, which copies each of their items.
		/// </summary>
		public Item CopyTo( Item to )
		{
			to.m_PersonIdentificationCodeSequence = (PersonIdentificationCodeSequence.Collection)m_PersonIdentificationCodeSequence.Copy();
			to.m_PersonsAddress = (ST)m_PersonsAddress.Copy();
			to.m_PersonsTelephoneNumbers = (LO)m_PersonsTelephoneNumbers.Copy();
			to.m_InstitutionName = (LO)m_InstitutionName.Copy();
			to.m_InstitutionAddress = (ST)m_InstitutionAddress.Copy();
			to.m_InstitutionCodeSequence = (InstitutionCodeSequence.Collection)m_InstitutionCodeSequence.Copy();
			return to;
		}

		/// <summary>
		/// Returns object, so callers cast the result back to Item.
		/// </summary>
		public object Copy()
		{
			return CopyTo( new Item() );
		}

		#endregion

		#region ItemBase methods
		/// <summary>
		/// Rule for every field: DontSend skips it. ReqEmpty writes it even with no values. Any
		/// other setting writes it only when Count &gt; 0. E.g. an Optional InstitutionName with no
		/// value is skipped, but after Set_InstitutionName("X") its count is 1 and it is added with
		/// Replace.
		/// </summary>
		public void DoWrite( Sequence outputMsg )
		{
			if ( m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend )
			{
				if ( (m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty)
						|| (m_PersonIdentificationCodeSequence.Count > 0) )
				{
					m_PersonIdentificationCodeSequence.Write( outputMsg );
				}
			}

			if ( m_PersonsAddress.Mandatory != Mandatories.DontSend )
			{
				if ( (m_PersonsAddress.Mandatory == Mandatories.ReqEmpty)
						|| (m_PersonsAddress.Count > 0) )
				{
					outputMsg.Add( m_PersonsAddress, Sequence.DupFlag.Replace );
				}
			}

			if ( m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend )
			{
				if ( (m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty)
						|| (m_PersonsTelephoneNumbers.Count > 0) )
				{
					outputMsg.Add( m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace );
				}
			}

			if ( m_InstitutionName.Mandatory != Mandatories.DontSend )
			{
				if ( (m_InstitutionName.Mandatory == Mandatories.ReqEmpty)
						|| (m_InstitutionName.Count > 0) )
				{
					outputMsg.Add( m_InstitutionName, Sequence.DupFlag.Replace );
				}
			}

			if ( m_InstitutionAddress.Mandatory != Mandatories.DontSend )
			{
				if ( (m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty)
						|| (m_InstitutionAddress.Count > 0) )
				{
					outputMsg.Add( m_InstitutionAddress, Sequence.DupFlag.Replace );
				}
			}

			if ( m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend )
			{
				if ( (m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty)
						|| (m_InstitutionCodeSequence.Count > 0) )
				{
					m_InstitutionCodeSequence.Write( outputMsg );
				}
			}
		}

		/// <summary>
		/// Handles element numbers 0x1101, 0x1102 and 0x1103 and ignores the rest. The nested
		/// sequence is read only when the element really is an SQ, and that Read appends to what
		/// the collection already holds.
		/// </summary>
		private void ReadGroup0040( DataElement.Group group )
		{
			foreach ( DataElementBase element in group )
			{
				ushort elementIndex = element.Tag.Element;

				switch ( elementIndex )
				{
					case 0x1101:
					{
						if ( element is SQ )
						{
							m_PersonIdentificationCodeSequence.Read( (SQ)element );
						}
						break;
					}

					case 0x1102:
					{
						Type[] validTypes = new Type[] {typeof( ST )};
						// The field is passed by ref so the helper may assign it, with ST listed
						// as the only accepted type.
						SetDataElement( ref m_PersonsAddress, element, validTypes );
						break;
					}

					case 0x1103:
					{
						Type[] validTypes = new Type[] {typeof( LO )};
						SetDataElement( ref m_PersonsTelephoneNumbers, element, validTypes );
						break;
					}

				}
			}
		}
		private void ReadGroup0008( DataElement.Group group )
		{
			foreach ( DataElementBase element in group )
			{
				ushort elementIndex = element.Tag.Element;

				switch ( elementIndex )
				{
					case 0x80:
					{
						Type[] validTypes = new Type[] {typeof( LO )};
						SetDataElement( ref m_InstitutionName, element, validTypes );
						break;
					}

					case 0x81:
					{
						Type[] validTypes = new Type[] {typeof( ST )};
						SetDataElement( ref m_InstitutionAddress, element, validTypes );
						break;
					}

					case 0x82:
					{
						if ( element is SQ )
						{
							m_InstitutionCodeSequence.Read( (SQ)element );
						}
						break;
					}

				}
			}
		}

		/// <summary>
		/// Only groups 0x0008 and 0x0040 are examined and others are skipped. Fields are not reset
		/// first, so values already set remain unless a matching element is read.
		/// </summary>
		public void Read( Sequence inputMsg )
		{
			foreach ( DataElement.Group group in inputMsg )
			{
				switch ( group.GroupNumber )
				{
					case 0x0008:
					{
						ReadGroup0008( group );
						break;
					}

					case 0x0040:
					{
						ReadGroup0040( group );
						break;
					}

				}
			}
		}

		/// <summary>
		/// The nested collections validate each of their items, and the four text elements check
		/// their value counts.
		/// </summary>
		public void Validate()
		{
			m_PersonIdentificationCodeSequence.Validate();
			m_PersonsAddress.ValidateCount();
			m_PersonsTelephoneNumbers.ValidateCount();
			m_InstitutionName.ValidateCount();
			m_InstitutionAddress.ValidateCount();
			m_InstitutionCodeSequence.Validate();
		}

		#endregion

	}
}

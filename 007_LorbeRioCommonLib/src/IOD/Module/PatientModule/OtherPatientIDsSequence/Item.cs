/*
 * Holds one OtherPatientIDsSequence item made of three elements: PatientName as PN,
 * IssuerOfPatientID as LO and TypeOfPatientID as CS, each built with its tag and marked Req by
 * Create. Each Set_ method replaces all values with one value, and each GetFirst_ method reads
 * value 0, either falling back to a default or throwing when there are no values. Read walks the
 * groups of a Sequence and only handles group 0x0010, where element numbers 0x0010, 0x0021 and
 * 0x0022 are routed to the fields through SetDataElement from ItemBase. DoWrite decides per
 * element, from Mandatory and Count, whether to put it into the output Sequence.
 */
using System;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Lib.IOD.Module.PatientModule.OtherPatientIDsSequence
{
	public class Item : ItemBase
	{

		#region Public Properties
		/// <summary>
		/// Created in the constructor, so it is set before any accessor runs; ReadGroup0010 may
		/// replace it by ref.
		/// </summary>
		PN m_PatientsName;
		public PN PatientsName
		{
			get
			{
				return m_PatientsName;
			}

		}

		/// <summary>
		/// Empty, then Count = 1, then slot 0 leaves exactly one value however many there were
		/// before, e.g. two names become one.
		/// </summary>
		public void Set_PatientsName( PersonName value )
		{
			m_PatientsName.Empty();
			m_PatientsName.Count = 1;
			m_PatientsName[0] = value;

		}

		/// <summary>
		/// Returns defaultValue when there are no values, otherwise the first value; any further
		/// values are ignored.
		/// </summary>
		public PersonName GetFirst_PatientsName( PersonName defaultValue )
		{
			if ( m_PatientsName.Count == 0 )
			{
				return defaultValue;
			}
			return m_PatientsName[0];
		}

		/// <summary>
		/// Throws ApplicationException instead of falling back when there are no values.
		/// </summary>
		public PersonName GetFirst_PatientsName()
		{
			if ( m_PatientsName.Count == 0 )
			{
				throw new ApplicationException( "PatientsName is empty" );
			}
			return m_PatientsName[0];
		}

		LO m_IssuerOfPatientID;
		public LO IssuerOfPatientID
		{
			get
			{
				return m_IssuerOfPatientID;
			}

		}

		/// <summary>
		/// Uses the same pattern of clearing and then setting a single value as Set_PatientsName.
		/// </summary>
		public void Set_IssuerOfPatientID( string value )
		{
			m_IssuerOfPatientID.Empty();
			m_IssuerOfPatientID.Count = 1;
			m_IssuerOfPatientID[0] = value;

		}

		public string GetFirst_IssuerOfPatientID( string defaultValue )
		{
			if ( m_IssuerOfPatientID.Count == 0 )
			{
				return defaultValue;
			}
			return m_IssuerOfPatientID[0];
		}

		public string GetFirst_IssuerOfPatientID()
		{
			if ( m_IssuerOfPatientID.Count == 0 )
			{
				throw new ApplicationException( "IssuerOfPatientID is empty" );
			}
			return m_IssuerOfPatientID[0];
		}

		/// <summary>
		/// TypeOfPatientID is stored as a CS element.
		/// </summary>
		CS m_TypeOfPatientID;
		public CS TypeOfPatientID
		{
			get
			{
				return m_TypeOfPatientID;
			}

		}

		public void Set_TypeOfPatientID( string value )
		{
			m_TypeOfPatientID.Empty();
			m_TypeOfPatientID.Count = 1;
			m_TypeOfPatientID[0] = value;

		}

		/// <summary>
		/// Returns defaultValue when the element holds no values.
		/// </summary>
		public string GetFirst_TypeOfPatientID( string defaultValue )
		{
			if ( m_TypeOfPatientID.Count == 0 )
			{
				return defaultValue;
			}
			return m_TypeOfPatientID[0];
		}

		public string GetFirst_TypeOfPatientID()
		{
			if ( m_TypeOfPatientID.Count == 0 )
			{
				throw new ApplicationException( "TypeOfPatientID is empty" );
			}
			return m_TypeOfPatientID[0];
		}

		#endregion

		#region Constructors
		/// <summary>
		/// Create must run here so that all three fields exist before any setter, getter or Read
		/// touches them.
		/// </summary>
		public Item()
		{
			Create();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Each element gets its tag and Req, and DoWrite and ValidateCount later read that
		/// Mandatory value.
		/// </summary>
		void Create()
		{
			m_PatientsName = new PN( DicomTag.PatientName );
			m_PatientsName.Mandatory = Mandatories.Req;
			m_IssuerOfPatientID = new LO( DicomTag.IssuerOfPatientID );
			m_IssuerOfPatientID.Mandatory = Mandatories.Req;
			m_TypeOfPatientID = new CS( DicomTag.TypeOfPatientID );
			m_TypeOfPatientID.Mandatory = Mandatories.Req;
		}

		/// <summary>
		/// AddItem supplies a new Sequence for this item inside outputSq, and DoWrite fills it.
		/// </summary>
		public void Write( SQ outputSq )
		{
			Sequence msg = outputSq.AddItem();
			this.DoWrite( msg );

		}

		public string Dump( string margin )
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces each field of the target with that element's Copy result, cast back to its own
		/// type.
		/// </summary>
		public Item CopyTo( Item to )
		{
			to.m_PatientsName = (PN)this.m_PatientsName.Copy();
			to.m_IssuerOfPatientID = (LO)this.m_IssuerOfPatientID.Copy();
			to.m_TypeOfPatientID = (CS)this.m_TypeOfPatientID.Copy();
			return to;
		}
		/// <summary>
		/// Returns object, so callers cast the result; Collection.CopyTo adds it to its ArrayList
		/// as it is.
		/// </summary>
		public object Copy()
		{
			return this.CopyTo( new Item() );
		}

		#endregion

		#region Message write

		/// <summary>
		/// An element marked DontSend is never written; otherwise it is written when it has values,
		/// or with no values when it is marked ReqEmpty, e.g. Req with Count 0 is left out.
		/// </summary>
		public void DoWrite( Sequence outputMsg )
		{
			if ( m_PatientsName.Mandatory != Mandatories.DontSend ) 
			{
				if ( m_PatientsName.Mandatory == Mandatories.ReqEmpty || m_PatientsName.Count > 0 ) 
				{
					outputMsg.Add( m_PatientsName, Sequence.DupFlag.Replace);
				}
			}
			if ( m_IssuerOfPatientID.Mandatory != Mandatories.DontSend ) 
			{
				if ( m_IssuerOfPatientID.Mandatory == Mandatories.ReqEmpty || m_IssuerOfPatientID.Count > 0 ) 
				{
					outputMsg.Add( m_IssuerOfPatientID, Sequence.DupFlag.Replace);
				}
			}
			if ( m_TypeOfPatientID.Mandatory != Mandatories.DontSend ) 
			{
				if ( m_TypeOfPatientID.Mandatory == Mandatories.ReqEmpty || m_TypeOfPatientID.Count > 0 ) 
				{
					outputMsg.Add( m_TypeOfPatientID, Sequence.DupFlag.Replace);
				}
			}


		}
		#endregion

		#region message read

		/// <summary>
		/// Element numbers are matched within group 0x0010, and the Type array lists the element
		/// classes handed to SetDataElement for each field; other elements are skipped.
		/// </summary>
		void ReadGroup0010( Group group )
		{
			foreach ( DataElementBase de in group )
			{
				ushort element = de.Tag.Element;
				switch ( element )
				{
					case 0x0010:
						Type[] array0010 = { typeof( PN) };
						this.SetDataElement( ref m_PatientsName, de, array0010 );
						break;
					case 0x0021:
						Type[] array0021 = { typeof( LO) };
						this.SetDataElement( ref m_IssuerOfPatientID, de, array0021 );
						break;
					case 0x0022:
						Type[] array0022 = { typeof( CS) };
						this.SetDataElement( ref m_TypeOfPatientID, de, array0022 );
						break;
				}
			}
		}


		/// <summary>
		/// Read the sequence item
		/// </summary>
		public void Read( Sequence inputMsg )
		{
			// Only group 0x0010 is read; other groups in the item are ignored.
			foreach ( Group group in inputMsg )
			{
				ushort groupNumber = group.GroupNumber;
				switch ( groupNumber )
				{
					case 0x0010:
						ReadGroup0010( group );
						break;
				}
			}

		}

		/// <summary>
		/// Validate the counts of the data elements
		/// </summary>
		public void Validate()
		{
			// The count check is left to each element, using the Mandatory set in Create.
			m_PatientsName.ValidateCount();
			m_IssuerOfPatientID.ValidateCount();
			m_TypeOfPatientID.ValidateCount();
		}
		#endregion

	}

}

/*
 * Holds one ReferencedPatientSequence item with two UI elements, ReferencedSOPClassUID and
 * ReferencedSOPInstanceUID, both built with their tags and marked Optional in Create. Set_ methods
 * reduce an element to exactly one value, and GetFirst_ methods return value 0 or, when there are
 * none, either a default or an ApplicationException. Read only looks at group 0x0008, routing
 * element 0x1150 and element 0x1155 to the two fields through SetDataElement from ItemBase.
 * DoWrite sends each element based on its Mandatory setting and whether it has values.
 */
using System;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Lib.IOD.Module.PatientModule.ReferencedPatientSequence
{
	public class Item : ItemBase
	{

		#region Public Properties
		/// <summary>
		/// Set in Create and replaceable by ReadGroup0008 through ref.
		/// </summary>
		UI m_ReferencedSOPClassUID;
		public UI ReferencedSOPClassUID
		{
			get
			{
				return m_ReferencedSOPClassUID;
			}

		}

		/// <summary>
		/// Clearing, setting Count to 1 and writing slot 0 leaves a single UID whatever was there
		/// before.
		/// </summary>
		public void Set_ReferencedSOPClassUID( string value )
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;

		}

		/// <summary>
		/// Falls back to defaultValue when the element is empty; only the first value is ever
		/// returned.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID( string defaultValue )
		{
			if ( m_ReferencedSOPClassUID.Count == 0 )
			{
				return defaultValue;
			}
			return m_ReferencedSOPClassUID[0];
		}

		/// <summary>
		/// Throws ApplicationException when there is no value to return.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID()
		{
			if ( m_ReferencedSOPClassUID.Count == 0 )
			{
				throw new ApplicationException( "ReferencedSOPClassUID is empty" );
			}
			return m_ReferencedSOPClassUID[0];
		}

		UI m_ReferencedSOPInstanceUID;
		public UI ReferencedSOPInstanceUID
		{
			get
			{
				return m_ReferencedSOPInstanceUID;
			}

		}

		/// <summary>
		/// Replaces any existing instance UIDs with the one given.
		/// </summary>
		public void Set_ReferencedSOPInstanceUID( string value )
		{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;

		}

		/// <summary>
		/// Returns defaultValue when the element holds no values.
		/// </summary>
		public string GetFirst_ReferencedSOPInstanceUID( string defaultValue )
		{
			if ( m_ReferencedSOPInstanceUID.Count == 0 )
			{
				return defaultValue;
			}
			return m_ReferencedSOPInstanceUID[0];
		}

		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if ( m_ReferencedSOPInstanceUID.Count == 0 )
			{
				throw new ApplicationException( "ReferencedSOPInstanceUID is empty" );
			}
			return m_ReferencedSOPInstanceUID[0];
		}

		#endregion

		#region Constructors
		/// <summary>
		/// Create runs first so the two UI fields exist before use.
		/// </summary>
		public Item()
		{
			Create();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Both elements are Optional, which ValidateCount and DoWrite see through Mandatory.
		/// </summary>
		void Create()
		{
			m_ReferencedSOPClassUID = new UI( DicomTag.ReferencedSOPClassUID );
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
			m_ReferencedSOPInstanceUID = new UI( DicomTag.ReferencedSOPInstanceUID );
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Adds a fresh item Sequence to outputSq and fills it through DoWrite.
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
		/// The target's fields are replaced by each element's Copy result, cast back to UI.
		/// </summary>
		public Item CopyTo( Item to )
		{
			to.m_ReferencedSOPClassUID = (UI)this.m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI)this.m_ReferencedSOPInstanceUID.Copy();
			return to;
		}
		/// <summary>
		/// Returns object; callers such as Collection.CopyTo take it untyped.
		/// </summary>
		public object Copy()
		{
			return this.CopyTo( new Item() );
		}

		#endregion

		#region Message write

		/// <summary>
		/// An element is skipped when marked DontSend, and with Optional and no values it is also
		/// skipped; only ReqEmpty sends an element with zero values.
		/// </summary>
		public void DoWrite( Sequence outputMsg )
		{
			if ( m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend ) 
			{
				if ( m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0 ) 
				{
					outputMsg.Add( m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
				}
			}
			if ( m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend ) 
			{
				if ( m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0 ) 
				{
					outputMsg.Add( m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			}


		}
		#endregion

		#region message read

		/// <summary>
		/// Element 0x1150 feeds ReferencedSOPClassUID and 0x1155 feeds ReferencedSOPInstanceUID,
		/// with UI as the only type passed to SetDataElement; other elements in the group are
		/// ignored.
		/// </summary>
		void ReadGroup0008( Group group )
		{
			foreach ( DataElementBase de in group )
			{
				ushort element = de.Tag.Element;
				switch ( element )
				{
					case 0x1150:
						Type[] array1150 = { typeof( UI) };
						this.SetDataElement( ref m_ReferencedSOPClassUID, de, array1150 );
						break;
					case 0x1155:
						Type[] array1155 = { typeof( UI) };
						this.SetDataElement( ref m_ReferencedSOPInstanceUID, de, array1155 );
						break;
				}
			}
		}

		/// <summary>
		/// Read the sequence item
		/// </summary>
		public void Read( Sequence inputMsg )
		{
			// Groups other than 0x0008 are passed over.
			foreach ( Group group in inputMsg )
			{
				ushort groupNumber = group.GroupNumber;
				switch ( groupNumber )
				{
					case 0x0008:
						ReadGroup0008( group );
						break;
				}
			}

		}

		/// <summary>
		/// Validate the counts of the data elements
		/// </summary>
		public void Validate()
		{
			// Each element's count is checked against its own Optional setting.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
		}
		#endregion

	}

}

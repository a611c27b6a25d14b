using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Media.DirectoryRecords.RawDataDirectoryRecord.IconImageSequence;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords
{
    /// <summary>
    /// Represents the RAW DATA directory record. See PS 3.3, 2003.
    /// </summary>
    public class CRawDataDirectoryRecord : DirectoryRecordBase
    {
        /// <summary>
        /// CopyTo replaces these objects in the target, so references taken from the target's
        /// properties before a copy go stale.
        /// </summary>
        private CS m_SpecificCharacterSet;
        private DA m_ContentDate;
        private TM m_ContentTime;
        private IS m_InstanceNumber;
        private Collection m_IconImageSequence;

        #region SpecificCharacterSet (0008 0005) type (1C)

        /// <summary>
        /// Returns the SpecificCharacterSet attribute
        /// </summary>
        public CS SpecificCharacterSet => m_SpecificCharacterSet;

        /// <summary>
        /// Sets the SpecificCharacterSet attribute.
        /// </summary>
        public void Set_SpecificCharacterSet( string value )
        {
            // The attribute is emptied first so exactly one value remains after the set, whatever
            // was held before.
            m_SpecificCharacterSet.Empty();
            m_SpecificCharacterSet.Count = 1;
            m_SpecificCharacterSet[0] = value;
        }

        /// <summary>
        /// Gets the first element of the SpecificCharacterSet attribute.
        /// </summary>
        public string GetFirst_SpecificCharacterSet( string defaultValue )
        {
            // This overload returns defaultValue when empty; the parameterless one throws
            // ApplicationException instead.
            if( m_SpecificCharacterSet.Count == 0 )
                return defaultValue;

            return m_SpecificCharacterSet[0];
        }

        /// <summary>
        /// Gets the first element of the SpecificCharacterSet attribute.
        /// </summary>
        public string GetFirst_SpecificCharacterSet() => 
            0 == m_SpecificCharacterSet.Count 
                ? throw new ApplicationException( "SpecificCharacterSet is empty" ) 
                : m_SpecificCharacterSet[0];

        #endregion

        #region ContentDate (0008 0023) type (2C)

        /// <summary>
        /// Returns the ContentDate attribute
        /// </summary>
        public DA ContentDate => m_ContentDate;

        /// <summary>
        /// Sets the ContentDate attribute.
        /// </summary>
        public void Set_ContentDate(DicomDateTime  value )
        {
            m_ContentDate.Empty();
            m_ContentDate.Count = 1;
            m_ContentDate[0] = value;
        }

        /// <summary>
        /// Gets the first element of the ContentDate attribute.
        /// </summary>
        public DicomDateTime  GetFirst_ContentDate(DicomDateTime  defaultValue )
        {
            if( m_ContentDate.Count == 0 )
                return defaultValue;

            return m_ContentDate[0];
        }

        /// <summary>
        /// Gets the first element of the ContentDate attribute.
        /// </summary>
        public DicomDateTime  GetFirst_ContentDate() => 
            0 == m_ContentDate.Count 
                ? throw new ApplicationException( "ContentDate is empty" ) 
                : m_ContentDate[0];

        #endregion

        #region ContentTime (0008 0033) type (2C)

        /// <summary>
        /// Returns the ContentTime attribute
        /// </summary>
        public TM ContentTime => m_ContentTime;

        /// <summary>
        /// Sets the ContentTime attribute.
        /// </summary>
        public void Set_ContentTime(DicomDateTime  value )
        {
            m_ContentTime.Empty();
            m_ContentTime.Count = 1;
            m_ContentTime[0] = value;
        }

        /// <summary>
        /// Gets the first element of the ContentTime attribute.
        /// </summary>
        public DicomDateTime  GetFirst_ContentTime(DicomDateTime  defaultValue )
        {
            if( m_ContentTime.Count == 0 )
                return defaultValue;

            return m_ContentTime[0];
        }

        /// <summary>
        /// Gets the first element of the ContentTime attribute.
        /// </summary>
        public DicomDateTime  GetFirst_ContentTime() => 
            0 == m_ContentTime.Count 
                ? throw new ApplicationException( "ContentTime is empty" ) 
                : m_ContentTime[0];

        #endregion

        #region InstanceNumber (0020 0013) type (1)

        /// <summary>
        /// Returns the InstanceNumber attribute
        /// </summary>
        public IS InstanceNumber => m_InstanceNumber;

        /// <summary>
        /// Sets the InstanceNumber attribute.
        /// </summary>
        public void Set_InstanceNumber( string value )
        {
            m_InstanceNumber.Empty();
            m_InstanceNumber.Count = 1;
            m_InstanceNumber[0] = value;
        }

        /// <summary>
        /// Gets the first element of the InstanceNumber attribute.
        /// </summary>
        public string GetFirst_InstanceNumber( string defaultValue )
        {
            if( m_InstanceNumber.Count == 0 )
                return defaultValue;

            return m_InstanceNumber[0];
        }

        /// <summary>
        /// Gets the first element of the InstanceNumber attribute.
        /// </summary>
        public string GetFirst_InstanceNumber() => 
            0 == m_InstanceNumber.Count 
                ? throw new ApplicationException( "InstanceNumber is empty" ) 
                : m_InstanceNumber[0];

        #endregion

        #region IconImageSequence (0088 0200) type (3)

        /// <summary>
        /// Returns the IconImageSequence
        /// </summary>
        public Collection IconImageSequence => m_IconImageSequence;

        /// <summary>
        /// Gets or appends the first element of the IconImageSequence attribute.
        /// </summary>
        public Item GetAppend_IconImageSequence()
        {
            // When no item exists, an empty one is appended, so calling this makes the sequence
            // non-empty and DoWrite will then emit it.
            if( m_IconImageSequence.Count == 0 )
                m_IconImageSequence.Append();

            return m_IconImageSequence[0];
        }

        /// <summary>
        /// Returns the first element of the IconImageSequence. Throws an exception
        /// if the IconImageSequence is empty.
        /// </summary>
        public Item GetFirst_IconImageSequence() => 
            0 == m_IconImageSequence.Count 
                ? throw new ApplicationException( "IconImageSequence is empty" ) 
                : m_IconImageSequence[0];

        /// <summary>
        /// Returns the first element of the IconImageSequence. Returns defaultValue
        /// if IconImageSequence is empty.
        /// </summary>
        public Item GetFirst_IconImageSequence( Item defaultValue ) => 
            0 == m_IconImageSequence.Count ? defaultValue : m_IconImageSequence[0];

        #endregion

        /// <summary>
        /// Constructs a new instance. 
        /// </summary>
        public CRawDataDirectoryRecord() : base( "RAW DATA" ) => Create();

        private void Create()
        {
            // The Mandatory levels set here drive DoWrite. Only InstanceNumber (Mandatory1) is
            // written even when empty; the others go out only once they hold a value.
            m_SpecificCharacterSet = new CS( DicomTag.SpecificCharacterSet ) { Mandatory = Mandatories.Optional };
            m_ContentDate = new DA( DicomTag.ContentDate ) { Mandatory = Mandatories.Unspecified };
            m_ContentTime = new TM( DicomTag.ContentTime ) { Mandatory = Mandatories.Unspecified };
            m_InstanceNumber = new IS( DicomTag.InstanceNumber ) { Mandatory = Mandatories.ReqEmpty };
            m_IconImageSequence = new Collection();
        }

        /// <summary>
        /// Appends a new private data element to the directory record.
        /// </summary>
        public CPrivateDirectoryRecord AppendPrivate()
        {
            CPrivateDirectoryRecord privateDirectoryRecord = new CPrivateDirectoryRecord();
            // The private record is added as a child of this record and returned for filling in.
            Children.Add( privateDirectoryRecord );
            return privateDirectoryRecord;
        }

        /// <summary>
        /// Validates the directory record.
        /// </summary>
        public override void Validate()
        {
            // Base checks run first. Then each attribute checks its value count and every icon
            // item validates itself.
            base.Validate();

            m_SpecificCharacterSet.ValidateCount();
            m_ContentDate.ValidateCount();

            m_ContentTime.ValidateCount();

            m_InstanceNumber.ValidateCount();
            m_IconImageSequence.Validate();
        }

        #region Read

/// <summary>
/// Reads group 0008 elements.
/// </summary>
private void ReadGroup0008( Group group )
{
	foreach( DataElementBase dataElement in group )
	{
		// The group is already known, so only the element part of the tag is matched. Unknown
		// elements are ignored.
		switch( dataElement.Tag.Element )
		{
			case 0x0005:
				// The field is passed by ref so SetDataElement can replace the field itself, not
				// only its values.
				SetDataElement( ref m_SpecificCharacterSet, dataElement, 
					typeof( CS ) );
				break;

			case 0x0023:
				SetDataElement( ref m_ContentDate, dataElement, 
					typeof( DA ) );
				break;

			case 0x0033:
				SetDataElement( ref m_ContentTime, dataElement, 
					typeof( TM ) );
				break;

		}
	}
}

/// <summary>
/// Reads group 0020 elements.
/// </summary>
private void ReadGroup0020( Group group )
{
	foreach( DataElementBase dataElement in group )
	{
		switch( dataElement.Tag.Element )
		{
			case 0x0013:
				SetDataElement( ref m_InstanceNumber, dataElement, 
					typeof( IS ) );
				break;

		}
	}
}

/// <summary>
/// Reads group 0088 elements.
/// </summary>
private void ReadGroup0088( Group group )
{
	foreach( DataElementBase dataElement in group )
	{
		switch( dataElement.Tag.Element )
		{
			case 0x0200:
				// Only an SQ element is read at this tag. Its items are appended to any icons
				// already held.
				if( dataElement is SQ sq )
					m_IconImageSequence.Read( sq );
				break;

		}
	}
}


		/// <summary>
		/// Reads the directory record from inputMsg.
		/// </summary>
		public override void Read( Sequence inputMsg )
		{
			// Read common elements, like DirectoryRecordType, etc.
			base.Read( inputMsg );

			// Group numbers are decimal: 8, 32 and 136 are groups 0x0008, 0x0020 and 0x0088. Other
			// groups are skipped here.
			foreach( Group group in inputMsg )
			{
				switch( group.GroupNumber )
				{
				case 8:
					ReadGroup0008( group );
					break;
				
				case 32:
					ReadGroup0020( group );
					break;
				
				case 136:
					ReadGroup0088( group );
					break;
				
				}
			}
		}
		#endregion

		#region DoWrite

		/// <summary>
		/// Writes the directory record to outputMsg.
		/// </summary>
		public override void DoWrite( Sequence outputMsg )
		{
			// Write common elements, like DirectoryRecordType, etc.
			base.DoWrite( outputMsg );

			// Each attribute is skipped when DisallowedByMediaStorage. Otherwise it is written if
			// it is Mandatory1 or non-empty. An empty InstanceNumber therefore still goes out as
			// an empty element, while an empty ContentDate is left out.
			if( m_SpecificCharacterSet.Mandatory != Mandatories.DontSend )
				if( m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || 
					m_SpecificCharacterSet.Count > 0 )
					outputMsg.Add( m_SpecificCharacterSet, Sequence.DupFlag.Replace );

			if( m_ContentDate.Mandatory != Mandatories.DontSend )
				if( m_ContentDate.Mandatory == Mandatories.ReqEmpty || 
					m_ContentDate.Count > 0 )
					outputMsg.Add( m_ContentDate, Sequence.DupFlag.Replace );

			if( m_ContentTime.Mandatory != Mandatories.DontSend )
				if( m_ContentTime.Mandatory == Mandatories.ReqEmpty || 
					m_ContentTime.Count > 0 )
					outputMsg.Add( m_ContentTime, Sequence.DupFlag.Replace );

			if( m_InstanceNumber.Mandatory != Mandatories.DontSend )
				if( m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || 
					m_InstanceNumber.Count > 0 )
					outputMsg.Add( m_InstanceNumber, Sequence.DupFlag.Replace );

			// The collection builds its own SQ and replaces any IconImageSequence already in
			// outputMsg.
			if( m_IconImageSequence.Mandatory != Mandatories.DontSend )
				if( m_IconImageSequence.Mandatory == Mandatories.ReqEmpty || 
					m_IconImageSequence.Count > 0 )
					m_IconImageSequence.Write( outputMsg );

		}
		#endregion

		/// <summary>
		/// Copies the directory record to another instance
		/// </summary>
		public CRawDataDirectoryRecord CopyTo( CRawDataDirectoryRecord to )
		{
            // Base state is copied first. Each field of to is then replaced by a copy from this
            // record, overwriting what its constructor created. The icon sequence becomes a new
            // collection whose Mandatory is the default Optional.
            base.CopyTo( to );

            to.m_SpecificCharacterSet = (CS)m_SpecificCharacterSet.Copy();

            to.m_ContentDate = (DA)m_ContentDate.Copy();

            to.m_ContentTime = (TM)m_ContentTime.Copy();

            to.m_InstanceNumber = (IS)m_InstanceNumber.Copy();

            to.m_IconImageSequence = m_IconImageSequence.Copy();

			return to;
        }

        /// <summary>
        /// Copies the directory record into a new one and returns it.
        /// </summary>
        public override object Copy() => CopyTo( new CRawDataDirectoryRecord() );

        /// <summary>
        /// Dumps the directory record.
        /// </summary>
        public string Dump( string margin )
		{
			try
			{
                StringBuilder buffer = new StringBuilder();

                // Only this record's own attributes are listed; base elements are not part of the
                // dump.
                buffer.Append(margin + "  SpecificCharacterSet\r\n");
                buffer.Append(m_SpecificCharacterSet.Dump(margin + "  "));

                buffer.Append(margin + "  ContentDate\r\n");
                buffer.Append(m_ContentDate.Dump(margin + "  "));

                buffer.Append(margin + "  ContentTime\r\n");
                buffer.Append(m_ContentTime.Dump(margin + "  "));

                buffer.Append( margin + "  InstanceNumber\r\n" );
                buffer.Append( m_InstanceNumber.Dump( margin + "  " ) );

                buffer.Append( margin + "  IconImageSequence\r\n" );
                buffer.Append( m_IconImageSequence.Dump(margin + "  ") );

                return buffer.ToString();
            }
			catch( Exception ex )
			{
				// Dump never throws. A failure is logged and the marker text is returned.
				if( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) )
					LogMsg.Error( LogInfo.Subsystem, ex );

				return "*** Dump Error ***";
			}
		}
	}
}

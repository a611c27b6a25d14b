/*
 * Holds the attributes of a value map directory record as typed data elements, each bound to its
 * tag and given a send rule when Create runs from the constructor. Read gives each group of an
 * incoming message to a per-group reader. That reader matches element numbers and stores the
 * matching elements through the base class. DoWrite walks the same fields and adds each one to an
 * outgoing message when its send rule and value count allow. The Set_ and GetFirst_ members treat
 * each element as a single value, and CopyTo fills another record with copies of every element.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Media.DirectoryRecords {
    /// <summary>
    /// CRealWorldValueMappingDirectoryRecord
    /// </summary>
    public class CRealWorldValueMappingDirectoryRecord : DirectoryRecordBase {
        #region Member Variables
        /// <summary>
        /// (0008,0005) SpecificCharacterSet
        /// </summary>
        private CS m_SpecificCharacterSet;

        /// <summary>
        /// (0008,0023) ContentDate
        /// </summary>
        private DA m_ContentDate;

        /// <summary>
        /// (0008,0033) ContentTime
        /// </summary>
        private TM m_ContentTime;

        /// <summary>
        /// (0020,0013) InstanceNumber
        /// </summary>
        private IS m_InstanceNumber;

        /// <summary>
        /// (0070,0080) ContentLabel
        /// </summary>
        private CS m_ContentLabel;

        /// <summary>
        /// (0070,0081) ContentDescription
        /// </summary>
        private LO m_ContentDescription;

        /// <summary>
        /// (0070,0084) ContentCreatorsName
        /// </summary>
        private PN m_ContentCreatorsName;

        /// <summary>
        /// (0070,0086) ContentCreatorsIdentificationCodeSequence
        /// </summary>
        private LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Collection m_ContentCreatorsIdentificationCodeSequence;

        #endregion
        #region Properties

        /// <summary>
        /// SpecificCharacterSet
        /// </summary>
        public CS SpecificCharacterSet {
            get { return m_SpecificCharacterSet; }
        }

        /// <summary>
        /// Set SpecificCharacterSet.
        /// </summary>
        public void Set_SpecificCharacterSet ( string value ) {
            // Empty clears any earlier values and Count = 1 leaves a single slot, which the next
            // line fills. A multi-valued element therefore ends up holding only this one value.
            m_SpecificCharacterSet.Empty ( );
            m_SpecificCharacterSet.Count = 1;
            m_SpecificCharacterSet [ 0 ] = value;
        }

        /// <summary>
        /// Get SpecificCharacterSet.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is no SpecificCharacterSet.</param>
        /// <returns>The first SpecificCharacterSet if any otherelse <c>defaultValue</c>.</returns>
        public string GetFirst_SpecificCharacterSet ( string defaultValue ) {
            // An element with no values yields the fallback. When there are several values, only
            // index 0 is returned.
            if ( m_SpecificCharacterSet.Count == 0 ) return defaultValue;
            return m_SpecificCharacterSet [ 0 ];
        }

        /// <summary>
        /// Get SpecificCharacterSet.
        /// </summary>
        /// <returns>The first SpecificCharacterSet if any.</returns>
        /// <exception cref="ApplicationException">There is no SpecificCharacterSet.</exception>

        public string GetFirst_SpecificCharacterSet ( ) {
            // This overload has no fallback, so an element that was never read or set raises
            // ApplicationException. Use the defaultValue overload when absence is normal.
            if ( m_SpecificCharacterSet.Count == 0 ) throw new ApplicationException ( "SpecificCharacterSet is empty" );
            return m_SpecificCharacterSet [ 0 ];
        }

        /// <summary>
        /// ContentDate
        /// </summary>
        public DA ContentDate {
            get { return m_ContentDate; }
        }

        /// <summary>
        /// Set ContentDate.
        /// </summary>
        public void Set_ContentDate ( DicomDateTime value ) {
            // Follows the same clear, size-to-one, fill order as Set_SpecificCharacterSet, but
            // stores a DicomDateTime.
            m_ContentDate.Empty ( );
            m_ContentDate.Count = 1;
            m_ContentDate [ 0 ] = value;
        }

        /// <summary>
        /// Get ContentDate.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is no ContentDate.</param>
        /// <returns>The first ContentDate if any otherelse <c>defaultValue</c>.</returns>
        public DicomDateTime GetFirst_ContentDate ( DicomDateTime defaultValue ) {
            if ( m_ContentDate.Count == 0 ) return defaultValue;
            return m_ContentDate [ 0 ];
        }

        /// <summary>
        /// Get ContentDate.
        /// </summary>
        /// <returns>The first ContentDate if any.</returns>
        /// <exception cref="ApplicationException">There is no ContentDate.</exception>

        public DicomDateTime GetFirst_ContentDate ( ) {
            // Throws when no date was read or set. With a value present it returns the first
            // DicomDateTime.
            if ( m_ContentDate.Count == 0 ) throw new ApplicationException ( "ContentDate is empty" );
            return m_ContentDate [ 0 ];
        }

        /// <summary>
        /// ContentTime
        /// </summary>
        public TM ContentTime {
            get { return m_ContentTime; }
        }

        /// <summary>
        /// Set ContentTime.
        /// </summary>
        public void Set_ContentTime ( DicomDateTime value ) {
            // The time is also passed as a DicomDateTime and replaces any earlier time values with
            // this single one.
            m_ContentTime.Empty ( );
            m_ContentTime.Count = 1;
            m_ContentTime [ 0 ] = value;
        }

        /// <summary>
        /// Get ContentTime.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is no ContentTime.</param>
        /// <returns>The first ContentTime if any otherelse <c>defaultValue</c>.</returns>
        public DicomDateTime GetFirst_ContentTime ( DicomDateTime defaultValue ) {
            if ( m_ContentTime.Count == 0 ) return defaultValue;
            return m_ContentTime [ 0 ];
        }

        /// <summary>
        /// Get ContentTime.
        /// </summary>
        /// <returns>The first ContentTime if any.</returns>
        /// <exception cref="ApplicationException">There is no ContentTime.</exception>

        public DicomDateTime GetFirst_ContentTime ( ) {
            if ( m_ContentTime.Count == 0 ) throw new ApplicationException ( "ContentTime is empty" );
            return m_ContentTime [ 0 ];
        }

        /// <summary>
        /// InstanceNumber
        /// </summary>
        public IS InstanceNumber {
            get { return m_InstanceNumber; }
        }

        /// <summary>
        /// Set InstanceNumber.
        /// </summary>
        public void Set_InstanceNumber ( string value ) {
            // The IS element is set and read through strings here, so callers pass the number in
            // text form and get text back.
            m_InstanceNumber.Empty ( );
            m_InstanceNumber.Count = 1;
            m_InstanceNumber [ 0 ] = value;
        }

        /// <summary>
        /// Get InstanceNumber.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is no InstanceNumber.</param>
        /// <returns>The first InstanceNumber if any otherelse <c>defaultValue</c>.</returns>
        public string GetFirst_InstanceNumber ( string defaultValue ) {
            // Returns the fallback string when no instance number is held.
            if ( m_InstanceNumber.Count == 0 ) return defaultValue;
            return m_InstanceNumber [ 0 ];
        }

        /// <summary>
        /// Get InstanceNumber.
        /// </summary>
        /// <returns>The first InstanceNumber if any.</returns>
        /// <exception cref="ApplicationException">There is no InstanceNumber.</exception>

        public string GetFirst_InstanceNumber ( ) {
            if ( m_InstanceNumber.Count == 0 ) throw new ApplicationException ( "InstanceNumber is empty" );
            return m_InstanceNumber [ 0 ];
        }

        /// <summary>
        /// ContentLabel
        /// </summary>
        public CS ContentLabel {
            get { return m_ContentLabel; }
        }

        /// <summary>
        /// Set ContentLabel.
        /// </summary>
        public void Set_ContentLabel ( string value ) {
            // Replaces any existing label values with just this one.
            m_ContentLabel.Empty ( );
            m_ContentLabel.Count = 1;
            m_ContentLabel [ 0 ] = value;
        }

        /// <summary>
        /// Get ContentLabel.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is no ContentLabel.</param>
        /// <returns>The first ContentLabel if any otherelse <c>defaultValue</c>.</returns>
        public string GetFirst_ContentLabel ( string defaultValue ) {
            if ( m_ContentLabel.Count == 0 ) return defaultValue;
            return m_ContentLabel [ 0 ];
        }

        /// <summary>
        /// Get ContentLabel.
        /// </summary>
        /// <returns>The first ContentLabel if any.</returns>
        /// <exception cref="ApplicationException">There is no ContentLabel.</exception>

        public string GetFirst_ContentLabel ( ) {
            if ( m_ContentLabel.Count == 0 ) throw new ApplicationException ( "ContentLabel is empty" );
            return m_ContentLabel [ 0 ];
        }

        /// <summary>
        /// ContentDescription
        /// </summary>
        public LO ContentDescription {
            get { return m_ContentDescription; }
        }

        /// <summary>
        /// Set ContentDescription.
        /// </summary>
        public void Set_ContentDescription ( string value ) {
            // Replaces any existing description values with just this one. Create marks this
            // element ReqEmpty.
            m_ContentDescription.Empty ( );
            m_ContentDescription.Count = 1;
            m_ContentDescription [ 0 ] = value;
        }

        /// <summary>
        /// Get ContentDescription.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is no ContentDescription.</param>
        /// <returns>The first ContentDescription if any otherelse <c>defaultValue</c>.</returns>
        public string GetFirst_ContentDescription ( string defaultValue ) {
            if ( m_ContentDescription.Count == 0 ) return defaultValue;
            return m_ContentDescription [ 0 ];
        }

        /// <summary>
        /// Get ContentDescription.
        /// </summary>
        /// <returns>The first ContentDescription if any.</returns>
        /// <exception cref="ApplicationException">There is no ContentDescription.</exception>

        public string GetFirst_ContentDescription ( ) {
            if ( m_ContentDescription.Count == 0 ) throw new ApplicationException ( "ContentDescription is empty" );
            return m_ContentDescription [ 0 ];
        }

        /// <summary>
        /// ContentCreatorsName
        /// </summary>
        public PN ContentCreatorsName {
            get { return m_ContentCreatorsName; }
        }

        /// <summary>
        /// Set ContentCreatorsName.
        /// </summary>
        public void Set_ContentCreatorsName ( PersonName value ) {
            // Stores one PersonName and drops any names held before.
            m_ContentCreatorsName.Empty ( );
            m_ContentCreatorsName.Count = 1;
            m_ContentCreatorsName [ 0 ] = value;
        }

        /// <summary>
        /// Get ContentCreatorsName.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is no ContentCreatorsName.</param>
        /// <returns>The first ContentCreatorsName if any otherelse <c>defaultValue</c>.</returns>
        public PersonName GetFirst_ContentCreatorsName ( PersonName defaultValue ) {
            if ( m_ContentCreatorsName.Count == 0 ) return defaultValue;
            return m_ContentCreatorsName [ 0 ];
        }

        /// <summary>
        /// Get ContentCreatorsName.
        /// </summary>
        /// <returns>The first ContentCreatorsName if any.</returns>
        /// <exception cref="ApplicationException">There is no ContentCreatorsName.</exception>

        public PersonName GetFirst_ContentCreatorsName ( ) {
            if ( m_ContentCreatorsName.Count == 0 ) throw new ApplicationException ( "ContentCreatorsName is empty" );
            return m_ContentCreatorsName [ 0 ];
        }

        /// <summary>
        /// ContentCreatorsIdentificationCodeSequence
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Collection ContentCreatorsIdentificationCodeSequence {
            get { return m_ContentCreatorsIdentificationCodeSequence; }
        }

        /// <summary>
        /// Append to ContentCreatorsIdentificationCodeSequence.
        /// </summary>
        /// <returns>ContentCreatorsIdentificationCodeSequence value</returns>
        public LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Item GetAppend_ContentCreatorsIdentificationCodeSequence ( ) {
            // An empty item is appended only when the sequence has none. Repeated calls therefore
            // return the same first item, and this method never adds a second one.
            if ( m_ContentCreatorsIdentificationCodeSequence.Count == 0 ) m_ContentCreatorsIdentificationCodeSequence.Append();
            return m_ContentCreatorsIdentificationCodeSequence [ 0 ];
        }

        /// <summary>
        /// Get ContentCreatorsIdentificationCodeSequence.
        /// </summary>
        /// <returns>ContentCreatorsIdentificationCodeSequence value</returns>
        public LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Item GetFirst_ContentCreatorsIdentificationCodeSequence ( ) {
            // Unlike GetAppend_, this never adds an item and throws when the sequence is empty.
            if ( m_ContentCreatorsIdentificationCodeSequence.Count == 0 ) throw new ApplicationException ( "ContentCreatorsIdentificationCodeSequence is empty" );
            return m_ContentCreatorsIdentificationCodeSequence [ 0 ];
        }

        /// <summary>
        /// Get ContentCreatorsIdentificationCodeSequence.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is no ContentCreatorsIdentificationCodeSequence.</param>
        /// <returns>ContentCreatorsIdentificationCodeSequence value</returns>

        public LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Item GetFirst_ContentCreatorsIdentificationCodeSequence ( LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Item defaultValue ) {
            // Returns the caller's fallback item instead of throwing when the sequence is empty.
            if ( m_ContentCreatorsIdentificationCodeSequence.Count == 0 ) return defaultValue;
            return m_ContentCreatorsIdentificationCodeSequence [ 0 ];
        }

        #endregion // Properties

        #region Constructors

        /// <summary>
        /// Constructs this.

        /// </summary>
        public CRealWorldValueMappingDirectoryRecord ( ) : base ( "VALUE MAP" ) {
            // Passes "VALUE MAP" to the base constructor as this record's type. Create then builds
            // every element, so no field is null after construction.
            Create ( );
        }

        /// <summary>
        /// Creates this.
        /// </summary>
        private void Create ( ) {

            // The hex tag values match the field comments' (group,element) pairs; for example,
            // 0x00080005 is (0008,0005).
            m_SpecificCharacterSet = new CS ( (DicomTag) 0x00080005u );
            // An Optional element is written by DoWrite only when it holds at least one value.
            m_SpecificCharacterSet.Mandatory = Mandatories.Optional;

            m_ContentDate = new DA ( (DicomTag) 0x00080023u );
            m_ContentDate.Mandatory = Mandatories.Optional;

            m_ContentTime = new TM ( (DicomTag) 0x00080033u );
            m_ContentTime.Mandatory = Mandatories.Optional;

            m_InstanceNumber = new IS ( (DicomTag) 0x00200013u );
            m_InstanceNumber.Mandatory = Mandatories.Optional;

            m_ContentLabel = new CS ( (DicomTag) 0x00700080u );
            m_ContentLabel.Mandatory = Mandatories.Optional;

            m_ContentDescription = new LO ( (DicomTag) 0x00700081u );
            // ReqEmpty makes DoWrite send ContentDescription even when it has no values.
            m_ContentDescription.Mandatory = Mandatories.ReqEmpty;

            m_ContentCreatorsName = new PN ( (DicomTag) 0x00700084u );
            // ContentCreatorsName is also ReqEmpty, so DoWrite always sends it, empty or not.
            m_ContentCreatorsName.Mandatory = Mandatories.ReqEmpty;
            // No Mandatory value is set on the sequence here, so DoWrite uses whatever setting the
            // collection starts with.
            m_ContentCreatorsIdentificationCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Collection();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Append a Private Directory Record to this.
        /// </summary>
        /// <returns>The appended private directory record.</returns>
        public CPrivateDirectoryRecord AppendPrivate ( ) {
            // The new private record goes to the end of Children and is returned empty for the
            // caller to fill.
            CPrivateDirectoryRecord child = new CPrivateDirectoryRecord ( );
            Children.Add ( child );
            return child;
        }
        /// <summary>
        /// Validate.
        /// </summary>
        public override void Validate ( ) {
            // The base checks run first, then each element's value count, then the sequence's own
            // Validate.
            base.Validate();
            m_SpecificCharacterSet.ValidateCount();
            m_ContentDate.ValidateCount();
            m_ContentTime.ValidateCount();
            m_InstanceNumber.ValidateCount();
            m_ContentLabel.ValidateCount();
            m_ContentDescription.ValidateCount();
            m_ContentCreatorsName.ValidateCount();
            m_ContentCreatorsIdentificationCodeSequence.Validate();
        }

        
        /// <summary>
        /// Read calls this for group 0008. The case labels are decimal, so 5, 35 and 51 are
        /// elements 0x0005, 0x0023 and 0x0033. Any other element in the group is ignored.
        /// </summary>
        private void ReadGroup0008 ( Group group ) {
            // Each array holds the element type passed to base.SetDataElement for the matching
            // field.
            Type [ ] l_String = new Type [ ] { typeof ( CS ) };
            Type [ ] l_DicomDate = new Type [ ] { typeof ( DA ) };
            Type [ ] l_DicomTime = new Type [ ] { typeof ( TM ) };
            foreach ( DataElementBase item in group ) {
                switch ( item.Tag.Element ) {
                case 5 : // SpecificCharacterSet
                    base.SetDataElement ( ref m_SpecificCharacterSet, item , l_String );
                break;
                case 35 : // ContentDate
                    base.SetDataElement ( ref m_ContentDate, item , l_DicomDate );
                break;
                case 51 : // ContentTime
                    base.SetDataElement ( ref m_ContentTime, item , l_DicomTime );
                break;
                default :
                break;
                }
            }
        }
        /// <summary>
        /// Read calls this for group 0020 (decimal 32). Case 19 is element 0x0013, and every other
        /// element is skipped.
        /// </summary>
        private void ReadGroup0020 ( Group group ) {
            Type [ ] l_String = new Type [ ] { typeof ( IS ) };
            foreach ( DataElementBase item in group ) {
                switch ( item.Tag.Element ) {
                case 19 : // InstanceNumber
                    base.SetDataElement ( ref m_InstanceNumber, item , l_String );
                break;
                default :
                break;
                }
            }
        }
        /// <summary>
        /// Read calls this for group 0070 (decimal 112). Cases 128, 129, 132 and 134 are elements
        /// 0x0080, 0x0081, 0x0084 and 0x0086.
        /// </summary>
        private void ReadGroup0070 ( Group group ) {
            Type [ ] l_String = new Type [ ] { typeof ( CS ) };
            // l_PersonName holds typeof(LO) and is the array passed for ContentDescription. The PN
            // array l_PN goes with ContentCreatorsName.
            Type [ ] l_PersonName = new Type [ ] { typeof ( LO ) };
            Type [ ] l_PN = new Type [ ] { typeof ( PN ) };
            foreach ( DataElementBase item in group ) {
                switch ( item.Tag.Element ) {
                case 128 : // ContentLabel
                    base.SetDataElement ( ref m_ContentLabel, item , l_String );
                break;
                case 129 : // ContentDescription
                    base.SetDataElement ( ref m_ContentDescription, item , l_PersonName );
                break;
                case 132 : // ContentCreatorsName
                    base.SetDataElement ( ref m_ContentCreatorsName, item , l_PN );
                break;
                case 134 : // ContentCreatorsIdentificationCodeSequence
                    // The collection reads element 0x0086 only when it is an SQ; an element with
                    // that number of any other type is passed over.
                    if ( item is SQ )
                        m_ContentCreatorsIdentificationCodeSequence.Read ( (SQ) item );
                break;
                default :
                break;
                }
            }
        }
        /// <summary>
        /// Reads a message.
        /// </summary>
        /// <param name="inputMsg"></param>
        public override void Read ( Sequence inputMsg ) {
            // The base reads its part first. Each group is then sent to its reader by number: 8,
            // 32 and 112 are groups 0008, 0020 and 0070.
            base.Read ( inputMsg );
            foreach ( Group group in inputMsg ) {

                switch ( group.GroupNumber ) {
                case 8 :
                    ReadGroup0008 ( group );
                break;
                case 32 :
                    ReadGroup0020 ( group );
                break;
                case 112 :
                    ReadGroup0070 ( group );
                break;
                default :
                    // No elements used for this group.
                break;

                }
            }
        }

        /// <summary>
        /// DoWrite.
        /// </summary>
        /// <param name="outputMsg"></param>
        public override void DoWrite ( Sequence outputMsg ) {
            // After the base output, each element is added only if its rule is not DontSend and it
            // is either ReqEmpty or holds values. For example, with only ContentLabel set, DoWrite
            // writes ContentLabel plus the empty ContentDescription and ContentCreatorsName, and
            // leaves out the empty optional character set, date, time and number.
            base.DoWrite ( outputMsg );

            if ( m_SpecificCharacterSet.Mandatory != Mandatories.DontSend ) {
                if ( m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0  ) {
                    // Add receives DupFlag.Replace for handling an entry with the same tag already
                    // in outputMsg.
                    outputMsg.Add ( m_SpecificCharacterSet, Sequence.DupFlag.Replace );
                }
            }

            if ( m_ContentDate.Mandatory != Mandatories.DontSend ) {
                if ( m_ContentDate.Mandatory == Mandatories.ReqEmpty || m_ContentDate.Count > 0  ) {
                    outputMsg.Add ( m_ContentDate, Sequence.DupFlag.Replace );
                }
            }

            if ( m_ContentTime.Mandatory != Mandatories.DontSend ) {
                if ( m_ContentTime.Mandatory == Mandatories.ReqEmpty || m_ContentTime.Count > 0  ) {
                    outputMsg.Add ( m_ContentTime, Sequence.DupFlag.Replace );
                }
            }

            if ( m_InstanceNumber.Mandatory != Mandatories.DontSend ) {
                if ( m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || m_InstanceNumber.Count > 0  ) {
                    outputMsg.Add ( m_InstanceNumber, Sequence.DupFlag.Replace );
                }
            }

            if ( m_ContentLabel.Mandatory != Mandatories.DontSend ) {
                if ( m_ContentLabel.Mandatory == Mandatories.ReqEmpty || m_ContentLabel.Count > 0  ) {
                    outputMsg.Add ( m_ContentLabel, Sequence.DupFlag.Replace );
                }
            }

            if ( m_ContentDescription.Mandatory != Mandatories.DontSend ) {
                if ( m_ContentDescription.Mandatory == Mandatories.ReqEmpty || m_ContentDescription.Count > 0  ) {
                    outputMsg.Add ( m_ContentDescription, Sequence.DupFlag.Replace );
                }
            }

            if ( m_ContentCreatorsName.Mandatory != Mandatories.DontSend ) {
                if ( m_ContentCreatorsName.Mandatory == Mandatories.ReqEmpty || m_ContentCreatorsName.Count > 0  ) {
                    outputMsg.Add ( m_ContentCreatorsName, Sequence.DupFlag.Replace );
                }
            }

            if ( m_ContentCreatorsIdentificationCodeSequence.Mandatory != Mandatories.DontSend ) {
                if ( m_ContentCreatorsIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ContentCreatorsIdentificationCodeSequence.Count > 0  ) {
                    // The sequence collection writes its own SQ into outputMsg instead of being
                    // added here as one element.
                    m_ContentCreatorsIdentificationCodeSequence.Write ( outputMsg );
                }
            }
        }
        
        /// <summary>
        /// Copy contents to another instance.
        /// </summary>
        /// <param name="to"></param>
        public CRealWorldValueMappingDirectoryRecord CopyTo ( CRealWorldValueMappingDirectoryRecord to ) {
            // Base state is copied first. Each field of to is then replaced with the result of
            // that element's Copy, and to is returned so Copy can pass it straight back.
            base.CopyTo ( to );
            to.m_SpecificCharacterSet = (CS) m_SpecificCharacterSet.Copy();

            to.m_ContentDate = (DA) m_ContentDate.Copy();

            to.m_ContentTime = (TM) m_ContentTime.Copy();

            to.m_InstanceNumber = (IS) m_InstanceNumber.Copy();

            to.m_ContentLabel = (CS) m_ContentLabel.Copy();

            to.m_ContentDescription = (LO) m_ContentDescription.Copy();

            to.m_ContentCreatorsName = (PN) m_ContentCreatorsName.Copy();

            to.m_ContentCreatorsIdentificationCodeSequence = m_ContentCreatorsIdentificationCodeSequence.Copy();

            return to;
        }

        /// <summary>
        /// Copies this.
        /// </summary>
        /// <returns></returns>
        public override object Copy() {
            // The constructor runs first and sets the base record type. CopyTo then overwrites
            // every field of the new record.
            return CopyTo ( new CRealWorldValueMappingDirectoryRecord ( ) );
        }
        #endregion // Methods

        /// <summary>
        /// For debugging.
        /// </summary>
        /// <param name="margin"></param>
        /// <returns></returns>
        public string Dump ( string margin ) {
            // Each field prints as its name on its own line, followed by its own dump, both
            // indented two spaces past margin with CRLF line ends.
            try {
                StringBuilder result = new StringBuilder ( );
                result.Append ( margin + "  " + "SpecificCharacterSet" + "\r\n" );
                result.Append ( m_SpecificCharacterSet.Dump ( margin + "  " ) );
                result.Append ( margin + "  " + "ContentDate" + "\r\n" );
                result.Append ( m_ContentDate.Dump ( margin + "  " ) );
                result.Append ( margin + "  " + "ContentTime" + "\r\n" );
                result.Append ( m_ContentTime.Dump ( margin + "  " ) );
                result.Append ( margin + "  " + "InstanceNumber" + "\r\n" );
                result.Append ( m_InstanceNumber.Dump ( margin + "  " ) );
                result.Append ( margin + "  " + "ContentLabel" + "\r\n" );
                result.Append ( m_ContentLabel.Dump ( margin + "  " ) );
                result.Append ( margin + "  " + "ContentDescription" + "\r\n" );
                result.Append ( m_ContentDescription.Dump ( margin + "  " ) );
                result.Append ( margin + "  " + "ContentCreatorsName" + "\r\n" );
                result.Append ( m_ContentCreatorsName.Dump ( margin + "  " ) );
                result.Append ( margin + "  " + "ContentCreatorsIdentificationCodeSequence" + "\r\n" );
                result.Append ( m_ContentCreatorsIdentificationCodeSequence.Dump ( margin + "  " ) );
                return result.ToString ( );
            } catch ( Exception exc ) {
                // The exception is logged only when the subsystem has Error level enabled. A fixed
                // marker string is returned instead of partial output.
                if ( LogInfo.Subsystem.CheckLevel ( LogLevel.Error ) ) LogMsg.Error ( LogInfo.Subsystem, exc );
                return "*** Dump Error ***";
            }
        }
    }
}

/*
 * Holds the performed procedure step attributes of a DICOM message as typed element fields and
 * moves them between a module object and a message. There are twelve simple elements from group
 * 0040 and two code sequences, one from group 0008 and one from group 0040. The constructor calls
 * Create, which allocates every field with its tag and marks the twelve simple elements Optional,
 * so all later code can use the fields without null checks. Read walks the incoming groups and
 * hands group 0008 and group 0040 to helpers that match element numbers to fields. DoWrite does
 * the reverse, adding each field to an output message according to its Mandatory setting and value
 * count. Set_, GetFirst_ and GetAppend_ methods give first-value access, while CopyTo, Copy,
 * Validate and Dump apply one operation to every field in the same fixed order.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module {
	// **************************************************************************
	// Performed Procedure Step
	//
	public class CPerformedProcedureStepInformationModule : IODModuleBase {

		// 0040 - 0241 - Performed Station AE Title
		private AE m_PerformedStationAETitle ;
		/// <summary>
		/// Returns the stored AE element itself rather than a value, so callers can read every
		/// value, change its Mandatory setting before DoWrite, or work with values beyond the
		/// first, which the helpers below never touch.
		/// </summary>
		public DataElement.AE PerformedStationAETitle {
			get { return m_PerformedStationAETitle ; }
		}
		/// <summary>
		/// Always leaves exactly one value: after Empty the count is forced to 1 and slot 0 is
		/// written. An element holding two titles ends with Count 1 and slot 0 equal to the new
		/// string, so the second title is gone.
		/// </summary>
		public void Set_PerformedStationAETitle( string value ) {
			m_PerformedStationAETitle.Empty() ;
			m_PerformedStationAETitle.Count = 1 ;
			m_PerformedStationAETitle[0] = value ;
		}
		/// <summary>
		/// Lenient reader that returns slot 0, or the caller's default when Count is 0; values past
		/// the first are never looked at. With no values and a default of "X" it returns "X".
		/// </summary>
		public String GetFirst_PerformedStationAETitle( string defaultValue ) {
			if ( m_PerformedStationAETitle.Count == 0 )
				return defaultValue ;
			return m_PerformedStationAETitle[0] ;
		}
		/// <summary>
		/// Strict reader for callers that treat a missing value as an error. When Count is 0 it
		/// raises ApplicationException with the field name in the message instead of returning a
		/// placeholder.
		/// </summary>
		public String GetFirst_PerformedStationAETitle( ) {
			if ( m_PerformedStationAETitle.Count == 0 )
				throw new System.ApplicationException( "PerformedStationAETitle is empty" ) ;
			return m_PerformedStationAETitle[0] ;
		}

		// 0040 - 0242 - Performed Station Name
		private SH m_PerformedStationName ;
		/// <summary>
		/// Performed Station Name follows the same pattern over an SH element. Each field in this
		/// class has its own private element, so setting one never changes another.
		/// </summary>
		public DataElement.SH PerformedStationName {
			get { return m_PerformedStationName ; }
		}
		/// <summary>
		/// Replaces all earlier names with this single one, in the same Empty, count, slot order as
		/// the AE title setter.
		/// </summary>
		public void Set_PerformedStationName( string value ) {
			m_PerformedStationName.Empty() ;
			m_PerformedStationName.Count = 1 ;
			m_PerformedStationName[0] = value ;
		}
		public String GetFirst_PerformedStationName( string defaultValue ) {
			if ( m_PerformedStationName.Count == 0 )
				return defaultValue ;
			return m_PerformedStationName[0] ;
		}
		public String GetFirst_PerformedStationName( ) {
			if ( m_PerformedStationName.Count == 0 )
				throw new System.ApplicationException( "PerformedStationName is empty" ) ;
			return m_PerformedStationName[0] ;
		}

		// 0040 - 0243 - Peformed Location
		private SH m_PerformedLocation ;
		/// <summary>
		/// Performed Location is a second SH element with its own tag, (0040,0243), kept apart from
		/// the station name so Read, DoWrite and CopyTo handle each separately.
		/// </summary>
		public DataElement.SH PerformedLocation {
			get { return m_PerformedLocation ; }
		}
		public void Set_PerformedLocation( string value ) {
			m_PerformedLocation.Empty() ;
			m_PerformedLocation.Count = 1 ;
			m_PerformedLocation[0] = value ;
		}
		/// <summary>
		/// Returns the default when nothing was read or set for the location, for example after
		/// Read on a message without (0040,0243).
		/// </summary>
		public String GetFirst_PerformedLocation( string defaultValue ) {
			if ( m_PerformedLocation.Count == 0 )
				return defaultValue ;
			return m_PerformedLocation[0] ;
		}
		public String GetFirst_PerformedLocation( ) {
			if ( m_PerformedLocation.Count == 0 )
				throw new System.ApplicationException( "PerformedLocation is empty" ) ;
			return m_PerformedLocation[0] ;
		}

		// 0040 - 0244 - Performed Procedure Step Start Date
		private DA m_PerformedProcedureStepStartDate ;
		/// <summary>
		/// The start date is a DA element whose values are DicomDateTime objects, not strings, so
		/// its setter and both getters use that type throughout.
		/// </summary>
		public DataElement.DA PerformedProcedureStepStartDate {
			get { return m_PerformedProcedureStepStartDate ; }
		}
		/// <summary>
		/// Date and time are separate elements here, so recording a full start moment takes this
		/// call and Set_PerformedProcedureStepStartTime, each given a DicomDateTime.
		/// </summary>
		public void Set_PerformedProcedureStepStartDate( DataElement.DicomDateTime value ) {
			m_PerformedProcedureStepStartDate.Empty() ;
			m_PerformedProcedureStepStartDate.Count = 1 ;
			m_PerformedProcedureStepStartDate[0] = value ;
		}
		/// <summary>
		/// Returns the caller's DicomDateTime default when no date is present, which lets a caller
		/// detect an absent date without catching an exception.
		/// </summary>
		public DataElement.DicomDateTime GetFirst_PerformedProcedureStepStartDate( DataElement.DicomDateTime defaultValue ) {
			if ( m_PerformedProcedureStepStartDate.Count == 0 )
				return defaultValue ;
			return m_PerformedProcedureStepStartDate[0] ;
		}
		/// <summary>
		/// Throws when no start date is present, for example on a freshly constructed module or
		/// after reading a message that lacked (0040,0244).
		/// </summary>
		public DataElement.DicomDateTime GetFirst_PerformedProcedureStepStartDate( ) {
			if ( m_PerformedProcedureStepStartDate.Count == 0 )
				throw new System.ApplicationException( "PerformedProcedureStepStartDate is empty" ) ;
			return m_PerformedProcedureStepStartDate[0] ;
		}

		// 0040 - 0245 - Performed Procedure Step Start Time
		private TM m_PerformedProcedureStepStartTime ;
		public DataElement.TM PerformedProcedureStepStartTime {
			get { return m_PerformedProcedureStepStartTime ; }
		}
		/// <summary>
		/// Start time mirrors the start date: the DicomDateTime passed in becomes the element's
		/// only value, and any earlier times are dropped.
		/// </summary>
		public void Set_PerformedProcedureStepStartTime( DataElement.DicomDateTime value ) {
			m_PerformedProcedureStepStartTime.Empty() ;
			m_PerformedProcedureStepStartTime.Count = 1 ;
			m_PerformedProcedureStepStartTime[0] = value ;
		}
		public DataElement.DicomDateTime GetFirst_PerformedProcedureStepStartTime( DataElement.DicomDateTime defaultValue ) {
			if ( m_PerformedProcedureStepStartTime.Count == 0 )
				return defaultValue ;
			return m_PerformedProcedureStepStartTime[0] ;
		}
		public DataElement.DicomDateTime GetFirst_PerformedProcedureStepStartTime( ) {
			if ( m_PerformedProcedureStepStartTime.Count == 0 )
				throw new System.ApplicationException( "PerformedProcedureStepStartTime is empty" ) ;
			return m_PerformedProcedureStepStartTime[0] ;
		}

		// 0040 - 0253 - Performed Procedure Step ID
		private SH m_PerformedProcedureStepID ;
		/// <summary>
		/// The step ID is an SH element read from (0040,0253). In Create, Validate, DoWrite, CopyTo
		/// and Dump it sits between the start time and the end date, out of tag order.
		/// </summary>
		public DataElement.SH PerformedProcedureStepID {
			get { return m_PerformedProcedureStepID ; }
		}
		public void Set_PerformedProcedureStepID( string value ) {
			m_PerformedProcedureStepID.Empty() ;
			m_PerformedProcedureStepID.Count = 1 ;
			m_PerformedProcedureStepID[0] = value ;
		}
		public String GetFirst_PerformedProcedureStepID( string defaultValue ) {
			if ( m_PerformedProcedureStepID.Count == 0 )
				return defaultValue ;
			return m_PerformedProcedureStepID[0] ;
		}
		public String GetFirst_PerformedProcedureStepID( ) {
			if ( m_PerformedProcedureStepID.Count == 0 )
				throw new System.ApplicationException( "PerformedProcedureStepID is empty" ) ;
			return m_PerformedProcedureStepID[0] ;
		}

		// 0040 - 0250 - Performed Procedure Step End Date
		private DA m_PerformedProcedureStepEndDate ;
		public DataElement.DA PerformedProcedureStepEndDate {
			get { return m_PerformedProcedureStepEndDate ; }
		}
		/// <summary>
		/// End date and end time are set independently of the start fields, and nothing in this
		/// module compares start with end.
		/// </summary>
		public void Set_PerformedProcedureStepEndDate( DataElement.DicomDateTime value ) {
			m_PerformedProcedureStepEndDate.Empty() ;
			m_PerformedProcedureStepEndDate.Count = 1 ;
			m_PerformedProcedureStepEndDate[0] = value ;
		}
		public DataElement.DicomDateTime GetFirst_PerformedProcedureStepEndDate( DataElement.DicomDateTime defaultValue ) {
			if ( m_PerformedProcedureStepEndDate.Count == 0 )
				return defaultValue ;
			return m_PerformedProcedureStepEndDate[0] ;
		}
		public DataElement.DicomDateTime GetFirst_PerformedProcedureStepEndDate( ) {
			if ( m_PerformedProcedureStepEndDate.Count == 0 )
				throw new System.ApplicationException( "PerformedProcedureStepEndDate is empty" ) ;
			return m_PerformedProcedureStepEndDate[0] ;
		}

		// 0040 - 0251 - Performed Procedure Step End Time
		private TM m_PerformedProcedureStepEndTime ;
		public DataElement.TM PerformedProcedureStepEndTime {
			get { return m_PerformedProcedureStepEndTime ; }
		}
		/// <summary>
		/// Like the other setters, this discards every earlier end time before storing the new one.
		/// </summary>
		public void Set_PerformedProcedureStepEndTime( DataElement.DicomDateTime value ) {
			m_PerformedProcedureStepEndTime.Empty() ;
			m_PerformedProcedureStepEndTime.Count = 1 ;
			m_PerformedProcedureStepEndTime[0] = value ;
		}
		public DataElement.DicomDateTime GetFirst_PerformedProcedureStepEndTime( DataElement.DicomDateTime defaultValue ) {
			if ( m_PerformedProcedureStepEndTime.Count == 0 )
				return defaultValue ;
			return m_PerformedProcedureStepEndTime[0] ;
		}
		public DataElement.DicomDateTime GetFirst_PerformedProcedureStepEndTime( ) {
			if ( m_PerformedProcedureStepEndTime.Count == 0 )
				throw new System.ApplicationException( "PerformedProcedureStepEndTime is empty" ) ;
			return m_PerformedProcedureStepEndTime[0] ;
		}

		// 0040 - 0252 - Performed Procedure Step Status
		private CS m_PerformedProcedureStepStatus ;
		/// <summary>
		/// Status is a CS element. The module keeps whatever string is stored and does not check it
		/// against any set of codes.
		/// </summary>
		public DataElement.CS PerformedProcedureStepStatus {
			get { return m_PerformedProcedureStepStatus ; }
		}
		public void Set_PerformedProcedureStepStatus( string value ) {
			m_PerformedProcedureStepStatus.Empty() ;
			m_PerformedProcedureStepStatus.Count = 1 ;
			m_PerformedProcedureStepStatus[0] = value ;
		}
		public String GetFirst_PerformedProcedureStepStatus( string defaultValue ) {
			if ( m_PerformedProcedureStepStatus.Count == 0 )
				return defaultValue ;
			return m_PerformedProcedureStepStatus[0] ;
		}
		public String GetFirst_PerformedProcedureStepStatus( ) {
			if ( m_PerformedProcedureStepStatus.Count == 0 )
				throw new System.ApplicationException( "PerformedProcedureStepStatus is empty" ) ;
			return m_PerformedProcedureStepStatus[0] ;
		}

		// 0040 - 0254 - Performed Procedure Step Description
		private LO m_PerformedProcedureStepDescription ;
		/// <summary>
		/// The step description is an LO element at (0040,0254). It is separate from the type
		/// description at (0040,0255), which uses the same element class.
		/// </summary>
		public DataElement.LO PerformedProcedureStepDescription {
			get { return m_PerformedProcedureStepDescription ; }
		}
		public void Set_PerformedProcedureStepDescription( string value ) {
			m_PerformedProcedureStepDescription.Empty() ;
			m_PerformedProcedureStepDescription.Count = 1 ;
			m_PerformedProcedureStepDescription[0] = value ;
		}
		public String GetFirst_PerformedProcedureStepDescription( string defaultValue ) {
			if ( m_PerformedProcedureStepDescription.Count == 0 )
				return defaultValue ;
			return m_PerformedProcedureStepDescription[0] ;
		}
		public String GetFirst_PerformedProcedureStepDescription( ) {
			if ( m_PerformedProcedureStepDescription.Count == 0 )
				throw new System.ApplicationException( "PerformedProcedureStepDescription is empty" ) ;
			return m_PerformedProcedureStepDescription[0] ;
		}

		// 0040 - 0280 - Comments On The Performed Procedure Step
		private ST m_CommentsOnThePerformedProcedureStep ;
		/// <summary>
		/// Free-text comments use an ST element with tag (0040,0280), read, written, copied and
		/// dumped like the other simple elements.
		/// </summary>
		public DataElement.ST CommentsOnThePerformedProcedureStep {
			get { return m_CommentsOnThePerformedProcedureStep ; }
		}
		public void Set_CommentsOnThePerformedProcedureStep( string value ) {
			m_CommentsOnThePerformedProcedureStep.Empty() ;
			m_CommentsOnThePerformedProcedureStep.Count = 1 ;
			m_CommentsOnThePerformedProcedureStep[0] = value ;
		}
		public String GetFirst_CommentsOnThePerformedProcedureStep( string defaultValue ) {
			if ( m_CommentsOnThePerformedProcedureStep.Count == 0 )
				return defaultValue ;
			return m_CommentsOnThePerformedProcedureStep[0] ;
		}
		public String GetFirst_CommentsOnThePerformedProcedureStep( ) {
			if ( m_CommentsOnThePerformedProcedureStep.Count == 0 )
				throw new System.ApplicationException( "CommentsOnThePerformedProcedureStep is empty" ) ;
			return m_CommentsOnThePerformedProcedureStep[0] ;
		}

		// 0040 - 0255 - Performed Procedure Type Description
		private LO m_PerformedProcedureTypeDescription ;
		/// <summary>
		/// Type description is the last simple element in every per-field sequence of calls in this
		/// class, after the comments even though its tag is lower.
		/// </summary>
		public DataElement.LO PerformedProcedureTypeDescription {
			get { return m_PerformedProcedureTypeDescription ; }
		}
		public void Set_PerformedProcedureTypeDescription( string value ) {
			m_PerformedProcedureTypeDescription.Empty() ;
			m_PerformedProcedureTypeDescription.Count = 1 ;
			m_PerformedProcedureTypeDescription[0] = value ;
		}
		public String GetFirst_PerformedProcedureTypeDescription( string defaultValue ) {
			if ( m_PerformedProcedureTypeDescription.Count == 0 )
				return defaultValue ;
			return m_PerformedProcedureTypeDescription[0] ;
		}
		public String GetFirst_PerformedProcedureTypeDescription( ) {
			if ( m_PerformedProcedureTypeDescription.Count == 0 )
				throw new System.ApplicationException( "PerformedProcedureTypeDescription is empty" ) ;
			return m_PerformedProcedureTypeDescription[0] ;
		}

		// (0008,1032) - Procedure Code Sequence
		private PerformedProcedureStepInformationModule.ProcedureCodeSequence.Collection m_ProcedureCodeSequence ;
		/// <summary>
		/// Exposes the whole Procedure Code Sequence collection, so callers can reach items past
		/// the first and the collection's Mandatory setting, which DoWrite checks.
		/// </summary>
		public PerformedProcedureStepInformationModule.ProcedureCodeSequence.Collection ProcedureCodeSequence { get{ return m_ProcedureCodeSequence ; } }
		/// <summary>
		/// Returns the first item and appends an empty one only when the collection is empty, so
		/// the collection never grows past one here. On an empty collection Count goes from 0 to 1
		/// and item 0 is returned; a second call returns that same item.
		/// </summary>
		public PerformedProcedureStepInformationModule.ProcedureCodeSequence.Item GetAppend_ProcedureCodeSequence( ) {
			if ( m_ProcedureCodeSequence.Count == 0 ) {
				m_ProcedureCodeSequence.Append() ;
			}
			return m_ProcedureCodeSequence[0] ;
		}
		/// <summary>
		/// Throws when the collection is empty instead of appending, so reading through this method
		/// never changes the collection size.
		/// </summary>
		public PerformedProcedureStepInformationModule.ProcedureCodeSequence.Item GetFirst_ProcedureCodeSequence( ) {
			if ( m_ProcedureCodeSequence.Count == 0 )
				throw new System.ApplicationException( "ProcedureCodeSequence is empty" ) ;
			return m_ProcedureCodeSequence[0] ;
		}
		/// <summary>
		/// Returns the caller's default item when the collection is empty. Like the throwing
		/// overload, it leaves the collection untouched.
		/// </summary>
		public PerformedProcedureStepInformationModule.ProcedureCodeSequence.Item GetFirst_ProcedureCodeSequence( PerformedProcedureStepInformationModule.ProcedureCodeSequence.Item defaultValue ) {
			if ( m_ProcedureCodeSequence.Count == 0 )
				return defaultValue ;
			return m_ProcedureCodeSequence[0] ;
		}

		// (0040,0281) - Performed Procedure Step Discontinuation Reason Code Sequence
		private PerformedProcedureStepInformationModule.PerformedProcedureStepDiscontinuationReasonCodeSequence.Collection m_PerformedProcedureStepDiscontinuationReasonCodeSequence ;
		/// <summary>
		/// The discontinuation reason sequence is in group 0040 and is filled by ReadGroup0040,
		/// whereas the procedure code sequence comes from group 0008 through ReadGroup0008.
		/// </summary>
		public PerformedProcedureStepInformationModule.PerformedProcedureStepDiscontinuationReasonCodeSequence.Collection PerformedProcedureStepDiscontinuationReasonCodeSequence { get{ return m_PerformedProcedureStepDiscontinuationReasonCodeSequence ; } }
		/// <summary>
		/// Uses the same get-or-create rule as GetAppend_ProcedureCodeSequence: this method appends
		/// at most one item, and only into an empty collection.
		/// </summary>
		public PerformedProcedureStepInformationModule.PerformedProcedureStepDiscontinuationReasonCodeSequence.Item GetAppend_PerformedProcedureStepDiscontinuationReasonCodeSequence( ) {
			if ( m_PerformedProcedureStepDiscontinuationReasonCodeSequence.Count == 0 ) {
				m_PerformedProcedureStepDiscontinuationReasonCodeSequence.Append() ;
			}
			return m_PerformedProcedureStepDiscontinuationReasonCodeSequence[0] ;
		}
		public PerformedProcedureStepInformationModule.PerformedProcedureStepDiscontinuationReasonCodeSequence.Item GetFirst_PerformedProcedureStepDiscontinuationReasonCodeSequence( ) {
			if ( m_PerformedProcedureStepDiscontinuationReasonCodeSequence.Count == 0 )
				throw new System.ApplicationException( "PerformedProcedureStepDiscontinuationReasonCodeSequence is empty" ) ;
			return m_PerformedProcedureStepDiscontinuationReasonCodeSequence[0] ;
		}
		public PerformedProcedureStepInformationModule.PerformedProcedureStepDiscontinuationReasonCodeSequence.Item GetFirst_PerformedProcedureStepDiscontinuationReasonCodeSequence( PerformedProcedureStepInformationModule.PerformedProcedureStepDiscontinuationReasonCodeSequence.Item defaultValue ) {
			if ( m_PerformedProcedureStepDiscontinuationReasonCodeSequence.Count == 0 )
				return defaultValue ;
			return m_PerformedProcedureStepDiscontinuationReasonCodeSequence[0] ;
		}

		/// <summary>
		/// Create must run here because the accessors, Read, DoWrite, CopyTo and Dump all
		/// dereference the fields directly.
		/// </summary>
		public CPerformedProcedureStepInformationModule( ) {
			Create() ;
		}

		// Define element
		private void Create()
		{
			// (0040,0241) - Performed Station AE Title
			m_PerformedStationAETitle = new AE( (DataElement.DicomTag)0x00400241 ) ;
			// Every simple element starts Optional, which DoWrite treats as "send only when
			// filled": with Count 0 the element is left out, and with Count 1 it is added. A
			// caller can change this to ReqEmpty to emit an empty element, or to DontSend to
			// suppress it.
			m_PerformedStationAETitle.Mandatory = DataElement.Mandatories.Optional;

			// (0040,0242) - Performed Station Name
			m_PerformedStationName = new SH( (DataElement.DicomTag)0x00400242 ) ;
			m_PerformedStationName.Mandatory = DataElement.Mandatories.Optional;

			// (0040,0243) - Peformed Location
			m_PerformedLocation = new SH( (DataElement.DicomTag)0x00400243 ) ;
			m_PerformedLocation.Mandatory = DataElement.Mandatories.Optional;

			// (0040,0244) - Performed Procedure Step Start Date
			m_PerformedProcedureStepStartDate = new DA( (DataElement.DicomTag)0x00400244 ) ;
			m_PerformedProcedureStepStartDate.Mandatory = DataElement.Mandatories.Optional;

			// (0040,0245) - Performed Procedure Step Start Time
			m_PerformedProcedureStepStartTime = new TM( (DataElement.DicomTag)0x00400245 ) ;
			m_PerformedProcedureStepStartTime.Mandatory = DataElement.Mandatories.Optional;

			// (0040,0253) - Performed Procedure Step ID
			m_PerformedProcedureStepID = new SH( (DataElement.DicomTag)0x00400253 ) ;
			m_PerformedProcedureStepID.Mandatory = DataElement.Mandatories.Optional;

			// (0040,0250) - Performed Procedure Step End Date
			m_PerformedProcedureStepEndDate = new DA( (DataElement.DicomTag)0x00400250 ) ;
			m_PerformedProcedureStepEndDate.Mandatory = DataElement.Mandatories.Optional;

			// (0040,0251) - Performed Procedure Step End Time
			m_PerformedProcedureStepEndTime = new TM( (DataElement.DicomTag)0x00400251 ) ;
			m_PerformedProcedureStepEndTime.Mandatory = DataElement.Mandatories.Optional;

			// (0040,0252) - Performed Procedure Step Status
			m_PerformedProcedureStepStatus = new CS( (DataElement.DicomTag)0x00400252 ) ;
			m_PerformedProcedureStepStatus.Mandatory = DataElement.Mandatories.Optional;

			// (0040,0254) - Performed Procedure Step Description
			m_PerformedProcedureStepDescription = new LO( (DataElement.DicomTag)0x00400254 ) ;
			m_PerformedProcedureStepDescription.Mandatory = DataElement.Mandatories.Optional;

			// (0040,0280) - Comments On The Performed Procedure Step
			m_CommentsOnThePerformedProcedureStep = new ST( (DataElement.DicomTag)0x00400280 ) ;
			m_CommentsOnThePerformedProcedureStep.Mandatory = DataElement.Mandatories.Optional;

			// (0040,0255) - Performed Procedure Type Description
			m_PerformedProcedureTypeDescription = new LO( (DataElement.DicomTag)0x00400255 ) ;
			// Only the twelve simple elements get a Mandatory value here. The two sequence
			// collections created next keep whatever setting their own constructors give, and
			// DoWrite checks that setting the same way.
			m_PerformedProcedureTypeDescription.Mandatory = DataElement.Mandatories.Optional;

			// (0008,1032) - Procedure Code Sequence
			m_ProcedureCodeSequence = new PerformedProcedureStepInformationModule.ProcedureCodeSequence.Collection();

			// (0040,0281) - Performed Procedure Step Discontinuation Reason Code Sequence
			m_PerformedProcedureStepDiscontinuationReasonCodeSequence = new PerformedProcedureStepInformationModule.PerformedProcedureStepDiscontinuationReasonCodeSequence.Collection();

		}
		
		// Validate
		public void Validate()
		{
			// (0040,0241) - Performed Station AE Title
			m_PerformedStationAETitle.ValidateCount() ;

			// (0040,0242) - Performed Station Name
			m_PerformedStationName.ValidateCount() ;

			// (0040,0243) - Peformed Location
			m_PerformedLocation.ValidateCount() ;

			// (0040,0244) - Performed Procedure Step Start Date
			m_PerformedProcedureStepStartDate.ValidateCount() ;

			// (0040,0245) - Performed Procedure Step Start Time
			m_PerformedProcedureStepStartTime.ValidateCount() ;

			// (0040,0253) - Performed Procedure Step ID
			m_PerformedProcedureStepID.ValidateCount() ;

			// (0040,0250) - Performed Procedure Step End Date
			m_PerformedProcedureStepEndDate.ValidateCount() ;

			// (0040,0251) - Performed Procedure Step End Time
			m_PerformedProcedureStepEndTime.ValidateCount() ;

			// (0040,0252) - Performed Procedure Step Status
			m_PerformedProcedureStepStatus.ValidateCount() ;

			// (0040,0254) - Performed Procedure Step Description
			m_PerformedProcedureStepDescription.ValidateCount() ;

			// (0040,0280) - Comments On The Performed Procedure Step
			m_CommentsOnThePerformedProcedureStep.ValidateCount() ;

			// (0040,0255) - Performed Procedure Type Description
			m_PerformedProcedureTypeDescription.ValidateCount() ;

			// (0008,1032) - Procedure Code Sequence
			m_ProcedureCodeSequence.Validate() ;

			// (0040,0281) - Performed Procedure Step Discontinuation Reason Code Sequence
			m_PerformedProcedureStepDiscontinuationReasonCodeSequence.Validate() ;

		}
		
		// private function Read
		private void ReadGroup0040( Group group ) {
			// Elements are matched by element number only. Read has already chosen the group, so
			// 0x0241 here means (0040,0241).
			foreach ( DataElementBase de in group ) {
				switch( de.Tag.Element ) {

					// (0040,0241) - Performed Station AE Title
					case 0x00000241: {
						// The types array lists the element class accepted for this field. It is
						// passed along with the field by reference, so SetDataElement is able to
						// replace the field object itself.
						Type[] types = { typeof( DataElement.AE ) } ;
						SetDataElement( ref m_PerformedStationAETitle, de, types ) ;
						break ;
					}

					// (0040,0242) - Performed Station Name
					case 0x00000242: {
						Type[] types = { typeof( DataElement.SH ) } ;
						SetDataElement( ref m_PerformedStationName, de, types ) ;
						break ;
					}

					// (0040,0243) - Peformed Location
					case 0x00000243: {
						Type[] types = { typeof( DataElement.SH ) } ;
						SetDataElement( ref m_PerformedLocation, de, types ) ;
						break ;
					}

					// (0040,0244) - Performed Procedure Step Start Date
					case 0x00000244: {
						Type[] types = { typeof( DataElement.DA ) } ;
						SetDataElement( ref m_PerformedProcedureStepStartDate, de, types ) ;
						break ;
					}

					// (0040,0245) - Performed Procedure Step Start Time
					case 0x00000245: {
						Type[] types = { typeof( DataElement.TM ) } ;
						SetDataElement( ref m_PerformedProcedureStepStartTime, de, types ) ;
						break ;
					}

					// (0040,0253) - Performed Procedure Step ID
					case 0x00000253: {
						Type[] types = { typeof( DataElement.SH ) } ;
						SetDataElement( ref m_PerformedProcedureStepID, de, types ) ;
						break ;
					}

					// (0040,0250) - Performed Procedure Step End Date
					case 0x00000250: {
						Type[] types = { typeof( DataElement.DA ) } ;
						SetDataElement( ref m_PerformedProcedureStepEndDate, de, types ) ;
						break ;
					}

					// (0040,0251) - Performed Procedure Step End Time
					case 0x00000251: {
						Type[] types = { typeof( DataElement.TM ) } ;
						SetDataElement( ref m_PerformedProcedureStepEndTime, de, types ) ;
						break ;
					}

					// (0040,0252) - Performed Procedure Step Status
					case 0x00000252: {
						Type[] types = { typeof( DataElement.CS ) } ;
						SetDataElement( ref m_PerformedProcedureStepStatus, de, types ) ;
						break ;
					}

					// (0040,0254) - Performed Procedure Step Description
					case 0x00000254: {
						Type[] types = { typeof( DataElement.LO ) } ;
						SetDataElement( ref m_PerformedProcedureStepDescription, de, types ) ;
						break ;
					}

					// (0040,0280) - Comments On The Performed Procedure Step
					case 0x00000280: {
						Type[] types = { typeof( DataElement.ST ) } ;
						SetDataElement( ref m_CommentsOnThePerformedProcedureStep, de, types ) ;
						break ;
					}

					// (0040,0255) - Performed Procedure Type Description
					case 0x00000255: {
						Type[] types = { typeof( DataElement.LO ) } ;
						SetDataElement( ref m_PerformedProcedureTypeDescription, de, types ) ;
						break ;
					}

					// (0040,0281) - Performed Procedure Step Discontinuation Reason Code Sequence
					case 0x00000281: {
						// The discontinuation sequence is read only when the element is an SQ. Any
						// other element with this tag is skipped, and the collection keeps its
						// current items.
						if ( de is DataElement.SQ ) {
							m_PerformedProcedureStepDiscontinuationReasonCodeSequence.Read( (DataElement.SQ) de ) ;
						}
						break ;
					}

					// ----------------------------
					// not used element
					// ----------------------------

					case 0x00000246: {
						// Elements 0246 through 024F are matched but change nothing, the same
						// outcome as an element number with no case at all, such as 0x0260.
						break ;
					}

					case 0x00000247: {
						break ;
					}

					case 0x00000248: {
						break ;
					}

					case 0x00000249: {
						break ;
					}

					case 0x0000024A: {
						break ;
					}

					case 0x0000024B: {
						break ;
					}

					case 0x0000024C: {
						break ;
					}

					case 0x0000024D: {
						break ;
					}

					case 0x0000024E: {
						break ;
					}

					case 0x0000024F: {
						break ;
					}


				}
			}
		}
		// private function Read
		private void ReadGroup0008( Group group ) {
			// Group 0008 carries only one field of this module, the Procedure Code Sequence. Every
			// other group 0008 element passes through the loop untouched.
			foreach ( DataElementBase de in group ) {
				switch( de.Tag.Element ) {

					// (0008,1032) - Procedure Code Sequence
					case 0x00001032: {
						// The type test guards the cast. A non-sequence element with tag
						// (0008,1032) is ignored rather than raising an invalid cast.
						if ( de is DataElement.SQ ) {
							m_ProcedureCodeSequence.Read( (DataElement.SQ) de ) ;
						}
						break ;
					}

				}
			}
		}

		// function Read
		public override void Read( DataElement.Sequence inputMsg )
		{
			// The base class reads its own part of the message first. This module then scans every
			// group, so for a message with groups 0008, 0010 and 0040 the first and last are
			// handled and 0010 is ignored.
			base.Read( inputMsg ) ;
			foreach ( Group group in inputMsg ) {
				// Group numbers are compared as plain numbers, so each group is routed at most
				// once per visit. Two separate Group objects with the same number would both be
				// read, in message order.
				switch( group.GroupNumber ) {
				case 0x0008:
					ReadGroup0008( group) ;
					break ;
				case 0x0040:
					ReadGroup0040( group) ;
					break ;
				}
			}
		}
		
		// function write
		public override void DoWrite( Sequence outputMsg )
		{
			// Base output is added first, then the fields in declaration order, which is not
			// strictly ascending by tag: 0253 is added before 0250, and 0280 before 0255.
			base.DoWrite( outputMsg ) ;

			// (0040,0241) - Performed Station AE Title
			if ( m_PerformedStationAETitle.Mandatory != DataElement.Mandatories.DontSend ) {
				// A two-stage test. DontSend always suppresses the element. Otherwise ReqEmpty
				// forces it out even with no values, and any other setting, such as the Optional
				// set in Create, sends it only when Count is above 0.
				if ( m_PerformedStationAETitle.Mandatory == DataElement.Mandatories.ReqEmpty || m_PerformedStationAETitle.Count > 0 ) {
					outputMsg.Add( m_PerformedStationAETitle, DataElement.Sequence.DupFlag.Replace ) ;
				}
			}

			// (0040,0242) - Performed Station Name
			if ( m_PerformedStationName.Mandatory != DataElement.Mandatories.DontSend ) {
				if ( m_PerformedStationName.Mandatory == DataElement.Mandatories.ReqEmpty || m_PerformedStationName.Count > 0 ) {
					outputMsg.Add( m_PerformedStationName, DataElement.Sequence.DupFlag.Replace ) ;
				}
			}

			// (0040,0243) - Peformed Location
			if ( m_PerformedLocation.Mandatory != DataElement.Mandatories.DontSend ) {
				if ( m_PerformedLocation.Mandatory == DataElement.Mandatories.ReqEmpty || m_PerformedLocation.Count > 0 ) {
					outputMsg.Add( m_PerformedLocation, DataElement.Sequence.DupFlag.Replace ) ;
				}
			}

			// (0040,0244) - Performed Procedure Step Start Date
			if ( m_PerformedProcedureStepStartDate.Mandatory != DataElement.Mandatories.DontSend ) {
				if ( m_PerformedProcedureStepStartDate.Mandatory == DataElement.Mandatories.ReqEmpty || m_PerformedProcedureStepStartDate.Count > 0 ) {
					outputMsg.Add( m_PerformedProcedureStepStartDate, DataElement.Sequence.DupFlag.Replace ) ;
				}
			}

			// (0040,0245) - Performed Procedure Step Start Time
			if ( m_PerformedProcedureStepStartTime.Mandatory != DataElement.Mandatories.DontSend ) {
				if ( m_PerformedProcedureStepStartTime.Mandatory == DataElement.Mandatories.ReqEmpty || m_PerformedProcedureStepStartTime.Count > 0 ) {
					outputMsg.Add( m_PerformedProcedureStepStartTime, DataElement.Sequence.DupFlag.Replace ) ;
				}
			}

			// (0040,0253) - Performed Procedure Step ID
			if ( m_PerformedProcedureStepID.Mandatory != DataElement.Mandatories.DontSend ) {
				if ( m_PerformedProcedureStepID.Mandatory == DataElement.Mandatories.ReqEmpty || m_PerformedProcedureStepID.Count > 0 ) {
					outputMsg.Add( m_PerformedProcedureStepID, DataElement.Sequence.DupFlag.Replace ) ;
				}
			}

			// (0040,0250) - Performed Procedure Step End Date
			if ( m_PerformedProcedureStepEndDate.Mandatory != DataElement.Mandatories.DontSend ) {
				if ( m_PerformedProcedureStepEndDate.Mandatory == DataElement.Mandatories.ReqEmpty || m_PerformedProcedureStepEndDate.Count > 0 ) {
					outputMsg.Add( m_PerformedProcedureStepEndDate, DataElement.Sequence.DupFlag.Replace ) ;
				}
			}

			// (0040,0251) - Performed Procedure Step End Time
			if ( m_PerformedProcedureStepEndTime.Mandatory != DataElement.Mandatories.DontSend ) {
				if ( m_PerformedProcedureStepEndTime.Mandatory == DataElement.Mandatories.ReqEmpty || m_PerformedProcedureStepEndTime.Count > 0 ) {
					outputMsg.Add( m_PerformedProcedureStepEndTime, DataElement.Sequence.DupFlag.Replace ) ;
				}
			}

			// (0040,0252) - Performed Procedure Step Status
			if ( m_PerformedProcedureStepStatus.Mandatory != DataElement.Mandatories.DontSend ) {
				if ( m_PerformedProcedureStepStatus.Mandatory == DataElement.Mandatories.ReqEmpty || m_PerformedProcedureStepStatus.Count > 0 ) {
					outputMsg.Add( m_PerformedProcedureStepStatus, DataElement.Sequence.DupFlag.Replace ) ;
				}
			}

			// (0040,0254) - Performed Procedure Step Description
			if ( m_PerformedProcedureStepDescription.Mandatory != DataElement.Mandatories.DontSend ) {
				if ( m_PerformedProcedureStepDescription.Mandatory == DataElement.Mandatories.ReqEmpty || m_PerformedProcedureStepDescription.Count > 0 ) {
					outputMsg.Add( m_PerformedProcedureStepDescription, DataElement.Sequence.DupFlag.Replace ) ;
				}
			}

			// (0040,0280) - Comments On The Performed Procedure Step
			if ( m_CommentsOnThePerformedProcedureStep.Mandatory != DataElement.Mandatories.DontSend ) {
				if ( m_CommentsOnThePerformedProcedureStep.Mandatory == DataElement.Mandatories.ReqEmpty || m_CommentsOnThePerformedProcedureStep.Count > 0 ) {
					outputMsg.Add( m_CommentsOnThePerformedProcedureStep, DataElement.Sequence.DupFlag.Replace ) ;
				}
			}

			// (0040,0255) - Performed Procedure Type Description
			if ( m_PerformedProcedureTypeDescription.Mandatory != DataElement.Mandatories.DontSend ) {
				if ( m_PerformedProcedureTypeDescription.Mandatory == DataElement.Mandatories.ReqEmpty || m_PerformedProcedureTypeDescription.Count > 0 ) {
					outputMsg.Add( m_PerformedProcedureTypeDescription, DataElement.Sequence.DupFlag.Replace ) ;
				}
			}

			// (0008,1032) - Procedure Code Sequence
			if ( m_ProcedureCodeSequence.Mandatory != DataElement.Mandatories.DontSend ) {
				// Sequences follow the same rule but write themselves through Write instead of
				// outputMsg.Add. An empty Optional collection therefore adds nothing to the
				// message.
				if ( m_ProcedureCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_ProcedureCodeSequence.Count > 0 ) {
					m_ProcedureCodeSequence.Write( outputMsg ) ;
				}
			}

			// (0040,0281) - Performed Procedure Step Discontinuation Reason Code Sequence
			if ( m_PerformedProcedureStepDiscontinuationReasonCodeSequence.Mandatory != DataElement.Mandatories.DontSend ) {
				if ( m_PerformedProcedureStepDiscontinuationReasonCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_PerformedProcedureStepDiscontinuationReasonCodeSequence.Count > 0 ) {
					m_PerformedProcedureStepDiscontinuationReasonCodeSequence.Write( outputMsg ) ;
				}
			}
		}
		
		// Copy to
		public CPerformedProcedureStepInformationModule CopyTo( CPerformedProcedureStepInformationModule to ) {
			// Fills a target the caller supplies and returns it, so Copy can chain the call. Each
			// target field is assigned the result of the matching field's Copy, so element objects
			// held by the target before the call are dropped.
			base.CopyTo( to ) ;

			// (0040,0241) - Performed Station AE Title
			to.m_PerformedStationAETitle = (AE) m_PerformedStationAETitle.Copy() ;

			// (0040,0242) - Performed Station Name
			to.m_PerformedStationName = (SH) m_PerformedStationName.Copy() ;

			// (0040,0243) - Peformed Location
			to.m_PerformedLocation = (SH) m_PerformedLocation.Copy() ;

			// (0040,0244) - Performed Procedure Step Start Date
			to.m_PerformedProcedureStepStartDate = (DA) m_PerformedProcedureStepStartDate.Copy() ;

			// (0040,0245) - Performed Procedure Step Start Time
			to.m_PerformedProcedureStepStartTime = (TM) m_PerformedProcedureStepStartTime.Copy() ;

			// (0040,0253) - Performed Procedure Step ID
			to.m_PerformedProcedureStepID = (SH) m_PerformedProcedureStepID.Copy() ;

			// (0040,0250) - Performed Procedure Step End Date
			to.m_PerformedProcedureStepEndDate = (DA) m_PerformedProcedureStepEndDate.Copy() ;

			// (0040,0251) - Performed Procedure Step End Time
			to.m_PerformedProcedureStepEndTime = (TM) m_PerformedProcedureStepEndTime.Copy() ;

			// (0040,0252) - Performed Procedure Step Status
			to.m_PerformedProcedureStepStatus = (CS) m_PerformedProcedureStepStatus.Copy() ;

			// (0040,0254) - Performed Procedure Step Description
			to.m_PerformedProcedureStepDescription = (LO) m_PerformedProcedureStepDescription.Copy() ;

			// (0040,0280) - Comments On The Performed Procedure Step
			to.m_CommentsOnThePerformedProcedureStep = (ST) m_CommentsOnThePerformedProcedureStep.Copy() ;

			// (0040,0255) - Performed Procedure Type Description
			to.m_PerformedProcedureTypeDescription = (LO) m_PerformedProcedureTypeDescription.Copy() ;

			// (0008,1032) - Procedure Code Sequence
			to.m_ProcedureCodeSequence = m_ProcedureCodeSequence.Copy() ;

			// (0040,0281) - Performed Procedure Step Discontinuation Reason Code Sequence
			to.m_PerformedProcedureStepDiscontinuationReasonCodeSequence = m_PerformedProcedureStepDiscontinuationReasonCodeSequence.Copy() ;

			// Returning the target allows one expression to build and fill a copy, as Copy does.
			return to ;
		}
		/// <summary>
		/// Builds a fresh module, whose constructor has already allocated every field, and then
		/// CopyTo overwrites all fourteen of those fields.
		/// </summary>
		public override object Copy() {
			return CopyTo( new CPerformedProcedureStepInformationModule() ) ;
		}
	
		// Dump
		public string Dump( string margin ) {
			// For every field, appends a heading line indented by the margin plus two spaces, then
			// the element's own dump at that deeper margin. With margin "M" the first heading is
			// "M  PerformedStationAETitle" followed by a carriage return and line feed.
			try {
				StringBuilder buf = new StringBuilder() ;
				// (0040,0241) - Performed Station AE Title
				buf.Append( margin + "  PerformedStationAETitle\r\n" ) ;
				buf.Append( m_PerformedStationAETitle.Dump( margin + "  " ) ) ;

				// (0040,0242) - Performed Station Name
				buf.Append( margin + "  PerformedStationName\r\n" ) ;
				buf.Append( m_PerformedStationName.Dump( margin + "  " ) ) ;

				// (0040,0243) - Peformed Location
				buf.Append( margin + "  PerformedLocation\r\n" ) ;
				buf.Append( m_PerformedLocation.Dump( margin + "  " ) ) ;

				// (0040,0244) - Performed Procedure Step Start Date
				buf.Append( margin + "  PerformedProcedureStepStartDate\r\n" ) ;
				buf.Append( m_PerformedProcedureStepStartDate.Dump( margin + "  " ) ) ;

				// (0040,0245) - Performed Procedure Step Start Time
				buf.Append( margin + "  PerformedProcedureStepStartTime\r\n" ) ;
				buf.Append( m_PerformedProcedureStepStartTime.Dump( margin + "  " ) ) ;

				// (0040,0253) - Performed Procedure Step ID
				buf.Append( margin + "  PerformedProcedureStepID\r\n" ) ;
				buf.Append( m_PerformedProcedureStepID.Dump( margin + "  " ) ) ;

				// (0040,0250) - Performed Procedure Step End Date
				buf.Append( margin + "  PerformedProcedureStepEndDate\r\n" ) ;
				buf.Append( m_PerformedProcedureStepEndDate.Dump( margin + "  " ) ) ;

				// (0040,0251) - Performed Procedure Step End Time
				buf.Append( margin + "  PerformedProcedureStepEndTime\r\n" ) ;
				buf.Append( m_PerformedProcedureStepEndTime.Dump( margin + "  " ) ) ;

				// (0040,0252) - Performed Procedure Step Status
				buf.Append( margin + "  PerformedProcedureStepStatus\r\n" ) ;
				buf.Append( m_PerformedProcedureStepStatus.Dump( margin + "  " ) ) ;

				// (0040,0254) - Performed Procedure Step Description
				buf.Append( margin + "  PerformedProcedureStepDescription\r\n" ) ;
				buf.Append( m_PerformedProcedureStepDescription.Dump( margin + "  " ) ) ;

				// (0040,0280) - Comments On The Performed Procedure Step
				buf.Append( margin + "  CommentsOnThePerformedProcedureStep\r\n" ) ;
				buf.Append( m_CommentsOnThePerformedProcedureStep.Dump( margin + "  " ) ) ;

				// (0040,0255) - Performed Procedure Type Description
				buf.Append( margin + "  PerformedProcedureTypeDescription\r\n" ) ;
				buf.Append( m_PerformedProcedureTypeDescription.Dump( margin + "  " ) ) ;

				// (0008,1032) - Procedure Code Sequence
				buf.Append( margin + "  ProcedureCodeSequence\r\n" ) ;
				buf.Append( m_ProcedureCodeSequence.Dump( margin + "  " ) ) ;

				// (0040,0281) - Performed Procedure Step Discontinuation Reason Code Sequence
				buf.Append( margin + "  PerformedProcedureStepDiscontinuationReasonCodeSequence\r\n" ) ;
				buf.Append( m_PerformedProcedureStepDiscontinuationReasonCodeSequence.Dump( margin + "  " ) ) ;
		
				// Reached only when every field dumped without an exception.
				return buf.ToString() ;
			}
			catch ( System.Exception ex ) {
				// If any field's Dump throws, the partial text is discarded. The exception is
				// logged only when the subsystem's Error level is enabled.
				if( LogInfo.Subsystem.CheckLevel( Logger.LogLevel.Error ) ) {
					Logger.LogMsg.Error( LogInfo.Subsystem, ex ) ;
				}
			}
			// Callers get this fixed marker instead of an exception, so they need to compare the
			// result with it to detect a failed dump.
			return "*** Dump Error ***" ;
		}
	}
}

/*
 * Holds the visit admission data elements: three referring-physician values, an identification
 * sequence, a diagnosis description, a diagnosis code sequence, and a route, date and time of
 * admission. The constructor builds every field through Create. Read then routes elements from
 * groups 0x0008 and 0x0038 of an input Sequence into those fields by element number. The Set_ and
 * GetFirst_ accessors treat each scalar field as holding one value, and GetAppend_ does the same
 * for the two sequences. DoWrite, CopyTo, Validate and Dump each walk the same nine fields in the
 * same order, and DoWrite decides per field from its Mandatory setting whether it is emitted.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.VisitAdmissionModule;
using AdmittingDiagnosesCodeSequence = LorbeRio.Common.Lib.IOD.Module.VisitAdmissionModule.AdmittingDiagnosesCodeSequence;
using ReferringPhysicianIdentificationSequence = LorbeRio.Common.Lib.IOD.Module.VisitAdmissionModule.ReferringPhysicianIdentificationSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
  /// <summary>
  /// C.7.16.1 Visit Admission Module
  /// </summary>
  public class CVisitAdmissionModule // C.7.16.1
     : IODModuleBase
  {
    /// <summary>
    /// Scalar element holders; Create builds each with its own DicomTag, and SetDataElement may
    /// later replace one during Read because it is passed by ref.
    /// </summary>
    PN m_ReferringPhysiciansName;
    ST m_ReferringPhysiciansAddress;
    SH m_ReferringPhysiciansTelephoneNumbers;
    /// <summary>
    /// Sequence fields are collections of items rather than single elements, so Read, DoWrite and
    /// Validate handle them through the collection's own Read, Write and Validate.
    /// </summary>
    ReferringPhysicianIdentificationSequence.Collection m_ReferringPhysicianIdentificationSequence;
    LO m_AdmittingDiagnosesDescription;
    AdmittingDiagnosesCodeSequence.Collection m_AdmittingDiagnosesCodeSequence;
    LO m_RouteOfAdmissions;
    DA m_AdmittingDate;
    TM m_AdmittingTime;

    #region DataElemet
    public PN ReferringPhysiciansName { get { return m_ReferringPhysiciansName; } }
    /// <summary>
    /// Clears any existing values and then sets the count to one before assigning index 0, so after
    /// the call the element holds exactly the given name; a second call replaces rather than
    /// appends.
    /// </summary>
    public void Set_ReferringPhysiciansName ( PersonName value )
    {
      m_ReferringPhysiciansName.Empty();
      m_ReferringPhysiciansName.Count = 1;
      m_ReferringPhysiciansName[0] = value;
    }
    /// <summary>
    /// Returns the caller's default when no value is present, so reading an unset or empty element
    /// never throws; compare the parameterless overload below.
    /// </summary>
    public PersonName GetFirst_ReferringPhysiciansName ( PersonName defaultValue )
    {
      if ( m_ReferringPhysiciansName.Count == 0 ) return defaultValue;
      return m_ReferringPhysiciansName[0];
    }
    /// <summary>
    /// Throws ApplicationException when the element has no value, so use it only where presence has
    /// been ensured, for example after Set_ReferringPhysiciansName or a Read that found the
    /// element.
    /// </summary>
    public PersonName GetFirst_ReferringPhysiciansName ()
    {
      if ( m_ReferringPhysiciansName.Count == 0 ) throw new ApplicationException("ReferringPhysiciansName is empty");
      return m_ReferringPhysiciansName[0];
    }

    public ST ReferringPhysiciansAddress { get { return m_ReferringPhysiciansAddress; } }
    /// <summary>
    /// Same replace-with-one-value pattern as Set_ReferringPhysiciansName: with existing values "A"
    /// and "B", passing "C" leaves Count 1 holding "C".
    /// </summary>
    public void Set_ReferringPhysiciansAddress ( string value )
    {
      m_ReferringPhysiciansAddress.Empty();
      m_ReferringPhysiciansAddress.Count = 1;
      m_ReferringPhysiciansAddress[0] = value;
    }
    /// <summary>
    /// Falls back to defaultValue on Count 0; otherwise returns only the first of possibly several
    /// values.
    /// </summary>
    public string GetFirst_ReferringPhysiciansAddress ( string defaultValue )
    {
      if ( m_ReferringPhysiciansAddress.Count == 0 ) return defaultValue;
      return m_ReferringPhysiciansAddress[0];
    }
    public string GetFirst_ReferringPhysiciansAddress ()
    {
      if ( m_ReferringPhysiciansAddress.Count == 0 ) throw new ApplicationException("ReferringPhysiciansAddress is empty");
      return m_ReferringPhysiciansAddress[0];
    }

    public SH ReferringPhysiciansTelephoneNumbers { get { return m_ReferringPhysiciansTelephoneNumbers; } }
    /// <summary>
    /// Stores one string only, so several numbers must be put in that single value or added through
    /// the SH object itself.
    /// </summary>
    public void Set_ReferringPhysiciansTelephoneNumbers ( string value )
    {
      m_ReferringPhysiciansTelephoneNumbers.Empty();
      m_ReferringPhysiciansTelephoneNumbers.Count = 1;
      m_ReferringPhysiciansTelephoneNumbers[0] = value;
    }
    public string GetFirst_ReferringPhysiciansTelephoneNumbers ( string defaultValue )
    {
      if ( m_ReferringPhysiciansTelephoneNumbers.Count == 0 ) return defaultValue;
      return m_ReferringPhysiciansTelephoneNumbers[0];
    }
    public string GetFirst_ReferringPhysiciansTelephoneNumbers ()
    {
      if ( m_ReferringPhysiciansTelephoneNumbers.Count == 0 ) throw new ApplicationException("ReferringPhysiciansTelephoneNumbers is empty");
      return m_ReferringPhysiciansTelephoneNumbers[0];
    }

    public ReferringPhysicianIdentificationSequence.Collection ReferringPhysicianIdentificationSequence { get { return m_ReferringPhysicianIdentificationSequence; } }
    /// <summary>
    /// Appends an item only when the collection is empty and always returns index 0. Repeated calls
    /// therefore return the same first item and never add a second one.
    /// </summary>
    public ReferringPhysicianIdentificationSequence.Item GetAppend_ReferringPhysicianIdentificationSequence ()
    {
      if ( m_ReferringPhysicianIdentificationSequence.Count == 0 ) m_ReferringPhysicianIdentificationSequence.Append();
      return m_ReferringPhysicianIdentificationSequence[0];
    }
    /// <summary>
    /// Throws when the sequence holds no items; the overload below returns a default instead.
    /// </summary>
    public ReferringPhysicianIdentificationSequence.Item GetFirst_ReferringPhysicianIdentificationSequence ()
    {
      if ( m_ReferringPhysicianIdentificationSequence.Count == 0 ) throw new ApplicationException("ReferringPhysicianIdentificationSequence is empty");
      return m_ReferringPhysicianIdentificationSequence[0];
    }
    public ReferringPhysicianIdentificationSequence.Item GetFirst_ReferringPhysicianIdentificationSequence ( ReferringPhysicianIdentificationSequence.Item defaultValue )
    {
      if ( m_ReferringPhysicianIdentificationSequence.Count == 0 ) return defaultValue;
      return m_ReferringPhysicianIdentificationSequence[0];
    }

    public LO AdmittingDiagnosesDescription { get { return m_AdmittingDiagnosesDescription; } }
    /// <summary>
    /// Replaces all existing values with the single given description.
    /// </summary>
    public void Set_AdmittingDiagnosesDescription ( string value )
    {
      m_AdmittingDiagnosesDescription.Empty();
      m_AdmittingDiagnosesDescription.Count = 1;
      m_AdmittingDiagnosesDescription[0] = value;
    }
    public string GetFirst_AdmittingDiagnosesDescription ( string defaultValue )
    {
      if ( m_AdmittingDiagnosesDescription.Count == 0 ) return defaultValue;
      return m_AdmittingDiagnosesDescription[0];
    }
    public string GetFirst_AdmittingDiagnosesDescription ()
    {
      if ( m_AdmittingDiagnosesDescription.Count == 0 ) throw new ApplicationException("AdmittingDiagnosesDescription is empty");
      return m_AdmittingDiagnosesDescription[0];
    }

    public AdmittingDiagnosesCodeSequence.Collection AdmittingDiagnosesCodeSequence { get { return m_AdmittingDiagnosesCodeSequence; } }
    /// <summary>
    /// Like GetAppend_ReferringPhysicianIdentificationSequence: creates the first item on demand
    /// and hands back that same item on later calls.
    /// </summary>
    public AdmittingDiagnosesCodeSequence.Item GetAppend_AdmittingDiagnosesCodeSequence ()
    {
      if ( m_AdmittingDiagnosesCodeSequence.Count == 0 ) m_AdmittingDiagnosesCodeSequence.Append();
      return m_AdmittingDiagnosesCodeSequence[0];
    }
    public AdmittingDiagnosesCodeSequence.Item GetFirst_AdmittingDiagnosesCodeSequence ()
    {
      if ( m_AdmittingDiagnosesCodeSequence.Count == 0 ) throw new ApplicationException("AdmittingDiagnosesCodeSequence is empty");
      return m_AdmittingDiagnosesCodeSequence[0];
    }
    public AdmittingDiagnosesCodeSequence.Item GetFirst_AdmittingDiagnosesCodeSequence ( AdmittingDiagnosesCodeSequence.Item defaultValue )
    {
      if ( m_AdmittingDiagnosesCodeSequence.Count == 0 ) return defaultValue;
      return m_AdmittingDiagnosesCodeSequence[0];
    }

    public LO RouteOfAdmissions { get { return m_RouteOfAdmissions; } }
    /// <summary>
    /// Replaces all existing values with the single given route.
    /// </summary>
    public void Set_RouteOfAdmissions ( string value )
    {
      m_RouteOfAdmissions.Empty();
      m_RouteOfAdmissions.Count = 1;
      m_RouteOfAdmissions[0] = value;
    }
    public string GetFirst_RouteOfAdmissions ( string defaultValue )
    {
      if ( m_RouteOfAdmissions.Count == 0 ) return defaultValue;
      return m_RouteOfAdmissions[0];
    }
    public string GetFirst_RouteOfAdmissions ()
    {
      if ( m_RouteOfAdmissions.Count == 0 ) throw new ApplicationException("RouteOfAdmissions is empty");
      return m_RouteOfAdmissions[0];
    }

    public DA AdmittingDate { get { return m_AdmittingDate; } }
    /// <summary>
    /// Date and time are both stored as DicomDateTime, and the field's DA or TM type decides how
    /// the value is held; this setter only replaces the single value.
    /// </summary>
    public void Set_AdmittingDate ( DicomDateTime value )
    {
      m_AdmittingDate.Empty();
      m_AdmittingDate.Count = 1;
      m_AdmittingDate[0] = value;
    }
    public DicomDateTime GetFirst_AdmittingDate ( DicomDateTime defaultValue )
    {
      if ( m_AdmittingDate.Count == 0 ) return defaultValue;
      return m_AdmittingDate[0];
    }
    public DicomDateTime GetFirst_AdmittingDate ()
    {
      if ( m_AdmittingDate.Count == 0 ) throw new ApplicationException("AdmittingDate is empty");
      return m_AdmittingDate[0];
    }

    public TM AdmittingTime { get { return m_AdmittingTime; } }
    /// <summary>
    /// Same single-value replacement as Set_AdmittingDate, applied to the TM field.
    /// </summary>
    public void Set_AdmittingTime ( DicomDateTime value )
    {
      m_AdmittingTime.Empty();
      m_AdmittingTime.Count = 1;
      m_AdmittingTime[0] = value;
    }
    public DicomDateTime GetFirst_AdmittingTime ( DicomDateTime defaultValue )
    {
      if ( m_AdmittingTime.Count == 0 ) return defaultValue;
      return m_AdmittingTime[0];
    }
    public DicomDateTime GetFirst_AdmittingTime ()
    {
      if ( m_AdmittingTime.Count == 0 ) throw new ApplicationException("AdmittingTime is empty");
      return m_AdmittingTime[0];
    }

    #endregion

    /// <summary>
    /// All fields must exist before any accessor, Read or DoWrite is used, so construction always
    /// runs Create.
    /// </summary>
    public CVisitAdmissionModule ()
    {
      Create();
    }
    /// <summary>
    /// Every scalar field is marked Optional here. The two sequence collections are not given a
    /// Mandatory value, so DoWrite uses whatever their own default is. Changing a field's Mandatory
    /// after construction changes whether DoWrite emits it.
    /// </summary>
    void Create ()
    {
      m_ReferringPhysiciansName = new PN( DicomTag.ReferringPhysicianName );
      m_ReferringPhysiciansName.Mandatory = Mandatories.Optional; //3  C.7.16.1-1
      m_ReferringPhysiciansAddress = new ST( DicomTag.ReferringPhysicianAddress );
      m_ReferringPhysiciansAddress.Mandatory = Mandatories.Optional; //3  C.7.16.1-1
      m_ReferringPhysiciansTelephoneNumbers = new SH( DicomTag.ReferringPhysicianTelephoneNumbers );
      m_ReferringPhysiciansTelephoneNumbers.Mandatory = Mandatories.Optional; //3  C.7.16.1-1
      m_ReferringPhysicianIdentificationSequence = new ReferringPhysicianIdentificationSequence.Collection();
      m_AdmittingDiagnosesDescription = new LO( DicomTag.AdmittingDiagnosesDescription );
      m_AdmittingDiagnosesDescription.Mandatory = Mandatories.Optional; //3  C.7.16.1-1
      m_AdmittingDiagnosesCodeSequence = new AdmittingDiagnosesCodeSequence.Collection();
      m_RouteOfAdmissions = new LO( DicomTag.RouteOfAdmissions );
      m_RouteOfAdmissions.Mandatory = Mandatories.Optional; //3  C C.7.16.1-1
      m_AdmittingDate = new DA( DicomTag.AdmittingDate );
      m_AdmittingDate.Mandatory = Mandatories.Optional; //3  C C.7.16.1-1
      m_AdmittingTime = new TM( DicomTag.AdmittingTime );
      m_AdmittingTime.Mandatory = Mandatories.Optional; //3  C C.7.16.1-1
    }
    /// <summary>
    /// Runs the count check on each scalar field and the collection-level check on each sequence.
    /// The code here does not catch anything, so a failure raised by one check stops the remaining
    /// checks.
    /// </summary>
    public void Validate ()
    {
      m_ReferringPhysiciansName.ValidateCount();
      m_ReferringPhysiciansAddress.ValidateCount();
      m_ReferringPhysiciansTelephoneNumbers.ValidateCount();
      m_ReferringPhysicianIdentificationSequence.Validate();
      m_AdmittingDiagnosesDescription.ValidateCount();
      m_AdmittingDiagnosesCodeSequence.Validate();
      m_RouteOfAdmissions.ValidateCount();
      m_AdmittingDate.ValidateCount();
      m_AdmittingTime.ValidateCount();
    }
    /// <summary>
    /// Handles only the elements of group 0x0008 that belong to this module; any other element
    /// number in the group falls through the switch and is ignored.
    /// </summary>
    void ReadGroup0008 ( Group group )
    {
      // Each one-element type array is passed to SetDataElement with the matching field.
      Type[] V8 = new Type[] { typeof( PN ) };
      Type[] V9 = new Type[] { typeof( ST ) };
      Type[] V10 = new Type[] { typeof( SH ) };
      Type[] V15 = new Type[] { typeof( LO ) };
      foreach ( DataElementBase de in group )
      {
        // Although named groupno, this holds the element number of the tag; the group itself was
        // already chosen by Read.
        ushort groupno = de.Tag.Element;
        switch ( groupno )
        {
          case 0x0090:
            SetDataElement( ref m_ReferringPhysiciansName, de, V8 );
            break;
          case 0x0092:
            SetDataElement( ref m_ReferringPhysiciansAddress, de, V9 );
            break;
          case 0x0094:
            SetDataElement( ref m_ReferringPhysiciansTelephoneNumbers, de, V10 );
            break;
          case 0x0096:
            // A sequence element is read only when the incoming object really is an SQ; an element
            // with this number but another type is skipped without error.
            if ( de is SQ ) m_ReferringPhysicianIdentificationSequence.Read( (SQ)de );
            break;
          case 0x1080:
            SetDataElement( ref m_AdmittingDiagnosesDescription, de, V15 );
            break;
          case 0x1084:
            if ( de is SQ ) m_AdmittingDiagnosesCodeSequence.Read( (SQ)de );
            break;
        }
      }
    }
    /// <summary>
    /// Handles the route, date and time elements from group 0x0038; unlisted element numbers are
    /// ignored.
    /// </summary>
    void ReadGroup0038 ( Group group ) // Visit_Relationship
    {
      Type[] V16 = new Type[] { typeof( LO ) };
      Type[] V17 = new Type[] { typeof( DA ) };
      Type[] V18 = new Type[] { typeof( TM ) };

      foreach ( DataElementBase de in group )
      {
        ushort groupno = de.Tag.Element;
        switch ( groupno )
        {
          case 0x0016:
            SetDataElement( ref m_RouteOfAdmissions, de, V16 );
            break;
          case 0x0020:
            SetDataElement( ref m_AdmittingDate, de, V17 );
            break;
          case 0x0021:
            SetDataElement( ref m_AdmittingTime, de, V18 );
            break;
        }
      }
    }
    /// <summary>
    /// Runs the base read first, then dispatches each group by number; groups other than 0x0008 and
    /// 0x0038 are skipped. Elements absent from the input are not touched here.
    /// </summary>
    public override void Read ( Sequence inputMsg )
    {
      base.Read( inputMsg );
      foreach ( Group group in inputMsg )
      {
        switch ( group.GroupNumber )
        {
          case 0x0008:
            ReadGroup0008( group );
            break;
          case 0x0038:
            ReadGroup0038( group );
            break;
        }
      }
    }
    /// <summary>
    /// For each field, DontSend suppresses output entirely. ReqEmpty forces output even with no
    /// value. Any other setting writes the field only when it holds at least one value. With the
    /// Optional setting from Create, an admitting date with Count 0 is skipped, while the same
    /// field set to ReqEmpty is added empty. Scalars are added with DupFlag.Replace so an existing
    /// element with the same tag is replaced; sequences write themselves into outputMsg.
    /// </summary>
    public override void DoWrite ( Sequence outputMsg )
    {
      base.DoWrite( outputMsg );
      if ( m_ReferringPhysiciansName.Mandatory != Mandatories.DontSend )
        if ( m_ReferringPhysiciansName.Mandatory == Mandatories.ReqEmpty || m_ReferringPhysiciansName.Count > 0 ) outputMsg.Add( m_ReferringPhysiciansName, Sequence.DupFlag.Replace );
      if ( m_ReferringPhysiciansAddress.Mandatory != Mandatories.DontSend )
        if ( m_ReferringPhysiciansAddress.Mandatory == Mandatories.ReqEmpty || m_ReferringPhysiciansAddress.Count > 0 ) outputMsg.Add( m_ReferringPhysiciansAddress, Sequence.DupFlag.Replace );
      if ( m_ReferringPhysiciansTelephoneNumbers.Mandatory != Mandatories.DontSend )
        if ( m_ReferringPhysiciansTelephoneNumbers.Mandatory == Mandatories.ReqEmpty || m_ReferringPhysiciansTelephoneNumbers.Count > 0 ) outputMsg.Add( m_ReferringPhysiciansTelephoneNumbers, Sequence.DupFlag.Replace );
      if ( m_ReferringPhysicianIdentificationSequence.Mandatory != Mandatories.DontSend )
        if ( m_ReferringPhysicianIdentificationSequence.Mandatory == Mandatories.ReqEmpty || m_ReferringPhysicianIdentificationSequence.Count > 0 ) m_ReferringPhysicianIdentificationSequence.Write( outputMsg );
      if ( m_AdmittingDiagnosesDescription.Mandatory != Mandatories.DontSend )
        if ( m_AdmittingDiagnosesDescription.Mandatory == Mandatories.ReqEmpty || m_AdmittingDiagnosesDescription.Count > 0 ) outputMsg.Add( m_AdmittingDiagnosesDescription, Sequence.DupFlag.Replace );
      if ( m_AdmittingDiagnosesCodeSequence.Mandatory != Mandatories.DontSend )
        if ( m_AdmittingDiagnosesCodeSequence.Mandatory == Mandatories.ReqEmpty || m_AdmittingDiagnosesCodeSequence.Count > 0 ) m_AdmittingDiagnosesCodeSequence.Write( outputMsg );
      if ( m_RouteOfAdmissions.Mandatory != Mandatories.DontSend )
        if ( m_RouteOfAdmissions.Mandatory == Mandatories.ReqEmpty || m_RouteOfAdmissions.Count > 0 ) outputMsg.Add( m_RouteOfAdmissions, Sequence.DupFlag.Replace );
      if ( m_AdmittingDate.Mandatory != Mandatories.DontSend )
        if ( m_AdmittingDate.Mandatory == Mandatories.ReqEmpty || m_AdmittingDate.Count > 0 ) outputMsg.Add( m_AdmittingDate, Sequence.DupFlag.Replace );
      if ( m_AdmittingTime.Mandatory != Mandatories.DontSend )
        if ( m_AdmittingTime.Mandatory == Mandatories.ReqEmpty || m_AdmittingTime.Count > 0 ) outputMsg.Add( m_AdmittingTime, Sequence.DupFlag.Replace );
    }
    /// <summary>
    /// Copies base state first, then assigns to the target the result of Copy() on each field.
    /// Whatever field objects the target held before are replaced. Returns the target so the call
    /// can be chained, as Copy does.
    /// </summary>
    public CVisitAdmissionModule CopyTo ( CVisitAdmissionModule to )
    {
      base.CopyTo( to );
      to.m_ReferringPhysiciansName = (PN)m_ReferringPhysiciansName.Copy();
      to.m_ReferringPhysiciansAddress = (ST)m_ReferringPhysiciansAddress.Copy();
      to.m_ReferringPhysiciansTelephoneNumbers = (SH)m_ReferringPhysiciansTelephoneNumbers.Copy();
      to.m_ReferringPhysicianIdentificationSequence = m_ReferringPhysicianIdentificationSequence.Copy();
      to.m_AdmittingDiagnosesDescription = (LO)m_AdmittingDiagnosesDescription.Copy();
      to.m_AdmittingDiagnosesCodeSequence = m_AdmittingDiagnosesCodeSequence.Copy();
      to.m_RouteOfAdmissions = (LO)m_RouteOfAdmissions.Copy();
      to.m_AdmittingDate = (DA)m_AdmittingDate.Copy();
      to.m_AdmittingTime = (TM)m_AdmittingTime.Copy();
      return to;
    }
    /// <summary>
    /// Builds a fresh instance, whose constructor runs Create, and then overwrites its fields
    /// through CopyTo.
    /// </summary>
    public override object Copy ()
    {
      return this.CopyTo( new CVisitAdmissionModule() );
    }
    /// <summary>
    /// Produces one header line per field, indented by margin plus two spaces, followed by that
    /// field's own dump indented two spaces further. With margin "", each name line starts with two
    /// spaces and the field's content is dumped with margin "  ".
    /// </summary>
    public string Dump ( string margin )
    {
      try
      {
        StringBuilder outMsg = new StringBuilder();
        outMsg.Append( margin+"  ReferringPhysiciansName\r\n" );
        outMsg.Append( m_ReferringPhysiciansName.Dump( margin+"  " ) );
        outMsg.Append( margin+"  ReferringPhysiciansAddress\r\n" );
        outMsg.Append( m_ReferringPhysiciansAddress.Dump( margin+"  " ) );
        outMsg.Append( margin+"  ReferringPhysiciansTelephoneNumbers\r\n" );
        outMsg.Append( m_ReferringPhysiciansTelephoneNumbers.Dump( margin+"  " ) );
        outMsg.Append( margin+"  ReferringPhysicianIdentificationSequence\r\n" );
        outMsg.Append( m_ReferringPhysicianIdentificationSequence.Dump( margin+"  " ) );
        outMsg.Append( margin+"  AdmittingDiagnosesDescription\r\n" );
        outMsg.Append( m_AdmittingDiagnosesDescription.Dump( margin+"  " ) );
        outMsg.Append( margin+"  AdmittingDiagnosesCodeSequence\r\n" );
        outMsg.Append( m_AdmittingDiagnosesCodeSequence.Dump( margin+"  " ) );
        outMsg.Append( margin+"  RouteOfAdmissions\r\n" );
        outMsg.Append( m_RouteOfAdmissions.Dump( margin+"  " ) );
        outMsg.Append( margin+"  AdmittingDate\r\n" );
        outMsg.Append( m_AdmittingDate.Dump( margin+"  " ) );
        outMsg.Append( margin+"  AdmittingTime\r\n" );
        outMsg.Append( m_AdmittingTime.Dump( margin+"  " ) );
        return outMsg.ToString();
      }
      catch ( Exception ex )
      {
        // Any exception while building the text is logged only if the Error level is enabled. The
        // caller always gets a string back, either the full dump or this marker, and is never
        // given the exception.
        if ( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) ) LogMsg.Error( LogInfo.Subsystem, ex );
        return "*** Dump Error ***";
      }
    }
  }
}

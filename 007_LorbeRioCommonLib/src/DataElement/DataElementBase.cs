/*
 * Defines the abstract base for DICOM data elements. It holds the tag, VR type code, name, count
 * limits and mandatory flag, and leaves value storage, binary and XML reading and writing, copying
 * and length calculation to derived element classes. Two static factories build the concrete
 * element for a VR: one looks the tag up in the data dictionary, the other reads an XML node and
 * then hands that node to the new element's ReadDataXml. WriteHeader measures the data with
 * DataLength and caches it as the value length before the stream writer emits the header.
 * Validation checks Count against stored or given limits, and the comparison methods check only
 * tag and type, reporting mismatches through an optional callback.
 */
using System;

using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DataElement
{
  /// <summary>
  /// </summary>
  public abstract class DataElementBase : IDisposable
  {
    /// <summary>
    /// Starts as tag zero; the constructor replaces it through the Tag property.
    /// </summary>
    private DicomTag m_Tag = new DicomTag(0);
    /// <summary>
    /// Same value as Int32.MaxValue, so by default the parameterless ValidateCount sets no upper
    /// limit.
    /// </summary>
    private int m_CountMax = 2147483647;
    /// <summary>
    /// A multiple of 1 accepts every count; a zero here would make the modulo in ValidateCount
    /// throw DivideByZeroException.
    /// </summary>
    private int m_CountMult = 1;
    /// <summary>
    /// ValidateCount rejects an empty element only when this value casts to zero.
    /// </summary>
    private Mandatories m_Mandatory = Mandatories.Unspecified;

    /// <summary>
    /// 
    /// </summary>
    /// <param name="err"></param>
    /// <returns></returns>
    public delegate bool CompareError( string err );

    /// <summary>
    /// 
    /// </summary>
    /// <param name="tag"></param>
    /// <param name="type"></param>
    public DataElementBase( DicomTag tag, VR type )
    {
      // Name is left unset here; both factory methods assign it after construction.
      Tag = tag;
      m_TypeCode = type;
    }

    #region AlwaysImplemented Abstract Properties
    /// <summary>
    /// 
    /// </summary>
    public abstract int Count { get; set; }
    #endregion //AlwaysImplemented Properties

    #region AlwaysImplemented Fields
    /// <summary>
    /// 
    /// </summary>
    public long ValueLength { get { return m_ValueLength; } }
    /// <summary>
    /// 
    /// </summary>
    public DicomTag Tag { get { return m_Tag; } set { m_Tag = value; } }
    /// <summary>
    /// 
    /// </summary>
    public ushort GroupNumber { get { return m_Tag.Group; } set { m_Tag.Group = value; } }
    /// <summary>
    /// 
    /// </summary>
    public ushort ElementNumber { get { return m_Tag.Element; } set { m_Tag.Element = value; } }
    /// <summary>
    /// 
    /// </summary>
    public string Name { get { return m_Name; } set { m_Name = value; } }
    /// <summary>
    /// 
    /// </summary>
    public VR TypeCode { get { return m_TypeCode; } set { m_TypeCode = value; } }
    /// <summary>
    /// Mimimum count for this DicomData field
    /// </summary>
    public int CountMin { get { return m_CountMin; } set { m_CountMin = value; } }
    /// <summary>
    /// Max count for this DicomData field
    /// </summary>
    public int CountMax { get { return m_CountMax; } set { m_CountMax = value; } }
    /// <summary>
    /// Count must be of this multiple (i.e. 3 ... 3, 6, 9 only)
    /// </summary>
    public int CountMult { get { return m_CountMult; } set { m_CountMult = value; } }
    /// <summary>
    /// Some piece of data that can be associated with this element
    /// </summary>
    public object UserData { get { return m_UserData; } set { m_UserData = value; } }
    /// <summary>
    /// 
    /// </summary>
    public Mandatories Mandatory { get { return m_Mandatory; } set { m_Mandatory = value; } }

    /// <summary>
    /// 
    /// </summary>
    protected internal const string c_Indent = "  ";
    /// <summary>
    /// 
    /// </summary>
    protected internal const int c_CountMin = 0;
    /// <summary>
    /// 
    /// </summary>
    protected internal const int c_CountMax = Int32.MaxValue;
    /// <summary>
    /// 
    /// </summary>
    protected internal long m_ValueLength;
    /// <summary>
    /// Written as the XML name attribute only when not null.
    /// </summary>
    string m_Name;
    VR m_TypeCode;
    /// <summary>
    /// Defaults to zero, so by default any non-negative count passes the lower bound of the range
    /// check.
    /// </summary>
    int m_CountMin;
    object m_UserData;
    #endregion FullyImplemented Fields

    #region ProtectedImplemented Methods

    /// <summary>
    /// 
    /// </summary>
    /// <param name="count"></param>
    protected internal abstract void CreateDataItems( int count );

    #endregion ProtectedImplemented Methods

    #region AlwaysImplemented Methods

    /// <summary>
    /// Set the VM to zero, clears all data
    /// </summary>
    public abstract void Empty();
    /// <summary>
    /// 
    /// </summary>
    /// <param name="to"></param>
    public abstract void CopyDataTo( DataElementBase to );
    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public abstract DataElementBase Copy();
    /// <summary>
    /// 
    /// </summary>
    /// <param name="dicomReader"></param>
    /// <param name="valueLength"></param>
    public abstract void ReadData( IDicomStreamReader dicomReader, uint valueLength );
    /// <summary>
    /// 
    /// </summary>
    /// <param name="e"></param>
    /// <param name="count"></param>
    public abstract void ReadDataXml( System.Xml.XmlNode e, int count );
    /// <summary>
    /// 
    /// </summary>
    /// <param name="dicomWriter"></param>
    public abstract void WriteData( IDicomStreamWriter dicomWriter );
    /// <summary>
    /// 
    /// </summary>
    /// <param name="dicomWriter"></param>
    /// <returns></returns>
    public abstract long DataLength( IDicomStreamWriter dicomWriter );
    /// <summary>
    /// 
    /// </summary>
    /// <param name="doc"></param>
    /// <param name="parent"></param>
    public abstract void WriteXml( System.Xml.XmlDocument doc, System.Xml.XmlElement parent );
    #endregion AlwaysImplemented Methods

    #region Destructors
    /// <summary>
    /// 
    /// </summary>
    public void Dispose()
    {
      // Dispose(true) gives derived overrides the chance to release their resources, and
      // SuppressFinalize stops a finalizer from running for an object already disposed.
      Dispose( true );
      GC.SuppressFinalize( this );
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose( bool disposing )
    {
      // nothing in public to dispose of
    }
    #endregion

    #region AlwaysImplemented Static Methods

    /// <summary>
    /// Factory for creating a data element of the specified type and tag value.
    /// </summary>
    /// <param name="tag"></param>
    /// <returns>
    /// The new data element of the correct type.
    /// </returns>
    public static DataElementBase CreateElementFromTag( DicomTag tag )
    {
      // The dictionary entry supplies both the display name and the list of VRs used to choose the
      // element class.
      DataDictionary.TagInfo ti = Global.DataDictionary.GetAddIfNotFound( tag );
      string name;
      if ( ti.Name != null && ti.Name.Length > 0 )
      {
        name = ti.Name;
      }
      else
      {
        // With no dictionary name, the tag becomes eight uppercase hex digits, e.g. 0x00100010
        // gives "00100010".
        name = tag.Tag.ToString( "X08" );
      }

      DataElementBase elem = null;
      // Only the first VR listed for the tag decides the element class; any further VRs are
      // ignored.
      switch ( ti.Type[ 0 ] )
      {
        case VR.Undefined:
          // Each log call is guarded by CheckLevel, so the message and its hex formatting are only
          // built when dump logging is enabled.
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR Undefined",
              name, tag.Tag.ToString( "X08" ) );
          // An undefined VR still yields an element, of the Unknown class, rather than an error.
          elem = new Unknown( tag, true );
          break;

        case VR.AE:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR AE",
              name, tag.Tag.ToString( "X08" ) );
          elem = new AE( tag );
          break;

        case VR.AS:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR AS",
              name, tag.Tag.ToString( "X08" ) );
          elem = new AS( tag );
          break;

        case VR.AT:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR AT",
              name, tag.Tag.ToString( "X08" ) );
          elem = new AT( tag );
          break;

        case VR.CS:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR CS",
              name, tag.Tag.ToString( "X08" ) );
          elem = new CS( tag );
          break;

        case VR.DA:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR DA",
              name, tag.Tag.ToString( "X08" ) );
          elem = new DA( tag );
          break;

        case VR.DS:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR DS",
              name, tag.Tag.ToString( "X08" ) );
          elem = new DS( tag );
          break;

        case VR.DT:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR DT",
              name, tag.Tag.ToString( "X08" ) );
          elem = new DT( tag );
          break;

        case VR.FD:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR FD",
              name, tag.Tag.ToString( "X08" ) );
          elem = new FD( tag );
          break;

        case VR.FL:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR FL",
              name, tag.Tag.ToString( "X08" ) );
          elem = new FL( tag );
          break;

        case VR.IS:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR IS",
              name, tag.Tag.ToString( "X08" ) );
          elem = new IS( tag );
          break;

        case VR.LO:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR LO",
              name, tag.Tag.ToString( "X08" ) );
          elem = new LO( tag );
          break;

        case VR.LT:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR LT",
              name, tag.Tag.ToString( "X08" ) );
          elem = new LT( tag );
          break;

        case VR.OF:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR OF",
              name, tag.Tag.ToString( "X08" ) );
          elem = new OF( tag );
          break;

        case VR.OB:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR OB",
              name, tag.Tag.ToString( "X08" ) );
          elem = new OB( tag );
          break;

        case VR.OW:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR OW",
              name, tag.Tag.ToString( "X08" ) );
          elem = new OW( tag );
          break;

        case VR.PN:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR PN",
              name, tag.Tag.ToString( "X08" ) );
          elem = new PN( tag );
          break;

        case VR.SH:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR SH",
              name, tag.Tag.ToString( "X08" ) );
          elem = new SH( tag );
          break;

        case VR.SL:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR SL",
              name, tag.Tag.ToString( "X08" ) );
          elem = new SL( tag );
          break;

        case VR.SQ:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR SQ",
              name, tag.Tag.ToString( "X08" ) );
          elem = new SQ( tag );
          break;

        case VR.SS:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR SS",
              name, tag.Tag.ToString( "X08" ) );
          elem = new SS( tag );
          break;

        case VR.ST:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR ST",
              name, tag.Tag.ToString( "X08" ) );
          elem = new ST( tag );
          break;

        case VR.TM:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR TM",
              name, tag.Tag.ToString( "X08" ) );
          elem = new TM( tag );
          break;

        case VR.UI:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR UI",
              name, tag.Tag.ToString( "X08" ) );
          elem = new UI( tag );
          break;

        case VR.UL:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR UL",
              name, tag.Tag.ToString( "X08" ) );
          elem = new UL( tag );
          break;

        case VR.US:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR US",
              name, tag.Tag.ToString( "X08" ) );
          elem = new US( tag );
          break;

        case VR.UT:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR UT",
              name, tag.Tag.ToString( "X08" ) );
          elem = new UT( tag );
          break;

        default:
          if ( LogInfo.Subsystem.CheckLevel( LogLevel.Dump ) )
            LogMsg.Dump( LogInfo.Subsystem, "CreateElementFromTag: {0} - {1} VR Unknown",
              name, tag.Tag.ToString( "X08" ) );
          // Any VR without a case is logged and then throws FormatException, so no element is
          // returned for it.
          throw new FormatException( string.Format( "Unknown VR type '{0}'", ti.Type[ 0 ].ToString() ) );
      } // switch

      // Every branch that reaches here has assigned elem, so the name can be set without a null
      // check.
      elem.Name = name;
      return elem;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="to"></param>
    /// <returns></returns>
    public DataElementBase CopyTo( DataElementBase to )
    {
      // Copies only the tag and type code; the target's name, count limits, mandatory flag, user
      // data and values stay as they were.
      to.m_Tag = m_Tag;
      to.m_TypeCode = m_TypeCode;
      // Returns the target so the call can be chained.
      return to;
    }

    /// <summary>
    /// Examines the supplied VM count, throwing a FailMissingAttribute exception if the
    /// VM doesn't match the count parameter
    /// </summary>
    public void ValidateCount( int count )
    {
      // Requires an exact match, e.g. ValidateCount(2) on an element whose Count is 3 throws.
      if ( count != Count )
      {
        string s = string.Format( "VM should  be {0}, is {1} ", count.ToString(), Count.ToString() );
        // This overload reports the mismatch through FailMissingAttribute with the tag object,
        // while the range overload uses FailInvalidAttributeValue.
        throw DicomException.FailMissingAttribute( Tag, s );
      }
    }

    /// <summary>
    /// Examines the preset count members, throwing a FailInvalidAttributeValue exception if the
    /// VM is inconsistent with these members
    /// </summary>
    public void ValidateCount()
    {
      // With the field defaults (0, Int32.MaxValue, 1), only the mandatory check can fail.
      ValidateCount( m_CountMin, m_CountMax, m_CountMult );
    } // ValidateCount

    /// <summary>
    /// 
    /// </summary>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <param name="mult"></param>
    public void ValidateCount( int min, int max, int mult )
    {
      // Count is read once, so all three checks test the same value.
      int count = Count;
      // An empty element fails first when Mandatory casts to zero; in every other case an empty
      // element still goes through the range and multiple checks.
      if ( (int)Mandatory == 0 && count == 0 )
      {
        string s = string.Format( "Required DICOM field missing. {0}", Tag.ToString() );
        if ( LogInfo.Subsystem.CheckLevel( LogLevel.Warn ) )
          LogMsg.Warn( LogInfo.Subsystem, s );
        throw DicomException.FailMissingAttribute( Tag.Tag, s );
      }
      // Both bounds are inclusive: with min 1 and max 3, counts 1 to 3 pass while 0 or 4 throw.
      if ( count < min || count > max )
      {
        string s = string.Format( "VM should be in range {0}...{1}. Is {2}.", min.ToString(), max.ToString(), count.ToString() );
        throw DicomException.FailInvalidAttributeValue( m_Tag, s );
      }
      // Zero is a multiple of anything, so with mult 3 the counts 0, 6 and 9 pass and 7 throws;
      // mult must be nonzero or the modulo throws DivideByZeroException.
      if ( count % mult != 0 )
      {
        string s = string.Format( "VM should be a multiple of {0}. Is {1}.", mult.ToString(), count.ToString() );
        throw DicomException.FailInvalidAttributeValue( m_Tag, s );
      }
    } // ValidateCount

    /// <summary>
    /// 
    /// </summary>
    /// <param name="cmp"></param>
    /// <returns></returns>
    public bool CompareTo( DataElementBase cmp )
    {
      // Passing a null callback makes the static comparison return false at the first mismatch
      // without building any message.
      return CompareTo( cmp, (CompareError)null );
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="cmp"></param>
    /// <param name="errors"></param>
    /// <returns></returns>
    public virtual bool CompareTo( DataElementBase cmp, DataElementBase.CompareError errors )
    {
      // Virtual so a derived element can add its own checks; the base compares only tag and type
      // through the static method.
      return CompareTo( this, cmp, errors );
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="cmp1"></param>
    /// <param name="cmp2"></param>
    /// <returns></returns>
    public static bool CompareTo( DataElementBase cmp1, DataElementBase cmp2 )
    {
      return CompareTo( cmp1, cmp2, null );
    }

    /// <summary>
    /// The function does not compare the data element values.
    /// </summary>
    /// <param name="cmp1"></param>
    /// <param name="cmp2"></param>
    /// <param name="errors"></param>
    /// <returns></returns>
    public static bool CompareTo( DataElementBase cmp1, DataElementBase cmp2, DataElementBase.CompareError errors )
    {
      // Stays true unless a mismatch is reported to a callback that asks to continue.
      bool result = true;

      // Compare Tags
      if ( cmp1.Tag != cmp2.Tag )
      {
        // Without a callback there is nothing to report to, so the first mismatch ends the
        // comparison at once.
        if ( errors == null )
          return false;
        else
        {
          string s = string.Format( "Element #1 tag {0} does not match element #2 tag {1}\r\n", cmp1.Tag.Tag.ToString( "x04" ), cmp2.Tag.Tag.ToString( "x04" ) );
          // The callback's return value says whether to keep comparing: false stops immediately,
          // true records the failure and goes on to the type check.
          if ( !errors( s ) )
            return false;
          result = false;
        }
      }

      // Compare Types
      if ( cmp1.m_TypeCode != cmp2.m_TypeCode )
      {
        if ( errors == null )
          return false;
        else
        {
          string s = string.Format( "Element #1 type {0} does not match element #2 type {1}\r\n", cmp1.m_TypeCode.ToString(), cmp2.m_TypeCode.ToString() );
          if ( !errors( s ) )
            return false;
          result = false;
        }

      }

      // True only when both tag and type matched; with a callback that keeps returning true, every
      // mismatch has been reported by this point.
      return result;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="newTag"></param>
    /// <returns></returns>
    public DataElementBase Copy( DicomTag newTag )
    {
      // The new tag is set on the element the derived Copy returns, not on this element.
      DataElementBase e = Copy();
      e.Tag = newTag;
      return e;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="margin"></param>
    /// <returns></returns>
    public virtual string Dump( string margin )
    {
      // Any exception while building the line is logged and replaced by a marker string, so a dump
      // failure does not reach the caller as an exception.
      try
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append( margin + "Tag " );
        // The dictionary supplies the name, then group and element follow as four lowercase hex
        // digits each, e.g. group 0x10 and element 0x20 print as "(0x0010:0020)".
        DataDictionary.TagInfo ti = Global.DataDictionary.GetAddIfNotFound( m_Tag );
        sb.Append( ti.Name );
        sb.AppendFormat( " (0x" );
        sb.Append( Tag.Group.ToString( "x04" ) );
        sb.Append( ":" );
        sb.Append( Tag.Element.ToString( "x04" ) );
        sb.AppendFormat( ") VR " );
        sb.AppendFormat( m_TypeCode.ToString() );
        sb.AppendFormat( " VM " );
        // VM here is the element's current Count, not the dictionary's allowed range.
        sb.AppendFormat( Count.ToString() );
        sb.AppendFormat( "\r\n" );
        return sb.ToString();
      }
      catch ( Exception ex )
      {
        if ( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) )
          LogMsg.Error( LogInfo.Subsystem, ex );
        return "*** Dump Error ***";
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="e"></param>
    /// <param name="count"></param>
    public void ReadDataHeaderXml( System.Xml.XmlNode e, int count )
    {
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="dicomWriter"></param>
    public virtual void WriteHeader( IDicomStreamWriter dicomWriter )
    {
      // calculate size;
      m_ValueLength = DataLength( dicomWriter );
      // write data out to our file
      dicomWriter.WriteHeader( m_TypeCode, Tag.Group, Tag.Element, m_ValueLength );
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="dicomWriter"></param>
    /// <returns></returns>
    public long TotalLength( IDicomStreamWriter dicomWriter )
    {
      long total = 0;
      // Adds the writer's header size for this VR to a fresh DataLength call; the cached value
      // length is neither read nor updated.
      total += HeaderLength( dicomWriter );
      total += DataLength( dicomWriter );
      return total;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="dicomWriter"></param>
    /// <returns></returns>
    public uint HeaderLength( IDicomStreamWriter dicomWriter )
    {
      // The header size depends only on the VR and the writer, not on the element's data.
      return dicomWriter.HeaderLength( m_TypeCode );
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="doc"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public System.Xml.XmlElement WriteXmlHeader( System.Xml.XmlDocument doc, System.Xml.XmlElement parent )
    {
      System.Xml.XmlAttribute a;
      // Builds one dataelement node with tag, optional name, type and count attributes, appends it
      // to parent and returns it so the caller can add the values under it.
      System.Xml.XmlElement e = doc.CreateElement( "dataelement" );

      a = doc.CreateAttribute( "tag" );
      // The tag is uppercase hex without padding, e.g. 0x00100010 becomes "100010", which
      // ReadElementData parses back as base 16.
      a.Value = Tag.Tag.ToString( "X" );
      e.SetAttributeNode( a );

      if ( m_Name != null )
      {
        a = doc.CreateAttribute( "name" );
        a.Value = m_Name;
        e.SetAttributeNode( a );
      }

      a = doc.CreateAttribute( "type" );
      string s = TypeCode.ToString();
      // Removes any "DataElement.VR." prefix and any "VR" text, so the attribute holds a plain
      // type name such as "PN" that matches the strings ReadElementData switches on.
      s = s.Replace( "DataElement.VR.", null );
      s = s.Replace( "VR", null );
      a.Value = s;
      e.SetAttributeNode( a );

      a = doc.CreateAttribute( "count" );
      // Count is written in hex, e.g. 12 values give "C", matching the base-16 parse in
      // ReadElementData.
      a.Value = Count.ToString( "X" );
      e.SetAttributeNode( a );

      parent.AppendChild( e );
      return e;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    protected internal virtual System.Collections.ArrayList DicomStringSplit( string input )
    {
      System.Collections.ArrayList output = new System.Collections.ArrayList();
      // Empty input returns an empty list, where String.Split would give a list with one empty
      // entry.
      if ( input.Length <= 0 )
        return output;

      // Splits on backslash and keeps empty parts, e.g. A\B\ gives "A", "B" and "".
      string[] split = input.Split( new char[] { '\\' } );

      foreach ( string s in split )
      {
        output.Add( s );
      }
      return output;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="xmlElement"></param>
    /// <returns></returns>
    public static DataElementBase ReadElementData( System.Xml.XmlNode xmlElement )
    {
      DataDictionary.TagInfo ti = null;
      bool found = false;

      // Determine how many items we can expect
      int count;
      // A missing count attribute or the value "?" falls back to the number of child nodes, as for
      // sequences with items; otherwise the text is hex, e.g. "1A" means 26.
      System.Xml.XmlAttribute xmlCount = xmlElement.Attributes["count"];
      if ( xmlCount == null )
        count = xmlElement.ChildNodes.Count; // to handle <seq> <item> ...
      else
      {
        string s = xmlCount.Value;
        if ( s == "?" )
          count = xmlElement.ChildNodes.Count; // to handle <seq> <item> ...
        else
          count = Convert.ToInt32( s, 16 );
      }

      // Store the name of the element for reference
      string xmlName = XmlSupport.AttributeStringValue( xmlElement, "name", null );
      if ( xmlName != null )
      {
        // Spaces, apostrophes and backticks are removed before both the dictionary lookup and the
        // stored name, e.g. "Patient's Name" becomes "PatientsName".
        xmlName = xmlName.Replace( " ", null );
        xmlName = xmlName.Replace( "'", null );
        xmlName = xmlName.Replace( "`", null );
      }

      // Determine the tag, either explicit or by looking up the name in our dictionary
      int tm = XmlSupport.AttributeInt32Value( xmlElement, "tag", 16, -1 );
      found = false;
      DicomTag tag = new DicomTag( 0 );
      // A result of -1 is taken as no usable tag attribute, so the tag has to come from a
      // dictionary lookup on the cleaned name.
      if ( tm == -1 )
      {
        if ( ti == null && xmlName != null )
          ti = Global.DataDictionary.Lookup( xmlName );
        if ( ti != null )
        {
          tag = new DicomTag( ti.Tag );
          found = true;
        }
      }
      else
      {
        found = true;
        // An explicit tag skips the dictionary, so ti stays null until the type step needs it.
        tag = new DicomTag( (uint)tm );
      }
      // With neither an explicit tag nor a dictionary match by name, there is no tag to build the
      // element with, so it throws.
      if ( !found )
        throw new FormatException( "Bad XmlElement. tag not found" );

      // Determine the VR by explicit declaration or by looking up our dictionary
      found = false;
      string xmlType = XmlSupport.AttributeStringValue( xmlElement, "type", null );
      if ( xmlType == null )
      {
        // With no type attribute, the dictionary entry found by name supplies its first VR; an
        // entry already looked up for the tag is reused rather than fetched again.
        if ( ti == null && xmlName != null )
          ti = Global.DataDictionary.Lookup( xmlName );
        if ( ti != null )
        {
          xmlType = ti.Type[ 0 ].ToString();
          found = true;
        }
      }
      else
        found = true;
      // A node with no type attribute and no dictionary entry cannot pick an element class, so it
      // throws.
      if ( !found )
        throw new FormatException( "Bad XmlElement. type not found" );


      // Create the DataElement and read the image.
      DataElementBase de = null;
      // The type string must match a case exactly; "Unknown" and "Undefined" both give an Unknown
      // element, and any other unmatched string throws FormatException.
      switch ( xmlType )
      {
        case "Unknown":
        case "Undefined":
          de = new Unknown( tag, true );
          break;
        case "AE":
          de = new AE( tag );
          break;
        case "AS":
          de = new AS( tag );
          break;
        case "AT":
          de = new AT( tag );
          break;
        case "CS":
          de = new CS( tag );
          break;
        case "DA":
          de = new DA( tag );
          break;
        case "DS":
          de = new DS( tag );
          break;
        case "DT":
          de = new DT( tag );
          break;
        case "FD":
          de = new FD( tag );
          break;
        case "FL":
          de = new FL( tag );
          break;
        case "IS":
          de = new IS( tag );
          break;
        case "LO":
          de = new LO( tag );
          break;
        case "LT":
          de = new LT( tag );
          break;
        case "OB":
          de = new OB( tag );
          break;
        case "OF":
          de = new OF( tag );
          break;
        case "OW":
          de = new OW( tag );
          break;
        case "PN":
          de = new PN( tag );
          break;
        case "SH":
          de = new SH( tag );
          break;
        case "SL":
          de = new SL( tag );
          break;
        case "SQ":
          de = new SQ( tag );
          break;
        case "SS":
          de = new SS( tag );
          break;
        case "ST":
          de = new ST( tag );
          break;
        case "TM":
          de = new TM( tag );
          break;
        case "UI":
          de = new UI( tag );
          break;
        case "UL":
          de = new UL( tag );
          break;
        case "US":
          de = new US( tag );
          break;
        case "UT":
          de = new UT( tag );
          break;
        default:
          throw new FormatException( string.Format( "Unknown VR type received '{0}'", xmlType ) );
      } // switch

      if ( xmlName != null )
        de.Name = xmlName;
      // The derived element reads its values from the same node, using the count worked out above.
      de.ReadDataXml( xmlElement, count );

      return de;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="dataElementType"></param>
    /// <returns></returns>
    public virtual DataElementBase ConvertTo( Type dataElementType )
    {
      return null;
    }

    #endregion AlwaysImplemented Static Methods
  }
}

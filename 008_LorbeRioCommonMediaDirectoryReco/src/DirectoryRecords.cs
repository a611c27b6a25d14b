/*
 * Defines two DICOM directory record types built on DirectoryRecordBase, plus the logging
 * subsystem they report errors to. The unknown record has no fields of its own, so reading,
 * writing and copying are left to the base class. The waveform record holds four data elements:
 * SpecificCharacterSet (0008,0005), ContentDate (0008,0023), ContentTime (0008,0033) and
 * InstanceNumber (0020,0013). Create builds them once, and Read fills them by dispatching on the
 * group number and then the element number. DoWrite emits them according to each element's
 * Mandatory setting, and CopyTo replaces them with copies. Both Dump methods catch any exception,
 * log it through LogInfo.Subsystem and return a marker string in place of the dump.
 */
namespace LorbeRio.Common.Media.DirectoryRecords
{
	using Logger;
	using Lib.DataElement;
	#region CUnknownDirectoryRecord
	/// <summary>
	/// Summary description for CUnknownDirectoryRecord.
	/// </summary>
	public class CUnknownDirectoryRecord : DirectoryRecordBase
	{
		//****************** Attributes  ********************************
		//****************** Class methods ******************************
		CUnknownDirectoryRecord() : 
		base("Unknown")
		{
			// Create has an empty body, so a new record holds only what the base constructor set
			// up; this constructor passes the name "Unknown".
			Create();
		}
		/// <summary>
		/// Lets callers choose the name handed to the base constructor, in place of "Unknown".
		/// </summary>
		public CUnknownDirectoryRecord(string directoryName) : 
			base(directoryName)
		{
			Create();
		}
        private void Create ()
        {
            //EMPTY
        }
        /// <summary>
        /// With no fields of its own, this record leaves all parsing to the base, and nothing is
        /// read here beyond that.
        /// </summary>
        public override void Read (Sequence inputMsg)
        {
            base.Read(inputMsg);
        }
        public override void DoWrite (Sequence outputMsg)
        {
            base.DoWrite(outputMsg);
        }
        /// <summary>
        /// Returns the same target it was given, so Copy can create, fill and return the new
        /// instance in one expression.
        /// </summary>
        public CUnknownDirectoryRecord CopyTo (CUnknownDirectoryRecord to)
        {
            //Copy my variables
            to.DirectoryType = DirectoryType;
            base.CopyTo(to);
            return to;
        }
        public override object Copy ()
        {
            // Builds the copy through the parameterless constructor, so it starts with the name
            // "Unknown" before CopyTo transfers this record's state.
            return CopyTo(new CUnknownDirectoryRecord());
        }
        public string Dump (string margin)
		{
			// Nothing is appended, so a successful call returns an empty string whatever margin
			// is.
			try
			{
				System.Text.StringBuilder result = new System.Text.StringBuilder();
				//EMPTY
				
				return result.ToString();
			}
			catch (System.Exception ex)
			{
				// The error is logged only when the subsystem has Error level enabled, but the
				// marker string is returned either way, so callers never see an exception.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}

				return "*** Dump Error ***";
			}
		}
	}
	#endregion
	#region CWaveformDirectoryRecord
	//**************** Class **********************************
	/// <summary>
	/// Summary description for CWaveformDirectoryRecord.
	/// </summary>
	public class CWaveformDirectoryRecord : DirectoryRecordBase
	{
		//****************** Attributes  ********************************
        // SpecificCharacterSet
        private CS							m_SpecificCharacterSet;
		// Gets the current [SpecificCharacterSet]
		public CS			SpecificCharacterSet			{get{return m_SpecificCharacterSet;}}
		// Set the first value in [SpecificCharacterSet]
		public  void	Set_SpecificCharacterSet(string value)
		{
				// Replaces every existing value with exactly one: Empty clears the list and Count
				// = 1 makes index 0 valid before it is assigned. For example, a list holding "A"
				// and "B" holds only the new value afterwards.
				m_SpecificCharacterSet.Empty();
				m_SpecificCharacterSet.Count = 1;
				m_SpecificCharacterSet[0] = value;
		}
		// Get the first value in [SpecificCharacterSet]
		public  string	GetFirst_SpecificCharacterSet(string defaultValue)
		{
			// This overload returns the caller's default on an empty element, while the overload
			// without arguments throws instead.
			if( m_SpecificCharacterSet.Count == 0)
				return defaultValue;
			return m_SpecificCharacterSet[0];
		}
		// Get the first value in [SpecificCharacterSet]
		public  string	GetFirst_SpecificCharacterSet()
		{
			// Throws ApplicationException rather than returning a default, for callers that treat
			// a missing value as an error.
			if( m_SpecificCharacterSet.Count == 0)
				throw new System.ApplicationException("SpecificCharacterSet is empty");
			return m_SpecificCharacterSet[0];
		}
		// InstanceNumber
        private IS							m_InstanceNumber;
		// Gets the current [InstanceNumber]
		public IS			InstanceNumber			{get{return m_InstanceNumber;}}
		// Set the first value in [InstanceNumber]
		public  void	Set_InstanceNumber(string value)
		{
				m_InstanceNumber.Empty();
				m_InstanceNumber.Count = 1;
				m_InstanceNumber[0] = value;
		}
		// Get the first value in [InstanceNumber]
		public  string	GetFirst_InstanceNumber(string defaultValue)
		{
			if( m_InstanceNumber.Count == 0)
				return defaultValue;
			return m_InstanceNumber[0];
		}
		// Get the first value in [InstanceNumber]
		public  string	GetFirst_InstanceNumber()
		{
			if( m_InstanceNumber.Count == 0)
				throw new System.ApplicationException("InstanceNumber is empty");
			return m_InstanceNumber[0];
		}
		// ContentDate
        private DA							m_ContentDate;
		// Gets the current [ContentDate]
		public DA			ContentDate			{get{return m_ContentDate;}}
		// Set the first value in [ContentDate]
		public  void	Set_ContentDate(DicomDateTime value)
		{
				// The date and time setters follow the same clear, resize and assign pattern,
				// storing a DicomDateTime in place of a string.
				m_ContentDate.Empty();
				m_ContentDate.Count = 1;
				m_ContentDate[0] = value;
		}
		// Get the first value in [ContentDate]
		public  DicomDateTime	GetFirst_ContentDate(DicomDateTime defaultValue)
		{
			if( m_ContentDate.Count == 0)
				return defaultValue;
			return m_ContentDate[0];
		}
		// Get the first value in [ContentDate]
		public  DicomDateTime	GetFirst_ContentDate()
		{
			if( m_ContentDate.Count == 0)
				throw new System.ApplicationException("ContentDate is empty");
			return m_ContentDate[0];
		}
		// ContentTime
        private TM							m_ContentTime;
		// Gets the current [ContentTime]
		public TM			ContentTime			{get{return m_ContentTime;}}
		// Set the first value in [ContentTime]
		public  void	Set_ContentTime(DicomDateTime value)
		{
				m_ContentTime.Empty();
				m_ContentTime.Count = 1;
				m_ContentTime[0] = value;
		}
		// Get the first value in [ContentTime]
		public  DicomDateTime	GetFirst_ContentTime(DicomDateTime defaultValue)
		{
			if( m_ContentTime.Count == 0)
				return defaultValue;
			return m_ContentTime[0];
		}
		// Get the first value in [ContentTime]
		public  DicomDateTime	GetFirst_ContentTime()
		{
			if( m_ContentTime.Count == 0)
				throw new System.ApplicationException("ContentTime is empty");
			return m_ContentTime[0];
		}
		//****************** Class methods ******************************
		public CWaveformDirectoryRecord () : 
            base("WAVEFORM")
        {
            // Create must run before any accessor is used, because the four element fields are
            // unset until it assigns them.
            Create();
        }
        private void Create ()
        {
            // SpecificCharacterSet
            m_SpecificCharacterSet = new CS((DicomTag)0x00080005u);
            // Only SpecificCharacterSet is Optional; the other three are Req. DoWrite checks
            // Mandatory only for DontSend and ReqEmpty, so with these settings each element is
            // written only when it holds at least one value.
            m_SpecificCharacterSet.Mandatory = Mandatories.Optional;
            // InstanceNumber
            m_InstanceNumber = new IS((DicomTag)0x00200013u);
            m_InstanceNumber.Mandatory = Mandatories.Req;
            // ContentDate
            m_ContentDate = new DA((DicomTag)0x00080023u);
            m_ContentDate.Mandatory = Mandatories.Req;
            // ContentTime
            m_ContentTime = new TM((DicomTag)0x00080033u);
            m_ContentTime.Mandatory = Mandatories.Req;
        }
		//****************** Methods  ********************************
		public CPrivateDirectoryRecord AppendPrivate ()
		{
			// The new private record is added to Children before it is returned, so the caller
			// fills in an object the tree already holds.
			CPrivateDirectoryRecord result = new CPrivateDirectoryRecord();
			Children.Add(result);
			return result;
		}
		//****************** Validation methods  ********************************
		// Validate this DataSet
        public override void Validate ()
        {
            //Check me for proper contents
            base.Validate();
            // Each element checks its own value count after the base record validates itself.
            m_SpecificCharacterSet.ValidateCount();
            m_InstanceNumber.ValidateCount();
            m_ContentDate.ValidateCount();
            m_ContentTime.ValidateCount();
        }
        private void ReadGroup0008 (Group group)
        {
            // One-entry type arrays are passed to SetDataElement together with a reference to the
            // matching field, which it may replace.
            System.Type[] CS_tags = new System.Type[] { typeof (CS)};
            System.Type[] DA_tags = new System.Type[] { typeof (DA)};
            System.Type[] TM_tags = new System.Type[] { typeof (TM)};
            foreach (DataElementBase element in group)
            {
                ushort element_number = element.Tag.Element;
                // Only the low 16 bits of the tag are compared here, because Read has already
                // matched the group. For example, tag 0x00080023 reaches this method as group
                // 0x0008 and matches case 0x0023, ContentDate.
                switch (element_number)
                {
                    case 0x0005:
                        SetDataElement(ref m_SpecificCharacterSet, element, CS_tags);
                        break;
                    case 0x0023:
                        SetDataElement(ref m_ContentDate, element, DA_tags);
                        break;
                    case 0x0033:
                        SetDataElement(ref m_ContentTime, element, TM_tags);
                        break;
                    default:
                        break;
                }
            }
        }
        private void ReadGroup0020 (Group group)
        {
            System.Type[] IS_tags = new System.Type[] { typeof(IS)};
            foreach (DataElementBase element in group)
            {
                ushort element_number = element.Tag.Element;
                // Only element 0x0013, InstanceNumber, is taken from group 0x0020; every other
                // element in the group is ignored.
                if (element_number == 0x0013)
                    SetDataElement(ref m_InstanceNumber, element, IS_tags);
            }
        }
        public override void Read (Sequence inputMsg)
        {
            // The base reads the message first, and then this class walks every group of the same
            // message for its own four elements.
            base.Read(inputMsg);
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0008:
                        ReadGroup0008 (group);
                        break;
                    case 0x0020:
                        ReadGroup0020 (group);
                        break;
                    default:
                        // We skipped over this group
                        break;
                }
            }
        }
        public override void DoWrite (Sequence outputMsg)
        {
            base.DoWrite(outputMsg);
            // The same rule applies to all four elements. DontSend suppresses the element, and
            // ReqEmpty writes it even when it has no values. Otherwise it is written only if Count
            // > 0, so an Optional or Req element with zero values is left out.
            if( m_SpecificCharacterSet.Mandatory != Mandatories.DontSend)
            {
                if (m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0)
                    outputMsg.Add(m_SpecificCharacterSet, Sequence.DupFlag.Replace);
            }
            if( m_InstanceNumber.Mandatory != Mandatories.DontSend)
            {
                if (m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || m_InstanceNumber.Count > 0)
                    outputMsg.Add(m_InstanceNumber, Sequence.DupFlag.Replace);
            }
            if( m_ContentDate.Mandatory != Mandatories.DontSend)
            {
                if (m_ContentDate.Mandatory == Mandatories.ReqEmpty || m_ContentDate.Count > 0)
                    outputMsg.Add(m_ContentDate, Sequence.DupFlag.Replace);
            }
            if( m_ContentTime.Mandatory != Mandatories.DontSend)
            {
                if (m_ContentTime.Mandatory == Mandatories.ReqEmpty || m_ContentTime.Count > 0)
                    outputMsg.Add(m_ContentTime, Sequence.DupFlag.Replace);
            }
        }
        public CWaveformDirectoryRecord CopyTo (CWaveformDirectoryRecord to)
        {
            // The base state is copied first, and then the target's own elements, which its
            // constructor created, are replaced with copies of this record's elements.
            base.CopyTo(to);

            //Copy my variables
            to.m_SpecificCharacterSet = (CS)m_SpecificCharacterSet.Copy();
            to.m_InstanceNumber = (IS)m_InstanceNumber.Copy();
            to.m_ContentDate = (DA)m_ContentDate.Copy();
            to.m_ContentTime = (TM)m_ContentTime.Copy();
            return to;
        }
        public override object Copy ()
        {
            // The public constructor runs Create on the new instance, and CopyTo then overwrites
            // the elements that Create built.
            return CopyTo(new CWaveformDirectoryRecord());
        }
        public string Dump (string margin)
		{
			try
			{
				// Each field name is written on its own line two spaces deeper than margin,
				// followed by that element's own dump. For example, a margin of two spaces gives "
				// ContentDate".
				System.Text.StringBuilder result = new System.Text.StringBuilder();
				//Dump my variables

				result.Append(margin + "  SpecificCharacterSet\r\n");
				result.Append(m_SpecificCharacterSet.Dump(margin + "  "));

				result.Append(margin + "  InstanceNumber\r\n");
				result.Append(m_InstanceNumber.Dump(margin + "  "));

				result.Append(margin + "  ContentDate\r\n");
				result.Append(m_ContentDate.Dump(margin + "  "));

				result.Append(margin + "  ContentTime\r\n");
				result.Append(m_ContentTime.Dump(margin + "  "));
				
				return result.ToString();
			}
			catch (System.Exception ex)
			{
				// Logging depends on the Error level check, but the marker is always returned, so
				// a failure in one element's Dump never escapes this method.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}

				return "*** Dump Error ***";
			}
		}
	}
	#endregion
}
namespace LorbeRio.Common.Media
{
	using Logger;

	/// <summary>
	/// Summary description for LogInfo.
	/// </summary>
	internal class LogInfo
	{
		/// <summary>
		/// One static subsystem is shared by every class in these namespaces that logs through
		/// LogInfo, including both Dump methods above.
		/// </summary>
		static LogSubsystem s_SubSystem = new LogSubsystem("LorbeRio.Common.Media", "Logs DICOM Media classes");
		internal static LogSubsystem Subsystem { get { return s_SubSystem; } }

		/// <summary>
		/// The constructor does nothing because all state is static and is reached through
		/// Subsystem.
		/// </summary>
		public LogInfo ()
		{ 	}
	}
}

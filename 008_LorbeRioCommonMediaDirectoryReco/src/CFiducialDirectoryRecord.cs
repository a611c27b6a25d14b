/*
 * Holds one fiducial directory record of a DICOM media directory, made of seven single-valued data
 * elements and two sequences. The constructor runs Create, which builds each element empty with
 * its tag and requirement level. Read walks an input sequence group by group and routes each
 * element by group and element number into its matching field. DoWrite writes the fields back
 * according to their requirement level, and Validate, CopyTo and Dump visit the same fields in the
 * same order. Callers set values through Set_ methods, which keep only the new value, and read
 * them through GetFirst_ methods that either throw or return a default when the field is empty.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords
{
	/// <summary>
	/// Each override below calls the DirectoryRecordBase version first, so the base record's own
	/// data is handled before this record's fields.
	/// </summary>
	public class CFiducialDirectoryRecord : DirectoryRecordBase
	{

		/// <summary>
		/// Assigned in Create, so it is non-null only after the constructor has run; the same holds
		/// for every field below.
		/// </summary>
		CS m_SpecificCharacterSet;

		public CS SpecificCharacterSet
		{
			get{return m_SpecificCharacterSet;}
		}

		/// <summary>
		/// Empty followed by Count=1 leaves a single slot, so earlier values from Read or from a
		/// previous call are discarded. For example, a field holding two values ends up holding
		/// only value. Count is set before index 0 is assigned, so that slot exists at the time of
		/// the assignment.
		/// </summary>
		public void Set_SpecificCharacterSet(String value)
		{
			m_SpecificCharacterSet.Empty();
			m_SpecificCharacterSet.Count=1;
			m_SpecificCharacterSet[0]=value;
		}

		/// <summary>
		/// Returns defaultValue only when no value is held. Otherwise it returns the first value,
		/// even if more follow.
		/// </summary>
		public String GetFirst_SpecificCharacterSet(String defaultValue)
		{
			if(m_SpecificCharacterSet.Count==0)
			return defaultValue;
			return m_SpecificCharacterSet[0];
		}

		/// <summary>
		/// For callers that treat an empty field as an error: it throws ApplicationException
		/// instead of returning a default. Every GetFirst_ pair below follows this same split.
		/// </summary>
		public String GetFirst_SpecificCharacterSet()
		{
			if(m_SpecificCharacterSet.Count==0)
			throw new System.ApplicationException("SpecificCharacterSet is empty");
			return m_SpecificCharacterSet[0];
		}


		DA m_ContentDate;

		public DA ContentDate
		{
			get{return m_ContentDate;}
		}

		/// <summary>
		/// The DA element stores a DicomDateTime instead of a string, so no date text is parsed
		/// here.
		/// </summary>
		public void Set_ContentDate(DicomDateTime value)
		{
			m_ContentDate.Empty();
			m_ContentDate.Count=1;
			m_ContentDate[0]=value;
		}

		public DicomDateTime GetFirst_ContentDate(DicomDateTime defaultValue)
		{
			if(m_ContentDate.Count==0)
			return defaultValue;
			return m_ContentDate[0];
		}

		public DicomDateTime GetFirst_ContentDate()
		{
			if(m_ContentDate.Count==0)
			throw new System.ApplicationException("ContentDate is empty");
			return m_ContentDate[0];
		}


		TM m_ContentTime;

		public TM ContentTime
		{
			get{return m_ContentTime;}
		}

		/// <summary>
		/// The TM element also takes a DicomDateTime, which is the same value type as ContentDate.
		/// </summary>
		public void Set_ContentTime(DicomDateTime value)
		{
			m_ContentTime.Empty();
			m_ContentTime.Count=1;
			m_ContentTime[0]=value;
		}

		public DicomDateTime GetFirst_ContentTime(DicomDateTime defaultValue)
		{
			if(m_ContentTime.Count==0)
			return defaultValue;
			return m_ContentTime[0];
		}

		public DicomDateTime GetFirst_ContentTime()
		{
			if(m_ContentTime.Count==0)
			throw new System.ApplicationException("ContentTime is empty");
			return m_ContentTime[0];
		}


		IS m_InstanceNumber;

		public IS InstanceNumber
		{
			get{return m_InstanceNumber;}
		}

		/// <summary>
		/// The IS element is set and read as a String, so this record neither checks nor converts
		/// it as a number.
		/// </summary>
		public void Set_InstanceNumber(String value)
		{
			m_InstanceNumber.Empty();
			m_InstanceNumber.Count=1;
			m_InstanceNumber[0]=value;
		}

		public String GetFirst_InstanceNumber(String defaultValue)
		{
			if(m_InstanceNumber.Count==0)
			return defaultValue;
			return m_InstanceNumber[0];
		}

		public String GetFirst_InstanceNumber()
		{
			if(m_InstanceNumber.Count==0)
			throw new System.ApplicationException("InstanceNumber is empty");
			return m_InstanceNumber[0];
		}


		CS m_ContentLabel;

		public CS ContentLabel
		{
			get{return m_ContentLabel;}
		}

		public void Set_ContentLabel(String value)
		{
			m_ContentLabel.Empty();
			m_ContentLabel.Count=1;
			m_ContentLabel[0]=value;
		}

		public String GetFirst_ContentLabel(String defaultValue)
		{
			if(m_ContentLabel.Count==0)
			return defaultValue;
			return m_ContentLabel[0];
		}

		public String GetFirst_ContentLabel()
		{
			if(m_ContentLabel.Count==0)
			throw new System.ApplicationException("ContentLabel is empty");
			return m_ContentLabel[0];
		}


		LO m_ContentDescription;

		public LO ContentDescription
		{
			get{return m_ContentDescription;}
		}

		public void Set_ContentDescription(String value)
		{
			m_ContentDescription.Empty();
			m_ContentDescription.Count=1;
			m_ContentDescription[0]=value;
		}

		public String GetFirst_ContentDescription(String defaultValue)
		{
			if(m_ContentDescription.Count==0)
			return defaultValue;
			return m_ContentDescription[0];
		}

		public String GetFirst_ContentDescription()
		{
			if(m_ContentDescription.Count==0)
			throw new System.ApplicationException("ContentDescription is empty");
			return m_ContentDescription[0];
		}


		PN m_ContentCreatorsName;

		public PN ContentCreatorsName
		{
			get{return m_ContentCreatorsName;}
		}

		/// <summary>
		/// The PN element holds PersonName values, not plain strings.
		/// </summary>
		public void Set_ContentCreatorsName(PersonName value)
		{
			m_ContentCreatorsName.Empty();
			m_ContentCreatorsName.Count=1;
			m_ContentCreatorsName[0]=value;
		}

		public PersonName GetFirst_ContentCreatorsName(PersonName defaultValue)
		{
			if(m_ContentCreatorsName.Count==0)
			return defaultValue;
			return m_ContentCreatorsName[0];
		}

		public PersonName GetFirst_ContentCreatorsName()
		{
			if(m_ContentCreatorsName.Count==0)
			throw new System.ApplicationException("ContentCreatorsName is empty");
			return m_ContentCreatorsName[0];
		}


		FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Collection	m_ContentCreatorsIdentificationCodeSequence;

		public FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Collection ContentCreatorsIdentificationCodeSequence
		{
			get{return m_ContentCreatorsIdentificationCodeSequence;}
		}

		/// <summary>
		/// Adds an item only when the collection is empty, and always returns item 0. With three
		/// items already present, it appends nothing and returns the first one, so it never grows
		/// the collection beyond one item.
		/// </summary>
		public FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Item GetAppend_ContentCreatorsIdentificationCodeSequence()
		{
			if(m_ContentCreatorsIdentificationCodeSequence.Count==0)
				m_ContentCreatorsIdentificationCodeSequence.Append();

			return m_ContentCreatorsIdentificationCodeSequence[0];
		}

		/// <summary>
		/// Throws when the sequence has no items. The overload that follows returns defaultValue in
		/// that case.
		/// </summary>
		public FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Item GetFirst_ContentCreatorsIdentificationCodeSequence()
		{
			if(m_ContentCreatorsIdentificationCodeSequence.Count==0)
				throw new System.ApplicationException("ContentCreatorsIdentificationCodeSequence is empty");
			return m_ContentCreatorsIdentificationCodeSequence[0];
		}

		public FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Item GetFirst_ContentCreatorsIdentificationCodeSequence(FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Item defaultValue)
		{
			if(m_ContentCreatorsIdentificationCodeSequence.Count==0)
				return defaultValue;
			return m_ContentCreatorsIdentificationCodeSequence[0];
		}


		FiducialDirectoryRecord.FiducialSetSequence.Collection	m_FiducialSetSequence;

		public FiducialDirectoryRecord.FiducialSetSequence.Collection FiducialSetSequence
		{
			get{return m_FiducialSetSequence;}
		}

		public FiducialDirectoryRecord.FiducialSetSequence.Item GetAppend_FiducialSetSequence()
		{
			if(m_FiducialSetSequence.Count==0)
				m_FiducialSetSequence.Append();

			return m_FiducialSetSequence[0];
		}

		public FiducialDirectoryRecord.FiducialSetSequence.Item GetFirst_FiducialSetSequence()
		{
			if(m_FiducialSetSequence.Count==0)
				throw new System.ApplicationException("FiducialSetSequence is empty");
			return m_FiducialSetSequence[0];
		}

		public FiducialDirectoryRecord.FiducialSetSequence.Item GetFirst_FiducialSetSequence(FiducialDirectoryRecord.FiducialSetSequence.Item defaultValue)
		{
			if(m_FiducialSetSequence.Count==0)
				return defaultValue;
			return m_FiducialSetSequence[0];
		}


		/// <summary>
		/// Passes the record type string "FIDUCIAL" to the base, then builds the empty fields. No
		/// accessor can be used before Create has run.
		/// </summary>
		public CFiducialDirectoryRecord()
			: base("FIDUCIAL")
		{
			Create();
		}

		/// <summary>
		/// Each element gets its tag and requirement level. DoWrite reads these levels later:
		/// Optional and Req elements are written only when they hold values, and ReqEmpty elements
		/// are written even when empty. The two sequence collections are created without a level
		/// being set here.
		/// </summary>
		void Create()
		{
			m_SpecificCharacterSet = new CS((DicomTag)0x00080005u);
			m_SpecificCharacterSet.Mandatory=Mandatories.Optional;
			m_ContentDate = new DA((DicomTag)0x00080023u);
			m_ContentDate.Mandatory=Mandatories.Req;
			m_ContentTime = new TM((DicomTag)0x00080033u);
			m_ContentTime.Mandatory=Mandatories.Req;
			m_InstanceNumber = new IS((DicomTag)0x00200013u);
			m_InstanceNumber.Mandatory=Mandatories.Req;
			m_ContentLabel = new CS((DicomTag)0x00700080u);
			m_ContentLabel.Mandatory=Mandatories.Req;
			m_ContentDescription = new LO((DicomTag)0x00700081u);
			// ContentDescription and ContentCreatorsName are the ReqEmpty elements, so DoWrite
			// emits them even with zero values.
			m_ContentDescription.Mandatory=Mandatories.ReqEmpty;
			m_ContentCreatorsName = new PN((DicomTag)0x00700084u);
			m_ContentCreatorsName.Mandatory=Mandatories.ReqEmpty;
			m_ContentCreatorsIdentificationCodeSequence = 
				new FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Collection();

			m_FiducialSetSequence = 
				new FiducialDirectoryRecord.FiducialSetSequence.Collection();

		}

		/// <summary>
		/// Creates an empty private record, adds it to this record's Children, and returns it so
		/// the caller can fill it in. Each call adds a new child.
		/// </summary>
		public CPrivateDirectoryRecord AppendPrivate()
		{
			CPrivateDirectoryRecord dirRecord = new CPrivateDirectoryRecord();
			Children.Add(dirRecord);
			return dirRecord;
		}

		/// <summary>
		/// Checks each single-valued element through ValidateCount and passes the sequences to
		/// their own Validate, in the order the fields are declared.
		/// </summary>
		public override void Validate()
		{
			base.Validate();
			m_SpecificCharacterSet.ValidateCount();
			m_ContentDate.ValidateCount();
			m_ContentTime.ValidateCount();
			m_InstanceNumber.ValidateCount();
			m_ContentLabel.ValidateCount();
			m_ContentDescription.ValidateCount();
			m_ContentCreatorsName.ValidateCount();
			m_ContentCreatorsIdentificationCodeSequence.Validate();
			m_FiducialSetSequence.Validate();
		}


		/// <summary>
		/// Matches on the element number only, because Read has already selected group 0x0008.
		/// Elements in this group with any other number are skipped.
		/// </summary>
		void ReadGroup0008(Group group)
		{
			foreach(DataElementBase elem in group)
			{
				switch(elem.Tag.Element)
				{
				case 0x0005:
					// The field is passed by ref so the helper can replace the field object
					// itself. The Type array gives the element class accepted for this tag.
					SetDataElement(ref m_SpecificCharacterSet, elem, new Type[]{typeof(CS)});
					break;
				case 0x0023:
					SetDataElement(ref m_ContentDate, elem, new Type[]{typeof(DA)});
					break;
				case 0x0033:
					SetDataElement(ref m_ContentTime, elem, new Type[]{typeof(TM)});
					break;
				}
			}
		}

		void ReadGroup0020(Group group)
		{
			foreach(DataElementBase elem in group)
			{
				switch(elem.Tag.Element)
				{
				case 0x0013:
					SetDataElement(ref m_InstanceNumber, elem, new Type[]{typeof(IS)});
					break;
				}
			}
		}

		void ReadGroup0070(Group group)
		{
			foreach(DataElementBase elem in group)
			{
				switch(elem.Tag.Element)
				{
				case 0x0080:
					SetDataElement(ref m_ContentLabel, elem, new Type[]{typeof(CS)});
					break;
				case 0x0081:
					SetDataElement(ref m_ContentDescription, elem, new Type[]{typeof(LO)});
					break;
				case 0x0084:
					SetDataElement(ref m_ContentCreatorsName, elem, new Type[]{typeof(PN)});
					break;
				case 0x0086:
					// An element with this number that is not an SQ is ignored, which leaves the
					// collection as it was.
					if(elem is SQ) m_ContentCreatorsIdentificationCodeSequence.Read((SQ) elem);
					break;
				case 0x031C:
					if(elem is SQ) m_FiducialSetSequence.Read((SQ) elem);
					break;
				}
			}
		}

		/// <summary>
		/// Reads the base record first. Then each group whose number is 0x0008, 0x0020 or 0x0070
		/// goes to its ReadGroup method, and all other groups are skipped.
		/// </summary>
		public override void Read(Sequence inputMsg)
		{
			base.Read (inputMsg);
			
			foreach(Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
				case 0x0008:
					ReadGroup0008(group);
					break;
				case 0x0020:
					ReadGroup0020(group);
					break;
				case 0x0070:
					ReadGroup0070(group);
					break;
				}
			}
		}


		/// <summary>
		/// DontSend fields are never written. ReqEmpty (Type2) fields, such as those set up in
		/// Create, are always written, even when empty. Every other field, Type1 included, is
		/// written only when it holds at least one value.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite (outputMsg);
			// Each element is added with Sequence.DupFlag.Replace, which governs what happens when
			// outputMsg already holds the same tag.
			if(m_SpecificCharacterSet.Mandatory != Mandatories.DontSend)
			{
				// Worked case: ContentLabel is Req, so with a count of 0 it is left out.
				// ContentDescription is ReqEmpty, so with a count of 0 it is still added.
				if(m_SpecificCharacterSet.Mandatory==Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0)
				{
					outputMsg.Add(m_SpecificCharacterSet, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContentDate.Mandatory != Mandatories.DontSend)
			{
				if(m_ContentDate.Mandatory==Mandatories.ReqEmpty || m_ContentDate.Count > 0)
				{
					outputMsg.Add(m_ContentDate, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContentTime.Mandatory != Mandatories.DontSend)
			{
				if(m_ContentTime.Mandatory==Mandatories.ReqEmpty || m_ContentTime.Count > 0)
				{
					outputMsg.Add(m_ContentTime, Sequence.DupFlag.Replace);
				}
			}
			if(m_InstanceNumber.Mandatory != Mandatories.DontSend)
			{
				if(m_InstanceNumber.Mandatory==Mandatories.ReqEmpty || m_InstanceNumber.Count > 0)
				{
					outputMsg.Add(m_InstanceNumber, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContentLabel.Mandatory != Mandatories.DontSend)
			{
				if(m_ContentLabel.Mandatory==Mandatories.ReqEmpty || m_ContentLabel.Count > 0)
				{
					outputMsg.Add(m_ContentLabel, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContentDescription.Mandatory != Mandatories.DontSend)
			{
				if(m_ContentDescription.Mandatory==Mandatories.ReqEmpty || m_ContentDescription.Count > 0)
				{
					outputMsg.Add(m_ContentDescription, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContentCreatorsName.Mandatory != Mandatories.DontSend)
			{
				if(m_ContentCreatorsName.Mandatory==Mandatories.ReqEmpty || m_ContentCreatorsName.Count > 0)
				{
					outputMsg.Add(m_ContentCreatorsName, Sequence.DupFlag.Replace);
				}
			}
			// The sequences follow the same DontSend/ReqEmpty/count rule, but they write themselves into
			// outputMsg instead of being added with DupFlag.Replace.
			if(m_ContentCreatorsIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if(m_ContentCreatorsIdentificationCodeSequence.Mandatory==Mandatories.ReqEmpty 
					|| m_ContentCreatorsIdentificationCodeSequence.Count > 0)
				{
					m_ContentCreatorsIdentificationCodeSequence.Write(outputMsg);
				}
			}
			if(m_FiducialSetSequence.Mandatory != Mandatories.DontSend)
			{
				if(m_FiducialSetSequence.Mandatory==Mandatories.ReqEmpty 
					|| m_FiducialSetSequence.Count > 0)
				{
					m_FiducialSetSequence.Write(outputMsg);
				}
			}
		}


	    /// <summary>
	    /// Replaces every field of `to` with a copy made by that field's Copy, then returns `to` so
	    /// that Copy can return it directly. The casts assume that each element's Copy returns its
	    /// own type.
	    /// </summary>
	    public CFiducialDirectoryRecord CopyTo(CFiducialDirectoryRecord to)
		{
			base.CopyTo (to);
			to.m_SpecificCharacterSet = (CS)m_SpecificCharacterSet.Copy();
			to.m_ContentDate = (DA)m_ContentDate.Copy();
			to.m_ContentTime = (TM)m_ContentTime.Copy();
			to.m_InstanceNumber = (IS)m_InstanceNumber.Copy();
			to.m_ContentLabel = (CS)m_ContentLabel.Copy();
			to.m_ContentDescription = (LO)m_ContentDescription.Copy();
			to.m_ContentCreatorsName = (PN)m_ContentCreatorsName.Copy();
			to.m_ContentCreatorsIdentificationCodeSequence = m_ContentCreatorsIdentificationCodeSequence.Copy();
			to.m_FiducialSetSequence = m_FiducialSetSequence.Copy();
			return to;
		}

		/// <summary>
		/// The new record's constructor first builds empty fields, and CopyTo then overwrites every
		/// one of them.
		/// </summary>
		public override object Copy() {return this.CopyTo(new CFiducialDirectoryRecord());}

		/// <summary>
		/// Writes each field's name on its own line, then that field's own dump with the margin
		/// indented two more spaces, so nested sequences indent further at each level.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder dmb = new StringBuilder();
				dmb.Append(margin+"  SpecificCharacterSet\r\n");
				dmb.Append(m_SpecificCharacterSet.Dump(margin+"  "));
				dmb.Append(margin+"  ContentDate\r\n");
				dmb.Append(m_ContentDate.Dump(margin+"  "));
				dmb.Append(margin+"  ContentTime\r\n");
				dmb.Append(m_ContentTime.Dump(margin+"  "));
				dmb.Append(margin+"  InstanceNumber\r\n");
				dmb.Append(m_InstanceNumber.Dump(margin+"  "));
				dmb.Append(margin+"  ContentLabel\r\n");
				dmb.Append(m_ContentLabel.Dump(margin+"  "));
				dmb.Append(margin+"  ContentDescription\r\n");
				dmb.Append(m_ContentDescription.Dump(margin+"  "));
				dmb.Append(margin+"  ContentCreatorsName\r\n");
				dmb.Append(m_ContentCreatorsName.Dump(margin+"  "));
				dmb.Append(margin+"  ContentCreatorsIdentificationCodeSequence\r\n");
				dmb.Append(m_ContentCreatorsIdentificationCodeSequence.Dump(margin+"  "));
				dmb.Append(margin+"  FiducialSetSequence\r\n");
				dmb.Append(m_FiducialSetSequence.Dump(margin+"  "));
				return dmb.ToString();
			}
			catch(System.Exception ex)
			{
				// Any exception thrown while dumping a field is logged, but only when the
				// subsystem's Error level is enabled. The partial text built so far is discarded.
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
			}
			// Reached only after an exception, so callers get this fixed marker instead of partial
			// output.
			return "*** Dump Error ***";
		}

	}
}

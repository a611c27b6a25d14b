using System;
using System.Collections.Generic;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords
{
	public class CSRDocumentDirectoryRecord
	:
		DirectoryRecordBase
	{
		////////////////////////////////////////////////////////////////////////////////
		//	attributes...
		////////////////////////////////////////////////////////////////////////////////

		// 0008,0005
		private CS				m_SpecificCharacterSet;
		/// <summary>(0008,0005) Specific Character Set (CS, 1-n,1)</summary>
		public CS SpecificCharacterSet
		{
			// The getter hands back the live element, not a copy, so changes made through it show
			// up when this record is written.
			get { return(m_SpecificCharacterSet); }
		}
		/// <summary>Sets the Specific Character Set (CS, 1-n,1)</summary>
		public void Set_SpecificCharacterSet(string value)
			{ m_SpecificCharacterSet.Empty();  m_SpecificCharacterSet.Count = 1;  m_SpecificCharacterSet[0] = value; }
		/// <summary>Gets the first value of Specific Character Set (CS, 1-n,1)</summary>
		public string GetFirst_SpecificCharacterSet(string defaultValue)
			{ if (m_SpecificCharacterSet.Count == 0) return(defaultValue);  return(m_SpecificCharacterSet[0]); }
		/// <summary>Gets the first value of Specific Character Set (CS, 1-n,1)</summary>
		public string GetFirst_SpecificCharacterSet()
			{ if (m_SpecificCharacterSet.Count == 0) throw new ApplicationException("SpecificCharacterSet is empty");  return(m_SpecificCharacterSet[0]); }


		// 0020,0013
		private IS				m_InstanceNumber;
		/// <summary>(0020,0013) Instance Number (IS, 1,1C)</summary>
		public IS InstanceNumber
		{
			get { return(m_InstanceNumber); }
		}
		/// <summary>Sets the Instance Number (IS, 1,1C)</summary>
		public void Set_InstanceNumber(string value)
			{ m_InstanceNumber.Empty();  m_InstanceNumber.Count = 1;  m_InstanceNumber[0] = value; }
		/// <summary>Gets the first value of Instance Number (IS, 1,1C)</summary>
		public string GetFirst_InstanceNumber(string defaultValue)
			{ if (m_InstanceNumber.Count == 0) return(defaultValue);  return(m_InstanceNumber[0]); }
		/// <summary>Gets the first value of Instance Number (IS, 1,1C)</summary>
		public string GetFirst_InstanceNumber()
			{ if (m_InstanceNumber.Count == 0) throw new ApplicationException("InstanceNumber is empty");  return(m_InstanceNumber[0]); }


		// 0040,A491
		private CS				m_CompletionFlag;
		/// <summary>(0040,A491) Completion Flag (CS, 1,3)</summary>
		public CS CompletionFlag
		{
			get { return(m_CompletionFlag); }
		}
		/// <summary>Sets the Completion Flag (CS, 1,3)</summary>
		public void Set_CompletionFlag(string value)
			{ m_CompletionFlag.Empty();  m_CompletionFlag.Count = 1;  m_CompletionFlag[0] = value; }
		/// <summary>Gets the first value of Completion Flag (CS, 1,3)</summary>
		public string GetFirst_CompletionFlag(string defaultValue)
			{ if (m_CompletionFlag.Count == 0) return(defaultValue);  return(m_CompletionFlag[0]); }
		/// <summary>Gets the first value of Completion Flag (CS, 1,3)</summary>
		public string GetFirst_CompletionFlag()
			{ if (m_CompletionFlag.Count == 0) throw new ApplicationException("CompletionFlag is empty");  return(m_CompletionFlag[0]); }


		// 0040,A493
		private CS				m_VerificationFlag;
		/// <summary>(0040,A493) Verification Flag (CS, 1,3)</summary>
		public CS VerificationFlag
		{
			get { return(m_VerificationFlag); }
		}
		/// <summary>Sets the Verification Flag (CS, 1,3)</summary>
		public void Set_VerificationFlag(string value)
			{ m_VerificationFlag.Empty();  m_VerificationFlag.Count = 1;  m_VerificationFlag[0] = value; }
		/// <summary>Gets the first value of Verification Flag (CS, 1,3)</summary>
		public string GetFirst_VerificationFlag(string defaultValue)
			{ if (m_VerificationFlag.Count == 0) return(defaultValue);  return(m_VerificationFlag[0]); }
		/// <summary>Gets the first value of Verification Flag (CS, 1,3)</summary>
		public string GetFirst_VerificationFlag()
			{ if (m_VerificationFlag.Count == 0) throw new ApplicationException("VerificationFlag is empty");  return(m_VerificationFlag[0]); }


		// 0008,0023
		private DA				m_ContentDate;
		/// <summary>(0008,0023) Content Date (DA, 1,3)</summary>
		public DA ContentDate
		{
			get { return(m_ContentDate); }
		}
		/// <summary>Sets the Content Date (DA, 1,3)</summary>
		public void Set_ContentDate(DicomDateTime value)
			{ m_ContentDate.Empty();  m_ContentDate.Count = 1;  m_ContentDate[0] = value; }
		/// <summary>Gets the first value of Content Date (DA, 1,3)</summary>
		public DicomDateTime GetFirst_ContentDate(DicomDateTime defaultValue)
			{ if (m_ContentDate.Count == 0) return(defaultValue);  return(m_ContentDate[0]); }
		/// <summary>Gets the first value of Content Date (DA, 1,3)</summary>
		public DicomDateTime GetFirst_ContentDate()
			{ if (m_ContentDate.Count == 0) throw new ApplicationException("ContentDate is empty");  return(m_ContentDate[0]); }


		// 0008,0033
		private TM				m_ContentTime;
		/// <summary>(0008,0033) Content Time (TM, 1,3)</summary>
		public TM ContentTime
		{
			get { return(m_ContentTime); }
		}
		/// <summary>Sets the Content Time (TM, 1,3)</summary>
		public void Set_ContentTime(DicomDateTime value)
			{ m_ContentTime.Empty();  m_ContentTime.Count = 1;  m_ContentTime[0] = value; }
		/// <summary>Gets the first value of Content Time (TM, 1,3)</summary>
		public DicomDateTime GetFirst_ContentTime(DicomDateTime defaultValue)
			{ if (m_ContentTime.Count == 0) return(defaultValue);  return(m_ContentTime[0]); }
		/// <summary>Gets the first value of Content Time (TM, 1,3)</summary>
		public DicomDateTime GetFirst_ContentTime()
			{ if (m_ContentTime.Count == 0) throw new ApplicationException("ContentTime is empty");  return(m_ContentTime[0]); }


		// 0040,A030
		private DT				m_VerificationDateTime;
		/// <summary>(0040,A030) Verification Date Time (DT, 1-n,2)</summary>
		public DT VerificationDateTime
		{
			get { return(m_VerificationDateTime); }
		}
		/// <summary>Sets the Verification Date Time (DT, 1-n,2)</summary>
		public void Set_VerificationDateTime(DicomDateTime value)
			{ m_VerificationDateTime.Empty();  m_VerificationDateTime.Count = 1;  m_VerificationDateTime[0] = value; }
		/// <summary>Gets the first value of Verification Date Time (DT, 1-n,2)</summary>
		public DicomDateTime GetFirst_VerificationDateTime(DicomDateTime defaultValue)
			{ if (m_VerificationDateTime.Count == 0) return(defaultValue);  return(m_VerificationDateTime[0]); }
		/// <summary>Gets the first value of Verification Date Time (DT, 1-n,2)</summary>
		public DicomDateTime GetFirst_VerificationDateTime()
			{ if (m_VerificationDateTime.Count == 0) throw new ApplicationException("VerificationDateTime is empty");  return(m_VerificationDateTime[0]); }


		// 0008,0012
		private DA				_instanceCreationDate;
		/// <summary>(0008,0012) Instance Creation Date (DA, 1,3)</summary>
		public DA InstanceCreationDate
		{
			get { return(_instanceCreationDate); }
		}


		// 0008,0013
		private TM				_instanceCreationTime;
		/// <summary>(0008,0013) Instance Creation Time (TM, 1,3)</summary>
		public TM InstanceCreationTime
		{
			get { return(_instanceCreationTime); }
		}


		// 0040,A043
		private SQ				m_ConceptNameCodeSequence;
		/// <summary>(0040,A043) Concept Name Code Sequence (SQ, 1,2)</summary>
		public SQ ConceptNameCodeSequence
		{
			get { return(m_ConceptNameCodeSequence); }
		}


		// 0040,A730
		private SQ				m_ContentSequence;
		/// <summary>(0040,A730) Content Sequence (SQ, 1,2)</summary>
		public SQ ContentSequence
		{
			get { return(m_ContentSequence); }
		}


		////////////////////////////////////////////////////////////////////////////////
		//	methods...
		////////////////////////////////////////////////////////////////////////////////

		//--------------------------------------------------------------------------------
		/// <summary>Constructs a CSRDocumentDirectoryRecord directory record</summary>
		//--------------------------------------------------------------------------------
		public CSRDocumentDirectoryRecord()
		:
			base("SR DOCUMENT")
		{
			// Every field is built here before the object is returned, so the getters and setters
			// never see a null element on a record made by this constructor.
			Create();
		}


		//--------------------------------------------------------------------------------
		/// <summary>Creates all our child data elements</summary>
		//--------------------------------------------------------------------------------
		private void Create()
		{
			// Each element is built with its full tag, group in the high 16 bits and element in
			// the low 16. For example, 0x00080005 is group 0008, element 0005. Read matches group
			// and element separately, so both halves must agree with the cases there.
			m_SpecificCharacterSet					= new CS(0x00080005);
			// The Mandatory setting controls DoWrite. Only MANDATORY forces an element out even
			// when it is empty, and NOT_ALLOWED keeps it out even when it holds values.
			m_SpecificCharacterSet.Mandatory		= Mandatories.Optional;

			m_InstanceNumber						= new IS(0x00200013);
			m_InstanceNumber.Mandatory				= Mandatories.Req;

			m_CompletionFlag						= new CS(0x0040A491);
			m_CompletionFlag.Mandatory				= Mandatories.Req;

			m_VerificationFlag						= new CS(0x0040A493);
			m_VerificationFlag.Mandatory			= Mandatories.Req;

			m_ContentDate							= new DA(0x00080023);
			m_ContentDate.Mandatory					= Mandatories.Req;

			m_ContentTime							= new TM(0x00080033);
			m_ContentTime.Mandatory					= Mandatories.Req;

			m_VerificationDateTime					= new DT(0x0040A030);
			m_VerificationDateTime.Mandatory		= Mandatories.Optional;

			_instanceCreationDate					= new DA(0x00080012);
			_instanceCreationDate.Mandatory			= Mandatories.Req;

			_instanceCreationTime					= new TM(0x00080013);
			_instanceCreationTime.Mandatory			= Mandatories.Req;

			m_ConceptNameCodeSequence				= new SQ(0x0040A043);
			m_ConceptNameCodeSequence.Mandatory		= Mandatories.Req;

			m_ContentSequence						= new SQ(0x0040A730);
			m_ContentSequence.Mandatory				= Mandatories.Optional;
		}


		//--------------------------------------------------------------------------------
		/// <summary>Creates an empty CPrivateDirectoryRecord object</summary>
		//--------------------------------------------------------------------------------
		public CPrivateDirectoryRecord AppendPrivate()
		{
			CPrivateDirectoryRecord directoryRecord = new CPrivateDirectoryRecord();
			// The new record is added to Children before it is returned, so the caller fills in
			// the same object that is already attached to this record.
			Children.Add(directoryRecord);
			return(directoryRecord);
		}


		//--------------------------------------------------------------------------------
		/// <summary>Validates the settings of the data elements</summary>
		//--------------------------------------------------------------------------------
		public override void Validate()
		{
			base.Validate();

			// Instance Creation Date and Time are not count-checked here, unlike every other
			// element of this record.
			m_SpecificCharacterSet.ValidateCount();
			m_InstanceNumber.ValidateCount();
			m_CompletionFlag.ValidateCount();
			m_VerificationFlag.ValidateCount();
			m_ContentDate.ValidateCount();
			m_ContentTime.ValidateCount();
			m_VerificationDateTime.ValidateCount();
			m_ConceptNameCodeSequence.ValidateCount();
			m_ContentSequence.ValidateCount();
		}


		//--------------------------------------------------------------------------------
		/// <summary>
		/// Reads a group from the input sequence if it is a 0008 group.
		/// </summary>
		//--------------------------------------------------------------------------------
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
				// Only the listed element numbers of group 0008 are taken. Any other element in
				// the group is ignored, and a later element with the same tag replaces the earlier
				// one through the ref argument.
				case 0x0005:	SetDataElement(ref m_SpecificCharacterSet, dataElement, new Type[] {typeof(CS)});   break;
				case 0x0012:	SetDataElement(ref _instanceCreationDate, dataElement, new Type[] {typeof(DA)});   break;
				case 0x0013:	SetDataElement(ref _instanceCreationTime, dataElement, new Type[] {typeof(TM)});   break;
				case 0x0023:	SetDataElement(ref m_ContentDate, dataElement, new Type[] {typeof(DA)});   break;
				case 0x0033:	SetDataElement(ref m_ContentTime, dataElement, new Type[] {typeof(TM)});   break;
				}
			}
		}


		//--------------------------------------------------------------------------------
		/// <summary>
		/// Reads a group from the input sequence if it is a 0020 group.
		/// </summary>
		//--------------------------------------------------------------------------------
		private void ReadGroup0020(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
				case 0x0013:	SetDataElement(ref m_InstanceNumber, dataElement, new Type[] {typeof(IS)});   break;
				}
			}
		}


		//--------------------------------------------------------------------------------
		/// <summary>
		/// Reads a group from the input sequence if it is a 0040 group.
		/// </summary>
		//--------------------------------------------------------------------------------
		private void ReadGroup0040(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
				// The type array gives the only class accepted for each tag. The element object is
				// passed by ref, so the field can end up pointing at the element read from the
				// input.
				case 0xA030:	SetDataElement(ref m_VerificationDateTime, dataElement, new Type[] {typeof(DT)});   break;
				case 0xA043:	SetDataElement(ref m_ConceptNameCodeSequence, dataElement, new Type[] {typeof(SQ)});   break;
				case 0xA491:	SetDataElement(ref m_CompletionFlag, dataElement, new Type[] {typeof(CS)});   break;
				case 0xA493:	SetDataElement(ref m_VerificationFlag, dataElement, new Type[] {typeof(CS)});   break;
				case 0xA730:	SetDataElement(ref m_ContentSequence, dataElement, new Type[] {typeof(SQ)});   break;
				}
			}
		}


		//--------------------------------------------------------------------------------
		/// <summary>Reads only our child groups from the input sequence</summary>
		//--------------------------------------------------------------------------------
		public override void Read(Sequence inputMsg)
		{
			// The base class reads its own elements first. After that only groups 0008, 0020 and
			// 0040 are searched for this record's elements, and all other groups are skipped.
			base.Read(inputMsg);

			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
				case 0x0008:	ReadGroup0008(group);   break;
				case 0x0020:	ReadGroup0020(group);   break;
				case 0x0040:	ReadGroup0040(group);   break;
				}
			}
		}


		//--------------------------------------------------------------------------------
		/// <summary>
		/// Writes it's data elements to the output sequence.
		/// </summary>
		//--------------------------------------------------------------------------------
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);

			// write... SpecificCharacterSet
			if (m_SpecificCharacterSet.Mandatory != Mandatories.DontSend)
				if (m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0)
					outputMsg.Add(m_SpecificCharacterSet, Sequence.DupFlag.Error);


			// write... InstanceNumber
			if (m_InstanceNumber.Mandatory != Mandatories.DontSend)
				if (m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || m_InstanceNumber.Count > 0)
					outputMsg.Add(m_InstanceNumber, Sequence.DupFlag.Error);


			// write... CompletionFlag
			if (m_CompletionFlag.Mandatory != Mandatories.DontSend)
				if (m_CompletionFlag.Mandatory == Mandatories.ReqEmpty || m_CompletionFlag.Count > 0)
					outputMsg.Add(m_CompletionFlag, Sequence.DupFlag.Error);


			// write... VerificationFlag
			if (m_VerificationFlag.Mandatory != Mandatories.DontSend)
				if (m_VerificationFlag.Mandatory == Mandatories.ReqEmpty || m_VerificationFlag.Count > 0)
					outputMsg.Add(m_VerificationFlag, Sequence.DupFlag.Error);


			// write... ContentDate
			if (m_ContentDate.Mandatory != Mandatories.DontSend)
				if (m_ContentDate.Mandatory == Mandatories.ReqEmpty || m_ContentDate.Count > 0)
					outputMsg.Add(m_ContentDate, Sequence.DupFlag.Error);


			// write... ContentTime
			if (m_ContentTime.Mandatory != Mandatories.DontSend)
				if (m_ContentTime.Mandatory == Mandatories.ReqEmpty || m_ContentTime.Count > 0)
					outputMsg.Add(m_ContentTime, Sequence.DupFlag.Error);


			// write... VerificationDateTime
			if (m_VerificationDateTime.Mandatory != Mandatories.DontSend)
				if (m_VerificationDateTime.Mandatory == Mandatories.ReqEmpty || m_VerificationDateTime.Count > 0)
					outputMsg.Add(m_VerificationDateTime, Sequence.DupFlag.Error);


			// write... InstanceCreationDate
			if (_instanceCreationDate.Count > 0)
				outputMsg.Add(_instanceCreationDate, Sequence.DupFlag.Error);


			// write... InstanceCreationTime
			if (_instanceCreationTime.Count > 0)
				outputMsg.Add(_instanceCreationTime, Sequence.DupFlag.Error);


			// write... ConceptNameCodeSequence
			if (m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
				if (m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0)
					outputMsg.Add(m_ConceptNameCodeSequence, Sequence.DupFlag.Error);


			// write... ContentSequence
			if (m_ContentSequence.Mandatory != Mandatories.DontSend)
				if (m_ContentSequence.Mandatory == Mandatories.ReqEmpty || m_ContentSequence.Count > 0)
					outputMsg.Add(m_ContentSequence, Sequence.DupFlag.Error);
		}


		//--------------------------------------------------------------------------------
		/// <summary>
		/// Copies this element to another element.
		/// </summary>
		/// <param name="to">The element you want to copy to</param>
		//--------------------------------------------------------------------------------
		public CSRDocumentDirectoryRecord CopyTo(CSRDocumentDirectoryRecord to)
		{
			//  copy the base class data elements
			base.CopyTo(to);

			//  copy from our data elements to theirs...
			to.m_SpecificCharacterSet		= (CS)m_SpecificCharacterSet.Copy();
			// Each element is copied through Copy, so the target gets its own element objects and
			// changing one record's values leaves the other as it was. Any element added to this
			// class must also be added here, or the copy keeps the field values set by its own
			// constructor.
			to.m_InstanceNumber				= (IS)m_InstanceNumber.Copy();
			to.m_CompletionFlag				= (CS)m_CompletionFlag.Copy();
			to.m_VerificationFlag			= (CS)m_VerificationFlag.Copy();
			to.m_ContentDate				= (DA)m_ContentDate.Copy();
			to.m_ContentTime				= (TM)m_ContentTime.Copy();
			to.m_VerificationDateTime		= (DT)m_VerificationDateTime.Copy();
			to._instanceCreationDate		= (DA)_instanceCreationDate.Copy();
			to._instanceCreationTime		= (TM)_instanceCreationTime.Copy();
			to.m_ConceptNameCodeSequence	= (SQ)m_ConceptNameCodeSequence.Copy();
			to.m_ContentSequence			= (SQ)m_ContentSequence.Copy();

			return(to);	//  return the new copy of ourself
		}


		//--------------------------------------------------------------------------------
		/// <summary>
		/// Copies this element to a another element.
		/// </summary>
		//--------------------------------------------------------------------------------
		public override object Copy()
		{
			// The new record runs its own constructor first, and CopyTo then replaces every field,
			// so no element from the new record's Create survives.
			return(CopyTo(new CSRDocumentDirectoryRecord()));
		}


		//--------------------------------------------------------------------------------
		/// <summary>
		/// Returns a string with the values from this object
		/// </summary>
		//--------------------------------------------------------------------------------
		public string Dump(string margin)
		{
			// Any exception raised while building the dump is logged, if the error level is on,
			// and a fixed marker string is returned instead, so callers never see the exception.
			try
			{
				StringBuilder buffer = new StringBuilder();
				// Each element name is printed at the margin plus two spaces, and its values are
				// printed with the same deeper margin. Element dumps nested inside this one indent
				// further still.
				buffer.Append(margin  +  "  SpecificCharacterSet\r\n");			buffer.Append(m_SpecificCharacterSet.Dump(margin + "  "));
				buffer.Append(margin  +  "  InstanceNumber\r\n");				buffer.Append(m_InstanceNumber.Dump(margin + "  "));
				buffer.Append(margin  +  "  CompletionFlag\r\n");					buffer.Append(m_CompletionFlag.Dump(margin + "  "));
				buffer.Append(margin  +  "  VerificationFlag\r\n");				buffer.Append(m_VerificationFlag.Dump(margin + "  "));
				buffer.Append(margin  +  "  ContentDate\r\n");					buffer.Append(m_ContentDate.Dump(margin + "  "));
				buffer.Append(margin  +  "  ContentTime\r\n");					buffer.Append(m_ContentTime.Dump(margin + "  "));
				buffer.Append(margin  +  "  VerificationDateTime\r\n");			buffer.Append(m_VerificationDateTime.Dump(margin + "  "));
				buffer.Append(margin  +  "  InstanceCreationDate\r\n");			buffer.Append(_instanceCreationDate.Dump(margin + "  "));
				buffer.Append(margin  +  "  InstanceCreationTime\r\n");			buffer.Append(_instanceCreationTime.Dump(margin + "  "));
				buffer.Append(margin  +  "  ConceptNameCodeSequence\r\n");		buffer.Append(m_ConceptNameCodeSequence.Dump(margin + "  "));
				buffer.Append(margin  +  "  ContentSequence\r\n");				buffer.Append(m_ContentSequence.Dump(margin + "  "));
				return(buffer.ToString());
			}
			catch (Exception error)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, error);
				return("*** Dump Error ***");
			}
		}
	}
}

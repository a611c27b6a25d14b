/*
 * Holds the four data elements of a directory record of type "RT TREATMENT RECORD" and moves them
 * between a Sequence and typed fields. The constructor builds each field with its tag and
 * requirement level. Read sends each group by number to a reader for that group, which stores
 * matching elements through the base SetDataElement. DoWrite emits the fields according to their
 * requirement levels, and Validate checks their counts. CopyTo and Copy duplicate the record, and
 * Dump renders it as indented text.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

//---------------------------------------------------------------------------
namespace LorbeRio.Common.Media.DirectoryRecords
{
	//---------------------------------------------------------------------------
	/// <summary>
	/// RT_TREATMENT_RECORD
	/// </summary>
	public class CRTTreatmentDirectoryRecord : DirectoryRecordBase
	{
		#region Data Elements

		private CS m_SpecificCharacterSet;
		public CS	SpecificCharacterSet { get {return m_SpecificCharacterSet;} }
		/// <summary>
		/// Replaces any existing values with exactly one: Empty clears the element, Count = 1 sizes
		/// it, and index 0 receives the value.
		/// </summary>
		public	void Set_SpecificCharacterSet(string value)	{ m_SpecificCharacterSet.Empty();  m_SpecificCharacterSet.Count = 1; m_SpecificCharacterSet[0]		= value;}
		/// <summary>
		/// The for(;;) body runs at most once: it returns the first value, or breaks out to the
		/// default when the element is empty.
		/// </summary>
		public	string GetFirst_SpecificCharacterSet(string defaultValue)	{for(;;){if(m_SpecificCharacterSet.Count == 0 ) {break;} return m_SpecificCharacterSet[0];} return defaultValue; }
		/// <summary>
		/// Same single-pass lookup as the defaulted overload, but an empty element throws
		/// ApplicationException instead of returning a fallback.
		/// </summary>
		public	string GetFirst_SpecificCharacterSet()	{for(;;){if(m_SpecificCharacterSet.Count == 0 ) {break;} return m_SpecificCharacterSet[0];} throw new ApplicationException("SpecificCharacterSet is empty"); }

		private IS m_InstanceNumber;
		public IS	InstanceNumber { get {return m_InstanceNumber;} }
		public	void Set_InstanceNumber(string value)	{ m_InstanceNumber.Empty();  m_InstanceNumber.Count = 1; m_InstanceNumber[0]		= value;}
		public	string GetFirst_InstanceNumber(string defaultValue)	{for(;;){if(m_InstanceNumber.Count == 0 ) {break;} return m_InstanceNumber[0];} return defaultValue; }
		public	string GetFirst_InstanceNumber()	{for(;;){if(m_InstanceNumber.Count == 0 ) {break;} return m_InstanceNumber[0];} throw new ApplicationException("InstanceNumber is empty"); }

		private DA m_TreatmentDate;
		public DA	TreatmentDate { get {return m_TreatmentDate;} }
		public	void Set_TreatmentDate(DicomDateTime value)	{ m_TreatmentDate.Empty();  m_TreatmentDate.Count = 1; m_TreatmentDate[0]		= value;}
		public	DicomDateTime GetFirst_TreatmentDate(DicomDateTime defaultValue)	{for(;;){if(m_TreatmentDate.Count == 0 ) {break;} return m_TreatmentDate[0];} return defaultValue; }
		public	DicomDateTime GetFirst_TreatmentDate()	{for(;;){if(m_TreatmentDate.Count == 0 ) {break;} return m_TreatmentDate[0];} throw new ApplicationException("TreatmentDate is empty"); }

		private TM m_TreatmentTime;
		public TM	TreatmentTime { get {return m_TreatmentTime;} }
		public	void Set_TreatmentTime(DicomDateTime value)	{ m_TreatmentTime.Empty();  m_TreatmentTime.Count = 1; m_TreatmentTime[0]		= value;}
		public	DicomDateTime GetFirst_TreatmentTime(DicomDateTime defaultValue)	{for(;;){if(m_TreatmentTime.Count == 0 ) {break;} return m_TreatmentTime[0];} return defaultValue; }
		public	DicomDateTime GetFirst_TreatmentTime()	{for(;;){if(m_TreatmentTime.Count == 0 ) {break;} return m_TreatmentTime[0];} throw new ApplicationException("TreatmentTime is empty"); }

		#endregion //Data Elements
		#region Structors

		/// <summary>
		/// Create
		/// </summary>
		public CRTTreatmentDirectoryRecord() : base("RT TREATMENT RECORD")
		{
			// The fields stay null until Create runs, so every accessor depends on this call.
			Create();
		}

		/// <summary>
		/// 生成
		/// </summary>
		private void Create()
		{
			// DicomTag(8, 5) is group 0x0008, element 0x0005, matching the case 0x0008 branch in
			// Read and case 5 in ReadGroup0008.
			m_SpecificCharacterSet			= new CS(new DicomTag(8, 5));
			m_SpecificCharacterSet.Mandatory= Mandatories.Optional;

			m_InstanceNumber				= new IS(new DicomTag(32, 19));
			// DoWrite reads these levels: a Req field is written only when it holds a value, while
			// a ReqEmpty field is written even when empty.
			m_InstanceNumber.Mandatory		= Mandatories.Req;

			// 12296 is 0x3008 and 592 is 0x0250, matching the case 0x3008 branch in Read and case
			// 592 in ReadGroup3008; 593 likewise maps to TreatmentTime.
			m_TreatmentDate					= new DA(new DicomTag(12296, 592));
			m_TreatmentDate.Mandatory		= Mandatories.ReqEmpty;

			m_TreatmentTime					= new TM(new DicomTag(12296, 593));
			m_TreatmentTime.Mandatory		= Mandatories.ReqEmpty;

		}
		#endregion //Structors
		#region Create method

		/// <summary>
		/// Private
		/// <summary>
		public CPrivateDirectoryRecord AppendPrivate()
		{
			var							newRec					= new CPrivateDirectoryRecord();
			// The new record becomes a child of this one and is returned so the caller can fill it
			// in.
			Children.Add(										 newRec);
			return												 newRec;
		}
		#endregion //Create method
		#region IReadableDataset overrides
		/// <summary>
		/// Validate
		/// </summary>
		public override void Validate()
		{
			// ベース
			base.Validate();

			// 必須項目チェック
			m_SpecificCharacterSet.ValidateCount();
			m_InstanceNumber.ValidateCount();
			m_TreatmentDate.ValidateCount();
			m_TreatmentTime.ValidateCount();
		}

		#endregion override		
		#region Read method implementation

		#region Group 0008

		private void ReadGroup0008(Group group)
		{
			Type[] possibleTypes;

			foreach (DataElementBase de in group)
			{
				ushort element = de.Tag.Element;

				// Elements with any other element number in this group are ignored by this record.
				switch (element)
				{

				case 5:
					possibleTypes = new Type[1]{typeof(CS)};
					// Passing the field by ref lets SetDataElement assign the field itself; the
					// array lists the element types it accepts for this tag.
					base.SetDataElement(ref m_SpecificCharacterSet, de, possibleTypes); 
					break;
				}
			}

		}

		#endregion //Group 0008 read

		#region Group 0020

		private void ReadGroup0020(Group group)
		{
			Type[] possibleTypes;

			foreach (DataElementBase de in group)
			{
				ushort element = de.Tag.Element;

				switch (element)
				{

				case 19:
					possibleTypes = new Type[1]{typeof(IS)};
					base.SetDataElement(ref m_InstanceNumber, de, possibleTypes); 
					break;
				}
			}

		}

		#endregion //Group 0020 read

		#region Group 3008

		private void ReadGroup3008(Group group)
		{
			Type[] possibleTypes;
			Type[] possibleTypes_1;

			foreach (DataElementBase de in group)
			{
				ushort element = de.Tag.Element;

				switch (element)
				{

				case 592:
					possibleTypes = new Type[1]{typeof(DA)};
					base.SetDataElement(ref m_TreatmentDate, de, possibleTypes); 
					break;

				case 593:
					possibleTypes_1 = new Type[1]{typeof(TM)};
					base.SetDataElement(ref m_TreatmentTime, de, possibleTypes_1); 
					break;
				}
			}

		}

		#endregion //Group 3008 read

		/// <summary>
		/// Read
		/// </summary>
		public override void Read(Sequence inputMsg)
		{
			// ベースの読み込み
			base.Read(inputMsg);

			// 各グループの読み込み
			foreach (Group group in inputMsg)
			{
				// base.Read has already processed the sequence; here only groups 0x0008, 0x0020
				// and 0x3008 are routed, and all other groups are skipped.
				switch (group.GroupNumber)
				{

				case 0x0008:
					ReadGroup0008(group); 
					break;

				case 0x0020:
					ReadGroup0020(group); 
					break;

				case 0x3008:
					ReadGroup3008(group); 
					break;

				}
			}
		}

		#endregion //Read method implementation

		#region Write method implementation
		/// <summary>
		/// 実装
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			// ベース
			base.DoWrite(outputMsg);

			if (m_SpecificCharacterSet.Mandatory != Mandatories.DontSend)
			{
				// Example: an empty TreatmentDate (ReqEmpty) is still added as an element with no
				// value, while an empty InstanceNumber (Req) is left out. DontSend suppresses a
				// field in every case. Each add passes the Replace duplicate flag.
				if (m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0)
				{
					outputMsg.Add( m_SpecificCharacterSet, Sequence.DupFlag.Replace );
				}
			}

			if (m_InstanceNumber.Mandatory != Mandatories.DontSend)
			{
				if (m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || m_InstanceNumber.Count > 0)
				{
					outputMsg.Add( m_InstanceNumber, Sequence.DupFlag.Replace );
				}
			}

			if (m_TreatmentDate.Mandatory != Mandatories.DontSend)
			{
				if (m_TreatmentDate.Mandatory == Mandatories.ReqEmpty || m_TreatmentDate.Count > 0)
				{
					outputMsg.Add( m_TreatmentDate, Sequence.DupFlag.Replace );
				}
			}

			if (m_TreatmentTime.Mandatory != Mandatories.DontSend)
			{
				if (m_TreatmentTime.Mandatory == Mandatories.ReqEmpty || m_TreatmentTime.Count > 0)
				{
					outputMsg.Add( m_TreatmentTime, Sequence.DupFlag.Replace );
				}
			}
		}
		#endregion //Write method implementation

		#region ICloneable Members

		/// <summary>
		/// Set に複製する
		/// <summary>
		public CRTTreatmentDirectoryRecord CopyTo(CRTTreatmentDirectoryRecord to)
		{
			// ベース
			base.CopyTo(to);
			// base.CopyTo runs first for inherited state; then each field in the target is
			// overwritten with the result of Copy, cast back to its element type.
			to.m_SpecificCharacterSet			= (CS)m_SpecificCharacterSet.Copy();

			to.m_InstanceNumber				= (IS)m_InstanceNumber.Copy();

			to.m_TreatmentDate				= (DA)m_TreatmentDate.Copy();

			to.m_TreatmentTime				= (TM)m_TreatmentTime.Copy();

			return			 to;
		}

		/// <summary>
		/// 複製
		/// </summary>
		public override object Copy()
		{
			// The new instance's constructor builds fresh fields, and CopyTo then overwrites all
			// four of them.
			return			 CopyTo(new CRTTreatmentDirectoryRecord());
		}

		#endregion		

		/// <summary>
		/// Dump
		/// </summary>
		public string Dump(string margin)
		{
			// Any exception while dumping is logged at error level when that level is enabled, and
			// is then turned into a marker string instead of propagating.
			try
			{
				var						buffer				= new StringBuilder();

				buffer.Append(margin + "  SpecificCharacterSet\r\n");
				// Each label line and its element dump are indented two spaces beyond margin; for
				// example, a margin of two spaces puts the labels at four spaces.
				buffer.Append(((DataElementBase)m_SpecificCharacterSet).Dump( margin + "  "));
				buffer.Append(margin + "  InstanceNumber\r\n");
				buffer.Append(((DataElementBase)m_InstanceNumber).Dump( margin + "  "));
				buffer.Append(margin + "  TreatmentDate\r\n");
				buffer.Append(((DataElementBase)m_TreatmentDate).Dump( margin + "  "));
				buffer.Append(margin + "  TreatmentTime\r\n");
				buffer.Append(((DataElementBase)m_TreatmentTime).Dump( margin + "  "));

				return			 buffer.ToString();
			}
			catch (Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return					"*** Dump Error ***";
			}
		}
	}
}

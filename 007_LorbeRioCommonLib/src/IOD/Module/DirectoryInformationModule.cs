using System;
using System.Collections.Generic;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using DicomTag = LorbeRio.Common.Lib.DataElement.DicomTag;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Composite IOD model class DirectoryInformationModule (Table 7.1-8 )
	/// </summary>
	public class CDirectoryInformationModule : IODModuleBase
	{
		private LorbeRio.Common.Lib.DataElement.UL m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity;
		private LorbeRio.Common.Lib.DataElement.UL m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity;
		private LorbeRio.Common.Lib.DataElement.US m_FileSetConsistencyFlag;
		private Lib.IOD.Module.DirectoryInformationModule.DirectoryRecordSequence.Collection m_DirectoryRecordSequence;

		/// <summary>
		/// OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity attribute getter (0004,1200)
		/// Returns the data element
		/// type: 1 VR: UL
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity {
			get { return m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity; }
		}

		/// <summary>
		/// OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity attribute setter (0004,1200)
		/// </summary>
		public void Set_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity(uint value)
		{
			// Clearing before setting Count makes the element hold exactly one value, dropping any
			// extra values read from input.
			m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity.Empty();
			m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity.Count=1;
			m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity[0]=value;
		}

		/// <summary>
		/// OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity attribute getter (0004,1200)
		/// Returns the value or defaultValue if the value is empty
		/// type: 1 VR: UL
		/// </summary>
		///
		/// Note: This function will not throw the exception
		///
		public uint GetFirst_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity(uint defaultValue)
		{
			// Count of zero means the attribute is absent or was read empty; the caller's default
			// stands in so this never throws.
			if (m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity.Count==0)
				return defaultValue;
			return m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity[0];
		}

		/// <summary>
		/// OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity attribute getter (0004,1200)
		/// Returns the value or throws an exception if the value is empty
		/// type: 1 VR: UL
		/// </summary>
		public uint GetFirst_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity()
		{
			// Type 1 attributes are required, so an empty element is reported as an error rather
			// than defaulted.
			if (m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity.Count==0)
				throw new System.ApplicationException("OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity is empty");
			return m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity[0];
		}

		/// <summary>
		/// OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity attribute getter (0004,1202)
		/// Returns the data element
		/// type: 1 VR: UL
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity {
			get { return m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity; }
		}

		/// <summary>
		/// OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity attribute setter (0004,1202)
		/// </summary>
		public void Set_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity(uint value)
		{
			m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity.Empty();
			m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity.Count=1;
			m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity[0]=value;
		}

		/// <summary>
		/// OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity attribute getter (0004,1202)
		/// Returns the value or defaultValue if the value is empty
		/// type: 1 VR: UL
		/// </summary>
		///
		/// Note: This function will not throw the exception
		///
		public uint GetFirst_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity(uint defaultValue)
		{
			if (m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity.Count==0)
				return defaultValue;
			return m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity[0];
		}

		/// <summary>
		/// OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity attribute getter (0004,1202)
		/// Returns the value or throws an exception if the value is empty
		/// type: 1 VR: UL
		/// </summary>
		public uint GetFirst_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity()
		{
			if (m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity.Count==0)
				throw new System.ApplicationException("OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity is empty");
			return m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity[0];
		}

		/// <summary>
		/// FileSetConsistencyFlag attribute getter (0004,1212)
		/// Returns the data element
		/// type: 3 VR: US
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.US FileSetConsistencyFlag {
			get { return m_FileSetConsistencyFlag; }
		}

		/// <summary>
		/// FileSetConsistencyFlag attribute setter (0004,1212)
		/// </summary>
		public void Set_FileSetConsistencyFlag(ushort value)
		{
			m_FileSetConsistencyFlag.Empty();
			m_FileSetConsistencyFlag.Count=1;
			m_FileSetConsistencyFlag[0]=value;
		}

		/// <summary>
		/// FileSetConsistencyFlag attribute getter (0004,1212)
		/// Returns the value or defaultValue if the value is empty
		/// type: 3 VR: US
		/// </summary>
		///
		/// Note: This function will not throw the exception
		///
		public ushort GetFirst_FileSetConsistencyFlag(ushort defaultValue)
		{
			if (m_FileSetConsistencyFlag.Count==0)
				return defaultValue;
			return m_FileSetConsistencyFlag[0];
		}

		/// <summary>
		/// FileSetConsistencyFlag attribute getter (0004,1212)
		/// Returns the value or throws an exception if the value is empty
		/// type: 3 VR: US
		/// </summary>
		public ushort GetFirst_FileSetConsistencyFlag()
		{
			if (m_FileSetConsistencyFlag.Count==0)
				throw new System.ApplicationException("FileSetConsistencyFlag is empty");
			return m_FileSetConsistencyFlag[0];
		}

		/// <summary>
		/// DirectoryRecordSequence attribute getter (0004,1220)
		/// Returns the sequence collection
		/// type: 1 VR: SQ
		/// </summary>
		public Lib.IOD.Module.DirectoryInformationModule.DirectoryRecordSequence.Collection DirectoryRecordSequence {
			get { return m_DirectoryRecordSequence; }
		}

		/// <summary>
		/// DirectoryRecordSequence attribute getter (0004,1220)
		/// Appends an item if the sequence is empty and returns the first item
		/// type: 1 VR: SQ
		/// </summary>
		public Lib.IOD.Module.DirectoryInformationModule.DirectoryRecordSequence.Item GetAppend_DirectoryRecordSequence()
		{
			// Creates the first item on demand, so callers can fill the sequence without checking
			// whether it exists; later calls return that same item.
			if (m_DirectoryRecordSequence.Count==0)
				m_DirectoryRecordSequence.Append();
			return m_DirectoryRecordSequence[0];
		}

		/// <summary>
		/// DirectoryRecordSequence attribute getter (0004,1220)
		/// Returns the value or throws an exception if the value is empty
		/// type: 1 VR: SQ
		/// </summary>
		public Lib.IOD.Module.DirectoryInformationModule.DirectoryRecordSequence.Item GetFirst_DirectoryRecordSequence()
		{
			if (m_DirectoryRecordSequence.Count==0)
				throw new System.ApplicationException("DirectoryRecordSequence is empty");
			return m_DirectoryRecordSequence[0];
		}

		/// <summary>
		/// DirectoryRecordSequence attribute getter (0004,1220)
		/// Returns the value or defaultValue if the value is empty
		/// type: 1 VR: SQ
		/// </summary>
		///
		/// Note: This function will not throw the exception
		///
		public Lib.IOD.Module.DirectoryInformationModule.DirectoryRecordSequence.Item GetFirst_DirectoryRecordSequence(Lib.IOD.Module.DirectoryInformationModule.DirectoryRecordSequence.Item defaultValue)
		{
			// The default item is returned as given and is not added to the sequence.
			if (m_DirectoryRecordSequence.Count==0)
				return defaultValue;
			return m_DirectoryRecordSequence[0];
		}

		public CDirectoryInformationModule()
		{
			Create();
		}

		private void Create()
		{
			// Tags are packed as group in the high 16 bits and element in the low 16 bits, so
			// 0x00041200 is group 0x0004, element 0x1200.
			m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity=new LorbeRio.Common.Lib.DataElement.UL((DicomTag)0x00041200u);
			// All three simple elements are marked required here, including the flag documented as
			// type 3, so DoWrite emits each whenever it has a value.
			m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity.Mandatory = Mandatories.Req;
			m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity=new LorbeRio.Common.Lib.DataElement.UL((DicomTag)0x00041202u);
			m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity.Mandatory = Mandatories.Req;
			m_FileSetConsistencyFlag=new LorbeRio.Common.Lib.DataElement.US((DicomTag)0x00041212u);
			m_FileSetConsistencyFlag.Mandatory = Mandatories.Req;
			m_DirectoryRecordSequence=new Lib.IOD.Module.DirectoryInformationModule.DirectoryRecordSequence.Collection();
		}

		public void Validate()
		{
			m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity.ValidateCount();
			m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity.ValidateCount();
			m_FileSetConsistencyFlag.ValidateCount();
			m_DirectoryRecordSequence.Validate();
		}

		private void ReadGroup0004(Group group)
		{
			// Each array lists the element classes accepted for that tag; SetDataElement gets it
			// to decide whether an incoming element can replace the field.
			System.Type[] tOffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UL)};
			System.Type[] tOffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UL)};
			System.Type[] tFileSetConsistencyFlag = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.US)};
			foreach (DataElementBase dataElement in group)
			{
				// Only the element number is switched on because Read routes just group 0x0004
				// here; unknown elements in the group are ignored.
				switch (dataElement.Tag.Element)
				{
					case 0x1200:
						SetDataElement(ref m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity, dataElement, tOffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity); break;
					case 0x1202:
						SetDataElement(ref m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity, dataElement, tOffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity); break;
					case 0x1212:
						SetDataElement(ref m_FileSetConsistencyFlag, dataElement, tFileSetConsistencyFlag); break;
					// A non-sequence element with tag 0x1220 is skipped silently instead of
					// raising an error.
					case 0x1220: if (dataElement is SQ) m_DirectoryRecordSequence.Read((SQ)dataElement); break;
				}
			}
		}

		public override void Read(Sequence inputMsg)
		{
			// The base class reads first so its attributes are loaded before this module's own
			// groups are scanned.
			base.Read(inputMsg);
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0004: ReadGroup0004(group); break;
				}
			}
		}

		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			if (m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity.Mandatory != Mandatories.DontSend)
			{
				// An empty element is written only when marked ReqEmpty; otherwise empty elements
				// are left out, and DontSend suppresses the element even when it holds a value.
				if ((m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity.Mandatory == Mandatories.ReqEmpty) || (m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity.Count>0))
					outputMsg.Add(m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity, Sequence.DupFlag.Replace);
			}
			if (m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity.Mandatory != Mandatories.DontSend)
			{
				if ((m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity.Mandatory == Mandatories.ReqEmpty) || (m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity.Count>0))
					outputMsg.Add(m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity, Sequence.DupFlag.Replace);
			}
			if (m_FileSetConsistencyFlag.Mandatory != Mandatories.DontSend)
			{
				if ((m_FileSetConsistencyFlag.Mandatory == Mandatories.ReqEmpty) || (m_FileSetConsistencyFlag.Count>0))
					outputMsg.Add(m_FileSetConsistencyFlag, Sequence.DupFlag.Replace);
			}
			if (m_DirectoryRecordSequence.Mandatory != Mandatories.DontSend)
			{
				if ((m_DirectoryRecordSequence.Mandatory == Mandatories.ReqEmpty) || (m_DirectoryRecordSequence.Count>0))
					m_DirectoryRecordSequence.Write(outputMsg);
			}
		}

		public CDirectoryInformationModule CopyTo(CDirectoryInformationModule to)
		{
			base.CopyTo(to);
			// Each element is copied rather than shared, so later edits to the copy leave this
			// module unchanged.
			to.m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity = (UL) m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity.Copy();
			to.m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity = (UL) m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity.Copy();
			to.m_FileSetConsistencyFlag = (US) m_FileSetConsistencyFlag.Copy();
			to.m_DirectoryRecordSequence = m_DirectoryRecordSequence.Copy();
			return to;
		}

		public override object Copy()
		{
			// The new instance's constructor has already built empty elements; CopyTo then
			// overwrites every one of them.
			return CopyTo(new CDirectoryInformationModule());
		}

		/// <summary>
		/// Return the string representation of the contents of this message.
		/// Used for diagnostics and logging
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				sb.Append(margin + "  OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity\r\n");
				sb.Append(m_OffsetOfTheFirstDirectoryRecordOfTheRootDirectoryEntity.Dump(margin + "  "));
				sb.Append(margin + "  OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity\r\n");
				sb.Append(m_OffsetOfTheLastDirectoryRecordOfTheRootDirectoryEntity.Dump(margin + "  "));
				sb.Append(margin + "  FileSetConsistencyFlag\r\n");
				sb.Append(m_FileSetConsistencyFlag.Dump(margin + "  "));
				sb.Append(margin + "  DirectoryRecordSequence\r\n");
				sb.Append(m_DirectoryRecordSequence.Dump(margin + "  "));
				return sb.ToString();
			}
			catch (Exception e)
			{
				// Dump is for diagnostics only, so a failure is logged and a marker string
				// returned instead of throwing.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}
	}
}

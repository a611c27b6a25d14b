using System;

using System.Linq;
using System.Text;
using uwArrayList = System.Collections.ArrayList;
using uDicomTag   = LorbeRio.Common.Lib.DataElement.DicomTag;

using LorbeRio.Common.Lib.DataElement;
using uPerformedProtocolCodeSequence = LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence;
using uPerformedSeriesSequence = LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedSeriesSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
	public class CImageAcquisitionResultsModule : IODModuleBase
	{
		private CS                m_Modality;
		private SH                m_StudyID;
		// Sequences
		private uPerformedProtocolCodeSequence.Collection        m_PerformedProtocolCodeSequence;
		private uPerformedSeriesSequence.Collection        m_PerformedSeriesSequence;



		public CS Modality 
		{ 
			get { return m_Modality; }
		}

		public void Set_Modality(string value)
		{
			m_Modality.Empty();
			m_Modality.Count = 1;
			m_Modality[0] = value;
		}

		public string GetFirst_Modality(string defaultValue)
		{
			if ( m_Modality.Count  == 0 )
			{
				return defaultValue;
			}
			return  m_Modality[0];
		}

		public string GetFirst_Modality()
		{
			if ( m_Modality.Count  == 0 )
			{
				throw (new ApplicationException("Modality is empty")) ;
			}
			return  m_Modality[0];
		}

		public SH StudyID 
		{ 
			get { return m_StudyID; }
		}

		public void Set_StudyID(string value)
		{
			m_StudyID.Empty();
			m_StudyID.Count = 1;
			m_StudyID[0] = value;
		}

		public string GetFirst_StudyID(string defaultValue)
		{
			if ( m_StudyID.Count  == 0 )
			{
				return defaultValue;
			}
			return  m_StudyID[0];
		}

		public string GetFirst_StudyID()
		{
			if ( m_StudyID.Count  == 0 )
			{
				throw (new ApplicationException("StudyID is empty")) ;
			}
			return  m_StudyID[0];
		}

		public uPerformedProtocolCodeSequence.Collection PerformedProtocolCodeSequence 
		{ 
			get { return m_PerformedProtocolCodeSequence; }
		}

		public uPerformedProtocolCodeSequence.Item GetAppend_PerformedProtocolCodeSequence()
		{
			if ( m_PerformedProtocolCodeSequence.Count == 0 )
			{
				m_PerformedProtocolCodeSequence.Append();
			}
			return m_PerformedProtocolCodeSequence[0];
		}

		public uPerformedProtocolCodeSequence.Item GetFirst_PerformedProtocolCodeSequence()
		{
			if ( m_PerformedProtocolCodeSequence.Count == 0 )
			{
				throw (new ApplicationException("PerformedProtocolCodeSequence is empty")) ;
			}
			return  m_PerformedProtocolCodeSequence[0];
		}

		public uPerformedProtocolCodeSequence.Item GetFirst_PerformedProtocolCodeSequence(uPerformedProtocolCodeSequence.Item defaultValue)
		{
			if ( m_PerformedProtocolCodeSequence.Count  == 0 )
			{
				return defaultValue;
			}
			return  m_PerformedProtocolCodeSequence[0];
		}

		public uPerformedSeriesSequence.Collection PerformedSeriesSequence 
		{ 
			get { return m_PerformedSeriesSequence; }
		}

		public uPerformedSeriesSequence.Item GetAppend_PerformedSeriesSequence()
		{
			if ( m_PerformedSeriesSequence.Count == 0 )
			{
				m_PerformedSeriesSequence.Append();
			}
			return m_PerformedSeriesSequence[0];
		}

		public uPerformedSeriesSequence.Item GetFirst_PerformedSeriesSequence()
		{
			if ( m_PerformedSeriesSequence.Count == 0 )
			{
				throw (new ApplicationException("PerformedSeriesSequence is empty")) ;
			}
			return  m_PerformedSeriesSequence[0];
		}

		public uPerformedSeriesSequence.Item GetFirst_PerformedSeriesSequence(uPerformedSeriesSequence.Item defaultValue)
		{
			if ( m_PerformedSeriesSequence.Count  == 0 )
			{
				return defaultValue;
			}
			return  m_PerformedSeriesSequence[0];
		}

		public CImageAcquisitionResultsModule()
		{
			Create();
		}


		private void Create()
		{
			m_Modality = new CS(DicomTag.Modality);
			m_Modality.Mandatory = Mandatories.Optional;
			m_StudyID = new SH(DicomTag.StudyID);
			m_StudyID.Mandatory = Mandatories.Optional;
			m_PerformedProtocolCodeSequence = new uPerformedProtocolCodeSequence.Collection();
			m_PerformedSeriesSequence = new uPerformedSeriesSequence.Collection();
		}



		public  void Validate()
		{
			m_Modality.ValidateCount();
			m_StudyID.ValidateCount();
			m_PerformedProtocolCodeSequence.Validate();
			m_PerformedSeriesSequence.Validate();
		}



		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase de in group)
			{
				ushort element = de.Tag.Element;
				switch (element)
				{

					case 0x0060: // Modality
					{
						Type[] expectedRepresentations = { typeof(CS)};
						SetDataElement(ref m_Modality, de, expectedRepresentations);
						break;
					}

				}
			}
		}

		private void ReadGroup0020(Group group)
		{
			foreach (DataElementBase de in group)
			{
				ushort element = de.Tag.Element;
				switch (element)
				{

					case 0x0010: // Study ID
					{
						Type[] expectedRepresentations = { typeof(SH)};
						SetDataElement(ref m_StudyID, de, expectedRepresentations);
						break;
					}

				}
			}
		}
		private void ReadGroup0040(Group group)
		{
			foreach (DataElementBase de in group)
			{
				switch(de.Tag.Element)
				{

					case 0x0260: // Performed Protocol Code Sequence
						if (de is SQ)
						{
							m_PerformedProtocolCodeSequence.Read((SQ) de);
						}
						break;

					case 0x0340: // Performed Series Sequence
						if (de is SQ)
						{
							m_PerformedSeriesSequence.Read((SQ) de);
						}
						break;

				}
			}
		}

		public override void Read(Sequence inputMsg)
		{
			base.Read(inputMsg);
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{

					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0020:
						ReadGroup0020(group);
						break;
					case 0x0040:
						ReadGroup0040(group);
						break;

				}
			}
		}

		public override void DoWrite(Sequence outputMsg)
		{

			base.DoWrite(outputMsg);


			if (m_Modality.Mandatory != Mandatories.DontSend)
			{
				if (m_Modality.Mandatory == Mandatories.ReqEmpty || m_Modality.Count > 0)
				{
					outputMsg.Add(m_Modality, Sequence.DupFlag.Replace);
				}
			}

			if (m_StudyID.Mandatory != Mandatories.DontSend)
			{
				if (m_StudyID.Mandatory == Mandatories.ReqEmpty || m_StudyID.Count > 0)
				{
					outputMsg.Add(m_StudyID, Sequence.DupFlag.Replace);
				}
			}


			if (m_PerformedProtocolCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_PerformedProtocolCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PerformedProtocolCodeSequence.Count > 0)
				{
					m_PerformedProtocolCodeSequence.Write(outputMsg);
				}
			}

			if (m_PerformedSeriesSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_PerformedSeriesSequence.Mandatory == Mandatories.ReqEmpty || m_PerformedSeriesSequence.Count > 0)
				{
					m_PerformedSeriesSequence.Write(outputMsg);
				}
			}
		}

		public CImageAcquisitionResultsModule CopyTo(CImageAcquisitionResultsModule to) 
		{
			base.CopyTo(to);
			to.m_Modality = (CS) m_Modality.Copy();
			to.m_StudyID = (SH) m_StudyID.Copy();
			to.m_PerformedProtocolCodeSequence = m_PerformedProtocolCodeSequence.Copy();
			to.m_PerformedSeriesSequence = m_PerformedSeriesSequence.Copy();
			return to;
		}

		public override object Copy()
		{
			return CopyTo(new CImageAcquisitionResultsModule());
		}

		public string Dump(string margin)
		{
			try
			{
				StringBuilder dump = new StringBuilder();
				dump.Append(margin + "  Modality\r\n");
				dump.Append(m_Modality.Dump(margin + "  "));
				dump.Append(margin + "  StudyID\r\n");
				dump.Append(m_StudyID.Dump(margin + "  "));
				dump.Append(margin + "  PerformedProtocolCodeSequence\r\n");
				dump.Append(m_PerformedProtocolCodeSequence.Dump(margin + "  "));
				dump.Append(margin + "  PerformedSeriesSequence\r\n");
				dump.Append(m_PerformedSeriesSequence.Dump(margin + "  "));
				return dump.ToString();
			}
			catch (Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}

	}
}

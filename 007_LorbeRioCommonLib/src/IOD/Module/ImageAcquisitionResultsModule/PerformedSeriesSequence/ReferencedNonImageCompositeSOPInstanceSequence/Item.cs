using System;

using uwArrayList = System.Collections.ArrayList;
using uDicomTag   = LorbeRio.Common.Lib.DataElement.DicomTag;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedSeriesSequence.ReferencedNonImageCompositeSOPInstanceSequence
{
	public class Item : ItemBase
	{
		// Element Members
		private UI                m_ReferencedSOPClassUID;
		private UI                m_ReferencedSOPInstanceUID;

		public UI ReferencedSOPClassUID 
		{ 
			get { return m_ReferencedSOPClassUID; }
		}

		public void Set_ReferencedSOPClassUID(string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}

		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if ( m_ReferencedSOPClassUID.Count  == 0 )
			{
				return defaultValue;
			}
			return  m_ReferencedSOPClassUID[0];
		}

		public string GetFirst_ReferencedSOPClassUID()
		{
			if ( m_ReferencedSOPClassUID.Count  == 0 )
			{
				throw (new ApplicationException("ReferencedSOPClassUID is empty")) ;
			}
			return  m_ReferencedSOPClassUID[0];
		}

		public UI ReferencedSOPInstanceUID 
		{ 
			get { return m_ReferencedSOPInstanceUID; }
		}

		public void Set_ReferencedSOPInstanceUID(string value)
		{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}

		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
			if ( m_ReferencedSOPInstanceUID.Count  == 0 )
			{
				return defaultValue;
			}
			return  m_ReferencedSOPInstanceUID[0];
		}

		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if ( m_ReferencedSOPInstanceUID.Count  == 0 )
			{
				throw (new ApplicationException("ReferencedSOPInstanceUID is empty")) ;
			}
			return  m_ReferencedSOPInstanceUID[0];
		}

		public Item()
		{
			Create();
		}


		private void Create()
		{
			m_ReferencedSOPClassUID = new UI(DicomTag.ReferencedSOPClassUID);
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
			m_ReferencedSOPInstanceUID = new UI(DicomTag.ReferencedSOPInstanceUID);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
		}



		public void Write(SQ outputSq)
		{
			Sequence outputModule = outputSq.AddItem();
			DoWrite(outputModule);
		}


		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{						
				to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
				to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
			return to;
		}

		public object Copy()
		{
			return CopyTo(new Item());
		}

		public void DoWrite(Sequence outputMsg)
		{
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			}
		}

		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase de in group)
			{
				ushort element = de.Tag.Element;
				switch (element)
				{

					case 0x1150: // Referenced SOP Class UID
					{
						Type[] expectedRepresentations = { typeof(UI)};
						SetDataElement(ref m_ReferencedSOPClassUID, de, expectedRepresentations);
						break;
					}

					case 0x1155: // Referenced SOP Instance UID
					{
						Type[] expectedRepresentations = { typeof(UI)};
						SetDataElement(ref m_ReferencedSOPInstanceUID, de, expectedRepresentations);
						break;
					}

				}
			}
		}

		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{

					case 0x0008:
						ReadGroup0008(group);
						break;

				}
			}
		}

		public void Validate()
		{
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
		}

	}
}

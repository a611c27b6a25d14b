/*
 * Represents one item of the verifying observer sequence: a person name, a long string, a
 * date-time and a nested collection of identification code items. Read fills them from the group
 * 0x0040 elements of a Sequence. Write appends a new item Sequence to an SQ and fills it through
 * DoWrite. Validate checks the three element counts and then each nested item. Set_ methods
 * replace an element's values with one value, while GetFirst_ methods read the first value and
 * either fall back to a default or throw ApplicationException when it is empty.
 */
using LorbeRio.Common.Lib.DataElement;
using DicomSequence = LorbeRio.Common.Lib.DataElement.Sequence;
using LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.VerifyingObserverSequence.VerifyingObserverIdentificationCodeSequence;
using ApplicationException = System.ApplicationException;
using System;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.VerifyingObserverSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// All four fields are allocated by Create in the constructor and may be swapped for new
		/// objects by ReadGroup0040 or CopyTo.
		/// </summary>
		private PN m_VerifyingObserverName;
		private VerifyingObserverIdentificationCodeSequence.Collection m_VerifyingObserverIdentificationCodeSequence;
		private LO m_VerifyingOrganization;
		private DT m_VerificationDateTime;

		public PN VerifyingObserverName
		{
			get
			{
				return m_VerifyingObserverName;
			}
		}

		public void Set_VerifyingObserverName(PersonName value)
		{
			m_VerifyingObserverName.Empty();
			m_VerifyingObserverName.Count = 1;
			m_VerifyingObserverName[0] = value;
		}

				public PersonName GetFirst_VerifyingObserverName(PersonName defaultValue) 
		{ 
			if (m_VerifyingObserverName.Count == 0) 
			{ 
				return defaultValue; 
			} 
			return m_VerifyingObserverName[0]; 
		}
		
				public PersonName GetFirst_VerifyingObserverName() 
		{ 
			if (m_VerifyingObserverName.Count == 0) 
			{ 
				throw new ApplicationException("VerifyingObserverName is empty"); 
			} 
			return m_VerifyingObserverName[0]; 
		}
		
		public VerifyingObserverIdentificationCodeSequence.Collection VerifyingObserverIdentificationCodeSequence
		{
			get
			{
				return m_VerifyingObserverIdentificationCodeSequence;
			}
		}

				/// <summary>
				/// Returns the first nested item, appending an empty one first when there is none,
				/// so it never throws and adds at most one item.
				/// </summary>
				public VerifyingObserverIdentificationCodeSequence.Item GetAppend_VerifyingObserverIdentificationCodeSequence() 
		{ 
			if (m_VerifyingObserverIdentificationCodeSequence.Count == 0) 
			{ 
				m_VerifyingObserverIdentificationCodeSequence.Append(); 
			} 
			return m_VerifyingObserverIdentificationCodeSequence[0]; 
		}
		
				public VerifyingObserverIdentificationCodeSequence.Item GetFirst_VerifyingObserverIdentificationCodeSequence() 
		{ 
			if (m_VerifyingObserverIdentificationCodeSequence.Count == 0) 
			{ 
				throw new ApplicationException("VerifyingObserverIdentificationCodeSequence is empty"); 
			} 
			return m_VerifyingObserverIdentificationCodeSequence[0]; 
		}
		
				/// <summary>
				/// Returns defaultValue rather than throwing when the nested collection is empty.
				/// </summary>
				public VerifyingObserverIdentificationCodeSequence.Item GetFirst_VerifyingObserverIdentificationCodeSequence(VerifyingObserverIdentificationCodeSequence.Item defaultValue) 
		{ 
			if (m_VerifyingObserverIdentificationCodeSequence.Count == 0) 
			{ 
				return defaultValue; 
			} 
			return m_VerifyingObserverIdentificationCodeSequence[0]; 
		}
		
		public LO VerifyingOrganization
		{
			get
			{
				return m_VerifyingOrganization;
			}
		}

		public void Set_VerifyingOrganization(string value)
		{
			m_VerifyingOrganization.Empty();
			m_VerifyingOrganization.Count = 1;
			m_VerifyingOrganization[0] = value;
		}

				public string GetFirst_VerifyingOrganization(string defaultValue) 
		{ 
			if (m_VerifyingOrganization.Count == 0) 
			{ 
				return defaultValue; 
			} 
			return m_VerifyingOrganization[0]; 
		}
		
				public string GetFirst_VerifyingOrganization() 
		{ 
			if (m_VerifyingOrganization.Count == 0) 
			{ 
				throw new ApplicationException("VerifyingOrganization is empty"); 
			} 
			return m_VerifyingOrganization[0]; 
		}
		
		public DT VerificationDateTime
		{
			get
			{
				return m_VerificationDateTime;
			}
		}

		public void Set_VerificationDateTime(DicomDateTime value)
		{
			m_VerificationDateTime.Empty();
			m_VerificationDateTime.Count = 1;
			m_VerificationDateTime[0] = value;
		}

				public DicomDateTime GetFirst_VerificationDateTime(DicomDateTime defaultValue) 
		{ 
			if (m_VerificationDateTime.Count == 0) 
			{ 
				return defaultValue; 
			} 
			return m_VerificationDateTime[0]; 
		}
		
				public DicomDateTime GetFirst_VerificationDateTime() 
		{ 
			if (m_VerificationDateTime.Count == 0) 
			{ 
				throw new ApplicationException("VerificationDateTime is empty"); 
			} 
			return m_VerificationDateTime[0]; 
		}
		

	public Item()
		{
			Create();
		}

		private void Create()
		{
			// Each tag pairs group 0x0040 with the element number that ReadGroup0040 matches. The
			// nested collection keeps its Unspecified default, unlike the three elements marked
			// Req.
			m_VerifyingObserverName = new PN(0x0040A075);
			m_VerifyingObserverName.Mandatory = Mandatories.Req;
			m_VerifyingObserverIdentificationCodeSequence = new VerifyingObserverIdentificationCodeSequence.Collection();
			m_VerifyingOrganization = new LO(0x0040A027);
			m_VerifyingOrganization.Mandatory = Mandatories.Req;
			m_VerificationDateTime = new DT(0x0040A030);
			m_VerificationDateTime.Mandatory = Mandatories.Req;
		}

		/// <summary>
		/// AddItem returns the Sequence for a new item in outputSq, and DoWrite then fills it, so
		/// each call adds one more item.
		/// </summary>
		public void Write (SQ outputSq)
		{
			DicomSequence sequence = outputSq.AddItem();
			DoWrite(sequence);
		}

		public string Dump(string margin) 
		{ 
			return "Unimplemented"; 
		}
		
		/// <summary>
		/// Unlike the element fields, the nested collection is copied through its own Copy, which
		/// copies every nested item.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_VerifyingObserverName = (PN)m_VerifyingObserverName.Copy();
			to.m_VerifyingObserverIdentificationCodeSequence = m_VerifyingObserverIdentificationCodeSequence.Copy();
			to.m_VerifyingOrganization = (LO)m_VerifyingOrganization.Copy();
			to.m_VerificationDateTime = (DT)m_VerificationDateTime.Copy();
			return to;
		}

		public object Copy ()
		{
			return CopyTo(new Item ());
		}

		/// <summary>
		/// Each element is written unless marked DontSend, and only when it has values or is marked
		/// ReqEmpty. The nested collection follows the same rule: with its default Mandatory and no
		/// items, nothing is written for it, while with two items it writes an SQ holding two item
		/// Sequences.
		/// </summary>
		public void DoWrite(DicomSequence outputMsg) 
		{
			if ( m_VerifyingObserverName.Mandatory != Mandatories.DontSend )
			{
				if ( m_VerifyingObserverName.Mandatory == Mandatories.ReqEmpty || m_VerifyingObserverName.Count > 0 )
				    outputMsg.Add(m_VerifyingObserverName, DicomSequence.DupFlag.Replace);
			}
			if ( m_VerifyingObserverIdentificationCodeSequence.Mandatory != Mandatories.DontSend )
			{
				if ( m_VerifyingObserverIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_VerifyingObserverIdentificationCodeSequence.Count > 0 )
				    m_VerifyingObserverIdentificationCodeSequence.Write(outputMsg);
			}
			if ( m_VerifyingOrganization.Mandatory != Mandatories.DontSend )
			{
				if ( m_VerifyingOrganization.Mandatory == Mandatories.ReqEmpty || m_VerifyingOrganization.Count > 0 )
				    outputMsg.Add(m_VerifyingOrganization, DicomSequence.DupFlag.Replace);
			}
			if ( m_VerificationDateTime.Mandatory != Mandatories.DontSend )
			{
				if ( m_VerificationDateTime.Mandatory == Mandatories.ReqEmpty || m_VerificationDateTime.Count > 0 )
				    outputMsg.Add(m_VerificationDateTime, DicomSequence.DupFlag.Replace);
			}
		}

		/// <summary>
		/// Elements with unlisted element numbers are skipped. The listed value elements go to
		/// SetDataElement by ref with their single accepted type.
		/// </summary>
		private void ReadGroup0040(Group group)
		{
			foreach ( DataElementBase de in group  )
			{
				UInt16 e = de.Tag.Element;
				switch ( e )
				{
				case 0xA075:
				{
					Type[] supportedVRs = {typeof(PN)};
					SetDataElement(ref m_VerifyingObserverName, de, supportedVRs);
					break;
				}
				case 0xA088:
				{
					// A non-SQ element with this number is ignored; an SQ is read into the
					// collection, after any items already there.
					if ( de is SQ )
					{
						m_VerifyingObserverIdentificationCodeSequence.Read((SQ) de);
					}
					break;
				}
				case 0xA027:
				{
					Type[] supportedVRs = {typeof(LO)};
					SetDataElement(ref m_VerifyingOrganization, de, supportedVRs);
					break;
				}
				case 0xA030:
				{
					Type[] supportedVRs = {typeof(DT)};
					SetDataElement(ref m_VerificationDateTime, de, supportedVRs);
					break;
				}
				}
			}
		}

		public void Read(DicomSequence inputMsg)
		{
			/* loop through DataElements */
			foreach ( Group group in inputMsg)
			{
				UInt16 groupNr = group.GroupNumber;
				// Only group 0x0040 holds this item's elements, so other groups are passed over.
				if ( groupNr == 0x0040 )
					ReadGroup0040(group);
			}
		}

		public void Validate()
		{
			m_VerifyingObserverName.ValidateCount();
			// Validating the collection validates each nested item in turn; an empty collection
			// goes through this call without any check.
			m_VerifyingObserverIdentificationCodeSequence.Validate();
			m_VerifyingOrganization.ValidateCount();
			m_VerificationDateTime.ValidateCount();
		}
	}
}

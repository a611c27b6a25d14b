using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	///  Summary description for CClinicalTrialStudyModule.
	/// </summary>

	public class CClinicalTrialStudyModule : IODModuleBase
	{
		/// <summary>
		/// Time point ID, set to ReqEmpty in Create so it is always written, even when empty.
		/// </summary>
		private LO m_ClinicalTrialTimePointID;

		/// <summary>
		/// Get DataElement( which mandatory is Type2 ) directly.
		/// </summary>

		public LO ClinicalTrialTimePointID
		{
			get { return m_ClinicalTrialTimePointID; }
		}

		/// <summary>
		/// Set first value of multiplicity for ClinicalTrialTimePointID
		/// </summary>
		/// <param name="value"></param>

		public void Set_ClinicalTrialTimePointID(string value)
		{
			// Empty then Count = 1 leaves exactly one value; earlier values are discarded.
			m_ClinicalTrialTimePointID.Empty();
			m_ClinicalTrialTimePointID.Count = 1;
			m_ClinicalTrialTimePointID[0] = value;
		}


		/// <summary>
		/// Get first value of multiplicity for ClinicalTrialTimePointID. If Multiplicity is 0, return defaultValue.
		/// </summary>
		/// <returns>ClinicalTrialTimePointID element ("" return for is not Included)</returns>

		public string GetFirst_ClinicalTrialTimePointID(string defaultValue)
		{
			// Count 0 means the element was absent or empty, so the supplied default is returned.
			if (m_ClinicalTrialTimePointID.Count == 0)
				return defaultValue;
			return m_ClinicalTrialTimePointID[0];
		}


		/// <summary>
		/// Get first value of multiplicity for ClinicalTrialTimePointID. If Multiplicity is 0, raise exception.
		/// </summary>
		/// <returns>ClinicalTrialTimePointID element </returns>

		public string GetFirst_ClinicalTrialTimePointID()
		{
			// Use this overload when an empty element must be reported as an error.
			if (m_ClinicalTrialTimePointID.Count == 0)
				throw new System.ApplicationException("ClinicalTrialTimePointID is empty");

			return m_ClinicalTrialTimePointID[0];
		}


		/// <summary>
		/// Description element, Optional in Create, so it is written only when it holds a value.
		/// </summary>
		private ST m_ClinicalTrialTimePointDescription;

		/// <summary>
		/// Get DataElement( which mandatory is Type3 ) directly.
		/// </summary>

		public ST ClinicalTrialTimePointDescription
		{
			get { return m_ClinicalTrialTimePointDescription; }
		}

		/// <summary>
		/// Set first value of multiplicity for ClinicalTrialTimePointDescription
		/// </summary>
		/// <param name="value"></param>

		public void Set_ClinicalTrialTimePointDescription(string value)
		{
			m_ClinicalTrialTimePointDescription.Empty();
			m_ClinicalTrialTimePointDescription.Count = 1;
			m_ClinicalTrialTimePointDescription[0] = value;
		}


		/// <summary>
		/// Get first value of multiplicity for ClinicalTrialTimePointDescription. If Multiplicity is 0, return defaultValue.
		/// </summary>
		/// <returns>ClinicalTrialTimePointDescription element ("" return for is not Included)</returns>

		public string GetFirst_ClinicalTrialTimePointDescription(string defaultValue)
		{
			if (m_ClinicalTrialTimePointDescription.Count == 0)
				return defaultValue;
			return m_ClinicalTrialTimePointDescription[0];
		}


		/// <summary>
		/// Get first value of multiplicity for ClinicalTrialTimePointDescription. If Multiplicity is 0, raise exception.
		/// </summary>
		/// <returns>ClinicalTrialTimePointDescription element </returns>

		public string GetFirst_ClinicalTrialTimePointDescription()
		{
			if (m_ClinicalTrialTimePointDescription.Count == 0)
				throw new System.ApplicationException("ClinicalTrialTimePointDescription is empty");

			return m_ClinicalTrialTimePointDescription[0];
		}


		/// <summary>
		/// Constructor
		/// </summary>

		public CClinicalTrialStudyModule()
			{
			Create();
			}

		/// <summary>
		/// Create DataObject, Mandatory attribute is set.
		/// Mandatory attribute is used when to Write data.
		/// </summary>

		private void Create()
			{
			m_ClinicalTrialTimePointID = new LO(DicomTag.ClinicalTrialTimePointID);
			// ReqEmpty: DoWrite emits this tag with zero values if nothing was set.
			m_ClinicalTrialTimePointID.Mandatory = Mandatories.ReqEmpty;

			m_ClinicalTrialTimePointDescription = new ST(DicomTag.ClinicalTrialTimePointDescription);
			// Optional: with Count 0, DoWrite leaves this tag out.
			m_ClinicalTrialTimePointDescription.Mandatory = Mandatories.Optional;
			}


		/// <summary>
		/// Validate multiplicity each DataElement
		/// </summary>

			public void Validate()
			{
			
			m_ClinicalTrialTimePointID.ValidateCount();

			m_ClinicalTrialTimePointDescription.ValidateCount();
			}


		/// <summary>
		/// Read DataElement from Group 0012
		/// </summary>
		/// <param name="group">Group 0012</param>

		private void ReadGroup0012(Group group)
			{
			// Tags in group 0012 other than 0050 and 0051 are skipped without error.
			foreach(DataElementBase de in group 
							)
				{
				ushort eNumber = de.Tag.Element;	// Element Number
				switch (eNumber)
					{
					case 0x0050:	// ClinicalTrialTimePointID
						// SetDataElement is given LO as the only accepted type for this field.
						SetDataElement(ref m_ClinicalTrialTimePointID, de, 
							new System.Type[] {typeof(LO), }
							);
						break;

					case 0x0051:	// ClinicalTrialTimePointDescription
						SetDataElement(ref m_ClinicalTrialTimePointDescription, de, 
							new System.Type[] {typeof(ST), }
							);
						break;
					}
				}
			}
		

		/// <summary>
		/// Read DataElement from Sequence
		/// </summary>
		/// <param name="inputMsg">Sequence</param>

		public override void Read(Sequence inputMsg)
			{
			// The base reads its own elements before this module scans group 0012.
			base.Read(inputMsg);

			foreach(Group group in inputMsg)
				{
				ushort gNumber = group.GroupNumber;	// Group Number
				switch(gNumber)
					{
					// Only group 0012 is examined; elements of this module live nowhere else.
					case 0x0012:	// ClinicalTrialSubject
						ReadGroup0012(group);
						break;
					}
				}
			}


		/// <summary>
		/// Write DataElement from atrributes
		/// </summary>
		/// <param name="outputMsg">Sequence</param>

		public override void DoWrite(Sequence outputMsg)
			{
			base.DoWrite(outputMsg);

			// DontSend overrides everything else: the element is never written.
			if (m_ClinicalTrialTimePointID.Mandatory != Mandatories.DontSend)
				{
				// Written when required-empty or holding at least one value; Optional with Count 0
				// is skipped.
				if (m_ClinicalTrialTimePointID.Mandatory == Mandatories.ReqEmpty || m_ClinicalTrialTimePointID.Count > 0)
				outputMsg.Add(m_ClinicalTrialTimePointID, Sequence.DupFlag.Replace);
				}

			if (m_ClinicalTrialTimePointDescription.Mandatory != Mandatories.DontSend)
				{
				if (m_ClinicalTrialTimePointDescription.Mandatory == Mandatories.ReqEmpty || m_ClinicalTrialTimePointDescription.Count > 0)
				outputMsg.Add(m_ClinicalTrialTimePointDescription, Sequence.DupFlag.Replace);
				}

			}	//  of DoWrite()


		/// <summary>
		/// Copy DataElement
		/// </summary>
		/// <param name="to">destination</param>

		public CClinicalTrialStudyModule CopyTo(CClinicalTrialStudyModule to)
			{
			base.CopyTo (to);

			// Copies are made per element, so the new module does not share element objects with
			// this one.
			to.m_ClinicalTrialTimePointID = (LO)m_ClinicalTrialTimePointID.Copy();
			to.m_ClinicalTrialTimePointDescription = (ST)m_ClinicalTrialTimePointDescription.Copy();
			
			return to;
			}


		/// <summary>
		/// Copy DataElement
		/// </summary>

		public override object Copy()
			{
			return CopyTo(new CClinicalTrialStudyModule());
			}


		/// <summary>
		/// Tentative
		/// </summary>
		/// <returns></returns>

		public string Dump(string margin)
			{
			System.Text.StringBuilder s;

			// Errors during dumping are logged at Error level and replaced by a fixed marker
			// string.
			try
				{
				s = new System.Text.StringBuilder();

				// Dump whole DataElement

					s.Append(margin + "  ClinicalTrialTimePointID\r\n");
					s.Append(m_ClinicalTrialTimePointID.Dump(margin+ "  "));
					s.Append(margin + "  ClinicalTrialTimePointDescription\r\n");
					s.Append(m_ClinicalTrialTimePointDescription.Dump(margin+ "  "));
				}

			// Exception error ( may be program error ) 

			catch(System.Exception e)
				{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
					Logger.LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
				}

			return s.ToString();
			}
		}

}

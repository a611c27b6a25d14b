using System;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
    /// <summary>
    /// The contents of a Visit Status in the real world.
    /// </summary>
    public class CVisitStatusModule : IODModuleBase
    {
        /// <summary>
        /// Estado da Visita.
        /// Exemplo: INCOMING, HOSPITALIZED, OUTPATIENT, DEPARTED, PREADMIT
        /// </summary>
        private CS m_VisitStatusID;
        /// <summary>
        /// Estado da Visita.
        /// Exemplo: INCOMING, HOSPITALIZED, OUTPATIENT, DEPARTED, PREADMIT
        /// </summary>
        public CS VisitStatusID { get { return m_VisitStatusID; } }
        /// <summary>
        /// Estado da Visita.
        /// Exemplo: INCOMING, HOSPITALIZED, OUTPATIENT, DEPARTED, PREADMIT
        /// </summary>
        public void Set_VisitStatusID(string value)
	    {
		    // Setters clear the element and then store exactly one value.
		    m_VisitStatusID.Empty();
		    m_VisitStatusID.Count = 1;
		    m_VisitStatusID[0] = value;
	    }
        /// <summary>
        /// Return the frist value in VisitStatusID if it exits or defaultValue otherwise.
        /// </summary>
        public string GetFirst_VisitStatusID(string defaultValue)
	    {
		    // Returns the fallback when the element has no values, instead of throwing.
		    if (m_VisitStatusID.Count == 0)
			    return defaultValue;
		    return m_VisitStatusID[0];
	    }
        /// <summary>
        /// Estado da Visita.
        /// Exemplo: INCOMING, HOSPITALIZED, OUTPATIENT, DEPARTED, PREADMIT
        /// </summary>
        public string GetFirst_VisitStatusID()
	    {
	    	// This overload throws when the element is empty; use the overload with a default to
	    	// avoid that.
	    	if (m_VisitStatusID.Count == 0)
			    throw new ApplicationException("VisitStatusID is empty");
		    return m_VisitStatusID[0];
	    }

        /// <summary>
        /// Cama / quarto onde o paciente está localizado no momento.
        /// </summary>
        private LO m_CurrentPatientLocation;
        /// <summary>
        /// Cama / quarto onde o paciente está localizado no momento.
        /// </summary>
        public LO CurrentPatientLocation { get { return m_CurrentPatientLocation; } }
        /// <summary>
        /// Cama / quarto onde o paciente está localizado no momento.
        /// </summary>
        public void Set_CurrentPatientLocation(string value)
	    {
		    m_CurrentPatientLocation.Empty();
		    m_CurrentPatientLocation.Count = 1;
		    m_CurrentPatientLocation[0] = value;
	    }
        /// <summary>
        /// Return the frist value in CurrentPatientLocation if it exits or defaultValue otherwise.
        /// </summary>
        public string GetFirst_CurrentPatientLocation(string defaultValue)
	    {
		    if (m_CurrentPatientLocation.Count == 0)
			    return defaultValue;
		    return m_CurrentPatientLocation[0];
	    }
        /// <summary>
        /// Cama / quarto onde o paciente está localizado no momento.
        /// </summary>
        public string GetFirst_CurrentPatientLocation()
	    {
	    	if (m_CurrentPatientLocation.Count == 0)
			    throw new ApplicationException("CurrentPatientLocation is empty");
		    return m_CurrentPatientLocation[0];
	    }

        /// <summary>
        /// Lativel Cliente / O nome da Instituição.
        /// </summary>
        private LO m_PatientsInstitutionResidence;
        /// <summary>
        /// Lativel Cliente / O nome da Instituição.
        /// </summary>
        public LO PatientsInstitutionResidence { get { return m_PatientsInstitutionResidence; } }
        /// <summary>
        /// Lativel Cliente / O nome da Instituição.
        /// </summary>
        public void Set_PatientsInstitutionResidence(string value)
	    {
		    m_PatientsInstitutionResidence.Empty();
		    m_PatientsInstitutionResidence.Count = 1;
		    m_PatientsInstitutionResidence[0] = value;
	    }
        /// <summary>
        /// Return the frist value in PatientsInstitutionResidence if it exits or defaultValue otherwise.
        /// </summary>
        public string GetFirst_PatientsInstitutionResidence(string defaultValue)
	    {
		    if (m_PatientsInstitutionResidence.Count == 0)
			    return defaultValue;
		    return m_PatientsInstitutionResidence[0];
	    }
        /// <summary>
        /// Lativel Cliente / O nome da Instituição.
        /// </summary>
        public string GetFirst_PatientsInstitutionResidence()
	    {
	    	if (m_PatientsInstitutionResidence.Count == 0)
			    throw new ApplicationException("PatientsInstitutionResidence is empty");
		    return m_PatientsInstitutionResidence[0];
	    }

        /// <summary>
        /// Observação sobre o estado da visita
        /// </summary>
        private LT m_VisitComments;
        /// <summary>
        /// Observação sobre o estado da visita
        /// </summary>
        public LT VisitComments { get { return m_VisitComments; } }
        /// <summary>
        /// Observação sobre o estado da visita
        /// </summary>
        public void Set_VisitComments(string value)
	    {
		    m_VisitComments.Empty();
		    m_VisitComments.Count = 1;
		    m_VisitComments[0] = value;
	    }
        /// <summary>
        /// Return the frist value in VisitComments if it exits or defaultValue otherwise.
        /// </summary>
        public string GetFirst_VisitComments(string defaultValue)
	    {
		    if (m_VisitComments.Count == 0)
			    return defaultValue;
		    return m_VisitComments[0];
	    }
        /// <summary>
        /// Observação sobre o estado da visita
        /// </summary>
        public string GetFirst_VisitComments()
	    {
	    	if (m_VisitComments.Count == 0)
			    throw new ApplicationException("VisitComments is empty");
		    return m_VisitComments[0];
	    }

        public CVisitStatusModule()
        {
            Create();
        }

        /// <summary>
        /// Create the members
        /// </summary>
        private void Create()
        {
            // Tag values are group shifted left 16 bits plus element, so 0x00380008 equals
            // 3670024.
            m_VisitStatusID = new CS((DicomTag)3670024U /*[ (0038,0008) ]*/);
            // Every member of this module is optional, so DoWrite leaves out empty members.
            m_VisitStatusID.Mandatory = Mandatories.Optional;
            m_CurrentPatientLocation = new LO((DicomTag)3670784U /*[ (0038,0300) ]*/);
            m_CurrentPatientLocation.Mandatory = Mandatories.Optional;
            m_PatientsInstitutionResidence = new LO((DicomTag)3671040U /*[ (0038,0400) ]*/);
            m_PatientsInstitutionResidence.Mandatory = Mandatories.Optional;
            m_VisitComments = new LT((DicomTag)3686400U /*[ (0038,4000) ]*/);
            m_VisitComments.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// Validate the counts on all members
        /// </summary>
        public void Validate()
        {
            m_VisitStatusID.ValidateCount();
            m_CurrentPatientLocation.ValidateCount();
            m_PatientsInstitutionResidence.ValidateCount();
            m_VisitComments.ValidateCount();
        }
        private void ReadGroup0038(Group group)
        {
	        foreach (DataElementBase elem in group)
	        {
		        ushort element = elem.Tag.Element;
		        switch (element)			        
		        {
		        case 0x0008:	// VisitStatusID
                    // Incoming elements are accepted only when they are of the listed type.
                    SetDataElement(ref m_VisitStatusID, elem, new Type[] {typeof(CS)});
			        break;
		        case 0x0300:	// CurrentPatientLocation
                    SetDataElement(ref m_CurrentPatientLocation, elem, new Type[] { typeof(LO) });
			        break;
		        case 0x0400:	// PatientsInstitutionResidence
                    SetDataElement(ref m_PatientsInstitutionResidence, elem, new Type[] { typeof(LO) });
			        break;
		        case 0x4000:	// VisitComments
                    SetDataElement(ref m_VisitComments, elem, new Type[] { typeof(LT) });
				        break;
		        }
	        }
        }
        /// <summary>
        /// Only group 0x0038 is read here; other groups are left to the base class.
        /// </summary>
        public override void Read(Sequence inputMsg)
        {
	        base.Read(inputMsg);
	        ushort group;
	        foreach (Group grp in inputMsg)
	        {
		        group = grp.GroupNumber;
		        switch (group)			        
		        {
			        case 0x0038:
                    ReadGroup0038(grp);
			        break;
		        }
	        }
        }
        public override void DoWrite(Sequence outputMsg)
        {
	        base.DoWrite(outputMsg);

	        if (m_VisitStatusID.Mandatory != Mandatories.DontSend)
	        {
		        // An element is written when it has values, or when it must be present even if
		        // empty; DontSend suppresses it either way.
		        if (m_VisitStatusID.Mandatory == Mandatories.ReqEmpty || m_VisitStatusID.Count > 0)
		            outputMsg.Add(m_VisitStatusID, Sequence.DupFlag.Replace);
	        }

	        if (m_CurrentPatientLocation.Mandatory != Mandatories.DontSend)
	        {
		        if (m_CurrentPatientLocation.Mandatory == Mandatories.ReqEmpty || m_CurrentPatientLocation.Count > 0)
		            outputMsg.Add(m_CurrentPatientLocation, Sequence.DupFlag.Replace);
	        }

	        if (m_PatientsInstitutionResidence.Mandatory != Mandatories.DontSend)
	        {
		        if (m_PatientsInstitutionResidence.Mandatory == Mandatories.ReqEmpty || m_PatientsInstitutionResidence.Count > 0)
		            outputMsg.Add(m_PatientsInstitutionResidence, Sequence.DupFlag.Replace);
	        }

	        if (m_VisitComments.Mandatory != Mandatories.DontSend)
	        {
		        if (m_VisitComments.Mandatory == Mandatories.ReqEmpty || m_VisitComments.Count > 0)
		            outputMsg.Add(m_VisitComments, Sequence.DupFlag.Replace);
	        }
        }
        public CVisitStatusModule CopyTo(CVisitStatusModule to)
        {
	        base.CopyTo(to);
	        // Members are deep copied, so the copy shares no element instance with this module.
	        to.m_VisitStatusID = (CS) m_VisitStatusID.Copy();
	        to.m_CurrentPatientLocation = (LO) m_CurrentPatientLocation.Copy();
	        to.m_PatientsInstitutionResidence = (LO) m_PatientsInstitutionResidence.Copy();
	        to.m_VisitComments = (LT) m_VisitComments.Copy();
	        return to;
        }
        public override object Copy()
        {
	        return CopyTo(new CVisitStatusModule());
        }
        public string Dump(string margin)
        {
	        try
	        {
		        StringBuilder sb = new StringBuilder();

		        sb.Append(margin + "  VisitStatusID\r\n");
		        sb.Append(m_VisitStatusID.Dump(margin + "  "));
		        sb.Append(margin + "  CurrentPatientLocation\r\n");
		        sb.Append(m_CurrentPatientLocation.Dump(margin + "  "));
		        sb.Append(margin + "  PatientsInstitutionResidence\r\n");
		        sb.Append(m_PatientsInstitutionResidence.Dump(margin + "  "));
		        sb.Append(margin + "  VisitComments\r\n");
		        sb.Append(m_VisitComments.Dump(margin + "  "));
		        return sb.ToString();
	        }
	        catch (Exception e)
	        {
				// Dump never throws; failures are logged and a marker string is returned.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
		        return "*** Dump Error ***";
	        }
        }
    }
}

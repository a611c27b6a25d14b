/*
 * Holds five patient attributes and two sequences as one module. Create builds each attribute as a
 * data element with a fixed tag, marked Optional, and builds each sequence as a collection. Read
 * walks the incoming message group by group and passes elements to per-group readers that match on
 * element number. DoWrite sends an element only when it is not DontSend and is either ReqEmpty or
 * non-empty. Callers set values through Set_ methods, which replace all values with one, and read
 * them through GetFirst_ methods that either fall back to a default or throw. CopyTo, Copy,
 * Validate and Dump visit the same seven members in the same order.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule;
using LorbeRio.Logger;
using ReferencedPatientSequence = LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ReferencedPatientSequence;
using ScheduledStepAttributesSequence = LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
    public class CPerformedProcedureStepRelationshipModule : IODModuleBase
    {
        /// <summary>
        /// Holds the patient name element, created in Create with tag 0x00100010. Its high half
        /// 0x0010 is the group and its low half 0x0010 is the element that ReadGroup0010 matches.
        /// </summary>
        private PN m_PatientsName;
        public PN PatientsName
        {
            get { return m_PatientsName;  }
            
        }
        /// <summary>
        /// Empties the element before forcing Count to 1, so any earlier values are dropped and
        /// exactly one value remains, at index 0.
        /// </summary>
        public void Set_PatientsName(PersonName value)
        {
            m_PatientsName.Empty();
            m_PatientsName.Count = 1;
            m_PatientsName[0] = value;
        }
        /// <summary>
        /// Returns the caller's fallback when no value has been set or read, so this overload does
        /// not throw for an empty element.
        /// </summary>
        public PersonName GetFirst_PatientsName(PersonName defaultValue)
        {
            if (m_PatientsName.Count == 0)
                return defaultValue ;
            return m_PatientsName[0];
        }
        /// <summary>
        /// Throws ApplicationException on an empty element; the defaultValue overload suits callers
        /// for whom absence is expected.
        /// </summary>
        public PersonName GetFirst_PatientsName()
        {
            if (m_PatientsName.Count == 0)
                throw new ApplicationException ("PatientsName is empty");
            return m_PatientsName[0];
        }

        /// <summary>
        /// Tag 0x00100020 splits into group 0x0010 and element 0x0020, which is the case
        /// ReadGroup0010 routes here.
        /// </summary>
        private LO m_PatientID;
        public LO PatientID
        {
            get { return m_PatientID;  }
            
        }
        /// <summary>
        /// Uses the same reset-then-set pattern as Set_PatientsName, so calling it twice leaves
        /// only the second value.
        /// </summary>
        public void Set_PatientID(string value)
        {
            m_PatientID.Empty();
            m_PatientID.Count = 1;
            m_PatientID[0] = value;
        }
        public string GetFirst_PatientID(string defaultValue)
        {
            if (m_PatientID.Count == 0)
                return defaultValue ;
            return m_PatientID[0];
        }
        public string GetFirst_PatientID()
        {
            if (m_PatientID.Count == 0)
                throw new ApplicationException ("PatientID is empty");
            return m_PatientID[0];
        }

        /// <summary>
        /// Issuer of the patient ID, tag 0x00100021 (element 0x0021 of group 0x0010); it follows
        /// the same Set_/GetFirst_ pattern as PatientID.
        /// </summary>
        private LO m_IssuerOfPatientID;
        public LO IssuerOfPatientID
        {
            get { return m_IssuerOfPatientID;  }
            
        }
        public void Set_IssuerOfPatientID(string value)
        {
            m_IssuerOfPatientID.Empty();
            m_IssuerOfPatientID.Count = 1;
            m_IssuerOfPatientID[0] = value;
        }
        public string GetFirst_IssuerOfPatientID(string defaultValue)
        {
            if (m_IssuerOfPatientID.Count == 0)
                return defaultValue ;
            return m_IssuerOfPatientID[0];
        }
        public string GetFirst_IssuerOfPatientID()
        {
            if (m_IssuerOfPatientID.Count == 0)
                throw new ApplicationException ("IssuerOfPatientID is empty");
            return m_IssuerOfPatientID[0];
        }

        /// <summary>
        /// Birth date held as DicomDateTime values in a DA element, tag 0x00100030 (element 0x0030
        /// of group 0x0010).
        /// </summary>
        private DA m_PatientsBirthDate;
        public DA PatientsBirthDate
        {
            get { return m_PatientsBirthDate;  }
            
        }
        public void Set_PatientsBirthDate(DicomDateTime value)
        {
            m_PatientsBirthDate.Empty();
            m_PatientsBirthDate.Count = 1;
            m_PatientsBirthDate[0] = value;
        }
        public DicomDateTime GetFirst_PatientsBirthDate(DicomDateTime defaultValue)
        {
            if (m_PatientsBirthDate.Count == 0)
                return defaultValue ;
            return m_PatientsBirthDate[0];
        }
        public DicomDateTime GetFirst_PatientsBirthDate()
        {
            if (m_PatientsBirthDate.Count == 0)
                throw new ApplicationException ("PatientsBirthDate is empty");
            return m_PatientsBirthDate[0];
        }

        /// <summary>
        /// Patient sex as a CS element, tag 0x00100040; it is read, set and written like the other
        /// string elements.
        /// </summary>
        private CS m_PatientsSex;
        public CS PatientsSex
        {
            get { return m_PatientsSex;  }
            
        }
        public void Set_PatientsSex(string value)
        {
            m_PatientsSex.Empty();
            m_PatientsSex.Count = 1;
            m_PatientsSex[0] = value;
        }
        public string GetFirst_PatientsSex(string defaultValue)
        {
            if (m_PatientsSex.Count == 0)
                return defaultValue ;
            return m_PatientsSex[0];
        }
        public string GetFirst_PatientsSex()
        {
            if (m_PatientsSex.Count == 0)
                throw new ApplicationException ("PatientsSex is empty");
            return m_PatientsSex[0];
        }

        /// <summary>
        /// Filled from element 0x1120 of group 0x0008, and written through the collection's own
        /// Write rather than through outputMsg.Add.
        /// </summary>
        private ReferencedPatientSequence.Collection m_ReferencedPatientSequence;
        public ReferencedPatientSequence.Collection ReferencedPatientSequence
        {
            get { return m_ReferencedPatientSequence;  }
            
        }
        /// <summary>
        /// Ensures the sequence has at least one item and returns the first. When items already
        /// exist nothing is appended, so repeated calls return the same item.
        /// </summary>
        public ReferencedPatientSequence.Item GetAppend_ReferencedPatientSequence()
        {
            if (m_ReferencedPatientSequence.Count == 0)
                m_ReferencedPatientSequence.Append();
            return m_ReferencedPatientSequence[0];
            
        }
        public ReferencedPatientSequence.Item GetFirst_ReferencedPatientSequence()
        {
            if (m_ReferencedPatientSequence.Count == 0)
                throw new ApplicationException("ReferencedPatientSequence is empty");
            return m_ReferencedPatientSequence[0];
        }
        /// <summary>
        /// Unlike the parameterless overload, an empty sequence yields defaultValue here instead of
        /// an ApplicationException.
        /// </summary>
        public ReferencedPatientSequence.Item GetFirst_ReferencedPatientSequence(ReferencedPatientSequence.Item defaultValue)
        {
            if (m_ReferencedPatientSequence.Count == 0)
                return defaultValue;
            return m_ReferencedPatientSequence[0];
        }

        /// <summary>
        /// Filled from element 0x0270 of group 0x0040; its accessors mirror those of
        /// ReferencedPatientSequence.
        /// </summary>
        private ScheduledStepAttributesSequence.Collection m_ScheduledStepAttributesSequence;
        public ScheduledStepAttributesSequence.Collection ScheduledStepAttributesSequence
        {
            get { return m_ScheduledStepAttributesSequence;  }
            
        }
        /// <summary>
        /// Appends one item only when the sequence is empty, then returns item 0, so a caller that
        /// fills it twice edits the same item.
        /// </summary>
        public ScheduledStepAttributesSequence.Item GetAppend_ScheduledStepAttributesSequence()
        {
            if (m_ScheduledStepAttributesSequence.Count == 0)
                m_ScheduledStepAttributesSequence.Append();
            return m_ScheduledStepAttributesSequence[0];
            
        }
        public ScheduledStepAttributesSequence.Item GetFirst_ScheduledStepAttributesSequence()
        {
            if (m_ScheduledStepAttributesSequence.Count == 0)
                throw new ApplicationException("ScheduledStepAttributesSequence is empty");
            return m_ScheduledStepAttributesSequence[0];
        }
        public ScheduledStepAttributesSequence.Item GetFirst_ScheduledStepAttributesSequence(ScheduledStepAttributesSequence.Item defaultValue)
        {
            if (m_ScheduledStepAttributesSequence.Count == 0)
                return defaultValue;
            return m_ScheduledStepAttributesSequence[0];
        }



        
        /// <summary>
        /// Every field is null until Create runs, so all accessors depend on this constructor
        /// calling it after the base constructor.
        /// </summary>
        public CPerformedProcedureStepRelationshipModule() : base()
        {
            Create();
        }

        /// <summary>
        /// Builds each element with its tag and marks it Optional, so DoWrite skips it while it is
        /// empty. The two sequence collections keep whatever Mandatory value their own constructors
        /// give.
        /// </summary>
        private void Create()
        {
            m_PatientsName = new PN ((DicomTag) 0x00100010u) ;
            m_PatientsName.Mandatory = Mandatories.Optional;

            m_PatientID = new LO ((DicomTag) 0x00100020u) ;
            m_PatientID.Mandatory = Mandatories.Optional;

            m_IssuerOfPatientID = new LO ((DicomTag) 0x00100021u) ;
            m_IssuerOfPatientID.Mandatory = Mandatories.Optional;

            m_PatientsBirthDate = new DA ((DicomTag) 0x00100030u) ;
            m_PatientsBirthDate.Mandatory = Mandatories.Optional;

            m_PatientsSex = new CS ((DicomTag) 0x00100040u) ;
            m_PatientsSex.Mandatory = Mandatories.Optional;

            m_ReferencedPatientSequence = new ReferencedPatientSequence.Collection () ;
            m_ScheduledStepAttributesSequence = new ScheduledStepAttributesSequence.Collection () ;

        }

        /// <summary>
        /// Checks the five elements with ValidateCount and delegates each sequence to its own
        /// Validate, in the order the fields are declared.
        /// </summary>
        public void Validate()
        {
            m_PatientsName.ValidateCount();
            m_PatientID.ValidateCount();
            m_IssuerOfPatientID.ValidateCount();
            m_PatientsBirthDate.ValidateCount();
            m_PatientsSex.ValidateCount();

            m_ReferencedPatientSequence.Validate();
            m_ScheduledStepAttributesSequence.Validate();


        }
        /// <summary>
        /// Routes each element of group 0x0010 by its element number to the matching field through
        /// SetDataElement, passing the one type accepted for that field. Element numbers not listed
        /// are ignored.
        /// </summary>
        private void ReadGroup0010 (Group group)
        {
            foreach ( DataElementBase de in group)
            {
                switch (de.Tag.Element)
                {
                    case (ushort) 0x0010 :
                        SetDataElement(ref m_PatientsName, de,
                            new Type[] { typeof (
                                PN)});
                        break;

                    case (ushort) 0x0020 :
                        SetDataElement(ref m_PatientID, de,
                            new Type[] { typeof (
                                LO)});
                        break;

                    case (ushort) 0x0021 :
                        SetDataElement(ref m_IssuerOfPatientID, de,
                            new Type[] { typeof (
                                LO)});
                        break;

                    case (ushort) 0x0030 :
                        SetDataElement(ref m_PatientsBirthDate, de,
                            new Type[] { typeof (
                                DA)});
                        break;

                    case (ushort) 0x0040 :
                        SetDataElement(ref m_PatientsSex, de,
                            new Type[] { typeof (
                                CS)});
                        break;

                    default:
                        break;
                }

            }

        }
        /// <summary>
        /// Only element 1120 of group 0008 is taken; a non-SQ element with that tag is skipped
        /// rather than failing.
        /// </summary>
        private void ReadGroup0008 (Group group)
        {
            foreach ( DataElementBase de in group)
            {
                switch (de.Tag.Element)
                {
                    case (ushort) 0x1120 :
                        if ( de is SQ)
                        {
                            m_ReferencedPatientSequence.Read((SQ) de);
                        }
                        
                        break;

                    default:
                        break;
                }

            }

        }
        /// <summary>
        /// Takes only element 0x0270, and only when it arrives as an SQ; any other element, or a
        /// non-SQ 0x0270, is skipped.
        /// </summary>
        private void ReadGroup0040 (Group group)
        {
            foreach ( DataElementBase de in group)
            {
                switch (de.Tag.Element)
                {
                    case (ushort) 0x0270 :
                        if ( de is SQ)
                        {
                            m_ScheduledStepAttributesSequence.Read((SQ) de);
                        }
                        
                        break;

                    default:
                        break;
                }

            }

        }
        /// <summary>
        /// Calls base.Read first, then dispatches each group of the message by group number; groups
        /// other than 0x0010, 0x0008 and 0x0040 are skipped. For example, a group numbered 0x0040
        /// that holds element 0x0270 reaches ScheduledStepAttributesSequence.
        /// </summary>
        public override void Read(Sequence inputMsg)
        {
            base.Read(inputMsg);

            foreach ( Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    
                    case (ushort) 0x0010 :
                        ReadGroup0010 (group);
                        break;
                    case (ushort) 0x0008 :
                        ReadGroup0008 (group);
                        break;
                    case (ushort) 0x0040 :
                        ReadGroup0040 (group);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// After base.DoWrite, each member is written only when its Mandatory is not DontSend and
        /// it is either ReqEmpty or holds values. For example, PatientID left Optional with Count 0
        /// is omitted, while the same element marked ReqEmpty is added even though it is empty.
        /// </summary>
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite (outputMsg);
            
            if (m_PatientsName.Mandatory != Mandatories.DontSend )
            {
                // Elements are added to outputMsg with DupFlag.Replace, which governs how an
                // element with the same tag already in outputMsg is treated.
                if (m_PatientsName.Mandatory  == Mandatories.ReqEmpty || m_PatientsName.Count > 0 )
                    outputMsg.Add( m_PatientsName , Sequence.DupFlag.Replace);
            }
            
            if (m_PatientID.Mandatory != Mandatories.DontSend )
            {
                if (m_PatientID.Mandatory  == Mandatories.ReqEmpty || m_PatientID.Count > 0 )
                    outputMsg.Add( m_PatientID , Sequence.DupFlag.Replace);
            }
            
            if (m_IssuerOfPatientID.Mandatory != Mandatories.DontSend )
            {
                if (m_IssuerOfPatientID.Mandatory  == Mandatories.ReqEmpty || m_IssuerOfPatientID.Count > 0 )
                    outputMsg.Add( m_IssuerOfPatientID , Sequence.DupFlag.Replace);
            }
            
            if (m_PatientsBirthDate.Mandatory != Mandatories.DontSend )
            {
                if (m_PatientsBirthDate.Mandatory  == Mandatories.ReqEmpty || m_PatientsBirthDate.Count > 0 )
                    outputMsg.Add( m_PatientsBirthDate , Sequence.DupFlag.Replace);
            }
            
            if (m_PatientsSex.Mandatory != Mandatories.DontSend )
            {
                if (m_PatientsSex.Mandatory  == Mandatories.ReqEmpty || m_PatientsSex.Count > 0 )
                    outputMsg.Add( m_PatientsSex , Sequence.DupFlag.Replace);
            }
            
            // Sequences write themselves into outputMsg through their collection's Write instead
            // of being added as single elements.
            if ( m_ReferencedPatientSequence.Mandatory != Mandatories.DontSend )
            {
                if ( m_ReferencedPatientSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedPatientSequence.Count > 0)
                    m_ReferencedPatientSequence.Write ( outputMsg );
            }


            if ( m_ScheduledStepAttributesSequence.Mandatory != Mandatories.DontSend )
            {
                if ( m_ScheduledStepAttributesSequence.Mandatory == Mandatories.ReqEmpty || m_ScheduledStepAttributesSequence.Count > 0)
                    m_ScheduledStepAttributesSequence.Write ( outputMsg );
            }



        }
        /// <summary>
        /// Calls base.CopyTo, then assigns the target each field's Copy() result, overwriting the
        /// fields the target's own Create built. It returns the target so that Copy can return it
        /// directly.
        /// </summary>
        public CPerformedProcedureStepRelationshipModule CopyTo(CPerformedProcedureStepRelationshipModule to)
        {
	 	
	 		base.CopyTo(to);


            to.m_PatientsName = (PN) m_PatientsName.Copy();
            to.m_PatientID = (LO) m_PatientID.Copy();
            to.m_IssuerOfPatientID = (LO) m_IssuerOfPatientID.Copy();
            to.m_PatientsBirthDate = (DA) m_PatientsBirthDate.Copy();
            to.m_PatientsSex = (CS) m_PatientsSex.Copy();
            to.m_ReferencedPatientSequence = m_ReferencedPatientSequence.Copy () ;
            to.m_ScheduledStepAttributesSequence = m_ScheduledStepAttributesSequence.Copy () ;

            return to;
        }

        /// <summary>
        /// The new module's constructor builds fresh fields, which CopyTo then overwrites.
        /// </summary>
        public override object Copy()
        {
            return CopyTo(new CPerformedProcedureStepRelationshipModule() ) ;
        }

        /// <summary>
        /// Writes each member's name indented two spaces past margin, followed by that member's own
        /// Dump at the deeper margin.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
            sb.Append(margin + "  PatientsName\r\n");
            sb.Append(m_PatientsName.Dump(margin + "  "));
            sb.Append(margin + "  PatientID\r\n");
            sb.Append(m_PatientID.Dump(margin + "  "));
            sb.Append(margin + "  IssuerOfPatientID\r\n");
            sb.Append(m_IssuerOfPatientID.Dump(margin + "  "));
            sb.Append(margin + "  PatientsBirthDate\r\n");
            sb.Append(m_PatientsBirthDate.Dump(margin + "  "));
            sb.Append(margin + "  PatientsSex\r\n");
            sb.Append(m_PatientsSex.Dump(margin + "  "));
            sb.Append(margin + "  ReferencedPatientSequence\r\n");
            sb.Append(m_ReferencedPatientSequence.Dump(margin + "  "));
            sb.Append(margin + "  ScheduledStepAttributesSequence\r\n");
            sb.Append(m_ScheduledStepAttributesSequence.Dump(margin + "  "));

            return sb.ToString();
            }
            catch (Exception ex)
            {
        		// Any exception raised while dumping is logged at Error level when that level is
        		// enabled. The partial text is discarded and a fixed marker string is returned
        		// instead.
        		if ( LogInfo.Subsystem.CheckLevel ( LogLevel.Error ) )
                    LogMsg.Error (LogInfo.Subsystem, ex ) ;
                return "*** Dump Error ***";
            }

        }


    }
}

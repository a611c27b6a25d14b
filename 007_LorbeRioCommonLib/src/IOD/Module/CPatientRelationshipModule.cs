/*
 * Holds the three sequence collections of a patient-relationship module (referenced studies,
 * referenced visits and patient aliases) and moves them between those collections and a DICOM data
 * set. The constructor creates all three empty. Read walks the input's groups, sending group
 * 0x0008 to the study and visit collections and group 0x0038 to the alias collection. DoWrite
 * writes each collection back only when its Mandatory setting allows. The accessors hand out the
 * first item of a collection, creating it, throwing, or falling back to a caller's default when
 * the collection is empty.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module
{
    /// <summary>
    /// Read, DoWrite and CopyTo call the base versions first, so base-class state is handled before
    /// the three sequences.
    /// </summary>
    public class CPatientRelationshipModule : LorbeRio.Common.Lib.IOD.Module.IODModuleBase
    {
        /// <summary>
        /// Filled from group 0x0008, element 0x1110, when that element arrives as an SQ (see
        /// ReadGroup0008).
        /// </summary>
        private Module.PatientRelationshipModule.ReferencedStudySequence.Collection m_ReferencedStudySequence;
        // "(0008,1125) ","Referenced Visit Sequence        ","Type 1C  " ,Sq,Opt;
        private Module.PatientRelationshipModule.ReferencedVisitSequence.Collection m_ReferencedVisitSequence;
        // "(0038,0004) ","Referenced Patient Alias Sequence","Type 2   " ,Sq,Req;
        private Module.PatientRelationshipModule.ReferencedPatientAliasSequence.Collection m_ReferencedPatientAliasSequence;

        public Module.PatientRelationshipModule.ReferencedStudySequence.Collection ReferencedStudySequence
        {
            get { return m_ReferencedStudySequence; }
        }
        /// <summary>
        /// Returns the first item, appending one empty item only if the collection has none, so it
        /// never adds a second. With Count 0, one Append runs and item 0 is returned; with Count 3
        /// nothing changes and item 0 is returned.
        /// </summary>
        public Module.PatientRelationshipModule.ReferencedStudySequence.Item GetAppend_ReferencedStudySequence()
        {
            if (m_ReferencedStudySequence.Count == 0)
            {
                m_ReferencedStudySequence.Append();
            }
            return m_ReferencedStudySequence[0];
        }
        /// <summary>
        /// Throws ApplicationException when empty instead of returning null; the overload with a
        /// default avoids the exception.
        /// </summary>
        public Module.PatientRelationshipModule.ReferencedStudySequence.Item GetFirst_ReferencedStudySequence()
        {
            if (m_ReferencedStudySequence.Count == 0)
            {
                throw new System.ApplicationException("ReferencedStudySequence is empty");
            }
            return m_ReferencedStudySequence[0];
        }
        /// <summary>
        /// Returns defaultValue when empty; the default is not stored in the collection.
        /// </summary>
        public Module.PatientRelationshipModule.ReferencedStudySequence.Item GetFirst_ReferencedStudySequence(Module.PatientRelationshipModule.ReferencedStudySequence.Item defaultValue)
        {
            if (m_ReferencedStudySequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedStudySequence[0];
        }

        public Module.PatientRelationshipModule.ReferencedVisitSequence.Collection ReferencedVisitSequence
        {
            get { return m_ReferencedVisitSequence; }
        }
        /// <summary>
        /// Same create-if-empty rule as GetAppend_ReferencedStudySequence, applied to the visit
        /// collection.
        /// </summary>
        public Module.PatientRelationshipModule.ReferencedVisitSequence.Item GetAppend_ReferencedVisitSequence()
        {
            if (m_ReferencedVisitSequence.Count == 0)
            {
                m_ReferencedVisitSequence.Append();
            }
            return m_ReferencedVisitSequence[0];
        }
        public Module.PatientRelationshipModule.ReferencedVisitSequence.Item GetFirst_ReferencedVisitSequence()
        {
            if (m_ReferencedVisitSequence.Count == 0)
            {
                throw new System.ApplicationException("ReferencedVisitSequence is empty");
            }
            return m_ReferencedVisitSequence[0];
        }
        public Module.PatientRelationshipModule.ReferencedVisitSequence.Item GetFirst_ReferencedVisitSequence(Module.PatientRelationshipModule.ReferencedVisitSequence.Item defaultValue)
        {
            if (m_ReferencedVisitSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedVisitSequence[0];
        }

        public Module.PatientRelationshipModule.ReferencedPatientAliasSequence.Collection ReferencedPatientAliasSequence
        {
            get { return m_ReferencedPatientAliasSequence; }
        }
        /// <summary>
        /// Same create-if-empty rule, applied to the alias collection.
        /// </summary>
        public Module.PatientRelationshipModule.ReferencedPatientAliasSequence.Item GetAppend_ReferencedPatientAliasSequence()
        {
            if (m_ReferencedPatientAliasSequence.Count == 0)
            {
                m_ReferencedPatientAliasSequence.Append();
            }
            return m_ReferencedPatientAliasSequence[0];
        }
        public Module.PatientRelationshipModule.ReferencedPatientAliasSequence.Item GetFirst_ReferencedPatientAliasSequence()
        {
            if (m_ReferencedPatientAliasSequence.Count == 0)
            {
                throw new System.ApplicationException("ReferencedPatientAliasSequence is empty");
            }
            return m_ReferencedPatientAliasSequence[0];
        }
        public Module.PatientRelationshipModule.ReferencedPatientAliasSequence.Item GetFirst_ReferencedPatientAliasSequence(Module.PatientRelationshipModule.ReferencedPatientAliasSequence.Item defaultValue)
        {
            if (m_ReferencedPatientAliasSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedPatientAliasSequence[0];
        }

        /// <summary>
        /// Create must run before any accessor, since every accessor and Count check dereferences
        /// these fields.
        /// </summary>
        public CPatientRelationshipModule()
        {
            Create();
        }
        private void Create()
        {
            m_ReferencedStudySequence = new Module.PatientRelationshipModule.ReferencedStudySequence.Collection();
            m_ReferencedVisitSequence = new Module.PatientRelationshipModule.ReferencedVisitSequence.Collection();
            m_ReferencedPatientAliasSequence = new Module.PatientRelationshipModule.ReferencedPatientAliasSequence.Collection();
        }

        /// <summary>
        /// Delegates to each collection in turn; an exception from one stops the later ones from
        /// running.
        /// </summary>
        public void Validate()
        {
            m_ReferencedStudySequence.Validate();
            m_ReferencedVisitSequence.Validate();
            m_ReferencedPatientAliasSequence.Validate();
        }

        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                // Only the element number is compared, because Read has already matched group
                // 0x0008.
                switch (de.Tag.Element)
                {
                    case (ushort)0x1110:
                        // An element with this number that is not an SQ is skipped silently,
                        // leaving the collection as it was.
                        if (de is SQ) { m_ReferencedStudySequence.Read((SQ)de); }
                        break;

                    case (ushort)0x1125:
                        if (de is SQ) { m_ReferencedVisitSequence.Read((SQ)de); }
                        break;

                    default:
                        break;
                }
            }
        }

        private void ReadGroup0038(Group group)
        {
            foreach (DataElementBase de in group)
            {
                switch (de.Tag.Element)
                {
                    case (ushort)0x0004:
                        if (de is SQ) { m_ReferencedPatientAliasSequence.Read((SQ)de); }
                        break;

                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// After base.Read, each group is routed by number; groups other than 0x0008 and 0x0038 are
        /// ignored here.
        /// </summary>
        public override void Read(Sequence inputMsg)
        {
            base.Read(inputMsg);

            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case (ushort)0x0008:
                        ReadGroup0008(group);
                        break;
                    case (ushort)0x0038:
                        ReadGroup0038(group);
                        break;

                    default:
                        break;
                }
            }
        }

        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);

            // A collection is written only if Mandatory is not DontSend and either Mandatory is
            // ReqEmpty or it holds items. With Count 0, a setting of ReqEmpty still calls Write
            // and any other setting writes nothing; with Count 2, anything but DontSend writes.
            if (m_ReferencedStudySequence.Mandatory != Mandatories.DontSend)
            {
                if (m_ReferencedStudySequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedStudySequence.Count > 0)
                {
                    m_ReferencedStudySequence.Write(outputMsg);
                }
            }
            // Referenced Visit Sequence
            if (m_ReferencedVisitSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_ReferencedVisitSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedVisitSequence.Count > 0)
                {
                    m_ReferencedVisitSequence.Write(outputMsg);
                }
            }
            // Referenced Patient Alias Sequence
            if (m_ReferencedPatientAliasSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_ReferencedPatientAliasSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedPatientAliasSequence.Count > 0)
                {
                    m_ReferencedPatientAliasSequence.Write(outputMsg);
                }
            }
        }

        /// <summary>
        /// Replaces the target's three collection references with copies of this module's, so the
        /// target's previous collections are dropped rather than merged; the target is returned for
        /// chaining.
        /// </summary>
        public CPatientRelationshipModule CopyTo(CPatientRelationshipModule to)
        {
            base.CopyTo(to);

            to.m_ReferencedStudySequence = m_ReferencedStudySequence.Copy();
            to.m_ReferencedVisitSequence = m_ReferencedVisitSequence.Copy();
            to.m_ReferencedPatientAliasSequence = m_ReferencedPatientAliasSequence.Copy();
            return to;
        }

        /// <summary>
        /// The new module's constructor creates empty collections, which CopyTo then overwrites.
        /// </summary>
        public override object Copy()
        {
            return CopyTo(new CPatientRelationshipModule());
        }

        /// <summary>
        /// Writes a header line for each collection at margin plus two spaces, then that
        /// collection's dump at the same indent. With margin "", the output starts "
        /// ReferencedStudySequence", followed by the collection dump called with "  ".
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(margin + "  ReferencedStudySequence\r\n");
                sb.Append(m_ReferencedStudySequence.Dump(margin + "  "));

                sb.Append(margin + "  ReferencedVisitSequence\r\n");
                sb.Append(m_ReferencedVisitSequence.Dump(margin + "  "));

                sb.Append(margin + "  ReferencedPatientAliasSequence\r\n");
                sb.Append(m_ReferencedPatientAliasSequence.Dump(margin + "  "));

                return sb.ToString();
            }
            catch (Exception e)
            {
                // An exception while building the text is logged only when the Error level is
                // enabled, and the fixed error string below is returned instead of a partial dump.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
            }
            return "*** Dump Error ***";
        }
    }   // End of PatientRelationshipModule
}

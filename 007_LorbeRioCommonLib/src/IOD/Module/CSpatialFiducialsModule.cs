/*
 * Holds the attributes of a spatial fiducials DICOM module as typed data elements and moves them
 * between this object and a parsed Sequence. The constructor calls Create, which builds every
 * element with its tag and, for the single-value elements, its Mandatory setting. Read then
 * dispatches each incoming group to a per-group reader that matches element numbers, and DoWrite
 * emits elements according to Mandatory and Count. Both Read and DoWrite run the base class step
 * first. Single-value attributes are set through Set_ methods and read through GetFirst_ methods,
 * sequences through GetAppend_ and GetFirst_, and CopyTo and Dump walk every field in the same
 * fixed order.
 */
#region Using Directives

using System;
using System.Text;
using System.Collections.Generic;

using LorbeRio.Logger;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule;
using ContentCreatorsIdentificationCodeSequence = LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.ContentCreatorsIdentificationCodeSequence;
using FiducialSetSequence = LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence;

#endregion

namespace LorbeRio.Common.Lib.IOD.Module
{
    /// <summary>
    /// Keeps one private field per attribute, and each field is assigned in Create, so none is null
    /// after construction; the readers pass the fields by ref to SetDataElement, so a Read can
    /// reassign the field object itself.
    /// </summary>
    public class CSpatialFiducialsModule : IODModuleBase
    {


        ///	Corresponds to DICOM Type: 1
        ///	Content Date
        private DA m_ContentDate;
        ///<summary>
        ///	Corresponds to DICOM Type: 1
        ///	Content Date
        ///</summary>
        public DA ContentDate
        {
            get { return m_ContentDate; }
        }
        /// <summary>
        /// Empty clears any earlier values before Count is set to 1 and slot 0 is filled, so an
        /// element that held three dates ends with Count 1 holding only the new one.
        /// </summary>
        public void Set_ContentDate(DicomDateTime value)
        {
            m_ContentDate.Empty();
            m_ContentDate.Count = 1;
            m_ContentDate[0] = value ;
        }

        /// <summary>
        /// Returns the caller's default when no value is present, for example right after
        /// construction, and otherwise returns only the first value; any further values are
        /// ignored.
        /// </summary>
        public DicomDateTime GetFirst_ContentDate(DicomDateTime defaultValue)
        {
            if (m_ContentDate.Count == 0)
            {
                return defaultValue;
            }
            return m_ContentDate[0];
        }

        /// <summary>
        /// Throwing variant for callers that treat an absent date as an error; Count 0 raises
        /// ApplicationException instead of returning a default.
        /// </summary>
        public DicomDateTime GetFirst_ContentDate()
        {
            if (m_ContentDate.Count == 0)
            {
                throw new ApplicationException("ContentDate is empty");
            }
            return m_ContentDate[0];
        }

        ///	Corresponds to DICOM Type: 1
        ///	Content Time
        private TM m_ContentTime;
        ///<summary>
        ///	Corresponds to DICOM Type: 1
        ///	Content Time
        ///</summary>
        public TM ContentTime
        {
            get { return m_ContentTime; }
        }
        /// <summary>
        /// Follows the same clear, resize and assign order as Set_ContentDate, so the time element
        /// ends with Count 1 holding only the new value.
        /// </summary>
        public void Set_ContentTime(DicomDateTime value)
        {
            m_ContentTime.Empty();
            m_ContentTime.Count = 1;
            m_ContentTime[0] = value ;
        }

        /// <summary>
        /// Count 0 yields the caller's default; otherwise only the first stored time is returned.
        /// </summary>
        public DicomDateTime GetFirst_ContentTime(DicomDateTime defaultValue)
        {
            if (m_ContentTime.Count == 0)
            {
                return defaultValue;
            }
            return m_ContentTime[0];
        }

        public DicomDateTime GetFirst_ContentTime()
        {
            if (m_ContentTime.Count == 0)
            {
                throw new ApplicationException("ContentTime is empty");
            }
            return m_ContentTime[0];
        }

        ///	Corresponds to DICOM Type: 1
        ///	Instance Number
        private IS m_InstanceNumber;
        ///<summary>
        ///	Corresponds to DICOM Type: 1
        ///	Instance Number
        ///</summary>
        public IS InstanceNumber
        {
            get { return m_InstanceNumber; }
        }
        /// <summary>
        /// The value is stored as given in a string slot; nothing here parses or checks it as an
        /// integer.
        /// </summary>
        public void Set_InstanceNumber(string value)
        {
            m_InstanceNumber.Empty();
            m_InstanceNumber.Count = 1;
            m_InstanceNumber[0] = value ;
        }

        /// <summary>
        /// Returns the default on Count 0, else the first string value without conversion.
        /// </summary>
        public string GetFirst_InstanceNumber(string defaultValue)
        {
            if (m_InstanceNumber.Count == 0)
            {
                return defaultValue;
            }
            return m_InstanceNumber[0];
        }

        public string GetFirst_InstanceNumber()
        {
            if (m_InstanceNumber.Count == 0)
            {
                throw new ApplicationException("InstanceNumber is empty");
            }
            return m_InstanceNumber[0];
        }

        ///	Corresponds to DICOM Type: 1
        ///	Content Label
        private CS m_ContentLabel;
        ///<summary>
        ///	Corresponds to DICOM Type: 1
        ///	Content Label
        ///</summary>
        public CS ContentLabel
        {
            get { return m_ContentLabel; }
        }
        /// <summary>
        /// Replaces every existing label value with this single value, using the same clear, resize
        /// and assign steps as the other setters.
        /// </summary>
        public void Set_ContentLabel(string value)
        {
            m_ContentLabel.Empty();
            m_ContentLabel.Count = 1;
            m_ContentLabel[0] = value ;
        }

        public string GetFirst_ContentLabel(string defaultValue)
        {
            if (m_ContentLabel.Count == 0)
            {
                return defaultValue;
            }
            return m_ContentLabel[0];
        }

        public string GetFirst_ContentLabel()
        {
            if (m_ContentLabel.Count == 0)
            {
                throw new ApplicationException("ContentLabel is empty");
            }
            return m_ContentLabel[0];
        }

        ///	Corresponds to DICOM Type: 2
        ///	Content Description
        private LO m_ContentDescription;
        ///<summary>
        ///	Corresponds to DICOM Type: 2
        ///	Content Description
        ///</summary>
        public LO ContentDescription
        {
            get { return m_ContentDescription; }
        }
        /// <summary>
        /// The description element is marked ReqEmpty in Create, so DoWrite emits it even when this
        /// setter is never called.
        /// </summary>
        public void Set_ContentDescription(string value)
        {
            m_ContentDescription.Empty();
            m_ContentDescription.Count = 1;
            m_ContentDescription[0] = value ;
        }

        public string GetFirst_ContentDescription(string defaultValue)
        {
            if (m_ContentDescription.Count == 0)
            {
                return defaultValue;
            }
            return m_ContentDescription[0];
        }

        /// <summary>
        /// Throws on Count 0 even though DoWrite still writes this ReqEmpty element as empty, so a
        /// value that DoWrite emits may not be readable here.
        /// </summary>
        public string GetFirst_ContentDescription()
        {
            if (m_ContentDescription.Count == 0)
            {
                throw new ApplicationException("ContentDescription is empty");
            }
            return m_ContentDescription[0];
        }

        ///	Corresponds to DICOM Type: 2
        ///	Content Creator's Name
        private PN m_ContentCreatorsName;
        ///<summary>
        ///	Corresponds to DICOM Type: 2
        ///	Content Creator's Name
        ///</summary>
        public PN ContentCreatorsName
        {
            get { return m_ContentCreatorsName; }
        }
        /// <summary>
        /// Stores a PersonName object in slot 0 after clearing the element; the object reference is
        /// assigned directly.
        /// </summary>
        public void Set_ContentCreatorsName(PersonName value)
        {
            m_ContentCreatorsName.Empty();
            m_ContentCreatorsName.Count = 1;
            m_ContentCreatorsName[0] = value ;
        }

        public PersonName GetFirst_ContentCreatorsName(PersonName defaultValue)
        {
            if (m_ContentCreatorsName.Count == 0)
            {
                return defaultValue;
            }
            return m_ContentCreatorsName[0];
        }

        public PersonName GetFirst_ContentCreatorsName()
        {
            if (m_ContentCreatorsName.Count == 0)
            {
                throw new ApplicationException("ContentCreatorsName is empty");
            }
            return m_ContentCreatorsName[0];
        }

        ///	Corresponds to DICOM Type: 2O
        ///	Content Creator's Identification Code Sequence

        private ContentCreatorsIdentificationCodeSequence.Collection m_ContentCreatorsIdentificationCodeSequence;

        public ContentCreatorsIdentificationCodeSequence.Collection ContentCreatorsIdentificationCodeSequence
        {
            get { return m_ContentCreatorsIdentificationCodeSequence; }

        }

        /// <summary>
        /// Appends an item only when the collection is empty, so repeated calls return the same
        /// item 0; adding a second item needs the collection from the property.
        /// </summary>
        public ContentCreatorsIdentificationCodeSequence.Item GetAppend_ContentCreatorsIdentificationCodeSequence()
        {
            if (m_ContentCreatorsIdentificationCodeSequence.Count == 0)
            {
                m_ContentCreatorsIdentificationCodeSequence.Append();
            }
            return m_ContentCreatorsIdentificationCodeSequence[0];
        }

        public ContentCreatorsIdentificationCodeSequence.Item GetFirst_ContentCreatorsIdentificationCodeSequence()
        {
            if (m_ContentCreatorsIdentificationCodeSequence.Count == 0)
            {
                throw new ApplicationException("ContentCreatorsIdentificationCodeSequence is empty");
            }
            return m_ContentCreatorsIdentificationCodeSequence[0];
        }

        /// <summary>
        /// Non-throwing variant: an empty collection yields the caller's item, and otherwise item 0
        /// is returned and later items are ignored.
        /// </summary>
        public ContentCreatorsIdentificationCodeSequence.Item GetFirst_ContentCreatorsIdentificationCodeSequence(ContentCreatorsIdentificationCodeSequence.Item defaultValue)
        {
            if (m_ContentCreatorsIdentificationCodeSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ContentCreatorsIdentificationCodeSequence[0];
        }

        ///	Corresponds to DICOM Type: 1
        ///	Fiducial Set Sequence

        private FiducialSetSequence.Collection m_FiducialSetSequence;

        /// <summary>
        /// Exposes the collection object DoWrite writes from, so items added or changed through it
        /// are written.
        /// </summary>
        public FiducialSetSequence.Collection FiducialSetSequence
        {
            get { return m_FiducialSetSequence; }
        }

        /// <summary>
        /// Lazily creates the first fiducial set; a populated collection is returned unchanged at
        /// index 0.
        /// </summary>
        public FiducialSetSequence.Item GetAppend_FiducialSetSequence()
        {
            if (m_FiducialSetSequence.Count == 0)
            {
                m_FiducialSetSequence.Append();
            }
            return m_FiducialSetSequence[0];
        }

        public FiducialSetSequence.Item GetFirst_FiducialSetSequence()
        {
            if (m_FiducialSetSequence.Count == 0)
            {
                throw new ApplicationException("FiducialSetSequence is empty");
            }
            return m_FiducialSetSequence[0];
        }

        /// <summary>
        /// Returns the supplied default item when the sequence has no items.
        /// </summary>
        public FiducialSetSequence.Item GetFirst_FiducialSetSequence(FiducialSetSequence.Item defaultValue)
        {
            if (m_FiducialSetSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_FiducialSetSequence[0];
        }




        /// <summary>
        ///	.ctor()
        /// </summary>
        public CSpatialFiducialsModule()
        {
            // All element objects are built here, so every accessor and Set_ method can rely on
            // non-null fields from construction on.
            Create();
        }

        private void Create()
        {
            // Each tag packs group and element, e.g. 0x00080023 is group 0x0008, element 0x0023,
            // the pair ReadGroup0008 matches when reading it back.
            m_ContentDate = new DA(0x00080023);
            // Req elements are written only when they hold at least one value.
            m_ContentDate.Mandatory = Mandatories.Req;
            m_ContentTime = new TM(0x00080033);
            m_ContentTime.Mandatory = Mandatories.Req;
            m_InstanceNumber = new IS(0x00200013);
            m_InstanceNumber.Mandatory = Mandatories.Req;
            m_ContentLabel = new CS(0x00700080);
            m_ContentLabel.Mandatory = Mandatories.Req;
            m_ContentDescription = new LO(0x00700081);
            // ReqEmpty makes DoWrite emit the element even at Count 0, in contrast to the Req
            // elements above.
            m_ContentDescription.Mandatory = Mandatories.ReqEmpty;
            m_ContentCreatorsName = new PN(0x00700084);
            m_ContentCreatorsName.Mandatory = Mandatories.ReqEmpty;
            // The sequence collections get no Mandatory value here, so DoWrite's handling of them
            // rests on whatever their own type sets.
            m_ContentCreatorsIdentificationCodeSequence = new ContentCreatorsIdentificationCodeSequence.Collection();
            m_FiducialSetSequence = new FiducialSetSequence.Collection();
        }

        /// <summary>
        ///	Check if the Mandatory contraint is fulfilled
        /// </summary>
        public void Validate()
        {
            // Checks each single-value element's count against its Mandatory setting and hands the
            // sequences to their own Validate; nothing is returned, so any failure must surface
            // through these calls.
            m_ContentDate.ValidateCount();
            m_ContentTime.ValidateCount();
            m_InstanceNumber.ValidateCount();
            m_ContentLabel.ValidateCount();
            m_ContentDescription.ValidateCount();
            m_ContentCreatorsName.ValidateCount();
            m_ContentCreatorsIdentificationCodeSequence.Validate();
            m_FiducialSetSequence.Validate();
        }

        /// <summary>
        /// Only element numbers 0x0023 and 0x0033 are taken from group 0x0008; all other elements
        /// in the group are skipped without notice.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {

                switch (dataElement.Tag.Element)
                {

                    case (ushort)0x0023:
                        // The allowed-type list limits which element classes SetDataElement may
                        // accept for this field; here only DA.
                        Type[] ContentDateAllowedTypes = { typeof(DA) };
                        SetDataElement(ref m_ContentDate, dataElement, ContentDateAllowedTypes);
                        break;

                    case (ushort)0x0033:
                        Type[] ContentTimeAllowedTypes = { typeof(TM) };
                        SetDataElement(ref m_ContentTime, dataElement, ContentTimeAllowedTypes);
                        break;

                }
            }
        }

        private void ReadGroup0020(Group group)
        {

            // Only element 0x0013 of group 0x0020 is picked up; any other element in the group is
            // passed over.
            foreach (DataElementBase dataElement in group)
            {

                switch (dataElement.Tag.Element)
                {

                    case (ushort)0x0013:
                        Type[] InstanceNumberAllowedTypes = { typeof(IS) };
                        SetDataElement(ref m_InstanceNumber, dataElement, InstanceNumberAllowedTypes);
                        break;

                }
            }
        }

        private void ReadGroup0070(Group group)
        {

            // Group 0x0070 carries both single-value attributes and the two sequences, so this
            // reader handles both kinds.
            foreach (DataElementBase dataElement in group)
            {

                switch (dataElement.Tag.Element)
                {

                    case (ushort)0x0080:
                        Type[] ContentLabelAllowedTypes = { typeof(CS) };
                        SetDataElement(ref m_ContentLabel, dataElement, ContentLabelAllowedTypes);
                        break;

                    case (ushort)0x0081:
                        Type[] ContentDescriptionAllowedTypes = { typeof(LO) };
                        SetDataElement(ref m_ContentDescription, dataElement, ContentDescriptionAllowedTypes);
                        break;

                    case (ushort)0x0084:
                        Type[] ContentCreatorsNameAllowedTypes = { typeof(PN) };
                        SetDataElement(ref m_ContentCreatorsName, dataElement, ContentCreatorsNameAllowedTypes);
                        break;

                    case (ushort)0x0086:
                        {
                            // An element with this tag that is not an SQ is ignored, leaving the
                            // collection as it was.
                            if (dataElement is SQ)
                            {
                                // The collection reads its items from the SQ element itself,
                                // rather than being set through SetDataElement like the
                                // single-value fields.
                                m_ContentCreatorsIdentificationCodeSequence.Read((SQ)dataElement);
                            }
                            break;
                        }

                    // Element 0x031C together with group 0x0070 gives tag (0070,031C), the
                    // fiducial set sequence.
                    case (ushort)0x031C:
                        {
                            if (dataElement is SQ)
                            {
                                m_FiducialSetSequence.Read((SQ)dataElement);
                            }
                            break;
                        }
                }
            }
        }


        /// <summary>
        ///	Read a message. The current offset in buffer provide is updated
        /// </summary>
        /// <param name="inputMsg">buffer</param>
        public override void Read(Sequence inputMsg)
        {
            // The base class reads its own part first; this module then rescans the same Sequence
            // for its own groups.
            base.Read(inputMsg);

            // Groups other than 0x0008, 0x0020 and 0x0070 fall through the switch and are ignored.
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

                    case 0x0070:
                        ReadGroup0070(group);
                        break;

                }
            }
        }


        /// <summary>
        ///	Write the message 
        /// </summary>
        /// <param name="outputMsg">buffer</param>
        public override void DoWrite(Sequence outputMsg)
        {
            // Base elements go into outputMsg first, before this module's elements are added.
            base.DoWrite(outputMsg);
            // DontSend suppresses an element entirely; otherwise it is written when it holds
            // values or is ReqEmpty, e.g. ContentDate (Req) with Count 0 is left out.
            if (m_ContentDate.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContentDate.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContentDate.Count > 0))
                {
                    // Added with the Replace flag, like every single-value element in this method.
                    outputMsg.Add(m_ContentDate, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContentTime.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContentTime.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContentTime.Count > 0))
                {
                    outputMsg.Add(m_ContentTime, Sequence.DupFlag.Replace);
                }
            }
            if (m_InstanceNumber.Mandatory != Mandatories.DontSend)
            {
                if ((m_InstanceNumber.Mandatory == Mandatories.ReqEmpty) ||
                    (m_InstanceNumber.Count > 0))
                {
                    outputMsg.Add(m_InstanceNumber, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContentLabel.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContentLabel.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContentLabel.Count > 0))
                {
                    outputMsg.Add(m_ContentLabel, Sequence.DupFlag.Replace);
                }
            }
            // With Create's settings this element is ReqEmpty, so it is written even at Count 0 as
            // an element with no value.
            if (m_ContentDescription.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContentDescription.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContentDescription.Count > 0))
                {
                    outputMsg.Add(m_ContentDescription, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContentCreatorsName.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContentCreatorsName.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContentCreatorsName.Count > 0))
                {
                    outputMsg.Add(m_ContentCreatorsName, Sequence.DupFlag.Replace);
                }
            }
            // Sequences follow the same Mandatory and Count test, but write themselves into
            // outputMsg instead of being added as one element.
            if (m_ContentCreatorsIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContentCreatorsIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContentCreatorsIdentificationCodeSequence.Count > 0))
                {
                    m_ContentCreatorsIdentificationCodeSequence.Write(outputMsg);
                }
            }
            // With Count 0 the fiducial set sequence is written only if its Mandatory is ReqEmpty;
            // with items it is written unless its Mandatory is DontSend.
            if (m_FiducialSetSequence.Mandatory != Mandatories.DontSend)
            {
                if ((m_FiducialSetSequence.Mandatory == Mandatories.ReqEmpty) ||
                    (m_FiducialSetSequence.Count > 0))
                {
                    m_FiducialSetSequence.Write(outputMsg);
                }
            }
        }

        #region IComplexType Members


        /// <summary>
        /// Copies base state first, then replaces every field of the target with a copy from this
        /// instance; it returns the target so Copy can hand it back directly.
        /// </summary>
        public CSpatialFiducialsModule CopyTo(CSpatialFiducialsModule to)
        {
            base.CopyTo(to);
            // Copy's result is cast back to the field's own element type before assignment.
            to.m_ContentDate = (DA)m_ContentDate.Copy();
            to.m_ContentTime = (TM)m_ContentTime.Copy();
            to.m_InstanceNumber = (IS)m_InstanceNumber.Copy();
            to.m_ContentLabel = (CS)m_ContentLabel.Copy();
            to.m_ContentDescription = (LO)m_ContentDescription.Copy();
            to.m_ContentCreatorsName = (PN)m_ContentCreatorsName.Copy();
            // Sequence collections are assigned their Copy result without a cast.
            to.m_ContentCreatorsIdentificationCodeSequence = m_ContentCreatorsIdentificationCodeSequence.Copy();
            to.m_FiducialSetSequence = m_FiducialSetSequence.Copy();
            return to;
        }

        public override object Copy()
        {
            // A fresh instance is built through the constructor, so Create runs, and CopyTo then
            // overwrites every field it built.
            return CopyTo(new CSpatialFiducialsModule());
        }

        /// <summary>
        /// Each attribute prints a label line indented by margin plus two spaces, then its
        /// element's dump at that same deeper margin; margin "  " gives labels such as "
        /// ContentDate".
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(margin + "  ContentDate\r\n");
                sb.Append(m_ContentDate.Dump(margin + "  "));
                sb.Append(margin + "  ContentTime\r\n");
                sb.Append(m_ContentTime.Dump(margin + "  "));
                sb.Append(margin + "  InstanceNumber\r\n");
                sb.Append(m_InstanceNumber.Dump(margin + "  "));
                sb.Append(margin + "  ContentLabel\r\n");
                sb.Append(m_ContentLabel.Dump(margin + "  "));
                sb.Append(margin + "  ContentDescription\r\n");
                sb.Append(m_ContentDescription.Dump(margin + "  "));
                sb.Append(margin + "  ContentCreatorsName\r\n");
                sb.Append(m_ContentCreatorsName.Dump(margin + "  "));
                sb.Append(margin + "  ContentCreatorsIdentificationCodeSequence\r\n");
                sb.Append(m_ContentCreatorsIdentificationCodeSequence.Dump(margin + "  "));
                sb.Append(margin + "  FiducialSetSequence\r\n");
                sb.Append(m_FiducialSetSequence.Dump(margin + "  "));

                return sb.ToString();
            }
            catch (Exception E)
            {
                // The error is logged only when the subsystem's level allows Error, and text built
                // before the failure is thrown away.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, E);
                }
                // Callers always get a string back, either the complete dump or this fixed marker.
                return "*** Dump Error ***";
            }
        }


        #endregion
    }
}

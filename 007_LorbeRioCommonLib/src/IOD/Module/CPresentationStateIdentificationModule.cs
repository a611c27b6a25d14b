/*
 * Holds the presentation state identification attributes of a DICOM object (creation date and
 * time, instance number, content label and description, creator's name and the creator
 * identification code sequence) as typed data elements, and moves them between this object and
 * message Sequences. The constructor builds every element with its tag and requirement level. Read
 * fills the elements from an incoming Sequence by group and element number. DoWrite puts them back
 * into an outgoing Sequence, leaving some out according to each element's Mandatory setting. Set_
 * and GetFirst_ helpers read and write the first value of each element, CopyTo and Copy duplicate
 * the module element by element, and Dump renders a text listing for logs.
 */
using System;
using System.Text;
using System.Reflection;


using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Config.Lib;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.IOD.Module.PresentationStateIdentificationModule.ContentCreatorsIdentificationCodeSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Derives from IODModuleBase, whose Read, DoWrite and CopyTo run first inside the overrides
	/// below; each attribute has one field.
	/// </summary>
	public class CPresentationStateIdentificationModule: IODModuleBase
	{
        /// <summary>
        /// CopyTo assigns new element objects to these fields, and Read hands them to
        /// SetDataElement by ref, so a reference taken earlier from a property getter may no longer
        /// be the object the module holds.
        /// </summary>
        DA m_PresentationCreationDate;
        TM m_PresentationCreationTime;
        IS m_InstanceNumber;
        CS m_ContentLabel;
        LO m_ContentDescription;
        PN m_ContentCreatorsName;
        /// <summary>
        /// Unlike the other fields this is a Collection of Items rather than a single data element,
        /// and DoWrite hands it to its own Write instead of adding it directly.
        /// </summary>
        Collection m_ContentCreatorsIdentificationCodeSequence;
        

        /// <summary>
        /// Exposes the element object itself, so callers can inspect Count or Mandatory; the Set_
        /// and GetFirst_ helpers below work only on its first value.
        /// </summary>
        public DA PresentationCreationDate
        {
            get
            {
                return m_PresentationCreationDate;
            }
        }

        /// <summary>
        /// Replaces whatever the element held with exactly one value: Empty clears it, Count = 1
        /// sizes it to one slot and index 0 is then filled, so after the call Count is 1 even if
        /// three dates were stored before.
        /// </summary>
        public void Set_PresentationCreationDate(DicomDateTime value)
        {
            m_PresentationCreationDate.Empty();
            m_PresentationCreationDate.Count = 1;
            m_PresentationCreationDate[0] = value;
        }

        /// <summary>
        /// Returns the first stored date, or defaultValue when the element holds none; any values
        /// after the first are ignored.
        /// </summary>
        public DicomDateTime GetFirst_PresentationCreationDate(DicomDateTime defaultValue)
        {
            if (m_PresentationCreationDate.Count == 0)
            {
                return (defaultValue);
            }

            return (m_PresentationCreationDate[0]);
        }

        /// <summary>
        /// For callers that treat a missing date as an error: an empty element raises
        /// ApplicationException instead of yielding a default.
        /// </summary>
        public DicomDateTime GetFirst_PresentationCreationDate()
        {
            if (m_PresentationCreationDate.Count == 0)
            {
                throw new ApplicationException("PresentationCreationDate is empty");
            }

            return (m_PresentationCreationDate[0]);
        }

        /// <summary>
        /// The time is kept in a TM element, but its helpers take and return DicomDateTime, the
        /// same type the date uses.
        /// </summary>
        public TM PresentationCreationTime
        {
            get
            {
                return m_PresentationCreationTime;
            }
        }

        /// <summary>
        /// Replaces any stored times with the single value given, in the same Empty, size, assign
        /// order as the date setter.
        /// </summary>
        public void Set_PresentationCreationTime(DicomDateTime value)
        {
            m_PresentationCreationTime.Empty();
            m_PresentationCreationTime.Count = 1;
            m_PresentationCreationTime[0] = value;
        }

        public DicomDateTime GetFirst_PresentationCreationTime(DicomDateTime defaultValue)
        {
            if (m_PresentationCreationTime.Count == 0)
            {
                return (defaultValue);
            }

            return (m_PresentationCreationTime[0]);
        }

        public DicomDateTime GetFirst_PresentationCreationTime()
        {
            if (m_PresentationCreationTime.Count == 0)
            {
                throw new ApplicationException("PresentationCreationTime is empty");
            }

            return (m_PresentationCreationTime[0]);
        }

        public IS InstanceNumber
        {
            get
            {
                return m_InstanceNumber;
            }
        }

        /// <summary>
        /// The instance number is stored as the given string in the IS element; this method does no
        /// numeric parsing, so "7" is kept as "7".
        /// </summary>
        public void Set_InstanceNumber(String value)
        {
            m_InstanceNumber.Empty();
            m_InstanceNumber.Count = 1;
            m_InstanceNumber[0] = value;
        }

        public String GetFirst_InstanceNumber(String defaultValue)
        {
            if (m_InstanceNumber.Count == 0)
            {
                return (defaultValue);
            }

            return (m_InstanceNumber[0]);
        }

        public String GetFirst_InstanceNumber()
        {
            if (m_InstanceNumber.Count == 0)
            {
                throw new ApplicationException("InstanceNumber is empty");
            }

            return (m_InstanceNumber[0]);
        }

        public CS ContentLabel
        {
            get
            {
                return m_ContentLabel;
            }
        }

        /// <summary>
        /// This label is also what ToString returns for the whole module.
        /// </summary>
        public void Set_ContentLabel(String value)
        {
            m_ContentLabel.Empty();
            m_ContentLabel.Count = 1;
            m_ContentLabel[0] = value;
        }

        public String GetFirst_ContentLabel(String defaultValue)
        {
            if (m_ContentLabel.Count == 0)
            {
                return (defaultValue);
            }

            return (m_ContentLabel[0]);
        }

        public String GetFirst_ContentLabel()
        {
            if (m_ContentLabel.Count == 0)
            {
                throw new ApplicationException("ContentLabel is empty");
            }

            return (m_ContentLabel[0]);
        }

        public LO ContentDescription
        {
            get
            {
                return m_ContentDescription;
            }
        }

        /// <summary>
        /// The description is ReqEmpty in Create, so DoWrite emits it even if this is never called,
        /// just with no value.
        /// </summary>
        public void Set_ContentDescription(String value)
        {
            m_ContentDescription.Empty();
            m_ContentDescription.Count = 1;
            m_ContentDescription[0] = value;
        }

        public String GetFirst_ContentDescription(String defaultValue)
        {
            if (m_ContentDescription.Count == 0)
            {
                return (defaultValue);
            }

            return (m_ContentDescription[0]);
        }

        public String GetFirst_ContentDescription()
        {
            if (m_ContentDescription.Count == 0)
            {
                throw new ApplicationException("ContentDescription is empty");
            }

            return (m_ContentDescription[0]);
        }

        public PN ContentCreatorsName
        {
            get
            {
                return m_ContentCreatorsName;
            }
        }

        /// <summary>
        /// Stores one PersonName; like the description this element is ReqEmpty, so DoWrite still
        /// emits it, empty, when nothing was set.
        /// </summary>
        public void Set_ContentCreatorsName(PersonName value)
        {
            m_ContentCreatorsName.Empty();
            m_ContentCreatorsName.Count = 1;
            m_ContentCreatorsName[0] = value;
        }

        public PersonName GetFirst_ContentCreatorsName(PersonName defaultValue)
        {
            if (m_ContentCreatorsName.Count == 0)
            {
                return (defaultValue);
            }

            return (m_ContentCreatorsName[0]);
        }

        public PersonName GetFirst_ContentCreatorsName()
        {
            if (m_ContentCreatorsName.Count == 0)
            {
                throw new ApplicationException("ContentCreatorsName is empty");
            }

            return (m_ContentCreatorsName[0]);
        }

        /// <summary>
        /// Returns the whole sequence so callers can add or inspect items beyond the first.
        /// </summary>
        public Collection ContentCreatorsIdentificationCodeSequence
        {
            get
            {
                return m_ContentCreatorsIdentificationCodeSequence;
            }
        }

        /// <summary>
        /// Get-or-create for the first item: it appends one only when the sequence is empty and
        /// then returns index 0, so repeated calls return the same item and never add a second.
        /// </summary>
        public Item GetAppend_ContentCreatorsIdentificationCodeSequence()
        {
            if (m_ContentCreatorsIdentificationCodeSequence.Count == 0)
            {
                m_ContentCreatorsIdentificationCodeSequence.Append();
            }

            return (m_ContentCreatorsIdentificationCodeSequence[0]);
        }

        /// <summary>
        /// Unlike the get-or-create form, this never adds an item and throws ApplicationException
        /// when the sequence is empty.
        /// </summary>
        public Item GetFirst_ContentCreatorsIdentificationCodeSequence()
        {
            if (m_ContentCreatorsIdentificationCodeSequence.Count == 0)
            {
                throw new ApplicationException("ContentCreatorsIdentificationCodeSequence is empty");
            }

            return (m_ContentCreatorsIdentificationCodeSequence[0]);
        }

        public Item GetFirst_ContentCreatorsIdentificationCodeSequence(Item defaultValue)
        {
            if (m_ContentCreatorsIdentificationCodeSequence.Count == 0)
            {
                return (defaultValue);
            }

            return (m_ContentCreatorsIdentificationCodeSequence[0]);
        }
        
        /// <summary>
        /// Every field is built here, so getters and Set_ methods can be used right after
        /// construction.
        /// </summary>
        public CPresentationStateIdentificationModule()
        {
            Create();
        }

        /// <summary>
        /// Date, time, instance number and label are Req, so DoWrite writes them only once they
        /// hold a value. Description and creator's name are ReqEmpty, so DoWrite sends them even
        /// when they are empty. The sequence's Mandatory is left as Collection sets it.
        /// </summary>
        void Create()
        {
            m_PresentationCreationDate = new DataElement.DA(DataElement.DicomTag.PresentationCreationDate);
            m_PresentationCreationDate.Mandatory = Mandatories.Req;
            m_PresentationCreationTime = new DataElement.TM(DataElement.DicomTag.PresentationCreationTime);
            m_PresentationCreationTime.Mandatory = Mandatories.Req;
            m_InstanceNumber = new DataElement.IS(DataElement.DicomTag.InstanceNumber);
            m_InstanceNumber.Mandatory = Mandatories.Req;
            m_ContentLabel = new DataElement.CS(DataElement.DicomTag.ContentLabel);
            m_ContentLabel.Mandatory = Mandatories.Req;
            m_ContentDescription = new DataElement.LO(DataElement.DicomTag.ContentDescription);
            m_ContentDescription.Mandatory = Mandatories.ReqEmpty;
            m_ContentCreatorsName = new DataElement.PN(DataElement.DicomTag.ContentCreatorName);
            m_ContentCreatorsName.Mandatory = Mandatories.ReqEmpty;
            m_ContentCreatorsIdentificationCodeSequence = new Collection();
        }

        /// <summary>
        /// Checks each element's value count and asks the sequence to validate its items; what
        /// these checks do on failure is decided by the element and Collection classes.
        /// </summary>
        public void Validate()
        {
            m_PresentationCreationDate.ValidateCount();
            m_PresentationCreationTime.ValidateCount();
            m_InstanceNumber.ValidateCount();
            m_ContentLabel.ValidateCount();
            m_ContentDescription.ValidateCount();
            m_ContentCreatorsName.ValidateCount();
            m_ContentCreatorsIdentificationCodeSequence.Validate();
        }

        /// <summary>
        /// Element numbers are decimal: 128 to 134 are 0x80 to 0x86, so case 130 is 0x82, matching
        /// tag 00700082 that DoWrite uses for the creation date. Elements not listed are ignored.
        /// </summary>
        private void ReadGroup0070(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                ushort element = dataElement.Tag.Element;
                switch (element)
                {
                    case 130: // PresentationCreationDate
                        // Each case gives SetDataElement the field by ref together with the
                        // element types it may accept for that tag.
                        var dateTypes = new Type[] { typeof(DA) };
                        SetDataElement(ref m_PresentationCreationDate, dataElement, dateTypes);
                        break;
                    case 131: // PresentationCreationTime
                        var timeTypes = new Type[] { typeof(TM) };
                        SetDataElement(ref m_PresentationCreationTime, dataElement, timeTypes);
                        break;
                    case 128: // ContentLabel
                        var labelTypes = new Type[] { typeof(CS) };
                        SetDataElement(ref m_ContentLabel, dataElement, labelTypes);
                        break;
                    case 129: // ContentDescription
                        var descriptionTypes = new Type[] { typeof(LO) };
                        SetDataElement(ref m_ContentDescription, dataElement, descriptionTypes);
                        break;
                    case 132: // ContentCreatorsName
                        var nameTypes = new Type[] { typeof(PN) };
                        SetDataElement(ref m_ContentCreatorsName, dataElement, nameTypes);
                        break;
                    case 134: // ContentCreatorsIdentificationCodeSequence
                        // Only an SQ element is read into the sequence; an element with this tag
                        // but of another type is skipped.
                        if (dataElement is SQ)
                        {
                            m_ContentCreatorsIdentificationCodeSequence.Read((SQ)dataElement);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// In group 0x0020 this module reads only the instance number; case 19 is 0x13, the element
        /// of tag 00200013.
        /// </summary>
        private void ReadGroup0020(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                ushort element = dataElement.Tag.Element;
                switch (element)
                {
                    case 19: // InstanceNumber
                        var instanceNumberTypes = new Type[] { typeof(IS) };
                        SetDataElement(ref m_InstanceNumber, dataElement, instanceNumberTypes);
                        break;
                }
            }
        }
        /// <summary>
        /// The base read runs first, then each group is dispatched by number: 32 is 0x0020 and 112
        /// is 0x0070. All other groups are ignored here.
        /// </summary>
        public override void Read(Sequence inputMsg)
        {
            base.Read(inputMsg);
            foreach (Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                switch (groupNumber)
                {
                    case 32: // Group 0020
                        ReadGroup0020(group);
                        break;
                    case 112: // Group 0070
                        ReadGroup0070(group);
                        break;
                }
            }
        }
        /// <summary>
        /// The same rule applies to each attribute. DontSend leaves it out; otherwise it is added
        /// when ReqEmpty, even with no value, or when it holds at least one value. So a Req date
        /// with Count 0 is left out, while an empty ReqEmpty description is still added.
        /// </summary>
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);
            if (m_PresentationCreationDate.Mandatory != Mandatories.DontSend) // Tag 00700082
            {
                if ((m_PresentationCreationDate.Mandatory == Mandatories.ReqEmpty) || (m_PresentationCreationDate.Count > 0))
                {
                    outputMsg.Add(m_PresentationCreationDate, Sequence.DupFlag.Replace);
                }
            }

            if (m_PresentationCreationTime.Mandatory != Mandatories.DontSend) // Tag 00700083
            {
                if ((m_PresentationCreationTime.Mandatory == Mandatories.ReqEmpty) || (m_PresentationCreationTime.Count > 0))
                {
                    outputMsg.Add(m_PresentationCreationTime, Sequence.DupFlag.Replace);
                }
            }

            if (m_InstanceNumber.Mandatory != Mandatories.DontSend) // Tag 00200013
            {
                if ((m_InstanceNumber.Mandatory == Mandatories.ReqEmpty) || (m_InstanceNumber.Count > 0))
                {
                    outputMsg.Add(m_InstanceNumber, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContentLabel.Mandatory != Mandatories.DontSend) // Tag 00700080
            {
                if ((m_ContentLabel.Mandatory == Mandatories.ReqEmpty) || (m_ContentLabel.Count > 0))
                {
                    outputMsg.Add(m_ContentLabel, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContentDescription.Mandatory != Mandatories.DontSend) // Tag 00700081
            {
                if ((m_ContentDescription.Mandatory == Mandatories.ReqEmpty) || (m_ContentDescription.Count > 0))
                {
                    outputMsg.Add(m_ContentDescription, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContentCreatorsName.Mandatory != Mandatories.DontSend) // Tag 00700084
            {
                if ((m_ContentCreatorsName.Mandatory == Mandatories.ReqEmpty) || (m_ContentCreatorsName.Count > 0))
                {
                    outputMsg.Add(m_ContentCreatorsName, Sequence.DupFlag.Replace);
                }
            }

            // The sequence writes itself into outputMsg through the Collection's own Write.
            if (m_ContentCreatorsIdentificationCodeSequence.Mandatory != Mandatories.DontSend) // Tag 00700086
            {
                if ((m_ContentCreatorsIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_ContentCreatorsIdentificationCodeSequence.Count > 0))
                {
                    m_ContentCreatorsIdentificationCodeSequence.Write(outputMsg);
                }
            }
            

        }

        /// <summary>
        /// Copies base state first, then sets each field of to from the element's Copy(), so the
        /// elements to's constructor built are discarded.
        /// </summary>
        public CPresentationStateIdentificationModule CopyTo(CPresentationStateIdentificationModule to)
        {
            base.CopyTo(to);
            to.m_PresentationCreationDate = (DA)m_PresentationCreationDate.Copy();
            to.m_PresentationCreationTime = (TM)m_PresentationCreationTime.Copy();
            to.m_InstanceNumber = (IS)m_InstanceNumber.Copy();
            to.m_ContentLabel = (CS)m_ContentLabel.Copy();
            to.m_ContentDescription = (LO)m_ContentDescription.Copy();
            to.m_ContentCreatorsName = (PN)m_ContentCreatorsName.Copy();
            to.m_ContentCreatorsIdentificationCodeSequence = (Collection)m_ContentCreatorsIdentificationCodeSequence.Copy();
            return to;
        }

		/// <summary>
		/// Builds a fresh module and fills it through CopyTo, which overwrites the elements Create
		/// made.
		/// </summary>
		public override object Copy()
		{
			return CopyTo(new CPresentationStateIdentificationModule());
		}

		/// <summary>
		/// Each attribute name goes on its own line at margin plus two spaces, followed by the
		/// element's own dump at that deeper margin; with margin "" the text starts "
		/// PresentationCreationDate\r\n". On any exception the error is logged at Error level when
		/// that level is enabled, and a fixed error text is returned instead of partial output.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				var sb = new StringBuilder();
				sb.Append(margin + "  PresentationCreationDate\r\n");
				sb.Append(m_PresentationCreationDate.Dump(margin + "  "));
				sb.Append(margin + "  PresentationCreationTime\r\n");
				sb.Append(m_PresentationCreationTime.Dump(margin + "  "));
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
				return sb.ToString();
			}
			catch (Exception ee)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ee);
				}

				return (string)("*** Dump Error ***");
			}
		}

		/// <summary>
		/// Only the content label's text form appears; the other attributes are not included.
		/// </summary>
		public override String ToString()
        {
            return (ContentLabel.ToString());
        }
	}
}

/*
 * Holds the attributes of a PRESENTATION directory record and moves them between the record and a
 * DICOM data set. Read sends each group of the input to a private reader for groups 0x0008, 0x0070
 * or 0x0020, and that reader matches element numbers to fields. DoWrite then emits each field
 * whose Mandatory setting and value count call for it. Each single-valued field has three
 * accessors: a setter that replaces all values with one, a getter that returns a default when the
 * field is empty, and a getter that throws when it is empty. Create, called from the constructor,
 * builds every field that the other members rely on.
 */
using System;
using System.Text;
using LogMsg = global::LorbeRio.Logger.LogMsg;
using LogLevel = global::LorbeRio.Logger.LogLevel;

using global::LorbeRio.Common.Lib;
using global::LorbeRio.Common.Lib.DataElement;
using global::LorbeRio.Common.Media;
using global::LorbeRio.Common.Media.DirectoryRecords;
using ContentCreatorsIdentificationCodeSequence = global::LorbeRio.Common.Media.DirectoryRecords.PresentationDirectoryRecord.ContentCreatorsIdentificationCodeSequence;
using ReferencedSeriesSequence = global::LorbeRio.Common.Media.DirectoryRecords.PresentationDirectoryRecord.ReferencedSeriesSequence;

namespace LorbeRio.Common.Media.DirectoryRecords
{
    /// <summary>
    /// A set of attributes that have begun to and/or remain constant within a Presentation</summary>
	public class CPresentationDirectoryRecord : DirectoryRecordBase
	{
        /// <summary>
        /// Single-valued text attribute taken from group 0x0008, element 0x0005. It is Optional, so
        /// with the settings from Create DoWrite sends it only once it holds a value.
        /// </summary>
        private CS m_SpecificCharacterSet;
        /// <summary>
        /// Creation date and time are kept as separate DA and TM elements, both optional and both
        /// given DicomDateTime values by their setters.
        /// </summary>
        private DA m_PresentationCreationDate;
        private TM m_PresentationCreationTime;
        /// <summary>
        /// Read from group 0x0020, unlike the other single-valued fields, which come from group
        /// 0x0008 or 0x0070.
        /// </summary>
        private IS m_InstanceNumber;
        private CS m_ContentLabel;
        /// <summary>
        /// Create marks this field ReqEmpty, so DoWrite writes it even when it holds no value.
        /// </summary>
        private LO m_ContentDescription;
        private PN m_ContentCreatorsName;
        /// <summary>
        /// Items are read from group 0x0070, element 0x0086, only when that element is an SQ.
        /// DoWrite writes them through the collection's own Write rather than adding them as one
        /// element.
        /// </summary>
        private ContentCreatorsIdentificationCodeSequence.Collection m_ContentCreatorsIdentificationCodeSequence;
        private ReferencedSeriesSequence.Collection m_ReferencedSeriesSequence;

        /// <summary>
        ///  [read-only]
        /// </summary>
		public CS SpecificCharacterSet
		{
			get { return m_SpecificCharacterSet; }
		}

        /// <summary>
        /// Replaces whatever the field held: Empty clears it, Count = 1 makes one slot, and index 0
        /// receives value. For example, a field holding two values ends up holding only value.
        /// </summary>
        public void Set_SpecificCharacterSet(string value)
        {
            m_SpecificCharacterSet.Empty();
            m_SpecificCharacterSet.Count = 1;
            m_SpecificCharacterSet[0] = value;
		}
        
        /// <summary>
        /// Returns defaultValue instead of throwing when nothing was read or set. Only index 0 is
        /// looked at, so any further values are ignored.
        /// </summary>
        public string GetFirst_SpecificCharacterSet(string defaultValue)
        {
            if (m_SpecificCharacterSet.Count == 0)
                return defaultValue;
            else
                return m_SpecificCharacterSet[0];
        }
        
        /// <summary>
        /// Throws ApplicationException when the field is empty. Callers that can cope with a
        /// missing value should use the overload that takes a default.
        /// </summary>
        public string GetFirst_SpecificCharacterSet()
        {
            if (m_SpecificCharacterSet.Count == 0)
                throw new System.ApplicationException ("SpecificCharacterSet is empty");
            else
            return m_SpecificCharacterSet[0];
        }

        /// <summary>
        /// m_PresentationCreationDate type DA [read-only]
        /// </summary>
		public DA PresentationCreationDate
		{
			get { return m_PresentationCreationDate; }
		}

        public void Set_PresentationCreationDate(DicomDateTime value)
        {
            m_PresentationCreationDate.Empty();
            m_PresentationCreationDate.Count = 1;
            m_PresentationCreationDate[0] = value;
		}
        
        public DicomDateTime GetFirst_PresentationCreationDate(DicomDateTime defaultValue)
        {
            if (m_PresentationCreationDate.Count == 0)
                return defaultValue;
            else
                return m_PresentationCreationDate[0];
        }
        
        public DicomDateTime GetFirst_PresentationCreationDate()
        {
            if (m_PresentationCreationDate.Count == 0)
                throw new System.ApplicationException ("PresentationCreationDate is empty");
            else
            return m_PresentationCreationDate[0];
        }

        /// <summary>
        /// m_PresentationCreationTime type TM [read-only]
        /// </summary>
		public TM PresentationCreationTime
		{
			get { return m_PresentationCreationTime; }
		}

        public void Set_PresentationCreationTime(DicomDateTime value)
        {
            m_PresentationCreationTime.Empty();
            m_PresentationCreationTime.Count = 1;
            m_PresentationCreationTime[0] = value;
		}
        
        public DicomDateTime GetFirst_PresentationCreationTime(DicomDateTime defaultValue)
        {
            if (m_PresentationCreationTime.Count == 0)
                return defaultValue;
            else
                return m_PresentationCreationTime[0];
        }
        
        public DicomDateTime GetFirst_PresentationCreationTime()
        {
            if (m_PresentationCreationTime.Count == 0)
                throw new System.ApplicationException ("PresentationCreationTime is empty");
            else
            return m_PresentationCreationTime[0];
        }

        /// <summary>
        /// m_InstanceNumber type IS [read-only]
        /// </summary>
		public IS InstanceNumber
		{
			get { return m_InstanceNumber; }
		}

        /// <summary>
        /// Takes the number as a string and stores it at index 0 unchanged; nothing here parses it.
        /// </summary>
        public void Set_InstanceNumber(string value)
        {
            m_InstanceNumber.Empty();
            m_InstanceNumber.Count = 1;
            m_InstanceNumber[0] = value;
		}
        
        public string GetFirst_InstanceNumber(string defaultValue)
        {
            if (m_InstanceNumber.Count == 0)
                return defaultValue;
            else
                return m_InstanceNumber[0];
        }
        
        public string GetFirst_InstanceNumber()
        {
            if (m_InstanceNumber.Count == 0)
                throw new System.ApplicationException ("InstanceNumber is empty");
            else
            return m_InstanceNumber[0];
        }

        /// <summary>
        /// m_ContentLabel type CS [read-only]
        /// </summary>
		public CS ContentLabel
		{
			get { return m_ContentLabel; }
		}

        public void Set_ContentLabel(string value)
        {
            m_ContentLabel.Empty();
            m_ContentLabel.Count = 1;
            m_ContentLabel[0] = value;
		}
        
        public string GetFirst_ContentLabel(string defaultValue)
        {
            if (m_ContentLabel.Count == 0)
                return defaultValue;
            else
                return m_ContentLabel[0];
        }
        
        public string GetFirst_ContentLabel()
        {
            if (m_ContentLabel.Count == 0)
                throw new System.ApplicationException ("ContentLabel is empty");
            else
            return m_ContentLabel[0];
        }

        /// <summary>
        /// m_ContentDescription type LO [read-only]
        /// </summary>
		public LO ContentDescription
		{
			get { return m_ContentDescription; }
		}

        public void Set_ContentDescription(string value)
        {
            m_ContentDescription.Empty();
            m_ContentDescription.Count = 1;
            m_ContentDescription[0] = value;
		}
        
        public string GetFirst_ContentDescription(string defaultValue)
        {
            if (m_ContentDescription.Count == 0)
                return defaultValue;
            else
                return m_ContentDescription[0];
        }
        
        public string GetFirst_ContentDescription()
        {
            if (m_ContentDescription.Count == 0)
                throw new System.ApplicationException ("ContentDescription is empty");
            else
            return m_ContentDescription[0];
        }

        /// <summary>
        /// m_ContentCreatorsName type PN [read-only]
        /// </summary>
		public PN ContentCreatorsName
		{
			get { return m_ContentCreatorsName; }
		}

        public void Set_ContentCreatorsName(PersonName value)
        {
            m_ContentCreatorsName.Empty();
            m_ContentCreatorsName.Count = 1;
            m_ContentCreatorsName[0] = value;
		}
        
        public PersonName GetFirst_ContentCreatorsName(PersonName defaultValue)
        {
            if (m_ContentCreatorsName.Count == 0)
                return defaultValue;
            else
                return m_ContentCreatorsName[0];
        }
        
        public PersonName GetFirst_ContentCreatorsName()
        {
            if (m_ContentCreatorsName.Count == 0)
                throw new System.ApplicationException ("ContentCreatorsName is empty");
            else
            return m_ContentCreatorsName[0];
        }

        /// <summary>
        /// [read-only]
        /// </summary>
		public ContentCreatorsIdentificationCodeSequence.Collection ContentCreatorsIdentificationCodeSequence
		{
			get { return m_ContentCreatorsIdentificationCodeSequence; }
		}

        /// <summary>
        /// Get-or-create: appends an item only when the collection is empty, then returns the first
        /// item. For example, on an empty collection the first call raises Count to 1, and a second
        /// call returns that same item and adds nothing.
        /// </summary>
        public ContentCreatorsIdentificationCodeSequence.Item GetAppend_ContentCreatorsIdentificationCodeSequence()
        {
            if (m_ContentCreatorsIdentificationCodeSequence.Count == 0)
                m_ContentCreatorsIdentificationCodeSequence.Append();
            return m_ContentCreatorsIdentificationCodeSequence[0];
        }

        /// <summary>
        /// Returns the same first item as GetAppend but never creates one, so an empty sequence
        /// ends in ApplicationException.
        /// </summary>
        public ContentCreatorsIdentificationCodeSequence.Item GetFirst_ContentCreatorsIdentificationCodeSequence()
        {
            if (m_ContentCreatorsIdentificationCodeSequence.Count == 0)
                throw new System.ApplicationException("ContentCreatorsIdentificationCodeSequence is empty");
            else 
            return m_ContentCreatorsIdentificationCodeSequence[0];
        }

        /// <summary>
        /// Never adds an item; defaultValue is returned when the collection is empty.
        /// </summary>
        public ContentCreatorsIdentificationCodeSequence.Item GetFirst_ContentCreatorsIdentificationCodeSequence(ContentCreatorsIdentificationCodeSequence.Item defaultValue)
        {
            if (m_ContentCreatorsIdentificationCodeSequence.Count == 0)
                return defaultValue;
            return m_ContentCreatorsIdentificationCodeSequence[0];
        }


        /// <summary>
        /// [read-only]
        /// </summary>
		public ReferencedSeriesSequence.Collection ReferencedSeriesSequence
		{
			get { return m_ReferencedSeriesSequence; }
		}

        public ReferencedSeriesSequence.Item GetAppend_ReferencedSeriesSequence()
        {
            if (m_ReferencedSeriesSequence.Count == 0)
                m_ReferencedSeriesSequence.Append();
            return m_ReferencedSeriesSequence[0];
        }

        /// <summary>
        /// Neither first-item getter adds an item; use GetAppend when an empty sequence should gain
        /// its first item.
        /// </summary>
        public ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence()
        {
            if (m_ReferencedSeriesSequence.Count == 0)
                throw new System.ApplicationException("ReferencedSeriesSequence is empty");
            else 
            return m_ReferencedSeriesSequence[0];
        }

        public ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence(ReferencedSeriesSequence.Item defaultValue)
        {
            if (m_ReferencedSeriesSequence.Count == 0)
                return defaultValue;
            return m_ReferencedSeriesSequence[0];
        }


		/// <summary>
		/// Passes the record type PRESENTATION to the base, then builds every field through Create
		/// before any accessor, Read or DoWrite can reach them.
		/// </summary>
		public CPresentationDirectoryRecord() : base("PRESENTATION")
		{
			Create();
		}

		/// <summary>
		/// SpecificCharacterSet, creation date, creation time, InstanceNumber and ContentLabel are
		/// Optional. ContentDescription and ContentCreatorsName are ReqEmpty. The two sequence
		/// collections keep whatever Mandatory value their constructors give them.
		/// </summary>
		private void Create()
		{
            m_SpecificCharacterSet = new CS(DicomTag.SpecificCharacterSet);
            m_SpecificCharacterSet.Mandatory = Mandatories.Optional;
            m_PresentationCreationDate = new DA(DicomTag.PresentationCreationDate);
            m_PresentationCreationDate.Mandatory = Mandatories.Optional;
            m_PresentationCreationTime = new TM(DicomTag.PresentationCreationTime);
            m_PresentationCreationTime.Mandatory = Mandatories.Optional;
            m_InstanceNumber = new IS(DicomTag.InstanceNumber);
            m_InstanceNumber.Mandatory = Mandatories.Optional;
            m_ContentLabel = new CS(DicomTag.ContentLabel);
            m_ContentLabel.Mandatory = Mandatories.Optional;
            m_ContentDescription = new LO(DicomTag.ContentDescription);
            m_ContentDescription.Mandatory = Mandatories.ReqEmpty;
            m_ContentCreatorsName = new PN(DicomTag.ContentCreatorName);
            m_ContentCreatorsName.Mandatory = Mandatories.ReqEmpty;
            m_ContentCreatorsIdentificationCodeSequence = new ContentCreatorsIdentificationCodeSequence.Collection();
            m_ReferencedSeriesSequence = new ReferencedSeriesSequence.Collection();
		}


        /// <summary>
        /// Creates a PRIVATE child record, adds it to this record's Children and returns it for the
        /// caller to fill. Each call adds a new child.
        /// </summary>
        public CPrivateDirectoryRecord AppendPrivate()
		{
			CPrivateDirectoryRecord item = new CPrivateDirectoryRecord();
			this.Children.Add(item);
			return item;
		}


		/// <summary>
		/// The base checks run first, then a count check on each element and a full Validate on
		/// each sequence collection. Nothing here catches exceptions, so any failure reaches the
		/// caller.
		/// </summary>
		public override void Validate()
		{
			base.Validate();
            // These checks run in field order; if one throws, the checks after it do not run.
            m_SpecificCharacterSet.ValidateCount();
            m_PresentationCreationDate.ValidateCount();
            m_PresentationCreationTime.ValidateCount();
            m_InstanceNumber.ValidateCount();
            m_ContentLabel.ValidateCount();
            m_ContentDescription.ValidateCount();
            m_ContentCreatorsName.ValidateCount();
            m_ContentCreatorsIdentificationCodeSequence.Validate();
            m_ReferencedSeriesSequence.Validate();
		}


		/// <summary>
		/// Dispatches on the element number alone, because Read has already matched the group
		/// number. Elements with other numbers are skipped.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
            foreach (DataElementBase dataElement in group)
			{
				switch(dataElement.Tag.Element)
				{
                    case 0x0005:
                        Type [] type_m_SpecificCharacterSet = {typeof(CS),};
                        // The field is passed by ref, so SetDataElement may replace the field
                        // object itself and not only its values. The array pairs the field with
                        // CS.
                        SetDataElement(ref m_SpecificCharacterSet, dataElement, type_m_SpecificCharacterSet);
                        break;
                    // A sequence is read only when the element really is an SQ. Any other element
                    // class under this number is dropped without error.
                    case 0x1115:
                        // ReferencedSeriesSequence

                        if (dataElement is SQ)
                            m_ReferencedSeriesSequence.Read((SQ)dataElement);
                        break;
				}
			}
		}


		/// <summary>
		/// Group 0x0070 carries five single-valued fields and one sequence. The order of the cases
		/// does not matter, because each element is matched by number.
		/// </summary>
		private void ReadGroup0070(Group group)
		{
            foreach (DataElementBase dataElement in group)
			{
				switch(dataElement.Tag.Element)
				{
                    case 0x0082:
                        Type [] type_m_PresentationCreationDate = {typeof(DA),};
                        SetDataElement(ref m_PresentationCreationDate, dataElement, type_m_PresentationCreationDate);
                        break;
                    case 0x0083:
                        Type [] type_m_PresentationCreationTime = {typeof(TM),};
                        SetDataElement(ref m_PresentationCreationTime, dataElement, type_m_PresentationCreationTime);
                        break;
                    case 0x0080:
                        Type [] type_m_ContentLabel = {typeof(CS),};
                        SetDataElement(ref m_ContentLabel, dataElement, type_m_ContentLabel);
                        break;
                    case 0x0081:
                        Type [] type_m_ContentDescription = {typeof(LO),};
                        SetDataElement(ref m_ContentDescription, dataElement, type_m_ContentDescription);
                        break;
                    case 0x0084:
                        Type [] type_m_ContentCreatorsName = {typeof(PN),};
                        SetDataElement(ref m_ContentCreatorsName, dataElement, type_m_ContentCreatorsName);
                        break;
                    case 0x0086:
                        // ContentCreatorsIdentificationCodeSequence

                        if (dataElement is SQ)
                            m_ContentCreatorsIdentificationCodeSequence.Read((SQ)dataElement);
                        break;
				}
			}
		}


		private void ReadGroup0020(Group group)
		{
            foreach (DataElementBase dataElement in group)
			{
				switch(dataElement.Tag.Element)
				{
                    case 0x0013:
                        Type [] type_m_InstanceNumber = {typeof(IS),};
                        SetDataElement(ref m_InstanceNumber, dataElement, type_m_InstanceNumber);
                        break;
				}
			}
		}


		/// <summary>
		/// The base record is read first. Each group in inputMsg is then routed by its number, and
		/// groups other than 0x0008, 0x0070 and 0x0020 are ignored. A field with no matching
		/// element in the input keeps the value it held before the call.
		/// </summary>
		public override void Read(Sequence inputMsg)
		{
			base.Read(inputMsg);

            foreach (Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
				    case 0x0008:
					    ReadGroup0008(group);
					    break;
                    case 0x0070:
                        ReadGroup0070(group);
                        break;
                    case 0x0020:
                        ReadGroup0020(group);
                        break;
                }
			}
		}


		/// <summary>
		/// Every field follows the same rule: it is never written when its Mandatory is DontSend,
		/// always written when it is ReqEmpty, and otherwise written only when it holds at least
		/// one value. With the settings from Create, an empty ContentDescription is still written,
		/// while an empty ContentLabel is left out.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);

            if (m_SpecificCharacterSet.Mandatory != Mandatories.DontSend &&
			      (m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0))
            {
                outputMsg.Add(m_SpecificCharacterSet, Sequence.DupFlag.Replace);
            }
            if (m_PresentationCreationDate.Mandatory != Mandatories.DontSend &&
			      (m_PresentationCreationDate.Mandatory == Mandatories.ReqEmpty || m_PresentationCreationDate.Count > 0))
            {
                outputMsg.Add(m_PresentationCreationDate, Sequence.DupFlag.Replace);
            }
            if (m_PresentationCreationTime.Mandatory != Mandatories.DontSend &&
			      (m_PresentationCreationTime.Mandatory == Mandatories.ReqEmpty || m_PresentationCreationTime.Count > 0))
            {
                outputMsg.Add(m_PresentationCreationTime, Sequence.DupFlag.Replace);
            }
            if (m_InstanceNumber.Mandatory != Mandatories.DontSend &&
			      (m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || m_InstanceNumber.Count > 0))
            {
                outputMsg.Add(m_InstanceNumber, Sequence.DupFlag.Replace);
            }
            if (m_ContentLabel.Mandatory != Mandatories.DontSend &&
			      (m_ContentLabel.Mandatory == Mandatories.ReqEmpty || m_ContentLabel.Count > 0))
            {
                outputMsg.Add(m_ContentLabel, Sequence.DupFlag.Replace);
            }
            if (m_ContentDescription.Mandatory != Mandatories.DontSend &&
			      (m_ContentDescription.Mandatory == Mandatories.ReqEmpty || m_ContentDescription.Count > 0))
            {
                outputMsg.Add(m_ContentDescription, Sequence.DupFlag.Replace);
            }
            if (m_ContentCreatorsName.Mandatory != Mandatories.DontSend &&
			      (m_ContentCreatorsName.Mandatory == Mandatories.ReqEmpty || m_ContentCreatorsName.Count > 0))
            {
                outputMsg.Add(m_ContentCreatorsName, Sequence.DupFlag.Replace);
            }
            // The sequence collections carry their own Mandatory value and follow the same
            // three-way rule as the elements.
            if (m_ContentCreatorsIdentificationCodeSequence.Mandatory != Mandatories.DontSend &&
			      (m_ContentCreatorsIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ContentCreatorsIdentificationCodeSequence.Count > 0))
            {
                // The sequence writes itself into outputMsg instead of being added as a single
                // element.
                m_ContentCreatorsIdentificationCodeSequence.Write(outputMsg);
            }
            if (m_ReferencedSeriesSequence.Mandatory != Mandatories.DontSend &&
			      (m_ReferencedSeriesSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedSeriesSequence.Count > 0))
            {
                m_ReferencedSeriesSequence.Write(outputMsg);
            }
		}


		/// <summary>
		/// The base copies its part first; then each field of to is replaced with the result of
		/// that field's Copy. to is returned so the call can be chained.
		/// </summary>
		public CPresentationDirectoryRecord CopyTo(CPresentationDirectoryRecord to)
		{
			base.CopyTo(to);

            // Element Copy results need casts back to their field types, while the collections'
            // Copy results are assigned without a cast.
            to.m_SpecificCharacterSet = (CS)m_SpecificCharacterSet.Copy();
            to.m_PresentationCreationDate = (DA)m_PresentationCreationDate.Copy();
            to.m_PresentationCreationTime = (TM)m_PresentationCreationTime.Copy();
            to.m_InstanceNumber = (IS)m_InstanceNumber.Copy();
            to.m_ContentLabel = (CS)m_ContentLabel.Copy();
            to.m_ContentDescription = (LO)m_ContentDescription.Copy();
            to.m_ContentCreatorsName = (PN)m_ContentCreatorsName.Copy();
            to.m_ContentCreatorsIdentificationCodeSequence = m_ContentCreatorsIdentificationCodeSequence.Copy();
            to.m_ReferencedSeriesSequence = m_ReferencedSeriesSequence.Copy();

			return to;
		}


		/// <summary>
		/// Copies into a newly constructed record; the fields that Create built there are then
		/// overwritten by CopyTo.
		/// </summary>
		public override object Copy()
		{
			return CopyTo(new CPresentationDirectoryRecord());
		}


		/// <summary>
		/// Each field gets a heading line at margin plus two spaces, ending in CRLF, followed by
		/// the field's own dump at that same indent. For example, a margin of two spaces gives
		/// headings that start with four spaces. Every field is dumped, empty or not.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();

                
                sb.Append(margin + "  SpecificCharacterSet\r\n");
                sb.Append(m_SpecificCharacterSet.Dump(margin + "  "));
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
                sb.Append(margin + "  ReferencedSeriesSequence\r\n");
                sb.Append(m_ReferencedSeriesSequence.Dump(margin + "  "));
				return (sb.ToString());
			}
			catch (System.Exception ex)
			{
				// An exception while building the text is logged when Error level is enabled. The
				// caller then gets a fixed marker string instead of partial output.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, ex);

				return ("*** Dump Error ***");
			}
		}
	}
}

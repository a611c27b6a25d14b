/*
 * Holds the attributes of a DICOM encapsulated-document series module as typed data elements, each
 * tied to its group/element tag: modality, series UID and number, performed procedure step
 * details, and three nested sequences. The constructor runs Create, which builds every element
 * with its tag and requirement level. Read then routes incoming elements by group (0x0008, 0x0020,
 * 0x0040) and element number into those fields, and DoWrite sends them back out according to each
 * requirement level. Set_, GetFirst_ and GetAppend_ helpers give single-value access per
 * attribute. Validate, CopyTo/Copy and Dump check, deep-copy and print the whole set.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Read, DoWrite and CopyTo each call the IODModuleBase version first and then handle only this
	/// module's own attributes.
	/// </summary>
	public class CEncapsulatedDocumentSeriesModule : IODModuleBase
	{
		/// <summary>
		/// Create assigns every one of these fields, so none is null after construction; CopyTo on
		/// another instance replaces them with copies.
		/// </summary>
		LorbeRio.Common.Lib.DataElement.CS m_Modality;
		LorbeRio.Common.Lib.DataElement.UI m_SeriesInstanceUID;
		LorbeRio.Common.Lib.DataElement.IS m_SeriesNumber;
		/// <summary>
		/// The sequence attributes are held as item collections rather than single-valued elements;
		/// they are filled from SQ elements in Read and write themselves out in DoWrite.
		/// </summary>
		LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.ReferencedPerformedProcedureStepSequence.Collection m_ReferencedPerformedProcedureStepSequence;
		LorbeRio.Common.Lib.DataElement.LO m_SeriesDescription;
		LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.Collection m_RequestAttributesSequence;
		LorbeRio.Common.Lib.DataElement.SH m_PerformedProcedureStepID;
		LorbeRio.Common.Lib.DataElement.DA m_PerformedProcedureStepStartDate;
		LorbeRio.Common.Lib.DataElement.TM m_PerformedProcedureStepStartTime;
		LorbeRio.Common.Lib.DataElement.LO m_PerformedProcedureStepDescription;
		LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Collection m_PerformedProtocolCodeSequence;
		LorbeRio.Common.Lib.DataElement.ST m_CommentsOnThePerformedProcedureStep;
		/// <summary>
		/// Returns the live field, not a copy, so edits through it change what DoWrite sends; a
		/// reference taken before CopyTo or Read may no longer be the field afterwards, because
		/// both can replace the field object.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS Modality
		{
			get
			{
				return m_Modality;
			}
		}
		/// <summary>
		/// Replaces every existing value with exactly one: Empty clears earlier values and Count =
		/// 1 leaves a single slot for index 0, so a Modality that held two values ends up holding
		/// only the one passed in.
		/// </summary>
		public void Set_Modality(string value)
		{
			m_Modality.Empty();
			m_Modality.Count = 1;
			m_Modality[0] = value;
		}
		/// <summary>
		/// Returns only the first value even when the element holds several; on zero values the
		/// caller's default comes back and nothing is thrown.
		/// </summary>
		public string GetFirst_Modality(string defaultValue)
		{
			if (m_Modality.Count == 0)
			{
				return defaultValue;
			}
			return m_Modality[0];
		}
		/// <summary>
		/// The no-argument form treats an empty element as an error and throws ApplicationException
		/// instead of returning a default; use the overload with a default when the attribute may
		/// be absent.
		/// </summary>
		public string GetFirst_Modality()
		{
			if (m_Modality.Count == 0)
			{
				throw new ApplicationException("Modality is empty");
			}
			return m_Modality[0];
		}
		public LorbeRio.Common.Lib.DataElement.UI SeriesInstanceUID
		{
			get
			{
				return m_SeriesInstanceUID;
			}
		}
		public void Set_SeriesInstanceUID(string value)
		{
			m_SeriesInstanceUID.Empty();
			m_SeriesInstanceUID.Count = 1;
			m_SeriesInstanceUID[0] = value;
		}
		public string GetFirst_SeriesInstanceUID(string defaultValue)
		{
			if (m_SeriesInstanceUID.Count == 0)
			{
				return defaultValue;
			}
			return m_SeriesInstanceUID[0];
		}
		public string GetFirst_SeriesInstanceUID()
		{
			if (m_SeriesInstanceUID.Count == 0)
			{
				throw new ApplicationException("SeriesInstanceUID is empty");
			}
			return m_SeriesInstanceUID[0];
		}
		public LorbeRio.Common.Lib.DataElement.IS SeriesNumber
		{
			get
			{
				return m_SeriesNumber;
			}
		}
		/// <summary>
		/// The series number goes in as a string; nothing here parses it or checks that it is
		/// numeric.
		/// </summary>
		public void Set_SeriesNumber(string value)
		{
			m_SeriesNumber.Empty();
			m_SeriesNumber.Count = 1;
			m_SeriesNumber[0] = value;
		}
		public string GetFirst_SeriesNumber(string defaultValue)
		{
			if (m_SeriesNumber.Count == 0)
			{
				return defaultValue;
			}
			return m_SeriesNumber[0];
		}
		public string GetFirst_SeriesNumber()
		{
			if (m_SeriesNumber.Count == 0)
			{
				throw new ApplicationException("SeriesNumber is empty");
			}
			return m_SeriesNumber[0];
		}
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.ReferencedPerformedProcedureStepSequence.Collection ReferencedPerformedProcedureStepSequence
		{
			get
			{
				return m_ReferencedPerformedProcedureStepSequence;
			}
		}
		/// <summary>
		/// Get-or-create for the first item: on an empty collection one item is appended, otherwise
		/// the existing first item is returned. Calling it twice therefore returns the same item
		/// and never adds a second one.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.ReferencedPerformedProcedureStepSequence.Item GetAppend_ReferencedPerformedProcedureStepSequence()
		{
			if (m_ReferencedPerformedProcedureStepSequence.Count == 0)
			{
				m_ReferencedPerformedProcedureStepSequence.Append();
			}
			return m_ReferencedPerformedProcedureStepSequence[0];
		}
		/// <summary>
		/// Unlike GetAppend_, this never creates an item and throws ApplicationException when the
		/// collection is empty.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.ReferencedPerformedProcedureStepSequence.Item GetFirst_ReferencedPerformedProcedureStepSequence()
		{
			if (m_ReferencedPerformedProcedureStepSequence.Count == 0)
			{
				throw new ApplicationException("ReferencedPerformedProcedureStepSequence is empty");
			}
			return m_ReferencedPerformedProcedureStepSequence[0];
		}
		/// <summary>
		/// Returns the caller's item when the collection is empty, without adding it to the
		/// collection.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.ReferencedPerformedProcedureStepSequence.Item GetFirst_ReferencedPerformedProcedureStepSequence(LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.ReferencedPerformedProcedureStepSequence.Item defaultValue)
		{
			if (m_ReferencedPerformedProcedureStepSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_ReferencedPerformedProcedureStepSequence[0];
		}
		public LorbeRio.Common.Lib.DataElement.LO SeriesDescription
		{
			get
			{
				return m_SeriesDescription;
			}
		}
		public void Set_SeriesDescription(string value)
		{
			m_SeriesDescription.Empty();
			m_SeriesDescription.Count = 1;
			m_SeriesDescription[0] = value;
		}
		public string GetFirst_SeriesDescription(string defaultValue)
		{
			if (m_SeriesDescription.Count == 0)
			{
				return defaultValue;
			}
			return m_SeriesDescription[0];
		}
		public string GetFirst_SeriesDescription()
		{
			if (m_SeriesDescription.Count == 0)
			{
				throw new ApplicationException("SeriesDescription is empty");
			}
			return m_SeriesDescription[0];
		}
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.Collection RequestAttributesSequence
		{
			get
			{
				return m_RequestAttributesSequence;
			}
		}
		/// <summary>
		/// Same get-or-create rule as the other GetAppend_ helpers: only index 0 is ever returned,
		/// and at most one item is appended.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.Item GetAppend_RequestAttributesSequence()
		{
			if (m_RequestAttributesSequence.Count == 0)
			{
				m_RequestAttributesSequence.Append();
			}
			return m_RequestAttributesSequence[0];
		}
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.Item GetFirst_RequestAttributesSequence()
		{
			if (m_RequestAttributesSequence.Count == 0)
			{
				throw new ApplicationException("RequestAttributesSequence is empty");
			}
			return m_RequestAttributesSequence[0];
		}
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.Item GetFirst_RequestAttributesSequence(LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.Item defaultValue)
		{
			if (m_RequestAttributesSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_RequestAttributesSequence[0];
		}
		public LorbeRio.Common.Lib.DataElement.SH PerformedProcedureStepID
		{
			get
			{
				return m_PerformedProcedureStepID;
			}
		}
		public void Set_PerformedProcedureStepID(string value)
		{
			m_PerformedProcedureStepID.Empty();
			m_PerformedProcedureStepID.Count = 1;
			m_PerformedProcedureStepID[0] = value;
		}
		public string GetFirst_PerformedProcedureStepID(string defaultValue)
		{
			if (m_PerformedProcedureStepID.Count == 0)
			{
				return defaultValue;
			}
			return m_PerformedProcedureStepID[0];
		}
		public string GetFirst_PerformedProcedureStepID()
		{
			if (m_PerformedProcedureStepID.Count == 0)
			{
				throw new ApplicationException("PerformedProcedureStepID is empty");
			}
			return m_PerformedProcedureStepID[0];
		}
		public LorbeRio.Common.Lib.DataElement.DA PerformedProcedureStepStartDate
		{
			get
			{
				return m_PerformedProcedureStepStartDate;
			}
		}
		/// <summary>
		/// The start date is stored as a DicomDateTime in the DA element; the start time is a
		/// separate attribute with its own setter and is not set here.
		/// </summary>
		public void Set_PerformedProcedureStepStartDate(DicomDateTime value)
		{
			m_PerformedProcedureStepStartDate.Empty();
			m_PerformedProcedureStepStartDate.Count = 1;
			m_PerformedProcedureStepStartDate[0] = value;
		}
		public DicomDateTime GetFirst_PerformedProcedureStepStartDate(DicomDateTime defaultValue)
		{
			if (m_PerformedProcedureStepStartDate.Count == 0)
			{
				return defaultValue;
			}
			return m_PerformedProcedureStepStartDate[0];
		}
		public DicomDateTime GetFirst_PerformedProcedureStepStartDate()
		{
			if (m_PerformedProcedureStepStartDate.Count == 0)
			{
				throw new ApplicationException("PerformedProcedureStepStartDate is empty");
			}
			return m_PerformedProcedureStepStartDate[0];
		}
		public LorbeRio.Common.Lib.DataElement.TM PerformedProcedureStepStartTime
		{
			get
			{
				return m_PerformedProcedureStepStartTime;
			}
		}
		/// <summary>
		/// Takes a DicomDateTime like the start-date setter but stores it in the TM element, so
		/// setting the date does not set the time or the other way round.
		/// </summary>
		public void Set_PerformedProcedureStepStartTime(DicomDateTime value)
		{
			m_PerformedProcedureStepStartTime.Empty();
			m_PerformedProcedureStepStartTime.Count = 1;
			m_PerformedProcedureStepStartTime[0] = value;
		}
		public DicomDateTime GetFirst_PerformedProcedureStepStartTime(DicomDateTime defaultValue)
		{
			if (m_PerformedProcedureStepStartTime.Count == 0)
			{
				return defaultValue;
			}
			return m_PerformedProcedureStepStartTime[0];
		}
		public DicomDateTime GetFirst_PerformedProcedureStepStartTime()
		{
			if (m_PerformedProcedureStepStartTime.Count == 0)
			{
				throw new ApplicationException("PerformedProcedureStepStartTime is empty");
			}
			return m_PerformedProcedureStepStartTime[0];
		}
		public LorbeRio.Common.Lib.DataElement.LO PerformedProcedureStepDescription
		{
			get
			{
				return m_PerformedProcedureStepDescription;
			}
		}
		public void Set_PerformedProcedureStepDescription(string value)
		{
			m_PerformedProcedureStepDescription.Empty();
			m_PerformedProcedureStepDescription.Count = 1;
			m_PerformedProcedureStepDescription[0] = value;
		}
		public string GetFirst_PerformedProcedureStepDescription(string defaultValue)
		{
			if (m_PerformedProcedureStepDescription.Count == 0)
			{
				return defaultValue;
			}
			return m_PerformedProcedureStepDescription[0];
		}
		public string GetFirst_PerformedProcedureStepDescription()
		{
			if (m_PerformedProcedureStepDescription.Count == 0)
			{
				throw new ApplicationException("PerformedProcedureStepDescription is empty");
			}
			return m_PerformedProcedureStepDescription[0];
		}
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Collection PerformedProtocolCodeSequence
		{
			get
			{
				return m_PerformedProtocolCodeSequence;
			}
		}
		/// <summary>
		/// Adds at most one item, and only when the collection is empty; further protocol codes
		/// need the collection's own Append.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Item GetAppend_PerformedProtocolCodeSequence()
		{
			if (m_PerformedProtocolCodeSequence.Count == 0)
			{
				m_PerformedProtocolCodeSequence.Append();
			}
			return m_PerformedProtocolCodeSequence[0];
		}
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Item GetFirst_PerformedProtocolCodeSequence()
		{
			if (m_PerformedProtocolCodeSequence.Count == 0)
			{
				throw new ApplicationException("PerformedProtocolCodeSequence is empty");
			}
			return m_PerformedProtocolCodeSequence[0];
		}
		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Item GetFirst_PerformedProtocolCodeSequence(LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Item defaultValue)
		{
			if (m_PerformedProtocolCodeSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_PerformedProtocolCodeSequence[0];
		}
		public LorbeRio.Common.Lib.DataElement.ST CommentsOnThePerformedProcedureStep
		{
			get
			{
				return m_CommentsOnThePerformedProcedureStep;
			}
		}
		/// <summary>
		/// Same replace-all rule as the other Set_ methods: prior comments are discarded and one
		/// value is kept.
		/// </summary>
		public void Set_CommentsOnThePerformedProcedureStep(string value)
		{
			m_CommentsOnThePerformedProcedureStep.Empty();
			m_CommentsOnThePerformedProcedureStep.Count = 1;
			m_CommentsOnThePerformedProcedureStep[0] = value;
		}
		public string GetFirst_CommentsOnThePerformedProcedureStep(string defaultValue)
		{
			if (m_CommentsOnThePerformedProcedureStep.Count == 0)
			{
				return defaultValue;
			}
			return m_CommentsOnThePerformedProcedureStep[0];
		}
		public string GetFirst_CommentsOnThePerformedProcedureStep()
		{
			if (m_CommentsOnThePerformedProcedureStep.Count == 0)
			{
				throw new ApplicationException("CommentsOnThePerformedProcedureStep is empty");
			}
			return m_CommentsOnThePerformedProcedureStep[0];
		}
		/// <summary>
		/// Create must run in the constructor because every accessor, Read and DoWrite dereference
		/// the fields without null checks.
		/// </summary>
		public CEncapsulatedDocumentSeriesModule() 
			: base()
		{
			Create();
		}
		/// <summary>
		/// Builds each element with its DICOM tag and requirement level. Modality,
		/// SeriesInstanceUID and SeriesNumber are Req; every other attribute is Optional.
		/// </summary>
		void Create()
		{
			DicomTag tag;
			Mandatories m;

			// Modality
			tag = 0x00080060;
			m = Mandatories.Req;
			m_Modality = new LorbeRio.Common.Lib.DataElement.CS(tag);
			m_Modality.Mandatory = m;

			// SeriesInstanceUID
			tag = 0x0020000E;
			m = Mandatories.Req;
			m_SeriesInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(tag);
			m_SeriesInstanceUID.Mandatory = m;

			// SeriesNumber
			tag = 0x00200011;
			m = Mandatories.Req;
			m_SeriesNumber = new LorbeRio.Common.Lib.DataElement.IS(tag);
			m_SeriesNumber.Mandatory = m;

			// ReferencedPerformedProcedureStepSequence
			tag = 0x00081111;
			m = Mandatories.Optional;
			// The collection constructor takes no tag; this sequence is located by group 0x0008,
			// element 0x1111 in ReadGroup0008.
			m_ReferencedPerformedProcedureStepSequence = new LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.ReferencedPerformedProcedureStepSequence.Collection();

			// SeriesDescription
			tag = 0x0008103E;
			m = Mandatories.Optional;
			m_SeriesDescription = new LorbeRio.Common.Lib.DataElement.LO(tag);
			m_SeriesDescription.Mandatory = m;

			// RequestAttributesSequence
			tag = 0x00400275;
			m = Mandatories.Optional;
			m_RequestAttributesSequence = new LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.Collection();

			// PerformedProcedureStepID
			tag = 0x00400253;
			m = Mandatories.Optional;
			m_PerformedProcedureStepID = new LorbeRio.Common.Lib.DataElement.SH(tag);
			m_PerformedProcedureStepID.Mandatory = m;

			// PerformedProcedureStepStartDate
			tag = 0x00400244;
			m = Mandatories.Optional;
			m_PerformedProcedureStepStartDate = new LorbeRio.Common.Lib.DataElement.DA(tag);
			m_PerformedProcedureStepStartDate.Mandatory = m;

			// PerformedProcedureStepStartTime
			tag = 0x00400245;
			m = Mandatories.Optional;
			m_PerformedProcedureStepStartTime = new LorbeRio.Common.Lib.DataElement.TM(tag);
			m_PerformedProcedureStepStartTime.Mandatory = m;

			// PerformedProcedureStepDescription
			tag = 0x00400254;
			m = Mandatories.Optional;
			m_PerformedProcedureStepDescription = new LorbeRio.Common.Lib.DataElement.LO(tag);
			m_PerformedProcedureStepDescription.Mandatory = m;

			// PerformedProtocolCodeSequence
			tag = 0x00400260;
			m = Mandatories.Optional;
			m_PerformedProtocolCodeSequence = new LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Collection();

			// CommentsOnThePerformedProcedureStep
			tag = 0x00400280;
			m = Mandatories.Optional;
			m_CommentsOnThePerformedProcedureStep = new LorbeRio.Common.Lib.DataElement.ST(tag);
			m_CommentsOnThePerformedProcedureStep.Mandatory = m;
		}
		/// <summary>
		/// Checks each element's value count and each sequence's contents in field order. Nothing
		/// is caught here, so whatever the first failing check raises ends validation and reaches
		/// the caller.
		/// </summary>
		public void Validate()
		{
			m_Modality.ValidateCount();
			m_SeriesInstanceUID.ValidateCount();
			m_SeriesNumber.ValidateCount();
			m_ReferencedPerformedProcedureStepSequence.Validate();
			m_SeriesDescription.ValidateCount();
			m_RequestAttributesSequence.Validate();
			m_PerformedProcedureStepID.ValidateCount();
			m_PerformedProcedureStepStartDate.ValidateCount();
			m_PerformedProcedureStepStartTime.ValidateCount();
			m_PerformedProcedureStepDescription.ValidateCount();
			m_PerformedProtocolCodeSequence.Validate();
			m_CommentsOnThePerformedProcedureStep.ValidateCount();
		}
		/// <summary>
		/// Handles group 0x0008: Modality (0x0060), SeriesDescription (0x103E) and the referenced
		/// procedure step sequence (0x1111). Any other element number in the group is skipped.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			Type[] types;

			// Elements missing from the input leave their fields as they were, so reading into a
			// used instance keeps old values for absent tags.
			foreach (DataElementBase dataElement in group)
			{
				DicomTag tag = dataElement.Tag;
				ushort el = tag.Element;

				switch (el)
				{
					case 0x0060:
						types = new Type[]{ typeof(LorbeRio.Common.Lib.DataElement.CS) };
						// The field is passed by ref together with the list of accepted element
						// types, so SetDataElement can replace the field object itself, not just
						// its values.
						SetDataElement(ref m_Modality, dataElement, types);
						break;

					case 0x1111:
						// The sequence is only read when the element really is an SQ; an element
						// with this tag but another type is skipped without error.
						if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
						{
							m_ReferencedPerformedProcedureStepSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
						}
						break;

					case 0x103E:
						types = new Type[]{ typeof(LorbeRio.Common.Lib.DataElement.LO) };
						SetDataElement(ref m_SeriesDescription, dataElement, types);
						break;
				}
			}
		}
		/// <summary>
		/// Handles group 0x0020: element 0x000E fills SeriesInstanceUID and 0x0011 fills
		/// SeriesNumber (tags 0x0020000E and 0x00200011 in Create).
		/// </summary>
		private void ReadGroup0020(Group group)
		{
			Type[] types;

			foreach (DataElementBase dataElement in group)
			{
				DicomTag tag = dataElement.Tag;
				ushort el = tag.Element;

				switch (el)
				{
					case 0x000E:
						types = new Type[]{ typeof(LorbeRio.Common.Lib.DataElement.UI) };
						SetDataElement(ref m_SeriesInstanceUID, dataElement, types);
						break;

					case 0x0011:
						types = new Type[]{ typeof(LorbeRio.Common.Lib.DataElement.IS) };
						SetDataElement(ref m_SeriesNumber, dataElement, types);
						break;
				}
			}
		}
		/// <summary>
		/// Handles group 0x0040, which carries the performed procedure step attributes and two of
		/// the sequences. The switch matches on element number alone, so case order has no effect.
		/// </summary>
		private void ReadGroup0040(Group group)
		{
			Type[] types;

			foreach (DataElementBase dataElement in group)
			{
				DicomTag tag = dataElement.Tag;
				ushort el = tag.Element;

				switch (el)
				{
					case 0x0253:
						types = new Type[]{ typeof(LorbeRio.Common.Lib.DataElement.SH) };
						SetDataElement(ref m_PerformedProcedureStepID, dataElement, types);
						break;

					case 0x0244:
						types = new Type[]{ typeof(LorbeRio.Common.Lib.DataElement.DA) };
						SetDataElement(ref m_PerformedProcedureStepStartDate, dataElement, types);
						break;

					case 0x0245:
						types = new Type[]{ typeof(LorbeRio.Common.Lib.DataElement.TM) };
						SetDataElement(ref m_PerformedProcedureStepStartTime, dataElement, types);
						break;

					case 0x0254:
						types = new Type[]{ typeof(LorbeRio.Common.Lib.DataElement.LO) };
						SetDataElement(ref m_PerformedProcedureStepDescription, dataElement, types);
						break;

					// Request attributes (0x0040,0x0275) and protocol codes (0x0040,0x0260) are
					// sequences, so they go through the same SQ type test as 0x1111 in group
					// 0x0008.
					case 0x0275:
						if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
						{
							m_RequestAttributesSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
						}
						break;

					case 0x0260:
						if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
						{
							m_PerformedProtocolCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
						}
						break;

					case 0x0280:
						types = new Type[]{ typeof(LorbeRio.Common.Lib.DataElement.ST) };
						SetDataElement(ref m_CommentsOnThePerformedProcedureStep, dataElement, types);
						break;
				}
			}
		}
		/// <summary>
		/// Lets the base class read its part first, then walks the message group by group and sends
		/// each element to the field its group and element number select.
		/// </summary>
		public override void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			base.Read(inputMsg);

			foreach (Group group in inputMsg)
			{
				ushort grp = group.GroupNumber;
				// Groups other than 0x0008, 0x0020 and 0x0040 carry nothing for this module and
				// are ignored.
				switch (grp)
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
		/// <summary>
		/// Writes the base attributes first, then each of this module's attributes in field order.
		/// </summary>
		public override void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			// An attribute marked DontSend is never written, whatever values it holds.
			if (m_Modality.Mandatory != Mandatories.DontSend)
			{
				// Otherwise it is written when it is ReqEmpty, even with zero values, or when it
				// holds at least one value. For example, a Req Modality with no values is left
				// out, while a ReqEmpty one with no values is still sent as an empty element.
				if (m_Modality.Mandatory == Mandatories.ReqEmpty || m_Modality.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_Modality, Sequence.DupFlag.Replace);
				}
			}
			if (m_SeriesInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if (m_SeriesInstanceUID.Mandatory == Mandatories.ReqEmpty || m_SeriesInstanceUID.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_SeriesInstanceUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_SeriesNumber.Mandatory != Mandatories.DontSend)
			{
				if (m_SeriesNumber.Mandatory == Mandatories.ReqEmpty || m_SeriesNumber.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_SeriesNumber, Sequence.DupFlag.Replace);
				}
			}
			if (m_ReferencedPerformedProcedureStepSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedPerformedProcedureStepSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedPerformedProcedureStepSequence.Count > 0)
				{
					// Sequences write themselves into the message through their own Write instead
					// of being added as a single element.
					m_ReferencedPerformedProcedureStepSequence.Write(outputMsg);
				}
			}
			if (m_SeriesDescription.Mandatory != Mandatories.DontSend)
			{
				if (m_SeriesDescription.Mandatory == Mandatories.ReqEmpty || m_SeriesDescription.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_SeriesDescription, Sequence.DupFlag.Replace);
				}
			}
			if (m_RequestAttributesSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_RequestAttributesSequence.Mandatory == Mandatories.ReqEmpty || m_RequestAttributesSequence.Count > 0)
				{
					m_RequestAttributesSequence.Write(outputMsg);
				}
			}
			if (m_PerformedProcedureStepID.Mandatory != Mandatories.DontSend)
			{
				if (m_PerformedProcedureStepID.Mandatory == Mandatories.ReqEmpty || m_PerformedProcedureStepID.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_PerformedProcedureStepID, Sequence.DupFlag.Replace);
				}
			}
			if (m_PerformedProcedureStepStartDate.Mandatory != Mandatories.DontSend)
			{
				if (m_PerformedProcedureStepStartDate.Mandatory == Mandatories.ReqEmpty || m_PerformedProcedureStepStartDate.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_PerformedProcedureStepStartDate, Sequence.DupFlag.Replace);
				}
			}
			if (m_PerformedProcedureStepStartTime.Mandatory != Mandatories.DontSend)
			{
				if (m_PerformedProcedureStepStartTime.Mandatory == Mandatories.ReqEmpty || m_PerformedProcedureStepStartTime.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_PerformedProcedureStepStartTime, Sequence.DupFlag.Replace);
				}
			}
			if (m_PerformedProcedureStepDescription.Mandatory != Mandatories.DontSend)
			{
				if (m_PerformedProcedureStepDescription.Mandatory == Mandatories.ReqEmpty || m_PerformedProcedureStepDescription.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_PerformedProcedureStepDescription, Sequence.DupFlag.Replace);
				}
			}
			if (m_PerformedProtocolCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_PerformedProtocolCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PerformedProtocolCodeSequence.Count > 0)
				{
					m_PerformedProtocolCodeSequence.Write(outputMsg);
				}
			}
			if (m_CommentsOnThePerformedProcedureStep.Mandatory != Mandatories.DontSend)
			{
				if (m_CommentsOnThePerformedProcedureStep.Mandatory == Mandatories.ReqEmpty || m_CommentsOnThePerformedProcedureStep.Count > 0)
				{
					outputMsg.Add((DataElementBase)m_CommentsOnThePerformedProcedureStep, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Deep-copies into an existing instance: base state first, then every field of `to` is
		/// replaced by a copy of this one, so the two instances share no element objects
		/// afterwards. Returns `to` so Copy can pass its result straight back.
		/// </summary>
		public CEncapsulatedDocumentSeriesModule CopyTo(CEncapsulatedDocumentSeriesModule to)
		{
			base.CopyTo(to);
			// Element Copy returns object, so each result is cast back to its concrete element
			// type before assignment.
			to.m_Modality = (LorbeRio.Common.Lib.DataElement.CS)m_Modality.Copy();
			to.m_SeriesInstanceUID = (LorbeRio.Common.Lib.DataElement.UI)m_SeriesInstanceUID.Copy();
			to.m_SeriesNumber = (LorbeRio.Common.Lib.DataElement.IS)m_SeriesNumber.Copy();
			// Sequence collections return their own typed copy, so no cast is needed.
			to.m_ReferencedPerformedProcedureStepSequence = m_ReferencedPerformedProcedureStepSequence.Copy();
			to.m_SeriesDescription = (LorbeRio.Common.Lib.DataElement.LO)m_SeriesDescription.Copy();
			to.m_RequestAttributesSequence = m_RequestAttributesSequence.Copy();
			to.m_PerformedProcedureStepID = (LorbeRio.Common.Lib.DataElement.SH)m_PerformedProcedureStepID.Copy();
			to.m_PerformedProcedureStepStartDate = (LorbeRio.Common.Lib.DataElement.DA)m_PerformedProcedureStepStartDate.Copy();
			to.m_PerformedProcedureStepStartTime = (LorbeRio.Common.Lib.DataElement.TM)m_PerformedProcedureStepStartTime.Copy();
			to.m_PerformedProcedureStepDescription = (LorbeRio.Common.Lib.DataElement.LO)m_PerformedProcedureStepDescription.Copy();
			to.m_PerformedProtocolCodeSequence = m_PerformedProtocolCodeSequence.Copy();
			to.m_CommentsOnThePerformedProcedureStep = (LorbeRio.Common.Lib.DataElement.ST)m_CommentsOnThePerformedProcedureStep.Copy();
			return to;
		}
		/// <summary>
		/// The new instance already has fresh fields from Create; CopyTo then overwrites all of
		/// them with copies of this instance's values.
		/// </summary>
		public override object Copy()
		{
			return CopyTo(new CEncapsulatedDocumentSeriesModule());
		}
		/// <summary>
		/// Produces an indented text listing. Each attribute name sits two spaces deeper than
		/// margin, and the element's own dump is indented the same amount. With margin "", the
		/// output starts with "  Modality\r\n" followed by Modality's dump at margin "  ".
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder str_buf = new StringBuilder();
				str_buf.Append(margin + "  Modality\r\n");
				str_buf.Append(m_Modality.Dump(margin + "  "));
				str_buf.Append(margin + "  SeriesInstanceUID\r\n");
				str_buf.Append(m_SeriesInstanceUID.Dump(margin + "  "));
				str_buf.Append(margin + "  SeriesNumber\r\n");
				str_buf.Append(m_SeriesNumber.Dump(margin + "  "));
				str_buf.Append(margin + "  ReferencedPerformedProcedureStepSequence\r\n");
				str_buf.Append(m_ReferencedPerformedProcedureStepSequence.Dump(margin + "  "));
				str_buf.Append(margin + "  SeriesDescription\r\n");
				str_buf.Append(m_SeriesDescription.Dump(margin + "  "));
				str_buf.Append(margin + "  RequestAttributesSequence\r\n");
				str_buf.Append(m_RequestAttributesSequence.Dump(margin + "  "));
				str_buf.Append(margin + "  PerformedProcedureStepID\r\n");
				str_buf.Append(m_PerformedProcedureStepID.Dump(margin + "  "));
				str_buf.Append(margin + "  PerformedProcedureStepStartDate\r\n");
				str_buf.Append(m_PerformedProcedureStepStartDate.Dump(margin + "  "));
				str_buf.Append(margin + "  PerformedProcedureStepStartTime\r\n");
				str_buf.Append(m_PerformedProcedureStepStartTime.Dump(margin + "  "));
				str_buf.Append(margin + "  PerformedProcedureStepDescription\r\n");
				str_buf.Append(m_PerformedProcedureStepDescription.Dump(margin + "  "));
				str_buf.Append(margin + "  PerformedProtocolCodeSequence\r\n");
				str_buf.Append(m_PerformedProtocolCodeSequence.Dump(margin + "  "));
				str_buf.Append(margin + "  CommentsOnThePerformedProcedureStep\r\n");
				str_buf.Append(m_CommentsOnThePerformedProcedureStep.Dump(margin + "  "));
				return str_buf.ToString();
			}
			catch (Exception ex)
			{
				// Any exception while building the text is logged at Error level only when that
				// level is enabled for the subsystem; the partial text is dropped.
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
				{
					Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				}
				// The caller gets a fixed marker string instead of an exception, so Dump never
				// throws for a failing element dump.
				return "*** Dump Error ***" ;
			}
		}
	}
}

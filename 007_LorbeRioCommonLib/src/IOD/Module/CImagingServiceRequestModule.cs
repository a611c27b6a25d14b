/*
 * Holds the sixteen fields of an imaging service request (fourteen single-element fields and two
 * identification sequences) and moves them between a Sequence message and typed fields. The
 * constructor builds each element with its tag and marks it Optional. Read passes each group of an
 * incoming message to a per-group reader, which matches element numbers to fields. DoWrite adds
 * back only the fields whose Mandatory setting and value count allow it. Callers fill or query
 * fields through the Set_, GetFirst_ and GetAppend_ helpers, and Validate, CopyTo and Dump visit
 * the fields in the same order as they are declared.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule;
using LorbeRio.Logger;


namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Read, DoWrite and CopyTo each call the IODModuleBase version first, so base state is handled
	/// before this module's own fields.
	/// </summary>
	public class CImagingServiceRequestModule : IODModuleBase
	{
		/// <summary>
		/// Each field is built once in Create with its tag. The Set_ helpers change its values in
		/// place, while CopyTo swaps in fresh copies on the target instance.
		/// </summary>
		LorbeRio.Common.Lib.DataElement.LT m_ImagingServiceRequestComments;
		LorbeRio.Common.Lib.DataElement.PN m_RequestingPhysician;
		/// <summary>
		/// The sequence fields hold collections of items rather than value lists. They are read
		/// only from SQ elements and written by their own Write method, and Create gives them no
		/// Mandatory value.
		/// </summary>
		LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence.Collection m_RequestingPhysicianIdentificationSequence;
		LorbeRio.Common.Lib.DataElement.PN m_ReferringPhysiciansName;
		LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.Collection m_ReferringPhysicianIdentificationSequence;
		LorbeRio.Common.Lib.DataElement.LO m_RequestingService;
		LorbeRio.Common.Lib.DataElement.SH m_AccessionNumber;
		LorbeRio.Common.Lib.DataElement.DA m_IssueDateOfImagingServiceRequest;
		LorbeRio.Common.Lib.DataElement.TM m_IssueTimeOfImagingServiceRequest;
		LorbeRio.Common.Lib.DataElement.LO m_PlacerOrderNumberImagingServiceRequest;
		LorbeRio.Common.Lib.DataElement.LO m_FillerOrderNumberImagingServiceRequest;
		LorbeRio.Common.Lib.DataElement.PN m_OrderEnteredBy;
		LorbeRio.Common.Lib.DataElement.SH m_OrderEnterersLocation;
		LorbeRio.Common.Lib.DataElement.SH m_OrderCallbackPhoneNumber;
		LorbeRio.Common.Lib.DataElement.LO m_AdmissionID;
		LorbeRio.Common.Lib.DataElement.LO m_IssuerOfAdmissionID;


		/// <summary>
		/// Returns the live element, so changes made through it, such as adding values or changing
		/// Mandatory, affect what DoWrite later sends.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LT ImagingServiceRequestComments
		{
			get
			{
				return m_ImagingServiceRequestComments;
			}
		}
		/// <summary>
		/// Replaces whatever values are present with exactly one. The element is emptied, sized to
		/// one slot, and then slot 0 is filled, so a field that held two values afterwards holds
		/// only the new one.
		/// </summary>
		public void Set_ImagingServiceRequestComments(string value)
		{
			m_ImagingServiceRequestComments.Empty();
			m_ImagingServiceRequestComments.Count = 1;
			m_ImagingServiceRequestComments[0] = value;
		}
		/// <summary>
		/// Returns the default instead of throwing when Count is 0, which suits optional fields.
		/// When values are present, only index 0 is returned and any later values are ignored.
		/// </summary>
		public string GetFirst_ImagingServiceRequestComments(string defaultValue)
		{
			if (m_ImagingServiceRequestComments.Count == 0) return defaultValue;
			return m_ImagingServiceRequestComments[0];
		}
		/// <summary>
		/// Throwing variant: Count 0 raises ApplicationException naming the field, so call it only
		/// where a value must already exist.
		/// </summary>
		public string GetFirst_ImagingServiceRequestComments()
		{
			if (m_ImagingServiceRequestComments.Count == 0) throw new ApplicationException("ImagingServiceRequestComments is empty");
			return m_ImagingServiceRequestComments[0];
		}
		public LorbeRio.Common.Lib.DataElement.PN RequestingPhysician
		{
			get
			{
				return m_RequestingPhysician;
			}
		}
		/// <summary>
		/// Follows the same replace-with-one pattern, typed as PersonName. Calling it after Read
		/// discards any name read from the message.
		/// </summary>
		public void Set_RequestingPhysician(LorbeRio.Common.Lib.DataElement.PersonName value)
		{
			m_RequestingPhysician.Empty();
			m_RequestingPhysician.Count = 1;
			m_RequestingPhysician[0] = value;
		}
		/// <summary>
		/// The default is returned only when Count is 0; a stored value always wins over the
		/// default.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_RequestingPhysician(LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
		{
			if (m_RequestingPhysician.Count == 0) return defaultValue;
			return m_RequestingPhysician[0];
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_RequestingPhysician()
		{
			if (m_RequestingPhysician.Count == 0) throw new ApplicationException("RequestingPhysician is empty");
			return m_RequestingPhysician[0];
		}
		/// <summary>
		/// Exposes the collection itself for callers that need items beyond the first or want to
		/// check Count.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence.Collection RequestingPhysicianIdentificationSequence
		{
			get
			{
				return m_RequestingPhysicianIdentificationSequence;
			}
		}
		/// <summary>
		/// Guarantees at least one item and returns the first. On an empty collection it appends
		/// one and returns it; otherwise it returns the existing item 0 without appending, so
		/// repeated calls keep working on the same item.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence.Item GetAppend_RequestingPhysicianIdentificationSequence()
		{
			if (m_RequestingPhysicianIdentificationSequence.Count == 0) m_RequestingPhysicianIdentificationSequence.Append();
			return m_RequestingPhysicianIdentificationSequence[0];
		}
		/// <summary>
		/// Throws when the collection has no items; unlike GetAppend_, it never creates one.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence.Item GetFirst_RequestingPhysicianIdentificationSequence()
		{
			if (m_RequestingPhysicianIdentificationSequence.Count == 0) throw new ApplicationException("RequestingPhysicianIdentificationSequence is empty");
			return m_RequestingPhysicianIdentificationSequence[0];
		}
		/// <summary>
		/// When the collection is empty, the given item is returned as is and is not added to the
		/// collection.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence.Item GetFirst_RequestingPhysicianIdentificationSequence(LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence.Item defaultValue)
		{
			if (m_RequestingPhysicianIdentificationSequence.Count == 0) return defaultValue;
			return m_RequestingPhysicianIdentificationSequence[0];
		}
		/// <summary>
		/// Built with a group 0x0008 tag, so it is filled by ReadGroup0008 and not by the group
		/// 0x0032 reader that handles the requesting physician.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.PN ReferringPhysiciansName
		{
			get
			{
				return m_ReferringPhysiciansName;
			}
		}
		/// <summary>
		/// Replaces any referring name already present, including one read from a message, with
		/// this single value.
		/// </summary>
		public void Set_ReferringPhysiciansName(LorbeRio.Common.Lib.DataElement.PersonName value)
		{
			m_ReferringPhysiciansName.Empty();
			m_ReferringPhysiciansName.Count = 1;
			m_ReferringPhysiciansName[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_ReferringPhysiciansName(LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
		{
			if (m_ReferringPhysiciansName.Count == 0) return defaultValue;
			return m_ReferringPhysiciansName[0];
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_ReferringPhysiciansName()
		{
			if (m_ReferringPhysiciansName.Count == 0) throw new ApplicationException("ReferringPhysiciansName is empty");
			return m_ReferringPhysiciansName[0];
		}
		/// <summary>
		/// Filled from element 0x0096 of group 0x0008, and only when that element arrives as an SQ.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.Collection ReferringPhysicianIdentificationSequence
		{
			get
			{
				return m_ReferringPhysicianIdentificationSequence;
			}
		}
		/// <summary>
		/// Uses the same get-or-create rule as the requesting physician sequence: however many
		/// times it is called, this helper adds at most one item.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.Item GetAppend_ReferringPhysicianIdentificationSequence()
		{
			if (m_ReferringPhysicianIdentificationSequence.Count == 0) m_ReferringPhysicianIdentificationSequence.Append();
			return m_ReferringPhysicianIdentificationSequence[0];
		}
		public LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.Item GetFirst_ReferringPhysicianIdentificationSequence()
		{
			if (m_ReferringPhysicianIdentificationSequence.Count == 0) throw new ApplicationException("ReferringPhysicianIdentificationSequence is empty");
			return m_ReferringPhysicianIdentificationSequence[0];
		}
		public LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.Item GetFirst_ReferringPhysicianIdentificationSequence(LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.Item defaultValue)
		{
			if (m_ReferringPhysicianIdentificationSequence.Count == 0) return defaultValue;
			return m_ReferringPhysicianIdentificationSequence[0];
		}
		/// <summary>
		/// Shares group 0x0032 with the requesting physician, so both are picked up in the same
		/// pass of ReadGroup0032.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO RequestingService
		{
			get
			{
				return m_RequestingService;
			}
		}
		public void Set_RequestingService(string value)
		{
			m_RequestingService.Empty();
			m_RequestingService.Count = 1;
			m_RequestingService[0] = value;
		}
		/// <summary>
		/// With Count 0 this returns the caller's default, which may be null if null is passed.
		/// </summary>
		public string GetFirst_RequestingService(string defaultValue)
		{
			if (m_RequestingService.Count == 0) return defaultValue;
			return m_RequestingService[0];
		}
		public string GetFirst_RequestingService()
		{
			if (m_RequestingService.Count == 0) throw new ApplicationException("RequestingService is empty");
			return m_RequestingService[0];
		}
		/// <summary>
		/// SH element with tag 0x00080050; ReadGroup0008 matches it by element number 0x0050 alone.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH AccessionNumber
		{
			get
			{
				return m_AccessionNumber;
			}
		}
		/// <summary>
		/// Stores the string as given; this method makes no length or character check.
		/// </summary>
		public void Set_AccessionNumber(string value)
		{
			m_AccessionNumber.Empty();
			m_AccessionNumber.Count = 1;
			m_AccessionNumber[0] = value;
		}
		public string GetFirst_AccessionNumber(string defaultValue)
		{
			if (m_AccessionNumber.Count == 0) return defaultValue;
			return m_AccessionNumber[0];
		}
		public string GetFirst_AccessionNumber()
		{
			if (m_AccessionNumber.Count == 0) throw new ApplicationException("AccessionNumber is empty");
			return m_AccessionNumber[0];
		}
		/// <summary>
		/// The date and the time of issue are kept in separate elements (DA and TM), each with its
		/// own tag, setter and getters.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DA IssueDateOfImagingServiceRequest
		{
			get
			{
				return m_IssueDateOfImagingServiceRequest;
			}
		}
		/// <summary>
		/// Takes a DicomDateTime even though the element is DA, so setting both date and time takes
		/// this call plus Set_IssueTimeOfImagingServiceRequest.
		/// </summary>
		public void Set_IssueDateOfImagingServiceRequest(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_IssueDateOfImagingServiceRequest.Empty();
			m_IssueDateOfImagingServiceRequest.Count = 1;
			m_IssueDateOfImagingServiceRequest[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_IssueDateOfImagingServiceRequest(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_IssueDateOfImagingServiceRequest.Count == 0) return defaultValue;
			return m_IssueDateOfImagingServiceRequest[0];
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_IssueDateOfImagingServiceRequest()
		{
			if (m_IssueDateOfImagingServiceRequest.Count == 0) throw new ApplicationException("IssueDateOfImagingServiceRequest is empty");
			return m_IssueDateOfImagingServiceRequest[0];
		}
		public LorbeRio.Common.Lib.DataElement.TM IssueTimeOfImagingServiceRequest
		{
			get
			{
				return m_IssueTimeOfImagingServiceRequest;
			}
		}
		/// <summary>
		/// Takes the same DicomDateTime type as the date setter but stores it in the TM element.
		/// </summary>
		public void Set_IssueTimeOfImagingServiceRequest(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_IssueTimeOfImagingServiceRequest.Empty();
			m_IssueTimeOfImagingServiceRequest.Count = 1;
			m_IssueTimeOfImagingServiceRequest[0] = value;
		}
		/// <summary>
		/// Returns the default only when no time value is present.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_IssueTimeOfImagingServiceRequest(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_IssueTimeOfImagingServiceRequest.Count == 0) return defaultValue;
			return m_IssueTimeOfImagingServiceRequest[0];
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_IssueTimeOfImagingServiceRequest()
		{
			if (m_IssueTimeOfImagingServiceRequest.Count == 0) throw new ApplicationException("IssueTimeOfImagingServiceRequest is empty");
			return m_IssueTimeOfImagingServiceRequest[0];
		}
		/// <summary>
		/// The placer and filler order numbers are both LO elements in group 0x0040 and differ only
		/// in element number (0x2016 and 0x2017).
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO PlacerOrderNumberImagingServiceRequest
		{
			get
			{
				return m_PlacerOrderNumberImagingServiceRequest;
			}
		}
		public void Set_PlacerOrderNumberImagingServiceRequest(string value)
		{
			m_PlacerOrderNumberImagingServiceRequest.Empty();
			m_PlacerOrderNumberImagingServiceRequest.Count = 1;
			m_PlacerOrderNumberImagingServiceRequest[0] = value;
		}
		/// <summary>
		/// Returns the first value, or the default when the element is empty.
		/// </summary>
		public string GetFirst_PlacerOrderNumberImagingServiceRequest(string defaultValue)
		{
			if (m_PlacerOrderNumberImagingServiceRequest.Count == 0) return defaultValue;
			return m_PlacerOrderNumberImagingServiceRequest[0];
		}
		public string GetFirst_PlacerOrderNumberImagingServiceRequest()
		{
			if (m_PlacerOrderNumberImagingServiceRequest.Count == 0) throw new ApplicationException("PlacerOrderNumberImagingServiceRequest is empty");
			return m_PlacerOrderNumberImagingServiceRequest[0];
		}
		public LorbeRio.Common.Lib.DataElement.LO FillerOrderNumberImagingServiceRequest
		{
			get
			{
				return m_FillerOrderNumberImagingServiceRequest;
			}
		}
		public void Set_FillerOrderNumberImagingServiceRequest(string value)
		{
			m_FillerOrderNumberImagingServiceRequest.Empty();
			m_FillerOrderNumberImagingServiceRequest.Count = 1;
			m_FillerOrderNumberImagingServiceRequest[0] = value;
		}
		/// <summary>
		/// Returns the first value, or the default when the element is empty.
		/// </summary>
		public string GetFirst_FillerOrderNumberImagingServiceRequest(string defaultValue)
		{
			if (m_FillerOrderNumberImagingServiceRequest.Count == 0) return defaultValue;
			return m_FillerOrderNumberImagingServiceRequest[0];
		}
		public string GetFirst_FillerOrderNumberImagingServiceRequest()
		{
			if (m_FillerOrderNumberImagingServiceRequest.Count == 0) throw new ApplicationException("FillerOrderNumberImagingServiceRequest is empty");
			return m_FillerOrderNumberImagingServiceRequest[0];
		}
		/// <summary>
		/// PN element at group 0x0040, element 0x2008, read with the other group 0x0040 fields in
		/// ReadGroup0040.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.PN OrderEnteredBy
		{
			get
			{
				return m_OrderEnteredBy;
			}
		}
		public void Set_OrderEnteredBy(LorbeRio.Common.Lib.DataElement.PersonName value)
		{
			m_OrderEnteredBy.Empty();
			m_OrderEnteredBy.Count = 1;
			m_OrderEnteredBy[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_OrderEnteredBy(LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
		{
			if (m_OrderEnteredBy.Count == 0) return defaultValue;
			return m_OrderEnteredBy[0];
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_OrderEnteredBy()
		{
			if (m_OrderEnteredBy.Count == 0) throw new ApplicationException("OrderEnteredBy is empty");
			return m_OrderEnteredBy[0];
		}
		/// <summary>
		/// Location and callback phone number are both SH fields; their setters take plain strings.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH OrderEnterersLocation
		{
			get
			{
				return m_OrderEnterersLocation;
			}
		}
		public void Set_OrderEnterersLocation(string value)
		{
			m_OrderEnterersLocation.Empty();
			m_OrderEnterersLocation.Count = 1;
			m_OrderEnterersLocation[0] = value;
		}
		public string GetFirst_OrderEnterersLocation(string defaultValue)
		{
			if (m_OrderEnterersLocation.Count == 0) return defaultValue;
			return m_OrderEnterersLocation[0];
		}
		public string GetFirst_OrderEnterersLocation()
		{
			if (m_OrderEnterersLocation.Count == 0) throw new ApplicationException("OrderEnterersLocation is empty");
			return m_OrderEnterersLocation[0];
		}
		public LorbeRio.Common.Lib.DataElement.SH OrderCallbackPhoneNumber
		{
			get
			{
				return m_OrderCallbackPhoneNumber;
			}
		}
		/// <summary>
		/// Replaces any existing values with the one given.
		/// </summary>
		public void Set_OrderCallbackPhoneNumber(string value)
		{
			m_OrderCallbackPhoneNumber.Empty();
			m_OrderCallbackPhoneNumber.Count = 1;
			m_OrderCallbackPhoneNumber[0] = value;
		}
		public string GetFirst_OrderCallbackPhoneNumber(string defaultValue)
		{
			if (m_OrderCallbackPhoneNumber.Count == 0) return defaultValue;
			return m_OrderCallbackPhoneNumber[0];
		}
		public string GetFirst_OrderCallbackPhoneNumber()
		{
			if (m_OrderCallbackPhoneNumber.Count == 0) throw new ApplicationException("OrderCallbackPhoneNumber is empty");
			return m_OrderCallbackPhoneNumber[0];
		}
		/// <summary>
		/// The admission ID and its issuer are the only fields in group 0x0038, and both are
		/// handled by ReadGroup0038.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO AdmissionID
		{
			get
			{
				return m_AdmissionID;
			}
		}
		public void Set_AdmissionID(string value)
		{
			m_AdmissionID.Empty();
			m_AdmissionID.Count = 1;
			m_AdmissionID[0] = value;
		}
		public string GetFirst_AdmissionID(string defaultValue)
		{
			if (m_AdmissionID.Count == 0) return defaultValue;
			return m_AdmissionID[0];
		}
		/// <summary>
		/// Throws ApplicationException when no admission ID is present.
		/// </summary>
		public string GetFirst_AdmissionID()
		{
			if (m_AdmissionID.Count == 0) throw new ApplicationException("AdmissionID is empty");
			return m_AdmissionID[0];
		}
		public LorbeRio.Common.Lib.DataElement.LO IssuerOfAdmissionID
		{
			get
			{
				return m_IssuerOfAdmissionID;
			}
		}
		public void Set_IssuerOfAdmissionID(string value)
		{
			m_IssuerOfAdmissionID.Empty();
			m_IssuerOfAdmissionID.Count = 1;
			m_IssuerOfAdmissionID[0] = value;
		}
		public string GetFirst_IssuerOfAdmissionID(string defaultValue)
		{
			if (m_IssuerOfAdmissionID.Count == 0) return defaultValue;
			return m_IssuerOfAdmissionID[0];
		}
		/// <summary>
		/// Throws ApplicationException when no issuer value is present.
		/// </summary>
		public string GetFirst_IssuerOfAdmissionID()
		{
			if (m_IssuerOfAdmissionID.Count == 0) throw new ApplicationException("IssuerOfAdmissionID is empty");
			return m_IssuerOfAdmissionID[0];
		}
				
		/// <summary>
		/// The constructor only calls Create, so every element and collection exists before any
		/// accessor runs. The accessors rely on this and do not check for null.
		/// </summary>
		public CImagingServiceRequestModule()
		{
			Create();
		}
		/// <summary>
		/// The upper four hex digits of each tag are the group and the lower four are the element.
		/// For example, 0x00402400 is group 0x0040, element 0x2400, the pair that ReadGroup0040
		/// matches. Because every element starts Optional with no values, DoWrite leaves it out
		/// until a value is set.
		/// </summary>
		void Create()
		{


            this.m_ImagingServiceRequestComments = new LorbeRio.Common.Lib.DataElement.LT((LorbeRio.Common.Lib.DataElement.DicomTag)0x00402400u);
            this.m_ImagingServiceRequestComments.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_RequestingPhysician = new LorbeRio.Common.Lib.DataElement.PN((LorbeRio.Common.Lib.DataElement.DicomTag)0x00321032u);
            this.m_RequestingPhysician.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            // The collection is created with no tag and no Mandatory assignment; it keeps whatever
            // its own constructor sets.
            this.m_RequestingPhysicianIdentificationSequence = new LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence.Collection();
            this.m_ReferringPhysiciansName = new LorbeRio.Common.Lib.DataElement.PN((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080090u);
            this.m_ReferringPhysiciansName.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			this.m_ReferringPhysicianIdentificationSequence = new LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.Collection();
            this.m_RequestingService = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00321033u);
            this.m_RequestingService.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_AccessionNumber = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080050u);
            this.m_AccessionNumber.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_IssueDateOfImagingServiceRequest = new LorbeRio.Common.Lib.DataElement.DA((LorbeRio.Common.Lib.DataElement.DicomTag)0x00402004u);
            this.m_IssueDateOfImagingServiceRequest.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_IssueTimeOfImagingServiceRequest = new LorbeRio.Common.Lib.DataElement.TM((LorbeRio.Common.Lib.DataElement.DicomTag)0x00402005u);
            this.m_IssueTimeOfImagingServiceRequest.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_PlacerOrderNumberImagingServiceRequest = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00402016u);
            this.m_PlacerOrderNumberImagingServiceRequest.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_FillerOrderNumberImagingServiceRequest = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00402017u);
            this.m_FillerOrderNumberImagingServiceRequest.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_OrderEnteredBy = new LorbeRio.Common.Lib.DataElement.PN((LorbeRio.Common.Lib.DataElement.DicomTag)0x00402008u);
            this.m_OrderEnteredBy.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_OrderEnterersLocation = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00402009u);
            this.m_OrderEnterersLocation.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_OrderCallbackPhoneNumber = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00402010u);
            this.m_OrderCallbackPhoneNumber.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_AdmissionID = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00380010u);
            this.m_AdmissionID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_IssuerOfAdmissionID = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00380011u);
            this.m_IssuerOfAdmissionID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        }
		/// <summary>
		/// Calls each element's ValidateCount and each collection's Validate in declaration order;
		/// those types decide what counts as invalid.
		/// </summary>
		public void Validate()
		{

			m_ImagingServiceRequestComments.ValidateCount();
			m_RequestingPhysician.ValidateCount();
			m_RequestingPhysicianIdentificationSequence.Validate();
			m_ReferringPhysiciansName.ValidateCount();
			m_ReferringPhysicianIdentificationSequence.Validate();
			m_RequestingService.ValidateCount();
			m_AccessionNumber.ValidateCount();
			m_IssueDateOfImagingServiceRequest.ValidateCount();
			m_IssueTimeOfImagingServiceRequest.ValidateCount();
			m_PlacerOrderNumberImagingServiceRequest.ValidateCount();
			m_FillerOrderNumberImagingServiceRequest.ValidateCount();
			m_OrderEnteredBy.ValidateCount();
			m_OrderEnterersLocation.ValidateCount();
			m_OrderCallbackPhoneNumber.ValidateCount();
			m_AdmissionID.ValidateCount();
			m_IssuerOfAdmissionID.ValidateCount();
		}
		/// <summary>
		/// Read has already chosen the group, so each element is matched by element number alone
		/// and unmatched numbers are ignored. Each call passes the field's own element type in the
		/// array given to SetDataElement (for example, TM for 0x2005).
		/// </summary>
		void ReadGroup0040(Group group)
		{
			foreach (DataElementBase e in group)
			{
				switch (e.Tag.Element)
				{
					case 0x2400:
						// The field is passed by ref, so SetDataElement can replace the field's
						// object and not only its values.
						SetDataElement(ref m_ImagingServiceRequestComments, e, new System.Type[]{typeof(LT)});
						break;
					case 0x2004:
						SetDataElement(ref m_IssueDateOfImagingServiceRequest, e, new System.Type[]{typeof(DA)});
						break;
					case 0x2005:
						SetDataElement(ref m_IssueTimeOfImagingServiceRequest, e, new System.Type[]{typeof(TM)});
						break;
					case 0x2010:
						SetDataElement(ref m_OrderCallbackPhoneNumber, e, new System.Type[]{typeof(SH)});
						break;
					case 0x2016:
						SetDataElement(ref m_PlacerOrderNumberImagingServiceRequest, e, new System.Type[]{typeof(LO)});
						break;
					case 0x2017:
						SetDataElement(ref m_FillerOrderNumberImagingServiceRequest, e, new System.Type[]{typeof(LO)});
						break;
					case 0x2008:
						SetDataElement(ref m_OrderEnteredBy, e, new System.Type[]{typeof(PN)});
						break;
					case 0x2009:
						SetDataElement(ref m_OrderEnterersLocation, e, new System.Type[]{typeof(SH)});
						break;
				}
			}
		}
		/// <summary>
		/// Handles the requesting physician name (0x1032), its identification sequence (0x1031) and
		/// the requesting service (0x1033).
		/// </summary>
		void ReadGroup0032(Group group)
		{
			foreach (DataElementBase e in group)
			{
				switch (e.Tag.Element)
				{
					case 0x1032:
						SetDataElement(ref m_RequestingPhysician, e, new System.Type[]{typeof(PN)});
						break;
					case 0x1031:
						// The sequence is read only when the element is an SQ. Any other element
						// with this number is skipped, and the collection keeps its current items.
						if (e is SQ)
						{
							m_RequestingPhysicianIdentificationSequence.Read((SQ)e);
						}
						break;
					case 0x1033:
						SetDataElement(ref m_RequestingService, e, new System.Type[]{typeof(LO)});
						break;
				}
			}
		}
		/// <summary>
		/// Of the elements group 0x0008 may carry, only 0x0090, 0x0096 and 0x0050 are taken; the
		/// rest are ignored.
		/// </summary>
		void ReadGroup0008(Group group)
		{
			foreach (DataElementBase e in group)
			{
				switch (e.Tag.Element)
				{
					case 0x0090:
						SetDataElement(ref m_ReferringPhysiciansName, e, new System.Type[]{typeof(PN)});
						break;
					case 0x0096:
						if (e is SQ)
						{
							m_ReferringPhysicianIdentificationSequence.Read((SQ)e);
						}
						break;
					case 0x0050:
						SetDataElement(ref m_AccessionNumber, e, new System.Type[]{typeof(SH)});
						break;
				}
			}
		}
		/// <summary>
		/// Reads the admission ID (0x0010) and its issuer (0x0011).
		/// </summary>
		void ReadGroup0038(Group group)
		{
			foreach (DataElementBase e in group)
			{
				switch (e.Tag.Element)
				{
					case 0x0010:
						SetDataElement(ref m_AdmissionID, e, new System.Type[]{typeof(LO)});
						break;
					case 0x0011:
						SetDataElement(ref m_IssuerOfAdmissionID, e, new System.Type[]{typeof(LO)});
						break;
				}
			}
		}


		/// <summary>
		/// Lets the base class read first, then walks every group in the message and dispatches on
		/// group number. Groups other than 0x0040, 0x0032, 0x0008 and 0x0038 are skipped, and
		/// fields whose elements are absent keep the values they had before the call.
		/// </summary>
		public override void Read(Sequence inputMsg)
		{
			base.Read(inputMsg);
			foreach (Group g in inputMsg)
			{
				switch(g.GroupNumber)
				{
					case 0x0040:
						ReadGroup0040(g);
						break;
					case 0x0032:
						ReadGroup0032(g);
						break;
					case 0x0008:
						ReadGroup0008(g);
						break;
					case 0x0038:
						ReadGroup0038(g);
						break;
				}
			}
		}
		/// <summary>
		/// Applies a two-level gate to each field: nothing is written when Mandatory is DontSend;
		/// otherwise the field is written when Mandatory is ReqEmpty or Count is above 0. For
		/// example, an Optional field with Count 0 is left out, a ReqEmpty field with Count 0 is
		/// added with no value, and an Optional field with one value is added.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			if(m_ImagingServiceRequestComments.Mandatory != Mandatories.DontSend)
			{
				if(m_ImagingServiceRequestComments.Mandatory == Mandatories.ReqEmpty || m_ImagingServiceRequestComments.Count > 0)
				{
					// Elements are added through outputMsg.Add with DupFlag.Replace, while the two
					// sequences are written by their collections' own Write method.
					outputMsg.Add(m_ImagingServiceRequestComments, Sequence.DupFlag.Replace);
				}
			}
			if(m_RequestingPhysician.Mandatory != Mandatories.DontSend)
			{
				if(m_RequestingPhysician.Mandatory == Mandatories.ReqEmpty || m_RequestingPhysician.Count > 0)
				{
					outputMsg.Add(m_RequestingPhysician, Sequence.DupFlag.Replace);
				}
			}
			// The collections use the same gate. Since Create sets no Mandatory value for them,
			// whatever value they start with decides whether an empty collection is sent.
			if(m_RequestingPhysicianIdentificationSequence.Mandatory != Mandatories.DontSend)
			{
				if(m_RequestingPhysicianIdentificationSequence.Mandatory == Mandatories.ReqEmpty || m_RequestingPhysicianIdentificationSequence.Count > 0)
				{
					m_RequestingPhysicianIdentificationSequence.Write(outputMsg);
				}
			}
			if(m_ReferringPhysiciansName.Mandatory != Mandatories.DontSend)
			{
				if(m_ReferringPhysiciansName.Mandatory == Mandatories.ReqEmpty || m_ReferringPhysiciansName.Count > 0)
				{
					outputMsg.Add(m_ReferringPhysiciansName, Sequence.DupFlag.Replace);
				}
			}
			if(m_ReferringPhysicianIdentificationSequence.Mandatory != Mandatories.DontSend)
			{
				if(m_ReferringPhysicianIdentificationSequence.Mandatory == Mandatories.ReqEmpty || m_ReferringPhysicianIdentificationSequence.Count > 0)
				{
					m_ReferringPhysicianIdentificationSequence.Write(outputMsg);
				}
			}
			if(m_RequestingService.Mandatory != Mandatories.DontSend)
			{
				if(m_RequestingService.Mandatory == Mandatories.ReqEmpty || m_RequestingService.Count > 0)
				{
					outputMsg.Add(m_RequestingService, Sequence.DupFlag.Replace);
				}
			}
			if(m_AccessionNumber.Mandatory != Mandatories.DontSend)
			{
				if(m_AccessionNumber.Mandatory == Mandatories.ReqEmpty || m_AccessionNumber.Count > 0)
				{
					outputMsg.Add(m_AccessionNumber, Sequence.DupFlag.Replace);
				}
			}
			if(m_IssueDateOfImagingServiceRequest.Mandatory != Mandatories.DontSend)
			{
				if(m_IssueDateOfImagingServiceRequest.Mandatory == Mandatories.ReqEmpty || m_IssueDateOfImagingServiceRequest.Count > 0)
				{
					outputMsg.Add(m_IssueDateOfImagingServiceRequest, Sequence.DupFlag.Replace);
				}
			}
			if(m_IssueTimeOfImagingServiceRequest.Mandatory != Mandatories.DontSend)
			{
				if(m_IssueTimeOfImagingServiceRequest.Mandatory == Mandatories.ReqEmpty || m_IssueTimeOfImagingServiceRequest.Count > 0)
				{
					outputMsg.Add(m_IssueTimeOfImagingServiceRequest, Sequence.DupFlag.Replace);
				}
			}
			if(m_PlacerOrderNumberImagingServiceRequest.Mandatory != Mandatories.DontSend)
			{
				if(m_PlacerOrderNumberImagingServiceRequest.Mandatory == Mandatories.ReqEmpty || m_PlacerOrderNumberImagingServiceRequest.Count > 0)
				{
					outputMsg.Add(m_PlacerOrderNumberImagingServiceRequest, Sequence.DupFlag.Replace);
				}
			}
			// Written only if a value was set or read, or if Mandatory was changed to ReqEmpty.
			if(m_FillerOrderNumberImagingServiceRequest.Mandatory != Mandatories.DontSend)
			{
				if(m_FillerOrderNumberImagingServiceRequest.Mandatory == Mandatories.ReqEmpty || m_FillerOrderNumberImagingServiceRequest.Count > 0)
				{
					outputMsg.Add(m_FillerOrderNumberImagingServiceRequest, Sequence.DupFlag.Replace);
				}
			}
			if(m_OrderEnteredBy.Mandatory != Mandatories.DontSend)
			{
				if(m_OrderEnteredBy.Mandatory == Mandatories.ReqEmpty || m_OrderEnteredBy.Count > 0)
				{
					outputMsg.Add(m_OrderEnteredBy, Sequence.DupFlag.Replace);
				}
			}
			if(m_OrderEnterersLocation.Mandatory != Mandatories.DontSend)
			{
				if(m_OrderEnterersLocation.Mandatory == Mandatories.ReqEmpty || m_OrderEnterersLocation.Count > 0)
				{
					outputMsg.Add(m_OrderEnterersLocation, Sequence.DupFlag.Replace);
				}
			}
			if(m_OrderCallbackPhoneNumber.Mandatory != Mandatories.DontSend)
			{
				if(m_OrderCallbackPhoneNumber.Mandatory == Mandatories.ReqEmpty || m_OrderCallbackPhoneNumber.Count > 0)
				{
					outputMsg.Add(m_OrderCallbackPhoneNumber, Sequence.DupFlag.Replace);
				}
			}
			if(m_AdmissionID.Mandatory != Mandatories.DontSend)
			{
				if(m_AdmissionID.Mandatory == Mandatories.ReqEmpty || m_AdmissionID.Count > 0)
				{
					outputMsg.Add(m_AdmissionID, Sequence.DupFlag.Replace);
				}
			}
			if(m_IssuerOfAdmissionID.Mandatory != Mandatories.DontSend)
			{
				if(m_IssuerOfAdmissionID.Mandatory == Mandatories.ReqEmpty || m_IssuerOfAdmissionID.Count > 0)
				{
					outputMsg.Add(m_IssuerOfAdmissionID, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Copies base state first, then overwrites each field of the target with the object
		/// returned by the matching member's Copy, replacing what the target's own Create built. It
		/// returns the target, so Copy can create and fill a new instance in one expression.
		/// </summary>
		public CImagingServiceRequestModule CopyTo(CImagingServiceRequestModule to)
		{
			base.CopyTo(to);
			// The element copies are cast back to their concrete types to fit the typed fields;
			// the collection copies below are assigned without a cast.
			to.m_ImagingServiceRequestComments = (LT)m_ImagingServiceRequestComments.Copy();
			to.m_RequestingPhysician = (PN)m_RequestingPhysician.Copy();
			to.m_RequestingPhysicianIdentificationSequence = m_RequestingPhysicianIdentificationSequence.Copy();
			to.m_ReferringPhysiciansName = (PN)m_ReferringPhysiciansName.Copy();
			to.m_ReferringPhysicianIdentificationSequence = m_ReferringPhysicianIdentificationSequence.Copy();
			to.m_RequestingService = (LO)m_RequestingService.Copy();
			to.m_AccessionNumber = (SH)m_AccessionNumber.Copy();
			to.m_IssueDateOfImagingServiceRequest = (DA)m_IssueDateOfImagingServiceRequest.Copy();
			to.m_IssueTimeOfImagingServiceRequest = (TM)m_IssueTimeOfImagingServiceRequest.Copy();
			to.m_PlacerOrderNumberImagingServiceRequest = (LO)m_PlacerOrderNumberImagingServiceRequest.Copy();
			to.m_FillerOrderNumberImagingServiceRequest = (LO)m_FillerOrderNumberImagingServiceRequest.Copy();
			to.m_OrderEnteredBy = (PN)m_OrderEnteredBy.Copy();
			to.m_OrderEnterersLocation = (SH)m_OrderEnterersLocation.Copy();
			to.m_OrderCallbackPhoneNumber = (SH)m_OrderCallbackPhoneNumber.Copy();
			to.m_AdmissionID = (LO)m_AdmissionID.Copy();
			to.m_IssuerOfAdmissionID = (LO)m_IssuerOfAdmissionID.Copy();
			return to;
		}
		/// <summary>
		/// Builds a fresh module, lets CopyTo overwrite its freshly created fields, and returns the
		/// result as object.
		/// </summary>
		public override object Copy()
		{
			return CopyTo(new CImagingServiceRequestModule());
		}
		/// <summary>
		/// Writes each field's name on its own line, indented two spaces past the margin, followed
		/// by that field's own Dump at the deeper margin. With an empty margin, the accession part
		/// begins with two spaces, "AccessionNumber" and a CRLF.
		/// </summary>
		public string Dump(string margin)
		{
			// If any field's Dump throws, the partial text is discarded and a fixed marker string
			// is returned instead.
			try
			{
				System.Text.StringBuilder r = (new System.Text.StringBuilder());
				r.Append(margin + "  ImagingServiceRequestComments\r\n");
				r.Append(m_ImagingServiceRequestComments.Dump(margin + "  "));
				r.Append(margin + "  RequestingPhysician\r\n");
				r.Append(m_RequestingPhysician.Dump(margin + "  "));
				r.Append(margin + "  RequestingPhysicianIdentificationSequence\r\n");
				r.Append(m_RequestingPhysicianIdentificationSequence.Dump(margin + "  "));
				r.Append(margin + "  ReferringPhysiciansName\r\n");
				r.Append(m_ReferringPhysiciansName.Dump(margin + "  "));
				r.Append(margin + "  ReferringPhysicianIdentificationSequence\r\n");
				r.Append(m_ReferringPhysicianIdentificationSequence.Dump(margin + "  "));
				r.Append(margin + "  RequestingService\r\n");
				r.Append(m_RequestingService.Dump(margin + "  "));
				r.Append(margin + "  AccessionNumber\r\n");
				r.Append(m_AccessionNumber.Dump(margin + "  "));
				r.Append(margin + "  IssueDateOfImagingServiceRequest\r\n");
				r.Append(m_IssueDateOfImagingServiceRequest.Dump(margin + "  "));
				r.Append(margin + "  IssueTimeOfImagingServiceRequest\r\n");
				r.Append(m_IssueTimeOfImagingServiceRequest.Dump(margin + "  "));
				r.Append(margin + "  PlacerOrderNumberImagingServiceRequest\r\n");
				r.Append(m_PlacerOrderNumberImagingServiceRequest.Dump(margin + "  "));
				r.Append(margin + "  FillerOrderNumberImagingServiceRequest\r\n");
				r.Append(m_FillerOrderNumberImagingServiceRequest.Dump(margin + "  "));
				r.Append(margin + "  OrderEnteredBy\r\n");
				r.Append(m_OrderEnteredBy.Dump(margin + "  "));
				r.Append(margin + "  OrderEnterersLocation\r\n");
				r.Append(m_OrderEnterersLocation.Dump(margin + "  "));
				r.Append(margin + "  OrderCallbackPhoneNumber\r\n");
				r.Append(m_OrderCallbackPhoneNumber.Dump(margin + "  "));
				r.Append(margin + "  AdmissionID\r\n");
				r.Append(m_AdmissionID.Dump(margin + "  "));
				r.Append(margin + "  IssuerOfAdmissionID\r\n");
				r.Append(m_IssuerOfAdmissionID.Dump(margin + "  "));
				return r.ToString();
			}
			catch (Exception err)
			{
				// The level check comes before LogMsg.Error, so nothing is logged when error
				// logging is off; the marker is returned either way.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, err);
				}
				return "*** Dump Error ***";
			}
		}
	}
}

/*
 * Holds the attributes of a DICOM DX image module as typed data elements, each bound to its tag
 * and marked required or optional when the constructor runs Create. Read fills them from an
 * incoming message by sending each group to a ReadGroup method that matches element numbers, and
 * DoWrite puts them back into an outgoing message. Validate, CopyTo/Copy and Dump check, clone and
 * print the same set of fields. Callers store single values through the Set_ methods and read the
 * first value through GetFirst_ methods, which either fall back to a caller default or throw
 * ApplicationException on an empty element. Each of the 25 fields appears in Create, Validate, one
 * ReadGroup method, DoWrite, CopyTo and Dump, so a new element has to be added to every one of
 * these lists.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.DXImageModule.VOILUTSequence;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Every field follows one pattern: a private element object, a read-only property returning
	/// it, a Set_ method, and two GetFirst_ readers. The trailing Req/Opt note on each field
	/// matches the Mandatory value that Create assigns to it.
	/// </summary>
	public class CDXImageModule: IODModuleBase
	{
		/// <summary>
		/// Code String element tagged (0x0008,0x0008), so ReadGroup0008 fills it and Create marks
		/// it Req.
		/// </summary>
		private CS	m_ImageType; // Req
		public CS ImageType{ get{return m_ImageType;} }

		/// <summary>
		/// Replaces all values the element held with exactly one value. Empty clears it, Count = 1
		/// opens one slot, and index 0 receives value. An element that was read with two values
		/// therefore ends up holding only value, with Count 1.
		/// </summary>
		public void Set_ImageType(string value)
		{
			m_ImageType.Empty();
			// The slot count is set after Empty and before the indexed write, so that index 0
			// exists when it is assigned.
			m_ImageType.Count = 1;
			m_ImageType[0] = value;
		}

		/// <summary>
		/// Returns defaultValue instead of failing when the element has no values, so it is the
		/// reader to use for elements that may be absent from the message. Values after the first
		/// are ignored.
		/// </summary>
		public string GetFirst_ImageType(string defaultValue)
		{
			if (m_ImageType.Count == 0)
				return defaultValue;
			return m_ImageType[0];
		}

		/// <summary>
		/// Strict reader: an element with Count 0 throws ApplicationException naming the attribute,
		/// so callers get a failure instead of a silent default.
		/// </summary>
		public string GetFirst_ImageType()
		{
			if (m_ImageType.Count == 0)
				throw new ApplicationException("ImageType is empty");
			return m_ImageType[0];
		}

		/// <summary>
		/// Unsigned short element. Its setter and readers take and return ushort directly rather
		/// than text.
		/// </summary>
		private US	m_SamplesPerPixel; // Req
		public US SamplesPerPixel{ get{return m_SamplesPerPixel;} }

		public void Set_SamplesPerPixel(ushort value)
		{
			m_SamplesPerPixel.Empty();
			m_SamplesPerPixel.Count = 1;
			m_SamplesPerPixel[0] = value;
		}

		public ushort GetFirst_SamplesPerPixel(ushort defaultValue)
		{
			if (m_SamplesPerPixel.Count == 0)
				return defaultValue;
			return m_SamplesPerPixel[0];
		}

		/// <summary>
		/// Throws when nothing was read or set, for example when the incoming message had no
		/// (0x0028,0x0002) element.
		/// </summary>
		public ushort GetFirst_SamplesPerPixel()
		{
			if (m_SamplesPerPixel.Count == 0)
				throw new ApplicationException("SamplesPerPixel is empty");
			return m_SamplesPerPixel[0];
		}

		private CS	m_PhotometricInterpretation; // Req
		public CS PhotometricInterpretation{ get{return m_PhotometricInterpretation;} }

		public void Set_PhotometricInterpretation(string value)
		{
			m_PhotometricInterpretation.Empty();
			m_PhotometricInterpretation.Count = 1;
			m_PhotometricInterpretation[0] = value;
		}

		public string GetFirst_PhotometricInterpretation(string defaultValue)
		{
			if (m_PhotometricInterpretation.Count == 0)
				return defaultValue;
			return m_PhotometricInterpretation[0];
		}

		public string GetFirst_PhotometricInterpretation()
		{
			if (m_PhotometricInterpretation.Count == 0)
				throw new ApplicationException("PhotometricInterpretation is empty");
			return m_PhotometricInterpretation[0];
		}

		private US	m_BitsAllocated; // Req
		public US BitsAllocated{ get{return m_BitsAllocated;} }

		public void Set_BitsAllocated(ushort value)
		{
			m_BitsAllocated.Empty();
			m_BitsAllocated.Count = 1;
			m_BitsAllocated[0] = value;
		}

		public ushort GetFirst_BitsAllocated(ushort defaultValue)
		{
			if (m_BitsAllocated.Count == 0)
				return defaultValue;
			return m_BitsAllocated[0];
		}

		public ushort GetFirst_BitsAllocated()
		{
			if (m_BitsAllocated.Count == 0)
				throw new ApplicationException("BitsAllocated is empty");
			return m_BitsAllocated[0];
		}

		/// <summary>
		/// BitsStored, BitsAllocated and HighBit are stored independently; no method here checks
		/// one against another.
		/// </summary>
		private US	m_BitsStored; // Req
		public US BitsStored{ get{return m_BitsStored;} }

		public void Set_BitsStored(ushort value)
		{
			m_BitsStored.Empty();
			m_BitsStored.Count = 1;
			m_BitsStored[0] = value;
		}

		public ushort GetFirst_BitsStored(ushort defaultValue)
		{
			if (m_BitsStored.Count == 0)
				return defaultValue;
			return m_BitsStored[0];
		}

		public ushort GetFirst_BitsStored()
		{
			if (m_BitsStored.Count == 0)
				throw new ApplicationException("BitsStored is empty");
			return m_BitsStored[0];
		}

		private US	m_HighBit; // Req
		public US HighBit{ get{return m_HighBit;} }

		public void Set_HighBit(ushort value)
		{
			m_HighBit.Empty();
			m_HighBit.Count = 1;
			m_HighBit[0] = value;
		}

		public ushort GetFirst_HighBit(ushort defaultValue)
		{
			if (m_HighBit.Count == 0)
				return defaultValue;
			return m_HighBit[0];
		}

		public ushort GetFirst_HighBit()
		{
			if (m_HighBit.Count == 0)
				throw new ApplicationException("HighBit is empty");
			return m_HighBit[0];
		}

		private US	m_PixelRepresentation; // Req
		public US PixelRepresentation{ get{return m_PixelRepresentation;} }

		public void Set_PixelRepresentation(ushort value)
		{
			m_PixelRepresentation.Empty();
			m_PixelRepresentation.Count = 1;
			m_PixelRepresentation[0] = value;
		}

		public ushort GetFirst_PixelRepresentation(ushort defaultValue)
		{
			if (m_PixelRepresentation.Count == 0)
				return defaultValue;
			return m_PixelRepresentation[0];
		}

		public ushort GetFirst_PixelRepresentation()
		{
			if (m_PixelRepresentation.Count == 0)
				throw new ApplicationException("PixelRepresentation is empty");
			return m_PixelRepresentation[0];
		}

		private CS	m_PixelIntensityRelationship; // Req
		public CS PixelIntensityRelationship{ get{return m_PixelIntensityRelationship;} }

		public void Set_PixelIntensityRelationship(string value)
		{
			m_PixelIntensityRelationship.Empty();
			m_PixelIntensityRelationship.Count = 1;
			m_PixelIntensityRelationship[0] = value;
		}

		public string GetFirst_PixelIntensityRelationship(string defaultValue)
		{
			if (m_PixelIntensityRelationship.Count == 0)
				return defaultValue;
			return m_PixelIntensityRelationship[0];
		}

		public string GetFirst_PixelIntensityRelationship()
		{
			if (m_PixelIntensityRelationship.Count == 0)
				throw new ApplicationException("PixelIntensityRelationship is empty");
			return m_PixelIntensityRelationship[0];
		}

		/// <summary>
		/// Signed short element, so unlike the unsigned US fields its accessors use short and can
		/// carry negative values.
		/// </summary>
		private SS	m_PixelIntensityRelationshipSign; // Req
		public SS PixelIntensityRelationshipSign{ get{return m_PixelIntensityRelationshipSign;} }

		public void Set_PixelIntensityRelationshipSign(short value)
		{
			m_PixelIntensityRelationshipSign.Empty();
			m_PixelIntensityRelationshipSign.Count = 1;
			m_PixelIntensityRelationshipSign[0] = value;
		}

		public short GetFirst_PixelIntensityRelationshipSign(short defaultValue)
		{
			if (m_PixelIntensityRelationshipSign.Count == 0)
				return defaultValue;
			return m_PixelIntensityRelationshipSign[0];
		}

		public short GetFirst_PixelIntensityRelationshipSign()
		{
			if (m_PixelIntensityRelationshipSign.Count == 0)
				throw new ApplicationException("PixelIntensityRelationshipSign is empty");
			return m_PixelIntensityRelationshipSign[0];
		}

		/// <summary>
		/// Decimal String element. The value is kept and returned as text, and any numeric parsing
		/// is left to the caller; the default-taking reader returns the caller's string unchanged
		/// when the element is empty.
		/// </summary>
		private DS	m_RescaleIntercept; // Req
		public DS RescaleIntercept{ get{return m_RescaleIntercept;} }

		public void Set_RescaleIntercept(string value)
		{
			m_RescaleIntercept.Empty();
			m_RescaleIntercept.Count = 1;
			m_RescaleIntercept[0] = value;
		}

		public string GetFirst_RescaleIntercept(string defaultValue)
		{
			if (m_RescaleIntercept.Count == 0)
				return defaultValue;
			return m_RescaleIntercept[0];
		}

		public string GetFirst_RescaleIntercept()
		{
			if (m_RescaleIntercept.Count == 0)
				throw new ApplicationException("RescaleIntercept is empty");
			return m_RescaleIntercept[0];
		}

		/// <summary>
		/// Also stored as text. A caller that combines slope and intercept must parse both strings
		/// itself.
		/// </summary>
		private DS	m_RescaleSlope; // Req
		public DS RescaleSlope{ get{return m_RescaleSlope;} }

		public void Set_RescaleSlope(string value)
		{
			m_RescaleSlope.Empty();
			m_RescaleSlope.Count = 1;
			m_RescaleSlope[0] = value;
		}

		public string GetFirst_RescaleSlope(string defaultValue)
		{
			if (m_RescaleSlope.Count == 0)
				return defaultValue;
			return m_RescaleSlope[0];
		}

		public string GetFirst_RescaleSlope()
		{
			if (m_RescaleSlope.Count == 0)
				throw new ApplicationException("RescaleSlope is empty");
			return m_RescaleSlope[0];
		}

		/// <summary>
		/// Long String element tagged (0x0028,0x1054), read by ReadGroup0028 and required by
		/// Create.
		/// </summary>
		private LO	m_RescaleType; // Req
		public LO RescaleType{ get{return m_RescaleType;} }

		public void Set_RescaleType(string value)
		{
			m_RescaleType.Empty();
			m_RescaleType.Count = 1;
			m_RescaleType[0] = value;
		}

		public string GetFirst_RescaleType(string defaultValue)
		{
			if (m_RescaleType.Count == 0)
				return defaultValue;
			return m_RescaleType[0];
		}

		public string GetFirst_RescaleType()
		{
			if (m_RescaleType.Count == 0)
				throw new ApplicationException("RescaleType is empty");
			return m_RescaleType[0];
		}

		/// <summary>
		/// The only element in group 0x2050, which is why Read has a separate ReadGroup2050 branch
		/// for it.
		/// </summary>
		private CS	m_PresentationLUTShape; // Req
		public CS PresentationLUTShape{ get{return m_PresentationLUTShape;} }

		public void Set_PresentationLUTShape(string value)
		{
			m_PresentationLUTShape.Empty();
			m_PresentationLUTShape.Count = 1;
			m_PresentationLUTShape[0] = value;
		}

		public string GetFirst_PresentationLUTShape(string defaultValue)
		{
			if (m_PresentationLUTShape.Count == 0)
				return defaultValue;
			return m_PresentationLUTShape[0];
		}

		public string GetFirst_PresentationLUTShape()
		{
			if (m_PresentationLUTShape.Count == 0)
				throw new ApplicationException("PresentationLUTShape is empty");
			return m_PresentationLUTShape[0];
		}

		private CS	m_LossyImageCompression; // Req
		public CS LossyImageCompression{ get{return m_LossyImageCompression;} }

		public void Set_LossyImageCompression(string value)
		{
			m_LossyImageCompression.Empty();
			m_LossyImageCompression.Count = 1;
			m_LossyImageCompression[0] = value;
		}

		public string GetFirst_LossyImageCompression(string defaultValue)
		{
			if (m_LossyImageCompression.Count == 0)
				return defaultValue;
			return m_LossyImageCompression[0];
		}

		public string GetFirst_LossyImageCompression()
		{
			if (m_LossyImageCompression.Count == 0)
				throw new ApplicationException("LossyImageCompression is empty");
			return m_LossyImageCompression[0];
		}

		/// <summary>
		/// Marked Optional in Create, so DoWrite writes it only when it holds at least one value.
		/// </summary>
		private DS	m_LossyImageCompressionRatio; // Opt
		public DS LossyImageCompressionRatio{ get{return m_LossyImageCompressionRatio;} }

		public void Set_LossyImageCompressionRatio(string value)
		{
			m_LossyImageCompressionRatio.Empty();
			m_LossyImageCompressionRatio.Count = 1;
			m_LossyImageCompressionRatio[0] = value;
		}

		public string GetFirst_LossyImageCompressionRatio(string defaultValue)
		{
			if (m_LossyImageCompressionRatio.Count == 0)
				return defaultValue;
			return m_LossyImageCompressionRatio[0];
		}

		public string GetFirst_LossyImageCompressionRatio()
		{
			if (m_LossyImageCompressionRatio.Count == 0)
				throw new ApplicationException("LossyImageCompressionRatio is empty");
			return m_LossyImageCompressionRatio[0];
		}

		/// <summary>
		/// Short Text element from group 0x0008, read alongside ImageType in ReadGroup0008.
		/// </summary>
		private ST	m_DerivationDescription; // Opt
		public ST DerivationDescription{ get{return m_DerivationDescription;} }

		public void Set_DerivationDescription(string value)
		{
			m_DerivationDescription.Empty();
			m_DerivationDescription.Count = 1;
			m_DerivationDescription[0] = value;
		}

		public string GetFirst_DerivationDescription(string defaultValue)
		{
			if (m_DerivationDescription.Count == 0)
				return defaultValue;
			return m_DerivationDescription[0];
		}

		public string GetFirst_DerivationDescription()
		{
			if (m_DerivationDescription.Count == 0)
				throw new ApplicationException("DerivationDescription is empty");
			return m_DerivationDescription[0];
		}

		/// <summary>
		/// These two LO fields both live in group 0x0018 and are the only elements ReadGroup0018
		/// handles.
		/// </summary>
		private LO	m_AcquisitionDeviceProcessingDescription; // Opt
		public LO AcquisitionDeviceProcessingDescription{ get{return m_AcquisitionDeviceProcessingDescription;} }

		public void Set_AcquisitionDeviceProcessingDescription(string value)
		{
			m_AcquisitionDeviceProcessingDescription.Empty();
			m_AcquisitionDeviceProcessingDescription.Count = 1;
			m_AcquisitionDeviceProcessingDescription[0] = value;
		}

		public string GetFirst_AcquisitionDeviceProcessingDescription(string defaultValue)
		{
			if (m_AcquisitionDeviceProcessingDescription.Count == 0)
				return defaultValue;
			return m_AcquisitionDeviceProcessingDescription[0];
		}

		public string GetFirst_AcquisitionDeviceProcessingDescription()
		{
			if (m_AcquisitionDeviceProcessingDescription.Count == 0)
				throw new ApplicationException("AcquisitionDeviceProcessingDescription is empty");
			return m_AcquisitionDeviceProcessingDescription[0];
		}

		private LO	m_AcquisitionDeviceProcessingCode; // Opt
		public LO AcquisitionDeviceProcessingCode{ get{return m_AcquisitionDeviceProcessingCode;} }

		public void Set_AcquisitionDeviceProcessingCode(string value)
		{
			m_AcquisitionDeviceProcessingCode.Empty();
			m_AcquisitionDeviceProcessingCode.Count = 1;
			m_AcquisitionDeviceProcessingCode[0] = value;
		}

		public string GetFirst_AcquisitionDeviceProcessingCode(string defaultValue)
		{
			if (m_AcquisitionDeviceProcessingCode.Count == 0)
				return defaultValue;
			return m_AcquisitionDeviceProcessingCode[0];
		}

		public string GetFirst_AcquisitionDeviceProcessingCode()
		{
			if (m_AcquisitionDeviceProcessingCode.Count == 0)
				throw new ApplicationException("AcquisitionDeviceProcessingCode is empty");
			return m_AcquisitionDeviceProcessingCode[0];
		}

		/// <summary>
		/// Group 0x0020 element. Set_PatientOrientation keeps only one value like every other
		/// setter here.
		/// </summary>
		private CS	m_PatientOrientation; // Req
		public CS PatientOrientation{ get{return m_PatientOrientation;} }

		public void Set_PatientOrientation(string value)
		{
			m_PatientOrientation.Empty();
			m_PatientOrientation.Count = 1;
			m_PatientOrientation[0] = value;
		}

		public string GetFirst_PatientOrientation(string defaultValue)
		{
			if (m_PatientOrientation.Count == 0)
				return defaultValue;
			return m_PatientOrientation[0];
		}

		public string GetFirst_PatientOrientation()
		{
			if (m_PatientOrientation.Count == 0)
				throw new ApplicationException("PatientOrientation is empty");
			return m_PatientOrientation[0];
		}

		/// <summary>
		/// Optional element from group 0x0050, handled by ReadGroup0050.
		/// </summary>
		private CS	m_CalibrationImage; // Opt
		public CS CalibrationImage{ get{return m_CalibrationImage;} }

		public void Set_CalibrationImage(string value)
		{
			m_CalibrationImage.Empty();
			m_CalibrationImage.Count = 1;
			m_CalibrationImage[0] = value;
		}

		public string GetFirst_CalibrationImage(string defaultValue)
		{
			if (m_CalibrationImage.Count == 0)
				return defaultValue;
			return m_CalibrationImage[0];
		}

		public string GetFirst_CalibrationImage()
		{
			if (m_CalibrationImage.Count == 0)
				throw new ApplicationException("CalibrationImage is empty");
			return m_CalibrationImage[0];
		}

		/// <summary>
		/// Required Code String tagged (0x0028,0x0301).
		/// </summary>
		private CS	m_BurnedInAnnotation; // Req
		public CS BurnedInAnnotation{ get{return m_BurnedInAnnotation;} }

		public void Set_BurnedInAnnotation(string value)
		{
			m_BurnedInAnnotation.Empty();
			m_BurnedInAnnotation.Count = 1;
			m_BurnedInAnnotation[0] = value;
		}

		public string GetFirst_BurnedInAnnotation(string defaultValue)
		{
			if (m_BurnedInAnnotation.Count == 0)
				return defaultValue;
			return m_BurnedInAnnotation[0];
		}

		public string GetFirst_BurnedInAnnotation()
		{
			if (m_BurnedInAnnotation.Count == 0)
				throw new ApplicationException("BurnedInAnnotation is empty");
			return m_BurnedInAnnotation[0];
		}

		/// <summary>
		/// Sequence of items rather than a single-valued element. Create builds it without a tag or
		/// a Mandatory value, so DoWrite's checks on it depend on whatever Mandatory the collection
		/// itself starts with.
		/// </summary>
		private DXImageModule.VOILUTSequence.Collection m_VOILUTSequence; // SQ Opt
		public DXImageModule.VOILUTSequence.Collection VOILUTSequence{ get{return m_VOILUTSequence;} }

		/// <summary>
		/// Returns the first item, appending an empty one first if the collection has none.
		/// Repeated calls return that same first item and never add a second, so callers needing
		/// more items must use the collection directly.
		/// </summary>
		public DXImageModule.VOILUTSequence.Item GetAppend_VOILUTSequence()
		{
			// The append happens only at Count 0, which guarantees index 0 exists on the next
			// line.
			if (m_VOILUTSequence.Count == 0)	m_VOILUTSequence.Append();
			return m_VOILUTSequence[0];
		}

		/// <summary>
		/// Strict variant that throws ApplicationException instead of creating an item.
		/// </summary>
		public DXImageModule.VOILUTSequence.Item GetFirst_VOILUTSequence()
		{
			if (m_VOILUTSequence.Count == 0)	throw new ApplicationException("VOILUTSequence is empty");
			return m_VOILUTSequence[0];
		}

		/// <summary>
		/// Returns defaultValue when empty and never modifies the collection, unlike
		/// GetAppend_VOILUTSequence.
		/// </summary>
		public DXImageModule.VOILUTSequence.Item GetFirst_VOILUTSequence(DXImageModule.VOILUTSequence.Item defaultValue)
		{
			if (m_VOILUTSequence.Count == 0)	return defaultValue;
			return m_VOILUTSequence[0];
		}

		/// <summary>
		/// Optional Decimal String kept as text, like the other DS fields.
		/// </summary>
		private DS	m_WindowCenter; // Opt
		public DS WindowCenter{ get{return m_WindowCenter;} }

		public void Set_WindowCenter(string value)
		{
			m_WindowCenter.Empty();
			m_WindowCenter.Count = 1;
			m_WindowCenter[0] = value;
		}

		public string GetFirst_WindowCenter(string defaultValue)
		{
			if (m_WindowCenter.Count == 0)
				return defaultValue;
			return m_WindowCenter[0];
		}

		public string GetFirst_WindowCenter()
		{
			if (m_WindowCenter.Count == 0)
				throw new ApplicationException("WindowCenter is empty");
			return m_WindowCenter[0];
		}

		/// <summary>
		/// WindowCenter and WindowWidth are separate elements; setting one does not touch the
		/// other.
		/// </summary>
		private DS	m_WindowWidth; // Opt
		public DS WindowWidth{ get{return m_WindowWidth;} }

		public void Set_WindowWidth(string value)
		{
			m_WindowWidth.Empty();
			m_WindowWidth.Count = 1;
			m_WindowWidth[0] = value;
		}

		public string GetFirst_WindowWidth(string defaultValue)
		{
			if (m_WindowWidth.Count == 0)
				return defaultValue;
			return m_WindowWidth[0];
		}

		public string GetFirst_WindowWidth()
		{
			if (m_WindowWidth.Count == 0)
				throw new ApplicationException("WindowWidth is empty");
			return m_WindowWidth[0];
		}

		/// <summary>
		/// Optional LO element tagged (0x0028,0x1055).
		/// </summary>
		private LO	m_WindowCenterWidthExplanation; // Opt
		public LO WindowCenterWidthExplanation{ get{return m_WindowCenterWidthExplanation;} }

		public void Set_WindowCenterWidthExplanation(string value)
		{
			m_WindowCenterWidthExplanation.Empty();
			m_WindowCenterWidthExplanation.Count = 1;
			m_WindowCenterWidthExplanation[0] = value;
		}

		public string GetFirst_WindowCenterWidthExplanation(string defaultValue)
		{
			if (m_WindowCenterWidthExplanation.Count == 0)
				return defaultValue;
			return m_WindowCenterWidthExplanation[0];
		}

		public string GetFirst_WindowCenterWidthExplanation()
		{
			if (m_WindowCenterWidthExplanation.Count == 0)
				throw new ApplicationException("WindowCenterWidthExplanation is empty");
			return m_WindowCenterWidthExplanation[0];
		}

		/// <summary>
		/// Running Create here ensures every field object exists before any accessor, Read, DoWrite
		/// or Validate touches it. Copy depends on this because it starts from a freshly
		/// constructed module.
		/// </summary>
		public CDXImageModule()
		{
			Create();
		}

		/// <summary>
		/// Creates each element with its (group, element) tag and sets its Mandatory flag. These
		/// tag pairs match the group and element numbers that Read dispatches on; for example
		/// (0x0028,0x1052) here is the pair that ReadGroup0028 routes to m_RescaleIntercept through
		/// case 0x1052.
		/// </summary>
		private void Create()
		{
			// Calling Create again would replace each field with a new, empty element and drop
			// anything read or set before.
			m_ImageType = new CS(new DicomTag(0x0008,0x0008));
			m_ImageType.Mandatory = DataElement.Mandatories.Req;

			m_SamplesPerPixel = new US(new DicomTag(0x0028,0x0002));
			m_SamplesPerPixel.Mandatory = DataElement.Mandatories.Req;

			m_PhotometricInterpretation = new CS(new DicomTag(0x0028,0x0004));
			m_PhotometricInterpretation.Mandatory = DataElement.Mandatories.Req;

			m_BitsAllocated = new US(new DicomTag(0x0028,0x0100));
			m_BitsAllocated.Mandatory = DataElement.Mandatories.Req;

			m_BitsStored = new US(new DicomTag(0x0028,0x0101));
			m_BitsStored.Mandatory = DataElement.Mandatories.Req;

			m_HighBit = new US(new DicomTag(0x0028,0x0102));
			m_HighBit.Mandatory = DataElement.Mandatories.Req;

			m_PixelRepresentation = new US(new DicomTag(0x0028,0x0103));
			m_PixelRepresentation.Mandatory = DataElement.Mandatories.Req;

			m_PixelIntensityRelationship = new CS(new DicomTag(0x0028,0x1040));
			m_PixelIntensityRelationship.Mandatory = DataElement.Mandatories.Req;

			m_PixelIntensityRelationshipSign = new SS(new DicomTag(0x0028,0x1041));
			m_PixelIntensityRelationshipSign.Mandatory = DataElement.Mandatories.Req;

			m_RescaleIntercept = new DS(new DicomTag(0x0028,0x1052));
			m_RescaleIntercept.Mandatory = DataElement.Mandatories.Req;

			m_RescaleSlope = new DS(new DicomTag(0x0028,0x1053));
			m_RescaleSlope.Mandatory = DataElement.Mandatories.Req;

			m_RescaleType = new LO(new DicomTag(0x0028,0x1054));
			m_RescaleType.Mandatory = DataElement.Mandatories.Req;

			// Group 0x2050, unlike the group 0x0028 neighbours around it.
			m_PresentationLUTShape = new CS(new DicomTag(0x2050,0x0020));
			m_PresentationLUTShape.Mandatory = DataElement.Mandatories.Req;

			m_LossyImageCompression = new CS(new DicomTag(0x0028,0x2110));
			m_LossyImageCompression.Mandatory = DataElement.Mandatories.Req;

			// Optional from here on, except PatientOrientation and BurnedInAnnotation below, which
			// are Req.
			m_LossyImageCompressionRatio = new DS(new DicomTag(0x0028,0x2112));
			m_LossyImageCompressionRatio.Mandatory = DataElement.Mandatories.Optional;

			m_DerivationDescription = new ST(new DicomTag(0x0008,0x2111));
			m_DerivationDescription.Mandatory = DataElement.Mandatories.Optional;

			m_AcquisitionDeviceProcessingDescription = new LO(new DicomTag(0x0018,0x1400));
			m_AcquisitionDeviceProcessingDescription.Mandatory = DataElement.Mandatories.Optional;

			m_AcquisitionDeviceProcessingCode = new LO(new DicomTag(0x0018,0x1401));
			m_AcquisitionDeviceProcessingCode.Mandatory = DataElement.Mandatories.Optional;

			m_PatientOrientation = new CS(new DicomTag(0x0020,0x0020));
			m_PatientOrientation.Mandatory = DataElement.Mandatories.Req;

			m_CalibrationImage = new CS(new DicomTag(0x0050,0x0004));
			m_CalibrationImage.Mandatory = DataElement.Mandatories.Optional;

			m_BurnedInAnnotation = new CS(new DicomTag(0x0028,0x0301));
			m_BurnedInAnnotation.Mandatory = DataElement.Mandatories.Req;

			// The collection is created with no tag argument and no Mandatory assignment, unlike
			// every other field.
			m_VOILUTSequence	= new DXImageModule.VOILUTSequence.Collection();

			m_WindowCenter = new DS(new DicomTag(0x0028,0x1050));
			m_WindowCenter.Mandatory = DataElement.Mandatories.Optional;

			m_WindowWidth = new DS(new DicomTag(0x0028,0x1051));
			m_WindowWidth.Mandatory = DataElement.Mandatories.Optional;

			m_WindowCenterWidthExplanation = new LO(new DicomTag(0x0028,0x1055));
			m_WindowCenterWidthExplanation.Mandatory = DataElement.Mandatories.Optional;

		}

		/// <summary>
		/// Checks each element's value count through ValidateCount, and the sequence through its
		/// own Validate. The calls run in field order, so a failure in one of them stops the
		/// remaining checks from running.
		/// </summary>
		public void Validate()
		{
			m_ImageType.ValidateCount();
			m_SamplesPerPixel.ValidateCount();
			m_PhotometricInterpretation.ValidateCount();
			m_BitsAllocated.ValidateCount();
			m_BitsStored.ValidateCount();
			m_HighBit.ValidateCount();
			m_PixelRepresentation.ValidateCount();
			m_PixelIntensityRelationship.ValidateCount();
			m_PixelIntensityRelationshipSign.ValidateCount();
			m_RescaleIntercept.ValidateCount();
			m_RescaleSlope.ValidateCount();
			m_RescaleType.ValidateCount();
			m_PresentationLUTShape.ValidateCount();
			m_LossyImageCompression.ValidateCount();
			m_LossyImageCompressionRatio.ValidateCount();
			m_DerivationDescription.ValidateCount();
			m_AcquisitionDeviceProcessingDescription.ValidateCount();
			m_AcquisitionDeviceProcessingCode.ValidateCount();
			m_PatientOrientation.ValidateCount();
			m_CalibrationImage.ValidateCount();
			m_BurnedInAnnotation.ValidateCount();
			// The sequence uses Validate, not ValidateCount, so its items' contents are checked by
			// the collection's own code.
			m_VOILUTSequence.Validate();
			m_WindowCenter.ValidateCount();
			m_WindowWidth.ValidateCount();
			m_WindowCenterWidthExplanation.ValidateCount();
		}

		/// <summary>
		/// Walks every element of group 0x0008 and keeps only element numbers 0x0008 and 0x2111;
		/// others in the group fall through the switch untouched.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase item in group)
			{
				switch (item.Tag.Element)
				{
				case 0x0008:
					// Lists the element types accepted for this attribute. SetDataElement gets the
					// field by ref, so the call can replace the field object itself with data
					// taken from item.
					System.Type[] reqVRTypes_ImageType = { typeof(CS) };
					SetDataElement(ref m_ImageType, item, reqVRTypes_ImageType);
					break;
				case 0x2111:
					System.Type[] reqVRTypes_DerivationDescription = { typeof(ST) };
					SetDataElement(ref m_DerivationDescription, item, reqVRTypes_DerivationDescription);
					break;
				}
			}
		}

		/// <summary>
		/// Handles all group 0x0028 attributes of the module, 18 cases including the VOI LUT
		/// sequence. Elements with other numbers are ignored.
		/// </summary>
		private void ReadGroup0028(Group group)
		{
			foreach (DataElementBase item in group)
			{
				switch (item.Tag.Element)
				{
				// Each case is keyed on the element half of the tag only; the group half was
				// already decided by Read before this method was called.
				case 0x0002:
					System.Type[] reqVRTypes_SamplesPerPixel = { typeof(US) };
					SetDataElement(ref m_SamplesPerPixel, item, reqVRTypes_SamplesPerPixel);
					break;
				case 0x0004:
					System.Type[] reqVRTypes_PhotometricInterpretation = { typeof(CS) };
					SetDataElement(ref m_PhotometricInterpretation, item, reqVRTypes_PhotometricInterpretation);
					break;
				case 0x0100:
					System.Type[] reqVRTypes_BitsAllocated = { typeof(US) };
					SetDataElement(ref m_BitsAllocated, item, reqVRTypes_BitsAllocated);
					break;
				case 0x0101:
					System.Type[] reqVRTypes_BitsStored = { typeof(US) };
					SetDataElement(ref m_BitsStored, item, reqVRTypes_BitsStored);
					break;
				case 0x0102:
					System.Type[] reqVRTypes_HighBit = { typeof(US) };
					SetDataElement(ref m_HighBit, item, reqVRTypes_HighBit);
					break;
				case 0x0103:
					System.Type[] reqVRTypes_PixelRepresentation = { typeof(US) };
					SetDataElement(ref m_PixelRepresentation, item, reqVRTypes_PixelRepresentation);
					break;
				case 0x1040:
					System.Type[] reqVRTypes_PixelIntensityRelationship = { typeof(CS) };
					SetDataElement(ref m_PixelIntensityRelationship, item, reqVRTypes_PixelIntensityRelationship);
					break;
				case 0x1041:
					System.Type[] reqVRTypes_PixelIntensityRelationshipSign = { typeof(SS) };
					SetDataElement(ref m_PixelIntensityRelationshipSign, item, reqVRTypes_PixelIntensityRelationshipSign);
					break;
				case 0x1052:
					System.Type[] reqVRTypes_RescaleIntercept = { typeof(DS) };
					SetDataElement(ref m_RescaleIntercept, item, reqVRTypes_RescaleIntercept);
					break;
				case 0x1053:
					System.Type[] reqVRTypes_RescaleSlope = { typeof(DS) };
					SetDataElement(ref m_RescaleSlope, item, reqVRTypes_RescaleSlope);
					break;
				case 0x1054:
					System.Type[] reqVRTypes_RescaleType = { typeof(LO) };
					SetDataElement(ref m_RescaleType, item, reqVRTypes_RescaleType);
					break;
				case 0x0301:
					System.Type[] reqVRTypes_BurnedInAnnotation = { typeof(CS) };
					SetDataElement(ref m_BurnedInAnnotation, item, reqVRTypes_BurnedInAnnotation);
					break;
				case 0x2112:
					System.Type[] reqVRTypes_LossyImageCompressionRatio = { typeof(DS) };
					SetDataElement(ref m_LossyImageCompressionRatio, item, reqVRTypes_LossyImageCompressionRatio);
					break;
				case 0x2110:
					System.Type[] reqVRTypes_LossyImageCompression = { typeof(CS) };
					SetDataElement(ref m_LossyImageCompression, item, reqVRTypes_LossyImageCompression);
					break;
				// Element 0x3010 of group 0x0028 is the VOI LUT sequence and is read by the
				// collection, not by SetDataElement.
				case 0x3010:
					// An element at this tag that is not an SQ is skipped, leaving the collection
					// as it was.
					if (item as SQ == null)      break;
					m_VOILUTSequence.Read(item as SQ);
					break;
				// WindowCenter, WindowWidth and their explanation (0x1050, 0x1051, 0x1055) are
				// read here even though they sit below the sequence in field order.
				case 0x1050:
					System.Type[] reqVRTypes_WindowCenter = { typeof(DS) };
					SetDataElement(ref m_WindowCenter, item, reqVRTypes_WindowCenter);
					break;
				case 0x1051:
					System.Type[] reqVRTypes_WindowWidth = { typeof(DS) };
					SetDataElement(ref m_WindowWidth, item, reqVRTypes_WindowWidth);
					break;
				case 0x1055:
					System.Type[] reqVRTypes_WindowCenterWidthExplanation = { typeof(LO) };
					SetDataElement(ref m_WindowCenterWidthExplanation, item, reqVRTypes_WindowCenterWidthExplanation);
					break;
				}
			}
		}

		/// <summary>
		/// Only element 0x0020 of group 0x2050 is kept, and it fills PresentationLUTShape.
		/// </summary>
		private void ReadGroup2050(Group group)
		{
			foreach (DataElementBase item in group)
			{
				switch (item.Tag.Element)
				{
				case 0x0020:
					System.Type[] reqVRTypes_PresentationLUTShape = { typeof(CS) };
					SetDataElement(ref m_PresentationLUTShape, item, reqVRTypes_PresentationLUTShape);
					break;
				}
			}
		}

		/// <summary>
		/// Routes group 0x0018 elements 0x1400 and 0x1401 into the two acquisition device
		/// processing fields.
		/// </summary>
		private void ReadGroup0018(Group group)
		{
			foreach (DataElementBase item in group)
			{
				switch (item.Tag.Element)
				{
				case 0x1400:
					System.Type[] reqVRTypes_AcquisitionDeviceProcessingDescription = { typeof(LO) };
					SetDataElement(ref m_AcquisitionDeviceProcessingDescription, item, reqVRTypes_AcquisitionDeviceProcessingDescription);
					break;
				case 0x1401:
					System.Type[] reqVRTypes_AcquisitionDeviceProcessingCode = { typeof(LO) };
					SetDataElement(ref m_AcquisitionDeviceProcessingCode, item, reqVRTypes_AcquisitionDeviceProcessingCode);
					break;
				}
			}
		}

		/// <summary>
		/// Group 0x0020 shares element number 0x0020 with group 0x2050, which is why each group has
		/// its own method instead of one switch on element number alone.
		/// </summary>
		private void ReadGroup0020(Group group)
		{
			foreach (DataElementBase item in group)
			{
				switch (item.Tag.Element)
				{
				case 0x0020:
					System.Type[] reqVRTypes_PatientOrientation = { typeof(CS) };
					SetDataElement(ref m_PatientOrientation, item, reqVRTypes_PatientOrientation);
					break;
				}
			}
		}

		/// <summary>
		/// Group 0x0050 holds only CalibrationImage in this module.
		/// </summary>
		private void ReadGroup0050(Group group)
		{
			foreach (DataElementBase item in group)
			{
				switch (item.Tag.Element)
				{
				case 0x0004:
					System.Type[] reqVRTypes_CalibrationImage = { typeof(CS) };
					SetDataElement(ref m_CalibrationImage, item, reqVRTypes_CalibrationImage);
					break;
				}
			}
		}

		// 입력된 Dicom Message로 IOD를 구성한다.
		public override void Read(Sequence inputMsg)
		{
			// The base class reads first, then this class walks the same message again for its own
			// groups.
			base.Read(inputMsg);

			// Groups are dispatched by number to the matching ReadGroup method. Groups other than
			// 0x0008, 0x0028, 0x2050, 0x0018, 0x0020 and 0x0050 are passed over, and fields whose
			// tags are absent keep their earlier contents.
			foreach (Group g in inputMsg)
			{
				switch (g.GroupNumber)
				{
				case 0x0008:
					ReadGroup0008(g);
					break;
				case 0x0028:
					ReadGroup0028(g);
					break;
				case 0x2050:
					ReadGroup2050(g);
					break;
				case 0x0018:
					ReadGroup0018(g);
					break;
				case 0x0020:
					ReadGroup0020(g);
					break;
				case 0x0050:
					ReadGroup0050(g);
					break;
				}
			}
		}

		/// <summary>
		/// Writes each element after the base class's own output. An element is skipped when marked
		/// DontSend; otherwise it is written if it has values, or, when it has none, only if marked
		/// ReqEmpty.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);

			// Example: a Req ImageType with Count 0 passes the first test but fails the second, so
			// it is not written; a ReqEmpty element with Count 0 is written with no values, and an
			// Optional one with Count 1 is written.
			if (m_ImageType.Mandatory != DataElement.Mandatories.DontSend)
				if (m_ImageType.Mandatory == DataElement.Mandatories.ReqEmpty || m_ImageType.Count > 0)
					outputMsg.Add(m_ImageType, Sequence.DupFlag.Replace);

			if (m_SamplesPerPixel.Mandatory != DataElement.Mandatories.DontSend)
				if (m_SamplesPerPixel.Mandatory == DataElement.Mandatories.ReqEmpty || m_SamplesPerPixel.Count > 0)
					outputMsg.Add(m_SamplesPerPixel, Sequence.DupFlag.Replace);

			if (m_PhotometricInterpretation.Mandatory != DataElement.Mandatories.DontSend)
				if (m_PhotometricInterpretation.Mandatory == DataElement.Mandatories.ReqEmpty || m_PhotometricInterpretation.Count > 0)
					outputMsg.Add(m_PhotometricInterpretation, Sequence.DupFlag.Replace);

			if (m_BitsAllocated.Mandatory != DataElement.Mandatories.DontSend)
				if (m_BitsAllocated.Mandatory == DataElement.Mandatories.ReqEmpty || m_BitsAllocated.Count > 0)
					outputMsg.Add(m_BitsAllocated, Sequence.DupFlag.Replace);

			if (m_BitsStored.Mandatory != DataElement.Mandatories.DontSend)
				if (m_BitsStored.Mandatory == DataElement.Mandatories.ReqEmpty || m_BitsStored.Count > 0)
					outputMsg.Add(m_BitsStored, Sequence.DupFlag.Replace);

			if (m_HighBit.Mandatory != DataElement.Mandatories.DontSend)
				if (m_HighBit.Mandatory == DataElement.Mandatories.ReqEmpty || m_HighBit.Count > 0)
					outputMsg.Add(m_HighBit, Sequence.DupFlag.Replace);

			if (m_PixelRepresentation.Mandatory != DataElement.Mandatories.DontSend)
				if (m_PixelRepresentation.Mandatory == DataElement.Mandatories.ReqEmpty || m_PixelRepresentation.Count > 0)
					outputMsg.Add(m_PixelRepresentation, Sequence.DupFlag.Replace);

			if (m_PixelIntensityRelationship.Mandatory != DataElement.Mandatories.DontSend)
				if (m_PixelIntensityRelationship.Mandatory == DataElement.Mandatories.ReqEmpty || m_PixelIntensityRelationship.Count > 0)
					outputMsg.Add(m_PixelIntensityRelationship, Sequence.DupFlag.Replace);

			if (m_PixelIntensityRelationshipSign.Mandatory != DataElement.Mandatories.DontSend)
				if (m_PixelIntensityRelationshipSign.Mandatory == DataElement.Mandatories.ReqEmpty || m_PixelIntensityRelationshipSign.Count > 0)
					outputMsg.Add(m_PixelIntensityRelationshipSign, Sequence.DupFlag.Replace);

			if (m_RescaleIntercept.Mandatory != DataElement.Mandatories.DontSend)
				if (m_RescaleIntercept.Mandatory == DataElement.Mandatories.ReqEmpty || m_RescaleIntercept.Count > 0)
					outputMsg.Add(m_RescaleIntercept, Sequence.DupFlag.Replace);

			if (m_RescaleSlope.Mandatory != DataElement.Mandatories.DontSend)
				if (m_RescaleSlope.Mandatory == DataElement.Mandatories.ReqEmpty || m_RescaleSlope.Count > 0)
					outputMsg.Add(m_RescaleSlope, Sequence.DupFlag.Replace);

			if (m_RescaleType.Mandatory != DataElement.Mandatories.DontSend)
				if (m_RescaleType.Mandatory == DataElement.Mandatories.ReqEmpty || m_RescaleType.Count > 0)
					outputMsg.Add(m_RescaleType, Sequence.DupFlag.Replace);

			if (m_PresentationLUTShape.Mandatory != DataElement.Mandatories.DontSend)
				if (m_PresentationLUTShape.Mandatory == DataElement.Mandatories.ReqEmpty || m_PresentationLUTShape.Count > 0)
					outputMsg.Add(m_PresentationLUTShape, Sequence.DupFlag.Replace);

			if (m_LossyImageCompression.Mandatory != DataElement.Mandatories.DontSend)
				if (m_LossyImageCompression.Mandatory == DataElement.Mandatories.ReqEmpty || m_LossyImageCompression.Count > 0)
					outputMsg.Add(m_LossyImageCompression, Sequence.DupFlag.Replace);

			if (m_LossyImageCompressionRatio.Mandatory != DataElement.Mandatories.DontSend)
				if (m_LossyImageCompressionRatio.Mandatory == DataElement.Mandatories.ReqEmpty || m_LossyImageCompressionRatio.Count > 0)
					outputMsg.Add(m_LossyImageCompressionRatio, Sequence.DupFlag.Replace);

			if (m_DerivationDescription.Mandatory != DataElement.Mandatories.DontSend)
				if (m_DerivationDescription.Mandatory == DataElement.Mandatories.ReqEmpty || m_DerivationDescription.Count > 0)
					outputMsg.Add(m_DerivationDescription, Sequence.DupFlag.Replace);

			if (m_AcquisitionDeviceProcessingDescription.Mandatory != DataElement.Mandatories.DontSend)
				if (m_AcquisitionDeviceProcessingDescription.Mandatory == DataElement.Mandatories.ReqEmpty || m_AcquisitionDeviceProcessingDescription.Count > 0)
					outputMsg.Add(m_AcquisitionDeviceProcessingDescription, Sequence.DupFlag.Replace);

			if (m_AcquisitionDeviceProcessingCode.Mandatory != DataElement.Mandatories.DontSend)
				if (m_AcquisitionDeviceProcessingCode.Mandatory == DataElement.Mandatories.ReqEmpty || m_AcquisitionDeviceProcessingCode.Count > 0)
					outputMsg.Add(m_AcquisitionDeviceProcessingCode, Sequence.DupFlag.Replace);

			if (m_PatientOrientation.Mandatory != DataElement.Mandatories.DontSend)
				if (m_PatientOrientation.Mandatory == DataElement.Mandatories.ReqEmpty || m_PatientOrientation.Count > 0)
					outputMsg.Add(m_PatientOrientation, Sequence.DupFlag.Replace);

			if (m_CalibrationImage.Mandatory != DataElement.Mandatories.DontSend)
				if (m_CalibrationImage.Mandatory == DataElement.Mandatories.ReqEmpty || m_CalibrationImage.Count > 0)
					outputMsg.Add(m_CalibrationImage, Sequence.DupFlag.Replace);

			if (m_BurnedInAnnotation.Mandatory != DataElement.Mandatories.DontSend)
				if (m_BurnedInAnnotation.Mandatory == DataElement.Mandatories.ReqEmpty || m_BurnedInAnnotation.Count > 0)
					outputMsg.Add(m_BurnedInAnnotation, Sequence.DupFlag.Replace);

			// The sequence writes itself into outputMsg through its own Write rather than being
			// added as a single element, and it is subject to the same DontSend and ReqEmpty
			// tests.
			if (m_VOILUTSequence.Mandatory != DataElement.Mandatories.DontSend)
				if (m_VOILUTSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_VOILUTSequence.Count > 0)
					m_VOILUTSequence.Write(outputMsg);

			if (m_WindowCenter.Mandatory != DataElement.Mandatories.DontSend)
				if (m_WindowCenter.Mandatory == DataElement.Mandatories.ReqEmpty || m_WindowCenter.Count > 0)
					outputMsg.Add(m_WindowCenter, Sequence.DupFlag.Replace);

			if (m_WindowWidth.Mandatory != DataElement.Mandatories.DontSend)
				if (m_WindowWidth.Mandatory == DataElement.Mandatories.ReqEmpty || m_WindowWidth.Count > 0)
					outputMsg.Add(m_WindowWidth, Sequence.DupFlag.Replace);

			if (m_WindowCenterWidthExplanation.Mandatory != DataElement.Mandatories.DontSend)
				if (m_WindowCenterWidthExplanation.Mandatory == DataElement.Mandatories.ReqEmpty || m_WindowCenterWidthExplanation.Count > 0)
					outputMsg.Add(m_WindowCenterWidthExplanation, Sequence.DupFlag.Replace);

		}

		/// <summary>
		/// The base class copies its part first, then every field of to is replaced with a copy of
		/// this module's element, including its Mandatory flag as far as Copy keeps it. Returns to,
		/// so the call can be chained.
		/// </summary>
		public CDXImageModule CopyTo(CDXImageModule to)
		{
			base.CopyTo(to);

			// The cast is needed because Copy returns object; it holds as long as each element's
			// Copy returns its own type.
			to.m_ImageType = (CS)m_ImageType.Copy();
			to.m_SamplesPerPixel = (US)m_SamplesPerPixel.Copy();
			to.m_PhotometricInterpretation = (CS)m_PhotometricInterpretation.Copy();
			to.m_BitsAllocated = (US)m_BitsAllocated.Copy();
			to.m_BitsStored = (US)m_BitsStored.Copy();
			to.m_HighBit = (US)m_HighBit.Copy();
			to.m_PixelRepresentation = (US)m_PixelRepresentation.Copy();
			to.m_PixelIntensityRelationship = (CS)m_PixelIntensityRelationship.Copy();
			to.m_PixelIntensityRelationshipSign = (SS)m_PixelIntensityRelationshipSign.Copy();
			to.m_RescaleIntercept = (DS)m_RescaleIntercept.Copy();
			to.m_RescaleSlope = (DS)m_RescaleSlope.Copy();
			to.m_RescaleType = (LO)m_RescaleType.Copy();
			to.m_PresentationLUTShape = (CS)m_PresentationLUTShape.Copy();
			to.m_LossyImageCompression = (CS)m_LossyImageCompression.Copy();
			to.m_LossyImageCompressionRatio = (DS)m_LossyImageCompressionRatio.Copy();
			to.m_DerivationDescription = (ST)m_DerivationDescription.Copy();
			to.m_AcquisitionDeviceProcessingDescription = (LO)m_AcquisitionDeviceProcessingDescription.Copy();
			to.m_AcquisitionDeviceProcessingCode = (LO)m_AcquisitionDeviceProcessingCode.Copy();
			to.m_PatientOrientation = (CS)m_PatientOrientation.Copy();
			to.m_CalibrationImage = (CS)m_CalibrationImage.Copy();
			to.m_BurnedInAnnotation = (CS)m_BurnedInAnnotation.Copy();
			// No cast here, since the collection's Copy already returns the collection type.
			to.m_VOILUTSequence	= m_VOILUTSequence.Copy();
			to.m_WindowCenter = (DS)m_WindowCenter.Copy();
			to.m_WindowWidth = (DS)m_WindowWidth.Copy();
			to.m_WindowCenterWidthExplanation = (LO)m_WindowCenterWidthExplanation.Copy();
			return to;
		}

		/// <summary>
		/// Builds a fresh module, whose constructor runs Create, then overwrites all its fields
		/// through CopyTo.
		/// </summary>
		public override object Copy()
		{
			return CopyTo(new CDXImageModule());
		}

		/// <summary>
		/// Returns a text listing of every element in field order, each name on its own line
		/// indented by margin plus two spaces and followed by that element's own dump at the same
		/// indent.
		/// </summary>
		public string Dump(string margin)
		{
			// If any element's Dump throws, the partial text is dropped and the whole call returns
			// the error marker instead.
			try
			{
				StringBuilder stb = new StringBuilder();
				stb.Append(margin+"  ImageType\r\n");
				stb.Append(m_ImageType.Dump(margin+"  "));
				stb.Append(margin+"  SamplesPerPixel\r\n");
				stb.Append(m_SamplesPerPixel.Dump(margin+"  "));
				stb.Append(margin+"  PhotometricInterpretation\r\n");
				stb.Append(m_PhotometricInterpretation.Dump(margin+"  "));
				stb.Append(margin+"  BitsAllocated\r\n");
				stb.Append(m_BitsAllocated.Dump(margin+"  "));
				stb.Append(margin+"  BitsStored\r\n");
				stb.Append(m_BitsStored.Dump(margin+"  "));
				stb.Append(margin+"  HighBit\r\n");
				stb.Append(m_HighBit.Dump(margin+"  "));
				stb.Append(margin+"  PixelRepresentation\r\n");
				stb.Append(m_PixelRepresentation.Dump(margin+"  "));
				stb.Append(margin+"  PixelIntensityRelationship\r\n");
				stb.Append(m_PixelIntensityRelationship.Dump(margin+"  "));
				stb.Append(margin+"  PixelIntensityRelationshipSign\r\n");
				stb.Append(m_PixelIntensityRelationshipSign.Dump(margin+"  "));
				stb.Append(margin+"  RescaleIntercept\r\n");
				stb.Append(m_RescaleIntercept.Dump(margin+"  "));
				stb.Append(margin+"  RescaleSlope\r\n");
				stb.Append(m_RescaleSlope.Dump(margin+"  "));
				stb.Append(margin+"  RescaleType\r\n");
				stb.Append(m_RescaleType.Dump(margin+"  "));
				stb.Append(margin+"  PresentationLUTShape\r\n");
				stb.Append(m_PresentationLUTShape.Dump(margin+"  "));
				stb.Append(margin+"  LossyImageCompression\r\n");
				stb.Append(m_LossyImageCompression.Dump(margin+"  "));
				stb.Append(margin+"  LossyImageCompressionRatio\r\n");
				stb.Append(m_LossyImageCompressionRatio.Dump(margin+"  "));
				stb.Append(margin+"  DerivationDescription\r\n");
				stb.Append(m_DerivationDescription.Dump(margin+"  "));
				stb.Append(margin+"  AcquisitionDeviceProcessingDescription\r\n");
				stb.Append(m_AcquisitionDeviceProcessingDescription.Dump(margin+"  "));
				stb.Append(margin+"  AcquisitionDeviceProcessingCode\r\n");
				stb.Append(m_AcquisitionDeviceProcessingCode.Dump(margin+"  "));
				stb.Append(margin+"  PatientOrientation\r\n");
				stb.Append(m_PatientOrientation.Dump(margin+"  "));
				stb.Append(margin+"  CalibrationImage\r\n");
				stb.Append(m_CalibrationImage.Dump(margin+"  "));
				stb.Append(margin+"  BurnedInAnnotation\r\n");
				stb.Append(m_BurnedInAnnotation.Dump(margin+"  "));
				stb.Append(margin+"  VOILUTSequence\r\n");
				stb.Append(m_VOILUTSequence.Dump(margin+"  "));
				stb.Append(margin+"  WindowCenter\r\n");
				stb.Append(m_WindowCenter.Dump(margin+"  "));
				stb.Append(margin+"  WindowWidth\r\n");
				stb.Append(m_WindowWidth.Dump(margin+"  "));
				stb.Append(margin+"  WindowCenterWidthExplanation\r\n");
				stb.Append(m_WindowCenterWidthExplanation.Dump(margin+"  "));
				return stb.ToString();
			}
			catch (Exception ex)
			{
				// The exception is logged only when the subsystem's Error level is enabled, while
				// the marker string is returned either way, so Dump itself never throws.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))	LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}
	}
}

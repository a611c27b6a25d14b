/*
 * Holds the CT Image Module attributes as data element objects, one field per tag, and moves them
 * between a module object and a Sequence message. The constructor builds every element with its
 * tag and requirement level. Read walks the message's groups and routes each known element number
 * to its field. DoWrite adds the elements back to an output sequence, deciding per element from
 * its requirement level and value count. Per-attribute Set_ and GetFirst_ methods replace or read
 * one first value, and Validate, CopyTo, Copy and Dump handle all fields in the same fixed order.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using DataElement = LorbeRio.Common.Lib.DataElement;
using Group = LorbeRio.Common.Lib.DataElement.Group;

namespace LorbeRio.Common.Lib.IOD.Module
{
	////////////////////////////////////////////////////////////////
	// CCTImageModule Macro
	//
	// Table 10-1. Image Module (C.7.6.3.1.5)
	//
	//	Attribute Name								Tag			VR	VM	Type
	//	Image Type									(0008,0008)	CS	1-n	Req
	//	Samples per Pixel							(0028,0002)	US	1	Req
	//	Photometric Interpretation					(0028,0004)	CS	1	Req
	//	Bits Allocated								(0028,0100)	US	1	Req
	//	Bits Stored									(0028,0101)	US	1	Req
	//	High Bit									(0028,0102)	US	1	Req
	//	Rescale Intercept							(0028,1052)	DS	1	Req
	//	Rescale Slope								(0028,1053)	DS	1	Req
	//	KVP											(0018,0060)	DS	1	Req-Empty
	//	Acquisition Number							(0020,0012)	IS	1	Req-Empty
	//	Scan Options								(0018,0022)	CS	1-n	User Opt (O)
	//	Data Collection Diameter					(0018,0090)	DS	1	User Opt (O)
	//	Reconstruction Diameter						(0018,1100)	DS	1	User Opt (O)
	//	Distance Source to Detector					(0018,1110)	DS	1	User Opt (O)
	//	Distance Source to Patient					(0018,1111)	DS	1	User Opt (O)
	//	Gantry/Detector Tilt						(0018,1120)	DS	1	User Opt (O)
	//	Table Height								(0018,1130)	DS	1	User Opt (O)
	//	Rotation Direction							(0018,1140)	CS	1	User Opt (O)
	//	Exposure Time								(0018,1150)	IS	1	User Opt (O)
	//	X-Ray Tube Current							(0018,1151)	IS	1	User Opt (O)
	//	Exposure									(0018,1152)	IS	1	User Opt (O)
	//  Exposure in uAs								(0018,1153) IS  1   User Opt (O)
	//	Filter Type									(0018,1160)	SH	1	User Opt (O)
	//	Generator Power								(0018,1170)	IS	1	User Opt (O)
	//	Focal Spots									(0018,1190)	DS	1	User Opt (O)
	//	Convolution Kernel							(0018,1210)	SH	1	User Opt (O)
	//	Revolution Time								(0018,9305)	FD	1	User Opt (O)
	//	Single Collimation Width					(0018,9306)	FD	1	User Opt (O)
	//	Total Collimation Width						(0018,9307)	FD	1	User Opt (O)
	//	Table Speed									(0018,9309)	FD	1	User Opt (O)
	//	Table Feed Per Rotation						(0018,9310)	FD	1	User Opt (O)
	//	Spiral Pitch Factor							(0018,9311)	FD	1	User Opt (O)
	//	Exposure Modulation Type					(0018,9323)	CS	1	User Opt (O)
	//	Estimated Dose Saving						(0018,9324)	FD	1	User Opt (O)
	//  CTDIvol                                     (0018,9345) FD  1   User Opt (O)
	////////////////////////////////////////////////////////////////
	public class CCTImageModule : IODModuleBase
	{
		/// <summary>
		/// Each field holds one attribute of the table above as a data element object whose tag and
		/// requirement level are set in Create. Its class fixes the .NET type its Set_ and
		/// GetFirst_ methods use: String for CS, DS, IS and SH, UInt16 for US, and double for FD.
		/// </summary>
		private CS m_ImageType;
		private US m_SamplesPerPixel;
		private CS m_PhotometricInterpretation;
		private US m_BitsAllocated;
		private US m_BitsStored;
		private US m_HighBit;
		private DS m_RescaleIntercept;
		private DS m_RescaleSlope;
		/// <summary>
		/// KVP and the acquisition number below are the two fields Create marks ReqEmpty, which
		/// makes DoWrite emit them even when they hold no value.
		/// </summary>
		private DS m_KVP;
		private IS m_AcquisitionNumber;
		/// <summary>
		/// Scan Options and every field after it are created as Optional, so DoWrite leaves them
		/// out of the output while they hold no value.
		/// </summary>
		private CS m_ScanOptions;
		private DS m_DataCollectionDiameter;
		private DS m_ReconstructionDiameter;
		private DS m_DistanceSourceToDetector;
		private DS m_DistanceSourceToPatient;
		private DS m_GantryDetectorTilt;
		private DS m_TableHeight;
		private CS m_RotationDirection;
		private IS m_ExposureTime;
		private IS m_XRayTubeCurrent;
		private IS m_Exposure;
		private IS m_ExposureInUAs;
		private SH m_FilterType;
		private IS m_GeneratorPower;
		private DS m_FocalSpots;
		private SH m_ConvolutionKernel;
		/// <summary>
		/// Most fields from here on are FD and move doubles rather than strings; Exposure
		/// Modulation Type is the one CS field among them.
		/// </summary>
		private FD m_RevolutionTime;
		private FD m_SingleCollimationWidth;
		private FD m_TotalCollimationWidth;
		private FD m_TableSpeed;
		private FD m_TableFeedPerRotation;
		private FD m_SpiralPitchFactor;
		private CS m_ExposureModulationType;
		private FD m_EstimatedDoseSaving;
		private FD m_CTDIvol;

		////////////////////////////////////////////////////////////////
		// Image Type
		////////////////////////////////////////////////////////////////
		public CS ImageType
		{
			// Returns the element object itself rather than a value; use GetFirst_ImageType for
			// the first string. Image Type is 1-n in the table, and this getter is the only member
			// here that reaches values past index 0.
			get { return this.m_ImageType; }
		}

		/// <summary>
		/// Replaces whatever values Image Type held with exactly one: the element is emptied, sized
		/// to one slot, then slot 0 is filled. A multi-valued Image Type therefore cannot be built
		/// with this method. Calling it with "ORIGINAL" on an element that held two values leaves
		/// only "ORIGINAL".
		/// </summary>
		public void Set_ImageType(String value)
		{
			this.m_ImageType.Empty();
			this.m_ImageType.Count = 1;
			this.m_ImageType[0] = value;
		}

		/// <summary>
		/// Returns value 0, or the caller's fallback when Count is 0. For an element holding the
		/// two values ORIGINAL and PRIMARY, this yields "ORIGINAL" and ignores the rest.
		/// </summary>
		public String GetFirst_ImageType(String defaultValue)
		{
			if(this.m_ImageType.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ImageType[0];
		}

		/// <summary>
		/// Same lookup as the overload above, but a Count of 0 raises ApplicationException instead
		/// of returning a fallback. Callers that cannot go on without Image Type get an error
		/// rather than an invented value.
		/// </summary>
		public String GetFirst_ImageType()
		{
			if (this.m_ImageType.Count == 0)
			{
				throw new System.ApplicationException("ImageType is empty");
			}
			return this.m_ImageType[0];
		}

		////////////////////////////////////////////////////////////////
		// Samples per Pixel
		////////////////////////////////////////////////////////////////
		public US SamplesPerPixel
		{
			// Element for tag (0028,0002), created as Req. ReadGroup0028 fills it from element
			// 0x0002 of group 0x0028.
			get { return this.m_SamplesPerPixel; }
		}

		/// <summary>
		/// The value is a UInt16, so nothing above 65535 can reach this element through the setter.
		/// Any earlier values are dropped before the single slot is filled.
		/// </summary>
		public void Set_SamplesPerPixel(UInt16 value)
		{
			this.m_SamplesPerPixel.Empty();
			this.m_SamplesPerPixel.Count = 1;
			this.m_SamplesPerPixel[0] = value;
		}

		/// <summary>
		/// Example: with Count 0, GetFirst_SamplesPerPixel(1) returns 1; after
		/// Set_SamplesPerPixel(3) it returns 3 whatever the fallback.
		/// </summary>
		public UInt16 GetFirst_SamplesPerPixel(UInt16 defaultValue)
		{
			if(this.m_SamplesPerPixel.Count == 0)
			{
				return defaultValue;
			}
			return this.m_SamplesPerPixel[0];
		}

		/// <summary>
		/// The throw depends only on Count being 0. Being Req in Create does not by itself give the
		/// element a value.
		/// </summary>
		public UInt16 GetFirst_SamplesPerPixel()
		{
			if (this.m_SamplesPerPixel.Count == 0)
			{
				throw new System.ApplicationException("SamplesPerPixel is empty");
			}
			return this.m_SamplesPerPixel[0];
		}

		////////////////////////////////////////////////////////////////
		// Photometric Interpretation
		////////////////////////////////////////////////////////////////
		public CS PhotometricInterpretation
		{
			// Tag (0028,0004), a CS element created as Req and filled by ReadGroup0028 from
			// element 0x0004.
			get { return this.m_PhotometricInterpretation; }
		}

		/// <summary>
		/// The string is stored as given; this class does no trimming, case change or check against
		/// a list of allowed terms.
		/// </summary>
		public void Set_PhotometricInterpretation(String value)
		{
			this.m_PhotometricInterpretation.Empty();
			this.m_PhotometricInterpretation.Count = 1;
			this.m_PhotometricInterpretation[0] = value;
		}

		/// <summary>
		/// Example: GetFirst_PhotometricInterpretation("MONOCHROME2") returns "MONOCHROME2" only
		/// while the element is empty; once a value is read or set, that value wins.
		/// </summary>
		public String GetFirst_PhotometricInterpretation(String defaultValue)
		{
			if(this.m_PhotometricInterpretation.Count == 0)
			{
				return defaultValue;
			}
			return this.m_PhotometricInterpretation[0];
		}

		/// <summary>
		/// Throws when nothing was read or set. Prefer the overload with a fallback where a missing
		/// value is acceptable.
		/// </summary>
		public String GetFirst_PhotometricInterpretation()
		{
			if (this.m_PhotometricInterpretation.Count == 0)
			{
				throw new System.ApplicationException("PhotometricInterpretation is empty");
			}
			return this.m_PhotometricInterpretation[0];
		}

		////////////////////////////////////////////////////////////////
		// Bits Allocated
		////////////////////////////////////////////////////////////////
		public US BitsAllocated
		{
			// Tag (0028,0100), US, Req. Bits Allocated, Bits Stored and High Bit are three
			// separate elements that nothing in this class keeps consistent with each other.
			get { return this.m_BitsAllocated; }
		}

		/// <summary>
		/// Stores one UInt16. Example of a consistent trio is Bits Allocated 16, Bits Stored 12 and
		/// High Bit 11, but any mix is accepted here.
		/// </summary>
		public void Set_BitsAllocated(UInt16 value)
		{
			this.m_BitsAllocated.Empty();
			this.m_BitsAllocated.Count = 1;
			this.m_BitsAllocated[0] = value;
		}

		/// <summary>
		/// Returns the fallback only when Count is 0, so a stored 0 is returned as 0, not replaced
		/// by the fallback.
		/// </summary>
		public UInt16 GetFirst_BitsAllocated(UInt16 defaultValue)
		{
			if(this.m_BitsAllocated.Count == 0)
			{
				return defaultValue;
			}
			return this.m_BitsAllocated[0];
		}

		public UInt16 GetFirst_BitsAllocated()
		{
			if (this.m_BitsAllocated.Count == 0)
			{
				throw new System.ApplicationException("BitsAllocated is empty");
			}
			return this.m_BitsAllocated[0];
		}

		////////////////////////////////////////////////////////////////
		// Bits Stored
		////////////////////////////////////////////////////////////////
		public US BitsStored
		{
			// Tag (0028,0101), US, Req, read from element 0x0101 of group 0x0028.
			get { return this.m_BitsStored; }
		}

		/// <summary>
		/// Nothing here checks the new value against Bits Allocated or High Bit; setting 12 while
		/// Bits Allocated is 8 is stored as is.
		/// </summary>
		public void Set_BitsStored(UInt16 value)
		{
			this.m_BitsStored.Empty();
			this.m_BitsStored.Count = 1;
			this.m_BitsStored[0] = value;
		}

		public UInt16 GetFirst_BitsStored(UInt16 defaultValue)
		{
			if(this.m_BitsStored.Count == 0)
			{
				return defaultValue;
			}
			return this.m_BitsStored[0];
		}

		public UInt16 GetFirst_BitsStored()
		{
			if (this.m_BitsStored.Count == 0)
			{
				throw new System.ApplicationException("BitsStored is empty");
			}
			return this.m_BitsStored[0];
		}

		////////////////////////////////////////////////////////////////
		// High Bit
		////////////////////////////////////////////////////////////////
		public US HighBit
		{
			// Tag (0028,0102), US, Req, read from element 0x0102.
			get { return this.m_HighBit; }
		}

		/// <summary>
		/// High Bit is normally Bits Stored minus one, for example 11 for 12 stored bits. This
		/// setter neither derives nor checks that.
		/// </summary>
		public void Set_HighBit(UInt16 value)
		{
			this.m_HighBit.Empty();
			this.m_HighBit.Count = 1;
			this.m_HighBit[0] = value;
		}

		public UInt16 GetFirst_HighBit(UInt16 defaultValue)
		{
			if(this.m_HighBit.Count == 0)
			{
				return defaultValue;
			}
			return this.m_HighBit[0];
		}

		public UInt16 GetFirst_HighBit()
		{
			if (this.m_HighBit.Count == 0)
			{
				throw new System.ApplicationException("HighBit is empty");
			}
			return this.m_HighBit[0];
		}

		////////////////////////////////////////////////////////////////
		// Rescale Intercept
		////////////////////////////////////////////////////////////////
		public DS RescaleIntercept
		{
			// Tag (0028,1052), DS, Req. The value travels as text, and ReadGroup0028 routes
			// element 0x1052 here.
			get { return this.m_RescaleIntercept; }
		}

		/// <summary>
		/// A value such as "-1024" is kept as text. Callers parse it themselves, and nothing in
		/// this class combines it with Rescale Slope.
		/// </summary>
		public void Set_RescaleIntercept(String value)
		{
			this.m_RescaleIntercept.Empty();
			this.m_RescaleIntercept.Count = 1;
			this.m_RescaleIntercept[0] = value;
		}

		/// <summary>
		/// The fallback is also a string, so a caller wanting a number must parse whichever of the
		/// two strings is returned.
		/// </summary>
		public String GetFirst_RescaleIntercept(String defaultValue)
		{
			if(this.m_RescaleIntercept.Count == 0)
			{
				return defaultValue;
			}
			return this.m_RescaleIntercept[0];
		}

		public String GetFirst_RescaleIntercept()
		{
			if (this.m_RescaleIntercept.Count == 0)
			{
				throw new System.ApplicationException("RescaleIntercept is empty");
			}
			return this.m_RescaleIntercept[0];
		}

		////////////////////////////////////////////////////////////////
		// Rescale Slope
		////////////////////////////////////////////////////////////////
		public DS RescaleSlope
		{
			// Tag (0028,1053), DS, Req, routed from element 0x1053 of group 0x0028.
			get { return this.m_RescaleSlope; }
		}

		/// <summary>
		/// Stores the slope text unchanged. For example, "1" is stored as the one-character string,
		/// not as a number.
		/// </summary>
		public void Set_RescaleSlope(String value)
		{
			this.m_RescaleSlope.Empty();
			this.m_RescaleSlope.Count = 1;
			this.m_RescaleSlope[0] = value;
		}

		public String GetFirst_RescaleSlope(String defaultValue)
		{
			if(this.m_RescaleSlope.Count == 0)
			{
				return defaultValue;
			}
			return this.m_RescaleSlope[0];
		}

		public String GetFirst_RescaleSlope()
		{
			if (this.m_RescaleSlope.Count == 0)
			{
				throw new System.ApplicationException("RescaleSlope is empty");
			}
			return this.m_RescaleSlope[0];
		}

		////////////////////////////////////////////////////////////////
		// KVP
		////////////////////////////////////////////////////////////////
		public DS KVP
		{
			// Tag (0018,0060). It is listed among the upper rows but is read in ReadGroup0018, not
			// with the 0x0028 attributes, and is created as ReqEmpty.
			get { return this.m_KVP; }
		}

		/// <summary>
		/// After this call Count is 1, so DoWrite writes KVP with this value instead of as an empty
		/// element.
		/// </summary>
		public void Set_KVP(String value)
		{
			this.m_KVP.Empty();
			this.m_KVP.Count = 1;
			this.m_KVP[0] = value;
		}

		/// <summary>
		/// An empty KVP is a normal state for a ReqEmpty element, so this fallback overload is the
		/// one to use when KVP may be absent.
		/// </summary>
		public String GetFirst_KVP(String defaultValue)
		{
			if(this.m_KVP.Count == 0)
			{
				return defaultValue;
			}
			return this.m_KVP[0];
		}

		/// <summary>
		/// KVP may legitimately be written empty, yet this overload throws in exactly that state.
		/// </summary>
		public String GetFirst_KVP()
		{
			if (this.m_KVP.Count == 0)
			{
				throw new System.ApplicationException("KVP is empty");
			}
			return this.m_KVP[0];
		}

		////////////////////////////////////////////////////////////////
		// Acquisition Number
		////////////////////////////////////////////////////////////////
		public IS AcquisitionNumber
		{
			// Tag (0020,0012), IS, ReqEmpty. It is the only attribute read from group 0x0020, via
			// ReadGroup0020.
			get { return this.m_AcquisitionNumber; }
		}

		/// <summary>
		/// IS values are kept as strings, so an acquisition number is passed as "1", not 1, and is
		/// not checked to be an integer here.
		/// </summary>
		public void Set_AcquisitionNumber(String value)
		{
			this.m_AcquisitionNumber.Empty();
			this.m_AcquisitionNumber.Count = 1;
			this.m_AcquisitionNumber[0] = value;
		}

		public String GetFirst_AcquisitionNumber(String defaultValue)
		{
			if(this.m_AcquisitionNumber.Count == 0)
			{
				return defaultValue;
			}
			return this.m_AcquisitionNumber[0];
		}

		/// <summary>
		/// Throws for Count 0, which DoWrite still treats as writable because the element is
		/// ReqEmpty.
		/// </summary>
		public String GetFirst_AcquisitionNumber()
		{
			if (this.m_AcquisitionNumber.Count == 0)
			{
				throw new System.ApplicationException("AcquisitionNumber is empty");
			}
			return this.m_AcquisitionNumber[0];
		}

		////////////////////////////////////////////////////////////////
		// Scan Options
		////////////////////////////////////////////////////////////////
		public CS ScanOptions
		{
			// Tag (0018,0022), CS, Optional, 1-n in the table. As with Image Type, the setter
			// keeps a single value, so further values can only be handled through this element.
			get { return this.m_ScanOptions; }
		}

		/// <summary>
		/// Leaves exactly one scan option. Earlier values, however many there were, are discarded.
		/// </summary>
		public void Set_ScanOptions(String value)
		{
			this.m_ScanOptions.Empty();
			this.m_ScanOptions.Count = 1;
			this.m_ScanOptions[0] = value;
		}

		/// <summary>
		/// Returns only the first option. With two options stored, the second is never returned by
		/// either GetFirst_ overload.
		/// </summary>
		public String GetFirst_ScanOptions(String defaultValue)
		{
			if(this.m_ScanOptions.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ScanOptions[0];
		}

		public String GetFirst_ScanOptions()
		{
			if (this.m_ScanOptions.Count == 0)
			{
				throw new System.ApplicationException("ScanOptions is empty");
			}
			return this.m_ScanOptions[0];
		}

		////////////////////////////////////////////////////////////////
		// Data Collection Diameter
		////////////////////////////////////////////////////////////////
		public DS DataCollectionDiameter
		{
			// Tag (0018,0090), DS, Optional, from element 0x0090 of group 0x0018. DoWrite skips it
			// while empty.
			get { return this.m_DataCollectionDiameter; }
		}

		/// <summary>
		/// Stores the diameter as text. Any unit or number format is the caller's concern.
		/// </summary>
		public void Set_DataCollectionDiameter(String value)
		{
			this.m_DataCollectionDiameter.Empty();
			this.m_DataCollectionDiameter.Count = 1;
			this.m_DataCollectionDiameter[0] = value;
		}

		public String GetFirst_DataCollectionDiameter(String defaultValue)
		{
			if(this.m_DataCollectionDiameter.Count == 0)
			{
				return defaultValue;
			}
			return this.m_DataCollectionDiameter[0];
		}

		public String GetFirst_DataCollectionDiameter()
		{
			if (this.m_DataCollectionDiameter.Count == 0)
			{
				throw new System.ApplicationException("DataCollectionDiameter is empty");
			}
			return this.m_DataCollectionDiameter[0];
		}

		////////////////////////////////////////////////////////////////
		// Reconstruction Diameter
		////////////////////////////////////////////////////////////////
		public DS ReconstructionDiameter
		{
			// Tag (0018,1100), DS, Optional, from element 0x1100.
			get { return this.m_ReconstructionDiameter; }
		}

		/// <summary>
		/// Setting a value is what makes this Optional element appear in DoWrite output.
		/// </summary>
		public void Set_ReconstructionDiameter(String value)
		{
			this.m_ReconstructionDiameter.Empty();
			this.m_ReconstructionDiameter.Count = 1;
			this.m_ReconstructionDiameter[0] = value;
		}

		public String GetFirst_ReconstructionDiameter(String defaultValue)
		{
			if(this.m_ReconstructionDiameter.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ReconstructionDiameter[0];
		}

		public String GetFirst_ReconstructionDiameter()
		{
			if (this.m_ReconstructionDiameter.Count == 0)
			{
				throw new System.ApplicationException("ReconstructionDiameter is empty");
			}
			return this.m_ReconstructionDiameter[0];
		}

		////////////////////////////////////////////////////////////////
		// Distance Source to Detector
		////////////////////////////////////////////////////////////////
		public DS DistanceSourceToDetector
		{
			// Tag (0018,1110), DS, Optional, from element 0x1110 of group 0x0018.
			get { return this.m_DistanceSourceToDetector; }
		}

		/// <summary>
		/// Text in, text stored. There is no relation check against Distance Source to Patient.
		/// </summary>
		public void Set_DistanceSourceToDetector(String value)
		{
			this.m_DistanceSourceToDetector.Empty();
			this.m_DistanceSourceToDetector.Count = 1;
			this.m_DistanceSourceToDetector[0] = value;
		}

		public String GetFirst_DistanceSourceToDetector(String defaultValue)
		{
			if(this.m_DistanceSourceToDetector.Count == 0)
			{
				return defaultValue;
			}
			return this.m_DistanceSourceToDetector[0];
		}

		public String GetFirst_DistanceSourceToDetector()
		{
			if (this.m_DistanceSourceToDetector.Count == 0)
			{
				throw new System.ApplicationException("DistanceSourceToDetector is empty");
			}
			return this.m_DistanceSourceToDetector[0];
		}

		////////////////////////////////////////////////////////////////
		// Distance Source to Patient
		////////////////////////////////////////////////////////////////
		public DS DistanceSourceToPatient
		{
			// Tag (0018,1111), DS, Optional, from element 0x1111. Element numbers 0x1110 and
			// 0x1111 go to different fields even though they are adjacent.
			get { return this.m_DistanceSourceToPatient; }
		}

		/// <summary>
		/// Replaces any earlier distance with the single given string.
		/// </summary>
		public void Set_DistanceSourceToPatient(String value)
		{
			this.m_DistanceSourceToPatient.Empty();
			this.m_DistanceSourceToPatient.Count = 1;
			this.m_DistanceSourceToPatient[0] = value;
		}

		public String GetFirst_DistanceSourceToPatient(String defaultValue)
		{
			if(this.m_DistanceSourceToPatient.Count == 0)
			{
				return defaultValue;
			}
			return this.m_DistanceSourceToPatient[0];
		}

		public String GetFirst_DistanceSourceToPatient()
		{
			if (this.m_DistanceSourceToPatient.Count == 0)
			{
				throw new System.ApplicationException("DistanceSourceToPatient is empty");
			}
			return this.m_DistanceSourceToPatient[0];
		}

		////////////////////////////////////////////////////////////////
		// Gantry/Detector Tilt
		////////////////////////////////////////////////////////////////
		public DS GantryDetectorTilt
		{
			// Tag (0018,1120), DS, Optional, from element 0x1120.
			get { return this.m_GantryDetectorTilt; }
		}

		/// <summary>
		/// A tilt such as "-15" is kept as the given text. No numeric range is applied here.
		/// </summary>
		public void Set_GantryDetectorTilt(String value)
		{
			this.m_GantryDetectorTilt.Empty();
			this.m_GantryDetectorTilt.Count = 1;
			this.m_GantryDetectorTilt[0] = value;
		}

		public String GetFirst_GantryDetectorTilt(String defaultValue)
		{
			if(this.m_GantryDetectorTilt.Count == 0)
			{
				return defaultValue;
			}
			return this.m_GantryDetectorTilt[0];
		}

		public String GetFirst_GantryDetectorTilt()
		{
			if (this.m_GantryDetectorTilt.Count == 0)
			{
				throw new System.ApplicationException("GantryDetectorTilt is empty");
			}
			return this.m_GantryDetectorTilt[0];
		}

		////////////////////////////////////////////////////////////////
		// Table Height
		////////////////////////////////////////////////////////////////
		public DS TableHeight
		{
			// Tag (0018,1130), DS, Optional, from element 0x1130.
			get { return this.m_TableHeight; }
		}

		/// <summary>
		/// Stores the height as text and makes the element non-empty for DoWrite.
		/// </summary>
		public void Set_TableHeight(String value)
		{
			this.m_TableHeight.Empty();
			this.m_TableHeight.Count = 1;
			this.m_TableHeight[0] = value;
		}

		public String GetFirst_TableHeight(String defaultValue)
		{
			if(this.m_TableHeight.Count == 0)
			{
				return defaultValue;
			}
			return this.m_TableHeight[0];
		}

		public String GetFirst_TableHeight()
		{
			if (this.m_TableHeight.Count == 0)
			{
				throw new System.ApplicationException("TableHeight is empty");
			}
			return this.m_TableHeight[0];
		}

		////////////////////////////////////////////////////////////////
		// Rotation Direction
		////////////////////////////////////////////////////////////////
		public CS RotationDirection
		{
			// Tag (0018,1140), CS, Optional, from element 0x1140.
			get { return this.m_RotationDirection; }
		}

		/// <summary>
		/// The string is kept as given. No check against allowed direction terms is made in this
		/// class.
		/// </summary>
		public void Set_RotationDirection(String value)
		{
			this.m_RotationDirection.Empty();
			this.m_RotationDirection.Count = 1;
			this.m_RotationDirection[0] = value;
		}

		public String GetFirst_RotationDirection(String defaultValue)
		{
			if(this.m_RotationDirection.Count == 0)
			{
				return defaultValue;
			}
			return this.m_RotationDirection[0];
		}

		public String GetFirst_RotationDirection()
		{
			if (this.m_RotationDirection.Count == 0)
			{
				throw new System.ApplicationException("RotationDirection is empty");
			}
			return this.m_RotationDirection[0];
		}

		////////////////////////////////////////////////////////////////
		// Exposure Time
		////////////////////////////////////////////////////////////////
		public IS ExposureTime
		{
			// Tag (0018,1150), IS, Optional, from element 0x1150. The four exposure fields that
			// follow use element numbers 0x1150 to 0x1153 in order.
			get { return this.m_ExposureTime; }
		}

		/// <summary>
		/// IS text, so "500" rather than 500. Not checked to be an integer here.
		/// </summary>
		public void Set_ExposureTime(String value)
		{
			this.m_ExposureTime.Empty();
			this.m_ExposureTime.Count = 1;
			this.m_ExposureTime[0] = value;
		}

		public String GetFirst_ExposureTime(String defaultValue)
		{
			if(this.m_ExposureTime.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ExposureTime[0];
		}

		public String GetFirst_ExposureTime()
		{
			if (this.m_ExposureTime.Count == 0)
			{
				throw new System.ApplicationException("ExposureTime is empty");
			}
			return this.m_ExposureTime[0];
		}

		////////////////////////////////////////////////////////////////
		// X-Ray Tube Current
		////////////////////////////////////////////////////////////////
		public IS XRayTubeCurrent
		{
			// Tag (0018,1151), IS, Optional, from element 0x1151.
			get { return this.m_XRayTubeCurrent; }
		}

		/// <summary>
		/// Stored as text. Nothing links it to Exposure Time or Exposure in this class.
		/// </summary>
		public void Set_XRayTubeCurrent(String value)
		{
			this.m_XRayTubeCurrent.Empty();
			this.m_XRayTubeCurrent.Count = 1;
			this.m_XRayTubeCurrent[0] = value;
		}

		public String GetFirst_XRayTubeCurrent(String defaultValue)
		{
			if(this.m_XRayTubeCurrent.Count == 0)
			{
				return defaultValue;
			}
			return this.m_XRayTubeCurrent[0];
		}

		public String GetFirst_XRayTubeCurrent()
		{
			if (this.m_XRayTubeCurrent.Count == 0)
			{
				throw new System.ApplicationException("XRayTubeCurrent is empty");
			}
			return this.m_XRayTubeCurrent[0];
		}

		////////////////////////////////////////////////////////////////
		// Exposure
		////////////////////////////////////////////////////////////////
		public IS Exposure
		{
			// Tag (0018,1152), IS, Optional, from element 0x1152.
			get { return this.m_Exposure; }
		}

		/// <summary>
		/// Replaces any earlier value with one string.
		/// </summary>
		public void Set_Exposure(String value)
		{
			this.m_Exposure.Empty();
			this.m_Exposure.Count = 1;
			this.m_Exposure[0] = value;
		}

		public String GetFirst_Exposure(String defaultValue)
		{
			if(this.m_Exposure.Count == 0)
			{
				return defaultValue;
			}
			return this.m_Exposure[0];
		}

		public String GetFirst_Exposure()
		{
			if (this.m_Exposure.Count == 0)
			{
				throw new System.ApplicationException("Exposure is empty");
			}
			return this.m_Exposure[0];
		}

		////////////////////////////////////////////////////////////////
		// ExposureInUAs
		////////////////////////////////////////////////////////////////
		public IS ExposureInUAs
		{
			// Tag (0018,1153), IS, Optional, from element 0x1153. It is a separate element from
			// Exposure and is not derived from it here.
			get { return this.m_ExposureInUAs; }
		}

		/// <summary>
		/// Stored independently of Exposure. Setting one leaves the other unchanged.
		/// </summary>
		public void Set_ExposureInUAs(String value)
		{
			this.m_ExposureInUAs.Empty();
			this.m_ExposureInUAs.Count = 1;
			this.m_ExposureInUAs[0] = value;
		}

		public String GetFirst_ExposureInUAs(String defaultValue)
		{
			if(this.m_ExposureInUAs.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ExposureInUAs[0];
		}

		public String GetFirst_ExposureInUAs()
		{
			if (this.m_ExposureInUAs.Count == 0)
			{
				throw new System.ApplicationException("ExposureInUAs is empty");
			}
			return this.m_ExposureInUAs[0];
		}
		////////////////////////////////////////////////////////////////
		// Filter Type
		////////////////////////////////////////////////////////////////
		public SH FilterType
		{
			// Tag (0018,1160), SH, Optional, from element 0x1160.
			get { return this.m_FilterType; }
		}

		/// <summary>
		/// SH text stored as given. No length limit is enforced by this class.
		/// </summary>
		public void Set_FilterType(String value)
		{
			this.m_FilterType.Empty();
			this.m_FilterType.Count = 1;
			this.m_FilterType[0] = value;
		}

		public String GetFirst_FilterType(String defaultValue)
		{
			if(this.m_FilterType.Count == 0)
			{
				return defaultValue;
			}
			return this.m_FilterType[0];
		}

		public String GetFirst_FilterType()
		{
			if (this.m_FilterType.Count == 0)
			{
				throw new System.ApplicationException("FilterType is empty");
			}
			return this.m_FilterType[0];
		}

		////////////////////////////////////////////////////////////////
		// Generator Power
		////////////////////////////////////////////////////////////////
		public IS GeneratorPower
		{
			// Tag (0018,1170), IS, Optional, from element 0x1170.
			get { return this.m_GeneratorPower; }
		}

		/// <summary>
		/// Integer-string value kept as text.
		/// </summary>
		public void Set_GeneratorPower(String value)
		{
			this.m_GeneratorPower.Empty();
			this.m_GeneratorPower.Count = 1;
			this.m_GeneratorPower[0] = value;
		}

		public String GetFirst_GeneratorPower(String defaultValue)
		{
			if(this.m_GeneratorPower.Count == 0)
			{
				return defaultValue;
			}
			return this.m_GeneratorPower[0];
		}

		public String GetFirst_GeneratorPower()
		{
			if (this.m_GeneratorPower.Count == 0)
			{
				throw new System.ApplicationException("GeneratorPower is empty");
			}
			return this.m_GeneratorPower[0];
		}

		////////////////////////////////////////////////////////////////
		// Focal Spots
		////////////////////////////////////////////////////////////////
		public DS FocalSpots
		{
			// Tag (0018,1190), DS, Optional, from element 0x1190.
			get { return this.m_FocalSpots; }
		}

		/// <summary>
		/// Keeps one string. The table gives VM 1 here, unlike the 1-n Image Type and Scan Options.
		/// </summary>
		public void Set_FocalSpots(String value)
		{
			this.m_FocalSpots.Empty();
			this.m_FocalSpots.Count = 1;
			this.m_FocalSpots[0] = value;
		}

		public String GetFirst_FocalSpots(String defaultValue)
		{
			if(this.m_FocalSpots.Count == 0)
			{
				return defaultValue;
			}
			return this.m_FocalSpots[0];
		}

		public String GetFirst_FocalSpots()
		{
			if (this.m_FocalSpots.Count == 0)
			{
				throw new System.ApplicationException("FocalSpots is empty");
			}
			return this.m_FocalSpots[0];
		}

		////////////////////////////////////////////////////////////////
		// Convolution Kernel
		////////////////////////////////////////////////////////////////
		public SH ConvolutionKernel
		{
			// Tag (0018,1210), SH, Optional, from element 0x1210.
			get { return this.m_ConvolutionKernel; }
		}

		/// <summary>
		/// The kernel name is stored verbatim as one SH value.
		/// </summary>
		public void Set_ConvolutionKernel(String value)
		{
			this.m_ConvolutionKernel.Empty();
			this.m_ConvolutionKernel.Count = 1;
			this.m_ConvolutionKernel[0] = value;
		}

		public String GetFirst_ConvolutionKernel(String defaultValue)
		{
			if(this.m_ConvolutionKernel.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ConvolutionKernel[0];
		}

		public String GetFirst_ConvolutionKernel()
		{
			if (this.m_ConvolutionKernel.Count == 0)
			{
				throw new System.ApplicationException("ConvolutionKernel is empty");
			}
			return this.m_ConvolutionKernel[0];
		}

		////////////////////////////////////////////////////////////////
		// Revolution Time
		////////////////////////////////////////////////////////////////
		public FD RevolutionTime
		{
			// Tag (0018,9305), FD, Optional. It is the first of the double-valued fields read from
			// the 0x93xx elements of group 0x0018.
			get { return this.m_RevolutionTime; }
		}

		/// <summary>
		/// Stores the double directly with no string formatting. NaN or infinities pass through
		/// this class unchecked.
		/// </summary>
		public void Set_RevolutionTime(double value)
		{
			this.m_RevolutionTime.Empty();
			this.m_RevolutionTime.Count = 1;
			this.m_RevolutionTime[0] = value;
		}

		/// <summary>
		/// Example: GetFirst_RevolutionTime(0.0) returns 0.0 while empty, otherwise the stored
		/// double.
		/// </summary>
		public double GetFirst_RevolutionTime(double defaultValue)
		{
			if(this.m_RevolutionTime.Count == 0)
			{
				return defaultValue;
			}
			return this.m_RevolutionTime[0];
		}

		public double GetFirst_RevolutionTime()
		{
			if (this.m_RevolutionTime.Count == 0)
			{
				throw new System.ApplicationException("RevolutionTime is empty");
			}
			return this.m_RevolutionTime[0];
		}

		////////////////////////////////////////////////////////////////
		// Single Collimation Width
		////////////////////////////////////////////////////////////////
		public FD SingleCollimationWidth
		{
			// Tag (0018,9306), FD, Optional, from element 0x9306.
			get { return this.m_SingleCollimationWidth; }
		}

		/// <summary>
		/// One double replaces any earlier values. No relation to Total Collimation Width is kept.
		/// </summary>
		public void Set_SingleCollimationWidth(double value)
		{
			this.m_SingleCollimationWidth.Empty();
			this.m_SingleCollimationWidth.Count = 1;
			this.m_SingleCollimationWidth[0] = value;
		}

		public double GetFirst_SingleCollimationWidth(double defaultValue)
		{
			if(this.m_SingleCollimationWidth.Count == 0)
			{
				return defaultValue;
			}
			return this.m_SingleCollimationWidth[0];
		}

		public double GetFirst_SingleCollimationWidth()
		{
			if (this.m_SingleCollimationWidth.Count == 0)
			{
				throw new System.ApplicationException("SingleCollimationWidth is empty");
			}
			return this.m_SingleCollimationWidth[0];
		}

		////////////////////////////////////////////////////////////////
		// Total Collimation Width
		////////////////////////////////////////////////////////////////
		public FD TotalCollimationWidth
		{
			// Tag (0018,9307), FD, Optional, from element 0x9307.
			get { return this.m_TotalCollimationWidth; }
		}

		/// <summary>
		/// Stored independently of Single Collimation Width. Nothing checks that total is at least
		/// single.
		/// </summary>
		public void Set_TotalCollimationWidth(double value)
		{
			this.m_TotalCollimationWidth.Empty();
			this.m_TotalCollimationWidth.Count = 1;
			this.m_TotalCollimationWidth[0] = value;
		}

		public double GetFirst_TotalCollimationWidth(double defaultValue)
		{
			if(this.m_TotalCollimationWidth.Count == 0)
			{
				return defaultValue;
			}
			return this.m_TotalCollimationWidth[0];
		}

		public double GetFirst_TotalCollimationWidth()
		{
			if (this.m_TotalCollimationWidth.Count == 0)
			{
				throw new System.ApplicationException("TotalCollimationWidth is empty");
			}
			return this.m_TotalCollimationWidth[0];
		}

		////////////////////////////////////////////////////////////////
		// Table Speed
		////////////////////////////////////////////////////////////////
		public FD TableSpeed
		{
			// Tag (0018,9309), FD, Optional, from element 0x9309. There is no 0x9308 case in
			// ReadGroup0018.
			get { return this.m_TableSpeed; }
		}

		/// <summary>
		/// Stores one double.
		/// </summary>
		public void Set_TableSpeed(double value)
		{
			this.m_TableSpeed.Empty();
			this.m_TableSpeed.Count = 1;
			this.m_TableSpeed[0] = value;
		}

		public double GetFirst_TableSpeed(double defaultValue)
		{
			if(this.m_TableSpeed.Count == 0)
			{
				return defaultValue;
			}
			return this.m_TableSpeed[0];
		}

		public double GetFirst_TableSpeed()
		{
			if (this.m_TableSpeed.Count == 0)
			{
				throw new System.ApplicationException("TableSpeed is empty");
			}
			return this.m_TableSpeed[0];
		}

		////////////////////////////////////////////////////////////////
		// Table Feed Per Rotation
		////////////////////////////////////////////////////////////////
		public FD TableFeedPerRotation
		{
			// Tag (0018,9310), FD, Optional, from element 0x9310.
			get { return this.m_TableFeedPerRotation; }
		}

		/// <summary>
		/// Not derived from Table Speed or Revolution Time here, even though those are held in the
		/// same module.
		/// </summary>
		public void Set_TableFeedPerRotation(double value)
		{
			this.m_TableFeedPerRotation.Empty();
			this.m_TableFeedPerRotation.Count = 1;
			this.m_TableFeedPerRotation[0] = value;
		}

		public double GetFirst_TableFeedPerRotation(double defaultValue)
		{
			if(this.m_TableFeedPerRotation.Count == 0)
			{
				return defaultValue;
			}
			return this.m_TableFeedPerRotation[0];
		}

		public double GetFirst_TableFeedPerRotation()
		{
			if (this.m_TableFeedPerRotation.Count == 0)
			{
				throw new System.ApplicationException("TableFeedPerRotation is empty");
			}
			return this.m_TableFeedPerRotation[0];
		}

		////////////////////////////////////////////////////////////////
		// Spiral Pitch Factor
		////////////////////////////////////////////////////////////////
		public FD SpiralPitchFactor
		{
			// Tag (0018,9311), FD, Optional, from element 0x9311.
			get { return this.m_SpiralPitchFactor; }
		}

		/// <summary>
		/// The pitch factor is stored as given, not computed from feed and collimation width.
		/// </summary>
		public void Set_SpiralPitchFactor(double value)
		{
			this.m_SpiralPitchFactor.Empty();
			this.m_SpiralPitchFactor.Count = 1;
			this.m_SpiralPitchFactor[0] = value;
		}

		public double GetFirst_SpiralPitchFactor(double defaultValue)
		{
			if(this.m_SpiralPitchFactor.Count == 0)
			{
				return defaultValue;
			}
			return this.m_SpiralPitchFactor[0];
		}

		public double GetFirst_SpiralPitchFactor()
		{
			if (this.m_SpiralPitchFactor.Count == 0)
			{
				throw new System.ApplicationException("SpiralPitchFactor is empty");
			}
			return this.m_SpiralPitchFactor[0];
		}

		////////////////////////////////////////////////////////////////
		// Exposure Modulation Type
		////////////////////////////////////////////////////////////////
		public CS ExposureModulationType
		{
			// Tag (0018,9323), CS, Optional. It is the only string attribute among the 0x93xx
			// elements.
			get { return this.m_ExposureModulationType; }
		}

		/// <summary>
		/// String stored as given, with no check against allowed terms.
		/// </summary>
		public void Set_ExposureModulationType(String value)
		{
			this.m_ExposureModulationType.Empty();
			this.m_ExposureModulationType.Count = 1;
			this.m_ExposureModulationType[0] = value;
		}

		public String GetFirst_ExposureModulationType(String defaultValue)
		{
			if(this.m_ExposureModulationType.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ExposureModulationType[0];
		}

		public String GetFirst_ExposureModulationType()
		{
			if (this.m_ExposureModulationType.Count == 0)
			{
				throw new System.ApplicationException("ExposureModulationType is empty");
			}
			return this.m_ExposureModulationType[0];
		}

		////////////////////////////////////////////////////////////////
		// Estimated Dose Saving
		////////////////////////////////////////////////////////////////
		public FD EstimatedDoseSaving
		{
			// Tag (0018,9324), FD, Optional, from element 0x9324.
			get { return this.m_EstimatedDoseSaving; }
		}

		/// <summary>
		/// Stores one double with no range applied.
		/// </summary>
		public void Set_EstimatedDoseSaving(double value)
		{
			this.m_EstimatedDoseSaving.Empty();
			this.m_EstimatedDoseSaving.Count = 1;
			this.m_EstimatedDoseSaving[0] = value;
		}

		public double GetFirst_EstimatedDoseSaving(double defaultValue)
		{
			if(this.m_EstimatedDoseSaving.Count == 0)
			{
				return defaultValue;
			}
			return this.m_EstimatedDoseSaving[0];
		}

		public double GetFirst_EstimatedDoseSaving()
		{
			if (this.m_EstimatedDoseSaving.Count == 0)
			{
				throw new System.ApplicationException("EstimatedDoseSaving is empty");
			}
			return this.m_EstimatedDoseSaving[0];
		}

        ////////////////////////////////////////////////////////////////
        // CTDIvol
        ////////////////////////////////////////////////////////////////
        public FD CTDIvol
        {
            // Tag (0018,9345), FD, Optional, from element 0x9345.
            get { return this.m_CTDIvol; }
        }

        /// <summary>
        /// Stores one double. It is written by DoWrite only once this makes Count non-zero.
        /// </summary>
        public void Set_CTDIvol(double value)
        {
            this.m_CTDIvol.Empty();
            this.m_CTDIvol.Count = 1;
            this.m_CTDIvol[0] = value;
        }

        public double GetFirst_CTDIvol(double defaultValue)
        {
            if (this.m_CTDIvol.Count == 0)
            {
                return defaultValue;
            }
            return this.m_CTDIvol[0];
        }

        public double GetFirst_CTDIvol()
        {
            if (this.m_CTDIvol.Count == 0)
            {
                throw new System.ApplicationException("CTDIvol is empty");
            }
            return this.m_CTDIvol[0];
        }

		////////////////////////////////////////////////////////////////
		// Create {new}
		////////////////////////////////////////////////////////////////
		public CCTImageModule()
		{
			// Create must run before any accessor, because every field starts null and each method
			// here dereferences its element.
			Create();
		}

		////////////////////////////////////////////////////////////////
		// Create
		////////////////////////////////////////////////////////////////
		private void Create()
		{
			// Each tag packs the group into the high 16 bits and the element into the low 16 bits.
			// So 0x00080008 is (0008,0008) and 0x00281052 is (0028,1052), matching the group and
			// element numbers that Read switches on.
			this.m_ImageType											= new CS(0x00080008);
			// Mandatory drives DoWrite. Req and Optional elements are written only with values,
			// ReqEmpty always, DontSend never; Create gives no field DontSend.
			this.m_ImageType.Mandatory									= Mandatories.Req;
			this.m_SamplesPerPixel										= new US(0x00280002);
			this.m_SamplesPerPixel.Mandatory							= Mandatories.Req;
			this.m_PhotometricInterpretation							= new CS(0x00280004);
			this.m_PhotometricInterpretation.Mandatory					= Mandatories.Req;
			this.m_BitsAllocated										= new US(0x00280100);
			this.m_BitsAllocated.Mandatory								= Mandatories.Req;
			this.m_BitsStored											= new US(0x00280101);
			this.m_BitsStored.Mandatory									= Mandatories.Req;
			this.m_HighBit												= new US(0x00280102);
			this.m_HighBit.Mandatory									= Mandatories.Req;
			this.m_RescaleIntercept										= new DS(0x00281052);
			this.m_RescaleIntercept.Mandatory							= Mandatories.Req;
			this.m_RescaleSlope											= new DS(0x00281053);
			this.m_RescaleSlope.Mandatory								= Mandatories.Req;
			this.m_KVP													= new DS(0x00180060);
			// ReqEmpty makes KVP appear in DoWrite output even when nothing was read or set.
			this.m_KVP.Mandatory										= Mandatories.ReqEmpty;
			this.m_AcquisitionNumber									= new IS(0x00200012);
			this.m_AcquisitionNumber.Mandatory							= Mandatories.ReqEmpty;
			this.m_ScanOptions											= new CS(0x00180022);
			// Optional: left out of the output while the element is empty.
			this.m_ScanOptions.Mandatory								= Mandatories.Optional;
			this.m_DataCollectionDiameter								= new DS(0x00180090);
			this.m_DataCollectionDiameter.Mandatory						= Mandatories.Optional;
			this.m_ReconstructionDiameter								= new DS(0x00181100);
			this.m_ReconstructionDiameter.Mandatory						= Mandatories.Optional;
			this.m_DistanceSourceToDetector								= new DS(0x00181110);
			this.m_DistanceSourceToDetector.Mandatory					= Mandatories.Optional;
			this.m_DistanceSourceToPatient								= new DS(0x00181111);
			this.m_DistanceSourceToPatient.Mandatory					= Mandatories.Optional;
			this.m_GantryDetectorTilt									= new DS(0x00181120);
			this.m_GantryDetectorTilt.Mandatory							= Mandatories.Optional;
			this.m_TableHeight											= new DS(0x00181130);
			this.m_TableHeight.Mandatory								= Mandatories.Optional;
			this.m_RotationDirection									= new CS(0x00181140);
			this.m_RotationDirection.Mandatory							= Mandatories.Optional;
			this.m_ExposureTime											= new IS(0x00181150);
			this.m_ExposureTime.Mandatory								= Mandatories.Optional;
			this.m_XRayTubeCurrent										= new IS(0x00181151);
			this.m_XRayTubeCurrent.Mandatory							= Mandatories.Optional;
			this.m_Exposure												= new IS(0x00181152);
			this.m_Exposure.Mandatory									= Mandatories.Optional;
			this.m_ExposureInUAs										= new IS(0x00181153);
			this.m_ExposureInUAs.Mandatory								= Mandatories.Optional;
			this.m_FilterType											= new SH(0x00181160);
			this.m_FilterType.Mandatory									= Mandatories.Optional;
			this.m_GeneratorPower										= new IS(0x00181170);
			this.m_GeneratorPower.Mandatory								= Mandatories.Optional;
			this.m_FocalSpots											= new DS(0x00181190);
			this.m_FocalSpots.Mandatory									= Mandatories.Optional;
			this.m_ConvolutionKernel									= new SH(0x00181210);
			this.m_ConvolutionKernel.Mandatory							= Mandatories.Optional;
			this.m_RevolutionTime										= new FD(0x00189305);
			this.m_RevolutionTime.Mandatory								= Mandatories.Optional;
			this.m_SingleCollimationWidth								= new FD(0x00189306);
			this.m_SingleCollimationWidth.Mandatory						= Mandatories.Optional;
			this.m_TotalCollimationWidth								= new FD(0x00189307);
			this.m_TotalCollimationWidth.Mandatory						= Mandatories.Optional;
			this.m_TableSpeed											= new FD(0x00189309);
			this.m_TableSpeed.Mandatory									= Mandatories.Optional;
			this.m_TableFeedPerRotation									= new FD(0x00189310);
			this.m_TableFeedPerRotation.Mandatory						= Mandatories.Optional;
			this.m_SpiralPitchFactor									= new FD(0x00189311);
			this.m_SpiralPitchFactor.Mandatory							= Mandatories.Optional;
			this.m_ExposureModulationType								= new CS(0x00189323);
			this.m_ExposureModulationType.Mandatory						= Mandatories.Optional;
			this.m_EstimatedDoseSaving									= new FD(0x00189324);
			this.m_EstimatedDoseSaving.Mandatory						= Mandatories.Optional;
            // CTDIvol is built last and is also last in Validate, DoWrite, CopyTo and Dump. A new
            // field must be added in all these places plus Read.
            this.m_CTDIvol = new FD(0x00189345);
            this.m_CTDIvol.Mandatory = Mandatories.Optional;
		}

		////////////////////////////////////////////////////////////////
		// CCTImageModuleValidate
		////////////////////////////////////////////////////////////////
		public void Validate()
		{
			// Each element is checked on its own, in field order, so no attribute is compared with
			// another. If a call throws, the elements after it are not checked.
			this.m_ImageType.ValidateCount();
			this.m_SamplesPerPixel.ValidateCount();
			this.m_PhotometricInterpretation.ValidateCount();
			this.m_BitsAllocated.ValidateCount();
			this.m_BitsStored.ValidateCount();
			this.m_HighBit.ValidateCount();
			this.m_RescaleIntercept.ValidateCount();
			this.m_RescaleSlope.ValidateCount();
			this.m_KVP.ValidateCount();
			this.m_AcquisitionNumber.ValidateCount();
			this.m_ScanOptions.ValidateCount();
			this.m_DataCollectionDiameter.ValidateCount();
			this.m_ReconstructionDiameter.ValidateCount();
			this.m_DistanceSourceToDetector.ValidateCount();
			this.m_DistanceSourceToPatient.ValidateCount();
			this.m_GantryDetectorTilt.ValidateCount();
			this.m_TableHeight.ValidateCount();
			this.m_RotationDirection.ValidateCount();
			this.m_ExposureTime.ValidateCount();
			this.m_XRayTubeCurrent.ValidateCount();
			this.m_Exposure.ValidateCount();
			this.m_ExposureInUAs.ValidateCount();
			this.m_FilterType.ValidateCount();
			this.m_GeneratorPower.ValidateCount();
			this.m_FocalSpots.ValidateCount();
			this.m_ConvolutionKernel.ValidateCount();
			this.m_RevolutionTime.ValidateCount();
			this.m_SingleCollimationWidth.ValidateCount();
			this.m_TotalCollimationWidth.ValidateCount();
			this.m_TableSpeed.ValidateCount();
			this.m_TableFeedPerRotation.ValidateCount();
			this.m_SpiralPitchFactor.ValidateCount();
			this.m_ExposureModulationType.ValidateCount();
			this.m_EstimatedDoseSaving.ValidateCount();
            this.m_CTDIvol.ValidateCount();
        }

        ////////////////////////////////////////////////////////////////
        // Read
        ////////////////////////////////////////////////////////////////
        private void ReadGroup0008(Group group)
        {
            // Walks every element of group 0x0008 but keeps only element 0x0008, Image Type. Every
            // other element of the group passes through the switch with no effect.
            foreach (DataElementBase dataElement in group)
            {
                UInt16 element = dataElement.Tag.Element;

                switch (element)
                {
                    // The case value is the low 16 bits of tag 0x00080008.
                    case (UInt16)0x0008:
                    {
                        // The type table names the one element class SetDataElement is given as
                        // acceptable for this tag. It is built fresh for each matching element.
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.CS) };

                        // The field is passed by ref, so SetDataElement can place a new element
                        // object in the field, not only change its values.
                        SetDataElement(ref this.m_ImageType, dataElement, typeTable);
                        break;
                    }

                }
            }
        }

        private void ReadGroup0028(Group group)
        {
            // Fills the six group 0x0028 attributes. Each case pairs an element number with the
            // field and class Create used for the same tag, for example 0x1052 to Rescale
            // Intercept as DS.
            foreach (DataElementBase dataElement in group)
            {
                UInt16 element = dataElement.Tag.Element;

                switch (element)
                {
                    // Samples per Pixel is US, so its type table holds the US class.
                    case (UInt16)0x0002:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.US) };

                        SetDataElement(ref this.m_SamplesPerPixel, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x0004:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.CS) };

                        SetDataElement(ref this.m_PhotometricInterpretation, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x0100:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.US) };

                        SetDataElement(ref this.m_BitsAllocated, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x0101:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.US) };

                        SetDataElement(ref this.m_BitsStored, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x0102:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.US) };

                        SetDataElement(ref this.m_HighBit, dataElement, typeTable);
                        break;
                    }

                    // The two rescale elements are DS, unlike the four US image-pixel elements
                    // above.
                    case (UInt16)0x1052:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.DS) };

                        SetDataElement(ref this.m_RescaleIntercept, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1053:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.DS) };

                        SetDataElement(ref this.m_RescaleSlope, dataElement, typeTable);
                        break;
                    }
                }
            }
        }

        private void ReadGroup0018(Group group)
        {
            // Group 0x0018 holds most attributes of this module, including KVP. Each element
            // number is matched exactly, so an element such as 0x9308 that has no case is skipped.
            foreach (DataElementBase dataElement in group)
            {
                UInt16 element = dataElement.Tag.Element;

                switch (element)
                {
                    // KVP is matched before Scan Options here, but case order in a switch does not
                    // change which branch runs.
                    case (UInt16)0x0060:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.DS) };

                        SetDataElement(ref this.m_KVP, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x0022:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.CS) };

                        SetDataElement(ref this.m_ScanOptions, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x0090:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.DS) };

                        SetDataElement(ref this.m_DataCollectionDiameter, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1100:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.DS) };

                        SetDataElement(ref this.m_ReconstructionDiameter, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1110:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.DS) };

                        SetDataElement(ref this.m_DistanceSourceToDetector, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1111:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.DS) };

                        SetDataElement(ref this.m_DistanceSourceToPatient, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1120:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.DS) };

                        SetDataElement(ref this.m_GantryDetectorTilt, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1130:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.DS) };

                        SetDataElement(ref this.m_TableHeight, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1140:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.CS) };

                        SetDataElement(ref this.m_RotationDirection, dataElement, typeTable);
                        break;
                    }

                    // Elements 0x1150 to 0x1153 are four IS cases in a row, each to its own field.
                    case (UInt16)0x1150:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.IS) };

                        SetDataElement(ref this.m_ExposureTime, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1151:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.IS) };

                        SetDataElement(ref this.m_XRayTubeCurrent, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1152:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.IS) };

                        SetDataElement(ref this.m_Exposure, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1153:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.IS) };

                        SetDataElement(ref this.m_ExposureInUAs, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1160:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.SH) };

                        SetDataElement(ref this.m_FilterType, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1170:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.IS) };

                        SetDataElement(ref this.m_GeneratorPower, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1190:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.DS) };

                        SetDataElement(ref this.m_FocalSpots, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x1210:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.SH) };

                        SetDataElement(ref this.m_ConvolutionKernel, dataElement, typeTable);
                        break;
                    }

                    // From here each case passes the FD class except Exposure Modulation Type.
                    case (UInt16)0x9305:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.FD) };

                        SetDataElement(ref this.m_RevolutionTime, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x9306:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.FD) };

                        SetDataElement(ref this.m_SingleCollimationWidth, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x9307:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.FD) };

                        SetDataElement(ref this.m_TotalCollimationWidth, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x9309:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.FD) };

                        SetDataElement(ref this.m_TableSpeed, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x9310:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.FD) };

                        SetDataElement(ref this.m_TableFeedPerRotation, dataElement, typeTable);
                        break;
                    }

                    case (UInt16)0x9311:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.FD) };

                        SetDataElement(ref this.m_SpiralPitchFactor, dataElement, typeTable);
                        break;
                    }
                    // The one CS case among the 0x93xx elements, so its type table differs from
                    // its neighbors'.
                    case (UInt16)0x9323:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.CS) };

                        SetDataElement(ref this.m_ExposureModulationType, dataElement, typeTable);
                        break;
                    }
                    case (UInt16)0x9324:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.FD) };

                        SetDataElement(ref this.m_EstimatedDoseSaving, dataElement, typeTable);
                        break;
                    }
                    case (UInt16)0x9345:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.FD) };

                        SetDataElement(ref this.m_CTDIvol, dataElement, typeTable);
                        break;
                    }
                }
            }
        }

        private void ReadGroup0020(Group group)
        {
            // Group 0x0020 contributes only element 0x0012, Acquisition Number. Other elements of
            // the group are ignored.
            foreach (DataElementBase dataElement in group)
            {
                UInt16 element = dataElement.Tag.Element;

                switch (element)
                {
                    case (UInt16)0x0012:
                    {
                        Type[] typeTable = { typeof(LorbeRio.Common.Lib.DataElement.IS) };

                        SetDataElement(ref this.m_AcquisitionNumber, dataElement, typeTable);
                        break;
                    }
                }
            }
        }

        ////////////////////////////////////////////////////////////////
        // Read
        ////////////////////////////////////////////////////////////////
        public override void Read(Sequence inputMsg)
        {
            // The base class reads its own share of the message first. This module's groups are
            // then visited in the order the message holds them.
            base.Read(inputMsg);

            // Fields are not cleared before this loop. An attribute missing from inputMsg keeps
            // whatever value the module held before Read, so reading into a reused module can mix
            // old and new values.
            foreach (Group group in inputMsg)
            {
                // Groups other than these four pass through the switch with no effect.
                switch (group.GroupNumber)
                {
                    case (UInt16)0x0008:
                        ReadGroup0008(group);
                        break;

                    case (UInt16)0x0028:
                        ReadGroup0028(group);
                        break;

                    case (UInt16)0x0018:
                        ReadGroup0018(group);
                        break;

                    case (UInt16)0x0020:
                        ReadGroup0020(group);
                        break;
                }
            }
        }

		////////////////////////////////////////////////////////////////
		// DoWrite
		// <sequence outputMsg>
		////////////////////////////////////////////////////////////////
		public override void DoWrite(Sequence outputMsg)
		{
			// Base elements are added first; this module's elements follow in field order.
			base.DoWrite(outputMsg);

			// DontSend suppresses the element whatever its values. Create sets no field to
			// DontSend, so this branch matters only if Mandatory is changed afterwards.
			if (this.m_ImageType.Mandatory != Mandatories.DontSend)
			{
				// Worked cases: ReqEmpty with Count 0 is written as an empty element, and Req or
				// Optional with Count 0 is left out. Any level but DontSend with Count 1 or more
				// is written. So an empty Req attribute such as Image Type is silently omitted,
				// not reported.
				if ((this.m_ImageType.Mandatory == Mandatories.ReqEmpty) || (this.m_ImageType.Count > 0))
				{
					// DupFlag.Replace is passed for the case where outputMsg already holds an
					// element with this tag.
					outputMsg.Add(this.m_ImageType, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_SamplesPerPixel.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_SamplesPerPixel.Mandatory == Mandatories.ReqEmpty) || (this.m_SamplesPerPixel.Count > 0))
				{
					outputMsg.Add(this.m_SamplesPerPixel, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_PhotometricInterpretation.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_PhotometricInterpretation.Mandatory == Mandatories.ReqEmpty) || (this.m_PhotometricInterpretation.Count > 0))
				{
					outputMsg.Add(this.m_PhotometricInterpretation, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_BitsAllocated.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_BitsAllocated.Mandatory == Mandatories.ReqEmpty) || (this.m_BitsAllocated.Count > 0))
				{
					outputMsg.Add(this.m_BitsAllocated, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_BitsStored.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_BitsStored.Mandatory == Mandatories.ReqEmpty) || (this.m_BitsStored.Count > 0))
				{
					outputMsg.Add(this.m_BitsStored, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_HighBit.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_HighBit.Mandatory == Mandatories.ReqEmpty) || (this.m_HighBit.Count > 0))
				{
					outputMsg.Add(this.m_HighBit, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_RescaleIntercept.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_RescaleIntercept.Mandatory == Mandatories.ReqEmpty) || (this.m_RescaleIntercept.Count > 0))
				{
					outputMsg.Add(this.m_RescaleIntercept, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_RescaleSlope.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_RescaleSlope.Mandatory == Mandatories.ReqEmpty) || (this.m_RescaleSlope.Count > 0))
				{
					outputMsg.Add(this.m_RescaleSlope, Sequence.DupFlag.Replace);
				}
			}

			// KVP is ReqEmpty, so with no value this still adds it, empty.
			if (this.m_KVP.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_KVP.Mandatory == Mandatories.ReqEmpty) || (this.m_KVP.Count > 0))
				{
					outputMsg.Add(this.m_KVP, Sequence.DupFlag.Replace);
				}
			}

			// Acquisition Number is the other ReqEmpty element and follows the same rule as KVP.
			if (this.m_AcquisitionNumber.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_AcquisitionNumber.Mandatory == Mandatories.ReqEmpty) || (this.m_AcquisitionNumber.Count > 0))
				{
					outputMsg.Add(this.m_AcquisitionNumber, Sequence.DupFlag.Replace);
				}
			}

			// Every field from here on is Optional per Create, so only those with at least one
			// value are added.
			if (this.m_ScanOptions.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ScanOptions.Mandatory == Mandatories.ReqEmpty) || (this.m_ScanOptions.Count > 0))
				{
					outputMsg.Add(this.m_ScanOptions, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_DataCollectionDiameter.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_DataCollectionDiameter.Mandatory == Mandatories.ReqEmpty) || (this.m_DataCollectionDiameter.Count > 0))
				{
					outputMsg.Add(this.m_DataCollectionDiameter, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_ReconstructionDiameter.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ReconstructionDiameter.Mandatory == Mandatories.ReqEmpty) || (this.m_ReconstructionDiameter.Count > 0))
				{
					outputMsg.Add(this.m_ReconstructionDiameter, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_DistanceSourceToDetector.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_DistanceSourceToDetector.Mandatory == Mandatories.ReqEmpty) || (this.m_DistanceSourceToDetector.Count > 0))
				{
					outputMsg.Add(this.m_DistanceSourceToDetector, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_DistanceSourceToPatient.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_DistanceSourceToPatient.Mandatory == Mandatories.ReqEmpty) || (this.m_DistanceSourceToPatient.Count > 0))
				{
					outputMsg.Add(this.m_DistanceSourceToPatient, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_GantryDetectorTilt.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_GantryDetectorTilt.Mandatory == Mandatories.ReqEmpty) || (this.m_GantryDetectorTilt.Count > 0))
				{
					outputMsg.Add(this.m_GantryDetectorTilt, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_TableHeight.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_TableHeight.Mandatory == Mandatories.ReqEmpty) || (this.m_TableHeight.Count > 0))
				{
					outputMsg.Add(this.m_TableHeight, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_RotationDirection.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_RotationDirection.Mandatory == Mandatories.ReqEmpty) || (this.m_RotationDirection.Count > 0))
				{
					outputMsg.Add(this.m_RotationDirection, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_ExposureTime.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ExposureTime.Mandatory == Mandatories.ReqEmpty) || (this.m_ExposureTime.Count > 0))
				{
					outputMsg.Add(this.m_ExposureTime, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_XRayTubeCurrent.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_XRayTubeCurrent.Mandatory == Mandatories.ReqEmpty) || (this.m_XRayTubeCurrent.Count > 0))
				{
					outputMsg.Add(this.m_XRayTubeCurrent, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_Exposure.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_Exposure.Mandatory == Mandatories.ReqEmpty) || (this.m_Exposure.Count > 0))
				{
					outputMsg.Add(this.m_Exposure, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_ExposureInUAs.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ExposureInUAs.Mandatory == Mandatories.ReqEmpty) || (this.m_ExposureInUAs.Count > 0))
				{
					outputMsg.Add(this.m_ExposureInUAs, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_FilterType.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_FilterType.Mandatory == Mandatories.ReqEmpty) || (this.m_FilterType.Count > 0))
				{
					outputMsg.Add(this.m_FilterType, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_GeneratorPower.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_GeneratorPower.Mandatory == Mandatories.ReqEmpty) || (this.m_GeneratorPower.Count > 0))
				{
					outputMsg.Add(this.m_GeneratorPower, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_FocalSpots.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_FocalSpots.Mandatory == Mandatories.ReqEmpty) || (this.m_FocalSpots.Count > 0))
				{
					outputMsg.Add(this.m_FocalSpots, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_ConvolutionKernel.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ConvolutionKernel.Mandatory == Mandatories.ReqEmpty) || (this.m_ConvolutionKernel.Count > 0))
				{
					outputMsg.Add(this.m_ConvolutionKernel, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_RevolutionTime.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_RevolutionTime.Mandatory == Mandatories.ReqEmpty) || (this.m_RevolutionTime.Count > 0))
				{
					outputMsg.Add(this.m_RevolutionTime, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_SingleCollimationWidth.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_SingleCollimationWidth.Mandatory == Mandatories.ReqEmpty) || (this.m_SingleCollimationWidth.Count > 0))
				{
					outputMsg.Add(this.m_SingleCollimationWidth, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_TotalCollimationWidth.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_TotalCollimationWidth.Mandatory == Mandatories.ReqEmpty) || (this.m_TotalCollimationWidth.Count > 0))
				{
					outputMsg.Add(this.m_TotalCollimationWidth, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_TableSpeed.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_TableSpeed.Mandatory == Mandatories.ReqEmpty) || (this.m_TableSpeed.Count > 0))
				{
					outputMsg.Add(this.m_TableSpeed, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_TableFeedPerRotation.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_TableFeedPerRotation.Mandatory == Mandatories.ReqEmpty) || (this.m_TableFeedPerRotation.Count > 0))
				{
					outputMsg.Add(this.m_TableFeedPerRotation, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_SpiralPitchFactor.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_SpiralPitchFactor.Mandatory == Mandatories.ReqEmpty) || (this.m_SpiralPitchFactor.Count > 0))
				{
					outputMsg.Add(this.m_SpiralPitchFactor, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_ExposureModulationType.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ExposureModulationType.Mandatory == Mandatories.ReqEmpty) || (this.m_ExposureModulationType.Count > 0))
				{
					outputMsg.Add(this.m_ExposureModulationType, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_EstimatedDoseSaving.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_EstimatedDoseSaving.Mandatory == Mandatories.ReqEmpty) || (this.m_EstimatedDoseSaving.Count > 0))
				{
					outputMsg.Add(this.m_EstimatedDoseSaving, Sequence.DupFlag.Replace);
				}
			}

            // Same rule for the last field. The whole method adds elements and never removes any
            // from outputMsg.
            if (this.m_CTDIvol.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_CTDIvol.Mandatory == Mandatories.ReqEmpty) || (this.m_CTDIvol.Count > 0))
                {
                    outputMsg.Add(this.m_CTDIvol, Sequence.DupFlag.Replace);
                }
            }
		}

		////////////////////////////////////////////////////////////////
		// CopyTo
		////////////////////////////////////////////////////////////////
		public CCTImageModule CopyTo(CCTImageModule to)
		{
			// The base class copies its own state into the target first.
			base.CopyTo(to);

			// Each field of the target receives the object returned by the source element's Copy,
			// cast back to the field's class. The element objects the target's own Create built
			// are replaced.
			to.m_ImageType							= (CS)this.m_ImageType.Copy();
			to.m_SamplesPerPixel					= (US)this.m_SamplesPerPixel.Copy();
			to.m_PhotometricInterpretation			= (CS)this.m_PhotometricInterpretation.Copy();
			to.m_BitsAllocated						= (US)this.m_BitsAllocated.Copy();
			to.m_BitsStored							= (US)this.m_BitsStored.Copy();
			to.m_HighBit							= (US)this.m_HighBit.Copy();
			to.m_RescaleIntercept					= (DS)this.m_RescaleIntercept.Copy();
			to.m_RescaleSlope						= (DS)this.m_RescaleSlope.Copy();
			to.m_KVP								= (DS)this.m_KVP.Copy();
			to.m_AcquisitionNumber					= (IS)this.m_AcquisitionNumber.Copy();
			to.m_ScanOptions						= (CS)this.m_ScanOptions.Copy();
			to.m_DataCollectionDiameter				= (DS)this.m_DataCollectionDiameter.Copy();
			to.m_ReconstructionDiameter				= (DS)this.m_ReconstructionDiameter.Copy();
			to.m_DistanceSourceToDetector			= (DS)this.m_DistanceSourceToDetector.Copy();
			to.m_DistanceSourceToPatient			= (DS)this.m_DistanceSourceToPatient.Copy();
			to.m_GantryDetectorTilt					= (DS)this.m_GantryDetectorTilt.Copy();
			to.m_TableHeight						= (DS)this.m_TableHeight.Copy();
			to.m_RotationDirection					= (CS)this.m_RotationDirection.Copy();
			to.m_ExposureTime						= (IS)this.m_ExposureTime.Copy();
			to.m_XRayTubeCurrent					= (IS)this.m_XRayTubeCurrent.Copy();
			to.m_Exposure							= (IS)this.m_Exposure.Copy();
			to.m_ExposureInUAs						= (IS)this.m_ExposureInUAs.Copy();
			to.m_FilterType							= (SH)this.m_FilterType.Copy();
			to.m_GeneratorPower						= (IS)this.m_GeneratorPower.Copy();
			to.m_FocalSpots							= (DS)this.m_FocalSpots.Copy();
			to.m_ConvolutionKernel					= (SH)this.m_ConvolutionKernel.Copy();
			to.m_RevolutionTime						= (FD)this.m_RevolutionTime.Copy();
			to.m_SingleCollimationWidth				= (FD)this.m_SingleCollimationWidth.Copy();
			to.m_TotalCollimationWidth				= (FD)this.m_TotalCollimationWidth.Copy();
			to.m_TableSpeed							= (FD)this.m_TableSpeed.Copy();
			to.m_TableFeedPerRotation				= (FD)this.m_TableFeedPerRotation.Copy();
			to.m_SpiralPitchFactor					= (FD)this.m_SpiralPitchFactor.Copy();
			to.m_ExposureModulationType				= (CS)this.m_ExposureModulationType.Copy();
			to.m_EstimatedDoseSaving				= (FD)this.m_EstimatedDoseSaving.Copy();
			to.m_CTDIvol							= (FD)this.m_CTDIvol.Copy();

			// Returning the target lets Copy build and fill a module in one expression.
			return to;
		}

		public override object Copy()
		{
			// The new module's constructor runs Create, whose elements CopyTo then overwrites
			// field by field.
			return(CopyTo(new CCTImageModule()));
		}

		////////////////////////////////////////////////////////////////
		// Dump
		// <string margin>
		////////////////////////////////////////////////////////////////
		public string Dump(string margin)
		{
			// Any exception while building the text is caught below, so callers get a marker
			// string instead of an exception.
			try
			{
				StringBuilder sb = new StringBuilder();

				// Each attribute gets a label line indented two spaces past margin and ending in
				// CRLF, then the element's own dump at that deeper margin. With margin "  " the
				// label reads "    ImageType".
				sb.Append(margin + "  ImageType\r\n");
				sb.Append(this.m_ImageType.Dump(margin + "  "));
				sb.Append(margin + "  SamplesPerPixel\r\n");
				sb.Append(this.m_SamplesPerPixel.Dump(margin + "  "));
				sb.Append(margin + "  PhotometricInterpretation\r\n");
				sb.Append(this.m_PhotometricInterpretation.Dump(margin + "  "));
				sb.Append(margin + "  BitsAllocated\r\n");
				sb.Append(this.m_BitsAllocated.Dump(margin + "  "));
				sb.Append(margin + "  BitsStored\r\n");
				sb.Append(this.m_BitsStored.Dump(margin + "  "));
				sb.Append(margin + "  HighBit\r\n");
				sb.Append(this.m_HighBit.Dump(margin + "  "));
				sb.Append(margin + "  RescaleIntercept\r\n");
				sb.Append(this.m_RescaleIntercept.Dump(margin + "  "));
				sb.Append(margin + "  RescaleSlope\r\n");
				sb.Append(this.m_RescaleSlope.Dump(margin + "  "));
				sb.Append(margin + "  KVP\r\n");
				sb.Append(this.m_KVP.Dump(margin + "  "));
				sb.Append(margin + "  AcquisitionNumber\r\n");
				sb.Append(this.m_AcquisitionNumber.Dump(margin + "  "));
				sb.Append(margin + "  ScanOptions\r\n");
				sb.Append(this.m_ScanOptions.Dump(margin + "  "));
				sb.Append(margin + "  DataCollectionDiameter\r\n");
				sb.Append(this.m_DataCollectionDiameter.Dump(margin + "  "));
				sb.Append(margin + "  ReconstructionDiameter\r\n");
				sb.Append(this.m_ReconstructionDiameter.Dump(margin + "  "));
				sb.Append(margin + "  DistanceSourceToDetector\r\n");
				sb.Append(this.m_DistanceSourceToDetector.Dump(margin + "  "));
				sb.Append(margin + "  DistanceSourceToPatient\r\n");
				sb.Append(this.m_DistanceSourceToPatient.Dump(margin + "  "));
				sb.Append(margin + "  GantryDetectorTilt\r\n");
				sb.Append(this.m_GantryDetectorTilt.Dump(margin + "  "));
				sb.Append(margin + "  TableHeight\r\n");
				sb.Append(this.m_TableHeight.Dump(margin + "  "));
				sb.Append(margin + "  RotationDirection\r\n");
				sb.Append(this.m_RotationDirection.Dump(margin + "  "));
				sb.Append(margin + "  ExposureTime\r\n");
				sb.Append(this.m_ExposureTime.Dump(margin + "  "));
				sb.Append(margin + "  XRayTubeCurrent\r\n");
				sb.Append(this.m_XRayTubeCurrent.Dump(margin + "  "));
				sb.Append(margin + "  Exposure\r\n");
				sb.Append(this.m_Exposure.Dump(margin + "  "));
				sb.Append(margin + "  ExposureInUAs\r\n");
				sb.Append(this.m_ExposureInUAs.Dump(margin + "  "));
				sb.Append(margin + "  FilterType\r\n");
				sb.Append(this.m_FilterType.Dump(margin + "  "));
				sb.Append(margin + "  GeneratorPower\r\n");
				sb.Append(this.m_GeneratorPower.Dump(margin + "  "));
				sb.Append(margin + "  FocalSpots\r\n");
				sb.Append(this.m_FocalSpots.Dump(margin + "  "));
				sb.Append(margin + "  ConvolutionKernel\r\n");
				sb.Append(this.m_ConvolutionKernel.Dump(margin + "  "));
				sb.Append(margin + "  RevolutionTime\r\n");
				sb.Append(this.m_RevolutionTime.Dump(margin + "  "));
				sb.Append(margin + "  SingleCollimationWidth\r\n");
				sb.Append(this.m_SingleCollimationWidth.Dump(margin + "  "));
				sb.Append(margin + "  TotalCollimationWidth\r\n");
				sb.Append(this.m_TotalCollimationWidth.Dump(margin + "  "));
				sb.Append(margin + "  TableSpeed\r\n");
				sb.Append(this.m_TableSpeed.Dump(margin + "  "));
				sb.Append(margin + "  TableFeedPerRotation\r\n");
				sb.Append(this.m_TableFeedPerRotation.Dump(margin + "  "));
				sb.Append(margin + "  SpiralPitchFactor\r\n");
				sb.Append(this.m_SpiralPitchFactor.Dump(margin + "  "));
				sb.Append(margin + "  ExposureModulationType\r\n");
				sb.Append(this.m_ExposureModulationType.Dump(margin + "  "));
				sb.Append(margin + "  EstimatedDoseSaving\r\n");
				sb.Append(this.m_EstimatedDoseSaving.Dump(margin + "  "));
				sb.Append(margin + "  CTDIvol\r\n");
                sb.Append(this.m_CTDIvol.Dump(margin + "  "));

				// The text holds every element, empty ones included, because Dump does not check
				// Count or Mandatory.
				return (sb.ToString());
			}
			catch (Exception exception)
			{
				// The exception is logged only when the subsystem's Error level is enabled. The
				// text built so far is dropped either way.
				if(LorbeRio.Common.Lib.LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LorbeRio.Common.Lib.LogInfo.Subsystem, exception);
				}
				// Returned in place of the partial dump, so callers cannot tell which element
				// failed from the result alone.
				return ("*** Dump Error ***");
			}
		}
	}
}

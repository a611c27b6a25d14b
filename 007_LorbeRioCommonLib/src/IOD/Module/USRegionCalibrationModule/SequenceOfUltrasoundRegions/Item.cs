/*
 * Holds one item of the ultrasound-regions sequence: 38 typed data elements of group 0x0018, plus
 * a nested code sequence from group 0x0040, each reachable through a property, a single-value
 * setter and two first-value getters. Create builds every element with its group, element number
 * and a Req or Optional mark, so no field is null once the constructor returns. Read fills the
 * fields from an incoming message group by group. DoWrite, reached through Write, adds an element
 * to an output item only when its Mandatory mark and value count allow it. Copy and CopyTo
 * duplicate the item by replacing the target's element objects, and Validate asks each element to
 * check its own count.
 */
using System;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.USRegionCalibrationModule.SequenceOfUltrasoundRegions
{
	// SequenceOfUltrasoundRegions
	#region Item class
	/// <summary>
	/// Item of SequenceOfUltrasoundRegions
	/// </summary>
	public class Item : ItemBase
	{
		#region Private Declarations
		/// <summary>
		/// Each field holds one element object whose group is 24 (0x0018) and whose element number
		/// is set in Create. Properties hand out these objects directly. CopyTo assigns new objects
		/// to them, and Read passes them by ref to SetDataElement, which may assign a new object.
		/// So a reference a caller took earlier from a property can end up pointing at an object
		/// this item no longer writes.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UL m_RegionLocationMinX;
		private LorbeRio.Common.Lib.DataElement.UL m_RegionLocationMinY;
		private LorbeRio.Common.Lib.DataElement.UL m_RegionLocationMaxX1;
		private LorbeRio.Common.Lib.DataElement.UL m_RegionLocationMaxY1;
		private LorbeRio.Common.Lib.DataElement.US m_PhysicalUnitsXDirection;
		private LorbeRio.Common.Lib.DataElement.US m_PhysicalUnitsYDirection;
		private LorbeRio.Common.Lib.DataElement.FD m_PhysicalDeltaX;
		private LorbeRio.Common.Lib.DataElement.FD m_PhysicalDeltaY;
		/// <summary>
		/// The two fields here are built from SL and filled by setters that take an int, so
		/// negative values can be stored. Create marks both Optional.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SL m_ReferencePixelX;
		private LorbeRio.Common.Lib.DataElement.SL m_ReferencePixelY;
		private LorbeRio.Common.Lib.DataElement.FD m_ReferencePixelPhysicalValueX;
		private LorbeRio.Common.Lib.DataElement.FD m_ReferencePixelPhysicalValueY;
		/// <summary>
		/// Spatial format, data type and flags are marked Req in Create, the same as the four
		/// region-location fields and the unit and delta fields. In this item only these ten
		/// elements carry that mark.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.US m_RegionSpatialFormat;
		private LorbeRio.Common.Lib.DataElement.US m_RegionDataType;
		private LorbeRio.Common.Lib.DataElement.UL m_RegionFlags;
		private LorbeRio.Common.Lib.DataElement.US m_PixelComponentOrganization;
		private LorbeRio.Common.Lib.DataElement.UL m_PixelComponentMask;
		private LorbeRio.Common.Lib.DataElement.UL m_PixelComponentRangeStart;
		private LorbeRio.Common.Lib.DataElement.UL m_PixelComponentRangeStop;
		private LorbeRio.Common.Lib.DataElement.US m_PixelComponentPhysicalUnits;
		private LorbeRio.Common.Lib.DataElement.US m_PixelComponentDataType;
		/// <summary>
		/// The break-point and table fields are built like the scalar ones. Their Set_ methods can
		/// store only one value each; a caller that needs more values has to work through the
		/// element object returned by the property.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UL m_NumberOfTableBreakPoints;
		private LorbeRio.Common.Lib.DataElement.UL m_TableOfXBreakPoints;
		private LorbeRio.Common.Lib.DataElement.FD m_TableOfYBreakPoints;
		private LorbeRio.Common.Lib.DataElement.UL m_NumberOfTableEntries;
		private LorbeRio.Common.Lib.DataElement.UL m_TableOfPixelValues;
		private LorbeRio.Common.Lib.DataElement.FL m_TableOfParameterValues;
		/// <summary>
		/// Unlike the other fields, this is a collection of nested items rather than a single
		/// element object. It is read from group 64 (0x0040), written through its own Write method,
		/// and checked through its own Validate. Create does not set a Mandatory mark on it.
		/// </summary>
		private LorbeRio.Common.Lib.IOD.Module.USRegionCalibrationModule.SequenceOfUltrasoundRegions.PixelValueMappingCodeSequence.Collection m_PixelValueMappingCodeSequence;
		/// <summary>
		/// These fields follow the table fields in declaration order, so DoWrite, CopyTo and
		/// Validate also handle them after the nested sequence. Their element numbers lie between
		/// the delta fields and the pixel-component fields.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UL m_TransducerFrequency;
		private LorbeRio.Common.Lib.DataElement.UL m_PulseRepetitionFrequency;
		private LorbeRio.Common.Lib.DataElement.FD m_DopplerCorrectionAngle;
		private LorbeRio.Common.Lib.DataElement.FD m_SteeringAngle;
		private LorbeRio.Common.Lib.DataElement.SL m_DopplerSampleVolumeXPosition;
		private LorbeRio.Common.Lib.DataElement.SL m_DopplerSampleVolumeYPosition;
		private LorbeRio.Common.Lib.DataElement.SL m_TMLinePositionX;
		private LorbeRio.Common.Lib.DataElement.SL m_TMLinePositionY;
		private LorbeRio.Common.Lib.DataElement.SL m_TMLinePositionX1;
		private LorbeRio.Common.Lib.DataElement.SL m_TMLinePositionY1;
		#endregion

		#region Properties and Methods
		/// <summary>
		/// RegionLocationMinX: Tag=(0018,6018)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL RegionLocationMinX
		{
			// Returns the live element object, not a copy. Anything changed through it, such as
			// values, Count or Mandatory, changes what DoWrite later writes for this tag.
			get {
				return m_RegionLocationMinX;
			}
		}

		/// <summary>
		/// RegionLocationMinX
		/// </summary>
		public void Set_RegionLocationMinX( uint value ) 
		{
			// Every Set_ method in this class follows the same three steps. Empty is called first,
			// so earlier values are dropped. Count is then set to 1 so that slot 0 exists, and
			// finally the argument is stored in slot 0. If Set_RegionLocationMinX(40) is called on
			// an element that held three values, it ends up holding just 40.
			m_RegionLocationMinX.Empty();
			// Count is set before the indexer is used, which ensures that slot 0 exists before the
			// write to index 0.
			m_RegionLocationMinX.Count = 1;
			m_RegionLocationMinX[0] = value;
		}

		/// <summary>
		/// RegionLocationMinX
		/// </summary>
		public uint GetFirst_RegionLocationMinX( uint defaultValue )
		{
			// Every value getter that takes a default checks Count and returns the argument when
			// it is zero. This happens before any Set_ call or Read that fills the element. For
			// example, on a new Item, GetFirst_RegionLocationMinX(7) returns 7, and after
			// Set_RegionLocationMinX(40) it returns 40.
			if( 0 == m_RegionLocationMinX.Count ) {
				return defaultValue;
			}
			// Only slot 0 is read. If Read filled the element with several values, the values
			// after the first are ignored by both GetFirst overloads.
			return m_RegionLocationMinX[0];
		}

		/// <summary>
		/// RegionLocationMinX (no default)
		/// </summary>
		public uint GetFirst_RegionLocationMinX()
		{
			// This overload suits callers that treat a missing value as an error. On Count 0 it
			// throws System.ApplicationException, naming the element in the message, instead of
			// returning a default. It is the same Count check as the overload above, with a
			// different result for the empty case.
			if( 0 == m_RegionLocationMinX.Count ) {
				throw new System.ApplicationException( "RegionLocationMinX is empty" );
			}
			return m_RegionLocationMinX[0];
		}
		/// <summary>
		/// RegionLocationMinY: Tag=(0018,601A)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL RegionLocationMinY
		{
			get {
				return m_RegionLocationMinY;
			}
		}

		/// <summary>
		/// RegionLocationMinY
		/// </summary>
		public void Set_RegionLocationMinY( uint value ) 
		{
			// Stores a uint in element 24602 (0x601A), which Create marks Req. If this is never
			// called and Read supplies no value, DoWrite leaves the tag out of the output item,
			// because the Req mark alone does not make it write an empty element.
			m_RegionLocationMinY.Empty();
			m_RegionLocationMinY.Count = 1;
			m_RegionLocationMinY[0] = value;
		}

		/// <summary>
		/// RegionLocationMinY
		/// </summary>
		public uint GetFirst_RegionLocationMinY( uint defaultValue )
		{
			// Same empty-Count rule as the MinX getter. A stored 0 and a missing value both come
			// back as 0 only when the default passed in is 0, so a caller that needs to tell them
			// apart should check RegionLocationMinY.Count.
			if( 0 == m_RegionLocationMinY.Count ) {
				return defaultValue;
			}
			return m_RegionLocationMinY[0];
		}

		/// <summary>
		/// RegionLocationMinY (no default)
		/// </summary>
		public uint GetFirst_RegionLocationMinY()
		{
			if( 0 == m_RegionLocationMinY.Count ) {
				throw new System.ApplicationException( "RegionLocationMinY is empty" );
			}
			return m_RegionLocationMinY[0];
		}
		/// <summary>
		/// RegionLocationMaxX1: Tag=(0018,601C)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL RegionLocationMaxX1
		{
			get {
				return m_RegionLocationMaxX1;
			}
		}

		/// <summary>
		/// RegionLocationMaxX1
		/// </summary>
		public void Set_RegionLocationMaxX1( uint value ) 
		{
			// Element 24604 (0x601C), marked Req. The setter takes a uint, so no negative
			// coordinate can be stored here, unlike the SL-based reference pixel and line position
			// fields.
			m_RegionLocationMaxX1.Empty();
			m_RegionLocationMaxX1.Count = 1;
			m_RegionLocationMaxX1[0] = value;
		}

		/// <summary>
		/// RegionLocationMaxX1
		/// </summary>
		public uint GetFirst_RegionLocationMaxX1( uint defaultValue )
		{
			if( 0 == m_RegionLocationMaxX1.Count ) {
				return defaultValue;
			}
			return m_RegionLocationMaxX1[0];
		}

		/// <summary>
		/// RegionLocationMaxX1 (no default)
		/// </summary>
		public uint GetFirst_RegionLocationMaxX1()
		{
			if( 0 == m_RegionLocationMaxX1.Count ) {
				throw new System.ApplicationException( "RegionLocationMaxX1 is empty" );
			}
			return m_RegionLocationMaxX1[0];
		}
		/// <summary>
		/// RegionLocationMaxY1: Tag=(0018,601E)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL RegionLocationMaxY1
		{
			get {
				return m_RegionLocationMaxY1;
			}
		}

		/// <summary>
		/// RegionLocationMaxY1
		/// </summary>
		public void Set_RegionLocationMaxY1( uint value ) 
		{
			// Element 24606 (0x601E), marked Req. With MinX, MinY and MaxX1 it makes up the four
			// region-location elements. This class does not check that any one of them is smaller
			// or larger than another.
			m_RegionLocationMaxY1.Empty();
			m_RegionLocationMaxY1.Count = 1;
			m_RegionLocationMaxY1[0] = value;
		}

		/// <summary>
		/// RegionLocationMaxY1
		/// </summary>
		public uint GetFirst_RegionLocationMaxY1( uint defaultValue )
		{
			if( 0 == m_RegionLocationMaxY1.Count ) {
				return defaultValue;
			}
			return m_RegionLocationMaxY1[0];
		}

		/// <summary>
		/// RegionLocationMaxY1 (no default)
		/// </summary>
		public uint GetFirst_RegionLocationMaxY1()
		{
			if( 0 == m_RegionLocationMaxY1.Count ) {
				throw new System.ApplicationException( "RegionLocationMaxY1 is empty" );
			}
			return m_RegionLocationMaxY1[0];
		}
		/// <summary>
		/// PhysicalUnitsXDirection: Tag=(0018,6024)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.US PhysicalUnitsXDirection
		{
			get {
				return m_PhysicalUnitsXDirection;
			}
		}

		/// <summary>
		/// PhysicalUnitsXDirection
		/// </summary>
		public void Set_PhysicalUnitsXDirection( ushort value ) 
		{
			// Element 24612 (0x6024), built from US with a ushort setter and marked Req. The
			// stored code is kept as given; this class does not check it against any list of
			// allowed values.
			m_PhysicalUnitsXDirection.Empty();
			m_PhysicalUnitsXDirection.Count = 1;
			m_PhysicalUnitsXDirection[0] = value;
		}

		/// <summary>
		/// PhysicalUnitsXDirection
		/// </summary>
		public ushort GetFirst_PhysicalUnitsXDirection( ushort defaultValue )
		{
			if( 0 == m_PhysicalUnitsXDirection.Count ) {
				return defaultValue;
			}
			return m_PhysicalUnitsXDirection[0];
		}

		/// <summary>
		/// PhysicalUnitsXDirection (no default)
		/// </summary>
		public ushort GetFirst_PhysicalUnitsXDirection()
		{
			if( 0 == m_PhysicalUnitsXDirection.Count ) {
				throw new System.ApplicationException( "PhysicalUnitsXDirection is empty" );
			}
			return m_PhysicalUnitsXDirection[0];
		}
		/// <summary>
		/// PhysicalUnitsYDirection: Tag=(0018,6026)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.US PhysicalUnitsYDirection
		{
			get {
				return m_PhysicalUnitsYDirection;
			}
		}

		/// <summary>
		/// PhysicalUnitsYDirection
		/// </summary>
		public void Set_PhysicalUnitsYDirection( ushort value ) 
		{
			// Element 24614 (0x6026), marked Req. It pairs with the X-direction units; each of the
			// two is set, written and read on its own.
			m_PhysicalUnitsYDirection.Empty();
			m_PhysicalUnitsYDirection.Count = 1;
			m_PhysicalUnitsYDirection[0] = value;
		}

		/// <summary>
		/// PhysicalUnitsYDirection
		/// </summary>
		public ushort GetFirst_PhysicalUnitsYDirection( ushort defaultValue )
		{
			if( 0 == m_PhysicalUnitsYDirection.Count ) {
				return defaultValue;
			}
			return m_PhysicalUnitsYDirection[0];
		}

		/// <summary>
		/// PhysicalUnitsYDirection (no default)
		/// </summary>
		public ushort GetFirst_PhysicalUnitsYDirection()
		{
			if( 0 == m_PhysicalUnitsYDirection.Count ) {
				throw new System.ApplicationException( "PhysicalUnitsYDirection is empty" );
			}
			return m_PhysicalUnitsYDirection[0];
		}
		/// <summary>
		/// PhysicalDeltaX: Tag=(0018,602C)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.FD PhysicalDeltaX
		{
			get {
				return m_PhysicalDeltaX;
			}
		}

		/// <summary>
		/// PhysicalDeltaX
		/// </summary>
		public void Set_PhysicalDeltaX( double value ) 
		{
			// Element 24620 (0x602C), built from FD with a double setter and marked Req. Any
			// double, including zero, negative or NaN, is stored as given, because the setter does
			// no range check.
			m_PhysicalDeltaX.Empty();
			m_PhysicalDeltaX.Count = 1;
			m_PhysicalDeltaX[0] = value;
		}

		/// <summary>
		/// PhysicalDeltaX
		/// </summary>
		public double GetFirst_PhysicalDeltaX( double defaultValue )
		{
			if( 0 == m_PhysicalDeltaX.Count ) {
				return defaultValue;
			}
			return m_PhysicalDeltaX[0];
		}

		/// <summary>
		/// PhysicalDeltaX (no default)
		/// </summary>
		public double GetFirst_PhysicalDeltaX()
		{
			if( 0 == m_PhysicalDeltaX.Count ) {
				throw new System.ApplicationException( "PhysicalDeltaX is empty" );
			}
			return m_PhysicalDeltaX[0];
		}
		/// <summary>
		/// PhysicalDeltaY: Tag=(0018,602E)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.FD PhysicalDeltaY
		{
			get {
				return m_PhysicalDeltaY;
			}
		}

		/// <summary>
		/// PhysicalDeltaY
		/// </summary>
		public void Set_PhysicalDeltaY( double value ) 
		{
			// Element 24622 (0x602E), marked Req, handled like PhysicalDeltaX. Note that its
			// element number is higher than those of the four Optional reference-pixel elements,
			// although it is declared before them.
			m_PhysicalDeltaY.Empty();
			m_PhysicalDeltaY.Count = 1;
			m_PhysicalDeltaY[0] = value;
		}

		/// <summary>
		/// PhysicalDeltaY
		/// </summary>
		public double GetFirst_PhysicalDeltaY( double defaultValue )
		{
			if( 0 == m_PhysicalDeltaY.Count ) {
				return defaultValue;
			}
			return m_PhysicalDeltaY[0];
		}

		/// <summary>
		/// PhysicalDeltaY (no default)
		/// </summary>
		public double GetFirst_PhysicalDeltaY()
		{
			if( 0 == m_PhysicalDeltaY.Count ) {
				throw new System.ApplicationException( "PhysicalDeltaY is empty" );
			}
			return m_PhysicalDeltaY[0];
		}
		/// <summary>
		/// ReferencePixelX: Tag=(0018,6020)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SL ReferencePixelX
		{
			get {
				return m_ReferencePixelX;
			}
		}

		/// <summary>
		/// ReferencePixelX
		/// </summary>
		public void Set_ReferencePixelX( int value ) 
		{
			// Element 24608 (0x6020), built from SL with an int setter and marked Optional.
			// Because it is Optional and starts empty, DoWrite writes it only after a Set_ call or
			// a Read has given it a value.
			m_ReferencePixelX.Empty();
			m_ReferencePixelX.Count = 1;
			m_ReferencePixelX[0] = value;
		}

		/// <summary>
		/// ReferencePixelX
		/// </summary>
		public int GetFirst_ReferencePixelX( int defaultValue )
		{
			if( 0 == m_ReferencePixelX.Count ) {
				return defaultValue;
			}
			return m_ReferencePixelX[0];
		}

		/// <summary>
		/// ReferencePixelX (no default)
		/// </summary>
		public int GetFirst_ReferencePixelX()
		{
			if( 0 == m_ReferencePixelX.Count ) {
				throw new System.ApplicationException( "ReferencePixelX is empty" );
			}
			return m_ReferencePixelX[0];
		}
		/// <summary>
		/// ReferencePixelY: Tag=(0018,6022)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SL ReferencePixelY
		{
			get {
				return m_ReferencePixelY;
			}
		}

		/// <summary>
		/// ReferencePixelY
		/// </summary>
		public void Set_ReferencePixelY( int value ) 
		{
			// Element 24610 (0x6022), Optional, with the same int handling as ReferencePixelX.
			m_ReferencePixelY.Empty();
			m_ReferencePixelY.Count = 1;
			m_ReferencePixelY[0] = value;
		}

		/// <summary>
		/// ReferencePixelY
		/// </summary>
		public int GetFirst_ReferencePixelY( int defaultValue )
		{
			if( 0 == m_ReferencePixelY.Count ) {
				return defaultValue;
			}
			return m_ReferencePixelY[0];
		}

		/// <summary>
		/// ReferencePixelY (no default)
		/// </summary>
		public int GetFirst_ReferencePixelY()
		{
			if( 0 == m_ReferencePixelY.Count ) {
				throw new System.ApplicationException( "ReferencePixelY is empty" );
			}
			return m_ReferencePixelY[0];
		}
		/// <summary>
		/// ReferencePixelPhysicalValueX: Tag=(0018,6028)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.FD ReferencePixelPhysicalValueX
		{
			get {
				return m_ReferencePixelPhysicalValueX;
			}
		}

		/// <summary>
		/// ReferencePixelPhysicalValueX
		/// </summary>
		public void Set_ReferencePixelPhysicalValueX( double value ) 
		{
			// Element 24616 (0x6028), built from FD with a double setter and marked Optional.
			m_ReferencePixelPhysicalValueX.Empty();
			m_ReferencePixelPhysicalValueX.Count = 1;
			m_ReferencePixelPhysicalValueX[0] = value;
		}

		/// <summary>
		/// ReferencePixelPhysicalValueX
		/// </summary>
		public double GetFirst_ReferencePixelPhysicalValueX( double defaultValue )
		{
			if( 0 == m_ReferencePixelPhysicalValueX.Count ) {
				return defaultValue;
			}
			return m_ReferencePixelPhysicalValueX[0];
		}

		/// <summary>
		/// ReferencePixelPhysicalValueX (no default)
		/// </summary>
		public double GetFirst_ReferencePixelPhysicalValueX()
		{
			if( 0 == m_ReferencePixelPhysicalValueX.Count ) {
				throw new System.ApplicationException( "ReferencePixelPhysicalValueX is empty" );
			}
			return m_ReferencePixelPhysicalValueX[0];
		}
		/// <summary>
		/// ReferencePixelPhysicalValueY: Tag=(0018,602A)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.FD ReferencePixelPhysicalValueY
		{
			get {
				return m_ReferencePixelPhysicalValueY;
			}
		}

		/// <summary>
		/// ReferencePixelPhysicalValueY
		/// </summary>
		public void Set_ReferencePixelPhysicalValueY( double value ) 
		{
			// Element 24618 (0x602A), Optional. In ReadGroup0018 it is matched against FD, the
			// same type Create builds it with.
			m_ReferencePixelPhysicalValueY.Empty();
			m_ReferencePixelPhysicalValueY.Count = 1;
			m_ReferencePixelPhysicalValueY[0] = value;
		}

		/// <summary>
		/// ReferencePixelPhysicalValueY
		/// </summary>
		public double GetFirst_ReferencePixelPhysicalValueY( double defaultValue )
		{
			if( 0 == m_ReferencePixelPhysicalValueY.Count ) {
				return defaultValue;
			}
			return m_ReferencePixelPhysicalValueY[0];
		}

		/// <summary>
		/// ReferencePixelPhysicalValueY (no default)
		/// </summary>
		public double GetFirst_ReferencePixelPhysicalValueY()
		{
			if( 0 == m_ReferencePixelPhysicalValueY.Count ) {
				throw new System.ApplicationException( "ReferencePixelPhysicalValueY is empty" );
			}
			return m_ReferencePixelPhysicalValueY[0];
		}
		/// <summary>
		/// RegionSpatialFormat: Tag=(0018,6012)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.US RegionSpatialFormat
		{
			get {
				return m_RegionSpatialFormat;
			}
		}

		/// <summary>
		/// RegionSpatialFormat
		/// </summary>
		public void Set_RegionSpatialFormat( ushort value ) 
		{
			// Element 24594 (0x6012), marked Req, with a ushort setter. It has the lowest element
			// number in the item but is declared thirteenth, and DoWrite adds elements in
			// declaration order.
			m_RegionSpatialFormat.Empty();
			m_RegionSpatialFormat.Count = 1;
			m_RegionSpatialFormat[0] = value;
		}

		/// <summary>
		/// RegionSpatialFormat
		/// </summary>
		public ushort GetFirst_RegionSpatialFormat( ushort defaultValue )
		{
			if( 0 == m_RegionSpatialFormat.Count ) {
				return defaultValue;
			}
			return m_RegionSpatialFormat[0];
		}

		/// <summary>
		/// RegionSpatialFormat (no default)
		/// </summary>
		public ushort GetFirst_RegionSpatialFormat()
		{
			if( 0 == m_RegionSpatialFormat.Count ) {
				throw new System.ApplicationException( "RegionSpatialFormat is empty" );
			}
			return m_RegionSpatialFormat[0];
		}
		/// <summary>
		/// RegionDataType: Tag=(0018,6014)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.US RegionDataType
		{
			get {
				return m_RegionDataType;
			}
		}

		/// <summary>
		/// RegionDataType
		/// </summary>
		public void Set_RegionDataType( ushort value ) 
		{
			// Element 24596 (0x6014), marked Req, with a ushort setter and no check on the stored
			// code.
			m_RegionDataType.Empty();
			m_RegionDataType.Count = 1;
			m_RegionDataType[0] = value;
		}

		/// <summary>
		/// RegionDataType
		/// </summary>
		public ushort GetFirst_RegionDataType( ushort defaultValue )
		{
			if( 0 == m_RegionDataType.Count ) {
				return defaultValue;
			}
			return m_RegionDataType[0];
		}

		/// <summary>
		/// RegionDataType (no default)
		/// </summary>
		public ushort GetFirst_RegionDataType()
		{
			if( 0 == m_RegionDataType.Count ) {
				throw new System.ApplicationException( "RegionDataType is empty" );
			}
			return m_RegionDataType[0];
		}
		/// <summary>
		/// RegionFlags: Tag=(0018,6016)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL RegionFlags
		{
			get {
				return m_RegionFlags;
			}
		}

		/// <summary>
		/// RegionFlags
		/// </summary>
		public void Set_RegionFlags( uint value ) 
		{
			// Element 24598 (0x6016), built from UL and marked Req. The whole uint is stored as
			// one value; this class neither sets nor tests single bits, so callers combine flag
			// bits themselves before calling.
			m_RegionFlags.Empty();
			m_RegionFlags.Count = 1;
			m_RegionFlags[0] = value;
		}

		/// <summary>
		/// RegionFlags
		/// </summary>
		public uint GetFirst_RegionFlags( uint defaultValue )
		{
			if( 0 == m_RegionFlags.Count ) {
				return defaultValue;
			}
			return m_RegionFlags[0];
		}

		/// <summary>
		/// RegionFlags (no default)
		/// </summary>
		public uint GetFirst_RegionFlags()
		{
			if( 0 == m_RegionFlags.Count ) {
				throw new System.ApplicationException( "RegionFlags is empty" );
			}
			return m_RegionFlags[0];
		}
		/// <summary>
		/// PixelComponentOrganization: Tag=(0018,6044)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.US PixelComponentOrganization
		{
			get {
				return m_PixelComponentOrganization;
			}
		}

		/// <summary>
		/// PixelComponentOrganization
		/// </summary>
		public void Set_PixelComponentOrganization( ushort value ) 
		{
			// Element 24644 (0x6044), built from US and marked Optional. This element and the five
			// pixel-component fields after it are all Optional, and they are written only once
			// they hold a value.
			m_PixelComponentOrganization.Empty();
			m_PixelComponentOrganization.Count = 1;
			m_PixelComponentOrganization[0] = value;
		}

		/// <summary>
		/// PixelComponentOrganization
		/// </summary>
		public ushort GetFirst_PixelComponentOrganization( ushort defaultValue )
		{
			if( 0 == m_PixelComponentOrganization.Count ) {
				return defaultValue;
			}
			return m_PixelComponentOrganization[0];
		}

		/// <summary>
		/// PixelComponentOrganization (no default)
		/// </summary>
		public ushort GetFirst_PixelComponentOrganization()
		{
			if( 0 == m_PixelComponentOrganization.Count ) {
				throw new System.ApplicationException( "PixelComponentOrganization is empty" );
			}
			return m_PixelComponentOrganization[0];
		}
		/// <summary>
		/// PixelComponentMask: Tag=(0018,6046)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL PixelComponentMask
		{
			get {
				return m_PixelComponentMask;
			}
		}

		/// <summary>
		/// PixelComponentMask
		/// </summary>
		public void Set_PixelComponentMask( uint value ) 
		{
			// Element 24646 (0x6046), built from UL with a uint setter and marked Optional. The
			// mask is kept as a plain number; nothing in this class applies it to pixel data.
			m_PixelComponentMask.Empty();
			m_PixelComponentMask.Count = 1;
			m_PixelComponentMask[0] = value;
		}

		/// <summary>
		/// PixelComponentMask
		/// </summary>
		public uint GetFirst_PixelComponentMask( uint defaultValue )
		{
			if( 0 == m_PixelComponentMask.Count ) {
				return defaultValue;
			}
			return m_PixelComponentMask[0];
		}

		/// <summary>
		/// PixelComponentMask (no default)
		/// </summary>
		public uint GetFirst_PixelComponentMask()
		{
			if( 0 == m_PixelComponentMask.Count ) {
				throw new System.ApplicationException( "PixelComponentMask is empty" );
			}
			return m_PixelComponentMask[0];
		}
		/// <summary>
		/// PixelComponentRangeStart: Tag=(0018,6048)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL PixelComponentRangeStart
		{
			get {
				return m_PixelComponentRangeStart;
			}
		}

		/// <summary>
		/// PixelComponentRangeStart
		/// </summary>
		public void Set_PixelComponentRangeStart( uint value ) 
		{
			// Element 24648 (0x6048), Optional. The start and stop values are stored separately,
			// and this class does not check that start is at most stop.
			m_PixelComponentRangeStart.Empty();
			m_PixelComponentRangeStart.Count = 1;
			m_PixelComponentRangeStart[0] = value;
		}

		/// <summary>
		/// PixelComponentRangeStart
		/// </summary>
		public uint GetFirst_PixelComponentRangeStart( uint defaultValue )
		{
			if( 0 == m_PixelComponentRangeStart.Count ) {
				return defaultValue;
			}
			return m_PixelComponentRangeStart[0];
		}

		/// <summary>
		/// PixelComponentRangeStart (no default)
		/// </summary>
		public uint GetFirst_PixelComponentRangeStart()
		{
			if( 0 == m_PixelComponentRangeStart.Count ) {
				throw new System.ApplicationException( "PixelComponentRangeStart is empty" );
			}
			return m_PixelComponentRangeStart[0];
		}
		/// <summary>
		/// PixelComponentRangeStop: Tag=(0018,604A)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL PixelComponentRangeStop
		{
			get {
				return m_PixelComponentRangeStop;
			}
		}

		/// <summary>
		/// PixelComponentRangeStop
		/// </summary>
		public void Set_PixelComponentRangeStop( uint value ) 
		{
			// Element 24650 (0x604A), Optional, with uint handling like RangeStart.
			m_PixelComponentRangeStop.Empty();
			m_PixelComponentRangeStop.Count = 1;
			m_PixelComponentRangeStop[0] = value;
		}

		/// <summary>
		/// PixelComponentRangeStop
		/// </summary>
		public uint GetFirst_PixelComponentRangeStop( uint defaultValue )
		{
			if( 0 == m_PixelComponentRangeStop.Count ) {
				return defaultValue;
			}
			return m_PixelComponentRangeStop[0];
		}

		/// <summary>
		/// PixelComponentRangeStop (no default)
		/// </summary>
		public uint GetFirst_PixelComponentRangeStop()
		{
			if( 0 == m_PixelComponentRangeStop.Count ) {
				throw new System.ApplicationException( "PixelComponentRangeStop is empty" );
			}
			return m_PixelComponentRangeStop[0];
		}
		/// <summary>
		/// PixelComponentPhysicalUnits: Tag=(0018,604C)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.US PixelComponentPhysicalUnits
		{
			get {
				return m_PixelComponentPhysicalUnits;
			}
		}

		/// <summary>
		/// PixelComponentPhysicalUnits
		/// </summary>
		public void Set_PixelComponentPhysicalUnits( ushort value ) 
		{
			// Element 24652 (0x604C), built from US and marked Optional.
			m_PixelComponentPhysicalUnits.Empty();
			m_PixelComponentPhysicalUnits.Count = 1;
			m_PixelComponentPhysicalUnits[0] = value;
		}

		/// <summary>
		/// PixelComponentPhysicalUnits
		/// </summary>
		public ushort GetFirst_PixelComponentPhysicalUnits( ushort defaultValue )
		{
			if( 0 == m_PixelComponentPhysicalUnits.Count ) {
				return defaultValue;
			}
			return m_PixelComponentPhysicalUnits[0];
		}

		/// <summary>
		/// PixelComponentPhysicalUnits (no default)
		/// </summary>
		public ushort GetFirst_PixelComponentPhysicalUnits()
		{
			if( 0 == m_PixelComponentPhysicalUnits.Count ) {
				throw new System.ApplicationException( "PixelComponentPhysicalUnits is empty" );
			}
			return m_PixelComponentPhysicalUnits[0];
		}
		/// <summary>
		/// PixelComponentDataType: Tag=(0018,604E)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.US PixelComponentDataType
		{
			get {
				return m_PixelComponentDataType;
			}
		}

		/// <summary>
		/// PixelComponentDataType
		/// </summary>
		public void Set_PixelComponentDataType( ushort value ) 
		{
			// Element 24654 (0x604E), built from US and marked Optional.
			m_PixelComponentDataType.Empty();
			m_PixelComponentDataType.Count = 1;
			m_PixelComponentDataType[0] = value;
		}

		/// <summary>
		/// PixelComponentDataType
		/// </summary>
		public ushort GetFirst_PixelComponentDataType( ushort defaultValue )
		{
			if( 0 == m_PixelComponentDataType.Count ) {
				return defaultValue;
			}
			return m_PixelComponentDataType[0];
		}

		/// <summary>
		/// PixelComponentDataType (no default)
		/// </summary>
		public ushort GetFirst_PixelComponentDataType()
		{
			if( 0 == m_PixelComponentDataType.Count ) {
				throw new System.ApplicationException( "PixelComponentDataType is empty" );
			}
			return m_PixelComponentDataType[0];
		}
		/// <summary>
		/// NumberOfTableBreakPoints: Tag=(0018,6050)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL NumberOfTableBreakPoints
		{
			get {
				return m_NumberOfTableBreakPoints;
			}
		}

		/// <summary>
		/// NumberOfTableBreakPoints
		/// </summary>
		public void Set_NumberOfTableBreakPoints( uint value ) 
		{
			// Element 24656 (0x6050), Optional. The count it stores is not checked against how
			// many values the break-point tables actually hold.
			m_NumberOfTableBreakPoints.Empty();
			m_NumberOfTableBreakPoints.Count = 1;
			m_NumberOfTableBreakPoints[0] = value;
		}

		/// <summary>
		/// NumberOfTableBreakPoints
		/// </summary>
		public uint GetFirst_NumberOfTableBreakPoints( uint defaultValue )
		{
			if( 0 == m_NumberOfTableBreakPoints.Count ) {
				return defaultValue;
			}
			return m_NumberOfTableBreakPoints[0];
		}

		/// <summary>
		/// NumberOfTableBreakPoints (no default)
		/// </summary>
		public uint GetFirst_NumberOfTableBreakPoints()
		{
			if( 0 == m_NumberOfTableBreakPoints.Count ) {
				throw new System.ApplicationException( "NumberOfTableBreakPoints is empty" );
			}
			return m_NumberOfTableBreakPoints[0];
		}
		/// <summary>
		/// TableOfXBreakPoints: Tag=(0018,6052)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL TableOfXBreakPoints
		{
			get {
				return m_TableOfXBreakPoints;
			}
		}

		/// <summary>
		/// TableOfXBreakPoints
		/// </summary>
		public void Set_TableOfXBreakPoints( uint value ) 
		{
			// Element 24658 (0x6052), Optional. Because the setter empties the element first,
			// calling it twice leaves only the second value. For example,
			// Set_TableOfXBreakPoints(1) followed by Set_TableOfXBreakPoints(5) leaves one value,
			// 5.
			m_TableOfXBreakPoints.Empty();
			m_TableOfXBreakPoints.Count = 1;
			m_TableOfXBreakPoints[0] = value;
		}

		/// <summary>
		/// TableOfXBreakPoints
		/// </summary>
		public uint GetFirst_TableOfXBreakPoints( uint defaultValue )
		{
			if( 0 == m_TableOfXBreakPoints.Count ) {
				return defaultValue;
			}
			return m_TableOfXBreakPoints[0];
		}

		/// <summary>
		/// TableOfXBreakPoints (no default)
		/// </summary>
		public uint GetFirst_TableOfXBreakPoints()
		{
			if( 0 == m_TableOfXBreakPoints.Count ) {
				throw new System.ApplicationException( "TableOfXBreakPoints is empty" );
			}
			return m_TableOfXBreakPoints[0];
		}
		/// <summary>
		/// TableOfYBreakPoints: Tag=(0018,6054)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.FD TableOfYBreakPoints
		{
			get {
				return m_TableOfYBreakPoints;
			}
		}

		/// <summary>
		/// TableOfYBreakPoints
		/// </summary>
		public void Set_TableOfYBreakPoints( double value ) 
		{
			// Element 24660 (0x6054), built from FD with a double setter and marked Optional. It
			// is filled one value at a time like the X table, and the two tables are not kept the
			// same length.
			m_TableOfYBreakPoints.Empty();
			m_TableOfYBreakPoints.Count = 1;
			m_TableOfYBreakPoints[0] = value;
		}

		/// <summary>
		/// TableOfYBreakPoints
		/// </summary>
		public double GetFirst_TableOfYBreakPoints( double defaultValue )
		{
			if( 0 == m_TableOfYBreakPoints.Count ) {
				return defaultValue;
			}
			return m_TableOfYBreakPoints[0];
		}

		/// <summary>
		/// TableOfYBreakPoints (no default)
		/// </summary>
		public double GetFirst_TableOfYBreakPoints()
		{
			if( 0 == m_TableOfYBreakPoints.Count ) {
				throw new System.ApplicationException( "TableOfYBreakPoints is empty" );
			}
			return m_TableOfYBreakPoints[0];
		}
		/// <summary>
		/// NumberOfTableEntries: Tag=(0018,6056)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL NumberOfTableEntries
		{
			get {
				return m_NumberOfTableEntries;
			}
		}

		/// <summary>
		/// NumberOfTableEntries
		/// </summary>
		public void Set_NumberOfTableEntries( uint value ) 
		{
			// Element 24662 (0x6056), Optional. Like NumberOfTableBreakPoints, it is not compared
			// with the sizes of the value tables.
			m_NumberOfTableEntries.Empty();
			m_NumberOfTableEntries.Count = 1;
			m_NumberOfTableEntries[0] = value;
		}

		/// <summary>
		/// NumberOfTableEntries
		/// </summary>
		public uint GetFirst_NumberOfTableEntries( uint defaultValue )
		{
			if( 0 == m_NumberOfTableEntries.Count ) {
				return defaultValue;
			}
			return m_NumberOfTableEntries[0];
		}

		/// <summary>
		/// NumberOfTableEntries (no default)
		/// </summary>
		public uint GetFirst_NumberOfTableEntries()
		{
			if( 0 == m_NumberOfTableEntries.Count ) {
				throw new System.ApplicationException( "NumberOfTableEntries is empty" );
			}
			return m_NumberOfTableEntries[0];
		}
		/// <summary>
		/// TableOfPixelValues: Tag=(0018,6058)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL TableOfPixelValues
		{
			get {
				return m_TableOfPixelValues;
			}
		}

		/// <summary>
		/// TableOfPixelValues
		/// </summary>
		public void Set_TableOfPixelValues( uint value ) 
		{
			// Element 24664 (0x6058), built from UL and marked Optional. Only one value can be
			// stored through this setter.
			m_TableOfPixelValues.Empty();
			m_TableOfPixelValues.Count = 1;
			m_TableOfPixelValues[0] = value;
		}

		/// <summary>
		/// TableOfPixelValues
		/// </summary>
		public uint GetFirst_TableOfPixelValues( uint defaultValue )
		{
			if( 0 == m_TableOfPixelValues.Count ) {
				return defaultValue;
			}
			return m_TableOfPixelValues[0];
		}

		/// <summary>
		/// TableOfPixelValues (no default)
		/// </summary>
		public uint GetFirst_TableOfPixelValues()
		{
			if( 0 == m_TableOfPixelValues.Count ) {
				throw new System.ApplicationException( "TableOfPixelValues is empty" );
			}
			return m_TableOfPixelValues[0];
		}
		/// <summary>
		/// TableOfParameterValues: Tag=(0018,605A)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.FL TableOfParameterValues
		{
			get {
				return m_TableOfParameterValues;
			}
		}

		/// <summary>
		/// TableOfParameterValues
		/// </summary>
		public void Set_TableOfParameterValues( float value ) 
		{
			// Element 24666 (0x605A), built from FL. It is the only element in this item whose
			// setter and getters use float rather than double. It is marked Optional.
			m_TableOfParameterValues.Empty();
			m_TableOfParameterValues.Count = 1;
			m_TableOfParameterValues[0] = value;
		}

		/// <summary>
		/// TableOfParameterValues
		/// </summary>
		public float GetFirst_TableOfParameterValues( float defaultValue )
		{
			if( 0 == m_TableOfParameterValues.Count ) {
				return defaultValue;
			}
			return m_TableOfParameterValues[0];
		}

		/// <summary>
		/// TableOfParameterValues (no default)
		/// </summary>
		public float GetFirst_TableOfParameterValues()
		{
			if( 0 == m_TableOfParameterValues.Count ) {
				throw new System.ApplicationException( "TableOfParameterValues is empty" );
			}
			return m_TableOfParameterValues[0];
		}

		/// <summary>
		/// PixelValueMappingCodeSequence: Tag=(0040,9098)
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.USRegionCalibrationModule.SequenceOfUltrasoundRegions.PixelValueMappingCodeSequence.Collection PixelValueMappingCodeSequence 
		{
			// Returns the live collection for tag (0040,9098). Items appended through it are
			// written by DoWrite through the collection's own Write rather than through
			// outputMsg.Add.
			get {
				return m_PixelValueMappingCodeSequence;
			}
		}

		/// <summary>
		/// PixelValueMappingCodeSequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.USRegionCalibrationModule.SequenceOfUltrasoundRegions.PixelValueMappingCodeSequence.Item GetAppend_PixelValueMappingCodeSequence() 
		{
			// Appends an item only when the collection is empty, then returns the item at index 0.
			// Repeated calls therefore return the same first item rather than adding more, and a
			// caller who wants a second item has to call Append on the collection directly.
			if( 0 == m_PixelValueMappingCodeSequence.Count ) {
				m_PixelValueMappingCodeSequence.Append();
			}
			return m_PixelValueMappingCodeSequence[0];
		}

		/// <summary>
		/// PixelValueMappingCodeSequence (no default)
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.USRegionCalibrationModule.SequenceOfUltrasoundRegions.PixelValueMappingCodeSequence.Item GetFirst_PixelValueMappingCodeSequence()
		{
			// Throws System.ApplicationException when the collection has no items, matching the
			// throwing getters of the scalar elements.
			if( 0 == m_PixelValueMappingCodeSequence.Count ) {
				throw new System.ApplicationException( "PixelValueMappingCodeSequence is empty" );
			}
			return m_PixelValueMappingCodeSequence[0];
		}
		/// <summary>
		/// PixelValueMappingCodeSequence (w/default)
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.USRegionCalibrationModule.SequenceOfUltrasoundRegions.PixelValueMappingCodeSequence.Item GetFirst_PixelValueMappingCodeSequence( LorbeRio.Common.Lib.IOD.Module.USRegionCalibrationModule.SequenceOfUltrasoundRegions.PixelValueMappingCodeSequence.Item defaultValue )
		{
			// Returns the caller's default object unchanged when the collection is empty. Unlike
			// GetAppend_PixelValueMappingCodeSequence, it never adds an item.
			if( 0 == m_PixelValueMappingCodeSequence.Count ) {
				return defaultValue;
			}
			return m_PixelValueMappingCodeSequence[0];
		}
		/// <summary>
		/// TransducerFrequency: Tag=(0018,6030)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL TransducerFrequency
		{
			get {
				return m_TransducerFrequency;
			}
		}

		/// <summary>
		/// TransducerFrequency
		/// </summary>
		public void Set_TransducerFrequency( uint value ) 
		{
			// Element 24624 (0x6030), built from UL with a uint setter and marked Optional. The
			// number is stored as given, without any unit conversion.
			m_TransducerFrequency.Empty();
			m_TransducerFrequency.Count = 1;
			m_TransducerFrequency[0] = value;
		}

		/// <summary>
		/// TransducerFrequency
		/// </summary>
		public uint GetFirst_TransducerFrequency( uint defaultValue )
		{
			if( 0 == m_TransducerFrequency.Count ) {
				return defaultValue;
			}
			return m_TransducerFrequency[0];
		}

		/// <summary>
		/// TransducerFrequency (no default)
		/// </summary>
		public uint GetFirst_TransducerFrequency()
		{
			if( 0 == m_TransducerFrequency.Count ) {
				throw new System.ApplicationException( "TransducerFrequency is empty" );
			}
			return m_TransducerFrequency[0];
		}
		/// <summary>
		/// PulseRepetitionFrequency: Tag=(0018,6032)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UL PulseRepetitionFrequency
		{
			get {
				return m_PulseRepetitionFrequency;
			}
		}

		/// <summary>
		/// PulseRepetitionFrequency
		/// </summary>
		public void Set_PulseRepetitionFrequency( uint value ) 
		{
			// Element 24626 (0x6032), Optional, with uint handling like TransducerFrequency.
			m_PulseRepetitionFrequency.Empty();
			m_PulseRepetitionFrequency.Count = 1;
			m_PulseRepetitionFrequency[0] = value;
		}

		/// <summary>
		/// PulseRepetitionFrequency
		/// </summary>
		public uint GetFirst_PulseRepetitionFrequency( uint defaultValue )
		{
			if( 0 == m_PulseRepetitionFrequency.Count ) {
				return defaultValue;
			}
			return m_PulseRepetitionFrequency[0];
		}

		/// <summary>
		/// PulseRepetitionFrequency (no default)
		/// </summary>
		public uint GetFirst_PulseRepetitionFrequency()
		{
			if( 0 == m_PulseRepetitionFrequency.Count ) {
				throw new System.ApplicationException( "PulseRepetitionFrequency is empty" );
			}
			return m_PulseRepetitionFrequency[0];
		}
		/// <summary>
		/// DopplerCorrectionAngle: Tag=(0018,6034)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.FD DopplerCorrectionAngle
		{
			get {
				return m_DopplerCorrectionAngle;
			}
		}

		/// <summary>
		/// DopplerCorrectionAngle
		/// </summary>
		public void Set_DopplerCorrectionAngle( double value ) 
		{
			// Element 24628 (0x6034), built from FD and marked Optional. The double is stored
			// unchanged, with no normalisation of its range.
			m_DopplerCorrectionAngle.Empty();
			m_DopplerCorrectionAngle.Count = 1;
			m_DopplerCorrectionAngle[0] = value;
		}

		/// <summary>
		/// DopplerCorrectionAngle
		/// </summary>
		public double GetFirst_DopplerCorrectionAngle( double defaultValue )
		{
			if( 0 == m_DopplerCorrectionAngle.Count ) {
				return defaultValue;
			}
			return m_DopplerCorrectionAngle[0];
		}

		/// <summary>
		/// DopplerCorrectionAngle (no default)
		/// </summary>
		public double GetFirst_DopplerCorrectionAngle()
		{
			if( 0 == m_DopplerCorrectionAngle.Count ) {
				throw new System.ApplicationException( "DopplerCorrectionAngle is empty" );
			}
			return m_DopplerCorrectionAngle[0];
		}
		/// <summary>
		/// SteeringAngle: Tag=(0018,6036)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.FD SteeringAngle
		{
			get {
				return m_SteeringAngle;
			}
		}

		/// <summary>
		/// SteeringAngle
		/// </summary>
		public void Set_SteeringAngle( double value ) 
		{
			// Element 24630 (0x6036), Optional, with double handling like DopplerCorrectionAngle.
			m_SteeringAngle.Empty();
			m_SteeringAngle.Count = 1;
			m_SteeringAngle[0] = value;
		}

		/// <summary>
		/// SteeringAngle
		/// </summary>
		public double GetFirst_SteeringAngle( double defaultValue )
		{
			if( 0 == m_SteeringAngle.Count ) {
				return defaultValue;
			}
			return m_SteeringAngle[0];
		}

		/// <summary>
		/// SteeringAngle (no default)
		/// </summary>
		public double GetFirst_SteeringAngle()
		{
			if( 0 == m_SteeringAngle.Count ) {
				throw new System.ApplicationException( "SteeringAngle is empty" );
			}
			return m_SteeringAngle[0];
		}
		/// <summary>
		/// DopplerSampleVolumeXPosition: Tag=(0018,6039)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SL DopplerSampleVolumeXPosition
		{
			get {
				return m_DopplerSampleVolumeXPosition;
			}
		}

		/// <summary>
		/// DopplerSampleVolumeXPosition
		/// </summary>
		public void Set_DopplerSampleVolumeXPosition( int value ) 
		{
			// Element 24633 (0x6039), built from SL with an int setter and marked Optional. From
			// this element on the element numbers are odd, for example 24633 = 0x6039 and 24635 =
			// 0x603B.
			m_DopplerSampleVolumeXPosition.Empty();
			m_DopplerSampleVolumeXPosition.Count = 1;
			m_DopplerSampleVolumeXPosition[0] = value;
		}

		/// <summary>
		/// DopplerSampleVolumeXPosition
		/// </summary>
		public int GetFirst_DopplerSampleVolumeXPosition( int defaultValue )
		{
			if( 0 == m_DopplerSampleVolumeXPosition.Count ) {
				return defaultValue;
			}
			return m_DopplerSampleVolumeXPosition[0];
		}

		/// <summary>
		/// DopplerSampleVolumeXPosition (no default)
		/// </summary>
		public int GetFirst_DopplerSampleVolumeXPosition()
		{
			if( 0 == m_DopplerSampleVolumeXPosition.Count ) {
				throw new System.ApplicationException( "DopplerSampleVolumeXPosition is empty" );
			}
			return m_DopplerSampleVolumeXPosition[0];
		}
		/// <summary>
		/// DopplerSampleVolumeYPosition: Tag=(0018,603B)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SL DopplerSampleVolumeYPosition
		{
			get {
				return m_DopplerSampleVolumeYPosition;
			}
		}

		/// <summary>
		/// DopplerSampleVolumeYPosition
		/// </summary>
		public void Set_DopplerSampleVolumeYPosition( int value ) 
		{
			// Element 24635 (0x603B), Optional, handled like the X position.
			m_DopplerSampleVolumeYPosition.Empty();
			m_DopplerSampleVolumeYPosition.Count = 1;
			m_DopplerSampleVolumeYPosition[0] = value;
		}

		/// <summary>
		/// DopplerSampleVolumeYPosition
		/// </summary>
		public int GetFirst_DopplerSampleVolumeYPosition( int defaultValue )
		{
			if( 0 == m_DopplerSampleVolumeYPosition.Count ) {
				return defaultValue;
			}
			return m_DopplerSampleVolumeYPosition[0];
		}

		/// <summary>
		/// DopplerSampleVolumeYPosition (no default)
		/// </summary>
		public int GetFirst_DopplerSampleVolumeYPosition()
		{
			if( 0 == m_DopplerSampleVolumeYPosition.Count ) {
				throw new System.ApplicationException( "DopplerSampleVolumeYPosition is empty" );
			}
			return m_DopplerSampleVolumeYPosition[0];
		}
		/// <summary>
		/// TMLinePositionX: Tag=(0018,603D)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SL TMLinePositionX
		{
			get {
				return m_TMLinePositionX;
			}
		}

		/// <summary>
		/// TMLinePositionX
		/// </summary>
		public void Set_TMLinePositionX( int value ) 
		{
			// Element 24637 (0x603D), built from SL and marked Optional. It is the first of the
			// four line-position values.
			m_TMLinePositionX.Empty();
			m_TMLinePositionX.Count = 1;
			m_TMLinePositionX[0] = value;
		}

		/// <summary>
		/// TMLinePositionX
		/// </summary>
		public int GetFirst_TMLinePositionX( int defaultValue )
		{
			if( 0 == m_TMLinePositionX.Count ) {
				return defaultValue;
			}
			return m_TMLinePositionX[0];
		}

		/// <summary>
		/// TMLinePositionX (no default)
		/// </summary>
		public int GetFirst_TMLinePositionX()
		{
			if( 0 == m_TMLinePositionX.Count ) {
				throw new System.ApplicationException( "TMLinePositionX is empty" );
			}
			return m_TMLinePositionX[0];
		}
		/// <summary>
		/// TMLinePositionY: Tag=(0018,603F)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SL TMLinePositionY
		{
			get {
				return m_TMLinePositionY;
			}
		}

		/// <summary>
		/// TMLinePositionY
		/// </summary>
		public void Set_TMLinePositionY( int value ) 
		{
			// Element 24639 (0x603F), Optional.
			m_TMLinePositionY.Empty();
			m_TMLinePositionY.Count = 1;
			m_TMLinePositionY[0] = value;
		}

		/// <summary>
		/// TMLinePositionY
		/// </summary>
		public int GetFirst_TMLinePositionY( int defaultValue )
		{
			if( 0 == m_TMLinePositionY.Count ) {
				return defaultValue;
			}
			return m_TMLinePositionY[0];
		}

		/// <summary>
		/// TMLinePositionY (no default)
		/// </summary>
		public int GetFirst_TMLinePositionY()
		{
			if( 0 == m_TMLinePositionY.Count ) {
				throw new System.ApplicationException( "TMLinePositionY is empty" );
			}
			return m_TMLinePositionY[0];
		}
		/// <summary>
		/// TMLinePositionX1: Tag=(0018,6041)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SL TMLinePositionX1
		{
			get {
				return m_TMLinePositionX1;
			}
		}

		/// <summary>
		/// TMLinePositionX1
		/// </summary>
		public void Set_TMLinePositionX1( int value ) 
		{
			// Element 24641 (0x6041), Optional. The suffix 1 in the name is kept as it stands.
			m_TMLinePositionX1.Empty();
			m_TMLinePositionX1.Count = 1;
			m_TMLinePositionX1[0] = value;
		}

		/// <summary>
		/// TMLinePositionX1
		/// </summary>
		public int GetFirst_TMLinePositionX1( int defaultValue )
		{
			if( 0 == m_TMLinePositionX1.Count ) {
				return defaultValue;
			}
			return m_TMLinePositionX1[0];
		}

		/// <summary>
		/// TMLinePositionX1 (no default)
		/// </summary>
		public int GetFirst_TMLinePositionX1()
		{
			if( 0 == m_TMLinePositionX1.Count ) {
				throw new System.ApplicationException( "TMLinePositionX1 is empty" );
			}
			return m_TMLinePositionX1[0];
		}
		/// <summary>
		/// TMLinePositionY1: Tag=(0018,6043)
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SL TMLinePositionY1
		{
			get {
				return m_TMLinePositionY1;
			}
		}

		/// <summary>
		/// TMLinePositionY1
		/// </summary>
		public void Set_TMLinePositionY1( int value ) 
		{
			// Element 24643 (0x6043), Optional. It is the last element that Create, DoWrite,
			// CopyTo and Validate each handle.
			m_TMLinePositionY1.Empty();
			m_TMLinePositionY1.Count = 1;
			m_TMLinePositionY1[0] = value;
		}

		/// <summary>
		/// TMLinePositionY1
		/// </summary>
		public int GetFirst_TMLinePositionY1( int defaultValue )
		{
			if( 0 == m_TMLinePositionY1.Count ) {
				return defaultValue;
			}
			return m_TMLinePositionY1[0];
		}

		/// <summary>
		/// TMLinePositionY1 (no default)
		/// </summary>
		public int GetFirst_TMLinePositionY1()
		{
			if( 0 == m_TMLinePositionY1.Count ) {
				throw new System.ApplicationException( "TMLinePositionY1 is empty" );
			}
			return m_TMLinePositionY1[0];
		}


		/// <summary>
		/// The public constructor chains to the base constructor first and then calls Create, so by
		/// the time any other member can run, every field already refers to a new, empty element.
		/// </summary>
		public Item()
			: base()
		{
			// Without this call every field would stay null, and the first property access,
			// setter, Read or DoWrite would throw a NullReferenceException.
			Create();
		}

		/// <summary>
		/// Builds each element with group 24 and its element number, given in decimal. For example,
		/// 24600 is 0x6018, which matches the tag (0018,6018) in the RegionLocationMinX property
		/// summary.
		/// </summary>
		private void Create()
		{
			m_RegionLocationMinX = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24600 );
			// A Req mark by itself does not make DoWrite write an empty element; DoWrite writes an
			// empty element only for a ReqEmpty mark. With the marks set here, each element is
			// written exactly when it holds at least one value.
			m_RegionLocationMinX.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

			m_RegionLocationMinY = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24602 );
			m_RegionLocationMinY.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

			m_RegionLocationMaxX1 = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24604 );
			m_RegionLocationMaxX1.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

			m_RegionLocationMaxY1 = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24606 );
			m_RegionLocationMaxY1.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

			m_PhysicalUnitsXDirection = new LorbeRio.Common.Lib.DataElement.US( (ushort)24, (ushort)24612 );
			m_PhysicalUnitsXDirection.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

			m_PhysicalUnitsYDirection = new LorbeRio.Common.Lib.DataElement.US( (ushort)24, (ushort)24614 );
			m_PhysicalUnitsYDirection.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

			m_PhysicalDeltaX = new LorbeRio.Common.Lib.DataElement.FD( (ushort)24, (ushort)24620 );
			m_PhysicalDeltaX.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

			m_PhysicalDeltaY = new LorbeRio.Common.Lib.DataElement.FD( (ushort)24, (ushort)24622 );
			m_PhysicalDeltaY.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

			m_ReferencePixelX = new LorbeRio.Common.Lib.DataElement.SL( (ushort)24, (ushort)24608 );
			// Optional elements follow the same write rule as Req ones. The mark changes output
			// only if something later sets it to DontSend or ReqEmpty through the element object.
			m_ReferencePixelX.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_ReferencePixelY = new LorbeRio.Common.Lib.DataElement.SL( (ushort)24, (ushort)24610 );
			m_ReferencePixelY.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_ReferencePixelPhysicalValueX = new LorbeRio.Common.Lib.DataElement.FD( (ushort)24, (ushort)24616 );
			m_ReferencePixelPhysicalValueX.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_ReferencePixelPhysicalValueY = new LorbeRio.Common.Lib.DataElement.FD( (ushort)24, (ushort)24618 );
			m_ReferencePixelPhysicalValueY.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			// The assignments here follow declaration order rather than ascending element number,
			// so 24594 is built after 24618.
			m_RegionSpatialFormat = new LorbeRio.Common.Lib.DataElement.US( (ushort)24, (ushort)24594 );
			m_RegionSpatialFormat.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

			m_RegionDataType = new LorbeRio.Common.Lib.DataElement.US( (ushort)24, (ushort)24596 );
			m_RegionDataType.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

			m_RegionFlags = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24598 );
			m_RegionFlags.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

			m_PixelComponentOrganization = new LorbeRio.Common.Lib.DataElement.US( (ushort)24, (ushort)24644 );
			m_PixelComponentOrganization.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_PixelComponentMask = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24646 );
			m_PixelComponentMask.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_PixelComponentRangeStart = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24648 );
			m_PixelComponentRangeStart.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_PixelComponentRangeStop = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24650 );
			m_PixelComponentRangeStop.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_PixelComponentPhysicalUnits = new LorbeRio.Common.Lib.DataElement.US( (ushort)24, (ushort)24652 );
			m_PixelComponentPhysicalUnits.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_PixelComponentDataType = new LorbeRio.Common.Lib.DataElement.US( (ushort)24, (ushort)24654 );
			m_PixelComponentDataType.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_NumberOfTableBreakPoints = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24656 );
			m_NumberOfTableBreakPoints.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_TableOfXBreakPoints = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24658 );
			m_TableOfXBreakPoints.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_TableOfYBreakPoints = new LorbeRio.Common.Lib.DataElement.FD( (ushort)24, (ushort)24660 );
			m_TableOfYBreakPoints.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_NumberOfTableEntries = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24662 );
			m_NumberOfTableEntries.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_TableOfPixelValues = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24664 );
			m_TableOfPixelValues.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			// The only FL-based element in this item. It is built with element number 24666, which
			// is 0x605A.
			m_TableOfParameterValues = new LorbeRio.Common.Lib.DataElement.FL( (ushort)24, (ushort)24666 );
			m_TableOfParameterValues.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			// The nested collection is created empty and takes no group or element number here.
			// Its tag, 37016 = 0x9098, appears only in ReadGroup0040.
			m_PixelValueMappingCodeSequence = new LorbeRio.Common.Lib.IOD.Module.USRegionCalibrationModule.SequenceOfUltrasoundRegions.PixelValueMappingCodeSequence.Collection();

			m_TransducerFrequency = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24624 );
			m_TransducerFrequency.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_PulseRepetitionFrequency = new LorbeRio.Common.Lib.DataElement.UL( (ushort)24, (ushort)24626 );
			m_PulseRepetitionFrequency.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_DopplerCorrectionAngle = new LorbeRio.Common.Lib.DataElement.FD( (ushort)24, (ushort)24628 );
			m_DopplerCorrectionAngle.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_SteeringAngle = new LorbeRio.Common.Lib.DataElement.FD( (ushort)24, (ushort)24630 );
			m_SteeringAngle.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			// From here Create builds the Doppler and line-position elements, all as SL and all
			// Optional.
			m_DopplerSampleVolumeXPosition = new LorbeRio.Common.Lib.DataElement.SL( (ushort)24, (ushort)24633 );
			m_DopplerSampleVolumeXPosition.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_DopplerSampleVolumeYPosition = new LorbeRio.Common.Lib.DataElement.SL( (ushort)24, (ushort)24635 );
			m_DopplerSampleVolumeYPosition.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_TMLinePositionX = new LorbeRio.Common.Lib.DataElement.SL( (ushort)24, (ushort)24637 );
			m_TMLinePositionX.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_TMLinePositionY = new LorbeRio.Common.Lib.DataElement.SL( (ushort)24, (ushort)24639 );
			m_TMLinePositionY.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_TMLinePositionX1 = new LorbeRio.Common.Lib.DataElement.SL( (ushort)24, (ushort)24641 );
			m_TMLinePositionX1.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

			m_TMLinePositionY1 = new LorbeRio.Common.Lib.DataElement.SL( (ushort)24, (ushort)24643 );
			m_TMLinePositionY1.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

		}

		/// <summary>
		/// Write
		/// </summary>
		public void Write( LorbeRio.Common.Lib.DataElement.SQ outputSq )
		{
			// Each call asks outputSq for a new item and fills it, so calling Write twice on the
			// same item adds two items to the output sequence.
			LorbeRio.Common.Lib.DataElement.Sequence item = outputSq.AddItem();
			// DoWrite does the work; Write only supplies the new item. A caller that already has a
			// Sequence can call DoWrite on it directly.
			DoWrite( item );
		}

		public string Dump( string margin )
		{
			return "Unimplemented";
		}

		/// <summary>
		/// CopyTo
		/// </summary>
		/// <param name="to"></param>
		public Item CopyTo( Item to )
		{
			// Every field of the target is replaced by the result of that element's Copy, cast
			// back to its own type. Each cast has to match the field type, or it throws
			// InvalidCastException.
			to.m_RegionLocationMinX = (LorbeRio.Common.Lib.DataElement.UL)m_RegionLocationMinX.Copy();
			to.m_RegionLocationMinY = (LorbeRio.Common.Lib.DataElement.UL)m_RegionLocationMinY.Copy();
			to.m_RegionLocationMaxX1 = (LorbeRio.Common.Lib.DataElement.UL)m_RegionLocationMaxX1.Copy();
			to.m_RegionLocationMaxY1 = (LorbeRio.Common.Lib.DataElement.UL)m_RegionLocationMaxY1.Copy();
			to.m_PhysicalUnitsXDirection = (LorbeRio.Common.Lib.DataElement.US)m_PhysicalUnitsXDirection.Copy();
			to.m_PhysicalUnitsYDirection = (LorbeRio.Common.Lib.DataElement.US)m_PhysicalUnitsYDirection.Copy();
			to.m_PhysicalDeltaX = (LorbeRio.Common.Lib.DataElement.FD)m_PhysicalDeltaX.Copy();
			to.m_PhysicalDeltaY = (LorbeRio.Common.Lib.DataElement.FD)m_PhysicalDeltaY.Copy();
			to.m_ReferencePixelX = (LorbeRio.Common.Lib.DataElement.SL)m_ReferencePixelX.Copy();
			to.m_ReferencePixelY = (LorbeRio.Common.Lib.DataElement.SL)m_ReferencePixelY.Copy();
			to.m_ReferencePixelPhysicalValueX = (LorbeRio.Common.Lib.DataElement.FD)m_ReferencePixelPhysicalValueX.Copy();
			to.m_ReferencePixelPhysicalValueY = (LorbeRio.Common.Lib.DataElement.FD)m_ReferencePixelPhysicalValueY.Copy();
			to.m_RegionSpatialFormat = (LorbeRio.Common.Lib.DataElement.US)m_RegionSpatialFormat.Copy();
			to.m_RegionDataType = (LorbeRio.Common.Lib.DataElement.US)m_RegionDataType.Copy();
			to.m_RegionFlags = (LorbeRio.Common.Lib.DataElement.UL)m_RegionFlags.Copy();
			to.m_PixelComponentOrganization = (LorbeRio.Common.Lib.DataElement.US)m_PixelComponentOrganization.Copy();
			to.m_PixelComponentMask = (LorbeRio.Common.Lib.DataElement.UL)m_PixelComponentMask.Copy();
			to.m_PixelComponentRangeStart = (LorbeRio.Common.Lib.DataElement.UL)m_PixelComponentRangeStart.Copy();
			to.m_PixelComponentRangeStop = (LorbeRio.Common.Lib.DataElement.UL)m_PixelComponentRangeStop.Copy();
			to.m_PixelComponentPhysicalUnits = (LorbeRio.Common.Lib.DataElement.US)m_PixelComponentPhysicalUnits.Copy();
			to.m_PixelComponentDataType = (LorbeRio.Common.Lib.DataElement.US)m_PixelComponentDataType.Copy();
			to.m_NumberOfTableBreakPoints = (LorbeRio.Common.Lib.DataElement.UL)m_NumberOfTableBreakPoints.Copy();
			to.m_TableOfXBreakPoints = (LorbeRio.Common.Lib.DataElement.UL)m_TableOfXBreakPoints.Copy();
			to.m_TableOfYBreakPoints = (LorbeRio.Common.Lib.DataElement.FD)m_TableOfYBreakPoints.Copy();
			to.m_NumberOfTableEntries = (LorbeRio.Common.Lib.DataElement.UL)m_NumberOfTableEntries.Copy();
			to.m_TableOfPixelValues = (LorbeRio.Common.Lib.DataElement.UL)m_TableOfPixelValues.Copy();
			to.m_TableOfParameterValues = (LorbeRio.Common.Lib.DataElement.FL)m_TableOfParameterValues.Copy();
			// The nested collection is duplicated through the collection's own Copy, which returns
			// the collection type directly, so no cast is needed.
			to.m_PixelValueMappingCodeSequence = m_PixelValueMappingCodeSequence.Copy();
			to.m_TransducerFrequency = (LorbeRio.Common.Lib.DataElement.UL)m_TransducerFrequency.Copy();
			to.m_PulseRepetitionFrequency = (LorbeRio.Common.Lib.DataElement.UL)m_PulseRepetitionFrequency.Copy();
			to.m_DopplerCorrectionAngle = (LorbeRio.Common.Lib.DataElement.FD)m_DopplerCorrectionAngle.Copy();
			to.m_SteeringAngle = (LorbeRio.Common.Lib.DataElement.FD)m_SteeringAngle.Copy();
			to.m_DopplerSampleVolumeXPosition = (LorbeRio.Common.Lib.DataElement.SL)m_DopplerSampleVolumeXPosition.Copy();
			to.m_DopplerSampleVolumeYPosition = (LorbeRio.Common.Lib.DataElement.SL)m_DopplerSampleVolumeYPosition.Copy();
			to.m_TMLinePositionX = (LorbeRio.Common.Lib.DataElement.SL)m_TMLinePositionX.Copy();
			to.m_TMLinePositionY = (LorbeRio.Common.Lib.DataElement.SL)m_TMLinePositionY.Copy();
			to.m_TMLinePositionX1 = (LorbeRio.Common.Lib.DataElement.SL)m_TMLinePositionX1.Copy();
			to.m_TMLinePositionY1 = (LorbeRio.Common.Lib.DataElement.SL)m_TMLinePositionY1.Copy();
			// The target is returned for chaining. Its previous element objects are dropped, so
			// any references a caller took from its properties before the call no longer reach
			// what the target writes.
			return to;
		}

		/// <summary>
		/// Copy
		/// </summary>
		public object Copy()
		{
			// The new Item builds a full set of fresh elements through Create, and CopyTo then
			// overwrites every one of them. The result has the type object, so callers cast it
			// back to Item.
			Item to = new Item();
			CopyTo( to );
			return to;
		}

		/// <summary>
		/// DoWrite
		/// </summary>
		public void DoWrite( LorbeRio.Common.Lib.DataElement.Sequence outputMsg )
		{
			// Each block applies the same two checks. A DontSend mark suppresses the element
			// whatever it holds. Otherwise a ReqEmpty mark, or a Count above zero, causes it to be
			// added.
			if( m_RegionLocationMinX.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				// As an example, if RegionLocationMinX is marked Req and holds no value, the inner
				// test is false and nothing is added. After Set_RegionLocationMinX(40), Count is 1
				// and the element is added.
				if( m_RegionLocationMinX.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_RegionLocationMinX.Count > 0 ) {
					// The element object itself is passed in, not a copy, together with
					// DupFlag.Replace as the policy for a tag that outputMsg already holds.
					outputMsg.Add(m_RegionLocationMinX, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_RegionLocationMinY.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_RegionLocationMinY.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_RegionLocationMinY.Count > 0 ) {
					outputMsg.Add(m_RegionLocationMinY, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_RegionLocationMaxX1.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_RegionLocationMaxX1.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_RegionLocationMaxX1.Count > 0 ) {
					outputMsg.Add(m_RegionLocationMaxX1, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_RegionLocationMaxY1.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_RegionLocationMaxY1.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_RegionLocationMaxY1.Count > 0 ) {
					outputMsg.Add(m_RegionLocationMaxY1, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_PhysicalUnitsXDirection.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_PhysicalUnitsXDirection.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PhysicalUnitsXDirection.Count > 0 ) {
					outputMsg.Add(m_PhysicalUnitsXDirection, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_PhysicalUnitsYDirection.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_PhysicalUnitsYDirection.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PhysicalUnitsYDirection.Count > 0 ) {
					outputMsg.Add(m_PhysicalUnitsYDirection, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_PhysicalDeltaX.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_PhysicalDeltaX.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PhysicalDeltaX.Count > 0 ) {
					outputMsg.Add(m_PhysicalDeltaX, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_PhysicalDeltaY.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_PhysicalDeltaY.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PhysicalDeltaY.Count > 0 ) {
					outputMsg.Add(m_PhysicalDeltaY, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_ReferencePixelX.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_ReferencePixelX.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ReferencePixelX.Count > 0 ) {
					outputMsg.Add(m_ReferencePixelX, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_ReferencePixelY.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_ReferencePixelY.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ReferencePixelY.Count > 0 ) {
					outputMsg.Add(m_ReferencePixelY, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_ReferencePixelPhysicalValueX.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_ReferencePixelPhysicalValueX.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ReferencePixelPhysicalValueX.Count > 0 ) {
					outputMsg.Add(m_ReferencePixelPhysicalValueX, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_ReferencePixelPhysicalValueY.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_ReferencePixelPhysicalValueY.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ReferencePixelPhysicalValueY.Count > 0 ) {
					outputMsg.Add(m_ReferencePixelPhysicalValueY, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			// Elements are added in declaration order, so RegionSpatialFormat (0x6012) is added
			// after ReferencePixelPhysicalValueY (0x602A). Any ordering by tag has to come from
			// the Sequence.
			if( m_RegionSpatialFormat.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_RegionSpatialFormat.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_RegionSpatialFormat.Count > 0 ) {
					outputMsg.Add(m_RegionSpatialFormat, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_RegionDataType.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_RegionDataType.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_RegionDataType.Count > 0 ) {
					outputMsg.Add(m_RegionDataType, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_RegionFlags.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_RegionFlags.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_RegionFlags.Count > 0 ) {
					outputMsg.Add(m_RegionFlags, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_PixelComponentOrganization.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_PixelComponentOrganization.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PixelComponentOrganization.Count > 0 ) {
					outputMsg.Add(m_PixelComponentOrganization, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_PixelComponentMask.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_PixelComponentMask.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PixelComponentMask.Count > 0 ) {
					outputMsg.Add(m_PixelComponentMask, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_PixelComponentRangeStart.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_PixelComponentRangeStart.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PixelComponentRangeStart.Count > 0 ) {
					outputMsg.Add(m_PixelComponentRangeStart, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_PixelComponentRangeStop.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_PixelComponentRangeStop.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PixelComponentRangeStop.Count > 0 ) {
					outputMsg.Add(m_PixelComponentRangeStop, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_PixelComponentPhysicalUnits.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_PixelComponentPhysicalUnits.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PixelComponentPhysicalUnits.Count > 0 ) {
					outputMsg.Add(m_PixelComponentPhysicalUnits, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_PixelComponentDataType.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_PixelComponentDataType.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PixelComponentDataType.Count > 0 ) {
					outputMsg.Add(m_PixelComponentDataType, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_NumberOfTableBreakPoints.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_NumberOfTableBreakPoints.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_NumberOfTableBreakPoints.Count > 0 ) {
					outputMsg.Add(m_NumberOfTableBreakPoints, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_TableOfXBreakPoints.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_TableOfXBreakPoints.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_TableOfXBreakPoints.Count > 0 ) {
					outputMsg.Add(m_TableOfXBreakPoints, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_TableOfYBreakPoints.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_TableOfYBreakPoints.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_TableOfYBreakPoints.Count > 0 ) {
					outputMsg.Add(m_TableOfYBreakPoints, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_NumberOfTableEntries.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_NumberOfTableEntries.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_NumberOfTableEntries.Count > 0 ) {
					outputMsg.Add(m_NumberOfTableEntries, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_TableOfPixelValues.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_TableOfPixelValues.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_TableOfPixelValues.Count > 0 ) {
					outputMsg.Add(m_TableOfPixelValues, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_TableOfParameterValues.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_TableOfParameterValues.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_TableOfParameterValues.Count > 0 ) {
					outputMsg.Add(m_TableOfParameterValues, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			// The nested collection goes through the same Mandatory and Count checks as the scalar
			// elements, but it uses the collection's own Mandatory, which Create never sets.
			if( m_PixelValueMappingCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_PixelValueMappingCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PixelValueMappingCodeSequence.Count > 0 ) {
					// The collection writes itself into outputMsg, instead of being added with a
					// DupFlag like the scalar elements.
					m_PixelValueMappingCodeSequence.Write( outputMsg );
				}
			}
			if( m_TransducerFrequency.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_TransducerFrequency.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_TransducerFrequency.Count > 0 ) {
					outputMsg.Add(m_TransducerFrequency, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_PulseRepetitionFrequency.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_PulseRepetitionFrequency.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_PulseRepetitionFrequency.Count > 0 ) {
					outputMsg.Add(m_PulseRepetitionFrequency, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_DopplerCorrectionAngle.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_DopplerCorrectionAngle.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_DopplerCorrectionAngle.Count > 0 ) {
					outputMsg.Add(m_DopplerCorrectionAngle, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_SteeringAngle.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_SteeringAngle.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_SteeringAngle.Count > 0 ) {
					outputMsg.Add(m_SteeringAngle, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_DopplerSampleVolumeXPosition.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_DopplerSampleVolumeXPosition.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_DopplerSampleVolumeXPosition.Count > 0 ) {
					outputMsg.Add(m_DopplerSampleVolumeXPosition, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_DopplerSampleVolumeYPosition.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_DopplerSampleVolumeYPosition.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_DopplerSampleVolumeYPosition.Count > 0 ) {
					outputMsg.Add(m_DopplerSampleVolumeYPosition, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_TMLinePositionX.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_TMLinePositionX.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_TMLinePositionX.Count > 0 ) {
					outputMsg.Add(m_TMLinePositionX, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_TMLinePositionY.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_TMLinePositionY.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_TMLinePositionY.Count > 0 ) {
					outputMsg.Add(m_TMLinePositionY, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_TMLinePositionX1.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_TMLinePositionX1.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_TMLinePositionX1.Count > 0 ) {
					outputMsg.Add(m_TMLinePositionX1, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if( m_TMLinePositionY1.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend ) {
				if( m_TMLinePositionY1.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_TMLinePositionY1.Count > 0 ) {
					// This is the last element block; the nested sequence was written earlier,
					// between the table elements and the frequency elements.
					outputMsg.Add(m_TMLinePositionY1, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Read all of a group element
		/// </summary>
		/// <param name="group">The group element</param>
		private void ReadGroup0018( LorbeRio.Common.Lib.DataElement.Group group )
		{
			// Every element in group 0x0018 is checked against the known element numbers. Any
			// element with a number not listed in the switch is skipped without notice.
			foreach( LorbeRio.Common.Lib.DataElement.DataElementBase de in group ) {
				// Only the element part of the tag is compared, because Read has already chosen
				// this method by the group number 24.
				ushort tagEl = de.Tag.Element;
				// Case labels are decimal, and each one carries its hex value in a comment. For
				// example, 24600 is 0x6018, which is RegionLocationMinX.
				switch( tagEl ) {
					case 24600: { // 0x6018 RegionLocationMinX - T1
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						// Each case passes the target field by ref, together with a single-entry
						// array holding the type the field was built with. This lets
						// SetDataElement assign a new object to the field as well as change it in
						// place. Fields whose tag is absent from the group keep whatever they held
						// before Read.
						SetDataElement( ref m_RegionLocationMinX, de, types );
					} break;
					case 24602: { // 0x601A RegionLocationMinY - T1
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						SetDataElement( ref m_RegionLocationMinY, de, types );
					} break;
					case 24604: { // 0x601C RegionLocationMaxX1 - T1
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						SetDataElement( ref m_RegionLocationMaxX1, de, types );
					} break;
					case 24606: { // 0x601E RegionLocationMaxY1 - T1
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						SetDataElement( ref m_RegionLocationMaxY1, de, types );
					} break;
					case 24612: { // 0x6024 PhysicalUnitsXDirection - T1
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.US) };
						SetDataElement( ref m_PhysicalUnitsXDirection, de, types );
					} break;
					case 24614: { // 0x6026 PhysicalUnitsYDirection - T1
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.US) };
						SetDataElement( ref m_PhysicalUnitsYDirection, de, types );
					} break;
					case 24620: { // 0x602C PhysicalDeltaX - T1
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.FD) };
						SetDataElement( ref m_PhysicalDeltaX, de, types );
					} break;
					case 24622: { // 0x602E PhysicalDeltaY - T1
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.FD) };
						SetDataElement( ref m_PhysicalDeltaY, de, types );
					} break;
					// The comments on these cases have no T1 marker, and these are the fields that
					// Create marks Optional. Even so, the read path for them is the same as for
					// the Req ones.
					case 24608: { // 0x6020 ReferencePixelX
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.SL) };
						SetDataElement( ref m_ReferencePixelX, de, types );
					} break;
					case 24610: { // 0x6022 ReferencePixelY
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.SL) };
						SetDataElement( ref m_ReferencePixelY, de, types );
					} break;
					case 24616: { // 0x6028 ReferencePixelPhysicalValueX
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.FD) };
						SetDataElement( ref m_ReferencePixelPhysicalValueX, de, types );
					} break;
					case 24618: { // 0x602A ReferencePixelPhysicalValueY
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.FD) };
						SetDataElement( ref m_ReferencePixelPhysicalValueY, de, types );
					} break;
					// The cases are listed in field declaration order rather than by number.
					// Because this is a switch on exact values, the order of the cases has no
					// effect on which one matches.
					case 24594: { // 0x6012 RegionSpatialFormat - T1
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.US) };
						SetDataElement( ref m_RegionSpatialFormat, de, types );
					} break;
					case 24596: { // 0x6014 RegionDataType - T1
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.US) };
						SetDataElement( ref m_RegionDataType, de, types );
					} break;
					case 24598: { // 0x6016 RegionFlags - T1
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						SetDataElement( ref m_RegionFlags, de, types );
					} break;
					case 24644: { // 0x6044 PixelComponentOrganization
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.US) };
						SetDataElement( ref m_PixelComponentOrganization, de, types );
					} break;
					case 24646: { // 0x6046 PixelComponentMask
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						SetDataElement( ref m_PixelComponentMask, de, types );
					} break;
					case 24648: { // 0x6048 PixelComponentRangeStart
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						SetDataElement( ref m_PixelComponentRangeStart, de, types );
					} break;
					case 24650: { // 0x604A PixelComponentRangeStop
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						SetDataElement( ref m_PixelComponentRangeStop, de, types );
					} break;
					case 24652: { // 0x604C PixelComponentPhysicalUnits
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.US) };
						SetDataElement( ref m_PixelComponentPhysicalUnits, de, types );
					} break;
					case 24654: { // 0x604E PixelComponentDataType
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.US) };
						SetDataElement( ref m_PixelComponentDataType, de, types );
					} break;
					case 24656: { // 0x6050 NumberOfTableBreakPoints
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						SetDataElement( ref m_NumberOfTableBreakPoints, de, types );
					} break;
					case 24658: { // 0x6052 TableOfXBreakPoints
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						SetDataElement( ref m_TableOfXBreakPoints, de, types );
					} break;
					case 24660: { // 0x6054 TableOfYBreakPoints
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.FD) };
						SetDataElement( ref m_TableOfYBreakPoints, de, types );
					} break;
					case 24662: { // 0x6056 NumberOfTableEntries
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						SetDataElement( ref m_NumberOfTableEntries, de, types );
					} break;
					case 24664: { // 0x6058 TableOfPixelValues
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						SetDataElement( ref m_TableOfPixelValues, de, types );
					} break;
					case 24666: { // 0x605A TableOfParameterValues
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.FL) };
						SetDataElement( ref m_TableOfParameterValues, de, types );
					} break;
					case 24624: { // 0x6030 TransducerFrequency
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						SetDataElement( ref m_TransducerFrequency, de, types );
					} break;
					case 24626: { // 0x6032 PulseRepetitionFrequency
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.UL) };
						SetDataElement( ref m_PulseRepetitionFrequency, de, types );
					} break;
					case 24628: { // 0x6034 DopplerCorrectionAngle
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.FD) };
						SetDataElement( ref m_DopplerCorrectionAngle, de, types );
					} break;
					case 24630: { // 0x6036 SteeringAngle
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.FD) };
						SetDataElement( ref m_SteeringAngle, de, types );
					} break;
					// The Doppler and line-position cases use odd element numbers, for example
					// 24633 = 0x6039, matching the numbers Create gives those elements.
					case 24633: { // 0x6039 DopplerSampleVolumeXPosition
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.SL) };
						SetDataElement( ref m_DopplerSampleVolumeXPosition, de, types );
					} break;
					case 24635: { // 0x603B DopplerSampleVolumeYPosition
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.SL) };
						SetDataElement( ref m_DopplerSampleVolumeYPosition, de, types );
					} break;
					case 24637: { // 0x603D TMLinePositionX
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.SL) };
						SetDataElement( ref m_TMLinePositionX, de, types );
					} break;
					case 24639: { // 0x603F TMLinePositionY
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.SL) };
						SetDataElement( ref m_TMLinePositionY, de, types );
					} break;
					case 24641: { // 0x6041 TMLinePositionX1
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.SL) };
						SetDataElement( ref m_TMLinePositionX1, de, types );
					} break;
					case 24643: { // 0x6043 TMLinePositionY1
						System.Type[] types = { typeof(LorbeRio.Common.Lib.DataElement.SL) };
						SetDataElement( ref m_TMLinePositionY1, de, types );
					} break;
				}
			}
		}

		/// <summary>
		/// Read all of a group element
		/// </summary>
		/// <param name="group">The group element</param>
		private void ReadGroup0040( LorbeRio.Common.Lib.DataElement.Group group )
		{
			// Group 0x0040 holds only the nested code sequence for this item, so this switch has a
			// single case, and every other element in the group is skipped.
			foreach( LorbeRio.Common.Lib.DataElement.DataElementBase de in group ) {
				ushort tagEl = de.Tag.Element;
				switch( tagEl ) {
					case 37016: { // 0x9098 PixelValueMappingCodeSequence
						// The element is passed on only if it is an SQ. An element with the right
						// tag but another type is skipped, leaving the collection as it was.
						if( de is LorbeRio.Common.Lib.DataElement.SQ ) {
							// The collection reads its own items from the SQ. Nothing in this
							// method empties the collection first.
							m_PixelValueMappingCodeSequence.Read( (LorbeRio.Common.Lib.DataElement.SQ)de );
						}
					} break;
				}
			}
		}

		/// <summary>
		/// Read all of a message
		/// </summary>
		/// <param name="inputMsg">The message</param>
		public void Read( LorbeRio.Common.Lib.DataElement.Sequence inputMsg )
		{
			// The message is walked group by group, and each group is handed to the reader for
			// that group number. Groups other than 24 and 64 are skipped, so their elements never
			// reach any field.
			foreach( LorbeRio.Common.Lib.DataElement.Group gr in inputMsg ) {
				// Group numbers are decimal here: 24 is 0x0018 and 64 is 0x0040, matching the
				// method names.
				ushort grfEl = gr.GroupNumber;
				switch( grfEl ) {
				// All 38 scalar elements are read here. If the same group appears more than once
				// in the message, each occurrence is processed in turn, and later values can
				// overwrite earlier ones.
				case 24: { 
					ReadGroup0018( gr );
				} break;
				// Only PixelValueMappingCodeSequence comes from this group.
				case 64: { 
					ReadGroup0040( gr );
				} break;
				}
			}
		}

		public void Validate()
		{
			// Each element checks its own value count, in declaration order. Whatever one check
			// does on failure decides whether the checks after it still run.
			m_RegionLocationMinX.ValidateCount();
			m_RegionLocationMinY.ValidateCount();
			m_RegionLocationMaxX1.ValidateCount();
			m_RegionLocationMaxY1.ValidateCount();
			m_PhysicalUnitsXDirection.ValidateCount();
			m_PhysicalUnitsYDirection.ValidateCount();
			m_PhysicalDeltaX.ValidateCount();
			m_PhysicalDeltaY.ValidateCount();
			m_ReferencePixelX.ValidateCount();
			m_ReferencePixelY.ValidateCount();
			m_ReferencePixelPhysicalValueX.ValidateCount();
			m_ReferencePixelPhysicalValueY.ValidateCount();
			m_RegionSpatialFormat.ValidateCount();
			m_RegionDataType.ValidateCount();
			m_RegionFlags.ValidateCount();
			m_PixelComponentOrganization.ValidateCount();
			m_PixelComponentMask.ValidateCount();
			m_PixelComponentRangeStart.ValidateCount();
			m_PixelComponentRangeStop.ValidateCount();
			m_PixelComponentPhysicalUnits.ValidateCount();
			m_PixelComponentDataType.ValidateCount();
			m_NumberOfTableBreakPoints.ValidateCount();
			m_TableOfXBreakPoints.ValidateCount();
			m_TableOfYBreakPoints.ValidateCount();
			m_NumberOfTableEntries.ValidateCount();
			m_TableOfPixelValues.ValidateCount();
			m_TableOfParameterValues.ValidateCount();
			// The nested collection is checked through its own Validate rather than ValidateCount,
			// at the same point in the order where DoWrite writes it.
			m_PixelValueMappingCodeSequence.Validate();
			m_TransducerFrequency.ValidateCount();
			m_PulseRepetitionFrequency.ValidateCount();
			m_DopplerCorrectionAngle.ValidateCount();
			m_SteeringAngle.ValidateCount();
			m_DopplerSampleVolumeXPosition.ValidateCount();
			m_DopplerSampleVolumeYPosition.ValidateCount();
			m_TMLinePositionX.ValidateCount();
			m_TMLinePositionY.ValidateCount();
			m_TMLinePositionX1.ValidateCount();
			m_TMLinePositionY1.ValidateCount();
		}
		#endregion
	}

	#endregion

}

/*
 * Builds 32-bit tag numbers for repeating groups. Each method puts the caller's group number in
 * the upper 16 bits and adds a fixed element number in the lower 16 bits. The first block covers
 * curve elements and the second covers overlay elements. Several element numbers appear in both
 * blocks, so only the group passed in tells those tags apart. No group number is checked, so any
 * ushort, including zero, gives a result.
 */
namespace LorbeRio.Common.Lib.DataElement
{
	public partial class Tags
	{
		/// <summary>
		/// The group is cast to uint before the shift, so the result stays unsigned for groups of
		/// 0x8000 and above. The low 16 bits of the shifted group are always zero, so the addition
		/// acts as a bitwise OR and never carries into the group. For group 0x5000, 0x50000000 plus
		/// 0x0005 gives 0x50000005.
		/// </summary>
		public static uint CurveDimensions( ushort groupNumber ) { return 0x0005 + ( (uint)groupNumber << 16 ); }
		public static uint NumberOfPoints( ushort groupNumber ) { return 0x0010 +  ( (uint)groupNumber << 16 ); }
		public static uint TypeOfData( ushort groupNumber ) { return 0x0020 + ( (uint)groupNumber << 16 ); }
		public static uint CurveDescription( ushort groupNumber ) { return 0x0022 + ( (uint)groupNumber << 16 ); }
		public static uint AxisUnits( ushort groupNumber ) { return 0x0030 + ( (uint)groupNumber << 16 ); }
		public static uint AxisLabels( ushort groupNumber ) { return 0x0040 + ( (uint)groupNumber << 16 ); }
		public static uint DataValueRepresentation( ushort groupNumber ) { return 0x0103 + ( (uint)groupNumber << 16 ); }
		public static uint MinimumCoordinateValue( ushort groupNumber ) { return 0x0104 + ( (uint)groupNumber << 16 ); }
		public static uint MaximumCoordinateValue( ushort groupNumber ) { return 0x0105 + ( (uint)groupNumber << 16 ); }
		public static uint CurveRange( ushort groupNumber ) { return 0x0106 + ( (uint)groupNumber << 16 ); }
		public static uint CurveDataDescriptor( ushort groupNumber ) { return 0x0110 + ( (uint)groupNumber << 16 ); }
		public static uint CoordinateStartValue( ushort groupNumber ) { return 0x0112 + ( (uint)groupNumber << 16 ); }
		public static uint CoordinateStepValue( ushort groupNumber ) { return 0x0114 + ( (uint)groupNumber << 16 ); }
		/// <summary>
		/// Element 0x1001 is also used by OverlayActivationLayer, so the two give the same tag when
		/// they are passed the same group.
		/// </summary>
		public static uint CurveActivationLayer( ushort groupNumber ) { return 0x1001 + ( (uint)groupNumber << 16 ); }
		/// <summary>
		/// The audio elements step by two from 0x2000 to 0x200e. For group 0x5002, TotalTime gives
		/// 0x5002200A.
		/// </summary>
		public static uint AudioType( ushort groupNumber ) { return 0x2000 + ( (uint)groupNumber << 16 ); }
		public static uint AudioSampleFormat( ushort groupNumber ) { return 0x2002 + ( (uint)groupNumber << 16 ); }
		public static uint NumberOfChannels( ushort groupNumber ) { return 0x2004 + ( (uint)groupNumber << 16 ); }
		public static uint NumberOfSamples( ushort groupNumber ) { return 0x2006 + ( (uint)groupNumber << 16 ); }
		public static uint SampleRate( ushort groupNumber ) { return 0x2008 + ( (uint)groupNumber << 16 ); }
		public static uint TotalTime( ushort groupNumber ) { return 0x200a + ( (uint)groupNumber << 16 ); }
		public static uint AudioSampleData( ushort groupNumber ) { return 0x200c + ( (uint)groupNumber << 16 ); }
		public static uint AudioComments( ushort groupNumber ) { return 0x200e + ( (uint)groupNumber << 16 ); }
		public static uint CurveLabel( ushort groupNumber ) { return 0x2500 + ( (uint)groupNumber << 16 ); }
		public static uint CurveReferencedOverlaySequence( ushort groupNumber ) { return 0x2600 + ( (uint)groupNumber << 16 ); }
		public static uint CurveReferencedOverlayGroup( ushort groupNumber ) { return 0x2610 + ( (uint)groupNumber << 16 ); }
		/// <summary>
		/// CurveData and OverlayData both use element 0x3000, just as the two blocks share elements
		/// 0x0010, 0x0022 and 0x0110.
		/// </summary>
		public static uint CurveData( ushort groupNumber ) { return 0x3000 + ( (uint)groupNumber << 16 ); }
		/// <summary>
		/// The overlay accessors start here and follow the same group-plus-element rule. For group
		/// 0x6000, OverlayRows gives 0x60000010 and OverlayColumns gives 0x60000011.
		/// </summary>
		public static uint OverlayRows( ushort groupNumber ) { return 0x0010 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayColumns( ushort groupNumber ) { return 0x0011 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayPlanes( ushort groupNumber ) { return 0x0012 + ( (uint)groupNumber << 16 ); }
		public static uint NumberOfFramesInOverlay( ushort groupNumber ) { return 0x0015 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayDescription( ushort groupNumber ) { return 0x0022 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayType( ushort groupNumber ) { return 0x0040 + ( (uint)groupNumber << 16 ); }
		public static uint OverlaySubtype( ushort groupNumber ) { return 0x0045 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayOrigin( ushort groupNumber ) { return 0x0050 + ( (uint)groupNumber << 16 ); }
		public static uint ImageFrameOrigin( ushort groupNumber ) { return 0x0051 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayPlaneOrigin( ushort groupNumber ) { return 0x0052 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayCompressionCode( ushort groupNumber ) { return 0x0060 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayBitsAllocated( ushort groupNumber ) { return  0x0100 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayBitPosition( ushort groupNumber ) { return 0x0102 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayFormat( ushort groupNumber ) { return 0x0110 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayLocation( ushort groupNumber ) { return 0x0200 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayActivationLayer( ushort groupNumber ) { return 0x1001 + ( (uint)groupNumber << 16 ); }
		/// <summary>
		/// The descriptor elements 0x1100 to 0x1103 run gray, red, green and blue, and the overlay
		/// elements 0x1200 to 0x1203 keep the same order.
		/// </summary>
		public static uint OverlayDescriptorGray( ushort groupNumber ) { return 0x1100 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayDescriptorRed( ushort groupNumber ) { return 0x1101 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayDescriptorGreen( ushort groupNumber ) { return 0x1102 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayDescriptorBlue( ushort groupNumber ) { return 0x1103 + ( (uint)groupNumber << 16 ); }
		public static uint OverlaysGray( ushort groupNumber ) { return 0x1200 + ( (uint)groupNumber << 16 ); }
		public static uint OverlaysRed( ushort groupNumber ) { return 0x1201 + ( (uint)groupNumber << 16 ); }
		public static uint OverlaysGreen( ushort groupNumber ) { return 0x1202 + ( (uint)groupNumber << 16 ); }
		public static uint OverlaysBlue( ushort groupNumber ) { return 0x1203 + ( (uint)groupNumber << 16 ); }
		/// <summary>
		/// The ROI elements 0x1301 to 0x1303 follow the same scheme, so ROIArea for group 0x6000
		/// gives 0x60001301.
		/// </summary>
		public static uint ROIArea( ushort groupNumber ) { return 0x1301 + ( (uint)groupNumber << 16 ); }
		public static uint ROIMean( ushort groupNumber ) { return 0x1302 + ( (uint)groupNumber << 16 ); }
		public static uint ROIStandardDeviation( ushort groupNumber ) { return 0x1303 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayLabel( ushort groupNumber ) { return 0x1500 + ( (uint)groupNumber << 16 ); }
		public static uint OverlayData( ushort groupNumber ) { return 0x3000 + ( (uint)groupNumber << 16 ); }
		/// <summary>
		/// 0x4000 is the largest element here, so the biggest possible result, for group 0xFFFF, is
		/// 0xFFFF4000, which still fits in a uint.
		/// </summary>
		public static uint OverlayComments( ushort groupNumber ) { return 0x4000 + ( (uint)groupNumber << 16 ); }
	}
}

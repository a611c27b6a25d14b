/*
 * Turns palette-colour pixel data into RGB. The constructor reads the red, green and blue lookup
 * tables from m_ImagePixels, requires one shared bit depth, and derives the sign bit and mask for
 * stored indices from Bits Stored and Pixel Representation; on failure it calls Dispose(true)
 * before the exception propagates. Convert reads the pixel data and sends each stored index
 * through the three palettes into interleaved RGB samples, 8-bit for 8-bit palettes and 16-bit
 * otherwise. It then rewrites the pixel attributes, removes the palette elements and writes
 * m_ImagePixels back to m_DicomMessage. Lookup relies on the palettes, sign bit and mask the
 * constructor fills.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Display.CLib
{
	unsafe public class PixelConverterColorPaletteToRGB : PixelConverter
	{
	  /// <summary>
	  /// One colour's table as ProcessLookupTable fills it: Values holds NumberOfEntries entries,
	  /// entry 0 belongs to stored index MinValue, and Bits is 8 or 16 once reading succeeds.
	  /// </summary>
	  public class PaletteInfo
	  {
	    public int[] Values
	    {
	      get { return m_Values; }
	      set { m_Values = value; }
	    }

	    public int MinValue
	    {
	      get { return m_MinValue; }
	      set { m_MinValue = value; }
	    }

	    public int NumberOfEntries
	    {
	      get { return m_NumberOfEntries; }
	      set { m_NumberOfEntries = value; }
	    }

	    public int Bits
	    {
	      get { return m_Bits; }
	      set { m_Bits = value; }
	    }

	    private int[] m_Values;
	    private int m_MinValue;
	    private int m_NumberOfEntries;
	    private int m_Bits;
		}

		/// <summary>
		/// Reads the descriptor's three 16-bit values in order (entry count, first mapped index,
		/// bits per entry), stored as raw bytes, US or SS, then reads the entries from data as
		/// bytes or 16-bit values. Any other descriptor type, a wrong length, missing data or a
		/// depth other than 8 or 16 throws.
		/// </summary>
		private void ProcessLookupTable( string tableName,
			DataElementBase descriptor,
			OData data,
			PaletteInfo paletteInfo)
		{
		  int index;
		  IDicomStreamReader reader;
		  SS dd;
		  US du1;

		  if ( descriptor == null)
		  {
		    throw new DicomImageException( DicomImageExceptionType.ErrorProcessingImage,
                string.Format ( "Missing {0} Palette Color Lookup Table Data", tableName));
		  }

		  if ( descriptor is OData)
		  {
		    OData dd1 = ( OData)descriptor;
		    // Requires at least six bytes, since the three 16-bit descriptor values take
		    // six.
		    if ( dd1.DataStreamLength < 6)
		    {
		      throw new DicomImageException( DicomImageExceptionType.ErrorProcessingImage,
              string.Format( "Invalid {0} Palette Color Lookup Table Data Length", tableName));
		    }
		    reader = dd1.DataReader();
		    try
		    {
		      paletteInfo.NumberOfEntries = reader.GetUInt16();
		      paletteInfo.MinValue = reader.GetUInt16();
		      paletteInfo.Bits = reader.GetUInt16();
		    }
		    finally
		    {
		      // Disposed in finally, so the descriptor reader is released even when a read throws.
		      if ( reader != null)
		        (reader as IDisposable).Dispose();
		    }
		  }
		  else if ( descriptor is US)
		  {
		    du1 = ( US)descriptor;
		    if ( du1.Count != 3)
		    {
		      throw new DicomImageException( DicomImageExceptionType.ErrorProcessingImage,
              string.Format ( "Invalid {0} Palette Color Lookup Table Data Length", tableName));
		    }
		    paletteInfo.NumberOfEntries = du1[ 0];
		    paletteInfo.MinValue = du1[ 1];
		    paletteInfo.Bits = du1[ 2];
		  }
		  else if ( descriptor is SS)
		  {
		    dd = ( SS)descriptor;
		    if ( dd.Count != 3)
		    {
		      throw new DicomImageException( DicomImageExceptionType.ErrorProcessingImage,
                string.Format( "Invalid {0} Palette Color Lookup Table Data Length", tableName));
		    }
		    paletteInfo.NumberOfEntries = dd[ 0];
		    paletteInfo.MinValue = dd[ 1];
		    paletteInfo.Bits = dd[ 2];
		  }
		  else
		  {
		    throw new DicomImageException( DicomImageExceptionType.ErrorProcessingImage,
              string.Format( "Unknown {0} Palette Color Lookup Table type", tableName));
		  }

		  // A count of 0 stands for 65536 entries, a number a 16-bit field cannot hold.
		  if ( paletteInfo.NumberOfEntries == 0)
		  {
		    paletteInfo.NumberOfEntries = 65536;
		  }

		  if ( data == null)
		  {
		    throw new DicomImageException( DicomImageExceptionType.ErrorProcessingImage,
              string.Format( "Missing {0} Palette Color Lookup Table Data", tableName));
		  }
		  paletteInfo.Values = new Int32[ paletteInfo.NumberOfEntries];

		  // Reset so the finally clause disposes only the data reader: the descriptor reader is
		  // already disposed, and on the US and SS paths reader was never assigned.
		  reader = null;
		  try
		  {
		    if ( paletteInfo.Bits == 8)
		    {
		      // 8-bit entries need one byte each and 16-bit entries two, so 256 entries need 256
		      // or 512 bytes.
		      long l8 = ( long)paletteInfo.NumberOfEntries;
		      if ( data.DataStreamLength < l8)
		      {
		        throw new DicomImageException( DicomImageExceptionType.ErrorProcessingImage,
                  string.Format( "Invalid {0} Palette Color Lookup Table Data", tableName));
		      }
		      reader = data.DataReader();
		      for ( index = 0; index < paletteInfo.NumberOfEntries; index++)
		      {
		        paletteInfo.Values[ index] = ( int)reader.GetByte();
		      }
		    }
		    else if ( paletteInfo.Bits == 16)
		    {
		      long l16 = ( long)( paletteInfo.NumberOfEntries << 1);
		      if ( data.DataStreamLength < l16)
		      {
		        throw new DicomImageException( DicomImageExceptionType.ErrorProcessingImage,
                  string.Format( "Invalid {0} Palette Color Lookup Table Data", tableName));
		      }
		      reader = data.DataReader();
		      for ( index = 0; index < paletteInfo.NumberOfEntries; index++)
		      {
		        paletteInfo.Values[ index] = ( int)reader.GetUInt16();
		      }
		    }
		    else
		    {
		      throw new DicomImageException( DicomImageExceptionType.ErrorProcessingImage,
				    string.Format( ("Unsupported {0} bits {1}"), tableName, paletteInfo.Bits));
		    }
		  }
		  finally
		  {
		    if ( reader != null)
		      (reader as IDisposable).Dispose();
		  }
		}

		/// <summary>
		/// Rewrites m_ImagePixels to describe unsigned interleaved three-sample RGB of the given
		/// depth and range, then empties the three palette tables and descriptors and deletes the
		/// same six elements from m_DicomMessage.
		/// </summary>
		private void UpdateDicomData(
       ushort bitsAllocated,
       ushort bitsStored,
       ushort pixelRepresentation,
       ushort smallestPixelValue,
       ushort largestPixelValue,
       ushort highBit)
		{
		  // save the new attributes
		  m_ImagePixels.Set_BitsAllocated( bitsAllocated);
		  m_ImagePixels.Set_BitsStored( bitsStored);
		  m_ImagePixels.Set_HighBit( highBit);
		  m_ImagePixels.Set_PixelRepresentation( pixelRepresentation);
		  // Planar configuration 0 matches the red, green, blue order per pixel that the Convert
		  // overloads write.
		  m_ImagePixels.Set_PlanarConfiguration( ( ushort)0);
		  m_ImagePixels.Set_SmallestImagePixelValue( new US( DicomTag.SmallestImagePixelValue, smallestPixelValue));
		  m_ImagePixels.Set_LargestImagePixelValue( new US( DicomTag.LargestImagePixelValue, largestPixelValue));
		  m_ImagePixels.Set_SamplesPerPixel( ( ushort)3);
		  m_ImagePixels.Set_PhotometricInterpretation( "RGB");


		  // delete the Palette Color elements
		  // delete the data
		  m_ImagePixels.RedPaletteColorLookupTableData.Empty();
		  m_ImagePixels.GreenPaletteColorLookupTableData.Empty();
		  m_ImagePixels.BluePaletteColorLookupTableData.Empty();

		  // delete the Descriptors
		  m_ImagePixels.RedPaletteColorLookupTableDescriptor.Empty();
		  m_ImagePixels.GreenPaletteColorLookupTableDescriptor.Empty();
		  m_ImagePixels.BluePaletteColorLookupTableDescriptor.Empty();

		  // remove the color palette elements from the message
      m_DicomMessage.DeleteElement ( DicomTag.RedPaletteColorLookupTableData);
      m_DicomMessage.DeleteElement ( DicomTag.GreenPaletteColorLookupTableData);
      m_DicomMessage.DeleteElement ( DicomTag.BluePaletteColorLookupTableData);
      m_DicomMessage.DeleteElement ( DicomTag.RedPaletteColorLookupTableDescriptor);
      m_DicomMessage.DeleteElement ( DicomTag.GreenPaletteColorLookupTableDescriptor);
      m_DicomMessage.DeleteElement ( DicomTag.BluePaletteColorLookupTableDescriptor);
		}

    public PaletteInfo Red
    {
      get { return m_Red; }
    }

    public PaletteInfo Green
    {
      get { return m_Green; }
    }

    public PaletteInfo Blue
    {
      get { return m_Blue; }
    }

    private PaletteInfo m_Red;
    private PaletteInfo m_Green;
    private PaletteInfo m_Blue;

		/// <summary>
		/// Set by the constructor for Lookup: for signed data m_SignBit is the top stored bit and
		/// m_Mask the bits below it; for unsigned data m_SignBit is 0 and m_Mask covers every
		/// stored bit.
		/// </summary>
		int m_SignBit;
		int m_Mask;


		public PixelConverterColorPaletteToRGB( LorbeRio.Common.Lib.DataElement.Sequence dicomMessage) : base( dicomMessage)
		{
      m_Red = new PaletteInfo();
      m_Green = new PaletteInfo();
      m_Blue = new PaletteInfo();

		  // Stays false if any step throws, so the finally clause calls Dispose(true) before the
		  // exception leaves the constructor.
		  bool bOk = false;

		  try
		  {
		    ProcessLookupTable( "Red",
				    m_ImagePixels.RedPaletteColorLookupTableDescriptor,
				    m_ImagePixels.RedPaletteColorLookupTableData,
				    m_Red);
		    ProcessLookupTable( "Green",
				    m_ImagePixels.GreenPaletteColorLookupTableDescriptor,
				    m_ImagePixels.GreenPaletteColorLookupTableData,
				    m_Green);
		    ProcessLookupTable( "Blue",
				    m_ImagePixels.BluePaletteColorLookupTableDescriptor,
				    m_ImagePixels.BluePaletteColorLookupTableData,
				    m_Blue);

		    PaletteInfo b = m_Blue;
		    PaletteInfo r = m_Red;

		    // ensure bit depths are all the same
		    if ( r.Bits != b.Bits)
		    {
		      throw new ApplicationException( string.Format( "Invalid Color Palette Bit Depths {0}/{1}/{2}", r.Bits, m_Green.Bits, b.Bits));
		    }
		    if ( r.Bits != m_Green.Bits)
		    {
		      throw new ApplicationException( string.Format( "Invalid Color Palette Bit Depths {0}/{1}/{2}", r.Bits, m_Green.Bits, b.Bits));
		    }

		    int bitsStored = m_ImagePixels.GetFirst_BitsStored( 8);
		    // E.g. signed with 8 bits stored gives sign bit 128 and mask 127; unsigned with 12
		    // bits stored gives sign bit 0 and mask 4095.
		    if ( m_ImagePixels.GetFirst_PixelRepresentation( ( ushort)DefinedValues.PixelRepresentation.Unsigned) == ( ushort)DefinedValues.PixelRepresentation.Signed)
		    {
		      int msb = ( int)( Math.Pow( 2, bitsStored - 1));
		      m_SignBit = msb;
		      m_Mask = msb - 1;
		    }
		    else
		    {
		      m_SignBit = 0;
		      m_Mask = ( int)( Math.Pow( 2, bitsStored)) - 1;
		    }
		    bOk = true;
		  }
		  finally
		  {
		    if (!bOk)
		      this.Dispose( true);
		  }
		}

		/// <summary>
		/// Palette entry of one stored index: a signed index is sign-extended from its stored bits,
		/// and indices outside the table take its first or last entry.
		/// </summary>
		private int Lookup( PaletteInfo palette, int value)
		{
		  // Keeps only the stored bits, then sign-extends: with 8 signed bits, 255 has bit 128 set
		  // and becomes 255 - 256 = -1.
		  value &= m_Mask | m_SignBit;
		  if ( ( value & m_SignBit) != 0)
		  {
		    value -= m_SignBit << 1;
		  }
		  // Offset from the palette's first mapped value; with MinValue 0 the -1 above clamps to
		  // entry 0, and indices past the end take the last entry.
		  int index = value - palette.MinValue;
		  if ( index < 0)
		    index = 0;
		  else if ( index >= palette.NumberOfEntries)
		    index = palette.NumberOfEntries - 1;
		  return palette.Values[ index];
		}

		private byte LookupByte( PaletteInfo palette, int value)
		{
		  int entry = Lookup( palette, value);
		  // Entries deeper than 8 bits keep their top 8 bits, e.g. 40000 in a 16-bit palette gives
		  // 40000 >> 8 = 156.
		  return ( byte)( palette.Bits > 8 ? entry >> ( palette.Bits - 8) : entry);
		}

		/// <summary>
		/// Each overload writes three samples per input index, red, green then blue, so output must
		/// hold 3 * count values; byte outputs go through LookupByte, ushort outputs take the entry
		/// unscaled.
		/// </summary>
		public void Convert( byte *input, int count, byte *output)
		{
		  for ( int i = 0; i < count; i++, input++)
		  {
		    *output++ = LookupByte( m_Red, *input);
		    *output++ = LookupByte( m_Green, *input);
		    *output++ = LookupByte( m_Blue, *input);
		  }
		}

		public void Convert( byte *input, int count, ushort *output)
		{
		  for ( int i = 0; i < count; i++, input++)
		  {
		    *output++ = ( ushort)Lookup( m_Red, *input);
		    *output++ = ( ushort)Lookup( m_Green, *input);
		    *output++ = ( ushort)Lookup( m_Blue, *input);
		  }
		}

		public void Convert( ushort *input, int count, byte *output)
		{
		  for ( int i = 0; i < count; i++, input++)
		  {
		    *output++ = LookupByte( m_Red, *input);
		    *output++ = LookupByte( m_Green, *input);
		    *output++ = LookupByte( m_Blue, *input);
		  }
		}

		public void Convert( ushort *input, int count, ushort *output)
		{
		  for ( int i = 0; i < count; i++, input++)
		  {
		    *output++ = ( ushort)Lookup( m_Red, *input);
		    *output++ = ( ushort)Lookup( m_Green, *input);
		    *output++ = ( ushort)Lookup( m_Blue, *input);
		  }
		}

		/// <summary>
		/// Reads every stored index and puts the RGB pixels, at the palette's bit depth, in
		/// m_ImagePixels with the attributes that go with them.
		/// </summary>
		private void ConvertPixels( IDicomStreamReader reader, int inputSampleSize)
		{
		  // The whole pixel stream is read into memory; 16-bit indices are later read two bytes at
		  // a time through the ushort casts, in the machine's byte order.
		  byte[] input = new byte[ reader.TotalByteLength];
		  reader.GetByteArray( input, 0, ( uint)input.Length);

		  int count = input.Length / inputSampleSize;
		  // The red palette's depth stands for all three, since the constructor rejects unequal
		  // depths.
		  int outputSampleSize = m_Red.Bits <= 8 ? 1 : 2;
		  byte[] output = new byte[ count * 3 * outputSampleSize];
		  // With no samples, min stays at int.MaxValue and max at 0, and the Math.Min(min, max)
		  // passed below then gives a smallest value of 0.
		  int min = int.MaxValue;
		  int max = 0;

		  fixed ( byte *inPtr = input, outPtr = output)
		  {
		    // Picks the overload by index size (1 or 2 bytes) and output sample size.
		    if ( inputSampleSize == 1 && outputSampleSize == 1)
		      Convert( inPtr, count, outPtr);
		    else if ( inputSampleSize == 1)
		      Convert( inPtr, count, ( ushort*)outPtr);
		    else if ( outputSampleSize == 1)
		      Convert( ( ushort*)inPtr, count, outPtr);
		    else
		      Convert( ( ushort*)inPtr, count, ( ushort*)outPtr);

		    for ( int i = 0; i < count * 3; i++)
		    {
		      int value = outputSampleSize == 1 ? outPtr[ i] : ( ( ushort*)outPtr)[ i];
		      min = Math.Min( min, value);
		      max = Math.Max( max, value);
		    }
		  }

		  // The new data is unsigned, with all allocated bits stored and the high bit at bits - 1,
		  // e.g. 16 bits with high bit 15.
		  ushort bits = ( ushort)( outputSampleSize * 8);
		  UpdateDicomData( bits, bits, 0, ( ushort)Math.Min( min, max), ( ushort)max, ( ushort)( bits - 1));
		  SetPixelData( output);
		}

		protected void Convert8( OData pixels, IDicomStreamReader reader)
		{
		  ConvertPixels( reader, 1);
		}

		protected void Convert16( OData pixels, IDicomStreamReader reader)
		{
		  ConvertPixels( reader, 2);
		}

		/// <summary>
		/// A fresh image pixel module is read from m_DicomMessage only for its pixel data;
		/// attributes still come from and go to m_ImagePixels.
		/// </summary>
		public void Convert()
		{
		  CImagePixelModule imagePixels = new CImagePixelModule();

		  imagePixels.Read( m_DicomMessage);
		  Convert( imagePixels.PixelData);
		}

		public void Convert( OData pixels)
		{
		  int bitsAllocated = m_ImagePixels.GetFirst_BitsAllocated( 8);
		  IDicomStreamReader reader = null;
		  try
		  {
		    reader = pixels.DataReader();
		    // Bits Allocated sets the index size: up to 8 means one byte per index, up to 16 means
		    // two, and anything larger throws.
		    if ( bitsAllocated <= 8)
		    {
		      Convert8( pixels, reader);
		    }
		    else if ( bitsAllocated <= 16)
		    {
		      Convert16( pixels, reader);
		    }
		    else
		    {
		      throw new ApplicationException( string.Format( ("Unsupported BitsAllocated {0}"), bitsAllocated.ToString()));
		    }
		  }
		  finally
		  {
		    if ( reader != null)
		      ( reader as IDisposable).Dispose();
		  }

		  // Reached only when conversion succeeded and the reader has been disposed; by then the
		  // palette elements are already gone from the message.
		  m_ImagePixels.Write( m_DicomMessage);
      return;
		}
	}

	/// <summary>
	/// The defined terms of Pixel Representation (0028,0103).
	/// </summary>
	internal static class DefinedValues
	{
	  internal enum PixelRepresentation : ushort
	  {
	    Unsigned = 0,
	    Signed = 1
	  }
	}
}

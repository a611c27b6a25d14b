using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Display.CLib;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// Image data sets built in memory, as a decoder leaves them, for the 013 and 012 tests.
    /// </summary>
    public static class PixelDataSets
    {
        public static Sequence Image(string photometric, int rows, int cols, int bitsAllocated, int bitsStored, int samples, byte[] pixels, int pixelRepresentation = 0, int planar = 0)
        {
            Sequence ds = new Sequence();
            ds.Add(new US(DicomTag.SamplesPerPixel, (ushort)samples));
            ds.Add(new CS(DicomTag.PhotometricInterpretation, photometric));
            ds.Add(new US(DicomTag.Rows, (ushort)rows));
            ds.Add(new US(DicomTag.Columns, (ushort)cols));
            ds.Add(new US(DicomTag.BitsAllocated, (ushort)bitsAllocated));
            ds.Add(new US(DicomTag.BitsStored, (ushort)bitsStored));
            ds.Add(new US(DicomTag.HighBit, (ushort)(bitsStored - 1)));
            ds.Add(new US(DicomTag.PixelRepresentation, (ushort)pixelRepresentation));
            if (samples > 1)
                ds.Add(new US(DicomTag.PlanarConfiguration, (ushort)planar));
            OData data = bitsAllocated > 8 ? (OData)new OW(DicomTag.PixelData) : new OB(DicomTag.PixelData);
            data.SetData(new StreamDataMemory(pixels), "1.2.840.10008.1.2", false);
            ds.Add(data);
            return ds;
        }

        public static byte[] Words(params int[] values)
        {
            byte[] bytes = new byte[values.Length * 2];
            for (int i = 0; i < values.Length; i++)
            {
                bytes[i * 2] = (byte)values[i];
                bytes[i * 2 + 1] = (byte)(values[i] >> 8);
            }
            return bytes;
        }

        public static byte[] PixelBytes(Sequence ds)
        {
            CImagePixelModule module = new CImagePixelModule();
            module.Read(ds);
            using (IDicomStreamReader reader = module.PixelData.DataReader())
            {
                byte[] bytes = new byte[reader.TotalByteLength];
                reader.GetByteArray(bytes, 0, (uint)bytes.Length);
                return bytes;
            }
        }

        public static CImagePixelModule Module(Sequence ds)
        {
            CImagePixelModule module = new CImagePixelModule();
            module.Read(ds);
            return module;
        }

        /// <summary>
        /// Red, green and blue of every pixel of a bitmap, row by row.
        /// </summary>
        public static Color[,] Pixels(Bitmap bitmap)
        {
            Color[,] colors = new Color[bitmap.Height, bitmap.Width];
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    colors[y, x] = bitmap.GetPixel(x, y);
            return colors;
        }
    }

    [Collection("LogMsg")]
    public class Part013DisplayCLibTests
    {
        public Part013DisplayCLibTests()
        {
            Part007Global.Start();
        }

        private static void AssertClose(int expected, int actual, int tolerance = 1)
        {
            Assert.True(Math.Abs(expected - actual) <= tolerance, string.Format("expected {0}, got {1}", expected, actual));
        }

        [Fact]
        public void YbrFullDataSetBecomesRgb()
        {
            // Grey (Y 100, no chroma), then pure-ish red: Y 76, Cb 85, Cr 255.
            Sequence ds = PixelDataSets.Image("YBR_FULL", 1, 2, 8, 8, 3, new byte[] { 100, 128, 128, 76, 85, 255 });
            using (PixelConverterYBRFullToRGB converter = new PixelConverterYBRFullToRGB(ds))
                converter.Convert();

            byte[] rgb = PixelDataSets.PixelBytes(ds);
            Assert.Equal(new byte[] { 100, 100, 100 }, new[] { rgb[0], rgb[1], rgb[2] });
            AssertClose(250, rgb[3], 6);
            AssertClose(0, rgb[4], 6);
            AssertClose(0, rgb[5], 6);
            Assert.Equal("RGB", PixelDataSets.Module(ds).GetFirst_PhotometricInterpretation());
        }

        [Fact]
        public void PlanarYbrFullIsReadPlaneByPlane()
        {
            Sequence ds = PixelDataSets.Image("YBR_FULL", 1, 2, 8, 8, 3, new byte[] { 100, 200, 128, 128, 128, 128 }, planar: 1);
            using (PixelConverterYBRFullToRGB converter = new PixelConverterYBRFullToRGB(ds))
                converter.Convert();

            Assert.Equal(new byte[] { 100, 100, 100, 200, 200, 200 }, PixelDataSets.PixelBytes(ds));
            Assert.Equal(0, PixelDataSets.Module(ds).GetFirst_PlanarConfiguration(9));
        }

        [Fact]
        public void YbrFull422PairsSpreadToTwoRgbPixels()
        {
            byte[] input = { 50, 150, 128, 128 };
            byte[] output = new byte[6];
            unsafe
            {
                fixed (byte* i = input, o = output)
                    PixelConverterYBRFull422ToRGB.Convert(i, input.Length, o, output.Length);
            }
            Assert.Equal(new byte[] { 50, 50, 50, 150, 150, 150 }, output);
        }

        [Fact]
        public void YbrPartial422DataSetBecomesRgbOverTheStudioRange()
        {
            // Studio black (16) and white (235) with no chroma.
            Sequence ds = PixelDataSets.Image("YBR_PARTIAL_422", 1, 2, 8, 8, 3, new byte[] { 16, 235, 128, 128 });
            using (PixelConverterYBRPartial422ToRGB converter = new PixelConverterYBRPartial422ToRGB(ds))
                converter.Convert();

            Assert.Equal(new byte[] { 0, 0, 0, 255, 255, 255 }, PixelDataSets.PixelBytes(ds));
        }

        [Fact]
        public void RgbToYbrFullAndBackKeepsTheColours()
        {
            byte[] rgb = { 200, 30, 60, 10, 220, 90 };
            Sequence ds = PixelDataSets.Image("RGB", 1, 2, 8, 8, 3, rgb);
            using (PixelConverterRGBToYBRFull converter = new PixelConverterRGBToYBRFull(ds))
                converter.Convert();
            Assert.Equal("YBR_FULL", PixelDataSets.Module(ds).GetFirst_PhotometricInterpretation());

            using (PixelConverterYBRFullToRGB converter = new PixelConverterYBRFullToRGB(ds))
                converter.Convert();
            byte[] back = PixelDataSets.PixelBytes(ds);
            for (int i = 0; i < rgb.Length; i++)
                AssertClose(rgb[i], back[i], 5);
        }

        [Fact]
        public void RgbToYbr422ConvertsEveryPair()
        {
            // Four grey pixels give two Y1 Y2 Cb Cr groups.
            byte[] rgb = { 10, 10, 10, 20, 20, 20, 30, 30, 30, 40, 40, 40 };
            Sequence ds = PixelDataSets.Image("RGB", 2, 2, 8, 8, 3, rgb);
            using (PixelConverterRGBToYBRFull422 converter = new PixelConverterRGBToYBRFull422(ds))
                converter.Convert();

            byte[] ybr = PixelDataSets.PixelBytes(ds);
            byte[] expected = { 10, 20, 128, 128, 30, 40, 128, 128 };
            Assert.Equal(expected.Length, ybr.Length);
            for (int i = 0; i < expected.Length; i++)
                AssertClose(expected[i], ybr[i]);
            Assert.Equal("YBR_FULL_422", PixelDataSets.Module(ds).GetFirst_PhotometricInterpretation());
        }

        /// <summary>
        /// A palette of four 8-bit entries: red, green, blue and grey.
        /// </summary>
        public static Sequence PaletteImage(int size = 2, byte[] indices = null, int bits = 8)
        {
            Sequence ds = PixelDataSets.Image("PALETTE COLOR", size, size, bits, bits, 1, indices ?? new byte[] { 0, 1, 2, 3 });
            byte[][] tables = { new byte[] { 255, 0, 0, 128 }, new byte[] { 0, 255, 0, 128 }, new byte[] { 0, 0, 255, 128 } };
            uint[] descriptors = { DicomTag.RedPaletteColorLookupTableDescriptor, DicomTag.GreenPaletteColorLookupTableDescriptor, DicomTag.BluePaletteColorLookupTableDescriptor };
            uint[] data = { DicomTag.RedPaletteColorLookupTableData, DicomTag.GreenPaletteColorLookupTableData, DicomTag.BluePaletteColorLookupTableData };
            for (int c = 0; c < 3; c++)
            {
                US descriptor = new US(descriptors[c]);
                descriptor.Count = 3;
                descriptor[0] = 4;
                descriptor[1] = 0;
                descriptor[2] = 8;
                ds.Add(descriptor);
                OW table = new OW(data[c]);
                table.SetData(new StreamDataMemory(tables[c]), "1.2.840.10008.1.2", false);
                ds.Add(table);
            }
            return ds;
        }

        [Fact]
        public void PaletteColourDataSetBecomesRgb()
        {
            Sequence ds = PaletteImage();
            using (PixelConverterColorPaletteToRGB converter = new PixelConverterColorPaletteToRGB(ds))
                converter.Convert();

            Assert.Equal(new byte[] { 255, 0, 0, 0, 255, 0, 0, 0, 255, 128, 128, 128 }, PixelDataSets.PixelBytes(ds));
            CImagePixelModule module = PixelDataSets.Module(ds);
            Assert.Equal("RGB", module.GetFirst_PhotometricInterpretation());
            Assert.Equal(3, module.GetFirst_SamplesPerPixel());
            Assert.Null(ds.FindElement(DicomTag.RedPaletteColorLookupTableData));
        }

        [Fact]
        public void OddLengthPixelDataIsPaddedToEvenLength()
        {
            // One 16-bit index gives three bytes of RGB.
            Sequence ds = PaletteImage(1, PixelDataSets.Words(2), 16);
            using (PixelConverterColorPaletteToRGB converter = new PixelConverterColorPaletteToRGB(ds))
                converter.Convert();

            Assert.Equal(new byte[] { 0, 0, 255, 0 }, PixelDataSets.PixelBytes(ds));
        }

        [Fact]
        public void PaletteIndexOutsideTheTableTakesItsLastEntry()
        {
            Sequence ds = PaletteImage();
            using (PixelConverterColorPaletteToRGB converter = new PixelConverterColorPaletteToRGB(ds))
            {
                byte[] input = { 3, 200 };
                byte[] output = new byte[6];
                unsafe
                {
                    fixed (byte* i = input, o = output)
                        converter.Convert(i, 2, o);
                }
                Assert.Equal(new byte[] { 128, 128, 128, 128, 128, 128 }, output);
            }
        }

        [Fact]
        public void NormalizeMovesTheStoredBitsDownAndRecordsTheNewSizes()
        {
            // 12 bits stored with high bit 13: the values sit two bits up, with junk above.
            Sequence ds = PixelDataSets.Image("MONOCHROME2", 1, 2, 16, 12, 1, PixelDataSets.Words((1000 << 2) | 0xC000, 4095 << 2));
            using (PixelConverter converter = new PixelConverter(ds))
            {
                byte[] output = null;
                int length = 0;
                byte[] input = PixelDataSets.Words((1000 << 2) | 0xC000, 4095 << 2);
                converter.Normalize(input, input.Length, 2, 16, 13, 12, 1, ref output, ref length);
                Assert.Equal(PixelDataSets.Words(1000, 4095), output);

                // Narrowed to the top 8 of them, one byte a sample.
                converter.Normalize(input, input.Length, 2, 16, 13, 8, 1, ref output, ref length);
                Assert.Equal(new byte[] { 1000 >> 4, 255 }, output);
                converter.UpdateSequenceWithModifiedValues();
            }
            CImagePixelModule module = PixelDataSets.Module(ds);
            Assert.Equal(8, module.GetFirst_BitsAllocated());
            Assert.Equal(8, module.GetFirst_BitsStored());
            Assert.Equal(7, module.GetFirst_HighBit());
        }

        [Fact]
        public void NormalizeInterleavesPlanarSamples()
        {
            using (PixelConverter converter = new PixelConverter(PixelDataSets.Image("RGB", 1, 2, 8, 8, 3, new byte[6])))
            {
                byte[] output = null;
                int length = 0;
                converter.Normalize(new byte[] { 1, 2, 3, 4, 5, 6 }, 6, 6, 8, 7, 8, 3, ref output, ref length);
                Assert.Equal(new byte[] { 1, 3, 5, 2, 4, 6 }, output);
            }
        }

        private static unsafe Bitmap Interpolate(byte[] source, Size sourceSize, Size destSize, ImageRotateFlipArray rotateFlip)
        {
            Bitmap bitmap = null;
            int[] lut = new int[256];
            for (int i = 0; i < lut.Length; i++)
                lut[i] = i;
            BilinearInterpolate interpolate = new BilinearInterpolate(sourceSize, new Rectangle(Point.Empty, sourceSize), destSize, new Rectangle(Point.Empty, destSize), 1, false, 0);
            fixed (int* l = lut)
            fixed (byte* s = source)
                interpolate.InterpolateGrayscaleUInt8(ref bitmap, rotateFlip, l, 0, 255, s);
            return bitmap;
        }

        private static byte[,] Indices(Bitmap bitmap)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            byte[,] values = new byte[bitmap.Height, bitmap.Width];
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    values[y, x] = Marshal.ReadByte(data.Scan0, y * data.Stride + x);
            bitmap.UnlockBits(data);
            return values;
        }

        [Fact]
        public void BilinearInterpolationKeepsTheCornersAndBlendsBetween()
        {
            byte[,] values = Indices(Interpolate(new byte[] { 0, 200, 100, 40 }, new Size(2, 2), new Size(4, 4), new ImageRotateFlipArray()));

            Assert.Equal(0, values[0, 0]);
            Assert.Equal(200, values[0, 3]);
            Assert.Equal(100, values[3, 0]);
            Assert.Equal(40, values[3, 3]);
            // Along the top row the values climb from 0 to 200.
            Assert.True(values[0, 0] < values[0, 1] && values[0, 1] < values[0, 2] && values[0, 2] < values[0, 3]);
        }

        [Fact]
        public void RotatedInterpolationTurnsTheImageClockwise()
        {
            ImageRotateFlipArray rotate = new ImageRotateFlipArray();
            rotate.Rotate(90);
            // A 2 wide, 1 high source becomes 1 wide, 2 high: its left pixel on top.
            Bitmap bitmap = Interpolate(new byte[] { 10, 250 }, new Size(2, 1), new Size(2, 1), rotate);
            byte[,] values = Indices(bitmap);

            Assert.Equal(new Size(1, 2), bitmap.Size);
            Assert.Equal(10, values[0, 0]);
            Assert.Equal(250, values[1, 0]);
        }
    }
}

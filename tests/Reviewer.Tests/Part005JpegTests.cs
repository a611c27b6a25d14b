using System;
using System.IO;
using LorbeRio.Common.DcmJpegAsm;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using Xunit;

namespace Reviewer.Tests
{
    // JPEG and RLE pixel data: 002's codec classes (DCMTK behind the native glue), then 005's
    // readers and writers through the stream manager, which loads 005's factory from the shipped
    // configuration.
    public unsafe class Part005JpegTests : IDisposable
    {
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "part005-" + Guid.NewGuid().ToString("N"));

        public Part005JpegTests()
        {
            Part004StreamsTests.StartStreams();
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        const ushort Cols = 64, Rows = 48;

        // A frame of little-endian samples, colour by pixel: a smooth ramp plus a small
        // pattern, below 2^bits.
        static byte[] Frame(int bits, int samples, bool smooth)
        {
            int bytes = bits > 8 ? 2 : 1, max = (1 << bits) - 1;
            byte[] frame = new byte[Cols * Rows * samples * bytes];
            for (int i = 0; i < Cols * Rows * samples; i++)
            {
                int x = i / samples % Cols, y = i / samples / Cols, s = i % samples;
                int v = (x + y + s * 20) * max / (Cols + Rows + 40) + (smooth ? 0 : (x * 7 + y * 3) % 16);
                frame[i * bytes] = (byte)v;
                if (bytes == 2) frame[i * bytes + 1] = (byte)(v >> 8);
            }
            return frame;
        }

        static int Sample(byte[] frame, int i, int bits)
        {
            return bits > 8 ? frame[2 * i] | frame[2 * i + 1] << 8 : frame[i];
        }

        static byte[] Encode(Compress encoder, byte[] frame, int capacity = 0)
        {
            byte[] jpeg = new byte[capacity > 0 ? capacity : frame.Length];
            uint length = 0;
            using (encoder)
                fixed (byte* src = frame, dst = jpeg)
                    encoder.CompressFrame(dst, (uint)jpeg.Length, src, (uint)frame.Length, &length);
            Array.Resize(ref jpeg, (int)length);
            return jpeg;
        }

        static byte[] Decode(Decompress decoder, byte[] jpeg, int size)
        {
            byte[] frame = new byte[size];
            using (decoder)
                fixed (byte* src = jpeg, dst = frame)
                    decoder.DecompressFrame(src, (uint)jpeg.Length, dst, (uint)size, false, false);
            return frame;
        }

        static int BitDepth(byte[] jpeg)
        {
            fixed (byte* p = jpeg)
                return DcmJpegBase.scanJpegDataForBitDepth(p, (uint)jpeg.Length);
        }

        static void AssertClose(byte[] expected, byte[] actual, int bits, int tolerance)
        {
            Assert.Equal(expected.Length, actual.Length);
            int worst = 0;
            for (int i = 0; i < expected.Length / (bits > 8 ? 2 : 1); i++)
                worst = Math.Max(worst, Math.Abs(Sample(expected, i, bits) - Sample(actual, i, bits)));
            Assert.InRange(worst, 0, tolerance);
        }

        const Compress.PInterpretations Mono = Compress.PInterpretations.Monochrome2;

        // The lossless encoders of each depth that the data set tests below do not take; the
        // decoder is picked by the depth found in the JPEG data, as 005's reader does.
        [Theory]
        [InlineData(8)]
        [InlineData(12)]
        [InlineData(16)]
        public void LosslessFrameRoundTripIsExact(int bits)
        {
            byte[] frame = Frame(bits, 1, false);
            Compress encoder = bits == 8 ? new CompressLossless8Bit(Mono, Mono, Cols, Rows, 1)
                : bits == 12 ? (Compress)new CompressLossless12Bit(Mono, Mono, Cols, Rows, 1)
                : new CompressLosslessSV116Bit(Mono, Mono, Cols, Rows, 1);
            byte[] jpeg = Encode(encoder, frame);
            Assert.Equal(bits, BitDepth(jpeg));
            Decompress decoder = bits == 8 ? new DecompressLossless8Bit(false)
                : bits == 12 ? (Decompress)new DecompressLossless12Bit(false) : new DecompressLosslessSV116Bit(false);
            Assert.Equal(frame, Decode(decoder, jpeg, frame.Length));
        }

        [Fact]
        public void CorruptJpegThrows()
        {
            byte[] frame = Frame(8, 1, false);
            byte[] jpeg = Encode(new CompressLossless8Bit(Mono, Mono, Cols, Rows, 1), frame);
            Array.Resize(ref jpeg, jpeg.Length / 2);
            Assert.Throws<ApplicationException>(() => Decode(new DecompressLossless8Bit(false), jpeg, frame.Length));
            Assert.Equal(0, BitDepth(new byte[] { 0xff, 0xd8, 0x12, 0x34, 0x56, 0x78 }));
        }

        [Fact]
        public void TooSmallOutputBufferThrows()
        {
            byte[] frame = Frame(8, 1, false);
            Assert.Throws<ApplicationException>(() => Encode(new CompressLossless8Bit(Mono, Mono, Cols, Rows, 1), frame, 100));
        }

        // A DICOM RLE frame: header, then per byte plane (most significant first) a literal run
        // and a replicate run.
        static byte[] RleFrame(byte[][] planes)
        {
            var data = new System.Collections.Generic.List<byte>(new byte[64]);
            byte[] header = new byte[64];
            BitConverter.GetBytes(planes.Length).CopyTo(header, 0);
            for (int s = 0; s < planes.Length; s++)
            {
                BitConverter.GetBytes(data.Count).CopyTo(header, 4 + 4 * s);
                int n = planes[s].Length;
                data.Add(1);                               // literal run of 2
                data.Add(planes[s][0]);
                data.Add(planes[s][1]);
                for (int i = 2; i < n; i += 128)            // the rest as replicate runs
                {
                    data.Add((byte)(257 - Math.Min(128, n - i)));
                    data.Add(planes[s][i]);
                }
            }
            byte[] frame = data.ToArray();
            header.CopyTo(frame, 0);
            return frame;
        }

        static byte[] DecodeRle(byte[] rle, int size)
        {
            byte[] frame = new byte[size];
            using (DecompressRLE decoder = new DecompressRLE())
                fixed (byte* src = rle, dst = frame)
                    decoder.DecompressFrame(src, (uint)rle.Length, dst, (uint)size, false);
            return frame;
        }

        [Fact]
        public void Rle16BitRgbDecodesToPlanarLittleEndian()
        {
            int pixels = 300;
            byte[][] planes = new byte[6][];
            for (int s = 0; s < 6; s++)
            {
                planes[s] = new byte[pixels];
                for (int p = 0; p < pixels; p++) planes[s][p] = (byte)(s * 16 + (p < 2 ? p : 5));
            }
            byte[] rle = RleFrame(planes), frame = DecodeRle(rle, pixels * 6);
            // sample 1 (green) of pixel 1: high byte from segment 2, low byte from segment 3
            Assert.Equal(planes[3][1], frame[(pixels + 1) * 2]);
            Assert.Equal(planes[2][1], frame[(pixels + 1) * 2 + 1]);
            Assert.Equal(planes[5][299], frame[(2 * pixels + 299) * 2]);

            Array.Resize(ref rle, rle.Length - 2);
            Assert.Throws<ApplicationException>(() => DecodeRle(rle, pixels * 6));
        }

        const string Baseline = "1.2.840.10008.1.2.4.50", Extended = "1.2.840.10008.1.2.4.51", Lossless = "1.2.840.10008.1.2.4.57",
            LosslessSV1 = "1.2.840.10008.1.2.4.70", Rle = "1.2.840.10008.1.2.5";

        // The data set as a Part 10 file for dcmtk: preamble, DICM and the transfer syntax.
        private string ToPart10(string dataSet, string transferSyntax)
        {
            string path = dataSet + ".part10";
            using (BinaryWriter file = new BinaryWriter(File.Create(path)))
            {
                byte[] uid = System.Text.Encoding.ASCII.GetBytes(transferSyntax + (transferSyntax.Length % 2 == 1 ? "\0" : ""));
                file.Write(new byte[128]);
                file.Write(System.Text.Encoding.ASCII.GetBytes("DICM"));
                file.Write(new byte[] { 2, 0, 0x10, 0, (byte)'U', (byte)'I', (byte)uid.Length, 0 });
                file.Write(uid);
                file.Write(File.ReadAllBytes(dataSet));
            }
            return path;
        }

        // An image data set as 004's tests make it, with the study attributes (group 0020) that
        // every image holds.
        static Sequence Image(ushort samples, ushort bitsAllocated, ushort bitsStored, byte[] pixels)
        {
            Sequence image = Part004StreamsTests.CreateImage(Rows, Cols, samples, bitsAllocated, bitsStored, pixels);
            image.Add(new UI(DicomTag.StudyInstanceUID, "1.2.3.4"));
            return image;
        }

        // Runs a dcmtk converter on a Part 10 file and reads its result as a data set.
        private Sequence ThroughDcmtk(string program, string options, string part10, string transferSyntax)
        {
            string converted = Path.Combine(m_Dir, "dcmtk.dcm"), dataSet = Path.Combine(m_Dir, "dcmtk.ds");
            Part004StreamsTests.Run(program, options + " " + part10 + " " + converted);
            Part004StreamsTests.Run("dcmconv", "-F " + converted + " " + dataSet);
            return Part004StreamsTests.Read(transferSyntax, dataSet);
        }

        [Theory]
        [InlineData(Baseline, 3, 8, 8)]
        [InlineData(Extended, 1, 16, 12)]
        [InlineData(Lossless, 1, 16, 16)]
        [InlineData(LosslessSV1, 3, 8, 8)]
        public void DataSetIsCompressedCheckedWithDcmtkAndReadBack(string transferSyntax, ushort samples, ushort bitsAllocated, ushort bitsStored)
        {
            bool lossy = transferSyntax == Baseline || transferSyntax == Extended;
            byte[] pixels = Frame(bitsStored, samples, lossy);
            string path = Path.Combine(m_Dir, "ours.ds");
            Part004StreamsTests.Write(Image(samples, bitsAllocated, bitsStored, pixels), transferSyntax, path);

            // dcmtk decodes what was written (lossy colour is YCbCr inside the JPEG data).
            Sequence dcmtk = ThroughDcmtk("dcmdjpeg", "+cg", ToPart10(path, transferSyntax), Part004StreamsTests.ExplicitLE);
            Sequence ours = Part004StreamsTests.Read(transferSyntax, path);
            Assert.Equal(Part004StreamsTests.ExplicitLE, ours.TransferSyntax.UID);
            foreach (Sequence read in new[] { dcmtk, ours })
            {
                if (lossy)
                    AssertClose(pixels, Part004StreamsTests.PixelBytes(read), bitsStored, (1 << bitsStored) / 32);
                else
                    Assert.Equal(pixels, Part004StreamsTests.PixelBytes(read));
            }
        }

        [Theory]
        [InlineData(Rle, "dcmcrle", "", 3, 8)]
        [InlineData(Rle, "dcmcrle", "", 1, 16)]
        [InlineData(Baseline, "dcmcjpeg", "+eb", 3, 8)]
        [InlineData(Lossless, "dcmcjpeg", "+el", 1, 12)]
        public void DcmtkCompressedDataSetIsRead(string transferSyntax, string program, string options, ushort samples, ushort bitsStored)
        {
            byte[] pixels = Frame(bitsStored, samples, transferSyntax == Baseline);
            string path = Path.Combine(m_Dir, "plain.ds");
            ushort bitsAllocated = (ushort)(bitsStored > 8 ? 16 : 8);
            Part004StreamsTests.Write(Image(samples, bitsAllocated, bitsStored, pixels), Part004StreamsTests.ExplicitLE, path);

            Sequence read = ThroughDcmtk(program, options, ToPart10(path, Part004StreamsTests.ExplicitLE), transferSyntax);
            byte[] decoded = Part004StreamsTests.PixelBytes(read);
            if (transferSyntax == Rle && samples == 3)
            {
                // The RLE reader hands colour on by plane.
                Assert.Equal((ushort)1, ((US)read.FindElement(DicomTag.PlanarConfiguration))[0]);
                byte[] byPixel = new byte[decoded.Length];
                for (int i = 0; i < decoded.Length; i++)
                    byPixel[i] = decoded[i % 3 * (decoded.Length / 3) + i / 3];
                decoded = byPixel;
            }
            if (transferSyntax == Baseline)
                AssertClose(pixels, decoded, bitsStored, 8);
            else
                Assert.Equal(pixels, decoded);
        }

        // A frame smaller than the JPEG headers (16 by 16 grey: 256 bytes) is written and read.
        [Fact]
        public void SmallImageIsCompressedLossily()
        {
            string transferSyntax = Baseline;
            byte[] pixels = new byte[16 * 16];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = (byte)(i % 16 * 8 + i / 16 * 4);
            string path = Path.Combine(m_Dir, "small.ds");
            Part004StreamsTests.Write(Part004StreamsTests.CreateImage(16, 16, 1, 8, 8, pixels), transferSyntax, path);
            AssertClose(pixels, Part004StreamsTests.PixelBytes(Part004StreamsTests.Read(transferSyntax, path)), 8, 8);
        }

        [Fact]
        public void DamagedJpegDataEndsInApplicationException()
        {
            string path = Path.Combine(m_Dir, "damaged.ds");
            Part004StreamsTests.Write(Image(1, 8, 8, Frame(8, 1, false)), LosslessSV1, path);
            byte[] file = File.ReadAllBytes(path);
            // The frame header (SOF3) of the JPEG data gets a width of 0.
            for (int i = 0; i + 8 < file.Length; i++)
                if (file[i] == 0xFF && file[i + 1] == 0xC3)
                    file[i + 7] = file[i + 8] = 0;
            File.WriteAllBytes(path, file);
            Assert.Throws<ApplicationException>(() => Part004StreamsTests.Read(LosslessSV1, path));
        }
    }
}

using System;
using System.IO;
using LorbeRio.Common.DicomStreams.OpenJPEG;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// Part 006: JPEG 2000 pixel data written and read through the stream manager, which loads
    /// 006's factory from the shipped configuration; the codec is Debian's libopenjp2 (dllmap).
    /// </summary>
    public class Part006OpenJpegTests : IDisposable
    {
        private const string Lossless = "1.2.840.10008.1.2.4.90";
        private const string Lossy = "1.2.840.10008.1.2.4.91";
        private const ushort Rows = 48;
        private const ushort Columns = 64;
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "part006-" + Guid.NewGuid().ToString("N"));

        public Part006OpenJpegTests()
        {
            Part004StreamsTests.StartStreams();
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        /// <summary>
        /// A smooth gradient with a little texture, interleaved samples, little endian words; each
        /// frame is shifted.
        /// </summary>
        private static byte[] Gradient(ushort samples, ushort bitsAllocated, ushort bitsStored, int frames = 1)
        {
            int bytesPerSample = bitsAllocated / 8;
            byte[] pixels = new byte[frames * Rows * Columns * samples * bytesPerSample];
            int max = (1 << bitsStored) - 1;
            int index = 0;
            for (int y = 0; y < frames * Rows; y++)
            {
                for (int x = 0; x < Columns; x++)
                {
                    for (int s = 0; s < samples; s++)
                    {
                        int value = ((x * 3 + y * 2 + s * 40) * max / (Columns * 3 + Rows * 2 + 80) + ((x ^ y) & 3)) & max;
                        pixels[index++] = (byte)value;
                        if (bytesPerSample == 2)
                        {
                            pixels[index++] = (byte)(value >> 8);
                        }
                    }
                }
            }
            return pixels;
        }

        private string WriteImage(string transferSyntax, ushort samples, ushort bitsAllocated, ushort bitsStored, byte[] pixels, int frames = 1)
        {
            string path = Path.Combine(m_Dir, "image.dcm");
            Sequence image = Part004StreamsTests.CreateImage(Rows, Columns, samples, bitsAllocated, bitsStored, pixels);
            if (frames > 1)
            {
                image.Add(new IS(DicomTag.NumberOfFrames, frames.ToString()));
            }
            Part004StreamsTests.Write(image, transferSyntax, path);
            return path;
        }

        [Theory]
        [InlineData(Lossless, 1, 8, 8, 1)]
        [InlineData(Lossless, 1, 16, 12, 2)]
        [InlineData(Lossless, 3, 8, 8, 1)]
        [InlineData(Lossless, 3, 16, 12, 1)]
        [InlineData(Lossy, 1, 16, 12, 1)]
        [InlineData(Lossy, 3, 8, 8, 1)]
        public void PixelDataIsCompressedAndReadBack(string transferSyntax, ushort samples, ushort bitsAllocated, ushort bitsStored, int frames)
        {
            byte[] pixels = Gradient(samples, bitsAllocated, bitsStored, frames);
            string path = WriteImage(transferSyntax, samples, bitsAllocated, bitsStored, pixels, frames);

            // dcmtk sees encapsulated pixel data: an empty offset table, then a J2K codestream a frame.
            string dump = Part004StreamsTests.Run("dcmdump", "-f -te " + path);
            Assert.Contains("(7fe0,0010) OB (PixelSequence #=" + (frames + 1) + ")", dump);
            Assert.Contains("(fffe,e000) pi (no value available)", dump);
            Assert.Contains("(fffe,e000) pi ff\\4f\\ff\\51", dump);

            Sequence read = Part004StreamsTests.Read(transferSyntax, path);
            byte[] decoded = Part004StreamsTests.PixelBytes(read);
            Assert.Equal(Part004StreamsTests.ExplicitLE, read.TransferSyntax.UID);
            Assert.Equal(pixels.Length, decoded.Length);
            if (transferSyntax == Lossless)
            {
                Assert.Equal(pixels, decoded);
                return;
            }
            int step = bitsAllocated / 8;
            int worst = 0;
            for (int i = 0; i < pixels.Length; i += step)
            {
                int expected = step == 2 ? BitConverter.ToUInt16(pixels, i) : pixels[i];
                int actual = step == 2 ? BitConverter.ToUInt16(decoded, i) : decoded[i];
                worst = Math.Max(worst, Math.Abs(expected - actual));
            }
            Assert.InRange(worst, 0, (1 << bitsStored) / 32);
        }

        [Fact]
        public void JpegFileIsReadIntoADataSet()
        {
            byte[] pixels = Gradient(3, 8, 8);
            byte[] file = File.ReadAllBytes(WriteImage(Lossless, 3, 8, 8, pixels));
            int codestream = IndexOf(file, new byte[] { 0xFF, 0x4F, 0xFF, 0x51 });
            int length = BitConverter.ToInt32(file, codestream - 4);
            // A JP2 file: the signature box, then the codestream box.
            MemoryStream jp2 = new MemoryStream();
            jp2.Write(new byte[] { 0, 0, 0, 12, (byte)'j', (byte)'P', (byte)' ', (byte)' ', 0x0D, 0x0A, 0x87, 0x0A }, 0, 12);
            jp2.Write(new byte[] { (byte)((length + 8) >> 24), (byte)((length + 8) >> 16), (byte)((length + 8) >> 8), (byte)(length + 8), (byte)'j', (byte)'p', (byte)'2', (byte)'c' }, 0, 8);
            jp2.Write(file, codestream, length);
            jp2.Position = 0;

            // As the JPEG 2000 import reads it: the boxes are skipped, the codestream decoded.
            DicomStreamReaderOpenJpeg.SkipJ2PHeader(jp2);
            byte[] data = new byte[jp2.Length - jp2.Position];
            jp2.Read(data, 0, data.Length);
            using (IDicomStreamReader reader = DicomStreamManager.CreateReader(Lossless, null, null, DicomReadMode.Normal))
            {
                Sequence image = reader.DecodeRaw(data, 0, data.Length, true);
                Assert.Equal((ushort)Rows, ((US)image.FindElement(DicomTag.Rows))[0]);
                Assert.Equal("RGB", ((CS)image.FindElement(DicomTag.PhotometricInterpretation))[0]);
                Assert.Equal(pixels, Part004StreamsTests.PixelBytes(image));
            }
        }

        [Fact]
        public void DamagedPixelDataEndsInApplicationException()
        {
            byte[] pixels = Gradient(1, 8, 8);
            string path = WriteImage(Lossless, 1, 8, 8, pixels);
            byte[] file = File.ReadAllBytes(path);
            // The codestream starts with SOC SIZ (ff 4f ff 51).
            int codestream = IndexOf(file, new byte[] { 0xFF, 0x4F, 0xFF, 0x51 });

            byte[] noCodestream = (byte[])file.Clone();
            Array.Clear(noCodestream, codestream, file.Length - codestream - 8);
            File.WriteAllBytes(path, noCodestream);
            ApplicationException e = Assert.Throws<ApplicationException>(() => Part004StreamsTests.Read(Lossless, path));
            Assert.Equal("Invalid Jpeg 2000 bitstream", e.Message);

            // An offset table whose one frame starts past the end of the pixel data.
            using (FileStream badOffset = File.Create(path))
            {
                badOffset.Write(file, 0, codestream - 12);
                badOffset.Write(new byte[] { 4, 0, 0, 0, 0xFF, 0xFF, 0xFF, 0x7F }, 0, 8);
                badOffset.Write(file, codestream - 8, file.Length - codestream + 8);
            }
            e = Assert.Throws<ApplicationException>(() => Part004StreamsTests.Read(Lossless, path));
            Assert.Equal("Malformed Encapsulated Fragment.", e.Message);
        }

        private static int IndexOf(byte[] data, byte[] pattern)
        {
            for (int i = 0; i + pattern.Length <= data.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}

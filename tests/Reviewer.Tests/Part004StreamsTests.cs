using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.Misc;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// Part 004: DICOM data sets written and read through 007's DicomStreamManager, which loads
    /// 004's factory from the shipped LorbeRio.Config.xml.
    /// </summary>
    public class Part004StreamsTests : IDisposable
    {
        internal const string ExplicitLE = "1.2.840.10008.1.2.1";
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "part004-" + Guid.NewGuid().ToString("N"));

        public Part004StreamsTests()
        {
            StartStreams();
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        /// <summary>
        /// What the program's start does for the streams: Global.Start with the shipped
        /// configuration, whose stream manager loads the three factories.
        /// </summary>
        internal static void StartStreams()
        {
            Part007Global.Start();
        }

        /// <summary>
        /// An image data set in explicit VR little endian: a few attributes, a sequence with one
        /// item and native pixel data (OW above 8 bits allocated, OB otherwise).
        /// </summary>
        internal static Sequence CreateImage(ushort rows, ushort columns, ushort samples, ushort bitsAllocated, ushort bitsStored, byte[] pixels)
        {
            Sequence sequence = new Sequence((CTransferSyntax)ExplicitLE);
            sequence.Add(new UI(DicomTag.SOPClassUID, "1.2.840.10008.5.1.4.1.1.7"));
            sequence.Add(new UI(DicomTag.SOPInstanceUID, "1.2.3.4.5"));
            sequence.Add(new LO(DicomTag.PatientID, "PID-004"));
            SQ references = new SQ(new DicomTag(0x00081140));
            Sequence item = new Sequence((CTransferSyntax)ExplicitLE);
            item.Add(new UI(new DicomTag(0x00081155), "1.2.3.4.6"));
            references.AddItem(item);
            sequence.Add(references);

            CImagePixelModule pixelModule = new CImagePixelModule();
            pixelModule.Set_SamplesPerPixel(samples);
            pixelModule.Set_PhotometricInterpretation(samples == 3 ? "RGB" : "MONOCHROME2");
            pixelModule.Set_Rows(rows);
            pixelModule.Set_Columns(columns);
            pixelModule.Set_BitsAllocated(bitsAllocated);
            pixelModule.Set_BitsStored(bitsStored);
            pixelModule.Set_HighBit((ushort)(bitsStored - 1));
            pixelModule.Set_PixelRepresentation(0);
            if (samples == 3)
            {
                pixelModule.Set_PlanarConfiguration(0);
            }
            pixelModule.Write(sequence);

            OData pixelData = bitsAllocated > 8 ? (OData)new OW(DicomTag.PixelData) : new OB(DicomTag.PixelData);
            using (StreamDataMemory data = new StreamDataMemory(pixels))
            {
                pixelData.SetData(data, ExplicitLE, false);
            }
            sequence.Add(pixelData, Sequence.DupFlag.Replace);
            return sequence;
        }

        internal static byte[] PixelBytes(Sequence sequence)
        {
            OData pixelData = (OData)sequence.FindElement(DicomTag.PixelData);
            byte[] bytes = new byte[pixelData.DataStreamLength];
            using (IDicomStreamReader reader = pixelData.DataReader())
            {
                reader.GetByteArray(bytes, 0, (uint)bytes.Length);
            }
            return bytes;
        }

        /// <summary>
        /// Writes the data set as the program does: the writer encodes it, then writes it.
        /// </summary>
        internal static void Write(Sequence sequence, string transferSyntax, string path)
        {
            using (FileStream file = File.Create(path))
            using (IDicomStreamWriter writer = DicomStreamManager.CreateWriter(transferSyntax, file))
            {
                Assert.True(writer.CanEncode(sequence));
                writer.WriteDicomSequence(writer.Encode(sequence));
            }
        }

        /// <summary>
        /// Reads a data set and decodes it back to explicit VR little endian.
        /// </summary>
        internal static Sequence Read(string transferSyntax, string path)
        {
            using (FileStream file = File.OpenRead(path))
            using (IDicomStreamReader reader = DicomStreamManager.CreateReader(transferSyntax, file, null, DicomReadMode.Normal))
            {
                Sequence sequence = reader.ReadDicomSequence(new Sequence((CTransferSyntax)transferSyntax));
                Assert.True(reader.CanDecode(sequence));
                return reader.Decode(sequence, DecodeFlags.None);
            }
        }

        internal static string Run(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, program + " " + arguments + ": " + output);
                return output;
            }
        }

        private static string DcmtkOption(string transferSyntax)
        {
            switch (transferSyntax)
            {
                case "1.2.840.10008.1.2": return "ti";
                case "1.2.840.10008.1.2.2": return "tb";
                default: return "te";
            }
        }

        [Theory]
        [InlineData("1.2.840.10008.1.2")]
        [InlineData("1.2.840.10008.1.2.1")]
        [InlineData("1.2.840.10008.1.2.2")]
        public void DataSetIsWrittenAndReadBackInEachUncompressedSyntax(string transferSyntax)
        {
            byte[] pixels = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0xFF, 0x0F, 0x10, 0x00, 0x34, 0x12 };
            string ours = Path.Combine(m_Dir, "ours.dcm");
            string theirs = Path.Combine(m_Dir, "theirs.dcm");
            Write(CreateImage(2, 3, 1, 16, 12, pixels), transferSyntax, ours);

            // dcmtk reads what was written, words in the syntax's byte order.
            string option = DcmtkOption(transferSyntax);
            string dump = Run("dcmdump", "-f -" + option + " +L " + ours);
            Assert.Contains("[PID-004]", dump);
            Assert.Contains("(0028,0011) US 3", dump);
            Assert.Contains("(0008,1155) UI [1.2.3.4.6]", dump);
            Assert.Contains("(7fe0,0010) OW 0201\\0403\\0605\\0fff\\0010\\1234", dump);

            // What dcmtk writes in the same syntax is read back to the same values.
            Run("dcmconv", "-f -" + option + " +" + option + " -F " + ours + " " + theirs);
            Sequence read = Read(transferSyntax, theirs);
            Assert.Equal(ExplicitLE, read.TransferSyntax.UID);
            Assert.Equal("PID-004", ((LO)read.FindElement(DicomTag.PatientID))[0]);
            Assert.Equal((ushort)3, ((US)read.FindElement(DicomTag.Columns))[0]);
            SQ references = (SQ)read.FindElement(new DicomTag(0x00081140));
            Assert.Equal("1.2.3.4.6", ((UI)references[0].FindElement(new DicomTag(0x00081155)))[0]);
            Assert.Equal(pixels, PixelBytes(read));
        }

        [Theory]
        [InlineData("1.2.840.10008.1.2")]
        [InlineData("1.2.840.10008.1.2.1")]
        [InlineData("1.2.840.10008.1.2.2")]
        public void EveryValueRepresentationIsReadAndWrittenAgain(string transferSyntax)
        {
            string text = Path.Combine(m_Dir, "all.txt");
            string theirs = Path.Combine(m_Dir, "theirs.dcm");
            string ours = Path.Combine(m_Dir, "ours.dcm");
            File.WriteAllText(text,
                "(0008,0005) CS [ISO_IR 100]\n(0008,0012) DA [20240131]\n(0008,0013) TM [101112.5]\n(0008,002a) DT [20240131101112]\n" +
                "(0008,0054) AE [REVIEWER]\n(0008,0090) PN [Doe^John]\n(0008,1010) SH [STATION1]\n(0010,1010) AS [042Y]\n" +
                "(0010,4000) LT [A longer text]\n(0018,0050) DS [1.25\\2.5]\n(0018,1310) US 0\\256\\256\\0\n(0018,6020) SL -70000\n" +
                "(0018,9089) FD 0.5\\1.5\\2.5\n(0018,9219) SS -5\n(0020,0013) IS [7]\n(0028,0009) AT (0018,1063)\\(0018,1065)\n" +
                "(0040,a160) UT [unlimited text]\n(0040,a30a) DS [12.5]\n(0066,0016) OF 1.5\\2.5\n(0029,0010) LO [PRIVATE]\n" +
                "(0029,1010) UN 01\\02\\03\\04\n(0008,1140) SQ (Sequence with explicit length #=1)\n(fffe,e000) na (Item with explicit length #=1)\n" +
                "(0008,1155) UI [1.2.3.4.6]\n(fffe,e00d) na (ItemDelimitationItem for re-encoding)\n(fffe,e0dd) na (SequenceDelimitationItem for re-encod.)\n" +
                "(7fe0,0010) OW 0102\\0304\n");
            string option = DcmtkOption(transferSyntax);
            Run("dump2dcm", "-F +" + option + " " + text + " " + theirs);

            using (FileStream input = File.OpenRead(theirs))
            using (IDicomStreamReader reader = DicomStreamManager.CreateReader(transferSyntax, input, null, DicomReadMode.Normal))
            using (FileStream output = File.Create(ours))
            using (IDicomStreamWriter writer = DicomStreamManager.CreateWriter(transferSyntax, output))
            {
                writer.WriteDicomSequence(reader.ReadDicomSequence(new Sequence((CTransferSyntax)transferSyntax)));
            }

            // The same elements and values; only the sequence is written with undefined lengths.
            Regex lengths = new Regex(@"\((Sequence|Item) with [a-z]+ length #=1\) *#.*|\((Sequence|Item)DelimitationItem.*");
            Assert.Equal(lengths.Replace(Run("dcmdump", "-f -" + option + " " + theirs), ""),
                         lengths.Replace(Run("dcmdump", "-f -" + option + " " + ours), ""));
        }

        [Fact]
        public void DataSetIsConvertedFromOneSyntaxToAnother()
        {
            byte[] pixels = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
            string path = Path.Combine(m_Dir, "big.dcm");

            Sequence big = Sequence.ConvertTransferSyntax(CreateImage(2, 2, 1, 16, 16, pixels), "1.2.840.10008.1.2.2");
            using (FileStream file = File.Create(path))
            using (IDicomStreamWriter writer = DicomStreamManager.CreateWriter("1.2.840.10008.1.2.2", file))
            {
                writer.WriteDicomSequence(big);
            }
            Assert.Contains("(7fe0,0010) OW 0201\\0403\\0605\\0807", Run("dcmdump", "-f -tb " + path));

            using (FileStream file = File.OpenRead(path))
            using (IDicomStreamReader reader = DicomStreamManager.CreateReader("1.2.840.10008.1.2.2", file, null, DicomReadMode.Normal))
            {
                Sequence read = reader.ReadDicomSequence(new Sequence((CTransferSyntax)"1.2.840.10008.1.2.2"));
                Sequence implicitVR = Sequence.ConvertTransferSyntax(read, "1.2.840.10008.1.2");
                Assert.Equal("1.2.840.10008.1.2", implicitVR.TransferSyntax.UID);
                Assert.Equal(pixels, PixelBytes(implicitVR));
            }
        }

        [Theory]
        [InlineData(ExplicitLE)]
        [InlineData("1.2.840.10008.1.2.2")]
        public void WordArrayAdvancesTheWriterPosition(string transferSyntax)
        {
            using (MemoryStream output = new MemoryStream())
            using (IDicomStreamWriter writer = DicomStreamManager.CreateWriter(transferSyntax, output))
            {
                long start = writer.Checkpoint();
                writer.PutUInt16Array(new ushort[] { 0x1234, 0x5678 });
                Assert.Equal(4, writer.BytesSinceCheckpoint(start));
                Assert.Equal(4, output.Length);
            }
        }

        [Fact]
        public void LossyJpegOfADataSetWithoutGroup0020EncodesPixelDataOnce()
        {
            // 005's lossy writer adds group 0020 (lossy compression) in front of the pixel data
            // while the encapsulated writer walks the groups.
            byte[] pixels = new byte[64 * 64];
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = (byte)(i % 64 * 2 + i / 64);
            Sequence image = CreateImage(64, 64, 1, 8, 8, pixels);
            Assert.Null(image.FindElement(DicomTag.StudyInstanceUID));
            string path = Path.Combine(m_Dir, "lossy.ds");
            Write(image, "1.2.840.10008.1.2.4.50", path);

            byte[] read = PixelBytes(Read("1.2.840.10008.1.2.4.50", path));
            Assert.Equal(pixels.Length, read.Length);
            for (int i = 0; i < pixels.Length; i++)
                Assert.InRange(read[i] - pixels[i], -8, 8);
        }

        [Fact]
        public void EachFrameOfAMultiFrameImageIsAFragmentOfEvenLength()
        {
            // Two 8-bit frames; the first one's JPEG 2000 code stream has an odd length.
            byte[] pixels = new byte[2 * 16 * 16];
            pixels[0] = 1;
            pixels[1] = 51;
            Sequence image = CreateImage(16, 16, 1, 8, 8, pixels);
            image.Add(new IS(DicomTag.NumberOfFrames, "2"));
            string path = Path.Combine(m_Dir, "frames.ds");
            Write(image, "1.2.840.10008.1.2.4.90", path);

            // The fragments follow the empty offset table item; dcmdump would show odd lengths
            // rounded up.
            byte[] bytes = File.ReadAllBytes(path);
            int at = 0;
            while (BitConverter.ToUInt64(bytes, at) != 0xE000FFFEu)
                at++;
            for (int frame = 0; frame < 2; frame++)
            {
                at += 8 + (int)BitConverter.ToUInt32(bytes, at + 4);
                Assert.Equal(0xE000FFFEu, BitConverter.ToUInt32(bytes, at));
                Assert.Equal(0u, BitConverter.ToUInt32(bytes, at + 4) % 2);
            }
            Assert.Equal(pixels, PixelBytes(Read("1.2.840.10008.1.2.4.90", path)));
        }

        [Fact]
        public void JpegDataSetFromDcmtkIsConvertedToBigEndianWordByWord()
        {
            // dcmtk keeps JPEG pixel data as OB; decoded it holds 16-bit words.
            byte[] pixels = new byte[64 * 48 * 2];
            for (int i = 0; i < pixels.Length; i += 2)
            {
                pixels[i] = (byte)(i / 2);
                pixels[i + 1] = (byte)(i / 128 % 16);
            }
            string plain = Path.Combine(m_Dir, "plain.ds"), part10 = Path.Combine(m_Dir, "plain.dcm");
            string jpeg = Path.Combine(m_Dir, "jpeg.dcm"), dataSet = Path.Combine(m_Dir, "jpeg.ds"), big = Path.Combine(m_Dir, "big.ds");
            Write(CreateImage(48, 64, 1, 16, 12, pixels), ExplicitLE, plain);
            Run("dcmconv", "-f -te +te +F " + plain + " " + part10);
            Run("dcmcjpeg", "+el " + part10 + " " + jpeg);
            Run("dcmconv", "-F " + jpeg + " " + dataSet);

            Sequence read = Read("1.2.840.10008.1.2.4.57", dataSet);
            using (FileStream file = File.Create(big))
            using (IDicomStreamWriter writer = DicomStreamManager.CreateWriter("1.2.840.10008.1.2.2", file))
            {
                writer.WriteDicomSequence(Sequence.ConvertTransferSyntax(read, "1.2.840.10008.1.2.2"));
            }
            Assert.Contains("(7fe0,0010) OW 0000\\0001\\0002", Run("dcmdump", "-f -tb +L " + big));
            Assert.Equal(pixels, PixelBytes(Read("1.2.840.10008.1.2.2", big)));
        }

        [Fact]
        public void TruncatedDataSetEndsInOutOfDataException()
        {
            string path = Path.Combine(m_Dir, "cut.dcm");
            Write(CreateImage(2, 2, 1, 8, 8, new byte[4]), ExplicitLE, path);
            byte[] bytes = File.ReadAllBytes(path);
            // Ends inside the pixel data header: its 4-byte value and the length are cut off.
            Array.Resize(ref bytes, bytes.Length - 10);
            File.WriteAllBytes(path, bytes);

            Assert.Throws<OutOfDataException>(() => Read(ExplicitLE, path));
        }

        [Fact]
        public void UnknownExplicitVREndsInDicomException()
        {
            string path = Path.Combine(m_Dir, "vr.dcm");
            // (0010,0020) with the VR "QQ", then a 2-byte length and value.
            File.WriteAllBytes(path, new byte[] { 0x10, 0x00, 0x20, 0x00, (byte)'Q', (byte)'Q', 0x02, 0x00, (byte)'A', (byte)'B' });

            Assert.Throws<DicomException>(() => Read(ExplicitLE, path));
        }
    }
}

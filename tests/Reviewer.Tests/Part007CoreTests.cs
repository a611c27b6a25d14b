using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.Configuration;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// Starts 007 once per test process, as the program does: the logger, then Global.Start with a
    /// copy of the shipped configuration folder (Global keeps its state in statics and starts
    /// once). Tests of other parts that need Global call Start too.
    /// </summary>
    public static class Part007Global
    {
        private static string s_Dir;

        public static string Start()
        {
            if (s_Dir == null)
            {
                string dir = Path.Combine(Path.GetTempPath(), "Part007-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config")))
                {
                    File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
                }
                AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { Directory.Delete(dir, true); } catch { } };
                LogMsg.Start(dir, "Part007");
                Global.Start("Part007Tests", dir, false);
                s_Dir = dir;
            }
            return s_Dir;
        }
    }

    [Collection("LogMsg")]
    public class Part007CoreTests
    {
        public Part007CoreTests()
        {
            Part007Global.Start();
        }

        private static CS Codes(params string[] values)
        {
            CS cs = new CS(DicomTag.ImageType);
            foreach (string value in values)
                cs.Append(value);
            return cs;
        }

        [Fact]
        public void DataSetOfTypedElementsReadsBackItsValues()
        {
            Sequence ds = new Sequence();
            ds.Add(new PN(DicomTag.PatientName, new PersonName("Doe", "John", "", "", "")));
            ds.Add(new LO(DicomTag.PatientID, " ID-42 "));
            ds.Add(new DA(DicomTag.StudyDate, new DateTime(2024, 2, 29)));
            ds.Add(new UI(DicomTag.StudyInstanceUID, "1.2.826.0.1.3680043.2.1"));
            ds.Add(Codes("ORIGINAL", "PRIMARY"));
            ds.Add(new US(DicomTag.Rows, 512));
            DS spacing = new DS(DicomTag.PixelSpacing);
            spacing.Count = 2;
            spacing.SetDoubleValue(0, 0.5);
            spacing.SetDoubleValue(1, 0.25);
            ds.Add(spacing);
            ds.Add(new LT(DicomTag.AdditionalPatientHistory, "first\\second  "));
            SQ references = new SQ(DicomTag.ReferencedImageSequence);
            references.AddItem().Add(new UI(DicomTag.ReferencedSOPInstanceUID, "1.2.3.4.5"));
            ds.Add(references);

            // Through the data set's own XML form and back.
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("dataset");
            doc.AppendChild(root);
            ds.WriteXml(doc, root);
            Sequence back = new Sequence();
            back.ReadDataXml(root);

            Assert.True(back.CompareTo(ds, null));
            PersonName name = ((PN)back.FindElement(DicomTag.PatientName))[0];
            Assert.Equal(new[] { "Doe", "John" }, new[] { name.FamilyName.ToString(), name.GivenName.ToString() });
            Assert.Equal("ID-42", ((LO)back.FindElement(DicomTag.PatientID))[0]);
            Assert.Equal(new DateTime(2024, 2, 29), ((DA)back.FindElement(DicomTag.StudyDate))[0].Start.ToDateTime());
            Assert.Equal("1.2.826.0.1.3680043.2.1", ((UI)back.FindElement(DicomTag.StudyInstanceUID))[0]);
            CS imageType = (CS)back.FindElement(DicomTag.ImageType);
            Assert.Equal(new[] { "ORIGINAL", "PRIMARY" }, new[] { imageType[0], imageType[1] });
            Assert.Equal((ushort)512, ((US)back.FindElement(DicomTag.Rows))[0]);
            Assert.Equal(0.25, ((DS)back.FindElement(DicomTag.PixelSpacing)).GetDoubleValue(1));
            Assert.Equal("first\\second", ((LT)back.FindElement(DicomTag.AdditionalPatientHistory))[0]);
            SQ sq = (SQ)back.FindElement(DicomTag.ReferencedImageSequence);
            Assert.Equal(1, sq.Count);
            Assert.Equal("1.2.3.4.5", ((UI)sq[0].FindElement(DicomTag.ReferencedSOPInstanceUID))[0]);
        }

        private static byte[] Bytes(OData data)
        {
            byte[] bytes = new byte[data.DataStreamLength];
            using (IDicomStreamReader reader = data.DataReader())
                reader.GetByteArray(bytes, 0, (uint)bytes.Length);
            return bytes;
        }

        [Fact]
        public void OtherByteAndWordDataAreReadBackFromXml()
        {
            Sequence ds = new Sequence();
            OB ob = new OB(new DicomTag(0x00091010));
            OW ow = new OW(DicomTag.PixelData);
            using (StreamDataMemory data = new StreamDataMemory(new byte[] { 9, 8, 7, 6 }))
                ob.SetData(data, ExplicitLE, false);
            using (StreamDataMemory data = new StreamDataMemory(new byte[] { 1, 2, 3, 4, 5, 6 }))
                ow.SetData(data, ExplicitLE, false);
            ds.Add(ob);
            ds.Add(ow);

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("dataset");
            doc.AppendChild(root);
            ds.WriteXml(doc, root);
            Sequence back = new Sequence();
            back.ReadDataXml(root);

            Assert.Equal(new byte[] { 9, 8, 7, 6 }, Bytes((OB)back.FindElement(new DicomTag(0x00091010))));
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, Bytes((OW)back.FindElement(DicomTag.PixelData)));
        }

        [Fact]
        public void StringVRsTrimAndCutValuesAndKeepQueryWildcards()
        {
            // CS trims both ends, ST only the right: leading spaces of text are kept.
            Assert.Equal("ORIGINAL", new CS(DicomTag.Modality, "  ORIGINAL ")[0]);
            Assert.Equal("  indented", new ST(DicomTag.ImageComments, "  indented  ")[0]);
            SH sh = new SH(DicomTag.AccessionNumber);
            sh.Append(new string('X', 17));
            // The limit counts the trimmed value.
            sh.Append(" " + new string('Y', 16) + " ");
            Assert.Equal(new string('X', 16), sh[0]);
            Assert.Equal(new string('Y', 16), sh[1]);
            Assert.Equal(64, new UI(DicomTag.StudyInstanceUID, "1." + new string('9', 70))[0].Length);
            Assert.Equal(16, new AE(DicomTag.RetrieveAETitle, new string('A', 17))[0].Length);
            // C-FIND keys carry wildcards outside a VR's characters; they are kept.
            Assert.Equal("C*", new CS(DicomTag.Modality, "C*")[0]);
            Assert.Throws<ArgumentOutOfRangeException>(() => sh[2]);
        }

        private const string ImplicitLE = "1.2.840.10008.1.2";
        private const string ExplicitLE = "1.2.840.10008.1.2.1";

        private static byte[] WriteImplicit(Sequence s)
        {
            MemoryStream ms = new MemoryStream();
            using (IDicomStreamWriter writer = DicomStreamManager.CreateWriter(ImplicitLE, ms))
                writer.WriteDicomSequence(s);
            return ms.ToArray();
        }

        private static Sequence ReadImplicit(byte[] data)
        {
            using (IDicomStreamReader reader = DicomStreamManager.CreateReader(ImplicitLE, new MemoryStream(data), null, DicomReadMode.Normal))
                return reader.ReadDicomSequence(new Sequence((CTransferSyntax)ImplicitLE));
        }

        private static bool Holds(byte[] data, byte[] part)
        {
            for (int i = 0; i + part.Length <= data.Length; i++)
            {
                int n = 0;
                while (n < part.Length && data[i + n] == part[n]) n++;
                if (n == part.Length) return true;
            }
            return false;
        }

        [Fact]
        public void StringValuesArePaddedAndSplitOnTheStream()
        {
            Sequence s = new Sequence((CTransferSyntax)ImplicitLE);
            s.Add(Codes("A", "BCD"));
            s.Add(new UI(DicomTag.SOPInstanceUID, "1.2.3"));
            s.Add(new LT(DicomTag.AdditionalPatientHistory, "a\\b"));
            byte[] data = WriteImplicit(s);

            // Odd values are padded to even: UI with NUL, the others with a space.
            Assert.True(Holds(data, new byte[] { 6, 0, 0, 0, (byte)'A', (byte)'\\', (byte)'B', (byte)'C', (byte)'D', (byte)' ' }));
            Assert.True(Holds(data, new byte[] { 6, 0, 0, 0, (byte)'1', (byte)'.', (byte)'2', (byte)'.', (byte)'3', 0 }));
            Assert.True(Holds(data, new byte[] { 4, 0, 0, 0, (byte)'a', (byte)'\\', (byte)'b', (byte)' ' }));

            // Read back, the padding is gone; a backslash splits CS values but stays in LT text.
            Sequence back = ReadImplicit(data);
            CS codes = (CS)back.FindElement(DicomTag.ImageType);
            Assert.Equal(new[] { "A", "BCD" }, new[] { codes[0], codes[1] });
            Assert.Equal("1.2.3", ((UI)back.FindElement(DicomTag.SOPInstanceUID))[0]);
            LT text = (LT)back.FindElement(DicomTag.AdditionalPatientHistory);
            Assert.Equal(1, text.Count);
            Assert.Equal("a\\b", text[0]);
        }

        [Fact]
        public void OddLengthDataIsPaddedWithoutWritingIntoTheCallersArray()
        {
            // As 006's JPEG 2000 import hands on the pixels of an 8-bit image with an odd size.
            byte[] pixels = { 1, 2, 3 };
            OB pixelData = new OB(DicomTag.PixelData);
            using (StreamDataMemory data = new StreamDataMemory(pixels))
                pixelData.SetData(data, ImplicitLE, false);
            Sequence s = new Sequence((CTransferSyntax)ImplicitLE);
            s.Add(pixelData);

            Assert.Equal(new byte[] { 0xE0, 0x7F, 0x10, 0x00, 4, 0, 0, 0, 1, 2, 3, 0 }, WriteImplicit(s));
        }

        [Fact]
        public void ElementAddedAgainAfterItsGroupWasDeletedIsKept()
        {
            // As 016's AddOrReplaceSequenceElement replaces the pixel data of a data set read
            // from a stream: the pixel data, alone in its group, was the last element added.
            Sequence s = new Sequence((CTransferSyntax)ImplicitLE);
            s.Add(new US(DicomTag.Rows, 2));
            s.Add(new OW(DicomTag.PixelData));
            Sequence read = ReadImplicit(WriteImplicit(s));
            read.DeleteElement(DicomTag.PixelData);
            read.Add(new OW(DicomTag.PixelData));

            Assert.NotNull(read.FindElement(DicomTag.PixelData));
        }

        [Fact]
        public void LookupTableOf65536EntriesIsReadAndWrittenWhole()
        {
            // Implicit VR little endian: LUTData (0028,3006), a 16-bit VOI LUT of 65536 words,
            // then RequestedProcedureDescription (0032,1060).
            byte[] data = new byte[8 + 131072 + 12];
            new byte[] { 0x28, 0x00, 0x06, 0x30, 0, 0, 2, 0 }.CopyTo(data, 0);
            for (int i = 0; i < 65536; i++)
            {
                data[8 + 2 * i] = (byte)i;
                data[9 + 2 * i] = (byte)(i >> 8);
            }
            new byte[] { 0x32, 0x00, 0x60, 0x10, 4, 0, 0, 0, (byte)'H', (byte)'E', (byte)'A', (byte)'D' }.CopyTo(data, 8 + 131072);

            Sequence back = ReadImplicit(data);
            US lut = (US)back.FindElement(new DicomTag(0x00283006));
            Assert.Equal(65536, lut.Count);
            Assert.Equal((ushort)65535, lut[65535]);
            Assert.Equal("HEAD", ((LO)back.FindElement(new DicomTag(0x00321060)))[0]);
            Assert.Equal(data, WriteImplicit(back));
        }

        [Fact]
        public void ConfigurationKeepsAPathOutsideAsciiWhenStoredAndLoaded()
        {
            // As Global.Start stores the configuration after loading it: a path in a user's folder.
            string location = "C:\\Users\\J\u00fcrgen\\Bilder";
            string file = Path.Combine(Path.GetTempPath(), "part007-config-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                ConfigurationManager config = new ConfigurationManager();
                config.Load(Path.Combine(Part007Global.Start(), "LorbeRio.Config.xml"));
                PathItem item = config.Paths.AddNew();
                item.Name = "Export";
                item.Location = location;
                config.Store(file, "Part007");

                ConfigurationManager back = new ConfigurationManager();
                back.Load(file);
                Assert.Equal(location, back.Paths[back.Paths.Count - 1].Location);
                Assert.Equal(config.Streams.Factories.Count, back.Streams.Factories.Count);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void FactoriesKeepTheirTransferSyntaxesThroughTheEditTable()
        {
            ConfigurationManager config = new ConfigurationManager();
            config.Load(Path.Combine(Part007Global.Start(), "LorbeRio.Config.xml"));
            StreamsItem.FactoriesCollection factories = config.Streams.Factories;
            string xml = factories.Node.InnerXml;

            // An editor reads the table and sets it back unchanged.
            factories.SetDSData(factories.GetDSData());
            Assert.Equal(3, factories[0].TransferSyntaxes.Count);
            Assert.Equal(xml, factories.Node.InnerXml);
        }

        [Fact]
        public void BadValuesOnTheStreamGoToTheParseErrorCallback()
        {
            // Implicit VR little endian: StudyDate (0008,0020), 8 bytes that are no date.
            byte[] data = { 0x08, 0x00, 0x20, 0x00, 8, 0, 0, 0, (byte)'2', (byte)'0', (byte)'2', (byte)'4', (byte)'A', (byte)'B', (byte)'0', (byte)'1' };
            ParseErrorDelegate saved = Global.ParseError.ParseErrorDelegate;
            List<string> calls = new List<string>();
            Global.ParseError.ParseErrorDelegate = (tag, vr, raw) =>
            {
                calls.Add(tag.ToString() + " " + vr + " " + System.Text.Encoding.ASCII.GetString(raw));
                return new Raw(tag, vr, raw);
            };
            try
            {
                Sequence back = ReadImplicit(data);
                Assert.Equal(new[] { "0008,0020 DA 2024AB01" }, calls);
                Assert.IsType<Raw>(back.FindElement(DicomTag.StudyDate));
                // Without a callback the reader's caller gets the DicomException.
                Global.ParseError.ParseErrorDelegate = null;
                Assert.Throws<DicomException>(() => ReadImplicit(data));
            }
            finally
            {
                Global.ParseError.ParseErrorDelegate = saved;
            }
        }

        [Fact]
        public void NumericAndDateVRsKeepTheirValueRules()
        {
            US us = new US(DicomTag.Rows);
            us.Count = 3;
            Assert.Equal(6, us.DataLength(null));
            // Converted to SS, the values keep their bits, as SS to US does.
            us[0] = 65535;
            Assert.Equal(-1, Assert.IsType<SS>(us.ConvertTo(typeof(SS)))[0]);
            // IS converts digits with an optional leading sign; any other character gives 0.
            Assert.Equal(42, new IS(DicomTag.InstanceNumber, "42").ToInt32(0));
            Assert.Equal(-5, new IS(DicomTag.InstanceNumber, "-5").ToInt32(0));
            Assert.Equal(1500.0, new DS(DicomTag.SliceThickness, "1.5E3").GetDoubleValue(0));
            Assert.Throws<ApplicationException>(() => new DS(DicomTag.SliceThickness, "1.5").GetInt32Value(0));
            // A date range is written start-end, padded to even.
            DA range = new DA(DicomTag.StudyDate, new DicomDateTime(new DateTime(2024, 1, 1), new DateTime(2024, 2, 29)));
            Assert.Equal(18, range.DataLength(null));
            Assert.Equal(8, new DA(DicomTag.StudyDate, new DateTime(2024, 2, 29)).DataLength(null));
        }

        [Fact]
        public void DateTimeWithAnOffsetIsReadBackInUtc()
        {
            // Implicit VR little endian: AcquisitionDateTime (0008,002A), 10:11:12 at UTC+01:00.
            byte[] data = new byte[8 + 20];
            new byte[] { 0x08, 0x00, 0x2A, 0x00, 20, 0, 0, 0 }.CopyTo(data, 0);
            System.Text.Encoding.ASCII.GetBytes("20240131101112+0100 ").CopyTo(data, 8);

            DT dt = (DT)ReadImplicit(data).FindElement(new DicomTag(0x0008002A));
            Assert.Equal(new DateTime(2024, 1, 31, 9, 11, 12), dt[0].Start.ToDateTime());
            // Written back without a fraction, it keeps its offset.
            Assert.Equal("20240131101112+0100", dt[0].Start.ToString("YMDHMS.FO"));

            // A negative offset belongs to its value, alone or in a range; years still make a range.
            dt = ReadDateTime("20240131101112-0500 ");
            Assert.False(dt[0].IsARange);
            Assert.Equal(new DateTime(2024, 1, 31, 15, 11, 12), dt[0].Start.ToDateTime());
            dt = ReadDateTime("2024013110-0500-2024013112-0500 ");
            Assert.Equal(new DateTime(2024, 1, 31, 15, 0, 0), dt[0].Start.ToDateTime());
            Assert.Equal(new DateTime(2024, 1, 31, 17, 0, 0), dt[0].End.ToDateTime());
            Assert.Equal(2020, ReadDateTime("2019-2020 ")[0].End.Year);
        }

        private static DT ReadDateTime(string text)
        {
            byte[] data = new byte[8 + text.Length];
            new byte[] { 0x08, 0x00, 0x2A, 0x00, (byte)text.Length, 0, 0, 0 }.CopyTo(data, 0);
            System.Text.Encoding.ASCII.GetBytes(text).CopyTo(data, 8);
            return (DT)ReadImplicit(data).FindElement(new DicomTag(0x0008002A));
        }

        [Fact]
        public void GlobalStartLoadsTheShippedConfigurationAndDictionary()
        {
            Dictionary<string, string> expected = new Dictionary<string, string>
            {
                { "1.2.840.10008.1.2", "LorbeRio.Common.DicomStreams" },
                { "1.2.840.10008.1.2.1", "LorbeRio.Common.DicomStreams" },
                { "1.2.840.10008.1.2.2", "LorbeRio.Common.DicomStreams" },
                { "1.2.840.10008.1.2.4.50", "LorbeRio.Common.DicomStreams.DcmJpeg" },
                { "1.2.840.10008.1.2.4.51", "LorbeRio.Common.DicomStreams.DcmJpeg" },
                { "1.2.840.10008.1.2.4.57", "LorbeRio.Common.DicomStreams.DcmJpeg" },
                { "1.2.840.10008.1.2.4.70", "LorbeRio.Common.DicomStreams.DcmJpeg" },
                { "1.2.840.10008.1.2.5", "LorbeRio.Common.DicomStreams.DcmJpeg" },
                { "1.2.840.10008.1.2.4.90", "LorbeRio.Common.DicomStreams.OpenJPEG" },
                { "1.2.840.10008.1.2.4.91", "LorbeRio.Common.DicomStreams.OpenJPEG" },
            };
            Dictionary<string, string> configured = new Dictionary<string, string>();
            foreach (StreamsItem.FactoriesItem factory in Global.ConfigurationManager.Streams.Factories)
            {
                string assembly = Path.GetFileNameWithoutExtension(Global.Path(factory.Assembly));
                foreach (StreamsItem.FactoriesItem.TransferSyntaxesItem syntax in factory.TransferSyntaxes)
                    configured.Add(syntax.UID, assembly);   // one factory per UID
            }
            Assert.Equal(expected, configured);
            Assert.Equal(0x14C00, Global.ConfigurationManager.PDU.MaxPduLength);

            // The stream manager maps each configured syntax to a factory of the assembly that
            // the configuration names, for every factory assembly present beside the program.
            foreach (KeyValuePair<string, string> entry in expected)
            {
                if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, entry.Value + ".dll")))
                {
                    Assert.False(DicomStreamManager.HasReader(entry.Key));
                    continue;
                }
                using (IDicomStreamReader reader = DicomStreamManager.CreateReader(entry.Key, new MemoryStream(), null, DicomReadMode.Normal))
                    Assert.Equal(entry.Value, reader.GetType().Assembly.GetName().Name);
            }

            // The implicit-VR dictionary gives tags their VR and names.
            Assert.Equal("PATIENTNAME", Global.DataDictionary[DicomTag.PatientName].Name);
            Assert.IsType<PN>(DataElementBase.CreateElementFromTag(DicomTag.PatientName));
            Assert.IsType<OW>(DataElementBase.CreateElementFromTag(DicomTag.PixelData));
            Assert.IsType<LT>(DataElementBase.CreateElementFromTag(DicomTag.AdditionalPatientHistory));
            Assert.IsType<US>(DataElementBase.CreateElementFromTag(0x60020010u));   // OverlayRows, group 6002
            Assert.IsType<Unknown>(DataElementBase.CreateElementFromTag(0x00091001u));
        }

        [Fact]
        public void StreamsKeepWrittenBytesAndSeekFromTheirOwnOrigins()
        {
            // A large write is kept even when the caller then refills its array.
            BufferStream buffer = new BufferStream();
            byte[] chunk = new byte[5000];
            for (byte value = 1; value <= 2; value++)
            {
                for (int i = 0; i < chunk.Length; i++)
                    chunk[i] = value;
                buffer.Write(chunk, 0, chunk.Length);
            }
            Assert.Equal(9990, buffer.Seek(-10, SeekOrigin.End));
            Assert.Equal(2, buffer.ReadByte());
            buffer.Seek(0, SeekOrigin.Begin);
            Assert.Equal(1, buffer.ReadByte());

            // A view 100 bytes into a stream counts its positions from its own start.
            byte[] data = new byte[300];
            for (int i = 0; i < data.Length; i++)
                data[i] = (byte)i;
            StreamDataReference view = new StreamDataReference(new MemoryStream(data)).CreateLink(100, 50);
            Assert.Equal(10, view.Seek(10, SeekOrigin.Begin));
            Assert.Equal(15, view.Seek(5, SeekOrigin.Current));
            Assert.Equal(115, view.ReadByte());
        }

        [Fact]
        public void UnknownTransferSyntaxRaisesUnknownTransferSyntaxException()
        {
            Assert.Throws<UnknownTransferSyntaxException>(() => DicomStreamManager.CreateReader("1.2.3.999", new MemoryStream(), null, DicomReadMode.Normal));
            Assert.Throws<UnknownTransferSyntaxException>(() => DicomStreamManager.CreateWriter("1.2.3.999", new MemoryStream()));
            Assert.Equal(-1, DicomStreamManager.Precedence("1.2.3.999"));
        }

        [Fact]
        public void ReadOnlyAndDisabledStreamsAreNotOfferedOrMade()
        {
            // A syntax whose factory can read it but not write it.
            const string readOnly = "1.2.3.998";
            if (DicomStreamManager.Precedence(readOnly) == -1)
                DicomStreamManager.MapFactory(readOnly, 9, StreamCapabilities.Read, new LorbeRio.Common.DicomStreams.DicomStreamFactory());
            Sequence image = Part004StreamsTests.CreateImage(2, 2, 1, 8, 8, new byte[4]);
            List<string> writeable = DicomStreamManager.WriteableTransferSyntaxes(image, true);
            Assert.Contains(ImplicitLE, writeable);
            Assert.DoesNotContain(readOnly, writeable);

            Assert.True(DicomStreamManager.HasReader(readOnly));
            DicomStreamManager.EnableStream(false, readOnly);
            try
            {
                Assert.False(DicomStreamManager.HasReader(readOnly));
                Assert.Throws<UnknownTransferSyntaxException>(() => DicomStreamManager.CreateReader(readOnly, new MemoryStream(), null, DicomReadMode.Normal));
            }
            finally
            {
                DicomStreamManager.EnableStream(true, readOnly);
            }
        }

        [Fact]
        public void TransferSyntaxesComeInOrderOfPrecedence()
        {
            // Precedence 1 (explicit little endian) first, although implicit (2) is configured first.
            List<string> syntaxes = DicomStreamManager.TransferSyntaxes();
            Assert.Equal(ExplicitLE, syntaxes[0]);
            for (int i = 1; i < syntaxes.Count; i++)
                Assert.True(DicomStreamManager.Precedence(syntaxes[i - 1]) <= DicomStreamManager.Precedence(syntaxes[i]));
        }
    }
}

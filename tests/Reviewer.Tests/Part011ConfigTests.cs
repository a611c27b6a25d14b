using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Xml;
using LorbeRio.Config.Lib;
using Xunit;

namespace Reviewer.Tests
{
    public class Part011ConfigTests
    {
        private static ConfigXml Load(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            ConfigXml config = new ConfigXml();
            config.Load(doc, doc.DocumentElement);
            return config;
        }

        [Fact]
        public void ConfigXmlWritesAValueAndReadsItBack()
        {
            ConfigXml config = Load("<root><maxconnections>100</maxconnections></root>");

            config.SetCustomInt32("maxconnections", 12);
            config.SetCustomString("tempdir", "/tmp/reviewer");

            Assert.Equal(12, config.GetCustomInt32("maxconnections", 0));
            Assert.Equal("/tmp/reviewer", config.GetCustomString("tempdir", ""));
            Assert.Equal("<root><maxconnections>12</maxconnections><tempdir>/tmp/reviewer</tempdir></root>", config.Doc.OuterXml);
        }

        [Fact]
        public void ConfigXmlDefaultsOnlyForAbsentValues()
        {
            ConfigXml config = Load("<root><maxpdulength>-1A</maxpdulength><port>x</port></root>");

            Assert.Equal(-26, config.GetCustomInt32("maxpdulength", 0, 16));
            Assert.Equal(104, config.GetCustomInt32("missing", 104));
            Assert.Equal(104, new ConfigXml().GetCustomInt32("port", 104));
            Assert.Throws<FormatException>(() => config.GetCustomInt32("port", 104));
        }

        [Fact]
        public void CryptographyRoundTripsThroughTheExportedKey()
        {
            Cryptography crypto = new Cryptography();
            // Longer than one 117-byte block, so it is split and padded.
            string text = new string('x', 100) + " licence \u00e9";
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<root><licensedaterange><start>2020-01-01</start></licensedaterange></root>");

            byte[] data = crypto.EncryptString(text);
            byte[] xml = crypto.WriteEncryptedXml(doc);
            Cryptography reader = new Cryptography(crypto.CspParams);

            Assert.Equal(256, data.Length);
            Assert.Equal(text, reader.DecryptString(data));
            Assert.Equal(doc.OuterXml, reader.ReadEncryptedXml(new MemoryStream(xml)).OuterXml);
            // Another key either fails on the padding or gives other text (Mono's check is lax).
            string other;
            try
            {
                other = new Cryptography().DecryptString(data);
            }
            catch (CryptographicException)
            {
                other = null;
            }
            Assert.NotEqual(text, other);
        }

        /// <summary>
        /// A plain licence file that names this machine, its date range open, stands where
        /// Registration looks for it: beside the application base of a domain of the test's own.
        /// </summary>
        [Fact]
        public void RegistrationRefusesAMachineWithoutAnEncryptedLicence()
        {
            string root = Path.Combine(Path.GetTempPath(), "Part011-" + Guid.NewGuid().ToString("N"));
            string appBase = Path.Combine(root, "bin");
            Directory.CreateDirectory(appBase);
            Directory.CreateDirectory(Path.Combine(root, "Config"));
            foreach (Type t in new[] { typeof(Registration), typeof(AlpineSoft.EZRSA), typeof(RegistrationProbe) })
                File.Copy(t.Assembly.Location, Path.Combine(appBase, Path.GetFileName(t.Assembly.Location)));
            string macs = "";
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                macs += "," + BitConverter.ToString(nic.GetPhysicalAddress().GetAddressBytes());
            File.WriteAllText(Path.Combine(root, "Config", "LorbeRio.License.xml"),
                "<registration><licensedaterange><start>2000-01-01</start><end>2999-01-01</end></licensedaterange>" +
                "<nodes><Viewer><nodes><Export><setting value=\"yes\"/></Export></nodes></Viewer></nodes>" +
                "<ident><macaddresses>" + macs.TrimStart(',') + "</macaddresses></ident></registration>");

            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = appBase;
            AppDomain domain = AppDomain.CreateDomain("Part011", null, setup);
            try
            {
                domain.DoCallBack(RegistrationProbe.Read);
                Assert.Equal(Path.Combine(appBase, "..", "Config", "LorbeRio.License.xml"), domain.GetData("path"));
                Assert.False((bool)domain.GetData("valid"));
                Assert.False((bool)domain.GetData("registered"));
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(root, true);
            }
        }
    }

    /// <summary>
    /// Runs inside the test's own domain, so Registration's static constructor reads that domain's
    /// licence file.
    /// </summary>
    public static class RegistrationProbe
    {
        public static void Read()
        {
            AppDomain.CurrentDomain.SetData("path", Registration.ConfigPath());
            AppDomain.CurrentDomain.SetData("valid", Registration.Valid);
            AppDomain.CurrentDomain.SetData("registered", Registration.Registered("Viewer/Export", "yes"));
        }
    }
}

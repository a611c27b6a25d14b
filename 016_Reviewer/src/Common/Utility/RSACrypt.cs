
/*
 * Reads and writes license XML files in encrypted form through the Cryptography class, which is
 * built from an RSA key written here as an XML key string.
 */
using System.Xml;
using System.IO;
using LorbeRio.Config.Lib;

namespace Reviewer.Common.Utility
{
    public class RSACrypt
    {
        /// <summary>
        /// Builds a new Cryptography instance on every call, so nothing is cached between
        /// encryption and decryption.
        /// </summary>
        private static Cryptography GetCryptography()
        {
        return new Cryptography
        (
        "" +
        "<RSAKeyValue>" +
          "<Modulus>MODULUS_PLACEHOLDER</Modulus>" +
          "<Exponent>AQAB</Exponent>" +
          "<P>P_PLACEHOLDER</P>" +
          "<Q>Q_PLACEHOLDER</Q>" +
          "<DP>DP_PLACEHOLDER</DP>" +
          "<DQ>DQ_PLACEHOLDER</DQ>" +
          "<InverseQ>INVERSEQ_PLACEHOLDER</InverseQ>" +
          "<D>D_PLACEHOLDER</D>" +
        "</RSAKeyValue>"
        );
        }
        public static void EncryptXml(XmlDocument doc, string outputFileName)
        {
            GetCryptography().WriteEncryptedXml(doc, outputFileName);
        }
        public static XmlDocument DecryptXml(string inputFileName)
        {
            // Opened read-only with shared read access, and the stream is closed once
            // ReadEncryptedXml returns or throws; a missing file throws FileNotFoundException.
            using (Stream encStream = File.Open(inputFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return GetCryptography().ReadEncryptedXml(encStream);
            }
        }
    }
}

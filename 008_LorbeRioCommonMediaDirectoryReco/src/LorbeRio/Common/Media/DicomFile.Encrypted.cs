using System.IO;
using Org.BouncyCastle.Cms;
using DataElement = LorbeRio.Common.Lib.DataElement;
using DicomStreams = LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.Media
{
    public partial class DicomFile
    {
        /// <summary>
        /// Reads a Part10 file held in a password-based CMS envelope, as WriteEncryptedPart10 writes
        /// it. The password is Password, or else the one RequestPassword supplies; a declined
        /// request reads nothing and gives null.
        /// </summary>
        private DataElement.Sequence ReadEncryptedPart10(Stream data, DicomStreams.DicomReadMode readMode)
        {
            if (string.IsNullOrEmpty(Password) && (RequestPassword == null || !RequestPassword(this)))
            {
                return null;
            }
            data.Seek(0, SeekOrigin.Begin);
            var envelope = new CmsEnvelopedDataParser(data);
            foreach (RecipientInformation recipient in envelope.GetRecipientInfos().GetRecipients())
            {
                var passwordRecipient = recipient as PasswordRecipientInformation;
                if (passwordRecipient == null)
                {
                    continue;
                }
                var key = new Pkcs5Scheme2PbeKey(Password.ToCharArray(), passwordRecipient.KeyDerivationAlgorithm);
                // The plain file is kept in memory, since the Part10 reader seeks in it and linked
                // data may still read from it later.
                var plain = new MemoryStream();
                using (var content = passwordRecipient.GetContentStream(key).ContentStream)
                {
                    content.CopyTo(plain);
                }
                return ReadPart10(plain, readMode, new DataElement.Sequence());
            }
            throw new System.ApplicationException("Encrypted file has no password recipient");
        }
    }
}

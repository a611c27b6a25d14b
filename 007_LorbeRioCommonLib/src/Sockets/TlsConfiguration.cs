namespace LorbeRio.Common.Lib.Sockets
{
    /// <summary>
    /// Configuration class for DICOM TLS secure transport. Based on TLS AE 1.0
    /// </summary>
    public class TlsConfiguration
    {
        /// <summary>
        /// Set whether or not socket should use TLS to secure TCP socket
        /// </summary>
        public bool UseTls { get; set; }

        /// <summary>
        /// x509 certificate subject for peer authentication check
        /// </summary>
        public string CertificateSubject { get; set; }
    }
}

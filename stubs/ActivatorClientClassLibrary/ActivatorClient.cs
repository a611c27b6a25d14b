// Stand-in for the vendor's activation server client: no activation server is reached from here, so every request is refused with a connection error and no activation code is ever accepted.
using System;
using System.Security.Cryptography;
using System.Text;

namespace ActivatorClientClassLibrary
{
    public class ActivatorClient
    {
        string _host;
        string _port;

        /// <summary>Keeps the server's address; no connection is opened.</summary>
        public void Connect(string host, string port)
        {
            _host = host;
            _port = port;
        }

        public ActivationCode GetActivationCode(string productKey, InstallationId installationId)
        {
            throw new ActivationException(ActivationExceptionType.ConnectionError,
                String.Format("The activation server {0}:{1} cannot be reached from this system", _host, _port));
        }
    }

    public enum ActivationExceptionType
    {
        ConnectionError,
        DatabaseError,
        DecryptionError,
        InstallationIdError
    }

    public enum ActivationFailureCause
    {
        InvalidProductKey,
        NoActivationsRemaining
    }

    public class ActivationException : Exception
    {
        public ActivationException(ActivationExceptionType type, string message)
            : base(message)
        {
            Type = type;
        }

        public ActivationExceptionType Type { get; private set; }
    }

    /// <summary>An activation code from the server; none is ever issued or accepted here.</summary>
    public class ActivationCode
    {
        ActivationCode()
        {
        }

        public bool RecievedActivation { get; private set; }

        public ActivationFailureCause FailureCause { get; private set; }

        public uint GetProductCode()
        {
            throw new InvalidOperationException("No activation code");
        }

        public byte[] GetInstallationId()
        {
            throw new InvalidOperationException("No activation code");
        }

        /// <summary>Codes are checked by the activation server's own scheme, which is not here: every code is refused.</summary>
        public static ActivationCode Parse(string code)
        {
            throw new FormatException("Activation codes cannot be verified on this system");
        }
    }

    /// <summary>The id that an activation request names this installation by: eight random bytes.</summary>
    public class InstallationId
    {
        const int Length = 8;

        readonly byte[] _bytes;

        InstallationId(byte[] bytes)
        {
            _bytes = bytes;
        }

        public static InstallationId CreateNew()
        {
            byte[] bytes = new byte[Length];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return new InstallationId(bytes);
        }

        public byte[] Bytes
        {
            get { return (byte[])_bytes.Clone(); }
        }

        /// <summary>Upper-case hexadecimal in groups of four, joined by dashes.</summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < _bytes.Length; i++)
            {
                if (i > 0 && i % 2 == 0)
                    text.Append('-');
                text.Append(_bytes[i].ToString("X2"));
            }
            return text.ToString();
        }
    }
}

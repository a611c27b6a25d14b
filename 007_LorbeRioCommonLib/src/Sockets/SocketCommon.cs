/*
 * Wraps a connected socket for message exchange. The static constructor reads socket settings once
 * from configuration into fields shared by every instance. Open stores the socket, applies those
 * settings and opens a NetworkStream over it that does not own the socket, exposed as
 * SocketStream. Close, reached directly, through Dispose or from the finalizer, logs the peer,
 * shuts down and closes the socket, disposes the stream and clears both fields. A static helper
 * decodes four big-endian bytes, and constants describe a six-byte header with a data length at
 * index 2.
 */
namespace LorbeRio.Common.Lib.Sockets {
    using System;
    using System.IO;
    using System.Net.Sockets;

    /*
     *  Class SocketCommon
     *
     *	Common operations for sockets
     */

    public class SocketCommon : IDisposable {
        public SocketCommon() {
        }
        ~SocketCommon() {
            Dispose(false);
        }

        public void Dispose() {
            Dispose(true);
        }

        /// <summary>
        /// Every dispose path ends in Close; the finalizer is only suppressed when disposal is
        /// explicit.
        /// </summary>
        protected void Dispose(bool isManaged) {
            if (isManaged) {
                System.GC.SuppressFinalize(this);
            }

            Close();
        }

        /// <summary>
        /// The stream is created with ownsSocket false, so disposing it leaves the socket to Close;
        /// Open must run before SocketStream or BytesAvailableToRead are used.
        /// </summary>
        public void Open(Socket s, SocketConfiguration config, bool isServer) {
            m_Socket = s;
            SetSocketOptions();
            Stream networkStream = new NetworkStream(s, false);
            m_NetworkStream = networkStream;
        }

        public virtual void Close() {
            // Why so many try statements? The problem arises with the Using statement. The output from the
            // Using statement is as follows:
            //
            //			// Dispose code, preceded by test for null statement.
            //
            // The problem is that the Dispose code might throw an exception, which would result in the rest of
            // the Dispose code in the Using statements not being called.

            try {
                try {
                    // RemoteEndPoint can throw on a socket that is no longer connected, so the
                    // logging sits in its own try and the finally still closes everything.
                    if (m_NetworkStream != null && LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Info)) {
                        LorbeRio.Logger.LogMsg.Info(LogInfo.Subsystem, "Close. Closing connection socket from {0}", m_Socket.RemoteEndPoint.ToString());
                    }
                } catch (Exception e) {
                    if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Warn)) {
                        LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, "SocketUser.Close: Exception caught closing socket. Reason {0}", e.Message);
                        LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                    }
                }
            } finally {
                // A null stream is allowed by using; the inner block closes the socket before the
                // outer block disposes the stream.
                using (m_NetworkStream) {
                    if (m_Socket != null) {
                        using (m_Socket) {
                            // Linux refuses a shutdown (ENOTCONN) once the peer has closed; the
                            // socket is closed below all the same.
                            try { m_Socket.Shutdown(SocketShutdown.Both); } catch (SocketException) { }
                            // Close(30) gives queued data up to 30 seconds before the socket is
                            // released; the enclosing using then disposes it again.
                            m_Socket.Close(30);
                        }
                    }
                }

                // Clearing both fields makes a later Close find nothing to log or close.
                m_NetworkStream = null;
                m_Socket = null;
            }
        }

        /// <summary>
        /// Applies the process-wide settings; NoDelay true turns off Nagle's algorithm so small
        /// writes are sent at once.
        /// </summary>
        protected void SetSocketOptions() {
            // Nagel

            int optionValue = m_NoDelay ? 1 : 0;
            m_Socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, optionValue);

            optionValue = m_Linger ? 1 : 0;
            // When enabled with a time of 0, standard linger behavior discards unsent data and
            // resets the connection on close.
            m_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, new LingerOption(m_Linger, 0));

            optionValue = m_KeepAlive ? 1 : 0;
            m_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, optionValue);

            // -1 leaves the system default; any other value, including the field default of 0, is
            // applied, and a ReceiveTimeout of 0 means no timeout.
            if (m_ReceiveBuffer != -1) {
                m_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, m_ReceiveBuffer);
            }

            if (m_SendBuffer != -1) {
                m_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, m_SendBuffer);
            }

            if (m_ReceiveTimeout != -1) {
                m_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, m_ReceiveTimeout);
            }

            // Reads the values back from the socket, so the log shows what the system accepted,
            // which may differ from what was requested.
            if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Info)) {
                string tempString = "SocketCommon.SetSocketOptions.";

                optionValue = (int)m_Socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive);
                tempString += string.Format("\r\n\tKeepAlive: 0x{0}", optionValue.ToString("X"));

                optionValue = (int)m_Socket.GetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay);
                tempString += string.Format("\r\n\tNoDelay: 0x{0}", optionValue.ToString("X"));

                LingerOption lOption = (LingerOption)m_Socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger);
                tempString += string.Format("\r\n\tLinger: {0} {1}", lOption.Enabled, lOption.LingerTime);

                optionValue = (int)m_Socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout);
                tempString += string.Format("\r\n\tReceiveTimeout: 0x{0}", optionValue.ToString("X"));

                optionValue = (int)m_Socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer);
                tempString += string.Format("\r\n\tReceiveBuffer: 0x{0}", optionValue.ToString("X"));

                optionValue = (int)m_Socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer);
                tempString += string.Format("\r\n\tSendBuffer: 0x{0}", optionValue.ToString("X"));

                LorbeRio.Logger.LogMsg.Info(LogInfo.Subsystem, tempString);
            }
        }

        /// <summary>
        /// Reads bytes index to index+3, most significant first: 00 00 01 02 gives 0x102, or 258;
        /// the array must hold index+3.
        /// </summary>
        public static UInt32 GetUInt32BigEndian(byte[] input, int index) {
            UInt32 returnValue = 0;
            for (int i = 0; i <= 3; i++) {
                UInt32 tempValue = input[index + i];
                returnValue <<= 8;
                returnValue |= tempValue;
            }

            return returnValue;
        }

        // Common declarations and testing

        public int BytesAvailableToRead() {
            // Counts bytes received but not yet read; this throws if Open has not set the socket.
            return m_Socket.Available;
        }

        public const int c_PDUHeaderLength = 6;
        public const int c_PDUMaxDataLength = 16384 * 2;
        /// <summary>
        /// A four-byte big-endian value at index 2 fills bytes 2 to 5, the end of the six-byte
        /// header.
        /// </summary>
        public const int c_DataLengthIndex = 2;

        // User variables

        private Socket m_Socket = null;
        private Stream m_NetworkStream = null;

        /// <summary>
        /// Static, so every instance uses the same settings; NoDelay is not read from
        /// configuration.
        /// </summary>
        private static bool m_NoDelay = true;
        private static bool m_KeepAlive = false;
        private static bool m_Linger = false;
        private static int m_ReceiveBuffer = 0;
        private static int m_SendBuffer = 0;
        private static int m_ReceiveTimeout = 0;

        public System.IO.Stream SocketStream {
            get {
                return m_NetworkStream;
            }
        }

        /// <summary>
        /// Runs once per process; if a read throws, fields already assigned keep their new values
        /// and the rest keep these defaults.
        /// </summary>
        static SocketCommon() {
            try {
                m_Linger = LorbeRio.Common.Lib.Global.ConfigurationManager.SocketSettings.Linger;
                m_KeepAlive = LorbeRio.Common.Lib.Global.ConfigurationManager.SocketSettings.KeepAlive;
                m_ReceiveBuffer = LorbeRio.Common.Lib.Global.ConfigurationManager.SocketSettings.ReceiveBuffer;
                m_SendBuffer = LorbeRio.Common.Lib.Global.ConfigurationManager.SocketSettings.SendBuffer;
                m_ReceiveTimeout = LorbeRio.Common.Lib.Global.ConfigurationManager.SocketSettings.ReceiveTimeout;
            } catch {
                // This code probably executed inside of Cachefs.exe, which doesn't have a config file
            }
        }
    }
}

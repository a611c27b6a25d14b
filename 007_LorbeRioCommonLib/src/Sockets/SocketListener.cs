/*
 * Accepts TCP connections for the DICOM service. Open binds and listens, then starts a chain of
 * asynchronous accepts in which each completion wraps the new socket in a SocketConnection, adds
 * it to m_Connections and posts the next accept. Close disposes the listen socket and sets the
 * field to null, which is the signal Accept and StartAccept check to end the chain, and then
 * closes every tracked connection. Connections leave the list through Remove. All access to the
 * fields is under lock(this).
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;


namespace LorbeRio.Common.Lib.Sockets
{
    public class SocketListener
    {
        #region Public Constants
        public const ushort DefaultPortNumber = 104;			// Default DICOM port number
		public const int TcpBacklog = 200;						// TCP-IP backlog number
		#endregion Public Constants

		#region Public Properties
        public SocketConfiguration Configuration { get; set; }
		#endregion Public Properties

		#region Private Members
		IList<SocketConnection> m_Connections;
		Socket m_ListenSocket = null;
        string m_ImplementationClass;
        string m_ImplementationVersion;
		#endregion Private Members

		#region Constructors / Destructors
		public SocketListener()
		{
			m_Connections = new List<SocketConnection>();
		}
		/// <summary>
		/// The finalizer runs Close, so a listener that is never closed still releases its socket
		/// and connections when collected.
		/// </summary>
		~SocketListener()	{ Close(); }

		#endregion Constructors / Destructors

		#region Public Methods

		// Open the socket listener. Open socket and begin listen
		public void Open(SocketConfiguration socketConfig, string implementationClass, string implementationVersion)
		{
            lock (this)
            {
                Configuration = socketConfig;
                // Close sets the list to null after closing connections, so a reopened listener
                // needs a new one.
                if (m_Connections == null)
                    m_Connections = new List<SocketConnection>();
                m_ImplementationClass = implementationClass;
                m_ImplementationVersion = implementationVersion;

                // Set addresses for pending connections that will accept the listen
                IPEndPoint addr = new IPEndPoint(Configuration.IPAddress, Configuration.Port);
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Info))
                {
                    LorbeRio.Logger.LogMsg.Info(LogInfo.Subsystem, "Listening on Address {0} port 0x{1}",
                        addr.ToString(), Configuration.Port.ToString("X"));
                }

                // Create a new listening socket
                m_ListenSocket = new Socket(addr.Address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                // Bind the listening socket to the local address and port
                m_ListenSocket.Bind(addr);

                // Begin listening
                m_ListenSocket.Listen(TcpBacklog);
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Info))
                {
                    LorbeRio.Logger.LogMsg.Info(LogInfo.Subsystem, "Backlog is {0}", TcpBacklog.ToString());
                }
                // Process any pending connections. Subsequent connections will use the thread pool to handle
                StartAccept();
            }
		}

		// Close the socket listener. Closes listen socket and any pending
		// connections as well
		public void Close()
		{
            lock (this)
            {
                // The empty using block disposes the listen socket and skips it when already null;
                // disposal completes any pending accept, which then sees the null field.
                using (m_ListenSocket)
                {
                }
                m_ListenSocket = null;

                // Handle pending connections on the queue
                if (m_Connections != null && m_Connections.Count > 0)
                {
                    // Always closes the first entry, so the loop ends only because each
                    // SocketConnection.Close takes itself out of the list through Remove.
                    while (m_Connections.Count > 0)
                    {
                        SocketConnection conn = m_Connections[0];
                        conn.Close();
                    }
                    // Only set to null when connections existed; Open recreates the list.
                    m_Connections = null;
                }
            }
		}
        #endregion Public Methods
        #region Private Methods
        /// <summary>
        /// Static callback that recovers the listener from AsyncState, passed as this in
        /// StartAccept.
        /// </summary>
        private static void AcceptCallback(IAsyncResult ar)
		{
			SocketListener manager = (SocketListener)ar.AsyncState;
			manager.Accept(ar);
		}
        private void Accept(IAsyncResult ar)
        {
            lock (this) {
                try
                {
                    // The early return skips StartAccept as well, so no further accept is posted
                    // after Close.
                    if (m_ListenSocket == null)
                        return; // Was closed
                    Socket sock = m_ListenSocket.EndAccept(ar);
                    if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Info))
                    {
                        LorbeRio.Logger.LogMsg.Info(LogInfo.Subsystem, "Accepted connection from Address {0}", sock.RemoteEndPoint.ToString());
                    }

                    SocketConnection connection = new SocketConnection();
                    // Opened with the implementation class and version passed to Open.
                    connection.Open(this, sock, m_ImplementationClass, m_ImplementationVersion);
                    m_Connections.Add(connection);
                }
                catch (Exception exc)
                {
                    // Errors are logged only while still open; execution then reaches StartAccept,
                    // so one failed accept does not stop listening.
                    if (m_ListenSocket != null && LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    {
                        LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, "Unexpected exception caught in Accept");
                        LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, exc);
                    }
                }
            }
			// Runs outside the lock; StartAccept takes the lock itself only to read the field.
			StartAccept();
        }

        private void StartAccept()
		{
			Socket listenSocket;
			lock (this)
			{
				listenSocket = m_ListenSocket;
			}
			// BeginAccept is called outside the lock, so Close can dispose the socket in between;
			// the ObjectDisposedException catch covers that case.
			if (listenSocket != null)		// If Null, then we were closed
			{
				AsyncCallback acceptCb = new AsyncCallback(SocketListener.AcceptCallback);
				try
				{
					listenSocket.BeginAccept(acceptCb, this);
				}
				catch (ObjectDisposedException)
				{
					// Closed after the field was read
				}
			}
		}
		#endregion Private Methods
		#region Internal or Protected or Public Removal Methods
        /// <summary>
        /// Called by connections as they close; Close's loop relies on it.
        /// </summary>
        public void Remove(SocketConnection connection) {
            lock (this) {
                m_Connections.Remove(connection);
            }
        }
        #endregion
    }
} //namespace LorbeRio.Common.Lib.Sockets

using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.PDU;
using LorbeRio.Logger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace LorbeRio.Common.Lib.Sockets
{
	#region SocketConnection

	/// <summary>
	/// Accepts one incoming association: reads PDUs off the socket asynchronously and queues each
	/// complete PDU for a dedicated worker thread, so PDU processing never blocks the read
	/// callback.
	/// </summary>
	public class SocketConnection : SocketCommon
	{
        /// <summary>
        /// Live connection count shared by all instances; raised in Open and lowered once in Close,
        /// guarded by the parent check.
        /// </summary>
        public static int s_CurrentConnections;
        /// <summary>
        /// Source of socket ids; guarded by a lock on the type and wrapped, so ids are not unique
        /// over a long run.
        /// </summary>
        private static int s_SocketIdCounter;

        #region ReadState enum

        private enum ReadState
		{
			ReadingPDUHeader,
			ReadingPDUData
		}

		#endregion

		private ReadState m_ReadState;      //!< State that describes current read state (PDUHeader/Data)
		private int m_ReadIndex;            //!< Current buffer index into read buffer (m_ReceiveBuffer[])
		private byte[] m_ReceiveBuffer;     //!< Receieve buffer
        private uint m_ReceiveDataLength;   //!< How much data to read in
        private uint m_PDUDataRemaining;    //!< PDU data still to be read after the current block

        /// <summary>
        /// With a 64 KiB cap, a 200,000-byte PDU is read as blocks of 65536, 65536, 65536 and 3392
        /// bytes.
        /// </summary>
        private const uint ReceiveBlockSize = 64 * 1024;    //!< Largest block allocated for a single read of PDU data

		private BufferStream m_RcvStream;   //!< Data stream we are receiving...

        private int m_SocketId;                 //!< Unique Socket id
        private SocketListener m_Parent;        //!< Listener that created this socket connection

		private Thread m_ProcessPDUThread;              //!< Process thread
		private List<Stream> m_ProcessPDUStreams = new List<Stream>();       //!< Streams to process
		private ManualResetEvent m_ProcessPDUEvent = new ManualResetEvent(false);///!< Event to signal waiting thread
		private bool m_ProcessPDUDone;                  //!< True if done processing
        private PDUService m_PDUService;            //!< PDU Service

        public PDUService PDUService => m_PDUService;

        /// <summary>
        /// Create a SocketConnection object
        /// </summary>
        public SocketConnection()
		{
			// The lock makes the read-increment-wrap step atomic across constructors running on
			// different threads.
			lock (typeof(SocketConnection))
			{
				m_SocketId = s_SocketIdCounter;

				s_SocketIdCounter++;
				// Ids stay in 0x000 to 0xfff (at most three hex digits in log prefixes); after
				// 0xfff the next id is 0.
				if (s_SocketIdCounter > 0x0fff)
				{
					s_SocketIdCounter = 0;
				}
			}
		}

		public void Open(SocketListener parent, Socket s, string implementationClass, string implementationVersion)
		{
            bool refuseAssociation = false;

            // The counter is raised even when over the limit, so the connection is still opened
            // and the PDU service is told to refuse the association rather than dropping the
            // socket; Close lowers the count either way.
            if (Interlocked.Increment(ref s_CurrentConnections) > Global.ConfigurationManager.MaxConnections)
            {
                refuseAssociation = true;
            }
            
            m_Parent = parent;

            // The base stream must be open before the PDU service is given SocketStream.
            Open(s, parent.Configuration, isServer: true);

            m_PDUService = new PDUService(
                $"SOK-{m_SocketId.ToString()}",
                implementationClass,
                implementationVersion)
            {
                RefuseAssociation = refuseAssociation
            };

            m_PDUService.Open(SocketStream);

            // The worker must be running before reads start, otherwise the first queued PDU would
            // wait up to the 10 second poll timeout.
            m_ProcessPDUThread = new Thread(ProcessPDUFunction);
            m_ProcessPDUThread.Name = "PDUService.RcvThread";
            m_ProcessPDUThread.Start();

            // StartReadHeader must come before StartRead, because StartRead reads into the buffer
            // and index it sets up.
            StartReadHeader();
            StartRead();
		}

		/// <summary>
		/// May be called from the read callback, the worker thread or outside; each step clears its
		/// field so a repeated call skips work already done.
		/// </summary>
		public override void Close()
		{
			try
			{
				if (m_ProcessPDUThread != null)
				{
					// Set the done flag before signalling, so the woken worker sees it and
					// returns.
					m_ProcessPDUDone = true;
					m_ProcessPDUEvent.Set();
					// Close can run on the worker itself (after an exception or abort), and
					// joining the current thread would never return.
					if (m_ProcessPDUThread != Thread.CurrentThread)
					{
						m_ProcessPDUThread.Join();
					}
					m_ProcessPDUThread = null;
				}

				if (m_PDUService != null)
				{
				    if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
				    {
				        LogMsg.Info(LogInfo.Subsystem, Msg("Close", "Removing PDU Service"));
				    }

					m_PDUService.Dispose();
					m_PDUService = null;
				}

				// if the parent object is null, then we've already been closed
                if (m_Parent != null)
                {
                    // Runs only on the first Close because m_Parent is cleared below, so the
                    // connection count is lowered exactly once.
                    Interlocked.Decrement(ref s_CurrentConnections);
                    m_Parent.Remove(this);
                    m_Parent = null;

                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                    {
                        LogMsg.Info(LogInfo.Subsystem, Msg("Close", "Removing Socket object from parent SocketListener."));
                    }
                }
			}
			finally
			{
				// The base socket is closed even if an earlier step throws.
				base.Close();
			}
		}

		/// <summary>
		/// Builds the log prefix "SocketConnection.Function() [id] " with the id in hex; msg is a
		/// format string, so literal braces in it must be doubled.
		/// </summary>
		public string Msg(string function, string msg, params string[] pms)
		{
			string buf = "";
			buf += "SocketConnection.";
			buf += function;
			buf += "() [";
			buf += m_SocketId.ToString("x");
			buf += "] ";
			buf += string.Format(msg, pms);
			return buf;
		}

		///
		/// <summary>
		/// Thread to process PDU PduServiceRoles
		/// </summary>
		private void ProcessPDUFunction()
		{
			try
			{
				while (true)
				{
					m_ProcessPDUEvent.WaitOne(new TimeSpan(0, 0, 10), true);
					// Reset before draining, so a Set that arrives during the drain starts another
					// pass instead of being lost.
					m_ProcessPDUEvent.Reset();

					while (true)
					{
						// Bail out if we've been told we're done
						if (m_ProcessPDUDone != false)
						{
							return;
						}

						// Make sure we have a PDU to process...
						Stream stream = null;
						// The queue is shared with the read callback, which adds under the same
						// lock.
						lock (this)
						{
							if (m_ProcessPDUStreams.Count > 0)
							{
								stream = m_ProcessPDUStreams[0];
								m_ProcessPDUStreams.RemoveAt(0);
							}

							if (stream == null)
							{
								break;
							}
						}

						PDUService.ProcessResult retV = PDUService.ProcessPDU(stream);
						if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
						{
							LogMsg.Info(LogInfo.Subsystem, Msg("ProcessPDU", $"Processing PDU complete. Return Value {retV.ToString()}"));
						}
						if (retV == PDUService.ProcessResult.Abort)
						{
                            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                            {
                                LogMsg.Info(LogInfo.Subsystem, Msg("ProcessPDU", "Connection being aborted"));
                            }

                            // After an abort no more queued PDUs are processed; the flag is seen
                            // at the top of the inner loop.
                            m_ProcessPDUDone = true;
						}
					}

					// Now go back to sleep
				}
			}
			catch (Exception e)
			{
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, Msg("PDUService.ProcessPDU", $"Connection closed by exception. Reason \"{e.Message}\""));
                    LogMsg.Error(LogInfo.Subsystem, e);
                }

                // Any processing exception ends the whole connection; Close skips the join because
                // it runs on this thread.
                Close();
			}
		}

		private static void ReadCallback(IAsyncResult ar)
		{
			SocketConnection so = (SocketConnection)ar.AsyncState;

			so.Read(ar);
		}

		/// <summary>
		/// Asynchronous function for receiving data
		/// </summary>
		/// <param name="ar">Async parameter</param>
		private bool DoRead(IAsyncResult ar)
		{
            if (SocketStream == null)
            {
                return false;
            }

            // Get Bytes Read
            int bytesRead = SocketStream.EndRead(ar);

            if (bytesRead == 0)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                {
                    LogMsg.Info(LogInfo.Subsystem, Msg("DoRead", "Socket closed."));
                }
                return true;
            }

            // After the async read completes, data already buffered is read synchronously, so many
            // small PDUs can be handled in one callback before another BeginRead is issued.
            while (bytesRead > 0)
			{
				// See how much has been read
				m_ReadIndex += bytesRead;

                // See if we're done
                if (m_ReadIndex == m_ReceiveDataLength)
                {
                    BufferListBlock bufferList = m_RcvStream.Append(m_ReceiveBuffer);

                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                    {
                        LogMsg.Dump(LogInfo.Subsystem, Msg("DoRead", "Data read from socket follows:\r\n{0}", bufferList.Dump("    ")));
                    }

                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                    {
                        LogMsg.Trace(LogInfo.Subsystem, Msg("DoRead", "Full read completed"));
                    }

                    switch (m_ReadState)
                    {
                        case ReadState.ReadingPDUHeader:
                            // Header bytes 2 to 5 hold the big-endian PDU data length; bytes 0 and
                            // 1 stay in the stream with the data.
                            m_PDUDataRemaining = GetUInt32BigEndian(m_ReceiveBuffer, 2);
                            m_ReadState = ReadState.ReadingPDUData;
                            StartReadDataBlock();
                            break;

                        case ReadState.ReadingPDUData:
                            // Within a PDU, each full block is appended to the same stream until
                            // no data remains.
                            if (m_PDUDataRemaining > 0)
                            {
                                StartReadDataBlock();
                                break;
                            }

                            lock (this)
                            {
                                // The stream is handed to the worker, and a fresh one is made by
                                // StartReadHeader, so the worker owns the queued stream alone.
                                m_ProcessPDUStreams.Add(m_RcvStream);
                                m_ProcessPDUEvent.Set();
                            }

                            m_RcvStream = null;
                            m_ReadState = ReadState.ReadingPDUHeader;
                            StartReadHeader();
                            break;
                    }
                }

                // Read as much data as possible
                int bytesToRead = m_ReceiveBuffer.Length - m_ReadIndex;

				if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
				{
					LogMsg.Trace(LogInfo.Subsystem, Msg("DoRead", $"Receive Offset {m_ReadIndex.ToString("X")} Length {bytesToRead.ToString("X")}"));
				}

				// Read Data
				bytesRead = 0;
                // Checking available bytes first keeps the synchronous Read from blocking the
                // callback thread.
                if (BytesAvailableToRead() > 0)
                {
                    bytesRead = SocketStream.Read(m_ReceiveBuffer, m_ReadIndex, bytesToRead);

                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                    {
                        LogMsg.Trace(LogInfo.Subsystem, Msg("DoRead", $"Received {bytesRead.ToString("X")} bytes"));
                    }
                }
            }

            StartRead();
            return false;
		}

		private void Read(IAsyncResult ar)
		{
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
            {
                LogMsg.Trace(LogInfo.Subsystem, Msg("Read", "Starting Asynchronous read"));
            }

            // Close is called in the finally block so every failure path, and an orderly peer
            // close, shuts the connection.
            bool close = false;

			try
			{
				close = DoRead(ar);
			}
			catch (ApplicationException e)
			{
                // If SocketStream is null, there's no point in trying any operations on it
                // because we already know the result.
                if (SocketStream != null)
                {
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    {
                        LogMsg.Error(LogInfo.Subsystem, Msg("Read", "Read error. Reason " + e.Message));
                        LogMsg.Error(LogInfo.Subsystem, e);
                    }

                    close = true;
                }
            }
			catch (Exception e)
			{
                if (SocketStream != null)
                {
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    {
                        LogMsg.Error(LogInfo.Subsystem, Msg("Read", "Unexpected Exception caught in Read. Reason \"" + e.Message + "\""));
                        LogMsg.Error(LogInfo.Subsystem, e);
                    }

                    close = true;
                }
			}
			finally
			{
				if (close)
				{
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                    {
                        LogMsg.Trace(LogInfo.Subsystem, Msg("Read", "Close flag is set, so closing socket"));
                    }
                    Close();
                }
			}


            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				LogMsg.Trace(LogInfo.Subsystem, Msg("Read", "Completing Asynchronous read"));
			}
		}

		/// <summary>
		/// Issues one async read into the rest of the current buffer; a failure here closes the
		/// connection, since no later read would be started.
		/// </summary>
		protected internal void StartRead()
		{
			// Make sure we're still open
			try
			{
				// Make sure the socket hasn't been closed
				if (SocketStream == null)
				{
					throw new ApplicationException("SocketConnection.StartRead() Attempt to receive data on a closed socket");
				}

				// Read as much data as possible (while a PDU is being read, the total length is stored in m_ReceiveDataLength). Each
				// subsequent read is reduced by the number of bytes already read
				int bytesToRead = m_ReceiveBuffer.Length - m_ReadIndex;

				if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
				{
					LogMsg.Trace(LogInfo.Subsystem, Msg("StartRead", $"BeginReceive Offset {m_ReadIndex.ToString("X")} Length {bytesToRead.ToString("X")}"));
				}

                SocketStream.BeginRead(m_ReceiveBuffer, m_ReadIndex, bytesToRead, ReadCallback, this);
            }
			catch (Exception e)
			{
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, Msg("StartRead", "Unexpected exception caught. " + e.Message));
                    LogMsg.Error(LogInfo.Subsystem, e);
                }

                Close();
            }
		}

		protected internal void StartReadHeader()
		{
            // Allocate a new receive stream (to allow many data streams to be
            // released) and allocate a fixed memory buffer sufficient to receive
            // a PDU header...

            m_RcvStream = new BufferStream();
            m_ReadState = ReadState.ReadingPDUHeader;
            m_ReadIndex = 0;
            // A PDU header is 6 bytes: type, reserved, and a 4-byte length.
            m_ReceiveDataLength = 6;
            m_ReceiveBuffer = new byte[6];
        }

        /// <summary>
        /// Must run after m_PDUDataRemaining is set; a zero-length PDU gives a zero-length block.
        /// </summary>
        private void StartReadDataBlock()
        {
            // PDU data is received in blocks, so memory is only allocated as data arrives
            m_ReceiveDataLength = Math.Min(m_PDUDataRemaining, ReceiveBlockSize);
            // Takes this block's size from the remaining count now, so a remaining count of zero
            // after a full block marks the end of the PDU.
            m_PDUDataRemaining -= m_ReceiveDataLength;
            m_ReadIndex = 0;
            m_ReceiveBuffer = new byte[m_ReceiveDataLength];
        }
	}
	#endregion
}

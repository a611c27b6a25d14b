/*
 * Runs the accepting side of a DICOM upper-layer association, one received PDU at a time.
 * ProcessPDU rewinds the stream, reads the PDU type byte and hands it to a handler chosen by a
 * three-state machine (Opening, Open, Closing). Each handler returns a ProcessResult that tells
 * the caller whether to keep reading, shut down after a release, or drop the connection. In
 * Opening, an association request is checked against a refusal flag, an optional static callback
 * and the configured AE title patterns. It is then answered with an accept that negotiates maximum
 * PDU length, presentation contexts and SCU/SCP roles. In Open, P-DATA PDUs are collected by the
 * base class and, once a message is complete, passed to the DIMSE Service that Open(Stream)
 * creates, so Open must run before any PDU is processed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Text.RegularExpressions;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.SOP;
using LorbeRio.Common.Lib.PDU.SubItem;
using LorbeRio.Common.Lib.Configuration;

namespace LorbeRio.Common.Lib.PDU
{
    /// <summary>
    /// Holds the state for one association. Dispose releases only the DIMSE service built in Open,
    /// and every protocol violation is answered by sending an A-ABORT before Abort is returned.
    /// </summary>
    public class PDUService : Processor, IDisposable
    {
        /// <summary>
        /// Signature of the static hook consulted while negotiating. If it returns false,
        /// ProcessAAssociateRQ returns false and the connection is aborted, and this class writes
        /// no reject PDU for that case.
        /// </summary>
        public delegate bool AcceptAAssociateRQDelegate(PDUService pduService, AAssociateRq associationRq);

        /// <summary>
        /// m_AssociationState is never set in the constructor, so every instance starts in Opening,
        /// the enum's default value.
        /// </summary>
        enum AssociationState { Opening, Open, Closing };
        /// <summary>
        /// Continue keeps the connection reading. ShuttingDown is returned after a release response
        /// has been sent in Open, and Abort means the caller should end the connection.
        /// </summary>
        public enum ProcessResult { Continue, ShuttingDown, Abort };

        /// <summary>
        /// Upper bounds enforced by the ImplementationClass and ImplementationVersion setters, so
        /// the constructor throws ApplicationException when either string is too long.
        /// </summary>
        int MaxImplementationClassLength = 64;
        int MaxImplementationVersionLength = 16;
        /// <summary>
        /// Static, so one hook is shared by every PDUService instance, and setting it affects all
        /// associations negotiated afterwards.
        /// </summary>
        static AcceptAAssociateRQDelegate s_AcceptAAssociateRQ = null;

        string m_ImplementationClass;
        string m_ImplementationVersion;
        AssociationState m_AssociationState;
        string m_CallingApTitle;
        string m_CalledApTitle;
        /// <summary>
        /// When true, each association request is answered with a transient rejection before any
        /// other check runs.
        /// </summary>
        bool m_RefuseAssociation = false;
        /// <summary>
        /// Abstract syntax UIDs accepted in the latest negotiation. It is cleared at the start of
        /// each accept and filled only for contexts that end in Acceptance.
        /// </summary>
        List<string> m_AbstractSyntaxes = new List<string>();
        /// <summary>
        /// Null until Open runs and again after Dispose, so PDATA processing depends on Open having
        /// been called first.
        /// </summary>
        Service m_DimseSvc;

        public bool RefuseAssociation
		{
			get { return m_RefuseAssociation; }
			set { m_RefuseAssociation = value; }
		}

        public Service DimseSvc
		{
			get { return m_DimseSvc; }
		}

        public static AcceptAAssociateRQDelegate AcceptAAssociateRQ
		{
			get { return s_AcceptAAssociateRQ; }
            set { s_AcceptAAssociateRQ = value; }
		}

        public string ImplementationClass
        {
            set
            {
                // A null value fails on .Length with a NullReferenceException before any
                // assignment happens.
                if (value.Length > MaxImplementationClassLength)
                    throw new ApplicationException(string.Format("Implementation class '{0}' too long. Maximum length {1}", value, MaxImplementationClassLength));
                m_ImplementationClass = value;
            }
            get { return m_ImplementationClass; }
        }

        public string ImplementationVersion
        {
            set
            {
                if (value.Length > MaxImplementationVersionLength)
                    throw new ApplicationException(string.Format("Implementation Version '{0}' too long. Maximum length {1}", value, MaxImplementationVersionLength));
                m_ImplementationVersion = value;
            }
            get { return m_ImplementationVersion; }
        }
        /// <summary>
        /// Returns the live list rather than a copy, so callers see it being cleared and refilled
        /// by each later negotiation.
        /// </summary>
        public List<string> AccceptedAbstractSyntaxes
        {
            get { return m_AbstractSyntaxes; }
        }

        /// <summary>
        /// Set from the request with surrounding whitespace trimmed, and only after the refusal
        /// flag and the hook have let the request through; until then it holds the previous
        /// association's value or null.
        /// </summary>
        public string CallingApTitle
        {
            get { return m_CallingApTitle; }
        }

        public string CalledApTitle
        {
            get { return m_CalledApTitle; }
        }

        /// <summary>
        /// Both strings go through the property setters, so a too-long value makes construction
        /// fail with ApplicationException.
        /// </summary>
        public PDUService(string name, string implementationClass, string implementationVersion)
            : base(name)
        {
            ImplementationClass = implementationClass;
            ImplementationVersion = implementationVersion;
        }

        ~PDUService()
        {
            // The finalizer and the explicit Dispose both end in Dispose(bool); it nulls the
            // service after disposing it, so a second run does nothing.
            this.Dispose();
        }

        public void Dispose()
		{
            Dispose(true);
            System.GC.SuppressFinalize(this);
		}

        /// <summary>
        /// Base setup runs first, and then the DIMSE service is opened with this instance so that
        /// it can reach back to this object.
        /// </summary>
        public override void Open(Stream dataStream)
		{
            base.Open(dataStream);

            // Instantiate the dimse service and open it passing this as the dynamicData. This will allow
            // the service to send back TPDataTFs whenever it needs to
            m_DimseSvc = new Service();
            m_DimseSvc.Open(this);
		}

        /// <summary>
        /// The disposing flag is not consulted: the service is released on both the explicit and
        /// the finalizer path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
		{
            if (m_DimseSvc != null)
            {
                m_DimseSvc.Dispose();
                m_DimseSvc = null;
            }
		}

        /// <summary>
        /// Always returns Continue; the handlers in this class call it for its side effect and
        /// ignore the result.
        /// </summary>
        public ProcessResult Write(PDUBase pdu)
		{
			TransmitPDU(pdu);
			return ProcessResult.Continue;
		}

		/// <summary>
		/// Expects the stream to hold one whole PDU. Its first byte is the PDU type, and the
		/// handler is picked from that byte and the current state. Any exception from reading or
		/// handling is logged, answered with an A-ABORT of unspecified reason, and turned into
		/// Abort.
		/// </summary>
		public ProcessResult ProcessPDU(Stream input)
		{
            try
            {
                input.Seek(0, SeekOrigin.Begin);
                // The reader is built with a fixed transfer-syntax UID, not the negotiated one, so
                // every PDU header is parsed the same way whatever the presentation contexts say.
                IDicomStreamReader reader = DicomStreamManager.CreateReader("1.2.840.10008.1.2.2", input, null, DicomReadMode.LinkData);

                ProcessResult rslt = ProcessResult.Continue;
                // Only the type byte is read here; each handler reads the rest of the PDU from the
                // same reader if it needs it.
                byte itemType = reader.GetByte();

                // No default branch exists; rslt keeps its Continue value only if the state
                // matches none of the three cases.
                switch (m_AssociationState)
                {
                    case AssociationState.Opening:
                        rslt = ProcessPDUOpening(itemType, reader);
                        break;

                    case AssociationState.Open:
                        rslt = ProcessPDUOpen(itemType, reader);
                        break;

                    case AssociationState.Closing:
                        rslt = ProcessPDUClosing(itemType, reader);
                        break;
                }

                return rslt;
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDU", String.Format("Connection closed by exception. Reason \"{0}\"", e.Message)));
                    LogMsg.Error(LogInfo.Subsystem, e);
                }

                AbortConnection(AAbortRq.Reasons.ReasonNotSpecified);
                return ProcessResult.Abort;
            }
		}

        /// <summary>
        /// Dispatches PDUs once an association is established. Only P-DATA keeps the association
        /// going normally and only a release request starts an orderly close; other known types
        /// abort, and unknown types abort through ProcessPDUUnknown.
        /// </summary>
        ProcessResult ProcessPDUOpen(byte itemType, IDicomStreamReader input)
		{
			ProcessResult rslt = ProcessResult.Continue;

			switch (itemType)
			{
				case 0x01 : //AAssociateRq
					rslt = ProcessPDUOpenAAssociateRq(input);
					break;

				case 0x02: //AAssociateAc
					rslt = ProcessPDUOpenAAssociateAc(input);
					break;

				case 0x03: //AAssociateRj
					rslt = ProcessPDUOpenAAssociateRj(input);
					break;

				case 0x04: //PDataTf
					rslt = ProcessPDUOpenPDataTF(input);
					break;

				case 0x05: //AReleaseRq
					rslt = ProcessPDUOpenAReleaseRq(input);
					break;

				case 0x06: //AReleaseRp
					rslt = ProcessPDUOpenAReleaseRp(input);
					break;

				case 0x07: //AAbortRq
					rslt = ProcessPDUOpenAAbortRq(input);
					break;

				default:
                    rslt = ProcessPDUUnknown(itemType);
					break;
			}

			return rslt;
		}

        /// <summary>
        /// Shared by all three state dispatchers. The abort PDU is sent before the warning is
        /// logged, and the type byte is printed in hex, so type 0x09 is logged as 0x9.
        /// </summary>
        ProcessResult ProcessPDUUnknown(byte itemType)
        {
            AbortConnection(AAbortRq.Reasons.UnrecognizedPDU);

            if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
            {
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUUnknown", String.Format("Aborting association because of Unknown PDU  [0x{0}]", itemType.ToString("x"))));
            }

            return ProcessResult.Abort;
        }


        /// <summary>
        /// A second association request on an open association breaks the protocol, so the provider
        /// aborts with UnexpectedPDU.
        /// </summary>
        ProcessResult ProcessPDUOpenAAssociateRq(IDicomStreamReader input)
		{
			AbortConnection(AAbortRq.Reasons.UnexpectedPDU);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpen", "Unexpected AAssociateRq PDU. Aborting association"));
			}

			return ProcessResult.Abort;
		}

        ProcessResult ProcessPDUOpenAAssociateAc(IDicomStreamReader input)
		{
			AbortConnection(AAbortRq.Reasons.UnexpectedPDU);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpen", "Unexpected AAssociateAc PDU. Aborting association"));
			}

			return ProcessResult.Abort;
		}

        ProcessResult ProcessPDUOpenAAssociateRj(IDicomStreamReader input)
		{
			AbortConnection(AAbortRq.Reasons.UnexpectedPDU);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpen", "Unexpected AAssociateRj PDU. Aborting association"));
			}

			return ProcessResult.Abort;
		}

        /// <summary>
        /// Called to process a DIMSE message once we have detected the last fragment.
        /// </summary>
        void ProcessDIMSE()
        {
            // Only ApplicationException is caught here. Any other exception goes up through
            // ProcessPDUOpenPDataTF to ProcessPDU's catch, which sends an abort and skips the
            // Reset call that follows.
            try
            {
                try
                {
                    // Message is the base class's collected message from the P-DATA fragments read
                    // so far.
                    DimseSvc.ProcessMessage(Message);
                }
                catch (ApplicationException e)
                {
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    {
                        LogMsg.Error(LogInfo.Subsystem, MsgHdr("ProcessPDU", "Unexpected exception processing DIMSE message"));
                        LogMsg.Error(LogInfo.Subsystem, e);
                    }
                    // Close is called, but ProcessPDUOpenPDataTF still returns Continue afterward,
                    // so the caller learns of the failure only through the state that Close leaves
                    // behind.
                    Close();
                }
            }
            finally
            {
                // Make sure we remember to collect as things can get very memory intesive
                GC.Collect();
            }
        }

            /// <summary>
            /// ProcessPDataTF adds this PDU's data to the base-class message and returns true when
            /// the message is complete. Only then is the DIMSE message handled and the base state
            /// reset for the next one. The result is Continue whether or not the message is
            /// finished.
            /// </summary>
            ProcessResult ProcessPDUOpenPDataTF(IDicomStreamReader input)
		{
            if (ProcessPDataTF(input))
            {
                ProcessDIMSE();
                Reset();
            }
			return ProcessResult.Continue;
		}

        /// <summary>
        /// An orderly release: the reply is written before the state moves to Closing. ShuttingDown
        /// tells the caller that no further data PDUs are expected.
        /// </summary>
        ProcessResult ProcessPDUOpenAReleaseRq(IDicomStreamReader input)
		{
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
			{
                LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpen", "Received AReleaseRq PDU. Starting shutdown of association."));
			}
			AReleaseRp rp = new AReleaseRp(Name);
			Write(rp);
			m_AssociationState = AssociationState.Closing;
			return ProcessResult.ShuttingDown;
		}

        ProcessResult ProcessPDUOpenAReleaseRp(IDicomStreamReader input)
		{
			AbortConnection(AAbortRq.Reasons.UnexpectedPDU);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpen", "Unexpected AReleaseRp PDU. Aborting association"));
			}

			return ProcessResult.Abort;
		}

        /// <summary>
        /// A peer abort gets no PDU in reply; the connection is simply marked for termination.
        /// </summary>
        ProcessResult ProcessPDUOpenAAbortRq(IDicomStreamReader input)
		{
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
			{
                LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpen", "Terminating association because of AbortRQ from client"));
			}

			return ProcessResult.Abort;
		}


        /// <summary>
        /// While Closing, association PDUs are answered with an abort and P-DATA is ignored with
        /// Continue. Release and abort PDUs return Abort without sending anything, which ends the
        /// connection after the release exchange.
        /// </summary>
        ProcessResult ProcessPDUClosing(byte itemType, IDicomStreamReader input)
		{
			ProcessResult rslt = ProcessResult.Continue;

			switch (itemType)
			{
				case 0x01 : //AAssociateRq
					rslt = ProcessPDUClosingAAssociateRq(input);
					break;

				case 0x02: //AAssociateAc
					rslt = ProcessPDUClosingAAssociateAc(input);
					break;

				case 0x03: //AAssociateRj
					rslt = ProcessPDUClosingAAssociateRj(input);
					break;

				case 0x04: //PDataTf
					rslt = ProcessPDUClosingPDataTF(input);
					break;

				case 0x05: //AReleaseRq
					rslt = ProcessPDUClosingAReleaseRq(input);
					break;

				case 0x06: //AReleaseRp
					rslt = ProcessPDUClosingAReleaseRp(input);
					break;

				case 0x07: //AAbortRq
					rslt = ProcessPDUClosingAAbortRq(input);
					break;

				default:
                    rslt = ProcessPDUUnknown(itemType);
					break;
			}

			return rslt;
		}

        ProcessResult ProcessPDUClosingAAssociateRq(IDicomStreamReader input)
		{
			AbortConnection(AAbortRq.Reasons.UnexpectedPDU);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUClosing", "Aborting association because of Unexpected AAssociateRq PDU"));
			}

			return ProcessResult.Abort;
		}

        ProcessResult ProcessPDUClosingAAssociateAc(IDicomStreamReader input)
		{
			AbortConnection(AAbortRq.Reasons.UnexpectedPDU);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUClosing", "Aborting association because of Unexpected AAssociateAc PDU"));
			}

			return ProcessResult.Abort;
		}

        ProcessResult ProcessPDUClosingAAssociateRj(IDicomStreamReader input)
		{
			AbortConnection(AAbortRq.Reasons.UnexpectedPDU);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUClosing", "Aborting association because of Unexpected AAssociateRj PDU"));
			}

			return ProcessResult.Abort;
		}

        /// <summary>
        /// The data PDU body is never read; the association keeps going so that the release can
        /// complete.
        /// </summary>
        ProcessResult ProcessPDUClosingPDataTF(IDicomStreamReader input)
		{
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUClosing", "Ignoring PDataTf PDU because in closing state"));
			}

			return ProcessResult.Continue;
		}

        /// <summary>
        /// No PDU is written in reply; Abort is returned even though the message says the request
        /// is ignored.
        /// </summary>
        ProcessResult ProcessPDUClosingAReleaseRq(IDicomStreamReader input)
		{
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUClosing", "Ignoring Unexpected AReleaseRq PDU"));
			}
			return ProcessResult.Abort;
		}

        /// <summary>
        /// The release response completes the shutdown, so Abort is used here to close the
        /// connection rather than to signal an error.
        /// </summary>
        ProcessResult ProcessPDUClosingAReleaseRp(IDicomStreamReader input)
		{
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUClosing", "Received AReleaseRp PDU. Closing connection"));
			}
			return ProcessResult.Abort;
		}

        ProcessResult ProcessPDUClosingAAbortRq(IDicomStreamReader input)
		{
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUClosing", "Terminating association because of AAbortRq PDU"));
			}

			return ProcessResult.Abort;
		}

        /// <summary>
        /// rslt starts as Abort, and in this state only a successfully negotiated association
        /// request returns Continue.
        /// </summary>
        ProcessResult ProcessPDUOpening(byte itemType, IDicomStreamReader input)
		{
			ProcessResult rslt = ProcessResult.Abort;

			switch (itemType)
			{
				case 0x01:
					rslt = ProcessPDUOpeningAAssociateRq(input);
					break;

				case 0x02:
					rslt = ProcessPDUOpeningAAssociateAc(input);
					break;

				case 0x03:
					rslt = ProcessPDUOpeningAAssociateRj(input);
					break;

				case 0x04:
					rslt = ProcessPDUOpeningPDataTF(input);
					break;

				case 0x05:
					rslt = ProcessPDUOpeningAReleaseRq(input);
					break;

				case 0x06:
					rslt = ProcessPDUOpeningAReleaseRp(input);
					break;

				case 0x07:
					rslt = ProcessPDUOpeningAAbortRq(input);
					break;

				default:
                    rslt = ProcessPDUUnknown(itemType);
					break;
			}
			return rslt;
		}

        /// <summary>
        /// A request that cannot be parsed returns Abort without sending any PDU. If negotiation
        /// fails, ProcessAAssociateRQ has already written a reject, or the hook declined. The state
        /// moves to Open only after the accept PDU has been written.
        /// </summary>
        ProcessResult ProcessPDUOpeningAAssociateRq(IDicomStreamReader input)
		{
			AAssociateRq assoc = new AAssociateRq(Name);

			if (!assoc.ReadData(input))
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
				{
                    LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpening", "Error reading A-Associate PDU. Aborting connection"));
				}
				return ProcessResult.Abort;
			}
			if (!ProcessAAssociateRQ(assoc))
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
				{
                    LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpening", "No association possible. Aborting connection"));
				}
				return ProcessResult.Abort;
			}
			m_AssociationState = AssociationState.Open;
			return ProcessResult.Continue;
		}

        ProcessResult ProcessPDUOpeningAAssociateAc(IDicomStreamReader input)
		{
			AbortConnection(AAbortRq.Reasons.UnexpectedPDU);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpening", "Aborting association because of Unexpected AAssociateAc PDU"));
			}

			return ProcessResult.Abort;
		}

        ProcessResult ProcessPDUOpeningAAssociateRj(IDicomStreamReader input)
		{
			AbortConnection(AAbortRq.Reasons.UnexpectedPDU);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpening", "Aborting association because of Unexpected AAssociateRj PDU"));
			}

			return ProcessResult.Abort;
		}

        ProcessResult ProcessPDUOpeningPDataTF(IDicomStreamReader input)
		{
			AbortConnection(AAbortRq.Reasons.UnexpectedPDU);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpening", "Aborting association because of Unexpected PDataTf PDU"));
			}

			return ProcessResult.Abort;
		}

        /// <summary>
        /// Answers a release request that arrives before any association with a release response
        /// and moves to Closing. It returns Abort, unlike the Open-state handler, which returns
        /// ShuttingDown.
        /// </summary>
        ProcessResult ProcessPDUOpeningAReleaseRq(IDicomStreamReader input)
		{
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
			{
                LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpeningAReleaseRq", "Received AReleaseRq PDU. Starting shutdown of association."));
			}
			AReleaseRp rp = new AReleaseRp(Name);
			Write(rp);
			m_AssociationState = AssociationState.Closing;
			return ProcessResult.Abort;
		}

        ProcessResult ProcessPDUOpeningAReleaseRp(IDicomStreamReader input)
		{
			AbortConnection(AAbortRq.Reasons.UnexpectedPDU);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpening", "Aborting association because of Unexpected ReleaseRp PDU"));
			}

			return ProcessResult.Abort;
		}

        /// <summary>
        /// Unlike in the Open state, a peer abort here is answered with the provider's own
        /// UnexpectedPDU abort before Abort is returned.
        /// </summary>
        ProcessResult ProcessPDUOpeningAAbortRq(IDicomStreamReader input)
		{
			AbortConnection(AAbortRq.Reasons.UnexpectedPDU);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
                LogMsg.Warn(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPDUOpening", "Aborting association because of Unexpected AAbortRq PDU"));
			}

			return ProcessResult.Abort;
		}

		/// <summary>
		/// Only builds and writes an A-ABORT with the provider as source; it neither changes
		/// m_AssociationState nor closes anything. Callers return Abort so that their caller ends
		/// the connection.
		/// </summary>
		void AbortConnection(AAbortRq.Reasons reason)
		{
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
			{
                LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.AbortConnection", "AbortConnection called"));
			}
			AAbortRq abort = new AAbortRq(Name);
			abort.Reason = reason;
			abort.Source = AAbortRq.Sources.ServiceProvider;
			Write(abort);
		}

        /// <summary>
        /// Checks one configured AE title entry. "*" matches any title, and otherwise the name is
        /// used as a .NET regular expression with IsMatch, which is not anchored. For example, the
        /// pattern "PACS" matches the called title "MYPACS1". The called title is tested first and
        /// the calling title second, and both must match. A malformed pattern throws
        /// ArgumentException, which ProcessPDU turns into an abort.
        /// </summary>
        bool ValidateApTitle(APTitlesItem ap)
        {
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
            {
                string msg = MsgHdr("PDUService.ValidateApTitle", String.Format("Group {0}", ap.Name));
                LogMsg.Trace(LogInfo.Subsystem, msg);
            }

            string calledApTitle = ap.CalledName;
            Regex reCalledApTitle = null;
            if (calledApTitle != "*")
            {
                // A new Regex is compiled for each entry on each request; nothing is cached
                // between associations.
                reCalledApTitle = new Regex(calledApTitle);
            }
            if ((reCalledApTitle != null) && (!reCalledApTitle.IsMatch(m_CalledApTitle)))
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                {
                    string msg = MsgHdr("PDUService.ProcessApTitles", String.Format("Called {0} does not match {1}", calledApTitle, m_CalledApTitle));
                    LogMsg.Trace(LogInfo.Subsystem, msg);
                }
                return false;
            }

            string callingApTitle = ap.CallingName;
            Regex reCallingApTitle = null;
            if (callingApTitle != "*")
            {
                reCallingApTitle = new Regex(callingApTitle);
            }
            if ((reCallingApTitle != null) && (!reCallingApTitle.IsMatch(m_CallingApTitle)))
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                {
                    string msg = MsgHdr("PDUService.ProcessApTitles", String.Format("Calling {0} does not match {1}", callingApTitle, m_CallingApTitle));
                    LogMsg.Trace(LogInfo.Subsystem, msg);
                }
                return false;
            }
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
            {
                string msg = MsgHdr("PDUService.ProcessApTitles", String.Format("Calling {0} matches {1}", callingApTitle, m_CallingApTitle));
                LogMsg.Trace(LogInfo.Subsystem, msg);
            }
            
            return true;
        }

        /// <summary>
        /// An empty APTitles list accepts every pair of titles. Otherwise the entries are tried in
        /// configuration order and the first one where both patterns match wins. If none matches, a
        /// permanent rejection is written and false is returned.
        /// </summary>
        bool ProcessApTitles(AAssociateRq associationRq)
        {
            if (Global.ConfigurationManager.APTitles.Count == 0)
                return true;

            bool matched = false;
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.ProcessApTitles", String.Format("Calling {0} Called {1}", m_CallingApTitle, m_CalledApTitle)));

            foreach (APTitlesItem ap in Global.ConfigurationManager.APTitles)
            {
                if (ValidateApTitle(ap))
                {
                    matched = true;
                    break;
                }
            }
            if (!matched)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                {
                    string msg = MsgHdr("PDUService.ProcessApTitles", String.Format("Rejecting association because AE titles not found"));
                    LogMsg.Info(LogInfo.Subsystem, msg);
                }

                AAssociateRj rj = new AAssociateRj(Name);
                rj.Result = AAssociateRj.Results.RejectedPermanent;
                rj.Source = AAssociateRj.Sources.DicomULServiceUser;
                // This branch runs only when matched is false, so the reason sent is always the
                // called-title one.
                rj.Reason = (matched) ? AAssociateRj.ReasonServiceUserCallingAETitleNotRecognized : AAssociateRj.ReasonServiceUserCalledAETitleNotRecognized;
                Write(rj);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the checks in a fixed order: refusal flag, hook, recording of the trimmed titles,
        /// title validation, and then building the accept. Because the titles are recorded after
        /// the hook, the hook must read the titles from associationRq and not from this instance's
        /// properties. True means an accept PDU has been written.
        /// </summary>
        bool ProcessAAssociateRQ(AAssociateRq associationRq)
        {
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
            {
                LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.ProcessAAssociateRQ", "Processing association request"));
            }

            if (m_RefuseAssociation)
            {
                AAssociateRj rj = new AAssociateRj(Name);
                rj.Result = AAssociateRj.Results.RejectedTransient;
                rj.Source = AAssociateRj.Sources.DicomULServiceUser;
                rj.Reason = AAssociateRj.ReasonServiceUserNoReasonGiven;
                Write(rj);
                return false;
            }
             
            if (s_AcceptAAssociateRQ != null)
                if (!s_AcceptAAssociateRQ(this, associationRq))
                    return false; 

            // The trimmed values feed the pattern match, while the accept PDU below echoes the
            // untrimmed titles from the request.
            m_CallingApTitle = associationRq.CallingApTitle.Trim();
            m_CalledApTitle = associationRq.CalledApTitle.Trim();

            if (!ProcessApTitles(associationRq))
                return false;

            // Create the association acceptance object
            AAssociateAc associationAccept = new AAssociateAc(Name);
            // The reserved fields are copied back unchanged from the request.
            associationAccept.Reserved2 = associationRq.Reserved2; // part of version number.
            associationAccept.CalledApTitle = associationRq.CalledApTitle;
            associationAccept.CallingApTitle = associationRq.CallingApTitle;
            associationAccept.Reserved3 = associationRq.Reserved3;
            // The application context UID is fixed, whatever the request proposed.
            associationAccept.ApplicationContext.UID = "1.2.840.10008.3.1.1.1";
            associationAccept.UserInformation.ImplementationClass.UID = m_ImplementationClass;
            associationAccept.UserInformation.ImplementationVersion.UID = m_ImplementationVersion;
            // Negotiates the PDU length: a nonzero proposal replaces MaxWritePDVLength when it is
            // smaller or when no local limit is set. With a local value of 16384, a proposal of
            // 65536 keeps 16384 and a proposal of 4096 gives 4096. A proposal of 0 leaves the
            // local value unchanged.
            uint rqstMaxLen = associationRq.UserInformation.MaximumSubLength.MaximumLength;
            if (rqstMaxLen != 0)
            {
                // if the proposed size is less than I want to respond with, or I have not set a max size... use what I'm told
                if ((rqstMaxLen < MaxWritePDVLength) || (MaxWritePDVLength == 0))
                    MaxWritePDVLength = rqstMaxLen;
            }
            associationAccept.UserInformation.MaximumSubLength.MaximumLength = MaxWritePDVLength;
            // Accepted contexts from any earlier negotiation are cleared in the base class before
            // this request's contexts are recorded.
            ClearAcceptedPresentationContexts();

            m_AbstractSyntaxes.Clear();
            // Each proposed context gets an accept item in request order, even when it ends up
            // rejected. Its role selection is the first item whose UID exactly equals the trimmed
            // abstract syntax UID, or null if none matches.
            foreach (PresentationContextRq pCtx in associationRq.PresentationContextArray)
            {
                PresentationContextAc presentationContextAccept = associationAccept.AddPresentationContext();
                SCPSCURoleSelect roleSelectRq = null;
                string uid = pCtx.AbstractSyntax.UID.Trim();
                foreach (SCPSCURoleSelect rs in associationRq.UserInformation.SCPSCURoleSelects)
                {
                    if (rs.UID == uid)
                    {
                        roleSelectRq = rs;
                        break;
                    }
                }
                ProcessPresentationContext(pCtx, presentationContextAccept, roleSelectRq);
            }
            // Every requested role selection is answered, whether or not any presentation context
            // for that UID was accepted.
            foreach (SCPSCURoleSelect roleSelectRq in associationRq.UserInformation.SCPSCURoleSelects)
            {
                SCPSCURoleSelect roleSelectAc = associationAccept.UserInformation.AddSCPSCURoleSelect();
                ProcessRoleSelect(roleSelectRq, roleSelectAc);
            }

            Write(associationAccept);
            return true;
        }

        /// <summary>
        /// A role is granted (1) only when the request asks for it with a nonzero flag and the SOP
        /// table allows it. For example, a request for SCP=1 and SCU=1 on a UID allowing only the
        /// SCU role is answered with SCP=0 and SCU=1.
        /// </summary>
        void ProcessRoleSelect(SCPSCURoleSelect roleSelectRequest, SCPSCURoleSelect roleSelectAccept)
        {
            roleSelectAccept.UID = roleSelectRequest.UID;
            ScuScpRoleFlags roles = SOPLoader.GetScuScpRoles(roleSelectRequest.UID);
            byte answer = 1;
            if ((roleSelectRequest.SCPRole == 0) || (roles & ScuScpRoleFlags.AllowScpRole) != ScuScpRoleFlags.AllowScpRole)
                answer = 0;
            roleSelectAccept.SCPRole = answer;
            answer = 1;
            if ((roleSelectRequest.SCURole == 0) || (roles & ScuScpRoleFlags.AllowScuRole) != ScuScpRoleFlags.AllowScuRole)
                answer = 0;
            roleSelectAccept.SCURole = answer;
        }

        /// <summary>
        /// The context ID is always echoed. A supported abstract syntax then takes the proposed
        /// transfer syntax with the lowest non-negative precedence, and a negative precedence means
        /// the syntax is unusable. For precedences 3, -1 and 1 in that order, the third is chosen;
        /// on a tie the first listed is kept because the comparison is strict. If none is usable,
        /// the result stays TransferSyntaxesNotSupported.
        /// </summary>
        void ProcessPresentationContext(PresentationContextRq pCtx, PresentationContextAc presentationContextAccept, SCPSCURoleSelect roleSelectRequest)
        {
            presentationContextAccept.PresentationContextID = pCtx.PresentationContextID;
            if (!AcceptAbstractSyntax(pCtx.AbstractSyntax, roleSelectRequest))
            {
                //This detects if the syntax is not supported or cannot be checked
                presentationContextAccept.Result = PresentationContextAc.ResultTypes.AbstractSyntaxNotSupported;
            }
            else
            {
                TransferSyntax selectedTransferSyntax = null;
                int selectedTransferSyntaxPriority = Int32.MaxValue;
                foreach (TransferSyntax tfSyntax in pCtx.TransferSyntaxArray)
                {
                    int priority = DicomStreamManager.Precedence(tfSyntax.UID.Trim());
                    if ((priority >= 0) && (priority < selectedTransferSyntaxPriority))
                    {
                        selectedTransferSyntaxPriority = priority;
                        selectedTransferSyntax = tfSyntax;
                    }
                }
                presentationContextAccept.Result = PresentationContextAc.ResultTypes.TransferSyntaxesNotSupported;
                if (selectedTransferSyntax != null)
                {
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                        LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.ProcessPresentationContext", "Accepting transfer syntax \"" + selectedTransferSyntax.UID.Trim() + "\""));

                    presentationContextAccept.Result = PresentationContextAc.ResultTypes.Acceptance;
                    presentationContextAccept.TransferSyntax = selectedTransferSyntax;
                    // Only accepted contexts are recorded, both in the public list and in the base
                    // class's table keyed by context ID.
                    m_AbstractSyntaxes.Add(pCtx.AbstractSyntax.UID);
                    AddAcceptedPresentationContext(presentationContextAccept.PresentationContextID, pCtx.AbstractSyntax.UID, selectedTransferSyntax.UID);
                }
            }

            // The ID string is put into the log message for each result below.
            string idstr = "\" #" + pCtx.PresentationContextID.ToString();
            switch (presentationContextAccept.Result)
            {
                case PresentationContextAc.ResultTypes.Acceptance:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                        LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.ProcessAAssociateRQ", "Accepting presentation syntax "+ idstr +"."));
                    break;
                case PresentationContextAc.ResultTypes.UserRejection:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                        LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.ProcessAAssociateRQ", "Failing presentation syntax " + idstr + ". User rejection."));
                    break;
                case PresentationContextAc.ResultTypes.NoReason:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                        LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.ProcessAAssociateRQ", "Failing presentation syntax " + idstr + ". No Reason."));
                    break;
                case PresentationContextAc.ResultTypes.AbstractSyntaxNotSupported:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                        LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.ProcessAAssociateRQ", "Failing presentation syntax " + idstr + ". Abstract Syntax NotSupported."));
                    break;
                case PresentationContextAc.ResultTypes.TransferSyntaxesNotSupported:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                        LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.ProcessAAssociateRQ", "Failing presentation syntax " + idstr + ". Transfer Syntaxes Not Supported."));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Accepts an abstract syntax only if the SOP loader has a factory for it and at least one
        /// role is both requested and allowed. Without a role selection item, the requester is
        /// taken as wanting SCU only. So a UID whose table allows only SCP is rejected unless a
        /// role item asks for SCP.
        /// </summary>
        bool AcceptAbstractSyntax(AbstractSyntax abstractSyntax, SCPSCURoleSelect roleSelectRequest)
        {
            if (SOPLoader.GetSOPFactory(abstractSyntax.UID) == null)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                    LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.AcceptAbstractSyntax", String.Format("Failing unknown abstract syntax \"{0}\"", abstractSyntax.UID)));
                return false;
            }

            ScuScpRoleFlags maxPossibleRoles = SOPLoader.GetScuScpRoles(abstractSyntax.UID);
            ScuScpRoleFlags maxRequestedRoles = ScuScpRoleFlags.AllowScuRole;
            if (roleSelectRequest != null)
            {
                maxRequestedRoles = ScuScpRoleFlags.None;
                if (roleSelectRequest.SCPRole != 0) maxRequestedRoles |= ScuScpRoleFlags.AllowScpRole;
                if (roleSelectRequest.SCURole != 0) maxRequestedRoles |= ScuScpRoleFlags.AllowScuRole;
            }
            ScuScpRoleFlags allowedRoles = ScuScpRoleFlags.None;
            if (((maxRequestedRoles & ScuScpRoleFlags.AllowScpRole) == ScuScpRoleFlags.AllowScpRole) && ((maxPossibleRoles & ScuScpRoleFlags.AllowScpRole) == ScuScpRoleFlags.AllowScpRole))
                allowedRoles |= ScuScpRoleFlags.AllowScpRole;
            if (((maxRequestedRoles & ScuScpRoleFlags.AllowScuRole) == ScuScpRoleFlags.AllowScuRole) && ((maxPossibleRoles & ScuScpRoleFlags.AllowScuRole) == ScuScpRoleFlags.AllowScuRole))
                allowedRoles |= ScuScpRoleFlags.AllowScuRole;

            if (allowedRoles == ScuScpRoleFlags.None)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                    LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.AcceptAbstractSyntax", String.Format("Failing unknown abstract syntax because we do not handle required roles\"{0}\"", abstractSyntax.UID)));
                return false;
            }

            if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                LogMsg.Info(LogInfo.Subsystem, MsgHdr("PDUService.AcceptAbstractSyntax", "Accepting abstract syntax \"" + abstractSyntax.UID + "\""));

            return true;
        }
    }
}

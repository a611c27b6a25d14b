/*
 * Runs the requesting side of a DICOM association over a socket. Callers register presentation
 * contexts and optional SCU/SCP role requests. ConnectViaSocket then opens the socket, gives its
 * stream to the base Processor and runs DoAccept, which sends an A-ASSOCIATE-RQ and reads a single
 * reply PDU. After a successful association, ReceiveData and ExpectPDataTFPdu assemble incoming
 * P-DATA-TF PDUs into a message, and Release runs the release handshake before closing. Registered
 * contexts and role requests stay on the instance and are sent again with every association
 * request; ConnectViaSocket and Release lock on the instance, and the other public methods take no
 * lock.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using DCE=LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Common.Lib.PDU.SubItem;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.PDU
{
    /// <summary>
    /// This class has two different interfaces. One to implement a DicomUser (SCU) and another
    /// to implement a DicomProvider (SCP)
    /// 
    /// This class implements the DICOM User/Provider PDU protocol. It is used to open a connection on
    /// a specified socket behind the scenes and it implements the PDU wire protocol. The LorbeRio library
    /// user is not supposed to implement this interface and it is intended to be used for the DicomUser data
    /// and the DicomProvider classes.
    /// </summary>
    public class PDUUser : Processor
    {
        /// <summary>
        /// The result of an association request
        /// </summary>
        public enum AssociationResults
        {
            /// <summary>
            /// Returned when the socket cannot be opened, SendAcceptRq returns false, no PDU
            /// arrives, or the reply is neither an accept nor a reject.
            /// </summary>
            Failed,
            /// <summary>
            /// Returned only by ProcessAcceptRj; LastError then holds the decoded source and reason
            /// text.
            /// </summary>
            Rejected,
            /// <summary>
            /// The peer accepted at least one context but returned fewer role items than were
            /// requested, or cleared a role that was asked for.
            /// </summary>
            ScuScpRoleRejected,
            /// <summary>
            /// The accept carried no context with an Acceptance result; role answers are not
            /// examined in this case.
            /// </summary>
            NoAbstractSyntaxesAccepted,
            /// <summary>
            /// At least one registered context was accepted and at least one was not.
            /// </summary>
            SomeAbstractSyntaxesAccepted,
            AllAbstractSyntaxesAccepted
        }

        /// <summary>
        /// Guard used by both RequestAbstractSyntax overloads. The check passes while the
        /// dictionary holds at most 127 entries, so the largest id handed out is 127*2+1 = 255.
        /// </summary>
        public const int MaximumAbstractSyntaxes = 127;
        /// <summary>
        /// Created by ConnectViaSocket and disposed by Close; its stream is what the base Processor
        /// is opened on.
        /// </summary>
        private Sockets.SocketUser SocketUser { get; set; }
        private System.Net.IPAddress m_ServerAddress;
        /// <summary>
        /// Request built by SendAcceptRq; a new one is built on every association attempt.
        /// </summary>
        private AAssociateRq m_AssociateRq;

        /// <summary>
        /// Pairs a SOP class UID with the roles asked for it; each RequestScuScpRole call adds one
        /// entry, duplicates included.
        /// </summary>
        private struct ScuScpRoleInfo
        {
            public String SopClass;
            public ScuScpRoleFlags RoleFlags;
        }
        /// <summary>
        /// Read by SendAcceptRq to emit role-selection items and by ProcessAcceptAc to check the
        /// peer's answers, matched by SOP class UID.
        /// </summary>
        private System.Collections.Generic.List<ScuScpRoleInfo> m_ScuScpRoleInfo = new System.Collections.Generic.List<ScuScpRoleInfo>();

        public string ImplementationClass
        {
            get
            {
                return m_ImplementationClass;
            }
            set
            {
                m_ImplementationClass = value;
            }
        }
        public string ImplementationVersion
        {
            get
            {
                return m_ImplementationVersion;
            }
            set
            {
                m_ImplementationVersion = value;
            }
        }
        public string CalledApTitle
        {
            get
            {
                return m_CalledApTitle;
            }
            set
            {
                m_CalledApTitle = value;
            }
        }
        public string CallingApTitle
        {
            get
            {
                return m_CallingApTitle;
            }
            set
            {
                m_CallingApTitle = value;
            }
        }
        public IPAddress ServerAddress
        {
            get
            {
                return m_ServerAddress;
            }
            set
            {
                m_ServerAddress = value;
            }
        }
        public UInt16 ServerPort
        {
            get
            {
                return m_ServerPort;
            }
            set
            {
                m_ServerPort = value;
            }
        }
        /// <summary>
        /// Holds the text from the latest failure that sets it (SendAcceptRq or ProcessAcceptRj);
        /// other failures, such as a socket that will not open, leave the previous text in place.
        /// </summary>
        public string LastError
        {
            get
            {
                return m_LastError;
            }
            set
            {
                m_LastError = value;
            }
        }

        /// <summary>
        /// Defaults taken from Global; both are written into the user information of every
        /// association request.
        /// </summary>
        private string m_ImplementationClass = LorbeRio.Common.Lib.Global.ImplementationClassUID;
        private string m_ImplementationVersion = LorbeRio.Common.Lib.Global.ImplementationVersionName;
        /// <summary>
        /// These AE titles apply only when the obsolete parameterless constructor is used.
        /// </summary>
        private string m_CalledApTitle = "AE_CALLED";
        private string m_CallingApTitle = "AE_CALLING";
        /// <summary>
        /// Keyed by presentation context id, odd numbers starting at 1; each value records the
        /// abstract syntax, its transfer syntaxes and whether the latest accept granted it.
        /// </summary>
        private System.Collections.Generic.Dictionary<Int32, AbstractSyntaxInfo> m_PresentationContexts = new System.Collections.Generic.Dictionary<Int32, AbstractSyntaxInfo>();
        private UInt16 m_ServerPort = 104;
        private string m_LastError = "";

        /// <summary>
        /// Leaves the AE titles at the field defaults AE_CALLING and AE_CALLED.
        /// </summary>
        [Obsolete("Deprecated. Use PDUUser(callingAeTitle,calledAeTitle) instead")]
        public PDUUser() : base("PDUUser")
        {
        }

        /// <summary>
        /// The calling title comes first in the parameter list, then the called title, which is the
        /// reverse of the assignment order below.
        /// </summary>
        public PDUUser(string callingAeTitle, string calledAeTitle) : base("PDUUser")
        {
            m_CalledApTitle = calledAeTitle;
            m_CallingApTitle = callingAeTitle;
        }

        /// <summary>
        /// Registers one presentation context with the next odd id: with two entries already
        /// present, the new one gets 2*2+1 = 5. Repeating an abstract syntax adds a second,
        /// separate context instead of replacing the first. Registration must come before
        /// ConnectViaSocket, which throws when there are none.
        /// </summary>
        public void RequestAbstractSyntax(string abstractSyntax, string transferSyntax)
        {
            if (m_PresentationContexts.Count > MaximumAbstractSyntaxes)
            {
                throw new System.ApplicationException("Too many abstract syntaxes requested");
            }
            Int16 id = (Int16)((m_PresentationContexts.Count * 2) + 1);
            m_PresentationContexts.Add(id, new AbstractSyntaxInfo(abstractSyntax, transferSyntax));
        }

        /// <summary>
        /// Same as the single-syntax overload, but the context offers every listed transfer syntax,
        /// which SendAcceptRq writes in array order.
        /// </summary>
        public void RequestAbstractSyntax(string abstractSyntax, string[] transferSyntaxes)
        {
            if (m_PresentationContexts.Count > MaximumAbstractSyntaxes)
            {
                throw new System.ApplicationException("Too many abstract syntaxes requested");
            }
            Int16 id = (Int16)((m_PresentationContexts.Count * 2) + 1);
            m_PresentationContexts.Add(id, new AbstractSyntaxInfo(abstractSyntax, transferSyntaxes));
        }

        /// <summary>
        /// Records a role request that takes effect in the next association request and makes
        /// ProcessAcceptAc require a matching answer from the peer.
        /// </summary>
        public void RequestScuScpRole(string sopClass, ScuScpRoleFlags roleFlags)
        {
            ScuScpRoleInfo info = new ScuScpRoleInfo();
            info.SopClass = sopClass;
            info.RoleFlags = roleFlags;
            m_ScuScpRoleInfo.Add(info);
        }

        /// <summary>
        /// Runs the release handshake under the instance lock. It sends A-RELEASE-RQ, then reads
        /// PDUs until a reply, an abort, a null PDU or an out-of-place association PDU ends the
        /// wait.
        /// </summary>
        public void Release()
        {
            lock (this)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                {
                    LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                        "PDUUser.Release",
                        "Releasing Client connection."));
                }
                try
                {
                    PDUBase pdu;

                    // The release request is sent before anything is read, so data PDUs still in
                    // flight from the peer are read and dropped by the loop below.
                    AReleaseRq rq = new AReleaseRq(Name);
                    TransmitPDU(rq);
                    for (; ; )
                    {
                        pdu = ReceivePDU(Name);
                        // A null PDU ends the wait without an error; the finally block still
                        // closes the connection.
                        if (pdu == null)
                        {
                            return;
                        }
                        switch (pdu.Type)
                        {
                            // Association PDUs are out of place during release, so the connection
                            // is closed without waiting further.
                            case PduType.AAssociateRq:
                                Abort("Unexpected AAssociateRq received during release. Aborting connection");
                                return;
                            case PduType.AAssociateAc:
                                Abort("Unexpected AAssociateAc received during release. Aborting connection");
                                return;
                            case PduType.AAssociateRj:
                                Abort("Unexpected AAssociateRj received during release. Aborting connection");
                                return;
                            case PduType.PDataTF:
								// do nothing. Non specific Service Classes may not send a response
								continue;
                            // A release request that crosses ours is not negotiated; the
                            // connection is simply closed.
                            case PduType.AReleaseRq:
                                Abort("AReleaseRq received during release. Aborting connection");
                                return;
                            // A release reply and a peer abort both end the handshake normally.
                            // PDU types not listed here fall out of the switch, and the loop reads
                            // again.
                            case PduType.AReleaseRp:
                                return;
                            case PduType.AAbortRq:
                                return;
                        }
                    }
                }
                catch (Exception e)
                {
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    {
                        LogMsg.Error(LogInfo.Subsystem, MsgHdr(
                            "PDUUser.Release",
                            "Unexpected exception caught during release. Aborting association"));
                        LogMsg.Error(LogInfo.Subsystem, e);
                    }
                    // A failure while sending or reading is logged and turned into a local close;
                    // the exception is not rethrown to the caller.
                    Abort("Unexpected exception caught during release. Aborting association");
                }
                finally
                {
                    // Runs on every path, including the early returns, so Close also runs after
                    // Abort has already called it.
                    Close();
                }
            }
        }

        /// <summary>
        /// Logs the reason and closes the local side; no abort PDU is sent to the peer.
        /// </summary>
        public void Abort(string reason)
        {
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
            {
                LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                    "PDUUser.Release",
                    String.Format("Aborting Client connection. Reason \"{0}\"", reason)));
            }
            Close();
        }

		/// <summary>
		/// The empty using block disposes SocketUser. The using statement skips Dispose on a null
		/// reference, so no socket is touched before the first connect. The property keeps its
		/// reference after disposal.
		/// </summary>
		public override void Close()
        {
            using (SocketUser)
            {
			}
			base.Close();
		}

        #region Provider Code

        /// <summary>
        /// Builds and sends the association request from the registered contexts and role requests.
        /// It returns true once the PDU has been passed to TransmitPDU; false makes DoAccept report
        /// Failed.
        /// </summary>
        private bool SendAcceptRq()
        {
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
            {
                LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                    "PDUUser.SendAcceptRq",
                    "Sending accept request."));
            }
            m_AssociateRq = new AAssociateRq(Name);
            if (m_PresentationContexts.Count < 0)
            {
                m_LastError = "At least one abstract syntax must be added to requested abstract syntax array.";
                return false;
            }

            // One request context is created per registered entry, each offering its transfer
            // syntaxes in their stored order.
            foreach (AbstractSyntaxInfo info in m_PresentationContexts.Values)
            {
                PresentationContextRq presContext = m_AssociateRq.NewPresentationContext();
                presContext.AbstractSyntax.UID = info.Name;

                foreach (String service in info.TransferSyntaxes)
                {
                    TransferSyntax transSyntax = presContext.NewTransferSyntax();
                    transSyntax.UID = service;
                }
            }

            // Fixed application context UID, written into every request along with the AE titles
            // and our implementation identifiers.
            m_AssociateRq.ApplicationContext.UID = "1.2.840.10008.3.1.1.1";
            m_AssociateRq.CalledApTitle = m_CalledApTitle;
            m_AssociateRq.CallingApTitle = m_CallingApTitle;
            m_AssociateRq.UserInformation.ImplementationClass.UID = m_ImplementationClass;
            m_AssociateRq.UserInformation.ImplementationVersion.UID = m_ImplementationVersion;
            // Our maximum PDV length is announced to the peer; ProcessAcceptAc later compares it
            // with the peer's value.
            m_AssociateRq.UserInformation.MaximumSubLength.MaximumLength = MaxWritePDVLength;

            // Optional SCU/SCP Role Negotiation support
            foreach (ScuScpRoleInfo info in m_ScuScpRoleInfo)
            {
                SCPSCURoleSelect role = m_AssociateRq.UserInformation.AddSCPSCURoleSelect();

                role.UID = info.SopClass;
                // Each flag becomes an explicit 0 or 1, so a role that was not asked for is sent
                // as 0 rather than left out. For example, AllowScpRole alone gives SCPRole 1 and
                // SCURole 0.
                if ((info.RoleFlags & ScuScpRoleFlags.AllowScpRole) == ScuScpRoleFlags.AllowScpRole)
                    role.SCPRole = 1;
                else
                    role.SCPRole = 0;

                if ((info.RoleFlags & ScuScpRoleFlags.AllowScuRole) == ScuScpRoleFlags.AllowScuRole)
                    role.SCURole = 1;
                else
                    role.SCURole = 0;
            }

            TransmitPDU(m_AssociateRq);

            return true;
        }

        /// <summary>
        /// Turns a reject PDU into LastError text and always returns Rejected. The reason is
        /// appended directly after the base message: source DicomULServiceProvider2 with reason
        /// 0x01 yields "DICOM Server rejected association request !Temporary Congestion". Sources
        /// or reasons not listed leave only the base message.
        /// </summary>
        private AssociationResults ProcessAcceptRj(AAssociateRj associateRj)
        {
            m_LastError = "DICOM Server rejected association request !";
            switch (associateRj.Source)
            {
                case AAssociateRj.Sources.DicomULServiceUser:
                    switch (associateRj.Reason)
                    {
                        case 0x01: m_LastError += "Service User No Reason Given"; break;
                        case 0x02: m_LastError += "Application Context Name Not Supported"; break;
                        case 0x03: m_LastError += "User Calling AETitle Not Recognized"; break;
                        case 0x07: m_LastError += "Called AETitle Not Recognized"; break;
                    }
                    break;
                case AAssociateRj.Sources.DicomULServiceProvider1:
                    switch (associateRj.Reason)
                    {
                        case 0x01: m_LastError += "No Reason Given"; break;
                        case 0x02: m_LastError += "Protocol Version Not Supported"; break;
                    }
                    break;
                case AAssociateRj.Sources.DicomULServiceProvider2:

                    switch (associateRj.Reason)
                    {
                        case 0x01: m_LastError += "Temporary Congestion"; break;
                        case 0x02: m_LastError += "Local Limit Exceeded"; break;
                    }
                    break;
            }

            if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
            {
                LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                    "PDUUser.ProcessAcceptRj",
                    String.Format("Accept was rejected. Reason {0}.", m_LastError)));
            }
            return AssociationResults.Rejected;
        }

        /// <summary>
        /// Interprets an accept PDU. It marks which registered contexts were granted, passes each
        /// granted one to AddAcceptedPresentationContext, checks the role answers, and may lower
        /// MaxWritePDVLength to the peer's limit.
        /// </summary>
        private AssociationResults ProcessAcceptAc(AAssociateAc associateAc)
        {
            // Flags are cleared first, so a context granted in an earlier association does not
            // count as granted now.
            foreach (AbstractSyntaxInfo info in m_PresentationContexts.Values)
            {
                info.Accepted = false;
            }

            int acceptCount = 0;
            foreach (PresentationContextAc pres in associateAc.PresentationContextArray)
            {
                Int16 contextId = pres.PresentationContextID;

                switch (pres.Result)
                {
                    case PresentationContextAc.ResultTypes.Acceptance:
                        // Only an accepted context must match a registered id; an unknown id there
                        // throws DicomProtocolError. Rejected contexts are never looked up.
                        if (!m_PresentationContexts.ContainsKey(contextId))
                        {
                            String error = String.Format("PDUUser.ProcessAcceptAc. Returned presentation context #{0} is invalid.",
                                contextId);
                            throw new DicomProtocolError(error);
                        }
                        AbstractSyntaxInfo info = m_PresentationContexts[contextId];
                        info.Accepted = true;

                        if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                        {
                            LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                                "PDUUser.ProcessAcceptAc",
                                String.Format("Requested presentation context #{0} was accepted.", contextId)));
                        }
                        acceptCount++;

						// Records the id with the abstract syntax and the single transfer syntax
						// the peer chose. This happens before the role checks, so the contexts
						// stay recorded even when the method later returns ScuScpRoleRejected.
						AddAcceptedPresentationContext(contextId, info.Name, pres.TransferSyntax.UID);
						break;

                    // The rejection results are only logged; the context simply stays marked as
                    // not accepted.
                    case PresentationContextAc.ResultTypes.UserRejection:
                        if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                        {
                            LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                                "PDUUser.ProcessAcceptAc",
                                "Requested Abstract Syntax #" + contextId.ToString() + "  denied. UserRejection!"));
                        }
                        break;

                    case PresentationContextAc.ResultTypes.NoReason:
                        if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                        {
                            LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                                "PDUUser.ProcessAcceptAc",
                                "Requested Abstract Syntax #" + contextId.ToString() + "  denied. NoReason!"));
                        }
                        break;

                    case PresentationContextAc.ResultTypes.AbstractSyntaxNotSupported:
                        if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                        {
                            LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                                "PDUUser.ProcessAcceptAc",
                                "Requested Abstract Syntax #" + contextId.ToString() + "  denied. AbstractSyntaxNotSupported!"));
                        }
                        break;

                    case PresentationContextAc.ResultTypes.TransferSyntaxesNotSupported:
                        if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                        {
                            LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                                "PDUUser.ProcessAcceptAc",
                                "Requested Abstract Syntax #" + contextId.ToString() + "  denied. TransferSyntaxesNotSupported!"));
                        }
                        break;
                    default:
                        if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
                        {
                            LogMsg.Warn(LogInfo.Subsystem, MsgHdr(
                                "PDUUser.ProcessAcceptAc",
                                "Requested Abstract Syntax #" + contextId.ToString() + "  unknown result code!"));
                        }
                        break;
                }
            }
            // When nothing was accepted, the role answers are never checked.
            if (acceptCount == 0)
            {
                LorbeRio.Logger.LogMsg.Warn(LogInfo.Subsystem, MsgHdr(
                    "PDUUser.ProcessAcceptAc",
                    "No abstract syntaxes were accepted"));
                return AssociationResults.NoAbstractSyntaxesAccepted;
            }

            // Count reversal roles processing
            if (associateAc.UserInformation.SCPSCURoleSelects.Count < m_ScuScpRoleInfo.Count)
            {
                // Returning fewer role items than were requested fails the association, even if
                // each returned item would pass the checks below.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
                {
                    LogMsg.Warn(LogInfo.Subsystem, MsgHdr(
                        "PDUUser.ProcessAcceptAc",
                        String.Format("Requested SCP Role Reversalcount mismatch. Sent {0} received {1}!",
                        m_ScuScpRoleInfo.Count,
                        associateAc.UserInformation.SCPSCURoleSelects.Count)));
                }
                return AssociationResults.ScuScpRoleRejected;
            }

            // Check if roles are accepted
            foreach (SCPSCURoleSelect role in associateAc.UserInformation.SCPSCURoleSelects)
            {
                // Each returned role item is compared with every request for the same SOP class. A
                // role that was asked for but answered with 0 fails the association. A role
                // granted without being asked, or a returned item whose UID matches no request, is
                // let through.
                foreach (ScuScpRoleInfo info in m_ScuScpRoleInfo)
                {
                    if (info.SopClass == role.UID)
                    {
                        if (role.SCPRole == 0 &&
                            (info.RoleFlags & ScuScpRoleFlags.AllowScpRole) == ScuScpRoleFlags.AllowScpRole)
                        {
                            if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
                            {
                                LogMsg.Warn(LogInfo.Subsystem, MsgHdr(
                                    "PDUUser.ProcessAcceptAc",
                                    String.Format("Requested SCP Role Reversal for SOP {0} failed!",
                                    role.UID)));
                            }
                            return AssociationResults.ScuScpRoleRejected;
                        }

                        if (role.SCURole == 0 &&
                            (info.RoleFlags & ScuScpRoleFlags.AllowScuRole) == ScuScpRoleFlags.AllowScuRole)
                        {
                            if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
                            {
                                LogMsg.Warn(LogInfo.Subsystem, MsgHdr(
                                    "PDUUser.ProcessAcceptAc",
                                    String.Format("Requested SCU Role Reversal for SOP {0} failed!",
                                    role.UID)));
                            }
                            return AssociationResults.ScuScpRoleRejected;
                        }
                    }
                }
            }

            // All is reported only when every registered context has Accepted set; one rejected
            // context among several lowers the result to Some.
            AssociationResults result = AssociationResults.AllAbstractSyntaxesAccepted;
            foreach (AbstractSyntaxInfo info in m_PresentationContexts.Values)
            {
                if (info.Accepted == false)
                {
                    result = AssociationResults.SomeAbstractSyntaxesAccepted;
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                    {
                        LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                            "PDUUser.ProcessAcceptAc",
                            "Requested Abstract Syntax " + info.Name + " was rejected!"));
                    }
                }
            }

            if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
            {
                string message = MsgHdr(
                    "PDUUser.ProcessAcceptAc",
                    String.Format("UserInformation.ImplementationClass '{0}'\r\n",
                    associateAc.UserInformation.ImplementationClass.UID),
                    String.Format("UserInformation.ImplementationVersion '{0}'\r\n",
                    associateAc.UserInformation.ImplementationVersion.UID),
                    String.Format("UserInformation.MaximumSubLength 0x{0}",
                    associateAc.UserInformation.MaximumSubLength.MaximumLength.ToString("X")));
                LogMsg.Info(LogInfo.Subsystem, message);
            }
            // Worked example: if we announce 16384 and the peer 8192, writes are limited to 8192.
            // If the peer sends 0, we keep 16384. If ours was 0, the peer's value is taken even
            // when it is also 0.
            UInt32 maxReadPDV = associateAc.UserInformation.MaximumSubLength.MaximumLength;

            // If our requested MaxPDVLength is 0, we do not place restrictions on the length of the PDV.
            // If remote requested MaxPDVLength is 0, then no restrictions are specified by the remote AE.
            if ((MaxWritePDVLength == 0) || (maxReadPDV != 0 && maxReadPDV < MaxWritePDVLength))
            {
                MaxWritePDVLength = maxReadPDV;
            }

            return result;
        }

        /// <summary>
        /// Runs the request/reply exchange on the stream already given to the base Processor.
        /// Exactly one PDU is read as the reply, and its type picks the interpretation.
        /// </summary>
        private AssociationResults DoAccept()
        {
            if (m_PresentationContexts.Count == 0)
            {
                throw new System.ApplicationException("LorbeRio.Common.Lib.PDU.PDUUser.ConnectViaSocket No Abstract Syntaxes have been requested!");
            }

            if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
            {
                LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                    "PduUser.ConnectViaSocket",
                    "Requesting association with server"));
            }

            if (!SendAcceptRq())
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                {
                    LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                        "PduUser.ConnectViaSocket",
                        "Association request failed"));
                }
                return AssociationResults.Failed;
            }
            // A null reply yields Failed without setting LastError.
            PDUBase pdu = ReceivePDU(Name);
            if (pdu == null)
            {
                return AssociationResults.Failed;
            }
            switch (pdu.Type)
            {
                case PduType.AAssociateAc:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                    {
                        LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                            "PduUser.ConnectViaSocket",
                            "Server accepted association"));
                    }
                    return ProcessAcceptAc((AAssociateAc)pdu);
                case PduType.AAssociateRj:
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                    {
                        LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                            "PduUser.ConnectViaSocket",
                            "Server rejected association"));
                    }
                    return ProcessAcceptRj((AAssociateRj)pdu);
            }
            // Any other PDU type, an abort included, ends up here and is reported as Failed.
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
            {
                LogMsg.Error(LogInfo.Subsystem, MsgHdr(
                    "PduUser.ConnectViaSocket",
                    "Server returned unknown PDU"));
            }
            return AssociationResults.Failed;
        }

        /// <summary>
        /// Opens a connection via a socket. The class SocketUser is an implementation of the System.Net.Sockets class
        /// </summary>
        /// <param name="socketConfig">The socketconfiguration describes the socket to be opened.</param>
        /// <returns>The AssociationResult describing the connection</returns>
        public AssociationResults ConnectViaSocket(SocketConfiguration socketConfig)
        {
            AssociationResults retVal;
            // The lock covers socket creation, the handshake and cleanup, so a concurrent connect
            // or Release on the same instance waits.
            lock (this)
            {
                if (m_PresentationContexts.Count == 0)
                {
                    throw new ApplicationException("LorbeRio.Common.Lib.PDU.PDUUser.ConnectViaSocket No Abstract Syntaxes have been requested!");
                }

                if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                {
                    LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                        "PduUser.ConnectViaSocket",
                        String.Format("Connecting to server '{0}' on port {1}",
                        socketConfig.IPAddress, socketConfig.Port)));
                }

                try
                {
                    // A new SocketUser is created for every connect attempt and stored in the
                    // property that Close later disposes.
                    SocketUser = new SocketUser();

                    try
                    {
                        // Failures to open the socket are logged and reported as Failed rather
                        // than thrown.
                        SocketUser.Open(socketConfig);
                    }
                    catch (Exception e)
                    {
                        if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                        {
                            LogMsg.Info(LogInfo.Subsystem, MsgHdr(
                                "PduUser.ConnectViaSocket",
                                String.Format("Failed Connecting to server '{0}' on port {1}. Reason {2}",
                                socketConfig.IPAddress, socketConfig.Port, e.Message)));
                        }
                        return AssociationResults.Failed;
                    }

                    // The base Processor is given the socket stream before DoAccept sends or
                    // receives anything.
                    base.Open(SocketUser.SocketStream);
                    retVal = DoAccept();
                }
                catch (Exception e)
                {
                    // An exception from opening the stream or from the handshake, including
                    // DicomProtocolError from ProcessAcceptAc, closes and drops the socket before
                    // it reaches the caller.
                    SocketUser.Close();
                    SocketUser = null;
                    throw e;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reads one complete message and requires its command field (0000,0100) to be a US element
        /// whose first value equals commandTag; any mismatch throws DicomProtocolError. For
        /// example, commandTag 5 passes only if that first value is 5. Association PDUs met while
        /// reading make ReceiveData close the connection and throw.
        /// </summary>
        public DCE.Sequence ExpectPDataTFPdu(UInt16 commandTag)
        {
            DCE.Sequence datasetReceived = ReceiveData();
            if (datasetReceived == null)
            {
                throw new DicomProtocolError("PDUUser.ExpectData. Received null data");
            }

            DCE.DataElementBase elReqCommandField = datasetReceived.FindElement(new DCE.DicomTag(0x0000, 0x0100));
            if (elReqCommandField == null)
            {
                throw new DicomProtocolError("Received response lacks a command field");
            }

            // The check compares the exact runtime type, so an element of any type other than
            // DCE.US, a subclass included, is refused.
            if (elReqCommandField.GetType() != typeof(DCE.US))
            {
                throw new DicomProtocolError("Received response command field of wrong type");
            }

            DCE.US usReqCommandField = (DCE.US)elReqCommandField;
            // An element with no values is refused before index 0 is read.
            if (usReqCommandField.Count <= 0)
            {
                throw new DicomProtocolError("Received response command field contains no data");
            }

            if (usReqCommandField[0] != commandTag)
            {
                throw new DicomProtocolError(String.Format("Received response command field tag {0} does not match expected {1}",
                    usReqCommandField[0].ToString(), commandTag.ToString()));
            }
            return datasetReceived;
        }

        /// <summary>
        /// Receives PDUs until a complete message has been assembled from PDataTF PDUs.
        /// Any association control PDU aborts the connection.
        /// </summary>
        /// <returns>The received message</returns>
        public DCE.Sequence ReceiveData()
        {
            // Reset runs once per call, before the first PDU, so whatever it clears is cleared per
            // message rather than per PDU.
            Reset();
            PDataTF pdu = null;
            for (; ; )
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                {
                    LogMsg.Trace(LogInfo.Subsystem, MsgHdr(
                        "PDUUser.ReceiveData",
                        "Waiting for PDU from client"));
                }

                PDUBase receivedPDU = ReceivePDU(Name);
                if (receivedPDU == null)
                {
                    throw new ApplicationException("PDUUser.ReceiveData received null PDU!");
                }
                // Every non-data PDU closes the connection and throws, so a peer release request
                // here gets no release reply. PDU types not listed fall out of the switch, and the
                // loop reads again.
                switch (receivedPDU.Type)
                {
                    case PduType.AReleaseRq:
                        Abort("AReleaseRq received. Aborting connection");
                        throw new DicomProtocolError("Connection shut down by AReleaseRq command");
                    case PduType.AAssociateRq:
                        Abort("Unexpected AAssociateRq received. Aborting connection");
                        throw new DicomProtocolError("Connection shut down by unexpected AAssociateRq command");
                    case PduType.AAssociateAc:
                        Abort("Unexpected AAssociateAc received. Aborting connection");
                        throw new DicomProtocolError("Connection shut down by unexpected AAssociateAc command");
                    case PduType.AAssociateRj:
                        Abort("Unexpected AAssociateRj received. Aborting connection");
                        throw new DicomProtocolError("Connection shut down by unexpected AAssociateRj command");
                    case PduType.AReleaseRp:
                        Abort("Unexpected AReleaseRp received. Aborting connection");
                        throw new DicomProtocolError("Connection shut down by unexpected AReleaseRp command");
                    case PduType.AAbortRq:
                        Abort("AAbortRq received. Aborting connection");
                        throw new DicomProtocolError("Connection shut down by AAbortRq command");
                    case PduType.PDataTF:
                        // Process the PDUs until we get a complete message
                        pdu = (PDataTF)receivedPDU;
                        // ProcessPDataTF returns true once the message is complete, and the
                        // Message assembled in the base class is returned. Until then the loop
                        // keeps reading PDUs.
                        if (ProcessPDataTF(pdu))
                        {
                            return Message;
                        }
                        break;
                }
            }
        }

        #endregion
    }
}

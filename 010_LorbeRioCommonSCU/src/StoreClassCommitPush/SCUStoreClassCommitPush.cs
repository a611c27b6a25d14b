/*
 * Runs a storage commitment push as a client. Commit sets the SOP class to UID_StorageCommit,
 * connects, and sends one N-ACTION whose data set is the request built earlier through
 * SetTransactionUID and AddSopInstance. It can then wait on the same connection for the peer's
 * N-EVENT-REPORT. ReceiveNReport reads that report into the inherited m_Response, checks its event
 * type and UIDs, and answers with a success reply. Failures in either step are logged and turned
 * into a Result value rather than thrown. Once Connect has returned, the connection is closed on
 * every path.
 */
using System;
using System.Collections.Generic;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.IOD.Module;
using StorageCommitmentRequest = LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest;
using LorbeRio.Common.SCU.NAction;
using LorbeRio.Common.Lib.Sockets;

namespace LorbeRio.Common.SCU.StoreClassCommitPush
{
public class SCUStoreClassCommitPush : SCUNAction
{
    /// <summary>
    /// Ordered by how far Commit got, so each value also means that every earlier step succeeded.
    /// </summary>
    public enum Result
    {
        NActionFailed        = 0,
        NActionCompleted     = 1,
        NEventReportCompleted= 2
    }

    const string UID_StorageCommit = "1.2.840.10008.1.20.1";

    const string UID_StorageCommitInstance = "1.2.840.10008.1.20.1.1";

    const ushort ActionCode_StoreCommit = 1;

    const ushort EventCode_StoreCommitSuccessfull = 1;
    const ushort EventCode_StoreCommitErrors      = 2;

    private CStorageCommitmentResult m_StorageCommitmentResult;

    CStorageCommitmentResult StorageCommitmentResult => m_StorageCommitmentResult;

    private List<string> m_SOPInstanceUIDs = new List<string>();

    /// <summary>
    /// Filled through SetTransactionUID and AddSopInstance before Commit, then sent as the N-ACTION
    /// data set. Nothing here clears it, so its items are sent again by any later Commit on the
    /// same object.
    /// </summary>
    private CStorageCommitmentRequest m_StorageCommitment = new CStorageCommitmentRequest();

    public SCUStoreClassCommitPush(string host, ushort port, TlsConfiguration tlsConfig, string callingAeTitle, string calledAeTitle) : base(host, port, tlsConfig, callingAeTitle, calledAeTitle)
    {
    }

    public void SetTransactionUID(string uid)
    {
        m_StorageCommitment.Set_TransactionUID(uid);
    }

    public void AddSopInstance(string sopClassUID, string sopInstanceUID)
    {
        // Each call appends a new item, so the same pair added twice is sent twice.
        StorageCommitmentRequest.ReferencedSOPSequence.Item item = m_StorageCommitment.ReferencedSOPSequence.Append();
        item.Set_ReferencedSOPClassUID(sopClassUID);
        item.Set_ReferencedSOPInstanceUID(sopInstanceUID);
    }

    public void ReceiveNReport()
    {
        // Overwrites the reply stored by SendNAction, so Response shows the event report once this
        // returns.
        m_Response = PDUUser.ExpectPDataTFPdu(0x100);
        if (m_Response == null)
        {
            throw new ApplicationException("SCUStoreClassCommitPush.ReceiveNReport. Null response");
        }
        NEventReportRq nEventReportRq = new NEventReportRq();
        nEventReportRq.Read(m_Response);
        switch (nEventReportRq.GetFirst_EventTypeID())
        {
            // Both event types take the same path, and the reply does not depend on whether the
            // report lists errors.
            case EventCode_StoreCommitSuccessfull:
            case EventCode_StoreCommitErrors:
                if (nEventReportRq.GetFirst_AffectedSOPClassUID() != UID_StorageCommit)
                {
                    throw new ApplicationException($"SCUStoreClassCommitPush.ReceiveNReport. Invalid AffectedSOPClassUID returned - {nEventReportRq.GetFirst_AffectedSOPClassUID()}");
                }
                if (nEventReportRq.GetFirst_AffectedSOPInstanceUID() != UID_StorageCommitInstance)
                {
                    throw new ApplicationException($"SCUStoreClassCommitPush.ReceiveNReport. Invalid AffectedSOPInstanceUID returned - {nEventReportRq.GetFirst_AffectedSOPInstanceUID()}");
                }
                NEventReportRsp nEventReportRsp = new NEventReportRsp();
                nEventReportRsp.Set_AffectedSOPClassUID(UID_StorageCommit);
                nEventReportRsp.Set_AffectedSOPInstanceUID(UID_StorageCommitInstance);
                // The reply echoes the report's own message id, not m_MessageId.
                nEventReportRsp.Set_MessageIDBeingRespondedTo(nEventReportRq.GetFirst_MessageID());
                nEventReportRsp.Set_Status(0);
                Sequence sequence = new Sequence();
                nEventReportRsp.Write(sequence);
                PDUUser.SendData(sequence);
                break;
            default:
                throw new ApplicationException($"SCUStoreClassCommitPush.ReceiveNReport. Invalid ActionTypeId returned - {nEventReportRq.GetFirst_EventTypeID()}");
        }
    }

    public Result Commit(bool waitForNEventReport)
    {
        // Set before Connect, and SendNAction later puts this class into the request.
        SOPClass = UID_StorageCommit;
        // Connect sits outside the try, so if it throws, the exception reaches the caller and
        // Close does not run.
        Connect();
        try
        {
            Result result = Result.NActionFailed;
            try
            {
                // The well-known instance UID is passed as the instance UID of the request.
                ushort actionCode = SendNAction(ActionCode_StoreCommit, UID_StorageCommitInstance, m_StorageCommitment);
                // A non-zero status is raised as an exception, so the catch below handles it the
                // same way as a failed send or receive.
                if (actionCode != 0)
                {
                    throw new ApplicationException($"SCUStoreClassCommitPush.Commit. NAction returned error code {actionCode}");
                }
            }
            catch (Exception exception)
            {
                if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
                {
                    Logger.LogMsg.Warn(LogInfo.Subsystem, exception);
                }
                // Returns NActionFailed, and the finally block still disconnects.
                return result;
            }
            result = Result.NActionCompleted;
            if (waitForNEventReport)
            {
                try
                {
                    ReceiveNReport();
                }
                catch (Exception exception2)
                {
                    if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
                    {
                        Logger.LogMsg.Warn(LogInfo.Subsystem, exception2);
                    }
                    // Returns NActionCompleted, because the N-ACTION had already succeeded before
                    // the report failed.
                    return result;
                }
                result = Result.NEventReportCompleted;
            }
            return result;
        }
        finally
        {
            // Runs on every return after Connect, including the early returns from both catch
            // blocks.
            Close();
        }
    }
}
}

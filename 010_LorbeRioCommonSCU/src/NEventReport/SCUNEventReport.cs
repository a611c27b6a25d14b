/*
 * Sends one DICOM N-EVENT-REPORT request, carrying a caller-chosen event type, and returns the
 * status from the reply. SendNEventReport builds the command from the event code, the SOP class
 * and the instance UID. It appends the data set, sends the request, then reads the reply and
 * checks it. The reply stays available through Response, and Close only disconnects.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.SCU.Common;
using LorbeRio.Common.Lib.Sockets;

namespace LorbeRio.Common.SCU.NEventReport
{
public class SCUNEventReport : SCUBaseSimple
{
    /// <summary>
    /// Replaced by each reply that is received. It stays an empty Sequence until the first send.
    /// </summary>
    private Sequence   m_Response = new Sequence();
    /// <summary>
    /// Starts at 1 and is reused for every report until MessageId is set.
    /// </summary>
    private ushort     m_MessageId = 1;

    public Sequence    Response => m_Response;

    public ushort      MessageId
    {
        get => m_MessageId;
        set => m_MessageId = value;
    }

    public SCUNEventReport(string host, ushort port, TlsConfiguration tlsConfig, string callingAeTitle, string calledAeTitle)
        : base(host, port, tlsConfig, callingAeTitle, calledAeTitle)
    {
    }

    public void Close()
    {
        Disconnect();
    }

    public ushort SendNEventReport(ushort eventCode, string sopInstance, IWriteable iod)
    {
        SelectPresentationContext();
        NEventReportRq nEventReportRq = new NEventReportRq();
        // The caller's event code is copied unchanged into the command, and nothing here checks
        // its value.
        nEventReportRq.Set_EventTypeID(eventCode);
        nEventReportRq.Set_AffectedSOPClassUID(m_SOPClass);
        nEventReportRq.Set_AffectedSOPInstanceUID(sopInstance);
        nEventReportRq.Set_MessageID(m_MessageId);
        Sequence sequence = new Sequence();
        nEventReportRq.Write(sequence);
        // The data set follows the command in the Sequence that is sent.
        iod.Write(sequence);
        PDUUser.SendData(sequence);
        m_Response = PDUUser.ExpectPDataTFPdu(33024);
        if (m_Response == null)
        {
            throw new ApplicationException("SCUNEventReport.SendNEventReport. Null response");
        }
        NEventReportRsp nEventReportRsp = new NEventReportRsp();
        nEventReportRsp.Read(m_Response);
        var status = nEventReportRsp.GetFirst_Status();
        // The id is compared only on a zero status. For example, a reply with status 0 and id 5,
        // while m_MessageId is 1, throws instead of returning 0.
        if (status == 0 && nEventReportRsp.GetFirst_MessageIDBeingRespondedTo() != m_MessageId)
        {
            throw new ApplicationException($"SCUNEventReport.SendNEventReport. Invalid MessageId returned - {nEventReportRsp.GetFirst_MessageIDBeingRespondedTo()}");
        }
        return status;
    }
}
}

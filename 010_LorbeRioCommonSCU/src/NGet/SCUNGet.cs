/*
 * Sends one DICOM N-GET request and returns the status from the peer's reply. SendNGet builds the
 * command from SOPClass and the instance UID and appends the caller's data set. It sends the
 * request and waits for the reply. The reply is stored so that callers can read the returned data
 * through Response.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.SCU.Common;
using LorbeRio.Common.Lib.Sockets;

namespace LorbeRio.Common.SCU.NGet
{
public class SCUNGet : SCUBaseSimple
{
    /// <summary>
    /// Starts at 1, and only MessageId changes it. Each request reuses it.
    /// </summary>
    private ushort     m_MessageId = 1;
    /// <summary>
    /// Holds the last reply, which is where any attributes the peer sent back can be read. It is
    /// empty before the first send.
    /// </summary>
    private Sequence   m_Response = new Sequence();

    public ushort      MessageId
    {
        get => m_MessageId;
        set => m_MessageId = value;
    }

    public Sequence    Response => m_Response;

    public SCUNGet
    (
        string host,
        ushort port,
        TlsConfiguration tlsConfig,
        string callingAeTitle,
        string calledAeTitle
    )
        : base(host, port, tlsConfig, callingAeTitle, calledAeTitle)
    {
    }

    public void Close()
    {
        Disconnect();
    }

    public ushort SendNGet
    (
        string sopInstance,
        IWriteable iod
    )
    {
        SelectPresentationContext();
        NGetRq nGetRq = new NGetRq();
        nGetRq.Set_RequestedSOPClassUID(SOPClass);
        nGetRq.Set_RequestedSOPInstanceUID(sopInstance);
        nGetRq.Set_MessageID(m_MessageId);
        Sequence sequence = new Sequence();
        nGetRq.Write(sequence);
        // The iod goes into the same Sequence after the command.
        iod.Write(sequence);
        PDUUser.SendData(sequence);
        m_Response = PDUUser.ExpectPDataTFPdu(33040);
        if (m_Response == null)
        {
            throw new ApplicationException("SCUNGet.SendNGet. Null response");
        }
        NGetRsp nGetRsp = new NGetRsp();
        nGetRsp.Read(m_Response);
        var status = nGetRsp.GetFirst_Status();
        // A non-zero status is returned without checking the id. A zero status with a mismatched
        // echoed id throws.
        if (status == 0 && nGetRsp.GetFirst_MessageIDBeingRespondedTo() != m_MessageId)
        {
            throw new ApplicationException($"SCUNGet.SendNGet. Invalid MessageId returned - {nGetRsp.GetFirst_MessageIDBeingRespondedTo()}");
        }
        return status;
    }
}
}

/*
 * Sends one DICOM N-SET request and returns the status from the reply. SendNSet writes the command
 * and the caller's data set into one Sequence and sends it. It then waits for the reply, keeps it
 * in m_Response and checks the echoed message id when the status is zero. Close only disconnects.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.SCU.Common;
using LorbeRio.Common.Lib.Sockets;

namespace LorbeRio.Common.SCU.NSet
{
public class SCUNSet : SCUBaseSimple
{
    /// <summary>
    /// Starts at 1, and only the MessageId setter changes it, so successive sends carry the same
    /// id.
    /// </summary>
    private ushort     m_MessageId = 1;
    /// <summary>
    /// Replaced by each reply. Before the first send it is an empty Sequence.
    /// </summary>
    private Sequence   m_Response = new Sequence();

    public ushort      MessageId
    {
        get => m_MessageId;
        set => m_MessageId = value;
    }

    public Sequence    Response => m_Response;

    public SCUNSet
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

    public ushort SendNSet
    (
        string sopInstance,
        IWriteable iod
    )
    {
        SelectPresentationContext();
        NSetRq nSetRq = new NSetRq();
        nSetRq.Set_RequestedSOPClassUID(m_SOPClass);
        nSetRq.Set_RequestedSOPInstanceUID(sopInstance);
        nSetRq.Set_MessageID(m_MessageId);
        Sequence sequence = new Sequence();
        nSetRq.Write(sequence);
        // The data set holding the attributes to set is written after the command, in the Sequence
        // that is sent.
        iod.Write(sequence);
        PDUUser.SendData(sequence);
        m_Response = PDUUser.ExpectPDataTFPdu(33056);
        if (m_Response == null)
        {
            throw new ApplicationException("SCUNSet.SendNSet. Null response");
        }
        NSetRsp nSetRsp = new NSetRsp();
        nSetRsp.Read(m_Response);
        var status = nSetRsp.GetFirst_Status();
        // Only a zero status has its id checked. Any other status is handed back unchanged.
        if (status == 0 && nSetRsp.GetFirst_MessageIDBeingRespondedTo() != m_MessageId)
        {
            throw new ApplicationException($"SCUNSet.SendNSet. Invalid MessageId returned - {nSetRsp.GetFirst_MessageIDBeingRespondedTo()}");
        }
        return status;
    }
}
}

/*
 * Sends one DICOM N-ACTION request as a service user over the connection handled by SCUBaseSimple,
 * and returns the status from the peer's reply. SendNAction writes the command and then the
 * caller's data set into one Sequence and sends it. It then waits for the reply, keeps it in
 * m_Response for the Response property and checks it. Close only disconnects.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.SCU.Common;
using LorbeRio.Common.Lib.Sockets;

namespace LorbeRio.Common.SCU.NAction
{
public class SCUNAction : SCUBaseSimple
{
    /// <summary>
    /// Protected so that subclasses can store their own received messages here. After each send it
    /// holds the last reply.
    /// </summary>
    protected Sequence m_Response = new Sequence();
    /// <summary>
    /// Starts at 1 and changes only through MessageId, so every request carries the same id until a
    /// caller sets a new one.
    /// </summary>
    private ushort     m_MessageId = 1;

    public Sequence    Response => m_Response;

    public ushort      MessageId
    {
        get => m_MessageId;
        set => m_MessageId = value;
    }

    public SCUNAction(string host, ushort port, TlsConfiguration tlsConfig, string callingAeTitle, string calledAeTitle)
      : base(host, port, tlsConfig, callingAeTitle, calledAeTitle)
    {
    }

    public void Close()
    {
        Disconnect();
    }

    public ushort SendNAction(ushort actionCode, string sopInstance, IWriteable iod)
    {
        SelectPresentationContext();
        NActionRq nActionRq = new NActionRq();
        nActionRq.Set_ActionTypeID(actionCode);
        nActionRq.Set_RequestedSOPClassUID(m_SOPClass);
        nActionRq.Set_RequestedSOPInstanceUID(sopInstance);
        nActionRq.Set_MessageID(m_MessageId);
        Sequence sequence = new Sequence();
        nActionRq.Write(sequence);
        // The data set follows the command in the same Sequence, so the command has to be written
        // first.
        iod.Write(sequence);
        PDUUser.SendData(sequence);
        m_Response = PDUUser.ExpectPDataTFPdu(33072);
        if (m_Response == null)
        {
            throw new ApplicationException("SCUNAction.SendNAction. Null response");
        }
        NActionRsp nActionRsp = new NActionRsp();
        nActionRsp.Read(m_Response);
        var status = nActionRsp.GetFirst_Status();
        // The echoed id is checked only when the status is zero, and a non-zero status is returned
        // as it is. For example, status 0 with id 2 against m_MessageId 1 throws.
        if (status == 0 && nActionRsp.GetFirst_MessageIDBeingRespondedTo() != m_MessageId)
        {
            throw new ApplicationException($"SCUNAction.SendNAction. Invalid MessageId returned - {nActionRsp.GetFirst_MessageIDBeingRespondedTo()}");
        }
        return status;
    }
}
}

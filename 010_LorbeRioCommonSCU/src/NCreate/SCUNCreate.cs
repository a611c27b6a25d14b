/*
 * Sends one DICOM N-CREATE request for the SOP class held by the base class and returns the status
 * from the reply. SendNCreate builds the command, appends the caller's data set and sends it. It
 * then waits for the reply and stores it so that Response exposes it afterwards. Close only
 * disconnects.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.SCU.Common;
using LorbeRio.Common.Lib.Sockets;

namespace LorbeRio.Common.SCU.NCreate
{
public class SCUNCreate : SCUBaseSimple
{
    /// <summary>
    /// Starts at 1, and only the MessageId setter changes it, so repeated sends reuse one id unless
    /// the caller changes it.
    /// </summary>
    private ushort     m_MessageId = 1;
    /// <summary>
    /// Replaced on each SendNCreate with the reply that was received. Before the first send it is
    /// an empty Sequence.
    /// </summary>
    private Sequence   m_Response = new Sequence();

    public ushort      MessageId
    {
        get => m_MessageId;
        set => m_MessageId = value;
    }

    public Sequence    Response => m_Response;

    public SCUNCreate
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

    public ushort SendNCreate(string sopInstance, IWriteable iod)
    {
        SelectPresentationContext();
        NCreateRq nCreateRq = new NCreateRq();
        nCreateRq.Set_AffectedSOPClassUID(m_SOPClass);
        nCreateRq.Set_AffectedSOPInstanceUID(sopInstance);
        nCreateRq.Set_MessageID(m_MessageId);
        Sequence sequence = new Sequence();
        nCreateRq.Write(sequence);
        // The data set is appended after the command, in the same Sequence that is sent as one
        // unit.
        iod.Write(sequence);
        PDUUser.SendData(sequence);
        m_Response = PDUUser.ExpectPDataTFPdu(33088);
        if (m_Response == null)
        {
            throw new ApplicationException("SCUNCreate.SendNCreate. Null response");
        }
        NCreateRsp nCreateRsp = new NCreateRsp();
        nCreateRsp.Read(m_Response);
        var status = nCreateRsp.GetFirst_Status();
        // A failing status is returned without checking the id, while a zero status whose echoed
        // id differs from m_MessageId throws.
        if (status == 0 && nCreateRsp.GetFirst_MessageIDBeingRespondedTo() != m_MessageId)
        {
            throw new ApplicationException($"SCUNCreate.SendNCreate. Invalid MessageId returned - {nCreateRsp.GetFirst_MessageIDBeingRespondedTo()}");
        }
        return status;
    }
}
}

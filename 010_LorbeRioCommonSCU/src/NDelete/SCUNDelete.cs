/*
 * Sends one DICOM N-DELETE request and returns the status the peer reports. SendNDelete selects a
 * presentation context and writes the command together with the caller's data set. It then waits
 * for the reply, parses it from m_Response and checks the message id. Response exposes the last
 * reply.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.SCU.Common;
using LorbeRio.Common.Lib.Sockets;

namespace LorbeRio.Common.SCU.NDelete
{
public class SCUNDelete : SCUBaseSimple
{
    /// <summary>
    /// Starts at 1, and only the property setter changes it. The same id goes into each request.
    /// </summary>
    private ushort     m_MessageId = 1;
    private Sequence   m_Response = new Sequence();

    public ushort      MessageId
    {
        get => m_MessageId;
        set => m_MessageId = value;
    }

    /// <summary>
    /// Holds the reply from the most recent SendNDelete. Before any send it is an empty Sequence.
    /// </summary>
    public Sequence    Response => m_Response;

    public SCUNDelete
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

    public ushort SendNDelete
    (
        string sopInstance,
        IWriteable iod
    )
    {
        SelectPresentationContext();
        NDeleteRq nDeleteRq = new NDeleteRq();
        // Reads the class through the SOPClass property, so the value set on the base object
        // before the call is the one sent.
        nDeleteRq.Set_RequestedSOPClassUID(SOPClass);
        nDeleteRq.Set_RequestedSOPInstanceUID(sopInstance);
        nDeleteRq.Set_MessageID(m_MessageId);
        Sequence sequence = new Sequence();
        nDeleteRq.Write(sequence);
        // The iod is written into the request Sequence right after the command, so a data set goes
        // out with the delete.
        iod.Write(sequence);
        PDUUser.SendData(sequence);
        m_Response = PDUUser.ExpectPDataTFPdu(33104);
        if (m_Response == null)
        {
            throw new ApplicationException("SCUNDelete.SendNDelete. Null response");
        }
        NDeleteRsp nDeleteRsp = new NDeleteRsp();
        nDeleteRsp.Read(m_Response);
        var status = nDeleteRsp.GetFirst_Status();
        // Only a zero status has its echoed id compared with m_MessageId. Any other status goes
        // back to the caller unchecked.
        if (status == 0 && nDeleteRsp.GetFirst_MessageIDBeingRespondedTo() != m_MessageId)
        {
            throw new ApplicationException($"SCUNDelete.SendNDelete. Invalid MessageId returned - {nDeleteRsp.GetFirst_MessageIDBeingRespondedTo()}");
        }
        return status;
    }
}
}

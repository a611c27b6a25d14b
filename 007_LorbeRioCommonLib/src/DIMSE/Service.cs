/*
 * Dispatches incoming DICOM DIMSE command messages for one association and tracks outgoing
 * requests that are waiting for responses. SendCommandAsyncResponse stamps each outgoing request
 * with a fresh message ID, files the caller's callback under that ID, and hands the request to the
 * PDU service; when ProcessMessage later receives a response naming that ID, the callback runs.
 * Incoming requests are matched by SOP class UID to a factory from SOPLoader, checked against the
 * abstract syntaxes the PDU service accepted, and handed to a freshly created SOP instance. Open
 * must supply the PDU service before any message flows, and each failure while processing an
 * incoming message becomes an error response sent back over that PDU service.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.SOP;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.PDU;

namespace LorbeRio.Common.Lib.DIMSE
{
  /// <summary>
  /// Summary description for Service.
  /// </summary>
  public class Service : IDisposable
  {
    /// <summary>
    /// Pairs the caller's callback with its opaque user data so both can be retrieved when the
    /// response carrying the matching message ID arrives.
    /// </summary>
    private struct AsyncResponseInfo
    {
      public Service.AsyncResponseDelegate    CallBack;
      public object                           UserData;
    }
    /// <summary>
    /// Receives the response's command field and the whole response message, together with the
    /// userData that was passed to SendCommandAsyncResponse.
    /// </summary>
    public delegate void AsyncResponseDelegate(Service dimseService, 
      ushort command, 
      DataElement.Sequence msg, 
      Object userData);

    /// <summary>
    /// Outstanding requests keyed by the message ID they were sent with; an entry lives until a
    /// non-pending response for that ID is processed.
    /// </summary>
    private Dictionary<int, AsyncResponseInfo>    m_AsyncResponses = new Dictionary<int, AsyncResponseInfo>();
    /// <summary>
    /// Factories already told of this association, used as both key and value, so that
    /// AssociationOpen runs once per factory and Dispose can call AssociationClose on each of them.
    /// </summary>
    private Hashtable             m_OpenSOPFactories = new Hashtable();

    /// <summary>
    /// Next candidate message ID; being a ushort, it wraps from 65535 to 0 on increment, so IDs are
    /// reused after 65536 requests.
    /// </summary>
    private ushort                m_NextMessageId = 1;
    /// <summary>
    /// A new random GUID per Service instance, exposed as AssociationGuid.
    /// </summary>
    private Guid                  m_AssociationGuid = Guid.NewGuid();
    private SopData               m_SopData = new SopData();

    public Guid        AssociationGuid   { get { return m_AssociationGuid; } }
    private PDUService    m_PduService;
    public PDUService     PduService   { get { return m_PduService; } }
    public SopData        SopData         { get { return m_SopData; } }
    public string      CallingApTitle   { get { return PduService.CallingApTitle; } }
    public string      CalledApTitle   { get { return PduService.CalledApTitle; } }

    public Service()
    {
    }
    
    ~Service() 
    {
       Dispose();
    }
    

    /// <summary>
    /// Suppressing finalization keeps the finalizer from running the factory close loop a second
    /// time after an explicit Dispose.
    /// </summary>
    public void Dispose()
    {	
      Dispose(true);
      GC.SuppressFinalize(this);
    }	
    
    /// <param name="pduService"></param>
    public void Open(PDUService pduService)
    {
      // Every send and receive path below dereferences this field, so Open must be called before
      // SendCommandAsyncResponse or ProcessMessage.
      m_PduService = pduService;
    }
    
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
      // Runs whether disposing is true or false, so the finalizer path also notifies factories;
      // the table is cleared afterwards so a repeated Dispose finds nothing to close.
      foreach (ISOPFactory factory in m_OpenSOPFactories.Values)
      {
          factory.AssociationClose(this);
      }
      m_OpenSOPFactories.Clear();
    }

    /// <param name="request"></param>
    /// <param name="callBack"></param>
    /// <param name="userData"></param>
    public void SendCommandAsyncResponse(
      Sequence request,
      AsyncResponseDelegate callBack,
      Object userData)
    {
      ushort msgID = 0;

      lock (this)
      {
        // Skips any ID still awaiting a response, which matters once the counter has wrapped; for
        // example, if ID 5 is still pending when the counter reaches 5, this request gets 6.
        do
        {
          msgID = m_NextMessageId++;
        } while (m_AsyncResponses.ContainsKey(msgID));
        AsyncResponseInfo asyncResponseInfo = new AsyncResponseInfo();
        asyncResponseInfo.CallBack = callBack;
        asyncResponseInfo.UserData = userData;
        m_AsyncResponses.Add(msgID, asyncResponseInfo);
      }

      try
      {
        // Replace overwrites any MessageID element the caller already put in the request, so the
        // ID always matches the key registered above.
        request.Add(new US(DicomTag.MessageID, msgID), 
          Sequence.DupFlag.Replace);
        m_PduService.SendData(request);
      }
      catch (System.Exception exp)
      {
        // Unregisters the ID when sending fails, so no callback is left waiting for a response
        // that cannot arrive; the exception is then passed on to the caller.
        m_AsyncResponses.Remove(msgID);
        throw exp;
      }
    }

    /// <param name="dMsg"></param>
    /// <exception cref="DicomException"></exception>
    private void DoProcessMessage(Sequence dMsg)
    {
      ushort commandField = 0;
      ISOPFactory sopFactory = null;
      ISOP dSOPImplementation = null;
      string sopUID = null;

      try
      {
        // Lock access to this structure
        lock (this)
        {
            // read command type
            DataElementBase de = dMsg.FindElement(DicomTag.CommandField);
            // A message without a CommandField cannot be routed at all; the exception is turned
            // into an error response by ProcessMessage.
            if (de == null)
            {
              string Msg = string.Format("DICOM CommandField is missing");
              throw DicomException.FailMissingAttribute(DicomTag.CommandField, Msg);
            }
            de.ValidateCount(1);
            US deUS = (US)de;

            // The command field decides both how the message is routed and which SOP class UID
            // element is read below.
            commandField = deUS[0];

            UI deUI;
            switch (commandField)
            {
              // Responses
              case Commands.CEchoRSP:
              case Commands.CFindRSP:
              case Commands.CGetRSP:
              case Commands.CMoveRSP:
              case Commands.CStoreRSP:
              case Commands.NActionRSP:
              case Commands.NCreateRSP:
              case Commands.NDeleteRSP:
              case Commands.NEventReportRSP:
              case Commands.NGetRSP:
              case Commands.NSetRSP:
              {
                  // This is basically internal service based pairing of a response to a request
                  de = dMsg.FindElement(DicomTag.MessageIDBeingRespondedTo);
                  // Responses are not routed to a SOP factory; they are matched to the request
                  // that was sent with the same message ID.
                  if (de == null  ||
                    de.Count  <  1)
                    throw DicomException.FailMissingAttribute(DicomTag.MessageIDBeingRespondedTo, "MessageIDBeingRespondedTo missing");
                  ushort msgID = ((US)de)[0];
                  // An ID that was never issued, or whose final response has already been handled,
                  // is rejected here.
                  if (!m_AsyncResponses.ContainsKey(msgID))
                    throw DicomException.FailInvalidAttributeValue(DicomTag.MessageIDBeingRespondedTo, "MessageIDBeingRespondedTo unknown");

                  AsyncResponseInfo asyncResponseInfo = m_AsyncResponses[msgID];
                  // The entry is removed before the callback once a final (non-pending) response
                  // arrives, so each ID gets at most one final answer.
                  // The callback runs while the lock is held.
                  bool pending = false;
                  DataElementBase deStatus = dMsg.FindElement(DicomTag.Status);
                  if (deStatus != null && deStatus.Count > 0)
                  {
                    ushort status = ((US)deStatus)[0];
                    // Statuses 0xFF00 and 0xFF01 are the DICOM Pending codes, so a C-FIND that
                    // streams several matches keeps its entry until the last, non-pending
                    // response.
                    pending = (status == 0xFF00 || status == 0xFF01);
                  }
                  if (!pending)
                    m_AsyncResponses.Remove(msgID);

                  // Invoke Response callback
                  asyncResponseInfo.CallBack(this, commandField, dMsg, asyncResponseInfo.UserData);
              }
              // Returning here skips the SOP lookup entirely; the finally block finds no SOP
              // instance to close.
              return;

              // Leaves sopUID null, as does any command field not listed in this switch, so the
              // lookup below finds no factory and the message ends in a SOP-class-not-supported
              // exception.
              case Commands.CCancelRQ:
              break;
              
              case Commands.NGetRQ:
              case Commands.NSetRQ:
              case Commands.NActionRQ:
              case Commands.NDeleteRQ:
              {
                  // These N-service requests name their SOP class in RequestedSOPClassUID rather
                  // than AffectedSOPClassUID.
                  de = dMsg.FindElement(DicomTag.RequestedSOPClassUID);
                  if (de == null)
                  {
                      throw DicomException.FailMissingAttribute(DicomTag.RequestedSOPClassUID, "RequestedSOPClassUID missing");
                  }
                  de.ValidateCount(1);
                  deUI = (UI)de;
                  sopUID = deUI[0];
              }
              break;

              case Commands.CEchoRQ:
              case Commands.NCreateRQ:
              case Commands.NEventReportRQ:
              case Commands.CMoveRQ:
              case Commands.CGetRQ:
              case Commands.CStoreRQ:
              case Commands.CFindRQ:
              {
                  de = dMsg.FindElement(DicomTag.AffectedSOPClassUID);
                  if (de == null)
                  {
                      throw DicomException.FailMissingAttribute(DicomTag.AffectedSOPClassUID, "AffectedSOPClassUID missing");
                  }
                  de.ValidateCount(1);
                  deUI = (UI)de;
                  sopUID = deUI[0];
              }
              break;
            }

            if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Info))
                LorbeRio.Logger.LogMsg.Info(LogInfo.Subsystem, "{0}. Received DIMSE command. SOP \"{1}\"", m_PduService.Name, sopUID);

            // Find SOP factory
            if (sopUID != null)
            {
                // The factory is chosen solely by the SOP class UID taken from the message.
                sopFactory = LorbeRio.Common.Lib.SOP.SOPLoader.GetSOPFactory(sopUID);
            }
            if (sopFactory == null)
            {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Warn))
                   LorbeRio.Logger.LogMsg.Warn(LogInfo.Subsystem, "SOP Class \"{0}\" not supported", sopUID);
                throw DicomException.SOPClassNotSupported(sopUID, "SOP Class not supported");
            }

            // Check SOP has been negotiated
            bool Ok = false;
            // Linear scan for an exact match against the abstract syntaxes accepted during
            // association negotiation; a supported class that was not negotiated is still refused.
            foreach (string AbstractSyntax in m_PduService.AccceptedAbstractSyntaxes)
            {
                if (AbstractSyntax.CompareTo(sopUID) == 0)
                {
                    Ok = true;
                    break;
                }
            }
            if (!Ok)
            {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Warn))
                   LorbeRio.Logger.LogMsg.Warn(LogInfo.Subsystem, "Requested SOP Class \"{0}\" was not negotiated", sopUID);
                throw DicomException.SOPClassNotSupported(sopUID, "Requested SOP Class was not negotiated");
            }
        }

        // Open SOP Factory (If it hasn't been opened already)
        if (m_OpenSOPFactories[sopFactory] == null)
        {
            // Runs outside the lock, after validation has passed, the first time this association
            // uses this factory; later messages for the same factory skip it.
            sopFactory.AssociationOpen(this);
            m_OpenSOPFactories.Add(sopFactory, sopFactory);
        }

        // Create SOP implementation to process command
        dSOPImplementation = sopFactory.CreateSOP(this, sopUID);
        // A factory may return null, in which case the message is silently not processed and no
        // response is sent from here.
        if (dSOPImplementation != null)
        {
            if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Info))
               LorbeRio.Logger.LogMsg.Info(LogInfo.Subsystem, "{0}. Starting processing of DIMSE command. SOP \"{1}\"", m_PduService.Name, sopUID);

            // Process Command
            // ---------------
            dSOPImplementation.ProcessDicomMessage(this, commandField, dMsg);
            // ---------------

            if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Info))
               LorbeRio.Logger.LogMsg.Info(LogInfo.Subsystem, "{0}. Completed processing of DIMSE command. SOP \"{1}\"", m_PduService.Name, sopUID);
        }

      }
      finally
      {
        // Close SOP instance
        if (dSOPImplementation != null)
        {
            // Runs in finally so the SOP instance is closed even when ProcessDicomMessage throws;
            // the exception then continues to ProcessMessage.
            dSOPImplementation.Close();
            dSOPImplementation = null;
        }
      }
    }

    public void ProcessMessage(Sequence dMsg)
    {
      try
      {
        // Every exception from parsing, routing or SOP processing is caught below and answered
        // with a DIMSE error response instead of propagating to the caller.
        DoProcessMessage(dMsg);
      }
      catch (DicomException dicomException)
      {
        // A DicomException already carries the specific response to send, such as a
        // missing-attribute or unsupported-SOP-class failure.
        if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
        {
           LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, "DIMSE.ProcessMessage. DIMSEException caught processing command. Reason: '{0}'", dicomException.Message);
           LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, dicomException);
        }

        // Send response
        m_PduService.SendData(dicomException.Response);
      }
      catch (System.ApplicationException exp)
      {
        // Exceptions that are not DicomExceptions have no response of their own, so a generic
        // processing-failure response is built for them.
        DicomException dicomException = DicomException.FailProcessingError("Unexception exception caught");
        if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
        {
           LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, "Application exception caught processing command. Reason \"{0}\"", exp.Message);
           LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, exp);
        }

        // Send response
        m_PduService.SendData(dicomException.Response);
      }
      catch (System.Exception exp)
      {
        // Last-resort handler; the reply is the same generic processing failure, with only the
        // logged text telling it apart from the previous case.
        DicomException dicomException = DicomException.FailProcessingError("Unexception system exception caught");
        if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
        {
           LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, "System exception caught processing command. Reason \"{0}\"", exp.Message);
           LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, exp);
        }

        // Send response
        m_PduService.SendData(dicomException.Response);
      }
    }
  }
}

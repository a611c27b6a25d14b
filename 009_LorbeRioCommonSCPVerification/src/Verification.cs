using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.PDU;
using LorbeRio.Common.Lib.SOP;

using LorbeRio.Logger;

namespace LorbeRio.Common.SCPVerification
{
	/// <summary>
	/// DICOM verification service, (the DICOM echo)
	/// </summary>
	public class Verification : ISOP
	{
		public Verification()
		{
		}

		/// <summary>
		/// Implement SOP close
		/// </summary>
		public void Close()
		{
		}

		/// <summary>
		/// Implement SOP open
		/// </summary>
		public void Open()
		{
		}

		/// <summary>
		/// Return true if the specified command is supported
		/// </summary>
		public bool SupportsCommand(ushort command)
		{
			// Only C-ECHO requests are accepted; every other command is refused here and throws in
			// ProcessDicomMessage.
			if (command == (ushort)Commands.CEchoRQ)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Process c-echo request.
		/// </summary>
		protected void DoCEchoRQ(Sequence msg, PDUService pduService)
		{
			// Extract C-Echo request parameters
			CEchoRq CEchoRq = new CEchoRq();
			CEchoRq.Read(msg);

			// Send echo response
			Sequence seq = new Sequence();
			CEchoRsp rsp = new CEchoRsp();

			// The response echoes the request's affected SOP class and message ID so the peer can
			// match it to the request it sent.
			rsp.Set_AffectedSOPClassUID(CEchoRq.GetFirst_AffectedSOPClassUID());
			rsp.Set_MessageIDBeingRespondedTo(CEchoRq.GetFirst_MessageID());
			// Status 0 is always sent, since an echo has no other outcome to report.
			rsp.Set_Status(0); // success -- only thing we can say
			rsp.Write(seq);
			// Replies on the same PDU service the request arrived on.
			pduService.SendData(seq);
		}

		// ISOP methods
		/// <summary>
		/// Process a specified message. Throws when the command is not supported.
		/// </summary>
		public void ProcessDicomMessage(Service service, ushort command, Sequence msg)
		{
			// Level checks come before each log call so the message and its arguments are only
			// built when that level is enabled.
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				LogMsg.Trace(LogInfo.Subsystem, "Processing DICOM command started");
			}

			switch (command)
			{
				case (ushort)Commands.CEchoRQ:
					{
						if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
						{
							LogMsg.Trace(LogInfo.Subsystem, "Processing CEchoRQ command");
						}
                        DoCEchoRQ(msg, service.PduService);
					}
					break;
				default:
					{
						if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
						{
							LogMsg.Warn(LogInfo.Subsystem, "Unknown command {0} received", command.ToString());
						}
						// Throws after logging, so the command is never silently ignored and the
						// caller decides how to reject it.
						throw new ApplicationException("Verification.ProcessDicomMessage Unimplemented command");
					}
			}

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				LogMsg.Trace(LogInfo.Subsystem, "Processing DICOM command completed");
			}
		}
	}
}

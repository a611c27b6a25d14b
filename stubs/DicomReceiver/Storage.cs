// Stand-in (part of the DicomReceiver stand-in, see Program.cs): the storage SCP, in 009's
// Verification pattern. It answers C-STORE and stores each object through 016's StorageManager
// into the local database folder that the program's settings name, as an import stores it.
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.SOP;
using Reviewer.Common.Storage;

namespace DicomReceiver
{
	public class Storage : ISOP
	{
		public void Close()
		{
		}

		public void Open()
		{
		}

		public bool SupportsCommand(ushort command)
		{
			return command == (ushort)Commands.CStoreRQ;
		}

		public void ProcessDicomMessage(Service service, ushort command, Sequence msg)
		{
			if (command != (ushort)Commands.CStoreRQ)
			{
				throw new ApplicationException("Storage.ProcessDicomMessage Unimplemented command");
			}
			CStoreRq rq = new CStoreRq();
			rq.Read(msg);
			// The data set is what is stored: the message less its command group.
			msg.DeleteGroup(Groups.CommandGroup);
			StorageManager.LocalDataStore.Store(msg, rq.GetFirst_AffectedSOPClassUID(), rq.GetFirst_AffectedSOPInstanceUID(), service.CallingApTitle);

			CStoreRsp rsp = new CStoreRsp();
			rsp.Set_AffectedSOPClassUID(rq.GetFirst_AffectedSOPClassUID());
			rsp.Set_AffectedSOPInstanceUID(rq.GetFirst_AffectedSOPInstanceUID());
			rsp.Set_MessageIDBeingRespondedTo(rq.GetFirst_MessageID());
			rsp.Set_Status(0);
			Sequence seq = new Sequence();
			rsp.Write(seq);
			service.PduService.SendData(seq);
		}
	}
}

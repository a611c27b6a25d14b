/*
 * Checks whether a remote DICOM node answers a C-ECHO. Open negotiates an association that offers
 * the verification SOP class with each required transfer syntax, Verify sends one echo request and
 * reads the reply, and Close disconnects. Verify works on an association that is already open, or
 * opens and closes one itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.PDU;
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Common.SCU.Common;

using Reviewer.Common.Storage;
using Reviewer.Localization;

namespace Reviewer.Helpers
{
    public class SCUVerify : SCUBase
    {
        bool successFlag;
        bool openFlag;
        string sopClass;

        public string SOPClass
        {
            get { return sopClass; }
        }

        public SCUVerify(string host, ushort port, string callingAeTitle, string calledAeTitle)
            : base(host, port, new TlsConfiguration(), callingAeTitle, calledAeTitle)
        {
            // DICOM Verification SOP Class UID, used both for the proposed presentation contexts
            // and as the echo's affected SOP class.
            sopClass = "1.2.840.10008.1.1";
        }

        public void Open()
        {

            List<ASInfo> asInfos = new List<ASInfo>();
            foreach (string currTransferSyntax in DicomStreamManager.RequiredTransferSyntaxes())
                asInfos.Add(new ASInfo(sopClass, currTransferSyntax));

            base.Connect(asInfos, null);

            openFlag = true;
        }

        public void Close()
        {
            openFlag = false;
            base.Disconnect();
        }

        /// <summary>
        /// Returns true only when the peer answers with status zero; any exception, including a
        /// connection failure, gives false. An association opened here is closed in finally, but
        /// one opened earlier through Open stays open.
        /// </summary>
        public bool Verify()
        {
            bool openedHere = !openFlag;
            try
            {
                if (openedHere)
                    Open();
                successFlag = false;

                sendCEcho();


                return successFlag;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (openedHere)
                    Close();
            }


        }
        private void sendCEcho()
        {
            CEchoRq echoRequest = new CEchoRq();
            CEchoRsp echoResponse = new CEchoRsp();
            echoRequest.Set_AffectedSOPClassUID(sopClass);
            echoRequest.Set_MessageID((ushort)(1));
            Sequence sqRequest = new LorbeRio.Common.Lib.DataElement.Sequence();
            echoRequest.Write(sqRequest);

            // Throws if no presentation context for this SOP class can be selected; Verify turns
            // that into false.
            if (!PDUUser.SelectPresentationContext(this.sopClass, DicomStreamManager.TransferSyntaxes()))
                throw new ApplicationException("Required presentation context for " + sopClass + " not negotiated");

            PDUUser.SendData(sqRequest);

            // The loop body returns after reading one response, so at most one reply is read. If
            // the stop flag is already set, nothing is read and successFlag stays false.
            while (!this.m_StopFlag)
            {
                Sequence sqResponse = base.PDUUser.ExpectPDataTFPdu((ushort)32816);
                echoResponse.Read(sqResponse);
                if (echoResponse.Status.Count < 1 || echoResponse.Status == null)
                    throw new Exception("Invalid SCP response");

                if (echoResponse.Status[0] == 0)
                    successFlag = true;


                return;
            }
        }
    }
}

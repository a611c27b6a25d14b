// Stand-in for an outside DICOM storage receiver (the move destination that the program's General
// page AE names), which no registry serves: it hosts 003's Local as a caller of the library does,
// on a configuration folder (the first argument, by default ReceiverConfig beside this program)
// that holds the listening port, the AE title (aptitles) and Assemblies/*.xml naming 009's
// Verification SCP and this receiver's storage SCP (StorageMgr), which stores into the program's
// local store.
using System;
using System.Threading;
using LorbeRio.Common.DCommon;
using LorbeRio.Common.Lib;

namespace DicomReceiver
{
    static class Program
    {
        static int Main(string[] args)
        {
            Local local = new Local();
            if (!local.Open("DicomReceiver", args.Length > 0 ? args[0] : "{ApplicationBase}/ReceiverConfig", false))
            {
                Console.Error.WriteLine("The receiver's configuration could not be opened");
                return 1;
            }
            Console.WriteLine("DicomReceiver: listening on the ports of " + Global.ConfigDir);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

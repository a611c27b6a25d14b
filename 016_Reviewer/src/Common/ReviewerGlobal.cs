/*
 * Keeps process-wide state in static members. Start creates the WMIVolumeWatcher that other code
 * reads through VolumeWatcher, and Stop disposes and clears it, so VolumeWatcher is null before
 * Start and after Stop. DiscTypeToString turns a DiscType into its display label.
 */
using System.Management;


using System.ServiceProcess;

using Reviewer.Common.IO;
using Reviewer.Common;
using Reviewer.DataStructure;

namespace Reviewer.Common
{
    public static class ReviewerGlobal
    {
        static ReviewerGlobal()
        {

        }
        
        public static WMIVolumeWatcher VolumeWatcher;


        public const string StorageCommitEventName = "Reviewer.SCPStorageCommit.StorageCommitEvent";
        public static void Start()
        {
            // Assigns a fresh watcher on each call.
            VolumeWatcher = new WMIVolumeWatcher();
        }

        public static void Stop()
        {
            // Any exception from Dispose is swallowed so shutdown goes on. The null check lets
            // Stop run before Start or a second time.
            try
            {
                if(VolumeWatcher != null)
                {
                    VolumeWatcher.Dispose();
                    VolumeWatcher = null;
                }
            }
            catch { }
        }

        public static string DiscTypeToString(DiscType type)
        {
            switch(type)
            {
                case DiscType.CD_R:
                    return "CD-R";
                case DiscType.CD_RW:
                    return "CD-RW";
                case DiscType.DVD_Plus_R:
                    return "DVD+R";
                case DiscType.DVD_Plus_R_DL:
                    return "DVD+R DL";
                case DiscType.DVD_Plus_RW:
                    return "DVD+RW";
                case DiscType.DVD_R:
                    return "DVD-R";
                case DiscType.DVD_R_DL:
                    return "DVD-R DL";
                case DiscType.DVD_RW:
                    return "DVD-RW";
                // Any DiscType not listed above yields "UNKNOWN" rather than throwing.
                default:
                    return "UNKNOWN";
            }
        }
    }
}

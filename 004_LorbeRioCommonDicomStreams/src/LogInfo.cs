/*
 * Holds one static log subsystem, named for this namespace, which the DicomStreams code reaches
 * through LogInfo.Subsystem.
 */
namespace LorbeRio.Common.DicomStreams
{
    //*************************** LogInfo ***************************
    class LogInfo
    {
        internal static LorbeRio.Logger.LogSubsystem Subsystem { get { return s_SubSystem; } }
        private static LorbeRio.Logger.LogSubsystem s_SubSystem = new LorbeRio.Logger.LogSubsystem("LorbeRio.Common.DicomStreams", "Logs LorbeRio.Common.DicomStreams");
    }
}

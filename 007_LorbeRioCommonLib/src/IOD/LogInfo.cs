/*
 * Exposes one shared static log subsystem for code in the IOD namespace.
 */
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD
{
    class LogInfo
    {
        static LogSubsystem s_SubSystem = new LogSubsystem("LorbeRio.Common.Lib.IOD", "Logs DICOM IOD layer");

        internal static LogSubsystem Subsystem { get { return s_SubSystem; } }
    }
}

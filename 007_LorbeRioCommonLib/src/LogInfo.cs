using LorbeRio.Logger;

namespace LorbeRio.Common.Lib
{
    /// <summary>
    /// Class for subsystem logging information
    /// </summary>
    class LogInfo
    {
        /// <summary>
        /// Logging subsystem for the library root namespace, created once.
        /// </summary>
        private static LogSubsystem s_SubSystem = new LogSubsystem("LorbeRio.Common.Lib", "Logs LorbeRio.Common.Lib");
        internal static LogSubsystem Subsystem { get { return s_SubSystem; } }
    }
}

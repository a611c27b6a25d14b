using LorbeRio.Logger;
namespace LorbeRio.Common.DCommon
{
    internal class LogInfo
    {
        /// <summary>
        /// Subsystem for logging messages in this DLL
        /// </summary>
        private static LogSubsystem s_SubSystem = new LogSubsystem("LorbeRio.Common.DCommon", "Logs LorbeRio.Common.DCommon classes");
        /// <summary>
        /// One shared subsystem that classes in this namespace check before logging.
        /// </summary>
        internal static LogSubsystem Subsystem
        {
            get
            {
                return s_SubSystem;
            }
        }
    }
}

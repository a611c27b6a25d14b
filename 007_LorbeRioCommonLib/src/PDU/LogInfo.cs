/*
 * Holds one static log subsystem for this namespace, created on first use, which callers check for
 * a level before writing messages.
 */
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.PDU
{
    class LogInfo
    {
        #region Private Members
        private static LogSubsystem s_SubSystem = new LogSubsystem("LorbeRio.Common.Lib.PDU", "Logs DICOM PDU protocol layer, including all input and output DICOM PDU's");
        #endregion Private Members

        #region Public Properties
        internal static LogSubsystem Subsystem
        {
            get { return s_SubSystem; }
        }
        #endregion Public Properties
    }
}

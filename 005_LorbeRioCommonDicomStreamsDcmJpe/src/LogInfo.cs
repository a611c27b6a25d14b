namespace LorbeRio.Common.DicomStreams.DcmJpeg {
  using LorbeRio.Logger;

  // Contains the Subsystem that is used to log messages for this DLL
  internal class LogInfo {
    /// <summary>
    /// One subsystem is created per load and shared by every writer in this module.
    /// </summary>
    static private LogSubsystem s_SubSystem = new LogSubsystem("LorbeRio.Common.DicomStreams.DcmJpeg", "Logs LorbeRio.Common.DicomStreams.DcmJpeg");
    internal static LogSubsystem Subsystem {
      get {
        return s_SubSystem;
      }
    }
  }
}

/*
 * Holds the single static log subsystem that the OpenJPEG writer's callbacks check and log to.
 */
using LorbeRio.Logger;

namespace LorbeRio.Common.DicomStreams.OpenJPEG
{
	public class LogInfo
	{
		public static LogSubsystem Subsystem = new LogSubsystem("Lorberio.Common.DicomStreams.OpenJPEG", "Logs Lorberio.Common.DicomStreams.OpenJPEG classes");

		public LogInfo()
		{ }
	}

}

using LorbeRio.Logger;
using System;

namespace LorbeRio.Common.Lib.Sockets {
/// <summary>
/// Class that describes the DicomLib Environment for debugging purposes
/// </summary>
internal class LogInfo  {
	// - data definitions
	static private LogSubsystem s_SubSystem = 
		new LogSubsystem("LorbeRio.Common.Lib.Sockets","Logs DICOM SOCKET protocol layer, including all input and output socket packets");

	/// <summary>
	/// This logger is shared by the socket and PDU code.
	/// </summary>
	internal static LogSubsystem Subsystem {	get { return s_SubSystem; }	}
}  

} //-- Namespace 

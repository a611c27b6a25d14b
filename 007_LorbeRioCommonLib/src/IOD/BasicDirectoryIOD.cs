using System;
using System.Text;
using System.Collections.Generic;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;

namespace LorbeRio.Common.Lib.IOD {
/// <summary>
/// Used to Describe a DicomDirectory
/// DICOM PS3.3 F.3
/// </summary>
public class BasicDirectoryIOD : IODBase {
	private CCommandCommon m_CommandCommon;
	private CFileSetIdentificationModule m_FileSetIdentificationModule;
	private CDirectoryInformationModule m_DirectoryInformationModule;

	public CCommandCommon CommandCommon { get { return(m_CommandCommon); } }
	public CFileSetIdentificationModule FileSetIdentificationModule { get { return(m_FileSetIdentificationModule); } set { m_FileSetIdentificationModule = value; } }
	public CDirectoryInformationModule DirectoryInformationModule { get { return(m_DirectoryInformationModule); } set { m_DirectoryInformationModule = value; } }

	/// <summary>
	/// Constructor, just make sure all of our MACRO's are present.
	/// </summary>
	public BasicDirectoryIOD() {
		m_CommandCommon = new CCommandCommon();
		m_FileSetIdentificationModule = new CFileSetIdentificationModule();
		m_DirectoryInformationModule = new CDirectoryInformationModule();
	}

	/// <summary>
	/// Read the IOD from the DataElement List
	/// </summary>
	/// <param name="msg"></param>
	public override void Read(Sequence msg) {
		// CommandCommon is read here but Write never writes it.
		m_CommandCommon.Read(msg);
		m_FileSetIdentificationModule.Read(msg);
		m_DirectoryInformationModule.Read(msg);
	}

	public override void Write(Sequence msg) {
		// Only the file-set identification and directory information modules are written, in this
		// order.
		m_FileSetIdentificationModule.Write(msg);
		m_DirectoryInformationModule.Write(msg);
	}

	/// <summary>
	/// Make sure everything is kosher!
	/// NOTE: throws DicomException/Assertion Fail if not!
	/// </summary>
	public override void Validate() {
		m_FileSetIdentificationModule.Validate();
		m_DirectoryInformationModule.Validate();
	}

	/// <summary>
	/// Return the contents of this as a string, for debugging
	/// </summary>
	public string Dump(string margin) {
		// Any exception from a module is logged and a marker string is returned, so Dump itself
		// never throws.
		try {
			StringBuilder ss = new StringBuilder();
			string MarginStr=margin + "  ";
			string resultStr;

			resultStr=m_FileSetIdentificationModule.Dump(MarginStr);
			ss.Append(resultStr);

			resultStr=m_DirectoryInformationModule.Dump(MarginStr);
			ss.Append(resultStr);

			return ss.ToString();

		} catch( Exception e) {
			if(LogInfo.Subsystem.CheckLevel(LogLevel.Error)) {
				LogMsg.Error(LogInfo.Subsystem, e);
			}
		}
		return "*** Dump Error ***";
	}
}

} //- namespace 

/*
 * Reads DICOM association traffic into messages and writes messages back out. ReceivePDU reads one
 * whole PDU from the input stream. ProcessPDataTF collects the command and data PDVs of incoming
 * PDataTF PDUs into temporary streams, and once both parts are finished it parses them into the
 * Message sequence. SendData splits a sequence into command and data groups and writes them as PDV
 * fragments. Presentation contexts are registered with AddAcceptedPresentationContext; Open must
 * run before TransmitPDU or SendData, and Reset must run between incoming messages. Optional debug
 * dumps write each message to numbered files in a directory shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.PDU
{
	/// <summary>
	/// Handles logic of processing PDU's. It does not handle logic related
	/// to the state of the socket. 
	/// </summary>
	public class Processor
	{
		#region Public_Classes

		/// <summary>
		/// Holds one accepted presentation context: its id, abstract syntax and transfer syntax.
		/// The values are set only in the constructor and cannot be changed afterwards.
		/// </summary>
		public class PresentationContextInfo
		{
			private short m_PresentationContextId;
			private string m_AbstractSyntax;
			private string m_TransferSyntax;

			public short PresentationContextId
			{
				get { return m_PresentationContextId; }
			}

			public string AbstractSyntax
			{
				get { return m_AbstractSyntax; }
			}

			public string TransferSyntax
			{
				get { return m_TransferSyntax; }
			}

			public PresentationContextInfo(short presentationContextId,
				string abstractSyntax,
				string transferSyntax)
			{
				m_PresentationContextId = presentationContextId;
				m_AbstractSyntax = abstractSyntax;
				m_TransferSyntax = transferSyntax;
			}
		}

		#endregion

		#region Private_Declarations

		/// <summary>
		/// Upper bound for MaxWritePDVLength; the setter clamps to it. 84992 is 83 * 1024.
		/// </summary>
		private const uint c_MaxWritePDVLength = 84992; // 83 Kb
		
		/// <summary>
		/// The command part and the data part of an incoming message each step through Start,
		/// Reading and Complete. The data part may instead jump from Start to NonExistant when the
		/// command says no data set follows.
		/// </summary>
		private enum PDVState
		{
			Start,
			Reading,
			Complete,
			NonExistant		// Can happen with data PVD if group length is zero
		};
		
		/// <summary>
		/// Temporary stream that collects the command PDV payloads of the current message. It is
		/// replaced when a new command starts from Start, and disposed by Reset and Close.
		/// </summary>
		private StreamDataReference m_CmdPDVs;
		private PDVState m_PDVCmdState;

		private StreamDataReference m_DataPDVs;
		private PDVState m_PDVDataState;

		/// <summary>
		/// Running total of PDV data bytes across the PDataTF PDUs of the current message. It goes
		/// back to 0 when a message completes.
		/// </summary>
		private long m_PDataOffset; // Must be 64 bit for large dicomdir files

		/// <summary>
		/// Shared by every instance and changed only under lock(typeof(Processor)). It cycles
		/// through 0..MaximumDumpCount.
		/// </summary>
		private static int s_DumpNumber;
		/// <summary>
		/// Set when an incoming command completes. The data dump later reuses the data file name
		/// from the same slot, so each message's files share one number.
		/// </summary>
		private string m_DumpIncomingInfoFile;
		private string m_DumpIncomingCommandFile;
		private string m_DumpIncomingDataFile;
		
		/// <summary>
		/// Keyed by presentation context id. Dictionary.Add throws on a duplicate id, so clear the
		/// table before registering a context again.
		/// </summary>
		private Dictionary<int, PresentationContextInfo> m_AcceptedPresentationContexts =
			new Dictionary<int, PresentationContextInfo>();
		
		private Stream m_DataInputStream;
		private Stream m_DataOutputStream;
	
		private IDicomStreamWriter m_DataWriter;
		private IDicomStreamReader m_DataReader;

		/// <summary>
		/// Passed to each PDataTFStreamWriter in SendData as the fragment size limit.
		/// </summary>
		private uint m_MaxWritePDVLength = 84992; // 83 Kb

		/// <summary>
		/// The presentation context currently selected. It is set by SelectPresentationContext,
		/// including by the first command or data PDV of each incoming message. SendData and the
		/// dump methods read it.
		/// </summary>
		private PresentationContextInfo m_PresentationContextInfo;
		private string m_Name;

		/// <summary>
		/// The command elements and then the data elements of an incoming message are read into
		/// this one sequence. Reset replaces it with an empty one.
		/// </summary>
		private Sequence m_Message = new Sequence();

		#endregion

		#region Public_Properties

		public PresentationContextInfo PresentationContext
		{
			get { return m_PresentationContextInfo; }
		}

		public string Name
		{
			get { return m_Name; }
		}

		public uint MaxWritePDVLength
		{
			get { return m_MaxWritePDVLength; }
			// Zero and anything above 84992 become 84992. For example, 16384 is kept, while 100000
			// becomes 84992. Because the type is uint, "<= 0" only catches 0.
			set
			{
				if(value <= 0 || value > c_MaxWritePDVLength)
					value = c_MaxWritePDVLength;
				m_MaxWritePDVLength = value;
			}
		}

		public Sequence Message
		{
			get { return m_Message; }
		}

		#endregion

		#region Ctor_Disp

		public Processor(string name)
		{
			m_Name = name;
			// The configured maximum PDU length goes through the setter, so it is clamped as well.
			MaxWritePDVLength = (uint)Global.ConfigurationManager.PDU.MaxPduLength;
		}

		#endregion

		#region Public_Methods

		/// <summary>
		/// Uses one stream for both directions. Close notices this by reference equality and closes
		/// that stream only once.
		/// </summary>
		public virtual void Open(Stream dataStream)
		{
			Open(dataStream, dataStream);
		}

		public virtual void Open(Stream dataInputStream, Stream dataOutputStream)
		{
			m_DataOutputStream = dataOutputStream;
			m_DataInputStream = dataInputStream;

			// Creates the writer and reader over the raw streams, fixed to syntax
			// 1.2.840.10008.1.2.2. TransmitPDU writes through m_DataWriter.
			m_DataWriter = DicomStreamManager.CreateWriter("1.2.840.10008.1.2.2", m_DataOutputStream);
			m_DataReader = DicomStreamManager.CreateReader("1.2.840.10008.1.2.2", m_DataInputStream, null, DicomReadMode.LinkData);
		}
		
		public void AddAcceptedPresentationContext(short presentationContextId,
			string abstractSyntax,
			string transferSyntax)
		{
			// Throws if the id is already registered.
			m_AcceptedPresentationContexts.Add(presentationContextId, new PresentationContextInfo(presentationContextId, abstractSyntax, transferSyntax));
		}

		public void ClearAcceptedPresentationContexts()
		{
			m_AcceptedPresentationContexts.Clear();
		}

		/// <summary>
		/// Returns every registered context with this abstract syntax, in dictionary order. The
		/// result is an empty array when none match. The comparison is exact and ordinal.
		/// </summary>
		public PresentationContextInfo[] FindAcceptedPresentationContext(string abstractSyntax)
		{
			var transferSyntaxes = new List<PresentationContextInfo>();

			foreach (var pci in m_AcceptedPresentationContexts.Values)
			{
				if (pci.AbstractSyntax == abstractSyntax)
					transferSyntaxes.Add(pci);
			}
			return transferSyntaxes.ToArray();
		}

		/// <summary>
		/// Linear search that returns the first matching index, or -1 if nothing matches.
		/// </summary>
		private int FindIndex(string stringToFind, string[] stringsToSearch)
		{
			for(int stringIndex = 0; stringIndex < stringsToSearch.Length; stringIndex++)
			{
				if(stringsToSearch[stringIndex] == stringToFind)
					return stringIndex;
			}
			return -1;
		}
		
		/// <summary>
		/// The caller's list order wins over dictionary order, because the outer loop walks
		/// transferSyntaxes. Example: the list is [A, B] and the registered contexts are B (id 3)
		/// and then A (id 5); the result is id 5. A null list falls back to
		/// DicomStreamManager.RequiredTransferSyntaxes().
		/// </summary>
		private PresentationContextInfo FindBestAcceptedPresentationContext(string abstractSyntax, List<string> transferSyntaxes)
		{
			if (transferSyntaxes == null)
				transferSyntaxes = DicomStreamManager.RequiredTransferSyntaxes();

			var acceptedPresentationContexts = FindAcceptedPresentationContext(abstractSyntax);

			foreach (var transferSyntax in transferSyntaxes)
			{
				foreach (var presentationContext in acceptedPresentationContexts)
				{
					if (presentationContext.TransferSyntax == transferSyntax)
						return presentationContext;
				}
			}
			return null;
		}

		/// <summary>
		/// On false, the previous selection stays unchanged.
		/// </summary>
		public bool SelectPresentationContext(string abstractSyntax, List<string> preferredTransferSyntaxes)
		{
			var pci = FindBestAcceptedPresentationContext(abstractSyntax, preferredTransferSyntaxes);
			if (pci == null)
				return false;

			m_PresentationContextInfo = pci;

			return true;
		}

		/// <summary>
		/// An unknown id returns false and leaves the current selection as it was.
		/// </summary>
		public bool SelectPresentationContext(short presentationContextId)
		{
			// Find the accepted presentation context based on the id
			if (!m_AcceptedPresentationContexts.ContainsKey(presentationContextId))
				return false;

			var pci = m_AcceptedPresentationContexts[presentationContextId];

			m_PresentationContextInfo = pci;
			
			return true;
		}
		
		public string MsgHdr(string method, params string[] msgs)
		{
			return LogMsg.MsgHdrArr(method, Name, msgs);
		}

		/// <summary>
		/// Throws for an id that was never registered, instead of returning null.
		/// </summary>
		private string GetTransferSyntaxType(short presentationContextId)
		{
			if (!m_AcceptedPresentationContexts.ContainsKey(presentationContextId))
				throw new Exception(string.Format("non-negotiated presentation context id {0}", presentationContextId));

			var pci = m_AcceptedPresentationContexts[presentationContextId];

			return pci.TransferSyntax;
		}

		/// <summary>
		/// Appends each block's bytes from StartIndex up to, but not including, EndIndex.
		/// </summary>
		private void AddPDVToStream(PDataTF.PDV pdv, Stream data)
		{
			foreach(BufferListBlock pdval in pdv.PDValues)
			{
				data.Write(pdval.Data, (int)pdval.StartIndex, (int)(pdval.EndIndex - pdval.StartIndex));
			}
		}

		/// <summary>
		/// Rewinds the input and copies it in chunks of at most 64 KiB. The buffer shrinks to the
		/// input length when that is smaller: a 10000-byte input is copied in one 10000-byte pass.
		/// Empty input allocates a zero-length buffer and skips the loop.
		/// </summary>
		private void CopyStream(Stream input, Stream output)
		{
			input.Seek(0, SeekOrigin.Begin);
			long bufferLength = 65536;
			if(bufferLength > input.Length)
				bufferLength = input.Length;
			byte[] buffer = new byte[bufferLength];
			long	sizeLeft = input.Length;
			while(sizeLeft > 0)
			{
				long	sizeToRead = bufferLength;
				if(sizeToRead > sizeLeft)
					sizeToRead = sizeLeft;
				input.Read(buffer, 0, (int)sizeToRead);
				output.Write(buffer, 0, (int)sizeToRead);
				sizeLeft -= sizeToRead;
			}
		}

		/// <summary>
		/// A null stream creates no file. Exceptions are logged and swallowed, so a failed dump
		/// does not stop message processing. The file is closed in finally.
		/// </summary>
		private void DumpMessage(string dumpFile, StreamDataReference pdvs)
		{
			if(pdvs == null)
				return;

			Stream dump = null;
			try
			{
				dump = File.Create(dumpFile);
				CopyStream(pdvs, dump);
			}
			catch (Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
				{
					LogMsg.Error(LogInfo.Subsystem, MsgHdr("Processor.DumpMessage", "Unexpected exception"));
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
			}
			finally
			{
				if(dump != null)
					dump.Close();
			}
		}

		/// <summary>
		/// Builds three paths in the configured dump directory, creating it if needed. The pattern
		/// is app-base-kind-number; for example, incoming slot 7 gives
		/// "&lt;app&gt;-Incoming-Cmd-7.dcm".
		/// </summary>
		private void DumpFileNames(string baseName,
			int dumpNumber,
			out string infoFile,
			out string commandFile,
			out string dataFile)
		{
			string dumpPath = Global.Path(Global.ConfigurationManager.DebugInfo.DumpMessages.DumpDirPath);
			if(!Directory.Exists(dumpPath))
				Directory.CreateDirectory(dumpPath);
			string appName = LogMsg.AppName;
			infoFile = Path.Combine(dumpPath, string.Format("{0}-{1}-info-{2}.txt", appName, baseName, dumpNumber));
			commandFile = Path.Combine(dumpPath, string.Format("{0}-{1}-Cmd-{2}.dcm", appName, baseName, dumpNumber));
			dataFile = Path.Combine(dumpPath, string.Format("{0}-{1}-Data-{2}.dcm", appName, baseName, dumpNumber));
		}

		/// <summary>
		/// Clears both the incoming and outgoing files of a slot before it is reused. This way a
		/// recycled number holds only the new message's files.
		/// </summary>
		private void DeleteDumpMessages(int dumpNumber)
		{
			string infoFile, commandFile, dataFile;

			DumpFileNames("Incoming", dumpNumber, out infoFile, out commandFile, out dataFile);
			if(File.Exists(infoFile))
				File.Delete(infoFile);
			if(File.Exists(commandFile))
				File.Delete(commandFile);
			if(File.Exists(dataFile))
				File.Delete(dataFile);

			DumpFileNames("Outgoing", dumpNumber, out infoFile, out commandFile, out dataFile);
			if(File.Exists(infoFile))
				File.Delete(infoFile);
			if(File.Exists(commandFile))
				File.Delete(commandFile);
			if(File.Exists(dataFile))
				File.Delete(dataFile);
		}

		private void DumpIncomingMessageCmd()
		{
			// The lock makes the increment, wrap-around and deletion a single step across
			// instances, so two processors never take the same slot. With a maximum of 100, slot
			// 100 is used and the next increment (101) wraps to 0.
			lock(typeof(Processor))
			{
				s_DumpNumber++;
				if(s_DumpNumber > Global.ConfigurationManager.DebugInfo.DumpMessages.MaximumDumpCount)
					s_DumpNumber = 0;

				DeleteDumpMessages(s_DumpNumber);
				DumpFileNames("Incoming",
					s_DumpNumber,
					out m_DumpIncomingInfoFile,
					out m_DumpIncomingCommandFile,
					out m_DumpIncomingDataFile);
			}

			StreamWriter writer = null;
			try
			{
				// The info file uses the current selection. That selection was made from the first
				// command PDV of this message.
				writer = new StreamWriter(m_DumpIncomingInfoFile);
				writer.WriteLine("Transfer Syntax: {0}", m_PresentationContextInfo.TransferSyntax);
				writer.WriteLine("Presentation Context Id: {0}", m_PresentationContextInfo.PresentationContextId);
				writer.WriteLine("Abstract Syntax: {0}", m_PresentationContextInfo.AbstractSyntax);
			}
			finally
			{
				if(writer != null)
					writer.Close();
			}
			DumpMessage(m_DumpIncomingCommandFile, m_CmdPDVs);
		}

		/// <summary>
		/// Writes the data PDVs under the data file name chosen by the latest
		/// DumpIncomingMessageCmd.
		/// </summary>
		private void DumpIncomingMessageData()
		{
			DumpMessage(m_DumpIncomingDataFile, m_DataPDVs);
		}

		/// <summary>
		/// Hands the two new dump file streams back through ref parameters. SendData attaches them
		/// to its fragment writers and closes them in its finally block.
		/// </summary>
		private void DumpOutgoingMessage(ref Stream cmdStream, ref Stream dataStream)
		{
			string infoFile, commandFile, dataFile;

			lock(typeof(Processor))
			{
				s_DumpNumber++;
				if(s_DumpNumber > Global.ConfigurationManager.DebugInfo.DumpMessages.MaximumDumpCount)
					s_DumpNumber = 0;

				DeleteDumpMessages(s_DumpNumber);
				DumpFileNames("Outgoing", s_DumpNumber, out infoFile, out commandFile, out dataFile);
			}

			StreamWriter writer = null;
			try
			{
				writer = new StreamWriter(infoFile);
				writer.WriteLine("Transfer Syntax: {0}", m_PresentationContextInfo.TransferSyntax);
				writer.WriteLine("Presentation Context Id: {0}", m_PresentationContextInfo.PresentationContextId);
				writer.WriteLine("Abstract Syntax: {0}", m_PresentationContextInfo.AbstractSyntax);
			}
			finally
			{
				if(writer != null)
					writer.Close();
			}
			cmdStream = File.Create(commandFile);
			dataStream = File.Create(dataFile);
		}

		/// <summary>
		/// Rewinds the temporary stream and reads its elements with the given syntax, adding them
		/// to dicomMsg instead of replacing its contents.
		/// </summary>
		private void ConvertPDVsToDicomMsg(StreamDataReference pdvs, Sequence dicomMsg, string tSyntax)
		{
			pdvs.Seek(0, SeekOrigin.Begin);
			IDicomStreamReader	reader = DicomStreamManager.CreateReader(tSyntax, pdvs, null, DicomReadMode.LinkData);
			reader.SeekBegin();
			reader.ReadDicomSequence(dicomMsg);
		}

		/// <summary>
		/// Called by pdu manager whenever packet of data from a DICOM provider is received.
		/// </summary>
		/// <param name="data"> Stream pointing to PDataTF data. </param>
		/// <returns>true if message is complete and ready for TryClose by application.</returns>
		public bool ProcessPDataTF(PDataTF data)
		{
			// Stamps this PDU with its byte offset inside the message's PDV data, then advances
			// the running total. Example: a first PDU of 1000 bytes gets offset 0, and the next
			// PDU gets offset 1000.
			data.MsgOffset = m_PDataOffset;
			m_PDataOffset += data.PDVDataLength;

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
				LogMsg.Dump(LogInfo.Subsystem, MsgHdr("Processor.ProcessPDataTF", data.Dump("    ")));

			foreach (var pdv in data)
			{
				// Bit 0 of the PDV header marks a command PDV, and bit 1 marks the last fragment.
				bool commandSet = ((pdv.MsgHeader & 0x01) != 0);
				bool lastFragment = ((pdv.MsgHeader & 0x02) != 0);

				if (commandSet)
				{
					// Process a Command PDV
					switch (m_PDVCmdState)
					{
						// Start opens a new temporary stream and takes the context from the PDV's
						// own id. The return value is ignored, so an unknown id keeps the previous
						// selection. Reading falls through to append the payload; Complete rejects
						// any further command PDV until Reset.
						case PDVState.Start:
							if(m_CmdPDVs != null)
							{
								m_CmdPDVs.Dispose();
								m_CmdPDVs = null;
							}
							m_CmdPDVs = StreamDataReference.CreateTempStream("PDV");
							m_PDVCmdState = PDVState.Reading;

							SelectPresentationContext((short)pdv.PresentationContextID);
							break;
						case PDVState.Complete:
							throw new ApplicationException(MsgHdr("Processor.ProcessPDUOpen", "Unexpected Command PDV received"));
					}
					AddPDVToStream(pdv, m_CmdPDVs);

					// See if we got all the cmd PDVs in one logical message
					if (lastFragment)
					{
						// The command is always parsed with syntax 1.2.840.10008.1.2, whatever
						// context was negotiated.
						m_PDVCmdState = PDVState.Complete;

						if(Global.ConfigurationManager.DebugInfo.DumpMessages.DumpIncomingMessages)
							DumpIncomingMessageCmd();

						// Process Command PDVS
						ConvertPDVsToDicomMsg(m_CmdPDVs, m_Message, "1.2.840.10008.1.2");

						// CommandDataSetType decides whether data PDVs are expected. If it is
						// missing or equals TypeNoData, the data state becomes NonExistant; any
						// other US value leaves the data state alone. Both branches throw if data
						// PDVs already arrived, that is, if the data state has left Start.
						var dataSetType = m_Message.FindElement(DicomTag.CommandDataSetType);
						if (dataSetType == null)
						{
							// Warn only, because lots of DICOM stacks do not send this tag
							// when the data set is null, which is valid.
							if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
								LogMsg.Warn(LogInfo.Subsystem, MsgHdr("Processor.ProcessPDUOpenPDataTF", "Received DicomMsg without DataSetType data element. Assuming no data."));

							if (m_PDVDataState != PDVState.Start)
								throw new ApplicationException(MsgHdr("Processor.ProcessPDUOpen", "Unexpected DataSet found in message (a)"));

							m_PDVDataState = PDVState.NonExistant;
						}
						else if (dataSetType.GetType() != typeof(US))
						{
							// An element of another type, or a US with no values, ends processing
							// with an exception.
							throw new ApplicationException(MsgHdr("Processor.ProcessPDUOpen", "DataSetType data element is not of type US"));
						}
						else
						{
							var va = (US)dataSetType;
							if (va.Count < 1)
								throw new ApplicationException(MsgHdr("Processor.ProcessPDUOpen", "DataSetType data element has invalid count"));
							if (va[0] == (uint)DataSets.TypeNoData)
							{
								if (m_PDVDataState != PDVState.Start)
									throw new ApplicationException(MsgHdr("Processor.ProcessPDUOpen", "Unexpected DataSet found in message (b)"));

								m_PDVDataState = PDVState.NonExistant;
							}
						}
					}
				}
				else
				{
					// A data PDV in Start opens a temporary stream and selects its context. In
					// Reading it simply appends. NonExistant and Complete throw.
					switch (m_PDVDataState)
					{
						case PDVState.Start:
							if(m_DataPDVs != null)
							{
								m_DataPDVs.Dispose();
								m_DataPDVs = null;
							}
							m_DataPDVs = StreamDataReference.CreateTempStream("PDV");

							SelectPresentationContext((short)pdv.PresentationContextID);

							m_PDVDataState = PDVState.Reading;
							break;
						case PDVState.NonExistant:
							throw new ApplicationException(MsgHdr("Processor.ProcessPDUOpen", "PDV Error. Message indicated no data, but data PDV's found."));
						case PDVState.Complete:
							throw new ApplicationException(MsgHdr("Processor.ProcessPDUOpen", "Unexpected Data PDV received"));
						default:
							throw new ApplicationException(MsgHdr("Processor.ProcessPDUOpen", "Unknown m_PDVDataState state"));
						case PDVState.Reading:
							break;
					}
					AddPDVToStream(pdv, m_DataPDVs);

					// See if we got all the data PDVs in one logical message
					if (lastFragment)
					{
						m_PDVDataState = PDVState.Complete;

						if(Global.ConfigurationManager.DebugInfo.DumpMessages.DumpIncomingMessages)
							DumpIncomingMessageData();

						// Convert Data PDVS to DICOM message data object
						if (m_PresentationContextInfo.TransferSyntax != "1.2.840.10008.1.2" &&
							    m_PresentationContextInfo.TransferSyntax != "1.2.840.10008.1.2.2")
						{
							m_Message = Sequence.ConvertTransferSyntax(m_Message, "1.2.840.10008.1.2.1");
							m_Message.TransferSyntax = (CTransferSyntax)m_PresentationContextInfo.TransferSyntax;
						}
						// The data elements are added to the same m_Message that already holds the
						// command.
						ConvertPDVsToDicomMsg(m_DataPDVs, m_Message, m_PresentationContextInfo.TransferSyntax);
					}
				}
			}

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				LogMsg.Trace(LogInfo.Subsystem, MsgHdr("PDUProcessor.ProcessPDataTF",
					string.Format("Command State {0}, Data State {1}",
					m_PDVCmdState == PDVState.Complete ? "Complete" : "Incomplete",
					m_PDVDataState == PDVState.Complete ? "Complete" :
						(m_PDVDataState == PDVState.NonExistant ? "Nonexistant" : "Incomplete"))));
			}

			// The message is finished when the command is Complete and the data is Complete or
			// NonExistant. The states are not reset here, so Reset is needed before the next
			// message.
			if (m_PDVCmdState == PDVState.Complete && (m_PDVDataState == PDVState.Complete || m_PDVDataState == PDVState.NonExistant))
			{
				m_PDataOffset = 0;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads one PDataTF PDU from the reader and processes it like the overload above.
		/// </summary>
		public bool ProcessPDataTF(IDicomStreamReader input)
		{
			PDataTF data = new PDataTF(Name);
			data.ReadData(input);
			return ProcessPDataTF(data);
		}

		public void SendData(Sequence message)
		{
			// A context must be selected first, either with SelectPresentationContext or by an
			// earlier incoming message.
			if(m_PresentationContextInfo == null)
				throw new Exception("Unset presentation context");

			// Remove the data set type element because it is written again below
			// according to the data groups present in the message
			message.DeleteElement(DicomTag.CommandDataSetType);

			// Separate command elements from the data elements
			Sequence commandMessage = new Sequence(new CTransferSyntax("1.2.840.10008.1.2"));
			Sequence dataMessage  = new Sequence(new CTransferSyntax(m_PresentationContextInfo.TransferSyntax));
			ushort	dataSetType = (ushort)DataSets.TypeNoData;
			// Group 0 goes to the command set, and any other group goes to the data set. A data
			// group also sets dataSetType to 0x1212, a value other than TypeNoData. A message with
			// only group 0 therefore sends no data PDVs.
			foreach(var grp in message)
			{
				if(grp.GroupNumber == 0)
				{
					commandMessage.Add(grp);
				}
				else
				{
					dataSetType = 0x1212;
					dataMessage.Add(grp);
				}
			}
			// Write command set stream
			{
				Stream cmdDump = null;
				Stream dataDump = null;
				
				try
				{
					if(Global.ConfigurationManager.DebugInfo.DumpMessages.DumpOutgoingMessages)
						DumpOutgoingMessage(ref cmdDump, ref dataDump);

					// The last argument is true for command fragments and false for data
					// fragments. The context id is narrowed to a byte.
					PDataTFStreamWriter fragmentWriter =
						new PDataTFStreamWriter(m_DataWriter, (int)m_MaxWritePDVLength,
							(byte)m_PresentationContextInfo.PresentationContextId, true);
					fragmentWriter.DumpStream = cmdDump;

					IDicomStreamWriter cmdWriter = DicomStreamManager.CreateWriter("1.2.840.10008.1.2", fragmentWriter);

					// Replace keeps exactly one CommandDataSetType. It is added before the group
					// lengths are computed, so its length is counted.
					commandMessage.Add(new US(DicomTag.CommandDataSetType, dataSetType), Sequence.DupFlag.Replace);
					foreach(var grp in commandMessage)
					{
						// The group length is the sum of TotalLength over every element except the
						// group's own length element (gggg,0000). Each length is measured with the
						// writer that will encode it. Example: elements of 12, 24 and 10 bytes
						// give 46.
						UInt32 groupLength = 0;
						DicomTag groupLengthTag = new DicomTag((ushort)grp.GroupNumber, 0);
						foreach(DataElementBase elem in grp)
						{
							if(elem.Tag != groupLengthTag)
								groupLength += (uint)elem.TotalLength(cmdWriter);
						}
						commandMessage.Add(new UL(groupLengthTag, groupLength), Sequence.DupFlag.Replace);
					}

					cmdWriter.WriteDicomSequence(commandMessage);
					// The full command is written and flushed before any data fragment is created,
					// so command PDVs always go out ahead of data PDVs.
					fragmentWriter.FlushLast();
					fragmentWriter.Close();

					if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
						LogMsg.Dump(LogInfo.Subsystem, MsgHdr("Processor.SendData", "Output Dicom Command Follows", commandMessage.Dump("    ")));

					// Data PDVs are sent only when the message held at least one non-zero group.
					if(dataSetType != (ushort)DataSets.TypeNoData)
					{
						PDataTFStreamWriter dataFragmentWriter =
							new PDataTFStreamWriter(m_DataWriter, (int)m_MaxWritePDVLength,
								(byte)m_PresentationContextInfo.PresentationContextId, false);
						dataFragmentWriter.DumpStream = dataDump;

						// The data set is encoded with the negotiated syntax, while the command
						// set uses a fixed one.
						IDicomStreamWriter dataWriter = DicomStreamManager.CreateWriter(m_PresentationContextInfo.TransferSyntax, dataFragmentWriter);

						foreach(var grp in dataMessage)
						{
							UInt32 groupLength = 0;
							var groupLengthTag = new DicomTag((ushort)grp.GroupNumber, 0);
							foreach(DataElementBase elem in grp)
							{
								if(elem.Tag != groupLengthTag)
									groupLength += (uint)elem.TotalLength(dataWriter);
							}
							dataMessage.Add(new UL(groupLengthTag, groupLength), Sequence.DupFlag.Replace);
						}
						dataWriter.WriteDicomSequence(dataMessage);

						dataFragmentWriter.FlushLast();
						dataFragmentWriter.Close();
					}
				}
				finally
				{
					// Dump file cleanup
					if(cmdDump != null)
					{
						// Dump files are closed even when writing throws.
						cmdDump.Close();
						cmdDump = null;
					}
					if(dataDump != null)
					{
						dataDump.Close();
						dataDump = null;
					}
				}
			}
		}

		/// <summary>
		/// Disposes both temporary streams, returns both states to Start and starts a fresh
		/// Message. This is required after each completed message, because the Complete state
		/// rejects further PDVs.
		/// </summary>
		public void Reset()
		{
			if(m_CmdPDVs != null)
			{
				m_CmdPDVs.Dispose();
				m_CmdPDVs = null;
			}
			if(m_DataPDVs != null)
			{
				m_DataPDVs.Dispose();
				m_DataPDVs = null;
			}
			m_PDVCmdState = PDVState.Start;
			m_PDVDataState = PDVState.Start;
			m_Message = new Sequence();
		}

		public void TransmitPDU(PDUBase pdu)
		{
			// Without an output stream the PDU is dropped and only a log entry is written.
			// Otherwise the PDU is written and the stream flushed so it leaves at once.
			if(m_DataOutputStream == null)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
					LogMsg.Info(LogInfo.Subsystem, "SocketUser.TransmitPDU Write aborted because socket is null.");
				return;
			}

			pdu.Write(m_DataWriter);
			m_DataOutputStream.Flush();
		}

		/// <summary>
		/// Loops until the buffer is full, because Stream.Read may return fewer bytes than asked
		/// for. A return of 0 (end of stream) or less gives false. The null check is repeated on
		/// every pass.
		/// </summary>
		private bool Read(byte[] data)
		{
			int bufferOffset = 0;
			int bytesLeft = data.Length;
			while(bytesLeft > 0)
			{
				if(m_DataInputStream == null)
				{
					if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
						LogMsg.Info(LogInfo.Subsystem, "SocketUser.Read Read aborted because socket is null.");
					return false;
				}

				int read = m_DataInputStream.Read(data, bufferOffset, bytesLeft);

				if(read <= 0)
				{
					if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
						LogMsg.Warn(LogInfo.Subsystem, "SocketUser.Read read error on socket. {0} returned", read.ToString());
					return false;
				}
				bufferOffset += read;
				bytesLeft -= read;
			}
			return true;
		}

		public PDUBase ReceivePDU(String name)
		{
			BufferStream bufStream = new BufferStream();

			// Read pdu type & length and append to buffered data
			byte[] pduHdr = new byte[6];
			// The 6-byte header is read first. Its 4-byte big-endian length at offset 2 decides
			// how much more to read. The header also stays in the buffer, so PDUBase.ReadPDU
			// parses the whole PDU. Any short read returns null.
			if(!Read(pduHdr))
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
					LogMsg.Warn(LogInfo.Subsystem, "SocketUser.ReceivePDU. Error reading PDU header");
				return null;
			}
			bufStream.Append(pduHdr);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
				LogMsg.Dump(LogInfo.Subsystem, "SocketUser.ReceivePDU. PDU Header\r\n{0}", LogMsg.Dump("    ", pduHdr));

			// Read the pdu data in blocks as it arrives, so memory grows with the
			// data actually received rather than with the length in the header
			const uint readBlockLength = 65536;
			// Example: a length of 150000 is read as 65536, 65536 and 18928 bytes.
			uint lengthLeft = (uint)(SocketCommon.GetUInt32BigEndian(pduHdr, 2));
			while(lengthLeft > 0)
			{
				uint sizeToRead = lengthLeft;
				if(sizeToRead > readBlockLength)
					sizeToRead = readBlockLength;
				byte[] dataIn = new byte[sizeToRead];
				if(!Read(dataIn))
				{
					if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
						LogMsg.Warn(LogInfo.Subsystem, "SocketUser.ReceivePDU. Error reading PDU Data {0} of {1} bytes left", sizeToRead.ToString(), lengthLeft.ToString());
					return null;
				}

				if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
					LogMsg.Dump(LogInfo.Subsystem, "SocketUser.ReceivePDU. PDU Data\r\n{0}", LogMsg.Dump("    ", dataIn));

				bufStream.Append(dataIn);
				lengthLeft -= sizeToRead;
			}

			// Parse pdu from the buffer read from the socket
			bufStream.SeekBegin(0);
			IDicomStreamReader reader = DicomStreamManager.CreateReader("1.2.840.10008.1.2.2",
				bufStream, null, DicomReadMode.LinkData);
			PDUBase pdu = PDUBase.ReadPDU(name, reader);

			if(LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
				LogMsg.Dump(LogInfo.Subsystem, "SocketUser.ReceivePDU. Input PDU follows.\r\n{0}", pdu.Dump("    "));

			return pdu;
		}

		/// <summary>
		/// Disposes the temporary streams, the writer and the reader. When input and output are the
		/// same stream, the output reference is cleared so that stream is closed only once, through
		/// the input.
		/// </summary>
		public virtual void Close()
		{
			if(m_CmdPDVs != null)
			{
				m_CmdPDVs.Dispose();
				m_CmdPDVs = null;
			}

			if(m_DataPDVs != null)
			{
				m_DataPDVs.Dispose();
				m_DataPDVs = null;
			}

			if(m_DataWriter != null)
			{
				m_DataWriter.Dispose();
				m_DataWriter = null;
			}

			if(m_DataReader != null)
			{
				m_DataReader.Dispose();
				m_DataReader = null;
			}

			if(m_DataOutputStream == m_DataInputStream)
				m_DataOutputStream = null;

			if(m_DataOutputStream != null)
			{
				m_DataOutputStream.Close();
				m_DataOutputStream = null;
			}

			if(m_DataInputStream != null)
			{
				m_DataInputStream.Close();
				m_DataInputStream = null;
			}
		}

		#endregion

		#region Static_Ctor
		static Processor()
		{
			s_DumpNumber = 0;
		}
		#endregion
	}
}

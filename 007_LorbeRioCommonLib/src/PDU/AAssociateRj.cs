using System;

using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.PDU
{
	/// <summary>
	/// A class for an Associate Reject PDU.
	/// </summary>
	public class AAssociateRj : PDUBase
	{
        /// <summary>
		/// no-reason(1)
		/// </summary>
		public const byte ReasonServiceUserNoReasonGiven = 0x01;

		/// <summary>
		/// application-context-name-not-supported(2)
		/// </summary>
		public const byte ReasonServiceUserApplicationContextNameNotSupported = 0x02;

		/// <summary>
		/// calling-AE-title-not-recognized(3)
		/// </summary>
		public const byte ReasonServiceUserCallingAETitleNotRecognized = 0x03;

		/// <summary>
		/// called-AE-title-not-recognized(7)
		/// </summary>
		public const byte ReasonServiceUserCalledAETitleNotRecognized = 0x07;

		/// <summary>
		/// no-reason(1)
		/// </summary>
		public const byte ReasonServiceProvider1NoReasonGiven = 0x01;

		/// <summary>
		/// protocol-version-not-supported(2)
		/// </summary>
		public const byte ReasonServiceProvider1ProtocolVersionNotSupported = 0x02;

		/// <summary>
		/// temporary-congestion(1)
		/// </summary>
		public const byte ReasonServiceProvider1TemporaryCongestion = 0x01;

		/// <summary>
		/// local-limit-exceeded(2)
		/// </summary>
		public const byte ReasonServiceProvider2LocalLimitExceeded = 0x02;

		/// <summary>
		/// The body is four single bytes, written in the order reserved, result, source and reason.
		/// </summary>
		private byte m_Result;
		private byte m_Source;
		private byte m_Reason;

		private byte m_Reserved2;

		/// <summary>
		/// DataLength
		/// </summary>
		public override uint DataLength
		{
			get
			{
				// Adds the four body bytes to the base value of zero, giving 4.
				uint rc = base.DataLength;

				rc += Constants.Length(m_Result);
				rc += Constants.Length(m_Source);
				rc += Constants.Length(m_Reason);
				rc += Constants.Length(m_Reserved2);

				return rc;
			}
		}


		/// <summary>
		/// The results of the association rejection. 
		/// This is one of the Results enum constants.
		/// </summary>
		public Results Result
		{
			// The casts do no range check, so a byte read from the wire outside the enum values is
			// kept as is.
			get { return (Results)m_Result; }
			set { m_Result = (byte)value; }
		}

		/// <summary>
		/// The source of the association rejection.  
		/// This is one of the Sources enum constants
		/// </summary>
		public Sources Source
		{
			get { return (Sources)m_Source; }
			set { m_Source = (byte)value; }
		}

		/// <summary>
		/// Gets or sets the reason associated with the association rejection
		/// </summary>
		public byte Reason
		{
			get { return m_Reason; }
			set { m_Reason = value; }
		}

		/// <summary>Defines possible results of the Association Reject</summary>
		public enum Results
		{
			/// <summary>rejected-permanant (1)</summary>
			RejectedPermanent = 1,

			/// <summary>rejected-transient (2)</summary>
			RejectedTransient = 2
		}

		/// <summary>Defines possible sources of the Association reject</summary>
		public enum Sources
		{
			/// <summary> DICOM UL service-user (1)</summary>
			DicomULServiceUser = 1,

			/// <summary> DICOM UL service-provider (ACSE related function)(2) </summary>
			DicomULServiceProvider1 = 2,

			/// <summary> DICOM UL service-provider(Presentation related function)(3)</summary>
			DicomULServiceProvider2 = 3
		}

		/// <summary>class constructor</summary>
		public AAssociateRj(string name)
			: base(name, 0x03)
		{
			// Defaults are a permanent rejection from the presentation related provider with
			// reason code 1.
			Result = Results.RejectedPermanent;
			Source = Sources.DicomULServiceProvider2;
			// Service user and service provider reason codes share the values 1 and 2, so a reason
			// means something only together with the source.
			m_Reason = ReasonServiceUserNoReasonGiven;
			m_Reserved2 = 0;

		}

		/// <summary>
		/// Write
		/// </summary>
		/// <param name="outputBuffer"></param>
		/// <returns></returns>
		/// <returns>true if successful, false otherwise</returns>
		public override bool Write(IDicomStreamWriter outputBuffer)
		{
			if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Trace))
				LorbeRio.Logger.LogMsg.Info(LogInfo.Subsystem, MsgHdr("AAssociateRj.Write", Dump(MarginInc)));

			// The checkpoint is taken before the header so the bytes counted from it span the
			// whole PDU.
			long origPos = outputBuffer.Checkpoint();

			if (!base.Write(outputBuffer))
			{
				return false;
			}

			// The reserved byte comes before the result, unlike the order of the properties, and
			// must stay first to match ReadData.
			outputBuffer.PutByte(m_Reserved2);
			outputBuffer.PutByte(m_Result);
			outputBuffer.PutByte(m_Source);
			outputBuffer.PutByte(m_Reason);

			uint length = TotalLength;

			outputBuffer.BytesSinceCheckpoint(origPos);

			return true;
		}

		/// <summary>Dump method displays the contents of this DataSet in a string
		/// which is returned to the caller.</summary>
		/// <param name="margin">Supplies a string which is added to the beginning 
		/// of each line of output in the Dump.  This string will contain spaces
		/// in order to indent the output of the Dump.</param>
		/// <returns>The Dump is returned to be output.</returns>
		public override string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder outString = new System.Text.StringBuilder();
				// The margin grows by one step here and the base dump gets the grown margin.
				margin = margin + this.MarginInc;
				outString.Append(margin);
				outString.Append("PDU.AAssociateRj:" + "\r\n");
				outString.Append(base.Dump(margin));

				outString.Append(margin);
				outString.Append(String.Format("Reserved2: {0}\r\n", m_Reserved2.ToString()));

				outString.Append(margin);
				outString.Append(String.Format("Result: {0}\r\n", m_Result.ToString()));

				outString.Append(margin);
				outString.Append(String.Format("Source: {0}\r\n", m_Source.ToString()));

				outString.Append(margin);
				outString.Append(String.Format("Reason: {0}\r\n", m_Reason.ToString()));

				return outString.ToString();
			}
			catch
			{
				return "*** Error ***";
			}
		}

		/// <summary>
		/// ReadData
		/// </summary>
		/// <param name="inputBuffer"></param>
		/// <returns></returns>
		/// <returns>true if successful, false otherwise</returns>
		public override bool ReadData(IDicomStreamReader inputBuffer)
		{
			if (!base.ReadData(inputBuffer))
				return false;

			// The body is read in the same order Write emits it; the stored length field is not
			// used to check the size.
			m_Reserved2 = inputBuffer.GetByte();
			m_Result = inputBuffer.GetByte();
			m_Source = inputBuffer.GetByte();
			m_Reason = inputBuffer.GetByte();

			if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Trace))
				LorbeRio.Logger.LogMsg.Info(LogInfo.Subsystem, MsgHdr("AAssociateRj.ReadData", Dump(MarginInc)));

			return true;
		}

		/// <summary>
		/// CopyTo
		/// </summary>
		/// <param name="to"></param>
		/// <returns></returns>
		public AAssociateRj CopyTo(AAssociateRj to)
		{
			// The header fields are copied first, then the four body bytes.
			base.CopyTo(to);

			to.m_Reserved2 = m_Reserved2;
			to.m_Result = m_Result;
			to.m_Source = m_Source;
			to.m_Reason = m_Reason;

			return to;
		}

		/// <summary>
		/// Copy
		/// </summary>
		/// <returns></returns>
		public override PDUBase Copy()
		{
			return CopyTo(new AAssociateRj(m_Name));
		}
	}
}

/*
 * Models an abort PDU whose body is four single bytes after the common PDUBase header: two
 * reserved bytes, a source and a reason. Write emits the header through PDUBase.Write and then the
 * four bytes. ReadData lets PDUBase.ReadData consume the header and reads the same bytes in the
 * same order, so Write, ReadData and DataLength must change together. Copy makes a fresh instance
 * with the same name and overwrites its defaults through CopyTo.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.PDU
{
  public class AAbortRq : PDUBase
  {
    /// <summary>
    /// Source of A-ABORT.
    /// </summary>
    public enum Sources{ServiceUser=0x00, ServiceProvider=0x02};
		
    /// <summary>
    /// Reason for A-ABORT.
    /// </summary>
    public enum Reasons{ReasonNotSpecified=0x00, UnrecognizedPDU=0x01, UnexpectedPDU=0x02, UnrecognizedPDUParameter=0x04,
			UnexpectedPDUParameter=0x05, InvalidPDUParameterValue=0x06};


    private byte    m_Reserved2;		// byte 7
    private byte    m_Reserved3;		// byte 8

    private byte    m_Source;			// byte 9
    private byte    m_Reason;           // byte 10

    public Sources Source
    { 
      // The cast does no checking, so a byte read from the stream that matches no member comes
      // back as an undefined Sources value.
      get {return (Sources)m_Source;}
      set {m_Source = (byte)value;}
    }
 				
    public Reasons Reason
    {
      get {return (Reasons)m_Reason;}
      set {m_Reason = (byte)value;}
    }

    public override uint DataLength
    {
      get
      {
        // Adds the sizes of the four body fields to the base length; keep it in step with the
        // fields written in Write.
        uint len =  base.DataLength
          + Constants.Length(m_Reserved2)
          + Constants.Length(m_Reserved3)
          + Constants.Length(m_Source)
          + Constants.Length(m_Reason);

        return len;
      }
    }

    /// <summary>
    /// Passes the name and 0x07 to PDUBase. Both reserved bytes start at zero, and the defaults
    /// describe a provider abort with no reason given.
    /// </summary>
    public AAbortRq(string name) : base(name, 0x07)
    {
      m_Reserved2 = 0x00;
      m_Reserved3 = 0x00;
      Source = Sources.ServiceProvider;
      Reason = Reasons.ReasonNotSpecified;
    }
		
	public override bool Write(IDicomStreamWriter outputBuffer)
	{
		if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Trace))
			Logger.LogMsg.Info(LogInfo.Subsystem, MsgHdr("AAbortRq.Write", Dump("    ")));

		// Taken before the header is written, so the byte count measured at the end covers the
		// whole PDU.
		long markPosition = outputBuffer.Checkpoint();

		// write common part
		if (!base.Write(outputBuffer))
			return false;

		outputBuffer.PutByte(m_Reserved2);
		outputBuffer.PutByte(m_Reserved3);
        outputBuffer.PutByte(m_Source);
        outputBuffer.PutByte(m_Reason);

		uint total = TotalLength;

		outputBuffer.BytesSinceCheckpoint(markPosition);
		return true;
	}

    public override string Dump(string margin)
    {
			// Any formatting exception is swallowed and replaced by a marker string, so the trace
			// logging in Write and ReadData cannot throw from Dump.
			try
			{
				StringBuilder dumpStr = new StringBuilder();
				margin += MarginInc;

				dumpStr.Append(margin);
				dumpStr.AppendFormat("PDU.AAbortRq:\r\n");

				dumpStr.Append(base.Dump(margin));

				dumpStr.Append(margin);
				dumpStr.AppendFormat("Item Length: {0}\r\n", m_Length.ToString());

		    dumpStr.Append(margin);
				dumpStr.AppendFormat("Source: {0}\r\n", m_Source.ToString());

				dumpStr.Append(margin);
				dumpStr.AppendFormat("Reason: '{0}'\r\n", m_Reason.ToString());

				return dumpStr.ToString();
			}
			catch
			{
        return "*** Error ***";
			}
    }

	public override bool ReadData(IDicomStreamReader inputBuffer)
	{
		if (!base.ReadData(inputBuffer))
			return false;

		// Must mirror the write order: the two reserved bytes, then source, then reason.
		m_Reserved2 = inputBuffer.GetByte();
		m_Reserved3 = inputBuffer.GetByte();
        m_Source    = inputBuffer.GetByte();
        m_Reason    = inputBuffer.GetByte();

        // Logged after the fields are filled, so the dump shows the received values.
        if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Trace))
            Logger.LogMsg.Info(LogInfo.Subsystem, MsgHdr("AAbortRq.ReadData", Dump("    ")));

		return true;
	}

    public AAbortRq CopyTo(AAbortRq to)
    {
      // Copies the base fields first, then the four body bytes, and returns the target so that
      // Copy can use it directly.
      base.CopyTo(to);

      to.m_Reserved2 = m_Reserved2;
      to.m_Reserved3 = m_Reserved3;
      to.m_Source    = m_Source;
      to.m_Reason    = m_Reason;

      return to;
    }

    public override PDUBase Copy()
    {
      // The constructor's defaults are replaced by CopyTo, so the copy carries this instance's
      // four bytes plus whatever PDUBase.CopyTo copies.
      AAbortRq ret = this.CopyTo(new AAbortRq(m_Name));
        
      return ret;
    }
  }
}

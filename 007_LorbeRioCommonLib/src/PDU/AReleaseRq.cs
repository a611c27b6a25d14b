using System.IO;
using System.Text;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.PDU
{
	/// <summary>Associate Release Request</summary>
	public class AReleaseRq : PDUBase
    {
        #region Class Elements

        /// <summary>
        /// This field is set only by ReadData or CopyTo; a newly built request writes its default
        /// of zero.
        /// </summary>
        private uint m_Reserved2;
		/// <summary>Total length of message, including type and length fields</summary>
		public override uint DataLength
		{
			get
			{
				// The reserved 32-bit field adds to the base header length.
				uint totalMessageLength = base.DataLength + Constants.Length(m_Reserved2);
				return totalMessageLength;
			}
		}
		#endregion Class Elements

		/// <summary>AReleaseRq Constructor</summary>
		public AReleaseRq(string name) : base(name, 0x05)
        {
        }

		#region PDU IO Methods
		/// <summary>Write contents of AReleaseRq to outputBuffer</summary>
		///<param name="outputBuffer">Output buffer. Must not be null</param>
		///<exception cref="IOException">IOException if error writing to outputBuffer</exception>
		///<returns>'true' if data was written. 'false' if error occured, or no data written</returns>
		///<exception cref="IOException">IO error encountered</exception>
		public override bool Write(IDicomStreamWriter outputBuffer)
        {
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
			{
				LogMsg.Info(LogInfo.Subsystem, MsgHdr("AReleaseRq.Write", new string[] { Dump("    ") }));
			}
			long msgCheckpoint = outputBuffer.Checkpoint();
            // The base header has to be written before the reserved field so the field follows the
            // header on the wire.
            if (!base.Write(outputBuffer)) { return false; }
            outputBuffer.PutUInt32(m_Reserved2);
            long nBytesWritten = TotalLength;
            outputBuffer.BytesSinceCheckpoint(msgCheckpoint);
            return true;
        }

        /// <summary>Dump a debug string representation of the PDU to the string stream.</summary>
        public override string Dump(string margin)
        {
            try
            {
                StringBuilder buffer = new StringBuilder();
                margin += MarginInc;
                buffer.Append(margin);
				buffer.Append(string.Format("PDU.AReleaseRq:\r\n"));
                buffer.Append(base.Dump(margin));
                buffer.Append(margin);
                buffer.Append(string.Format("Reserved2: {0}\r\n", m_Reserved2));
                return buffer.ToString();
            }
            catch
            {
                return "*** Error ***";
            }
        }


        /// <summary>Read AReleaseRq message from inputMsg into this object</summary>
        ///<param name="inputBuffer">Buffer to read messages from</param>
        ///<exception cref="IOException">Error encountered during parsing</exception>
        public override bool ReadData(IDicomStreamReader inputBuffer)
        {
			if (!base.ReadData(inputBuffer)) { return false; }
            // Read after the base header, in the same order Write uses.
            m_Reserved2 = inputBuffer.GetUInt32();
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
			{
				LogMsg.Info(LogInfo.Subsystem, MsgHdr("AReleaseRq.ReadData", new string[] { Dump("    ") }));
			}
			return true;
        }
        #endregion Methods

        #region Copy and Dump Methods
        /// <summary>Copy contents of current object to 'to'</summary>
        /// <param name="to">PDU to receive copy of data</param>
        public AReleaseRq CopyTo(AReleaseRq to)
        {
            base.CopyTo(to);
            to.m_Reserved2 = m_Reserved2;
            return to;
        }
        /// <summary>Copy contents of current object to new object</summary>
        public override PDUBase Copy()
        {
            return CopyTo(new AReleaseRq(m_Name));
        }
        #endregion Copy and Dump Methods
    }
}

using System;
using System.Text;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;


namespace LorbeRio.Common.Lib.PDU
{
    /// <summary>
    /// A-RELEASE-RP PDU.
    /// </summary>
    public class AReleaseRp : PDUBase
    {
        /// <summary>
        /// The m_ reserved2
        /// </summary>
        private UInt32 m_Reserved2 = 0;        // This field shall be sent with a value of #(00H),



		#region Constructors

		/// <summary>
        /// Primary constructor
        /// </summary>
        /// <param name="name">Name for this class or null.</param>
        public AReleaseRp(String name) : base(name, 0x06)
        {
        }
		#endregion Constructors

		#region Virtual implementations
		/// <summary>
		/// Current length of the PDU
		/// </summary>
		public override uint DataLength
		{
			get
			{
				// The PDU length is the base length plus the reserved field that follows it.
				UInt32 len = base.DataLength;

				// The reserved field is a UInt32, so this adds its encoded size.
				len += Constants.Length(m_Reserved2);
		
				return len;
			}
		}

		/// <summary>
		/// Write the data that makes up this PDU
		/// </summary>
		/// <param name="outputBuffer">Data buffer to write into</param>
		/// <returns>True if succesful, false if failed</returns>
		public override bool Write(IDicomStreamWriter outputBuffer)
		{
			if(LogInfo.Subsystem.CheckLevel(LogLevel.Info))
			{
				LogMsg.Info(LogInfo.Subsystem, MsgHdr("AReleaseRp.ReadData", Dump("    ")));
			}

			long checkpoint = outputBuffer.Checkpoint();

			// The base header must be written first, because the reserved field follows it on the
			// wire.
			if(!base.Write(outputBuffer)) return false;

			// This field shall be sent with a value of #(00H),
			outputBuffer.PutUInt32(m_Reserved2);

			// The byte count since the checkpoint is taken but not used here.
			outputBuffer.BytesSinceCheckpoint(checkpoint);

			return true;
		}

		/// <summary>
		/// Dump (for debugging reasons)
		/// </summary>
		/// <param name="margin">left text margin</param>
		/// <returns>margin with trailing blanks</returns>
		public override string Dump(String margin)
		{
            try
            {
                StringBuilder result = new StringBuilder();
                // The margin is indented one step before this PDU's lines, so nested dumps line up
                // under their parent.
                margin += MarginInc;
                result.Append(margin);
                result.Append(string.Format("PDU.AReleaseRp:\r\n"));
                result.Append(base.Dump(margin));

                result.Append(margin);
                result.Append(string.Format("Reserved2: {0}\r\n", m_Reserved2.ToString()));
                return result.ToString();
            }
            catch
            {
                return "*** Error ***";
            }
		}

		/// <summary>
		/// Read the data that describes this PDU
		/// </summary>
		/// <param name="inputBuffer">Input data buffer to read from</param>
		/// <returns>True if successful, false if failed</returns>
		public override bool ReadData(IDicomStreamReader inputBuffer)
		{
			// The base fields are read first, and the reserved field is read from the bytes after
			// them.
			if(!base.ReadData(inputBuffer)) return false;

			// This field shall be sent with a value of #(00H),
			m_Reserved2 = inputBuffer.GetUInt32();

			// Logging happens after the read, so the dump shows the received reserved value.
			if(LogInfo.Subsystem.CheckLevel(LogLevel.Info))
			{
				LogMsg.Info(LogInfo.Subsystem, MsgHdr("AReleaseRp.ReadData", Dump("    ")));
			}

			return true;
		}

		#endregion Virutal implementations

		#region IDcmData Members

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="to">To.</param>
        /// <returns>LorbeRio.Common.Lib.PDU.AReleaseRp.</returns>
        public AReleaseRp CopyTo(AReleaseRp to)
		{
			base.CopyTo(to);
			// The reserved field is copied as received rather than reset.
			to.m_Reserved2 = this.m_Reserved2;
		
			return to;
		}

        /// <summary>
        /// Copy this instance.
        /// </summary>
        /// <returns>PDUBase.</returns>
        public override PDUBase Copy()
		{
			// The copy is created with the same name as this instance.
			return this.CopyTo(new AReleaseRp(m_Name));
		}
		#endregion
	}
}

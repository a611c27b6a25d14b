using System;
using System.Text;
using System.Collections.Generic;		    // List
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.PDU.SubItem;				// ApplicationContext
using LorbeRio.Common.Lib.DicomStreams;			// ...Buffer...
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.PDU
{
    /// <summary>
    /// Represents a A-Associate-RQ PDU
    /// </summary>
    /// <remarks>Not reentrant. Uses instance member variables
    /// </remarks>
    public class AAssociateRq : PDUBase
    {
        // constructor
        /// <summary>
        /// standard constructor
        /// </summary>
        public AAssociateRq(string name)
            : base(name, (byte)0x01)
	    {
            m_ProtocolVersion = 0x0001;                    // Always 1 (PS 3.8 - 2004)
            m_Reserved2 = 0x0000;                    // Always 0 (PS 3.8 - 2004)
		    m_CalledApTitle = "";                    // Mandatory
            m_CallingApTitle = "";                   // Mandatory
            m_Reserved3 = "";                        // Always empty (PS 3.8 - 2004)
            m_PresentationContextArray = new List<PresentationContextRq>();
            m_ApplicationContext = new ApplicationContext(m_Name);
            m_UserInformation = new UserInformation(m_Name);
	    }

        /// <summary>
        /// Size of the PDU on the network
        /// </summary>
        /// <remarks>This is where we get the full length
        /// </remarks>
        public override uint DataLength
        {
            get
            {
                // The AE titles and Reserved3 are counted at their fixed field widths of 16, 16
                // and 32 bytes, because Write pads them to that size whatever the string lengths
                // are.
                uint length = base.DataLength +
                                Constants.Length(m_ProtocolVersion) +      // sizeof(ushort)
                                Constants.Length(m_Reserved2) +            // sizeof(ushort)
                                16 +                            // ae-title string length (CalledApTitled)
                                16 +                            // ae-title string length (CallingApTitled)
                                32 +                            // sizeof(Reserved3) (not m_Reserved3.length. Use sizeof(Reserved3)
                                m_ApplicationContext.TotalLength +
                                m_UserInformation.TotalLength;
                foreach (PresentationContextRq pCtx in m_PresentationContextArray)
                {
                    length += pCtx.TotalLength;
                }
                return length;
            }
        }

        /// <summary>
        /// always empty
        /// </summary>
        public ushort Reserved2
        {
            get
            {
                return m_Reserved2;
            }
            set
            {
                m_Reserved2 = value;
            }
        }


        /// <summary>
        /// always empty
        /// </summary>
        public string Reserved3
        {
            get
            {
                return m_Reserved3;
            }
            set
            {
                m_Reserved3 = value;
            }
        }

        /// <summary>
        /// "dicom address" of the called device
        /// </summary>
        public  string CalledApTitle
        {
            get
            {
                return m_CalledApTitle;
            }
            // Copies the string, so a null value throws here.
            set {m_CalledApTitle = string.Copy(value); }
        }

        /// <summary>
        /// "dicom address" of the calling device
        /// </summary>
        /// <remarks> See CalledApTitle for implementation details
        /// </remarks>
        public string CallingApTitle
        {
            get
            {
                return m_CallingApTitle;
            }
            set { m_CallingApTitle = string.Copy(value);}
        }

        /// <summary>
        /// User information item of the request
        /// </summary>
        public UserInformation UserInformation
        {
            get
            {
                return m_UserInformation;
            }
            // Stores a copy of the given item, so later changes to the caller's object do not
            // reach this request.
            set { m_UserInformation = (UserInformation)value.CopyTo(new UserInformation(m_Name)); }
        }

        /// <summary>
        /// Application context item of the request
        /// </summary>
        public ApplicationContext ApplicationContext
        {
            get
            {
                return m_ApplicationContext;
            }
            set { m_ApplicationContext = (ApplicationContext)value.CopyTo(new ApplicationContext(m_Name)); }
        }

        /// <summary>
        /// Clears the list of PresentationContext structures
        /// </summary>
        public void ClearPresentationContexts()
        {
            m_PresentationContextArray.Clear();
        }

        /// <summary>
        /// Returns a pointer to a new empty PresentationContext item and adds it to
        /// the list
        /// </summary>
        /// <remarks>
        /// This function handles the assignment of PresentationContextIds.
        /// Presentation Context IDs are odd numbers, assigned in the order
        /// the contexts are created.
        /// </remarks>
        public PresentationContextRq NewPresentationContext()
        {
            // At most 126 contexts, which keeps every odd ID from this method within the single
            // byte that holds it.
            if (m_PresentationContextArray.Count >= 126)
                throw new ApplicationException("Maximum number of presentation contexts allowed exceeded");
            
            PresentationContextRq pCtx = new PresentationContextRq(m_Name);
            // IDs are odd and taken from the list's position: the first context gets 1, the second
            // 3, and the 126th gets 251. Contexts put in through Add do not change the count used
            // here in any special way, so mixing Add and this method can give repeated IDs.
            pCtx.PresentationContextID = (byte)(2 * m_PresentationContextArray.Count + 1);
            m_PresentationContextArray.Add(pCtx);

            return pCtx;
        }

        /// <summary>
        /// Adds a new created PresentationContext structure to the list
        /// </summary>
        public void Add(PresentationContextRq pCtx)
        {
            m_PresentationContextArray.Add(pCtx);
        }

        //'Write' writes this object to the 'outputStream' as
        // raw byte data. For performance gains, 'Write' only
        // writes the raw data values. So there is no validation
        // of element length, tag ordering, or completness.
        // The passed stream is _not_ a 'swapping' style stream.
        /// <summary>
        /// Write this APdu out to the specified outputstream
        /// </summary>
        /// <param name="outputBuffer">target stream to write the PDU to</param>
        public override bool Write(IDicomStreamWriter outputBuffer)
        {
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                LogMsg.Info(LogInfo.Subsystem, MsgHdr("AAssociateRq.Write", new string[] { Dump("    ") }));

            long position = outputBuffer.Checkpoint();
            if (!base.Write(outputBuffer))
                return false;

            // Protocol version
            outputBuffer.PutUInt16(m_ProtocolVersion);

            // Reserved2 - always zeros
            outputBuffer.PutUInt16(m_Reserved2);

            // Called AP Title - fill with spaces; assumes that the destination is using the stream extraction operators.
            outputBuffer.PutString(m_CalledApTitle, 16, ' ');

            // Calling AP LTitle - fill with spaces;assumes that the destination is using the stream extraction operators..
            outputBuffer.PutString(m_CallingApTitle, 16, ' ');

            // Reserved3
            outputBuffer.PutString(m_Reserved3, 32, ' ');

            // Application context is always there
            m_ApplicationContext.Write(outputBuffer);

            // Write COllection of Presentation Context Requests
            foreach (PresentationContextRq pCtx in m_PresentationContextArray)
            {
                pCtx.Write(outputBuffer);
            }

            // The entire reason for this packet to exist.
            m_UserInformation.Write(outputBuffer);

            uint totalLength = this.TotalLength;
            outputBuffer.BytesSinceCheckpoint(position);

            return true;
        }


        /// <summary>
        /// Debugging aid - returns a formatted dump of the basic PDV structure
        /// </summary>
        public override string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin);
                margin += MarginInc;
                sb.Append(String.Format("PDU.AAssociateRq:\r\n"));
                sb.Append(base.Dump(margin));
                sb.Append(margin);
                sb.Append(String.Format("ProtocolVersion: {0}\r\n", m_ProtocolVersion.ToString()));
                sb.Append(margin);
                sb.Append(String.Format("Reserved2: {0}\r\n", m_Reserved2.ToString()));
                sb.Append(margin);
                sb.Append(String.Format("CalledApTitle: {0}\r\n", m_CalledApTitle.ToString()));
                sb.Append(margin);
                sb.Append(String.Format("CallingApTitle: {0}\r\n", m_CallingApTitle.ToString()));
                sb.Append(margin);
                sb.Append(String.Format("Reserved3: {0}\r\n", m_Reserved3.ToString()));
                sb.Append(m_ApplicationContext.Dump(margin + MarginInc));
                foreach (PresentationContextRq pCtx in m_PresentationContextArray)
                {
                    sb.Append(pCtx.Dump(margin + MarginInc));
                }
                sb.Append(m_UserInformation.Dump(margin + MarginInc));
                return sb.ToString();
            }
            catch
            {
                return "*** Error ***";
            }
        }

        /// <summary>
        /// Read an associate request
        /// </summary>
        /// <remarks>ReadData reads an association request packet into the class structures.
        /// Unknown items are read and discarded.
        /// </remarks>
        public override bool ReadData(IDicomStreamReader inputBuffer)
        {
            if (!base.ReadData(inputBuffer))
                return false;

            long n1 = inputBuffer.Checkpoint();

            // Read the structured packet fields
            m_ProtocolVersion = inputBuffer.GetUInt16();
            m_Reserved2 = inputBuffer.GetUInt16();
            m_CalledApTitle = inputBuffer.GetString(16);
            m_CallingApTitle = inputBuffer.GetString(16);
            m_Reserved3 = inputBuffer.GetString(32);

            byte itemType;
            // Items are dispatched by their one-byte type until the declared length is used up;
            // unknown types are still read through so the stream stays in step.
            while (inputBuffer.BytesSinceCheckpoint(n1) < (long)m_Length)
            {
                itemType = inputBuffer.GetByte();
                switch(itemType)
                {
                    case PDUSubItemTypes.PresentationContext:
                        PresentationContextRq pCtx = new PresentationContextRq(m_Name);
                        pCtx.ReadData(inputBuffer);
                        // Contexts read here are appended to whatever the list already held; the
                        // list is not cleared first.
                        m_PresentationContextArray.Add(pCtx);
                        break;

                    case PDUSubItemTypes.ApplicationContext:
                        m_ApplicationContext.ReadData(inputBuffer);
                        break;

                    case PDUSubItemTypes.UserInformation:
                        m_UserInformation.ReadData(inputBuffer);
                        break;

                    default:
                        Unknown unknown = new Unknown(m_Name, itemType);
                        unknown.ReadData(inputBuffer);
                        break;
                }
            }
            // Only overrun is rejected here; the loop above cannot end with fewer bytes read than
            // declared.
            if((long)inputBuffer.BytesSinceCheckpoint(n1) > (long)m_Length )
            {
                string errMsg = "";
                errMsg += "PDU.PDUAAssociateRq.ReadData(): Invalid packet length detected.";
                throw new ApplicationException(errMsg);
            }
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                LogMsg.Info(LogInfo.Subsystem, MsgHdr("AAssociateRq.ReadData", new string[] { Dump("    ") }));

            return true;
        }

        // Copy support
        /// <summary>
        /// Special copy method that copies all values and references into a new PDU
        /// </summary>
        public AAssociateRq CopyTo(AAssociateRq to)
        {
            base.CopyTo(to);
            to.m_ProtocolVersion = m_ProtocolVersion;
            to.m_Reserved2 = m_Reserved2;
            to.m_CalledApTitle = string.Copy(m_CalledApTitle);
            to.m_CallingApTitle = string.Copy(m_CallingApTitle);
            to.m_Reserved3 = string.Copy(m_Reserved3);
            // The application context and user information are copied into the target's own
            // existing objects, while presentation contexts are added to whatever list the target
            // already has.
            m_ApplicationContext.CopyTo(to.m_ApplicationContext);
            m_UserInformation.CopyTo(to.m_UserInformation);

            foreach (PresentationContextRq pctx in m_PresentationContextArray)
            {
                to.Add((PresentationContextRq)pctx.CopyTo(new PresentationContextRq(m_Name)));
            }
            return to;
        }

        /// <summary>
        /// Creates a duplicate copy with all data elements in the proper slots
        /// </summary>
        public override PDUBase Copy()
        {
            return CopyTo(new AAssociateRq(m_Name));
        }

        private ushort m_ProtocolVersion;
        private ushort m_Reserved2;
        private string m_CalledApTitle;
        private string m_CallingApTitle;
        private string m_Reserved3;
        private List<PresentationContextRq> m_PresentationContextArray;
        private ApplicationContext m_ApplicationContext;
        private UserInformation m_UserInformation;

        /// <summary>
        /// List of presentation contexts in the data structure
        /// </summary>
        public List<PresentationContextRq> PresentationContextArray { get { return m_PresentationContextArray;}}
        private const int CalledApTitleLength = 16;
        private const int CallingApTitleLength = 16;
        private const int Reserved3Length = 32;
    }
}

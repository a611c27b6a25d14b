/*
 * Models the association accept PDU, type 0x02, as a fixed part followed by sub-items. The fixed
 * part holds a protocol version, a reserved word, two 16-byte titles and a 32-byte reserved field.
 * The sub-items are an application context, any number of presentation contexts and a user
 * information item. DataLength adds these sizes to the base value, and Write emits the fields in
 * the same order. ReadData reads the fixed part, then dispatches sub-items by their type byte
 * until the bytes consumed reach the PDU length. CopyTo and the object-valued setters copy rather
 * than share sub-items.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.PDU.SubItem;

namespace LorbeRio.Common.Lib.PDU
{
	public class AAssociateAc : PDUBase
	{
		private const int c_CalledApTitleLength  = 16;
		private const int c_CallingApTitleLength = 16;
		private const int c_Reserved3Length      = 32;

		public override uint DataLength
		{
			get 
			{
				// The titles and Reserved3 add 16 + 16 + 32 = 64 bytes, plus whatever
				// Constants.Length reports for the two 16-bit fields, which Write emits as two
				// bytes each. Each sub-item adds its TotalLength.
				uint lth = base.DataLength;
				lth += Constants.Length(m_ProtocolVersion);     // m_ProtocolVersion
				lth += Constants.Length(m_Reserved2);			// m_Reserved2
				lth += c_CalledApTitleLength;					// m_CalledApTitle
				lth += c_CallingApTitleLength;					// m_CallingApTitle
				lth += c_Reserved3Length;						// m_Reserved3
				lth += m_ApplicationContext.TotalLength;		// ApplicationContext
				if (m_PresentationContextArray != null)
				{
					foreach(PresentationContextAc item in m_PresentationContextArray)
					{
						lth += item.TotalLength;
					}
				}
				lth += m_UserInformation.TotalLength;			// UserInformation
				return lth;
	        }
        }

		public ushort Reserved2
		{
			get{ return m_Reserved2; }
			set{ m_Reserved2 = value; }
        }

		public string Reserved3
		{
			get{ return m_Reserved3; }
			set{ m_Reserved3 = value; }
        }
        /// <summary>
        /// Returns the live list, so callers can add or remove contexts without going through Add.
        /// </summary>
        public List<PresentationContextAc> PresentationContextArray
		{
			get{ return m_PresentationContextArray; }
        }

		public string CalledApTitle
		{
			get{ return m_CalledApTitle; }
			// String.Copy throws ArgumentNullException on null, so a title cannot be set to null.
			set{ m_CalledApTitle = String.Copy(value); }
        }

		public string CallingApTitle
		{
			get{ return m_CallingApTitle; }
			set{ m_CallingApTitle = String.Copy(value); }
        }

		public ApplicationContext ApplicationContext
		{
			get{ return m_ApplicationContext; }
			set
			{
				// A null value is ignored and the current context stays. Otherwise the value is
				// copied into a new object built with this PDU's name, so this PDU keeps its own
				// object rather than the caller's.
				if (value != null)
				{
					m_ApplicationContext = value.CopyTo(new ApplicationContext(m_Name));
				}
			}
		}

		public UserInformation UserInformation
		{
			get{ return m_UserInformation; }
			set
			{
				if (value != null)
				{
					m_UserInformation = value.CopyTo(new UserInformation(m_Name));
				}
			}
        }

        // Data

        private ushort                  c_ProtocolVersion				= 0x0001; // Hardcoded in DICOM Standard
        private ushort                  m_ProtocolVersion;
        private ushort                  m_Reserved2;
		private string                  m_CalledApTitle;   // 16 bytes
        private string                  m_CallingApTitle;  // 16 bytes
        private string                  m_Reserved3;       // 32 bytes
		private ApplicationContext      m_ApplicationContext;
		private List<PresentationContextAc> m_PresentationContextArray;
        private UserInformation         m_UserInformation;



        /// <summary>
        ///  Constructor AAssociateAc
        /// </summary>
        public AAssociateAc(string name) : base(name, 0x02) // A-ASSOCIATE-AC
        {
			// The sub-items exist from construction, so DataLength, Write and Dump use them
			// without null checks; the titles start empty and are space-padded on write.
			m_PresentationContextArray = new List<PresentationContextAc>();
			m_ApplicationContext       = new ApplicationContext(name);
			m_UserInformation          = new UserInformation(name);
            m_ProtocolVersion          = c_ProtocolVersion;
            m_Reserved2                = 0;
            m_CalledApTitle            = "";
            m_CallingApTitle           = "";
            m_Reserved3                = "";
        }
            
		/// <summary>
		/// Add Presentation Context Ac
		/// </summary>
		public void Add(PresentationContextAc pCtx)
		{
			m_PresentationContextArray.Add(pCtx);
		}

		/// <summary>
		/// Add Presentation Context Ac
		/// </summary>
		public PresentationContextAc AddPresentationContext()
		{
			// Creates the context with this PDU's name and appends it; the caller fills it in
			// through the returned reference.
			PresentationContextAc pCtx = new PresentationContextAc(m_Name);
			m_PresentationContextArray.Add(pCtx);
			return pCtx;
		}


		/// <summary>
		/// Serialize this AAssociateAc 
		/// </summary>
        public override bool Write(IDicomStreamWriter outputBuffer)
        {
            long            l_Checkpoint = outputBuffer.Checkpoint();
            
			if(LogInfo.Subsystem.CheckLevel(LogLevel.Info))
			{
				LogMsg.Info(LogInfo.Subsystem, MsgHdr("AAssociateAc.Write", Dump("    ")));
			}

            // A failed base write returns false before any of this PDU's own fields are written;
            // past this point the method returns true.
            if(!base.Write(outputBuffer))
            {
                return false;
            }

            outputBuffer.PutUInt16(m_ProtocolVersion);
            outputBuffer.PutUInt16(m_Reserved2);

            // The titles and Reserved3 are written at fixed widths of 16, 16 and 32 bytes, padded
            // with spaces, the same widths DataLength counts.
            outputBuffer.PutString(m_CalledApTitle,  16, ' ');
            outputBuffer.PutString(m_CallingApTitle, 16, ' ');
            outputBuffer.PutString(m_Reserved3,      32, ' ');
			
			// Sub-items follow in a fixed order: the application context, each presentation
			// context in list order, then user information.
			m_ApplicationContext.Write(outputBuffer);

			if (m_PresentationContextArray != null)
			{
				foreach(PresentationContextAc item in m_PresentationContextArray)
				{
					item.Write(outputBuffer);
				}
			}


			m_UserInformation.Write(outputBuffer);

            long        thisLength = TotalLength;
            outputBuffer.BytesSinceCheckpoint(l_Checkpoint);

            return true;
        }

        public override string Dump(string margin)
        {
            try
            {
                StringBuilder s = new StringBuilder();
                // Each level of Dump indents by MarginInc, and sub-items go one level further in.
                margin += MarginInc;
                s.Append(margin);
                s.Append(string.Format("PDU.AAssociateAc:\r\n"));
                s.Append(base.Dump(margin));
                s.Append(margin);
                s.Append(string.Format("ProtocolVersion: {0}\r\n",  m_ProtocolVersion.ToString()));
                s.Append(margin);
                s.Append(string.Format("Reserved2: {0}\r\n",        m_Reserved2.ToString()));
                s.Append(margin);
                s.Append(string.Format("CalledApTitle: {0}\r\n",    m_CalledApTitle));
                s.Append(margin);
                s.Append(string.Format("CallingApTitle: {0}\r\n",   m_CallingApTitle.ToString()));
                s.Append(margin);
                s.Append(string.Format("Reserved3: {0}\r\n",        m_Reserved3.ToString()));

				s.Append(m_ApplicationContext.Dump(margin + MarginInc));

				if (m_PresentationContextArray != null)
				{
					foreach(PresentationContextAc item in m_PresentationContextArray)
					{
						s.Append(item.Dump(margin + MarginInc));
					}
				}

				s.Append(m_UserInformation.Dump(margin + MarginInc));

				return s.ToString();
            }
            catch
            {
                return "*** Error ***";
            }
        }

        public override bool ReadData(IDicomStreamReader inputBuffer)
        {
            if(!base.ReadData(inputBuffer))
            {
                return false;
            }

            // The checkpoint is taken after base.ReadData, so the count compared with m_Length
            // covers only the fields read here and the sub-items.
            long        l_Checkpoint    = inputBuffer.Checkpoint();
            m_ProtocolVersion           = inputBuffer.GetUInt16();
            m_Reserved2                 = inputBuffer.GetUInt16();

            m_CalledApTitle             = inputBuffer.GetString(16);
            m_CallingApTitle            = inputBuffer.GetString(16);
            m_Reserved3                 = inputBuffer.GetString(32);


            // Each sub-item starts with a type byte read here, and its own ReadData reads the
            // rest.
            while(inputBuffer.BytesSinceCheckpoint(l_Checkpoint) < m_Length)
            {
                byte    subItemType = inputBuffer.GetByte();
                switch (subItemType)
                {
                    case PDUSubItemTypes.ApplicationContext:
                        // A second application context or user information item is read into the
                        // same object as the first.
                        m_ApplicationContext.ReadData(inputBuffer);
                        break;

                    case PDUSubItemTypes.PresentationContextAc:
                        PresentationContextAc pCtx = new PresentationContextAc(m_Name);
                        pCtx.ReadData(inputBuffer);
						// Presentation contexts are appended, so reading into an instance that
						// already holds some keeps the old ones first.
						m_PresentationContextArray.Add(pCtx);
						break;

                    case PDUSubItemTypes.UserInformation:
                        m_UserInformation.ReadData(inputBuffer);
                        break;

                    default:
                        // A sub-item of any other type is read through Unknown and is not kept.
                        Unknown unknown = new Unknown(m_Name, subItemType);
                        unknown.ReadData(inputBuffer);
                        break;
                }
            }

            // An overshoot means a sub-item ran past the PDU's end; a count of exactly m_Length
            // passes.
            if(inputBuffer.BytesSinceCheckpoint(l_Checkpoint) > m_Length)
            {
                string  err     = "";
                err             += "PDU.AAssociateAc.ReadData(): Invalid packet length detected.";
                throw new ApplicationException(err);
            }

            if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
            {
                LogMsg.Info(LogInfo.Subsystem, MsgHdr("AAssociateAc.ReadData", Dump("    ")));
            }

            return true;
        }

		/// <summary>
		/// CopyTo - Copies this instance into the given one
		/// </summary>
		public AAssociateAc CopyTo(AAssociateAc to)
		{
			// The target's existing application context and user information are overwritten
			// through CopyTo. Each presentation context is copied and appended to the target's
			// list, so that list matches the source only when it starts empty, as it does from
			// Copy.
			base.CopyTo(to);
			to.m_ProtocolVersion     = m_ProtocolVersion;
			to.m_Reserved2           = m_Reserved2;
			to.m_CalledApTitle       = String.Copy(m_CalledApTitle);
			to.m_CallingApTitle      = String.Copy(m_CallingApTitle);
			to.m_Reserved3           = String.Copy(m_Reserved3);
			m_ApplicationContext.CopyTo(to.m_ApplicationContext);
			foreach(PresentationContextAc item in this.m_PresentationContextArray)
			{
				to.Add((PresentationContextAc)item.Copy());
			}
			m_UserInformation.CopyTo(to.m_UserInformation);
			return to;
		}

		/// <summary>
		/// Copy - Creates a new instance whose value is a copy of
		/// the current instance.
		/// </summary>
		public override PDUBase Copy()
		{
			return this.CopyTo(new AAssociateAc(this.m_Name));
		}
	}
}

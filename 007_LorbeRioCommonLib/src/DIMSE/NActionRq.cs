/*
 * Holds four group 0x0000 command elements, two UI and two US, and moves them between this object
 * and a Sequence. The constructor runs Create, which builds every element with its element number
 * and marks it Req; every other member assumes these objects exist. Read hands group 0x0000 to
 * ReadGroup0000, which puts each incoming element into the field with the same element number.
 * DoWrite adds each field to an output Sequence when its Mandatory flag and value count allow. The
 * Set_ and GetFirst_ methods work on the first value of a field only, and Copy fills a fresh
 * instance through CopyTo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.DIMSE
{
    /// <summary>
    /// N-ACTION 要求コマンド
    /// </summary>
    public class NActionRq : DIMSEBase
    {
        #region Const declarations

        #endregion

        #region Data member declarations
        /// <summary>
        /// Each field starts null and gets its element object from Create in the constructor. The
        /// getters hand out these objects directly, and CopyTo replaces them on its target, so an
        /// element fetched from a target before CopyTo is no longer the one that target writes.
        /// </summary>
        private UI		m_RequestedSOPClassUID = null;
        private UI		m_RequestedSOPInstanceUID = null;
        private US		m_MessageID = null;
        private US		m_ActionTypeID = null;
        #endregion

        #region Property declarations
        /// <summary>(0000,0003)UI(Req)</summary>
        public UI	RequestedSOPClassUID
        {
            // Returns the live element object, not a copy, so changes made through it (values or
            // Mandatory) change what DoWrite sends.
            get { return m_RequestedSOPClassUID; }
        }

        /// <summary>(0000,0003) Set(Req)</summary>
        public void Set_RequestedSOPClassUID(string value)
        {
            // Empty runs before the single value is written at index 0, so a call replaces
            // whatever values were held rather than appending; the string is stored as given, with
            // no check here.
            m_RequestedSOPClassUID.Empty();
            m_RequestedSOPClassUID.Count = 1;
            m_RequestedSOPClassUID[0] = value;
        }

        /// <summary>(0000,0003) Get(Req)</summary>
        public string GetFirst_RequestedSOPClassUID(string defaultValue)
        {
            // Only the first value is ever returned. With no values the caller's default comes
            // back instead of an exception: after reading input without element 0x0003, a call
            // with null yields null.
            if (m_RequestedSOPClassUID.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_RequestedSOPClassUID[0];
            }
        }

        /// <summary>(0000,0003) Get(Req)</summary>
        public string GetFirst_RequestedSOPClassUID()
        {
            // With a count of 0 this throws ApplicationException with the message
            // "RequestedSOPClassUID is empty"; use the overload with a default when absence is
            // expected.
            if (m_RequestedSOPClassUID.Count == 0)
            {
                throw new System.ApplicationException("RequestedSOPClassUID"  +" is empty");
            }
            else
            {
                return m_RequestedSOPClassUID[0];
            }
        }
/// <summary>(0000,1001)UI(Req)</summary>
        public UI	RequestedSOPInstanceUID
        {
            get { return m_RequestedSOPInstanceUID; }
        }

        /// <summary>(0000,1001) Set(Req)</summary>
        public void Set_RequestedSOPInstanceUID(string value)
        {
            // Same replace-not-append rule as the other setters: any earlier values are dropped by
            // Empty.
            m_RequestedSOPInstanceUID.Empty();
            m_RequestedSOPInstanceUID.Count = 1;
            m_RequestedSOPInstanceUID[0] = value;
        }

        /// <summary>(0000,1001) Get(Req)</summary>
        public string GetFirst_RequestedSOPInstanceUID(string defaultValue)
        {
            if (m_RequestedSOPInstanceUID.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_RequestedSOPInstanceUID[0];
            }
        }

        /// <summary>(0000,1001) Get(Req)</summary>
        public string GetFirst_RequestedSOPInstanceUID()
        {
            if (m_RequestedSOPInstanceUID.Count == 0)
            {
                throw new System.ApplicationException("RequestedSOPInstanceUID"  +" is empty");
            }
            else
            {
                return m_RequestedSOPInstanceUID[0];
            }
        }
/// <summary>(0000,0110)US(Req)</summary>
        public US	MessageID
        {
            get { return m_MessageID; }
        }

        /// <summary>(0000,0110) Set(Req)</summary>
        public void Set_MessageID(ushort value)
        {
            // The ushort type alone limits the value to 0 through 65535; nothing here checks it
            // further.
            m_MessageID.Empty();
            m_MessageID.Count = 1;
            m_MessageID[0] = value;
        }

        /// <summary>(0000,0110) Get(Req)</summary>
        public ushort GetFirst_MessageID(ushort defaultValue)
        {
            // With Count 0 this returns the default unchanged: passing 7 returns 7.
            if (m_MessageID.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_MessageID[0];
            }
        }

        /// <summary>(0000,0110) Get(Req)</summary>
        public ushort GetFirst_MessageID()
        {
            if (m_MessageID.Count == 0)
            {
                throw new System.ApplicationException("MessageID"  +" is empty");
            }
            else
            {
                return m_MessageID[0];
            }
        }
/// <summary>(0000,1008)US(Req)</summary>
        public US	ActionTypeID
        {
            get { return m_ActionTypeID; }
        }

        /// <summary>(0000,1008) Set(Req)</summary>
        public void Set_ActionTypeID(ushort value)
        {
            m_ActionTypeID.Empty();
            m_ActionTypeID.Count = 1;
            m_ActionTypeID[0] = value;
        }

        /// <summary>(0000,1008) Get(Req)</summary>
        public ushort GetFirst_ActionTypeID(ushort defaultValue)
        {
            if (m_ActionTypeID.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_ActionTypeID[0];
            }
        }

        /// <summary>(0000,1008) Get(Req)</summary>
        public ushort GetFirst_ActionTypeID()
        {
            if (m_ActionTypeID.Count == 0)
            {
                throw new System.ApplicationException("ActionTypeID"  +" is empty");
            }
            else
            {
                return m_ActionTypeID[0];
            }
        }
#endregion

        #region Method declarations
        /// <summary>
        /// Constructor
        /// </summary>
        public NActionRq():base(0x0130, false)
        {
            // The base receives 0x0130 and false, and RspTag is set to 0x8130 before Create runs.
            // Create must run here because every other member dereferences the element fields.
            this.RspTag = 0x8130;
            Create();
        }

        /// <summary>
        /// Create data element objects
        /// </summary>
        private void Create()
        {
            // All four elements are marked Req. In DoWrite that means each is written only once it
            // holds a value, never sent empty.
            m_RequestedSOPClassUID = new UI(0x0003);
            m_RequestedSOPClassUID.Mandatory = Mandatories.Req;
            m_RequestedSOPInstanceUID = new UI(0x1001);
            m_RequestedSOPInstanceUID.Mandatory = Mandatories.Req;
            m_MessageID = new US(0x0110);
            m_MessageID.Mandatory = Mandatories.Req;
            m_ActionTypeID = new US(0x1008);
            m_ActionTypeID.Mandatory = Mandatories.Req;
        }
        /// <summary>
        /// Check number of data elements in sequence
        /// </summary>
        public void Validate()
		{
            // Runs each element's own count check in field order; this method adds no check of its
            // own and returns nothing, so any failure comes from ValidateCount.
            m_RequestedSOPClassUID.ValidateCount();
            m_RequestedSOPInstanceUID.ValidateCount();
            m_MessageID.ValidateCount();
            m_ActionTypeID.ValidateCount();
            return;
		}

        /// <summary>
        /// Matches on the element number alone because Read only passes group 0x0000 here; elements
        /// whose numbers match none of the four cases are skipped without error.
        /// </summary>
        private void ReadGroup0000(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase eleBase in group)
            {
                ushort element;
                element = eleBase.Tag.Element;

                switch (element)
                {
                    case 0x0003 :
                    {
                        System.Type[] typeList = new System.Type[]{(typeof(LorbeRio.Common.Lib.DataElement.UI))};
                        // The field goes by reference together with the one type expected for this
                        // tag, so SetDataElement can put the incoming element in place of the
                        // object Create made.
                        SetDataElement(ref m_RequestedSOPClassUID, eleBase, typeList);
                        break;
                    }
                    case 0x1001 :
                    {
                        System.Type[] typeList = new System.Type[]{(typeof(LorbeRio.Common.Lib.DataElement.UI))};
                        SetDataElement(ref m_RequestedSOPInstanceUID, eleBase, typeList);
                        break;
                    }
                    case 0x0110 :
                    {
                        System.Type[] typeList = new System.Type[]{(typeof(LorbeRio.Common.Lib.DataElement.US))};
                        SetDataElement(ref m_MessageID, eleBase, typeList);
                        break;
                    }
                    case 0x1008 :
                    {
                        System.Type[] typeList = new System.Type[]{(typeof(LorbeRio.Common.Lib.DataElement.US))};
                        SetDataElement(ref m_ActionTypeID, eleBase, typeList);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Read Data Elements.
        /// </summary>
        public override void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg, bool checkDataFlag)
        {
            // The base class reads first, then only group 0x0000 is examined; no other group
            // reaches these fields. A tag missing from the input leaves its field untouched, so a
            // reused instance keeps its older value.
            base.Read(inputMsg, checkDataFlag);

            foreach (LorbeRio.Common.Lib.DataElement.Group outGroup in inputMsg)
            {
                ushort group = outGroup.GroupNumber;
                switch (group)
                {
                    case 0x0000:
                        {
                            ReadGroup0000(outGroup);
                            break;
                        }
                }
            }
        }
        public override void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            base.DoWrite(outputMsg);

            // Each field follows one rule after base.DoWrite. A DontSend element is never written,
            // and a ReqEmpty element is written even with no values. Any other flag needs at least
            // one value. Since all four are Req, a field that was never set or read is left out
            // rather than sent empty.
            if( m_RequestedSOPClassUID.Mandatory != Mandatories.DontSend )
            {
                if( m_RequestedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_RequestedSOPClassUID.Count > 0 )
                {
                    outputMsg.Add(m_RequestedSOPClassUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if( m_RequestedSOPInstanceUID.Mandatory != Mandatories.DontSend )
            {
                if( m_RequestedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_RequestedSOPInstanceUID.Count > 0 )
                {
                    outputMsg.Add(m_RequestedSOPInstanceUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if( m_MessageID.Mandatory != Mandatories.DontSend )
            {
                if( m_MessageID.Mandatory == Mandatories.ReqEmpty || m_MessageID.Count > 0 )
                {
                    outputMsg.Add(m_MessageID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if( m_ActionTypeID.Mandatory != Mandatories.DontSend )
            {
                if( m_ActionTypeID.Mandatory == Mandatories.ReqEmpty || m_ActionTypeID.Count > 0 )
                {
                    outputMsg.Add(m_ActionTypeID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            return;
        }

        /// <summary>
        /// base.CopyTo runs first. Then every field of the target is replaced by whatever that
        /// element's Copy returns, cast back to its type; the target's own element objects are
        /// discarded, and the same target is returned.
        /// </summary>
        public NActionRq CopyTo(NActionRq to)
        {
            base.CopyTo(to);
            to.m_RequestedSOPClassUID = (LorbeRio.Common.Lib.DataElement.UI) m_RequestedSOPClassUID.Copy();
            to.m_RequestedSOPInstanceUID = (LorbeRio.Common.Lib.DataElement.UI) m_RequestedSOPInstanceUID.Copy();
            to.m_MessageID = (LorbeRio.Common.Lib.DataElement.US) m_MessageID.Copy();
            to.m_ActionTypeID = (LorbeRio.Common.Lib.DataElement.US) m_ActionTypeID.Copy();
            return to;
        }
        /// <summary>
        /// Copy Data Elements.
        /// </summary>
        public override object Copy()
        {
            // The new instance builds its own elements in the constructor, and CopyTo then
            // overwrites them; the result comes back typed as object.
            NActionRq to = new NActionRq();
            CopyTo(to);
            return to;
        }
        /// <summary>
        /// Create a string for console display.
        /// </summary>
        public string Dump(string margin)
        {
         try
         {
            // Each label sits on its own line, two spaces past margin, and the element dumps with
            // that deeper margin. With margin "  " the label is "    MessageID" and the element
            // dump receives four spaces; 1024 is only the builder's starting capacity.
            StringBuilder buf = new StringBuilder(1024);
            buf.Append(margin +"  RequestedSOPClassUID\r\n");
            buf.Append(m_RequestedSOPClassUID.Dump(margin + "  "));
            buf.Append(margin +"  RequestedSOPInstanceUID\r\n");
            buf.Append(m_RequestedSOPInstanceUID.Dump(margin + "  "));
            buf.Append(margin +"  MessageID\r\n");
            buf.Append(m_MessageID.Dump(margin + "  "));
            buf.Append(margin +"  ActionTypeID\r\n");
            buf.Append(m_ActionTypeID.Dump(margin + "  "));
            return buf.ToString();
         }
         catch (Exception e)
         {
            // An exception from any element dump is logged only when the Error level is enabled. A
            // fixed marker string is then returned in place of partial output, so Dump itself does
            // not throw.
            if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
            {
                LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
            }
            return "*** Dump Error ***";
         }
        }

        #endregion
    }
}

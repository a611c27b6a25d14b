/*
 * Holds seven group 0x0000 command elements (two UI, two US, two AT and one LO) and moves them
 * between this object and a Sequence. The constructor runs Create, which gives every field its
 * element object and marks the first four Req and the last three Optional; that flag later decides
 * whether DoWrite emits a field that has no value. Read passes group 0x0000 to ReadGroup0000,
 * which puts each known element into the field with the same element number. DoWrite adds the
 * fields back to an output Sequence in field order. Set_ and GetFirst_ methods handle only the
 * first value, and Copy fills a new instance through CopyTo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.DIMSE
{
    /// <summary>
    /// N-GET 応答コマンド
    /// </summary>
    public class NGetRsp : DIMSEBase
    {
        #region Const declarations

        #endregion

        #region Data member declarations
        /// <summary>
        /// All seven fields stay null until Create runs from the constructor. The getters hand out
        /// these objects directly, and CopyTo replaces them on its target, so an element fetched
        /// from a target before CopyTo is no longer the one it writes.
        /// </summary>
        private UI		m_AffectedSOPClassUID = null;
        private UI		m_AffectedSOPInstanceUID = null;
        private US		m_MessageIDBeingRespondedTo = null;
        private US		m_Status = null;
        private AT		m_OffendingElement = null;
        private LO		m_ErrorComment = null;
        private AT		m_AttributeIdentifierList = null;
        #endregion

        #region Property declarations
        /// <summary>(0000,0002)UI(Req)</summary>
        public UI	AffectedSOPClassUID
        {
            // Returns the live element, not a copy; edits made through it, including to Mandatory,
            // change what DoWrite emits for this tag.
            get { return m_AffectedSOPClassUID; }
        }

        /// <summary>(0000,0002) Set(Req)</summary>
        public void Set_AffectedSOPClassUID(string value)
        {
            // Empty drops any earlier values before the one string is written at index 0, so this
            // replaces rather than appends; the string is stored as given.
            m_AffectedSOPClassUID.Empty();
            m_AffectedSOPClassUID.Count = 1;
            m_AffectedSOPClassUID[0] = value;
        }

        /// <summary>(0000,0002) Get(Req)</summary>
        public string GetFirst_AffectedSOPClassUID(string defaultValue)
        {
            // Only index 0 is read; with a count of 0 the caller's default is returned, so passing
            // null yields null for input that lacked element 0x0002.
            if (m_AffectedSOPClassUID.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_AffectedSOPClassUID[0];
            }
        }

        /// <summary>(0000,0002) Get(Req)</summary>
        public string GetFirst_AffectedSOPClassUID()
        {
            // Throws ApplicationException "AffectedSOPClassUID is empty" when no value is held,
            // which is the case on a fresh instance until a setter or Read fills it.
            if (m_AffectedSOPClassUID.Count == 0)
            {
                throw new System.ApplicationException("AffectedSOPClassUID"  +" is empty");
            }
            else
            {
                return m_AffectedSOPClassUID[0];
            }
        }
/// <summary>(0000,1000)UI(Req)</summary>
        public UI	AffectedSOPInstanceUID
        {
            // Same live-object rule as the other getters: the returned element is the one DoWrite
            // writes.
            get { return m_AffectedSOPInstanceUID; }
        }

        /// <summary>(0000,1000) Set(Req)</summary>
        public void Set_AffectedSOPInstanceUID(string value)
        {
            m_AffectedSOPInstanceUID.Empty();
            m_AffectedSOPInstanceUID.Count = 1;
            m_AffectedSOPInstanceUID[0] = value;
        }

        /// <summary>(0000,1000) Get(Req)</summary>
        public string GetFirst_AffectedSOPInstanceUID(string defaultValue)
        {
            if (m_AffectedSOPInstanceUID.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_AffectedSOPInstanceUID[0];
            }
        }

        /// <summary>(0000,1000) Get(Req)</summary>
        public string GetFirst_AffectedSOPInstanceUID()
        {
            if (m_AffectedSOPInstanceUID.Count == 0)
            {
                throw new System.ApplicationException("AffectedSOPInstanceUID"  +" is empty");
            }
            else
            {
                return m_AffectedSOPInstanceUID[0];
            }
        }
/// <summary>(0000,0120)US(Req)</summary>
        public US	MessageIDBeingRespondedTo
        {
            // This field is read and written on its own; nothing in this class ties it to a
            // MessageID held by any request object.
            get { return m_MessageIDBeingRespondedTo; }
        }

        /// <summary>(0000,0120) Set(Req)</summary>
        public void Set_MessageIDBeingRespondedTo(ushort value)
        {
            // Stores the ushort unchanged; the type alone bounds it to 0 through 65535.
            m_MessageIDBeingRespondedTo.Empty();
            m_MessageIDBeingRespondedTo.Count = 1;
            m_MessageIDBeingRespondedTo[0] = value;
        }

        /// <summary>(0000,0120) Get(Req)</summary>
        public ushort GetFirst_MessageIDBeingRespondedTo(ushort defaultValue)
        {
            if (m_MessageIDBeingRespondedTo.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_MessageIDBeingRespondedTo[0];
            }
        }

        /// <summary>(0000,0120) Get(Req)</summary>
        public ushort GetFirst_MessageIDBeingRespondedTo()
        {
            // Throws when the count is 0, for example on a response read from input that lacked
            // element 0x0120.
            if (m_MessageIDBeingRespondedTo.Count == 0)
            {
                throw new System.ApplicationException("MessageIDBeingRespondedTo"  +" is empty");
            }
            else
            {
                return m_MessageIDBeingRespondedTo[0];
            }
        }
/// <summary>(0000,0900)US(Req)</summary>
        public US	Status
        {
            get { return m_Status; }
        }

        /// <summary>(0000,0900) Set(Req)</summary>
        public void Set_Status(ushort value)
        {
            // Like the other setters, this replaces all stored values with one; the value is
            // stored with no range or meaning check here.
            m_Status.Empty();
            m_Status.Count = 1;
            m_Status[0] = value;
        }

        /// <summary>(0000,0900) Get(Req)</summary>
        public ushort GetFirst_Status(ushort defaultValue)
        {
            // A default lets a caller read a response whose Status element was absent from the
            // input without catching an exception: passing 7 returns 7 when the count is 0.
            if (m_Status.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_Status[0];
            }
        }

        /// <summary>(0000,0900) Get(Req)</summary>
        public ushort GetFirst_Status()
        {
            // Throws ApplicationException "Status is empty" on a count of 0 instead of returning a
            // guessed value.
            if (m_Status.Count == 0)
            {
                throw new System.ApplicationException("Status"  +" is empty");
            }
            else
            {
                return m_Status[0];
            }
        }
/// <summary>(0000,0901)AT(Optional)</summary>
        public AT	OffendingElement
        {
            // Optional element: DoWrite leaves it out for as long as it holds no values.
            get { return m_OffendingElement; }
        }

        /// <summary>(0000,0901) Set(Optional)</summary>
        public void Set_OffendingElement(LorbeRio.Common.Lib.DataElement.AT.AttributeTag value)
        {
            // Stores one AttributeTag; any tags already held are dropped because Empty runs first.
            m_OffendingElement.Empty();
            m_OffendingElement.Count = 1;
            m_OffendingElement[0] = value;
        }

        /// <summary>(0000,0901) Get(Optional)</summary>
        public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_OffendingElement(LorbeRio.Common.Lib.DataElement.AT.AttributeTag defaultValue)
        {
            // Returns only the first tag, or the caller's default when none is held, so an absent
            // element can be handled without an exception.
            if (m_OffendingElement.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_OffendingElement[0];
            }
        }

        /// <summary>(0000,0901) Get(Optional)</summary>
        public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_OffendingElement()
        {
            if (m_OffendingElement.Count == 0)
            {
                throw new System.ApplicationException("OffendingElement"  +" is empty");
            }
            else
            {
                return m_OffendingElement[0];
            }
        }
/// <summary>(0000,0902)LO(Optional)</summary>
        public LO	ErrorComment
        {
          // Optional like OffendingElement: an element with no values is not written.
          get { return m_ErrorComment; }
        }

        /// <summary>(0000,0902) Set(Optional)</summary>
        public void Set_ErrorComment(string value)
        {
            // The string is stored as given; no length or character check is made here.
            m_ErrorComment.Empty();
            m_ErrorComment.Count = 1;
            m_ErrorComment[0] = value;
        }

        /// <summary>(0000,0902) Get(Optional)</summary>
        public string GetFirst_ErrorComment(string defaultValue)
        {
            // With no value held the default is returned. This is the usual path for responses
            // that carry no error text, since the element is Optional.
            if (m_ErrorComment.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_ErrorComment[0];
            }
        }

        /// <summary>(0000,0902) Get(Optional)</summary>
        public string GetFirst_ErrorComment()
        {
            if (m_ErrorComment.Count == 0)
            {
                throw new System.ApplicationException("ErrorComment"  +" is empty");
            }
            else
            {
                return m_ErrorComment[0];
            }
        }
/// <summary>(0000,1005)AT(Optional)</summary>
        public AT	AttributeIdentifierList
        {
            // Returns the whole element; it is the only member here that exposes entries beyond
            // the first.
            get { return m_AttributeIdentifierList; }
        }

        /// <summary>(0000,1005) Set(Optional)</summary>
        public void Set_AttributeIdentifierList(LorbeRio.Common.Lib.DataElement.AT.AttributeTag value)
        {
            // Whatever tags the element held, for example after Read, are dropped by Empty before
            // the single tag is written at index 0, so this setter always leaves exactly one
            // entry.
            m_AttributeIdentifierList.Empty();
            m_AttributeIdentifierList.Count = 1;
            m_AttributeIdentifierList[0] = value;
        }

        /// <summary>(0000,1005) Get(Optional)</summary>
        public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_AttributeIdentifierList(LorbeRio.Common.Lib.DataElement.AT.AttributeTag defaultValue)
        {
            // Returns only the first tag of the list; later entries are reachable in this class
            // only through the AttributeIdentifierList property.
            if (m_AttributeIdentifierList.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_AttributeIdentifierList[0];
            }
        }

        /// <summary>(0000,1005) Get(Optional)</summary>
        public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_AttributeIdentifierList()
        {
            // Throws when the list holds no tags, even though the element is Optional.
            if (m_AttributeIdentifierList.Count == 0)
            {
                throw new System.ApplicationException("AttributeIdentifierList"  +" is empty");
            }
            else
            {
                return m_AttributeIdentifierList[0];
            }
        }
#endregion

        #region Method declarations
        /// <summary>
        /// Constructor
        /// </summary>
        public NGetRsp():base(0x8110, false)
        {
            // The base receives 0x8110 and false; unlike NActionRq, no RspTag is set here. Create
            // must still run, because every other member dereferences the fields.
            Create();
        }

        /// <summary>
        /// Create data element objects
        /// </summary>
        private void Create()
        {
            // Each element is built with its element number only. The four Req elements are
            // written by DoWrite once they hold a value, and are never sent empty.
            m_AffectedSOPClassUID = new UI(0x0002);
            m_AffectedSOPClassUID.Mandatory = Mandatories.Req;
            m_AffectedSOPInstanceUID = new UI(0x1000);
            m_AffectedSOPInstanceUID.Mandatory = Mandatories.Req;
            m_MessageIDBeingRespondedTo = new US(0x0120);
            m_MessageIDBeingRespondedTo.Mandatory = Mandatories.Req;
            m_Status = new US(0x0900);
            m_Status.Mandatory = Mandatories.Req;
            // OffendingElement, ErrorComment and AttributeIdentifierList are Optional. With no
            // values, neither the DontSend test nor the ReqEmpty test lets them through, so
            // DoWrite skips them.
            m_OffendingElement = new AT(0x0901);
            m_OffendingElement.Mandatory = Mandatories.Optional;
            m_ErrorComment = new LO(0x0902);
            m_ErrorComment.Mandatory = Mandatories.Optional;
            m_AttributeIdentifierList = new AT(0x1005);
            m_AttributeIdentifierList.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// Check number of data elements in sequence
        /// </summary>
        public void Validate()
		{
            // Runs every element's own count check, Optional ones included, in field order; this
            // method adds no check of its own and returns nothing, so any failure comes from
            // ValidateCount.
            m_AffectedSOPClassUID.ValidateCount();
            m_AffectedSOPInstanceUID.ValidateCount();
            m_MessageIDBeingRespondedTo.ValidateCount();
            m_Status.ValidateCount();
            m_OffendingElement.ValidateCount();
            m_ErrorComment.ValidateCount();
            m_AttributeIdentifierList.ValidateCount();
            return;
		}

        private void ReadGroup0000(LorbeRio.Common.Lib.DataElement.Group group)
        {
            // Matches on the element number alone, since Read only passes group 0x0000. Numbers
            // outside the seven cases are skipped silently, and a repeated number is handed to
            // SetDataElement again for the same field.
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase eleBase in group)
            {
                ushort element;
                element = eleBase.Tag.Element;

                switch (element)
                {
                    case 0x0002 :
                    {
                        System.Type[] typeList = new System.Type[]{(typeof(LorbeRio.Common.Lib.DataElement.UI))};
                        // The field goes by reference with the one expected type, so
                        // SetDataElement can put the incoming element in place of the object
                        // Create built.
                        SetDataElement(ref m_AffectedSOPClassUID, eleBase, typeList);
                        break;
                    }
                    case 0x1000 :
                    {
                        System.Type[] typeList = new System.Type[]{(typeof(LorbeRio.Common.Lib.DataElement.UI))};
                        SetDataElement(ref m_AffectedSOPInstanceUID, eleBase, typeList);
                        break;
                    }
                    case 0x0120 :
                    {
                        System.Type[] typeList = new System.Type[]{(typeof(LorbeRio.Common.Lib.DataElement.US))};
                        SetDataElement(ref m_MessageIDBeingRespondedTo, eleBase, typeList);
                        break;
                    }
                    case 0x0900 :
                    {
                        System.Type[] typeList = new System.Type[]{(typeof(LorbeRio.Common.Lib.DataElement.US))};
                        SetDataElement(ref m_Status, eleBase, typeList);
                        break;
                    }
                    case 0x0901 :
                    {
                        // Both AT fields expect the same type and are told apart by element number
                        // alone: 0x0901 here and 0x1005 below.
                        System.Type[] typeList = new System.Type[]{(typeof(LorbeRio.Common.Lib.DataElement.AT))};
                        SetDataElement(ref m_OffendingElement, eleBase, typeList);
                        break;
                    }
                    case 0x0902 :
                    {
                        // ErrorComment is the only field whose expected type is LO.
                        System.Type[] typeList = new System.Type[]{(typeof(LorbeRio.Common.Lib.DataElement.LO))};
                        SetDataElement(ref m_ErrorComment, eleBase, typeList);
                        break;
                    }
                    case 0x1005 :
                    {
                        System.Type[] typeList = new System.Type[]{(typeof(LorbeRio.Common.Lib.DataElement.AT))};
                        SetDataElement(ref m_AttributeIdentifierList, eleBase, typeList);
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
            // The base class reads first, then only group 0x0000 is examined here. A tag missing
            // from the input leaves its field as it was, so a reused instance can keep a value
            // from an earlier message.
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

            // After base.DoWrite, every field follows one rule. A DontSend element is never
            // written, and a ReqEmpty element is written even when empty. Any other flag needs at
            // least one value. Fields are added in declaration order, each with DupFlag.Replace.
            if( m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend )
            {
                if( m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_AffectedSOPClassUID.Count > 0 )
                {
                    outputMsg.Add(m_AffectedSOPClassUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if( m_AffectedSOPInstanceUID.Mandatory != Mandatories.DontSend )
            {
                if( m_AffectedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_AffectedSOPInstanceUID.Count > 0 )
                {
                    outputMsg.Add(m_AffectedSOPInstanceUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if( m_MessageIDBeingRespondedTo.Mandatory != Mandatories.DontSend )
            {
                if( m_MessageIDBeingRespondedTo.Mandatory == Mandatories.ReqEmpty || m_MessageIDBeingRespondedTo.Count > 0 )
                {
                    outputMsg.Add(m_MessageIDBeingRespondedTo, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if( m_Status.Mandatory != Mandatories.DontSend )
            {
                if( m_Status.Mandatory == Mandatories.ReqEmpty || m_Status.Count > 0 )
                {
                    outputMsg.Add(m_Status, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            // With its Optional flag and a count of 0, OffendingElement fails the second test and
            // is not added. One call to Set_OffendingElement raises the count to 1, after which it
            // is written. A response with only the four Req fields set therefore adds four
            // elements.
            if( m_OffendingElement.Mandatory != Mandatories.DontSend )
            {
                if( m_OffendingElement.Mandatory == Mandatories.ReqEmpty || m_OffendingElement.Count > 0 )
                {
                    outputMsg.Add(m_OffendingElement, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if( m_ErrorComment.Mandatory != Mandatories.DontSend )
            {
                if( m_ErrorComment.Mandatory == Mandatories.ReqEmpty || m_ErrorComment.Count > 0 )
                {
                    outputMsg.Add(m_ErrorComment, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if( m_AttributeIdentifierList.Mandatory != Mandatories.DontSend )
            {
                if( m_AttributeIdentifierList.Mandatory == Mandatories.ReqEmpty || m_AttributeIdentifierList.Count > 0 )
                {
                    outputMsg.Add(m_AttributeIdentifierList, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            return;
        }

        public NGetRsp CopyTo(NGetRsp to)
        {
            base.CopyTo(to);
            // base.CopyTo runs first. Then each target field is replaced by whatever that
            // element's Copy returns, cast back to its type; the target's own element objects are
            // discarded, and the same target is returned.
            to.m_AffectedSOPClassUID = (LorbeRio.Common.Lib.DataElement.UI) m_AffectedSOPClassUID.Copy();
            to.m_AffectedSOPInstanceUID = (LorbeRio.Common.Lib.DataElement.UI) m_AffectedSOPInstanceUID.Copy();
            to.m_MessageIDBeingRespondedTo = (LorbeRio.Common.Lib.DataElement.US) m_MessageIDBeingRespondedTo.Copy();
            to.m_Status = (LorbeRio.Common.Lib.DataElement.US) m_Status.Copy();
            to.m_OffendingElement = (LorbeRio.Common.Lib.DataElement.AT) m_OffendingElement.Copy();
            to.m_ErrorComment = (LorbeRio.Common.Lib.DataElement.LO) m_ErrorComment.Copy();
            to.m_AttributeIdentifierList = (LorbeRio.Common.Lib.DataElement.AT) m_AttributeIdentifierList.Copy();
            return to;
        }
        /// <summary>
        /// Copy Data Elements.
        /// </summary>
        public override object Copy()
        {
            // The new instance first builds its own elements in the constructor, which CopyTo then
            // overwrites; the result is typed as object.
            NGetRsp to = new NGetRsp();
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
            // Each label line is indented two spaces past margin, followed by that element's dump
            // at the same deeper margin. With margin "" the label is "  Status" and the element
            // dump receives two spaces. Optional fields are dumped even when empty.
            StringBuilder buf = new StringBuilder(1024);
            buf.Append(margin +"  AffectedSOPClassUID\r\n");
            buf.Append(m_AffectedSOPClassUID.Dump(margin + "  "));
            buf.Append(margin +"  AffectedSOPInstanceUID\r\n");
            buf.Append(m_AffectedSOPInstanceUID.Dump(margin + "  "));
            buf.Append(margin +"  MessageIDBeingRespondedTo\r\n");
            buf.Append(m_MessageIDBeingRespondedTo.Dump(margin + "  "));
            buf.Append(margin +"  Status\r\n");
            buf.Append(m_Status.Dump(margin + "  "));
            buf.Append(margin +"  OffendingElement\r\n");
            buf.Append(m_OffendingElement.Dump(margin + "  "));
            buf.Append(margin +"  ErrorComment\r\n");
            buf.Append(m_ErrorComment.Dump(margin + "  "));
            buf.Append(margin +"  AttributeIdentifierList\r\n");
            buf.Append(m_AttributeIdentifierList.Dump(margin + "  "));
            return buf.ToString();
         }
         catch (Exception e)
         {
            // An exception from any element dump is logged only when the Error level is enabled. A
            // fixed marker string is then returned in place of partial output, so a Dump call
            // never throws.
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

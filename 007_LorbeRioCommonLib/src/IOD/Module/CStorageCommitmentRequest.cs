/*
 * Holds a storage commitment request as typed fields and moves them to and from a Sequence
 * message. The fields are a transaction UID, a storage-media file-set ID and UID, and the
 * Referenced SOP Sequence. The constructor builds every field with its DICOM tag. Read then walks
 * the message's groups and hands each known element to SetDataElement, or to the sequence
 * collection. DoWrite puts back only the elements whose Mandatory setting and value count call for
 * it. Copy gives a new module with copied fields, Validate runs the count checks, and Dump renders
 * the fields as indented text.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module
{
///<summary>
///Storage Commitment Request
///</summary>
public class CStorageCommitmentRequest : IODModuleBase
{
    /// <summary>
    /// Built in Create with tag (0008,1195) and Optional status. The property below hands out this
    /// same object, so callers can edit its values in place. Read passes the field by ref to
    /// SetDataElement, and CopyTo replaces it on the target, so a reference obtained earlier is not
    /// guaranteed to stay attached to this module.
    /// </summary>
    private UI m_TransactionUID;
    public UI TransactionUID
    {
        get { return m_TransactionUID;}
    }
    /// <summary>
    /// Empty comes first so every earlier value is dropped; Count is then sized to one slot before
    /// index 0 is filled. Example: a field holding three UIDs holds exactly the new one afterwards.
    /// </summary>
    public void Set_TransactionUID(string value)
    {
        m_TransactionUID.Empty();
        m_TransactionUID.Count = 1;
        m_TransactionUID[0] = value;
    }
    /// <summary>
    /// Returns the caller's fallback when the element has no values; the overload below throws
    /// ApplicationException in that case instead.
    /// </summary>
    public string GetFirst_TransactionUID(string defaultValue)
    {
        if(m_TransactionUID.Count == 0)
        {
            return defaultValue;
        }
        return m_TransactionUID[0];
    }
    public string GetFirst_TransactionUID()
    {
        if(m_TransactionUID.Count == 0)
        {
            throw new ApplicationException("TransactionUID is empty");
        }
        return m_TransactionUID[0];
    }
    /// <summary>
    /// Same set/get pattern as the transaction UID, for tag (0088,0130) with the SH type.
    /// </summary>
    private SH m_StorageMediaFileSetID;
    public SH StorageMediaFileSetID
    {
        get { return m_StorageMediaFileSetID;}
    }
    public void Set_StorageMediaFileSetID(string value)
    {
        m_StorageMediaFileSetID.Empty();
        m_StorageMediaFileSetID.Count = 1;
        m_StorageMediaFileSetID[0] = value;
    }
    public string GetFirst_StorageMediaFileSetID(string defaultValue)
    {
        if(m_StorageMediaFileSetID.Count == 0)
        {
            return defaultValue;
        }
        return m_StorageMediaFileSetID[0];
    }
    public string GetFirst_StorageMediaFileSetID()
    {
        if(m_StorageMediaFileSetID.Count == 0)
        {
            throw new ApplicationException("StorageMediaFileSetID is empty");
        }
        return m_StorageMediaFileSetID[0];
    }
    /// <summary>
    /// Same pattern again, for tag (0088,0140) with the UI type.
    /// </summary>
    private UI m_StorageMediaFileSetUID;
    public UI StorageMediaFileSetUID
    {
        get { return m_StorageMediaFileSetUID;}
    }
    public void Set_StorageMediaFileSetUID(string value)
    {
        m_StorageMediaFileSetUID.Empty();
        m_StorageMediaFileSetUID.Count = 1;
        m_StorageMediaFileSetUID[0] = value;
    }
    public string GetFirst_StorageMediaFileSetUID(string defaultValue)
    {
        if(m_StorageMediaFileSetUID.Count == 0)
        {
            return defaultValue;
        }
        return m_StorageMediaFileSetUID[0];
    }
    public string GetFirst_StorageMediaFileSetUID()
    {
        if(m_StorageMediaFileSetUID.Count == 0)
        {
            throw new ApplicationException("StorageMediaFileSetUID is empty");
        }
        return m_StorageMediaFileSetUID[0];
    }
    /// <summary>
    /// Its Mandatory stays Unspecified unless a caller sets it, because Create does not touch it.
    /// </summary>
    private LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence.Collection m_ReferencedSOPSequence;
    public LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence.Collection ReferencedSOPSequence
    {
        get{ return m_ReferencedSOPSequence;}
    }
    /// <summary>
    /// Appends an empty item only when the sequence has none, then returns item 0. When items
    /// already exist nothing is added, so repeated calls keep returning the same first item.
    /// </summary>
    public LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence.Item GetAppend_ReferencedSOPSequence()
    {
        if(m_ReferencedSOPSequence.Count == 0)
        {
            m_ReferencedSOPSequence.Append();
        }
        LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence.Item theItem = m_ReferencedSOPSequence[0];
        return theItem;
    }
    /// <summary>
    /// Throws ApplicationException on an empty sequence rather than creating an item.
    /// </summary>
    public LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence()
    {
        if(m_ReferencedSOPSequence.Count == 0)
        {
            throw new ApplicationException("ReferencedSOPSequence is empty");
        }
        LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence.Item theItem = m_ReferencedSOPSequence[0];
        return theItem;
    }
    /// <summary>
    /// Returns the caller's fallback on an empty sequence, without appending.
    /// </summary>
    public LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence(LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence.Item defaultValue)
    {
        if(m_ReferencedSOPSequence.Count == 0)
        {
            return defaultValue;
        }
        LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence.Item theItem = m_ReferencedSOPSequence[0];
        return theItem;
    }
    public CStorageCommitmentRequest()
    {
        Create();
    }
    /// <summary>
    /// Every field is created here, so the accessors never meet null. Optional status means DoWrite
    /// leaves an element out while it has no values.
    /// </summary>
    private void Create()
    {
        m_TransactionUID = new UI(new DicomTag(0x0008, 0x1195));
        m_TransactionUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        m_StorageMediaFileSetID = new SH(new DicomTag(0x0088, 0x0130));
        m_StorageMediaFileSetID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        m_StorageMediaFileSetUID = new UI(new DicomTag(0x0088, 0x0140));
        m_StorageMediaFileSetUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        m_ReferencedSOPSequence = new LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence.Collection();
    }
    /// <summary>
    /// Runs each element's count check, then validates every sequence item. Nothing here catches
    /// what those calls raise.
    /// </summary>
    public void Validate()
    {
        m_TransactionUID.ValidateCount();
        m_StorageMediaFileSetID.ValidateCount();
        m_StorageMediaFileSetUID.ValidateCount();
        m_ReferencedSOPSequence.Validate();
    }
    /// <summary>
    /// Dispatches on the element number within group 8; element numbers not listed are skipped.
    /// </summary>
    private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
    {
        foreach(DataElementBase de in group)
        {
            ushort Element = de.Tag.Element;
            switch(Element)
            {
                case 0x1195: // Transaction UID
                {
                    Type [] allowedTypes = {typeof(UI)};
                    // The field goes by ref with UI as the only allowed type, so the base class
                    // can put the element read from the message in its place.
                    SetDataElement(ref m_TransactionUID, de, allowedTypes);
                }
                    break;
                case 0x1199:  // Referenced SOP Sequence
                    // An element with this number that is not an SQ is skipped silently.
                    // Collection.Read adds to the items already held, so reading into a module
                    // that already has items makes the sequence longer.
                    if(de is SQ)
                    {
                        m_ReferencedSOPSequence.Read((SQ) de);
                    }
                    break;
               default:
                break;
            }
        }
    }
    private void ReadGroup0088(LorbeRio.Common.Lib.DataElement.Group group)
    {
        foreach(DataElementBase de in group)
        {
            ushort Element = de.Tag.Element;
            switch(Element)
            {
                case 0x0130: // Storage Media File-Set ID
                {
                    Type [] allowedTypes = {typeof(SH)};
                    SetDataElement(ref m_StorageMediaFileSetID, de, allowedTypes);
                }
                    break;
                case 0x0140: // Storage Media File-Set UID
                {
                    Type [] allowedTypes = {typeof(UI)};
                    SetDataElement(ref m_StorageMediaFileSetUID, de, allowedTypes);
                }
                    break;
               default:
                break;
            }
        }
    }
    /// <summary>
    /// base.Read runs first. After that, groups 8 and 0x0088 are the only ones this class inspects.
    /// </summary>
    public override void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
    {
        base.Read(inputMsg);
        foreach(Group grp in inputMsg)
        {
            switch(grp.GroupNumber)
            {
                case 8:
                    ReadGroup0008(grp);
                    break; // Group 8
                case 0x0088:
                    ReadGroup0088(grp);
                    break; // Group 0x0088
            }
        }
    }
    /// <summary>
    /// Each element follows one rule. DontSend means it is never written. ReqEmpty means it is
    /// written even with no values. Any other status means it is written only when it has values.
    /// Example: an Optional field with Count 0 is omitted, while a ReqEmpty one with Count 0 is
    /// sent empty. Replace keeps repeated writes into the same message from duplicating a tag.
    /// </summary>
    public override void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
    {
        base.DoWrite(outputMsg);
        if (m_TransactionUID.Mandatory != Mandatories.DontSend)
        {
            if ((m_TransactionUID.Mandatory == Mandatories.ReqEmpty) || (m_TransactionUID.Count > 0))
            {
                outputMsg.Add(m_TransactionUID, Sequence.DupFlag.Replace);
            }
        }
        if (m_StorageMediaFileSetID.Mandatory != Mandatories.DontSend)
        {
            if ((m_StorageMediaFileSetID.Mandatory == Mandatories.ReqEmpty) || (m_StorageMediaFileSetID.Count > 0))
            {
                outputMsg.Add(m_StorageMediaFileSetID, Sequence.DupFlag.Replace);
            }
        }
        if (m_StorageMediaFileSetUID.Mandatory != Mandatories.DontSend)
        {
            if ((m_StorageMediaFileSetUID.Mandatory == Mandatories.ReqEmpty) || (m_StorageMediaFileSetUID.Count > 0))
            {
                outputMsg.Add(m_StorageMediaFileSetUID, Sequence.DupFlag.Replace);
            }
        }
        // Since the collection's Mandatory defaults to Unspecified, the sequence is written only
        // when it holds items. Write wraps it in its own SQ element.
        if (m_ReferencedSOPSequence.Mandatory != Mandatories.DontSend)
        {
            if ((m_ReferencedSOPSequence.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSOPSequence.Count > 0))
            {
                m_ReferencedSOPSequence.Write(outputMsg);
            }
        }
    }
    /// <summary>
    /// base.CopyTo runs first; then each field of the target is overwritten with what the source
    /// field's Copy returns. The target's earlier field objects are dropped. The target is returned
    /// so Copy can hand it straight back.
    /// </summary>
    public CStorageCommitmentRequest CopyTo(CStorageCommitmentRequest to)
    {
        base.CopyTo(to);
        to.m_TransactionUID = (UI) this.m_TransactionUID.Copy();
        to.m_StorageMediaFileSetID = (SH) this.m_StorageMediaFileSetID.Copy();
        to.m_StorageMediaFileSetUID = (UI) this.m_StorageMediaFileSetUID.Copy();
        to.m_ReferencedSOPSequence = this.m_ReferencedSOPSequence.Copy();
        return to;
    }
    /// <summary>
    /// The new instance's constructor builds fields that CopyTo then replaces at once.
    /// </summary>
    public override object Copy()
    {
        return CopyTo(new CStorageCommitmentRequest());
    }
    /// <summary>
    /// Each label is indented by the margin plus two spaces, and each nested dump receives that
    /// same deeper margin. Any exception is logged at Error level when that level is enabled, and a
    /// marker string is returned in place of the partial text.
    /// </summary>
    public string Dump(string margin)
    {
        try
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(margin + "  TransactionUID\r\n");
            sb.Append(m_TransactionUID.Dump(margin+"  "));
            sb.Append(margin + "  StorageMediaFileSetID\r\n");
            sb.Append(m_StorageMediaFileSetID.Dump(margin+"  "));
            sb.Append(margin + "  StorageMediaFileSetUID\r\n");
            sb.Append(m_StorageMediaFileSetUID.Dump(margin+"  "));
            sb.Append(margin + "  ReferencedSOPSequence\r\n");
            sb.Append(m_ReferencedSOPSequence.Dump(margin+"  "));
            return sb.ToString();
        }
        catch(Exception ex)
        {
            if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
            {
                LogMsg.Error(LogInfo.Subsystem, ex);
            }
            return "*** Dump Error ***";
        }
    }
}
}

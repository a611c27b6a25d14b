/*
 * Models one item of the Referenced SOP Sequence: a referenced SOP class UID and instance UID,
 * plus a storage-media file-set ID and UID. Create builds the four elements with their tags. Read
 * fills them from an item's Sequence by dispatching on groups 8 and 0x0088. Write adds a new item
 * to a given SQ and fills it through DoWrite. Copy builds a fresh Item with the elements replaced
 * by their copies, and Validate runs each element's count check.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence
{
public class Item:ItemBase
{
    /// <summary>
    /// Tag (0008,1150), Optional. The property hands out this object itself; Read can swap it
    /// through SetDataElement, and CopyTo replaces it on the target.
    /// </summary>
    private UI m_ReferencedSOPClassUID;
    public UI ReferencedSOPClassUID
    {
        get { return m_ReferencedSOPClassUID;}
    }
    /// <summary>
    /// Empty drops earlier values, Count makes one slot, then index 0 is filled. Example: an
    /// element holding two UIDs ends up holding only this one.
    /// </summary>
    public void Set_ReferencedSOPClassUID(string value)
    {
        m_ReferencedSOPClassUID.Empty();
        m_ReferencedSOPClassUID.Count = 1;
        m_ReferencedSOPClassUID[0] = value;
    }
    /// <summary>
    /// Returns the fallback when there are no values; the overload below throws
    /// ApplicationException instead.
    /// </summary>
    public string GetFirst_ReferencedSOPClassUID(string defaultValue)
    {
        if(m_ReferencedSOPClassUID.Count == 0)
        {
            return defaultValue;
        }
        return m_ReferencedSOPClassUID[0];
    }
    public string GetFirst_ReferencedSOPClassUID()
    {
        if(m_ReferencedSOPClassUID.Count == 0)
        {
            throw new ApplicationException("ReferencedSOPClassUID is empty");
        }
        return m_ReferencedSOPClassUID[0];
    }
    /// <summary>
    /// Tag (0008,1155), Optional, with the same set/get pattern as the class UID.
    /// </summary>
    private UI m_ReferencedSOPInstanceUID;
    public UI ReferencedSOPInstanceUID
    {
        get { return m_ReferencedSOPInstanceUID;}
    }
    public void Set_ReferencedSOPInstanceUID(string value)
    {
        m_ReferencedSOPInstanceUID.Empty();
        m_ReferencedSOPInstanceUID.Count = 1;
        m_ReferencedSOPInstanceUID[0] = value;
    }
    public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
    {
        if(m_ReferencedSOPInstanceUID.Count == 0)
        {
            return defaultValue;
        }
        return m_ReferencedSOPInstanceUID[0];
    }
    public string GetFirst_ReferencedSOPInstanceUID()
    {
        if(m_ReferencedSOPInstanceUID.Count == 0)
        {
            throw new ApplicationException("ReferencedSOPInstanceUID is empty");
        }
        return m_ReferencedSOPInstanceUID[0];
    }
    /// <summary>
    /// Uses the same tags as the module's file-set ID and UID, but these values are held for this
    /// single item.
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
    /// AddItem runs first, so every call yields a separate item in the SQ, even one with no
    /// elements when all four are empty.
    /// </summary>
    public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
    {
        Sequence outputMsg = outputSq.AddItem();
        DoWrite(outputMsg);
    }
    public Item()
    {
        Create();
    }
    
    /// <summary>
    /// Called from the constructor so no field is null. Optional status makes DoWrite skip any
    /// element that has no values.
    /// </summary>
    private void Create()
    {
        m_ReferencedSOPClassUID = new UI(new DicomTag(0x0008, 0x1150));
        m_ReferencedSOPClassUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        m_ReferencedSOPInstanceUID = new UI(new DicomTag(0x0008, 0x1155));
        m_ReferencedSOPInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        m_StorageMediaFileSetID = new SH(new DicomTag(0x0088, 0x0130));
        m_StorageMediaFileSetID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        m_StorageMediaFileSetUID = new UI(new DicomTag(0x0088, 0x0140));
        m_StorageMediaFileSetUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
    }
    
    public string Dump(string margin)
    {
        return "Unimplemented";
    }
     /// <summary>
     /// The target's four fields are overwritten with what each source element's Copy returns, and
     /// the target is returned.
     /// </summary>
     public Item CopyTo(Item to)
     {
        to.m_ReferencedSOPClassUID = (UI) this.m_ReferencedSOPClassUID.Copy();
        to.m_ReferencedSOPInstanceUID = (UI) this.m_ReferencedSOPInstanceUID.Copy();
        to.m_StorageMediaFileSetID = (SH) this.m_StorageMediaFileSetID.Copy();
        to.m_StorageMediaFileSetUID = (UI) this.m_StorageMediaFileSetUID.Copy();
        return to;
    }
    
    /// <summary>
    /// Returns object, so callers outside Collection.CopyTo must cast to Item.
    /// </summary>
    public object Copy()
    {
        return this.CopyTo(new Item());
    }
    /// <summary>
    /// Same rule for each element. DontSend means never written, ReqEmpty means written even with
    /// no values, and any other status means written only when there are values. Example: an item
    /// with only the instance UID set writes just tag (0008,1155). Replace stops repeated calls on
    /// one Sequence from duplicating tags.
    /// </summary>
    public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
    {
        if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
        {
            if ((m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSOPClassUID.Count > 0))
            {
               outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
            }
        }
        if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
        {
            if ((m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSOPInstanceUID.Count > 0))
            {
               outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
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
    }
    /// <summary>
    /// Only the two referenced-SOP element numbers are taken from group 8; any other element is
    /// skipped.
    /// </summary>
    private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
    {
        foreach (DataElementBase dataElement in group)
        {
            ushort element = dataElement.Tag.Element;
            switch (element)
            {
                // Referenced SOP Class UID
                case 0x1150:
                {
                    Type[] allowedTypes = {typeof(UI)};
                    // UI is the only allowed type passed, and the field goes by ref so it can be
                    // replaced by the element read.
                    SetDataElement(ref m_ReferencedSOPClassUID, dataElement, allowedTypes);
                    break;
                }
                // Referenced SOP Instance UID
                case 0x1155:
                {
                    Type[] allowedTypes = {typeof(UI)};
                    SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement, allowedTypes);
                    break;
                }
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Group 0x0088 supplies the file-set ID as SH and the UID as UI; any other element is skipped.
    /// </summary>
    private void ReadGroup0088(LorbeRio.Common.Lib.DataElement.Group group)
    {
        foreach (DataElementBase dataElement in group)
        {
            ushort element = dataElement.Tag.Element;
            switch (element)
            {
                // Storage Media File-Set ID
                case 0x0130:
                {
                    Type[] allowedTypes = {typeof(SH)};
                    SetDataElement(ref m_StorageMediaFileSetID, dataElement, allowedTypes);
                    break;
                }
                // Storage Media File-Set UID
                case 0x0140:
                {
                    Type[] allowedTypes = {typeof(UI)};
                    SetDataElement(ref m_StorageMediaFileSetUID, dataElement, allowedTypes);
                    break;
                }
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Groups other than 8 and 0x0088 are ignored. Because SetDataElement replaces fields, reading
    /// a second message into the same item overwrites the elements that message carries.
    /// </summary>
    public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
    {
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
    /// Runs each element's own count check; nothing here catches what they raise.
    /// </summary>
    public void Validate()
    {
        m_ReferencedSOPClassUID.ValidateCount();
        m_ReferencedSOPInstanceUID.ValidateCount();
        m_StorageMediaFileSetID.ValidateCount();
        m_StorageMediaFileSetUID.ValidateCount();
    }
}
}

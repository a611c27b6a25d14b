/*
 * Represents one entry of the Referenced Instance Sequence: two UI elements holding the referenced
 * SOP class and instance UIDs, plus a nested PurposeOfReferenceCodeSequence collection. The
 * constructor builds all three with their DICOM tags. Read fills them from a Sequence by
 * dispatching first on group number and then on element number, and Write or DoWrite emits them
 * back according to each element's Mandatory setting. Each UID has three accessors: a setter that
 * stores exactly one value, a GetFirst overload that returns a caller's default when the element
 * is empty, and a GetFirst overload that throws when it is empty.
 */
using System;

using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedInstanceSequence
{
public class Item : ItemBase
{
	private LorbeRio.Common.Lib.DataElement.UI m_ReferencedSOPClassUID;
	private LorbeRio.Common.Lib.DataElement.UI m_ReferencedSOPInstanceUID;
	/// <summary>
	/// The nested collection's Mandatory stays at the collection default, Unspecified, unless
	/// changed. As a result DoWrite writes it only when it holds items.
	/// </summary>
	private PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;
	
    public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPClassUID
    {
		get { return m_ReferencedSOPClassUID; }
    }

    public void Set_ReferencedSOPClassUID(string value)
    {
		// Clears the existing values and then sizes the element to one slot, so after the call it
		// holds exactly this value.
		m_ReferencedSOPClassUID.Empty();
		m_ReferencedSOPClassUID.Count = 1;
		m_ReferencedSOPClassUID[0] = value;
    }

	public string GetFirst_ReferencedSOPClassUID(String defaultValue)
	{
		// Only the first value is returned, even when the element holds several.
		if (m_ReferencedSOPClassUID.Count < 1)
		{
			// Return default value
			return defaultValue;
		}

		// Return the requested value
		return m_ReferencedSOPClassUID[0];
	}

	public string GetFirst_ReferencedSOPClassUID()
	{
		if (m_ReferencedSOPClassUID.Count < 1)
		{
			throw new ApplicationException("ReferencedSOPClassUID is empty");
		}

		// Return the requested value
		return m_ReferencedSOPClassUID[0];
	}

    public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPInstanceUID
    {
		get { return m_ReferencedSOPInstanceUID; }
    }

    public void Set_ReferencedSOPInstanceUID(string value)
    {
		m_ReferencedSOPInstanceUID.Empty();
		m_ReferencedSOPInstanceUID.Count = 1;
		m_ReferencedSOPInstanceUID[0] = value;
    }

	public string GetFirst_ReferencedSOPInstanceUID(String defaultValue)
	{
		if (m_ReferencedSOPInstanceUID.Count < 1)
		{
			// Return default value
			return defaultValue;
		}

		// Return the requested value
		return m_ReferencedSOPInstanceUID[0];
	}

	public string GetFirst_ReferencedSOPInstanceUID()
	{
		if (m_ReferencedSOPInstanceUID.Count < 1)
		{
			throw new ApplicationException("ReferencedSOPInstanceUID is empty");
		}

		// Return the requested value
		return m_ReferencedSOPInstanceUID[0];
	}


    public PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence
    {
		get { return m_PurposeOfReferenceCodeSequence; }
    }

	/// <summary>
	/// Despite the name, this returns the first item. It creates an item only when the collection
	/// is empty and otherwise returns index 0 without adding anything.
	/// </summary>
	public PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence()
	{
		if (m_PurposeOfReferenceCodeSequence.Count < 1)
		{
			// Create first item
			m_PurposeOfReferenceCodeSequence.Append();
		}

		// Return first item
		return m_PurposeOfReferenceCodeSequence[0];
	}

	public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence()
	{
		if (m_PurposeOfReferenceCodeSequence.Count < 1)
		{
			throw new ApplicationException("PurposeOfReferenceCodeSequence is empty");
		}

		// Return first item
		return m_PurposeOfReferenceCodeSequence[0];
	}

	public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence(PurposeOfReferenceCodeSequence.Item defaultValue)
	{
		if (m_PurposeOfReferenceCodeSequence.Count < 1)
		{
			// Return default item
			return defaultValue;
		}

		// Return first item
		return m_PurposeOfReferenceCodeSequence[0];
	}



    /// <summary>
	/// Initializes a new instance of the <see cref="Item"/> class.
    /// </summary>
    public Item()
    {
        Create();
    }

    private void Create()
    {
		// Both UIDs are marked Req. DoWrite still skips them while they are empty, because only
		// ReqEmpty forces an empty element to be written.
		m_ReferencedSOPClassUID = new LorbeRio.Common.Lib.DataElement.UI(new DicomTag(0x0008, 0x1150));
		m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;

		m_ReferencedSOPInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(new DicomTag(0x0008, 0x1155));
		m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;

		m_PurposeOfReferenceCodeSequence = new PurposeOfReferenceCodeSequence.Collection();
    }

    /// <summary>
    /// AddItem creates a new nested item in outputSq, and DoWrite then fills it. Calling Write
    /// again adds a further item.
    /// </summary>
    public void Write(SQ outputSq)
    {
        Sequence outputMsg = outputSq.AddItem();
        DoWrite(outputMsg);
    }

    public string Dump(string margin)
    {
        return "Unimplemented";
    }

    public Item CopyTo(Item to)
    {
		// Overwrites the target's three fields with copies. The element copies are cast back to
		// UI, and the nested collection is copied item by item.
		to.m_ReferencedSOPClassUID = (LorbeRio.Common.Lib.DataElement.UI)m_ReferencedSOPClassUID.Copy();

		to.m_ReferencedSOPInstanceUID = (LorbeRio.Common.Lib.DataElement.UI)m_ReferencedSOPInstanceUID.Copy();

		to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy();


		return to;
    }

    /// <summary>
    /// Returns object, so any caller other than Collection.CopyTo must cast the result to Item.
    /// </summary>
    public object Copy()
    {
        return CopyTo(new Item());
    }

    public void DoWrite(Sequence outputMsg)
    {
		// Each element follows the same rule: DontSend is never written, ReqEmpty is written even
		// with no values, and any other setting is written only when Count is above zero. For
		// example, a Req UID with Count 0 is left out.
		if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
		{
			if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
			{
				outputMsg.Add(this.m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
			}
		}
		if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
		{
			if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
			{
				outputMsg.Add(this.m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
			}
		}
		if (m_PurposeOfReferenceCodeSequence.Mandatory != Mandatories.DontSend)
		{
			if (m_PurposeOfReferenceCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PurposeOfReferenceCodeSequence.Count > 0)
			{
				m_PurposeOfReferenceCodeSequence.Write(outputMsg);
			}
		}
	}

    private void ReadGroup0008(Group group)
    {
        foreach (DataElementBase dataElement in group)
        {
            switch (dataElement.Tag.Element)
            {
                case 0x1150:
                    Type[] Types0001 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI) };
                    // Hands the field by ref to the ItemBase helper SetDataElement, together with
                    // the accepted element types, which here is only UI.
                    SetDataElement(ref m_ReferencedSOPClassUID, dataElement, Types0001);
                    break;
                case 0x1155:
                    Type[] Types0002 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI) };
                    SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement, Types0002);
                    break;
            }
		}
	}
    private void ReadGroup0040(Group group)
    {
        foreach (DataElementBase dataElement in group)
        {
            switch (dataElement.Tag.Element)
            {
                case 0xa170:
					// At this tag only an SQ element is read, and any other type is skipped. Its
					// items are added after the nested collection's current contents.
					if (dataElement is SQ) {
						m_PurposeOfReferenceCodeSequence.Read((SQ)dataElement);
					}
                    break;
            }
		}
	}

    /// <summary>
    /// Groups other than 0008 and 0040 are ignored, as are unlisted elements inside those groups.
    /// Reading into an Item that already has nested items adds to them rather than replacing them.
    /// </summary>
    public void Read(Sequence inputMsg)
    {
        foreach (Group group in inputMsg)
        {
            switch (group.GroupNumber)
            {
                case 0x0008:
                    ReadGroup0008(group);
                    break;
                case 0x0040:
                    ReadGroup0040(group);
                    break;
            }
        }
    }
    
    public void Validate()
    {
		// Runs ValidateCount on each UID element, then validates every nested item.
		m_ReferencedSOPClassUID.ValidateCount();

		m_ReferencedSOPInstanceUID.ValidateCount();

		m_PurposeOfReferenceCodeSequence.Validate();
	}
}
}

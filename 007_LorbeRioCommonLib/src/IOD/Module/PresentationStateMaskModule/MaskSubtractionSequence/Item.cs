using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PresentationStateMaskModule.MaskSubtractionSequence
{
    /// <summary>
    /// Item for Collection class
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Mask operation
        /// </summary>
        private CS m_MaskOperation;
        /// <summary>
        /// Mask operation
        /// </summary>
        public CS MaskOperation { get { return m_MaskOperation; } }
        /// <summary>
        /// Mask operation
        /// </summary>
        public void Set_MaskOperation(string value)
	    {
		    m_MaskOperation.Empty();
		    m_MaskOperation.Count = 1;
		    m_MaskOperation[0] = value;
	    }
        /// <summary>
        /// Return the frist value in MaskOperation if it exits or defaultValue otherwise.
        /// </summary>
        public string GetFirst_MaskOperation(string defaultValue)
	    {
		    if (m_MaskOperation.Count == 0)
			    return defaultValue;
		    return m_MaskOperation[0];
	    }
        /// <summary>
        /// Mask operation
        /// </summary>
        public string GetFirst_MaskOperation()
	    {
	    	if (m_MaskOperation.Count == 0)
			    throw new ApplicationException("MaskOperation is empty");
		    return m_MaskOperation[0];
	    }

        /// <summary>
        /// Contrast frame averaging
        /// </summary>
        private US m_ContrastFrameAveraging;
        /// <summary>
        /// Contrast frame averaging
        /// </summary>
        public US ContrastFrameAveraging { get { return m_ContrastFrameAveraging; } }
        /// <summary>
        /// Contrast frame averaging
        /// </summary>
        public void Set_ContrastFrameAveraging(ushort value)
	    {
		    m_ContrastFrameAveraging.Empty();
		    m_ContrastFrameAveraging.Count = 1;
		    m_ContrastFrameAveraging[0] = value;
	    }
        /// <summary>
        /// Return the frist value in ContrastFrameAveraging if it exits or defaultValue otherwise.
        /// </summary>
        public ushort GetFirst_ContrastFrameAveraging(ushort defaultValue)
	    {
		    if (m_ContrastFrameAveraging.Count == 0)
			    return defaultValue;
		    return m_ContrastFrameAveraging[0];
	    }
        /// <summary>
        /// Contrast frame averaging
        /// </summary>
        public ushort GetFirst_ContrastFrameAveraging()
	    {
	    	if (m_ContrastFrameAveraging.Count == 0)
			    throw new ApplicationException("ContrastFrameAveraging is empty");
		    return m_ContrastFrameAveraging[0];
	    }

        public Item()
        {
            Create();
        }

        /// <summary>
        /// Create the members
        /// </summary>
        private void Create()
        {
            m_MaskOperation = new CS((DicomTag)2646273U /*[ (0028,6101) ]*/);
            // MaskOperation is required while frame averaging is optional, so Validate can reject
            // an item with no operation.
            m_MaskOperation.Mandatory = Mandatories.Req;
            // 0x00286112 equals 2646290.
            m_ContrastFrameAveraging = new US((DicomTag)2646290U /*[ (0028,6112) ]*/);
            m_ContrastFrameAveraging.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// Add this item as a mask item to a presentation state output message
        /// </summary>
        /// <param name="outputSq">Presentation state output message</param>
        public void Write(SQ outputSq)
        {
            // Each Write call appends a new item to the sequence, so writing twice gives two
            // items.
            Sequence output = outputSq.AddItem();
            DoWrite(output);
        }

        /// <summary>
        /// Diagnostic string
        /// </summary>
        /// <param name="margin">Margin</param>
        /// <returns>Diagnostic string</returns>
        public string Dump(string margin)
        {
            return ("Unimplemented");
        }

        /// <summary>
        /// Copies the specified item's contents to the new instance
        /// </summary>
        /// <param name="to">Item instance to copy to</param>
        public Item CopyTo(Item to)
        {
	        // Only the two members are copied; nothing from the base class is copied here.
	        to.m_MaskOperation = (CS) m_MaskOperation.Copy();
	        to.m_ContrastFrameAveraging = (US) m_ContrastFrameAveraging.Copy();
	        return to;
        }

        /// <summary>
        /// Creates a new instance containing a copy of the current instance
        /// </summary>
        /// <returns>The new instance</returns>
        public object Copy()
        {
            return CopyTo(new Item());
        }
        public void DoWrite(Sequence outputMsg)
        {
	        if (m_MaskOperation.Mandatory != Mandatories.DontSend)
	        {
		        if (m_MaskOperation.Mandatory == Mandatories.ReqEmpty || m_MaskOperation.Count > 0)
		            outputMsg.Add(m_MaskOperation, Sequence.DupFlag.Replace);
	        }

	        if (m_ContrastFrameAveraging.Mandatory != Mandatories.DontSend)
	        {
		        if (m_ContrastFrameAveraging.Mandatory == Mandatories.ReqEmpty || m_ContrastFrameAveraging.Count > 0)
		            outputMsg.Add(m_ContrastFrameAveraging, Sequence.DupFlag.Replace);
	        }
        }
        private void ReadGroup0028(Group group)
        {
	        foreach (DataElementBase elem in group)
	        {
		        ushort element = elem.Tag.Element;
		        switch (element)			        
		        {
		        case 0x6101:	// MaskOperation
                    SetDataElement(ref m_MaskOperation, elem, new Type[] { typeof(CS) });
			        break;
		        case 0x6112:	// ContrastFrameAveraging
                    SetDataElement(ref m_ContrastFrameAveraging, elem, new Type[] { typeof(US) });
			        break;
		        }
	        }
        }
        /// <summary>
        /// Only group 0x0028 is read; any other group in the item is ignored.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
	        ushort group;
	        foreach (Group grp in inputMsg)
	        {
		        group = grp.GroupNumber;
		        switch (group)			        
		        {
			        case 0x0028:
                    ReadGroup0028(grp);
			        break;
		        }
	        }
        }
        public void Validate()
        {
            m_MaskOperation.ValidateCount();
            m_ContrastFrameAveraging.ValidateCount();
        }
    }
}

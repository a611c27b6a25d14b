using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;
using Logging=LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.PresentationDirectoryRecord
{
	namespace ReferencedSeriesSequence
	{
		///<summary>
		/// Sequence item
		///</summary>
		public class Item : ItemBase
		{
			private Common.Lib.DataElement.UI m_SeriesInstanceUID;      // Data element
			private ReferencedImageSequence.Collection m_ReferencedImageSequence;      // Data element
    		///<summary>
			/// Series Instance UID
			///</summary>
			public Common.Lib.DataElement.UI SeriesInstanceUID
			{
				get {return m_SeriesInstanceUID;}					
			}						
			///<summary>
			/// Series Instance UID
			///</summary>
			public void Set_SeriesInstanceUID(string value)
			{
				// Clears any earlier values first, so after this call the element always holds
				// exactly one value, the one passed in.
				m_SeriesInstanceUID.Empty();
				m_SeriesInstanceUID.Count = 1;
				m_SeriesInstanceUID[0] = value;
			}						
			///<summary>
			/// Series Instance UID - first element
			///</summary>
			/// <param name="defaultValue">Default value if element is empty</param>
			public string GetFirst_SeriesInstanceUID(string defaultValue)
			{
				// With no value present the caller's default comes back; nothing is thrown.
				if (m_SeriesInstanceUID.Count == 0)	return defaultValue;
				return m_SeriesInstanceUID[0];
                        
			}						
			///<summary>
			/// Series Instance UID - first element
			///</summary>
			public string GetFirst_SeriesInstanceUID()
			{
				// Unlike the overload with a default, an empty element is treated as an error
				// here.
				if (m_SeriesInstanceUID.Count == 0)	throw new System.ApplicationException("SeriesInstanceUID is empty");
				return m_SeriesInstanceUID[0];
			}						

			///<summary>
			/// Referenced Image Sequence
			///</summary>
			public ReferencedImageSequence.Collection ReferencedImageSequence
			{
				get {return m_ReferencedImageSequence;}					
			}						
			///<summary>
			/// Referenced Image Sequence - append if needed
			///</summary>
			public ReferencedImageSequence.Item GetAppend_ReferencedImageSequence()
			{
				// Only ever appends when the list is empty, so repeated calls return the same
				// first item rather than adding more.
				if (m_ReferencedImageSequence.Count == 0) m_ReferencedImageSequence.Append();
				return m_ReferencedImageSequence[0];
			}						
			///<summary>
			/// Referenced Image Sequence - first element
			///</summary>
			public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence()
			{
				if (m_ReferencedImageSequence.Count == 0)	throw new System.ApplicationException("ReferencedImageSequence is empty");
				return m_ReferencedImageSequence[0];
			}						
			///<summary>
			/// Referenced Image Sequence - first element
			///</summary>
			/// <param name="defaultValue">Default value if element is empty</param>
			public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence(ReferencedImageSequence.Item defaultValue)
			{
				if (m_ReferencedImageSequence.Count == 0)	return defaultValue;
				return m_ReferencedImageSequence[0];
			}						


			///<summary>
			/// Creation method
			///</summary>
			public Item()
			{
				Create();
			}

			private void Create()
			{
				// Series Instance UID is marked Type1, so ValidateCount is expected to require a
				// value for it.
				m_SeriesInstanceUID = new Common.Lib.DataElement.UI(Common.Lib.DataElement.DicomTag.SeriesInstanceUID);
				m_SeriesInstanceUID.Mandatory = Common.Lib.DataElement.Mandatories.Req;
				m_ReferencedImageSequence = new ReferencedImageSequence.Collection();
			}
				
			///<summary>
			/// Write method.
			///</summary>
			/// <param name="outputSq">Output DICOM sequence</param>
			public void Write(Common.Lib.DataElement.SQ outputSq)
			{
				// Each call adds a new item to the output sequence, so writing the same item twice
				// gives two items.
				Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
				DoWrite(outputMsg);
			}

			///<summary>
			/// Dump pretty string method
			///</summary>
			/// <param name="margin">Left margin</param>
			public string Dump(string margin)
			{
				return "Unimplemented";
			}
				
			///<summary>
			/// Copy this item to another (by-value)
			///</summary>
			/// <param name="to">Destination Item object</param>
			public Item CopyTo(Item to)
			{
				// Fields of the destination are replaced with copies, so later edits to either
				// item do not reach the other.
				to.m_SeriesInstanceUID = (UI)m_SeriesInstanceUID.Copy();
				to.m_ReferencedImageSequence = (ReferencedImageSequence.Collection)m_ReferencedImageSequence.Copy();
				return to;
			}					

			///<summary>
			/// Hard copy
			///</summary>
			public object Copy()
			{
				return CopyTo(new Item());
			}
			
			///<summary>
			/// Write method.
			///</summary>
			/// <param name="outputMsg">Output DICOM Message</param>
			public void DoWrite(Common.Lib.DataElement.Sequence outputMsg)
			{
				// NotAllowed elements are never written; Type2 is written even when empty, any
				// other type only when it has a value.
				if (m_SeriesInstanceUID.Mandatory != Common.Lib.DataElement.Mandatories.DontSend)
					if (m_SeriesInstanceUID.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty || m_SeriesInstanceUID.Count > 0)
						outputMsg.Add(m_SeriesInstanceUID, Common.Lib.DataElement.Sequence.DupFlag.Replace);
				// The image list starts as Conditional, so with no items it is left out of the
				// output entirely.
				if (m_ReferencedImageSequence.Mandatory != Common.Lib.DataElement.Mandatories.DontSend)
					if (m_ReferencedImageSequence.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty || m_ReferencedImageSequence.Count > 0)
						m_ReferencedImageSequence.Write(outputMsg);
			}

			private void ReadGroup0020(Common.Lib.DataElement.Group group)
			{
				System.Type[] types;
				foreach(Common.Lib.DataElement.DataElementBase element in group)
				{
                    ushort element_ = element.Tag.Element;
                    switch (element_)
                    {
				// Element 0x000e of group 0x0020 is the Series Instance UID; other elements of the
				// group are skipped.
				case 0x000e :
					types = new System.Type[] {typeof(Common.Lib.DataElement.UI) };
					base.SetDataElement(ref m_SeriesInstanceUID, element, types);
					break;
                    default:
                            continue;
				}
			}
			}

			private void ReadGroup0008(Common.Lib.DataElement.Group group)
			{
				foreach(Common.Lib.DataElement.DataElementBase element in group)
				{
                    ushort element_ = element.Tag.Element;
                    switch (element_)
                    {
                    // Element 0x1140 of group 0x0008 is read only when it arrives as a sequence;
                    // anything else with that number is ignored.
                    case 0x1140:
                        if (element is SQ)
                        {
                            // Read appends to the current image list, so reading into an item that
                            // already has images keeps the old ones.
                            m_ReferencedImageSequence.Read((SQ)element);
                            break;
                        } else {
								continue;
							}
					default:
						continue;
					}
				}
			}

			///<summary>
			/// Read method.
			///</summary>
			/// <param name="inputMsg">Input DICOM sequence message</param>
			public void Read(Common.Lib.DataElement.Sequence inputMsg)
			{
				// Only groups 0x0008 and 0x0020 carry fields of this item; every other group is
				// passed over.
				foreach(Common.Lib.DataElement.Group group in inputMsg)
				{
                    ushort group_ = group.GroupNumber;
                    switch (group_)
                    {
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                    case 0x0020:
                        ReadGroup0020(group);
                        break;
                    default:
                        continue;
                    }
                    
				}
			}

			///<summary>
			/// Member data validation method
			///</summary>
			public void Validate()
			{
				m_SeriesInstanceUID.ValidateCount();
				m_ReferencedImageSequence.Validate();
			}
		}
	}
}

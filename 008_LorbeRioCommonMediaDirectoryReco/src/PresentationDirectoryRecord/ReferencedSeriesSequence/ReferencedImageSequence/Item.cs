using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;
using Logging=LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.PresentationDirectoryRecord
{
	namespace ReferencedSeriesSequence
	{
		namespace ReferencedImageSequence
		{
			///<summary>
			/// Sequence item
			///</summary>
			public class Item : ItemBase
			{
				private UI m_ReferencedSOPClassUID;      // Data element
				private UI m_ReferencedSOPInstanceUID;      // Data element
	    		///<summary>
				/// Referenced SOP Class UID
				///</summary>
				public UI ReferencedSOPClassUID
				{
					get {return m_ReferencedSOPClassUID;}					
				}						
				///<summary>
				/// Referenced SOP Class UID
				///</summary>
				public void Set_ReferencedSOPClassUID(string value)
				{
					// Clears any earlier values first, so after this call the element always holds
					// exactly one value, the one passed in.
					m_ReferencedSOPClassUID.Empty();
					m_ReferencedSOPClassUID.Count = 1;
					m_ReferencedSOPClassUID[0] = value;
				}						
				///<summary>
				/// Referenced SOP Class UID - first element
				///</summary>
				/// <param name="defaultValue">Default value if element is empty</param>
				public string GetFirst_ReferencedSOPClassUID(string defaultValue)
				{
					// With no value present the caller's default comes back; nothing is thrown.
					if (m_ReferencedSOPClassUID.Count == 0)	return defaultValue;
					return m_ReferencedSOPClassUID[0];
                        
				}						
				///<summary>
				/// Referenced SOP Class UID - first element
				///</summary>
				public string GetFirst_ReferencedSOPClassUID()
				{
					// Unlike the overload with a default, an empty element is treated as an error
					// here.
					if (m_ReferencedSOPClassUID.Count == 0)	throw new System.ApplicationException("ReferencedSOPClassUID is empty");
					return m_ReferencedSOPClassUID[0];
				}						

				///<summary>
				/// Referenced SOP Instance UID
				///</summary>
				public UI ReferencedSOPInstanceUID
				{
					get {return m_ReferencedSOPInstanceUID;}					
				}						
				///<summary>
				/// Referenced SOP Instance UID
				///</summary>
				public void Set_ReferencedSOPInstanceUID(string value)
				{
					// Same rule as the class UID setter: any earlier values are dropped and
					// exactly one remains.
					m_ReferencedSOPInstanceUID.Empty();
					m_ReferencedSOPInstanceUID.Count = 1;
					m_ReferencedSOPInstanceUID[0] = value;
				}						
				///<summary>
				/// Referenced SOP Instance UID - first element
				///</summary>
				/// <param name="defaultValue">Default value if element is empty</param>
				public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
				{
					if (m_ReferencedSOPInstanceUID.Count == 0)	return defaultValue;
					return m_ReferencedSOPInstanceUID[0];
                        
				}						
				///<summary>
				/// Referenced SOP Instance UID - first element
				///</summary>
				public string GetFirst_ReferencedSOPInstanceUID()
				{
					if (m_ReferencedSOPInstanceUID.Count == 0)	throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");
					return m_ReferencedSOPInstanceUID[0];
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
					// Both identifiers are marked Type1, so ValidateCount is expected to require a
					// value for each.
					m_ReferencedSOPClassUID = new UI(DicomTag.ReferencedSOPClassUID);
					m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
					m_ReferencedSOPInstanceUID = new UI(DicomTag.ReferencedSOPInstanceUID);
					m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;
				}
				
				///<summary>
				/// Write method.
				///</summary>
				/// <param name="outputSq">Output DICOM sequence</param>
				public void Write(Common.Lib.DataElement.SQ outputSq)
				{
					// Each call adds a new item to the output sequence, so writing the same item
					// twice gives two items.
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
					to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
					to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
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
					if (m_ReferencedSOPClassUID.Mandatory != Common.Lib.DataElement.Mandatories.DontSend)
						if (m_ReferencedSOPClassUID.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
							outputMsg.Add(m_ReferencedSOPClassUID, Common.Lib.DataElement.Sequence.DupFlag.Replace);
					if (m_ReferencedSOPInstanceUID.Mandatory != Common.Lib.DataElement.Mandatories.DontSend)
						if (m_ReferencedSOPInstanceUID.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
							outputMsg.Add(m_ReferencedSOPInstanceUID, Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}

				private void ReadGroup0008(Common.Lib.DataElement.Group group)
				{
					System.Type[] types;
					foreach(Common.Lib.DataElement.DataElementBase element in group)
					{
                        ushort element_ = element.Tag.Element;
                            switch (element_)
                            {
					// Element 0x1150 is the referenced class UID and 0x1155 the referenced
					// instance UID; other elements of group 0x0008 are skipped.
					case 0x1150 :
						types = new System.Type[] {typeof(Common.Lib.DataElement.UI) };
						base.SetDataElement(ref m_ReferencedSOPClassUID, element, types);
						break;
					case 0x1155 :
						types = new System.Type[] {typeof(Common.Lib.DataElement.UI) };
						base.SetDataElement(ref m_ReferencedSOPInstanceUID, element, types);
						break;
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
					// Only group 0x0008 carries fields of this item; every other group is passed
					// over.
					foreach(Common.Lib.DataElement.Group group in inputMsg)
					{
                        ushort group_ = group.GroupNumber;
                        switch (group_)
                        {
                        case 0x0008:
                            ReadGroup0008(group);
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
					m_ReferencedSOPClassUID.ValidateCount();
					m_ReferencedSOPInstanceUID.ValidateCount();
				}
			}
		}
	}
}

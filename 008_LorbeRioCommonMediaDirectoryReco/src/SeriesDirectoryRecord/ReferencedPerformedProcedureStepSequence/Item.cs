using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.ReferencedPerformedProcedureStepSequence
{
	///<summary>
	///Summary description for Item.
	///</summary>
	public class Item : ItemBase
	{
		///<summary>Data Element accessor</summary> 
		public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPClassUID
		{
			get {return m_ReferencedSOPClassUID;}
		}
		///<summary>
		///Instances the m_ReferencedSOPClassUID object and sets its value to value.  
		///This method should be used when a value will be set after every call of Clear().  
		///After a call to Clear() the Set_ReferencedSOPClassUID should be called to 
		///reinstance m_ReferencedSOPClassUID.  Failure to follow this can lead to broken 
		///code.
		///</summary>
		///<param name=value>Value to set element to</param> 
		public void Set_ReferencedSOPClassUID(string value)
		{
			// Empty followed by Count = 1 leaves exactly one value and discards any earlier ones,
			// so a multi-valued element becomes single-valued.
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		///<summary>
		///Get first value of m_ReferencedSOPClassUID.  If there are no values in 
		///m_ReferencedSOPClassUID then defaultValue is returned.
		///</summary> 
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			// Only the first value is returned. Any further values are ignored here.
			if (m_ReferencedSOPClassUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPClassUID[0];
		}
		///<summary>
		///Get first value of m_ReferencedSOPClassUID.  If there are no values in 
		///m_ReferencedSOPClassUID then an exception is generated.
		///</summary> 
		public string GetFirst_ReferencedSOPClassUID()
		{
			// Use this overload only when a value is known to be present. Otherwise pass a default
			// to the other overload.
			if (m_ReferencedSOPClassUID.Count == 0)
				throw new System.ApplicationException("ReferencedSOPClassUID is empty");
			return m_ReferencedSOPClassUID[0];
		}
		///<summary>Data Element accessor</summary> 
		public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPInstanceUID
		{
			get {return m_ReferencedSOPInstanceUID;}
		}
		///<summary>
		///Instances the m_ReferencedSOPInstanceUID object and sets its value to value.  
		///This method should be used when a value will be set after every call of Clear().  
		///After a call to Clear() the Set_ReferencedSOPInstanceUID should be called to 
		///reinstance m_ReferencedSOPInstanceUID.  Failure to follow this can lead to broken 
		///code.
		///</summary>
		///<param name=value>Value to set element to</param> 
		public void Set_ReferencedSOPInstanceUID(string value)
		{
			// Same rule as for the class UID: any earlier values are discarded and exactly one
			// value remains.
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}
		///<summary>
		///Get first value of m_ReferencedSOPInstanceUID.  If there are no values in 
		///m_ReferencedSOPInstanceUID then defaultValue is returned.
		///</summary> 
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPInstanceUID[0];
		}
		///<summary>
		///Get first value of m_ReferencedSOPInstanceUID.  If there are no values in 
		///m_ReferencedSOPInstanceUID then an exception is generated.
		///</summary> 
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");
			return m_ReferencedSOPInstanceUID[0];
		}
		///<summary>constructor</summary>
		public Item()
		{
			Create();
		}
		private void Create()
		{
			// Both UIDs start as Conditional, so DoWrite writes them only when they hold at least
			// one value.
			m_ReferencedSOPClassUID = new LorbeRio.Common.Lib.DataElement.UI(LorbeRio.Common.Lib.DataElement.DicomTag.ReferencedSOPClassUID);
			m_ReferencedSOPClassUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
			m_ReferencedSOPInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(LorbeRio.Common.Lib.DataElement.DicomTag.ReferencedSOPInstanceUID);
			m_ReferencedSOPInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
		}	// Create()
		///<summary>Write this item to output array of bytes.</summary>
		///<param name="outputSq">This Item is written to the outputSq</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// AddItem creates the child inside outputSq before DoWrite fills it, so an item with
			// no values still appears as an empty child.
			LorbeRio.Common.Lib.DataElement.Sequence child = outputSq.AddItem();
			DoWrite(child);
		}	// Item.Write()
		///<summary>
		/// Dumps the Item in a readable format using the
		/// margin for indenting each line.  The margin usually
		/// starts as an empty string and is incremented as the
		/// values go deeper into and interior sequence.
		///</summary>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}	// Item.Dump()
		///<summary>
		/// Copies the Item to the Item to parameter.
		///</summary>
		///<param name="to">Item to copy to.</param>
		///<returns>Item</returns>
		public Item CopyTo(Item to)
		{
			// The target's elements are replaced with copies, so source and target do not share
			// element objects afterward.
			to.m_ReferencedSOPClassUID = (UI) this.m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI) this.m_ReferencedSOPInstanceUID.Copy();
			return to;
		}	// Item.CopyTo()
		///<summary>
		/// Copies the Item in a new Item object.
		///</summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}	// Item.Copy()
		///<summary>
		/// Write this item to outputMsg
		///</summary>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// A FORBIDDEN element is never written. A Mandatory element is written even when it is
			// empty. Any other element is written only when it has values.
			if (m_ReferencedSOPClassUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ReferencedSOPClassUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
					|| m_ReferencedSOPClassUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPClassUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}	// if should write element
			if (m_ReferencedSOPInstanceUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
					|| m_ReferencedSOPInstanceUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPInstanceUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}	// if should write element
		}	// Item.DoWrite()
		///<summary>
		/// Reads the Data Elements of the given group into the Item.
		///</summary>
		///<param name=group>Group being read from inputMsg</param>
		private void ReadGroup0008(Group group)
		{
			Type[] expectedType;
			// Elements in group 0008 with other element numbers are skipped without error.
			foreach (DataElementBase element in group)
			{
				ushort elementNumber = 0;
				elementNumber = element.Tag.Element;
				switch (elementNumber)
				{
					case 0x1150:
						// The expected type comes from the current field, so an incoming element
						// is accepted only as that same UI type.
						expectedType = new Type[] {m_ReferencedSOPClassUID.GetType()};
						SetDataElement(ref m_ReferencedSOPClassUID, element, expectedType);
						break;
					case 0x1155:
						expectedType = new Type[] {m_ReferencedSOPInstanceUID.GetType()};
						SetDataElement(ref m_ReferencedSOPInstanceUID, element, expectedType);
						break;
					default:
						break;
				}	// switch - Group 8
			}	// foreach - element in group
		}	// ReadGroup0008()
		///<summary>
		/// Read the incoming element and adds it to the Item
		///</summary>
		///<param name="inputMsg">Sequence containing this item</param>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Only group 8 is read, and every other group in the item is ignored. Fields missing
			// from the input keep the values set in Create.
			foreach (Group group in inputMsg)
			{
				long groupNumber = 0;
				groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
					case 8:
						ReadGroup0008(group);
						break;
				}	// switch - Group number
			}	// foreach - element in inputMsg
		}	// Item.Read()
		///<summary>Validates the element based on standard</summary>
		public void Validate()
		{
			// Validation checks the value counts of the two UIDs only.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
		}	// Validate()
		private LorbeRio.Common.Lib.DataElement.UI m_ReferencedSOPClassUID;
		private UI m_ReferencedSOPInstanceUID;
	}	// class - Item
}	// namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.ReferencedPerformedProcedureStepSequence

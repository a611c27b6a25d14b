using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence
{
	///<summary>
	///Summary description for Item.
	///</summary>
	public class Item : ItemBase
	{
		///<summary>Data Element accessor</summary> 
		public LorbeRio.Common.Lib.DataElement.UI StudyInstanceUID
		{
			get {return m_StudyInstanceUID;}
		}
		///<summary>
		///Instances the m_StudyInstanceUID object and sets its value to value.  
		///This method should be used when a value will be set after every call of Clear().  
		///After a call to Clear() the Set_StudyInstanceUID should be called to 
		///reinstance m_StudyInstanceUID.  Failure to follow this can lead to broken 
		///code.
		///</summary>
		///<param name=value>Value to set element to</param> 
		public void Set_StudyInstanceUID(string value)
		{
			// Any earlier values are discarded, and exactly one value remains.
			m_StudyInstanceUID.Empty();
			m_StudyInstanceUID.Count = 1;
			m_StudyInstanceUID[0] = value;
		}
		///<summary>
		///Get first value of m_StudyInstanceUID.  If there are no values in 
		///m_StudyInstanceUID then defaultValue is returned.
		///</summary> 
		public string GetFirst_StudyInstanceUID(string defaultValue)
		{
			// Only the first value is returned, and further values are ignored.
			if (m_StudyInstanceUID.Count == 0)
				return defaultValue;
			return m_StudyInstanceUID[0];
		}
		///<summary>
		///Get first value of m_StudyInstanceUID.  If there are no values in 
		///m_StudyInstanceUID then an exception is generated.
		///</summary> 
		public string GetFirst_StudyInstanceUID()
		{
			if (m_StudyInstanceUID.Count == 0)
				throw new System.ApplicationException("StudyInstanceUID is empty");
			return m_StudyInstanceUID[0];
		}
		///<summary>Data Element accessor</summary> 
		public LorbeRio.Common.Lib.DataElement.UI SeriesInstanceUID
		{
			get {return m_SeriesInstanceUID;}
		}
		///<summary>
		///Instances the m_SeriesInstanceUID object and sets its value to value.  
		///This method should be used when a value will be set after every call of Clear().  
		///After a call to Clear() the Set_SeriesInstanceUID should be called to 
		///reinstance m_SeriesInstanceUID.  Failure to follow this can lead to broken 
		///code.
		///</summary>
		///<param name=value>Value to set element to</param> 
		public void Set_SeriesInstanceUID(string value)
		{
			m_SeriesInstanceUID.Empty();
			m_SeriesInstanceUID.Count = 1;
			m_SeriesInstanceUID[0] = value;
		}
		///<summary>
		///Get first value of m_SeriesInstanceUID.  If there are no values in 
		///m_SeriesInstanceUID then defaultValue is returned.
		///</summary> 
		public string GetFirst_SeriesInstanceUID(string defaultValue)
		{
			if (m_SeriesInstanceUID.Count == 0)
				return defaultValue;
			return m_SeriesInstanceUID[0];
		}
		///<summary>
		///Get first value of m_SeriesInstanceUID.  If there are no values in 
		///m_SeriesInstanceUID then an exception is generated.
		///</summary> 
		public string GetFirst_SeriesInstanceUID()
		{
			if (m_SeriesInstanceUID.Count == 0)
				throw new System.ApplicationException("SeriesInstanceUID is empty");
			return m_SeriesInstanceUID[0];
		}
		///<summary>Data Element accessor</summary> 
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Collection 
			PurposeOfReferenceCodeSequence
		{
			get {return m_PurposeOfReferenceCodeSequence;}
		}
		///<summary>
		///Gets the first value of m_PurposeOfReferenceCodeSequence.  
		///If m_PurposeOfReferenceCodeSequence does not contain a value
		///then an empty value is appended to the collection and returned.
		///This is used as a convenience to prevent exceptions by user.
		///</summary>
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Item
			GetAppend_PurposeOfReferenceCodeSequence()
		{
			// On an empty sequence this appends an item as a side effect. Count is then above
			// zero, so DoWrite will write the sequence afterward even if the item stays blank.
			if (m_PurposeOfReferenceCodeSequence.Count == 0)
				m_PurposeOfReferenceCodeSequence.Append();
			return m_PurposeOfReferenceCodeSequence[0];
		}
		///<summary>
		///Gets the first value of m_PurposeOfReferenceCodeSequence.  
		///If m_PurposeOfReferenceCodeSequence does not contain a value
		///then an ApplicationException is thrown.
		///This is used as a convenience function
		///</summary>
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Item
			GetFirst_PurposeOfReferenceCodeSequence()
		{
			// Unlike GetAppend, this overload leaves the sequence unchanged and throws when it is
			// empty.
			if (m_PurposeOfReferenceCodeSequence.Count == 0)
				throw new System.ApplicationException("PurposeOfReferenceCodeSequence is empty");
			return m_PurposeOfReferenceCodeSequence[0];
		}
		///<summary>
		///Gets the first value of m_PurposeOfReferenceCodeSequence.  
		///If m_PurposeOfReferenceCodeSequence does not contain a value
		///then the defaultValue is returned.
		///This is used as a convenience function
		///</summary>
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Item
			GetFirst_PurposeOfReferenceCodeSequence(LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Item defaultValue)
		{
			// The default is returned without being added to the sequence.
			if (m_PurposeOfReferenceCodeSequence.Count == 0)
				return defaultValue;
			return m_PurposeOfReferenceCodeSequence[0];
		}
		///<summary>constructor</summary>
		public Item()
		{
			Create();
		}
		private void Create()
		{
			m_StudyInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(LorbeRio.Common.Lib.DataElement.DicomTag.StudyInstanceUID);
			// Both UIDs are Optional, so DoWrite writes them only when they hold values.
			m_StudyInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_SeriesInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(LorbeRio.Common.Lib.DataElement.DicomTag.SeriesInstanceUID);
			m_SeriesInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			// The nested collection starts empty with Default mandatory, so it is written only
			// after items are added.
			m_PurposeOfReferenceCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Collection();
		}	// Create()
		///<summary>Write this item to output array of bytes.</summary>
		///<param name="outputSq">This Item is written to the outputSq</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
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
			// Element copies replace the target's fields, so source and target share no element
			// objects.
			to.m_StudyInstanceUID = (UI) this.m_StudyInstanceUID.Copy();
			to.m_SeriesInstanceUID = (UI) this.m_SeriesInstanceUID.Copy();
			// The nested sequence is copied item by item through Collection.Copy, so nested items
			// are not shared either.
			to.m_PurposeOfReferenceCodeSequence = this.m_PurposeOfReferenceCodeSequence.Copy();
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
			// A FORBIDDEN element is never written. A Mandatory element is written even when
			// empty. Any other element is written only when it has values.
			if (m_StudyInstanceUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_StudyInstanceUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
					|| m_StudyInstanceUID.Count > 0)
					outputMsg.Add(m_StudyInstanceUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}	// if should write element
			if (m_SeriesInstanceUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_SeriesInstanceUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
					|| m_SeriesInstanceUID.Count > 0)
					outputMsg.Add(m_SeriesInstanceUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}	// if should write element
			// The nested sequence follows the same rule. Its Write builds a new SQ that replaces
			// any existing PurposeOfReferenceCodeSequence in outputMsg.
			if (m_PurposeOfReferenceCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_PurposeOfReferenceCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
					|| m_PurposeOfReferenceCodeSequence.Count > 0)
					m_PurposeOfReferenceCodeSequence.Write(outputMsg);
			}	// if - should write element
		}	// Item.DoWrite()
		///<summary>
		/// Reads the Data Elements of the given group into the Item.
		///</summary>
		///<param name=group>Group being read from inputMsg</param>
		private void ReadGroup0020(Group group)
		{
			Type[] expectedType;
			foreach (DataElementBase element in group)
			{
				ushort elementNumber = 0;
				// Only element numbers 000D and 000E of group 0020 are taken. Other elements in
				// the group are skipped.
				elementNumber = element.Tag.Element;
				switch (elementNumber)
				{
					case 0x000D:
						// The expected type comes from the current field, so only a matching UI
						// element replaces it.
						expectedType = new Type[] {m_StudyInstanceUID.GetType()};
						SetDataElement(ref m_StudyInstanceUID, element, expectedType);
						break;
					case 0x000E:
						expectedType = new Type[] {m_SeriesInstanceUID.GetType()};
						SetDataElement(ref m_SeriesInstanceUID, element, expectedType);
						break;
					default:
						break;
				}	// switch - Group 32
			}	// foreach - element in group
		}	// ReadGroup0020()
		///<summary>
		/// Reads the sequence Data Elements of the given group into the Item.
		/// Elements that are not sequences are ignored.
		///</summary>
		///<param name=group>Group being read from inputMsg</param>
		private void ReadGroup0040(Group group)
		{
			foreach (DataElementBase element in group)
			{
				ushort elementNumber = 0;
				elementNumber = element.Tag.Element;
				switch (elementNumber)
				{
					case 0xA170:
						// Element A170 is read only when it arrived as an SQ. A non-sequence
						// element with that number is dropped without error.
						if (element is LorbeRio.Common.Lib.DataElement.SQ)
						{
							// Read appends to the existing nested items, so reading twice
							// accumulates them.
							this.m_PurposeOfReferenceCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ) element);
						}
						break;
					default:
						break;
				}	// switch - Group 64
			}	// foreach - element in group
		}	// ReadGroup0040()
		///<summary>
		/// Read the incoming element and adds it to the Item
		///</summary>
		///<param name="inputMsg">Sequence containing this item</param>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				long groupNumber = 0;
				groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
					// Only groups 0x20 and 0x40 are read, and every other group is ignored.
					case 0x20:
						ReadGroup0020(group);
						break;
					case 0x40:
						ReadGroup0040(group);
						break;
					default:
						break;
				}	// switch - Group number
			}	// foreach - element in inputMsg
		}	// Item.Read()
		///<summary>Validates the element based on standard</summary>
		public void Validate()
		{
			m_StudyInstanceUID.ValidateCount();
			m_SeriesInstanceUID.ValidateCount();
			// Validation recurses into every nested purpose-of-reference item.
			m_PurposeOfReferenceCodeSequence.Validate();
		}	// Validate()
		private LorbeRio.Common.Lib.DataElement.UI m_StudyInstanceUID;
		private UI m_SeriesInstanceUID;
		private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;
	}	// class - Item
}	// namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence

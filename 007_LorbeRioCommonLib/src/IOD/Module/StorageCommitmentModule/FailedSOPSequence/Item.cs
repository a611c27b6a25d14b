using System;

using DL = LorbeRio.Logger;
using DCL = LorbeRio.Common.Lib;


namespace LorbeRio.Common.Lib.IOD.Module.StorageCommitmentModule.FailedSOPSequence
{
	/// <summary>
	/// An item in sequence element 0008,1198.
	/// </summary>
	public class Item : ItemBase
	{
		#region Attribute: Referenced SOP Class UID

		/// <summary>
		/// Each attribute is created in Create, which the constructor runs, so the getters never
		/// return null for a new item.
		/// </summary>
		private DataElement.UI m_ReferencedSOPClassUID;

		/// <summary>
		/// Corresponds to Dicom Tag 0008,1150  Referenced SOP Class UID.
		/// The Referenced SOP Class UID provides an identification of the directly referenced SOP class.
		/// <para> type: 1 </para>
		/// <para> vm:   1-n </para>
		/// </summary>
		public DataElement.UI ReferencedSOPClassUID
		{
			get
			{
				return (m_ReferencedSOPClassUID);
			}
		} // end CLASS Attribute

		/// <summary>
		/// Clears the values and sets one new value.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			// Empty then Count = 1 leaves exactly one value, so any earlier extra values of this
			// multi-valued UID are dropped.
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		} // end Set_ReferencedSOPClassUID()


		/// <summary>
		/// If the attribute was NOT read in from a file then value is returned.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			// Only the first value is returned; any further values stay reachable through the
			// property.
			if (m_ReferencedSOPClassUID.Count == 0)
			{
				return (defaultValue);
			} // end IF

			return (m_ReferencedSOPClassUID[0]);
		} // end GetFirst_ReferencedSOPClassUID()


		/// <summary>
		/// Returns a string representation of the element's value.  If the element is empty an ApplicationException is thrown
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID()
		{
			if (m_ReferencedSOPClassUID.Count == 0)
			{
				throw new ApplicationException("ReferencedSOPClassUID is empty");
			} // end IF

			return (m_ReferencedSOPClassUID[0]);
		} // end GetFirst_ReferencedSOPClassUID()

		#endregion



		#region Attribute: Referenced SOP Instance UID

		private DataElement.UI m_ReferencedSOPInstanceUID;

		/// <summary>
		/// Corresponds to Dicom Tag 0008,1155  Referenced SOP Instance UID.
		/// The Referenced SOP Instance UID provides an identification of the directly referenced SOP instance(s).
		/// <para> type: 1 </para>
		/// <para> vm:   1-n </para>
		/// </summary>
		public DataElement.UI ReferencedSOPInstanceUID
		{
			get
			{
				return (m_ReferencedSOPInstanceUID);
			}
		} // end CLASS Attribute

		/// <summary>
		/// Clears the values and sets one new value.
		/// </summary>
		public void Set_ReferencedSOPInstanceUID(string value)
		{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		} // end Set_ReferencedSOPInstanceUID()


		/// <summary>
		/// If the attribute was NOT read in from a file then value is returned.
		/// </summary>
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
			{
				return (defaultValue);
			} // end IF

			return (m_ReferencedSOPInstanceUID[0]);
		} // end GetFirst_ReferencedSOPInstanceUID()


		/// <summary>
		/// Returns a string representation of the element's value.  If the element is empty an ApplicationException is thrown
		/// </summary>
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
			{
				throw new ApplicationException("ReferencedSOPInstanceUID is empty");
			} // end IF

			return (m_ReferencedSOPInstanceUID[0]);
		} // end GetFirst_ReferencedSOPInstanceUID()

		#endregion



		#region Attribute: Failure Reason

		/// <summary>
		/// The failure reason is held as an unsigned 16-bit value; the codes listed in the summary
		/// are written in hexadecimal.
		/// </summary>
		private DataElement.US m_FailureReason;

		/// <summary>
		/// Corresponds to Dicom Tag 0008,1197 Failure Reason.
		/// ok - SOP Instance was successfully processed by the Storage Commitment SCP.
		/// 0110 - SOP Class not supported - SOP Class is not supported by the StorageCommitment SCP
		/// 0112 - No such object instance - SOP Instance is not available to the Storage Commitment SCP To be 
		/// used when the SCP finds that the SOP Class UID/ SOP Instance UID combination is not a known or 
		/// supported SOP Instance on any of its Storage SCP AE Titles.
		/// 0113 - Resource limitation - Storage Commitment SCP has declared a lack of resources
		/// 0119 - Class/Instance conflict - The SOP Class UID and SOP Instance UID are not consistent, that is, 
		/// the SOP Class UID does not identify the stored SOP Instance
		/// 0131 - Duplicate transaction UID - UID is not unique with respect to other transactions in progress, 
		/// both complete and incomplete.
		/// 0213* - Missing Attribute - Necessary attributes for successful storage were not present.
		/// <para> type: 1C </para>
		/// <para> vm:   1 </para>
		/// </summary>
		public DataElement.US FailureReason
		{
			get
			{
				return (m_FailureReason);
			}
		} // end CLASS Attribute

		/// <summary>
		/// Clears the values and sets one new value.
		/// </summary>
		public void Set_FailureReason(ushort value)
		{
			m_FailureReason.Empty();
			m_FailureReason.Count = 1;
			m_FailureReason[0] = value;
		} // end Set_FailureReason()


		/// <summary>
		/// If the attribute was NOT read in from a file then value is returned.
		/// </summary>
		public ushort GetFirst_FailureReason(ushort defaultValue)
		{
			if (m_FailureReason.Count == 0)
			{
				return (defaultValue);
			} // end IF

			return (m_FailureReason[0]);
		} // end GetFirst_FailureReason()


		/// <summary>
		/// Returns a string representation of the element's value.  If the element is empty an ApplicationException is thrown
		/// </summary>
		public ushort GetFirst_FailureReason()
		{
			if (m_FailureReason.Count == 0)
			{
				throw new ApplicationException("FailureReason is empty");
			} // end IF

			return (m_FailureReason[0]);
		} // end GetFirst_FailureReason()

		#endregion



		/// <summary>
		/// Constructor
		/// </summary>
		public Item()
		{
			Create();
		} // end Item


		/// <summary>
		/// Sets all the attributes to their defined invalid values.
		/// </summary>
		private void Create()
		{
			m_ReferencedSOPClassUID = new DataElement.UI(new DataElement.DicomTag(0x8, 0x1150));
			m_ReferencedSOPClassUID.Mandatory = DataElement.Mandatories.Optional;

			m_ReferencedSOPInstanceUID = new DataElement.UI(new DataElement.DicomTag(0x8, 0x1155));
			m_ReferencedSOPInstanceUID.Mandatory = DataElement.Mandatories.Optional;

			// Every attribute starts as Optional, so DoWrite sends it only once it has a value.
			m_FailureReason = new DataElement.US(0x8, 0x1197);
			m_FailureReason.Mandatory = DataElement.Mandatories.Optional;



		} // end Create()

		/// <summary>
		/// Writes this object into the DataElement.SQ.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
			// Each call adds a new item to the target SQ, so writing the same item twice yields
			// two items.
			DataElement.Sequence item = outputSq.AddItem();
			DoWrite(item);
		} // end Write()


		/// <summary>
		/// Returns a placeholder text; the values of this item are not dumped.
		/// </summary>
		/// <param name="margin">A string to prepend to the left of each value written.</param>
		public string Dump(string margin)
		{
			// Returns fixed text, so Collection.Dump shows only item headers for this sequence,
			// not the UIDs or failure reason.
			return("Unimplemented");
		} // end Dump()

		#region Copy

		/// <summary>
		/// Copies this to another.
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Each element is replaced by its own copy, so the copy and the original never share
			// an element object.
			to.m_ReferencedSOPClassUID = (DataElement.UI) m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (DataElement.UI) m_ReferencedSOPInstanceUID.Copy();
			to.m_FailureReason = (DataElement.US) m_FailureReason.Copy();

			return (to);
		} // end CopyTo()


		/// <summary>
		/// Creates a new copy of this and returns it as an object, you must cast to Item
		/// to use any Item specific properties or methods.
		/// </summary>
		public object Copy()
		{
			// Returns object, so callers such as Collection.CopyTo store the result untyped.
			return (CopyTo(new Item()));
		} // end Copy()

		#endregion // end Copy


		#region Write

		/// <summary>
		/// All of the attributes in this class are to be written into the explicit message.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			// DontSend always suppresses the element; ReqEmpty sends it even with no value; any
			// other setting sends it only when it has a value.
			if (m_ReferencedSOPClassUID.Mandatory != DCL.DataElement.Mandatories.DontSend)
			{
				if (m_ReferencedSOPClassUID.Mandatory == DCL.DataElement.Mandatories.ReqEmpty
					|| m_ReferencedSOPClassUID.Count > 0)
				{
					// Replace keeps a single instance of the tag in the item even when DoWrite
					// runs more than once on the same target.
					outputMsg.Add(m_ReferencedSOPClassUID, DCL.DataElement.Sequence.DupFlag.Replace);
				} // end IF
			} // end IF Necessary

			if (m_ReferencedSOPInstanceUID.Mandatory != DCL.DataElement.Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceUID.Mandatory == DCL.DataElement.Mandatories.ReqEmpty
					|| m_ReferencedSOPInstanceUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPInstanceUID, DCL.DataElement.Sequence.DupFlag.Replace);
				} // end IF
			} // end IF Necessary

			if (m_FailureReason.Mandatory != DCL.DataElement.Mandatories.DontSend)
			{
				if (m_FailureReason.Mandatory == DCL.DataElement.Mandatories.ReqEmpty
					|| m_FailureReason.Count > 0)
				{
					outputMsg.Add(m_FailureReason, DCL.DataElement.Sequence.DupFlag.Replace);
				} // end IF
			} // end IF Necessary

		} // end DoWrite(Sequence)

		#endregion // end Write



		#region Read

		private void ReadGroup0008(DCL.DataElement.Group group)
		{
			foreach (DCL.DataElement.DataElementBase dataElement in group)
			{
				// Only the element number is tested because Read has already chosen group 0008.
				ushort element = dataElement.Tag.Element;
				switch (element)
				{
					// Tags not listed here are ignored, so unknown elements in the item are
					// dropped silently.
					case 0x1150:	// Referenced SOP Class UID
						// Lists the element type accepted for this tag; the check and assignment
						// happen in SetDataElement.
						Type[] type0x1150 = new Type[] {typeof(DCL.DataElement.UI)};
						SetDataElement(ref m_ReferencedSOPClassUID, dataElement, type0x1150);
						break;
					case 0x1155:	// Referenced SOP Instance UID
						Type[] type0x1155 = new Type[] {typeof(DCL.DataElement.UI)};
						SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement, type0x1155);
						break;
					case 0x1197:	// Failure Reason
						Type[] type0x1197 = new Type[] {typeof(DCL.DataElement.US)};
						SetDataElement(ref m_FailureReason, dataElement, type0x1197);
						break;

				} // end SWITCH Element
			} // end FOREACH
		} // end ReadGroup0008()


		/// <summary>
		/// Reads the DataElements that are elements of this Module.
		/// </summary>
		/// <param name="inputMsg">The sequence item to read from.</param>
		public void Read(DCL.DataElement.Sequence inputMsg)
		{
			// Items are read one group at a time; groups other than 0008 are skipped.
			foreach (DCL.DataElement.Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				} // end SWITCH Group
			} // end FOREACH
		} // end Read



		#endregion // end Read



		/// <summary>
		/// Writes an Error to the logger if an expected tag was not Read.
		/// </summary>
		public void Validate()
		{
			// Each element checks its own value count; this method neither throws nor changes
			// state.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
			m_FailureReason.ValidateCount();

		} // end Validate()




	} // end item
} // end module

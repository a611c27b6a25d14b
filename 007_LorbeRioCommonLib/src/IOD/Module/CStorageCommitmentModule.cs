using System;

using DL = LorbeRio.Logger;
using DCL = LorbeRio.Common.Lib;


namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Storage Commitment Module
	/// <para> 0008,1195 Transaction UID           Module: SCO/CMT 1 </para>
	/// <para> 0008,0054 Retrieve AE Title         Module: SCO 3     </para>
	/// <para> 0088,0130 Storage Media File-set ID Module: SCU 2     </para>
	/// <para> 0088,0140 Storage Media File-set UID Module: SCU 1    </para>
	/// </summary>
	public class CStorageCommitmentModule : IODModuleBase
	{
		#region Attribute: Transaction UID

		private DataElement.UI m_TransactionUID;

		/// <summary>
		/// Corresponds to Dicom Tag 0008,1195  Transaction UID.
		/// Unique identifier for the Storage Commitment transaction (n-action) which invoked the Storage Commitment 
		/// Service Class operation. The Transaction UID shall be included as an attribute in the Item of the Sequence Data Set 
		/// where the Attributes of a Storage SOP Instance which are the subject of this Storage Commitment operation 
		/// are included.
		/// <para> type: 1 </para>
		/// <para> vm:   1 </para>
		/// </summary>
		public DataElement.UI TransactionUID
		{
			get
			{
				return (m_TransactionUID);
			}
		} // end CLASS Attribute



		/// <summary>
		/// Clears the values and sets one new value.
		/// </summary>
		public void Set_TransactionUID(string value)
		{
			// Empty then Count = 1 leaves exactly one value, replacing anything read or set
			// before.
			m_TransactionUID.Empty();
			m_TransactionUID.Count = 1;
			m_TransactionUID[0] = value;
		} // end Set_TransactionUID()


		/// <summary>
		/// If the attribute was NOT read in from a file then value is returned.
		/// </summary>
		public string GetFirst_TransactionUID(string defaultValue)
		{
			if (m_TransactionUID.Count == 0)
			{
				return (defaultValue);
			} // end IF

			return (m_TransactionUID[0]);
		} // end GetFirst_TransactionUID()


		/// <summary>
		/// Returns a string representation of the element's value.  If the element is empty an ApplicationException is thrown
		/// </summary>
		public string GetFirst_TransactionUID()
		{
			if (m_TransactionUID.Count == 0)
			{
				throw new ApplicationException("TransactionUID is empty");
			} // end IF

			return (m_TransactionUID[0]);
		} // end GetFirst_TransactionUID()

		#endregion

		#region Attribute: Retrieve AE Title

		private DataElement.AE m_RetrieveAETitle;

		/// <summary>
		/// Corresponds to Dicom Tag 0008,0054  Retrieve AE Title.
		/// Retrieve AE Title (0008,0054) is used to provide the AE Title of the Storage SCP for any SCU that sent an 
		/// Action Request to the Storage SCP immediately prior to the n-EVENT-REPORT invoked by this SOP Class. The 
		/// AE Title is that one of the AE Titles supported by the Storage SCP from which at least one of the SOP
		/// Instances identified in the Referenced SOP Sequence (0008,1199) of this SOP instance can be retrieved.
		/// <para> type: 2 </para>
		/// <para> vm:   1 </para>
		/// </summary>
		public DataElement.AE RetrieveAETitle
		{
			get
			{
				return (m_RetrieveAETitle);
			}
		} // end CLASS Attribute

		/// <summary>
		/// Clears the values and sets one new value.
		/// </summary>
		public void Set_RetrieveAETitle(string value)
		{
			m_RetrieveAETitle.Empty();
			m_RetrieveAETitle.Count = 1;
			m_RetrieveAETitle[0] = value;
		} // end Set_RetrieveAETitle()


		/// <summary>
		/// If the attribute was NOT read in from a file then value is returned.
		/// </summary>
		public string GetFirst_RetrieveAETitle(string defaultValue)
		{
			if (m_RetrieveAETitle.Count == 0)
			{
				return (defaultValue);
			} // end IF

			return (m_RetrieveAETitle[0]);
		} // end GetFirst_RetrieveAETitle()


		/// <summary>
		/// Returns a string representation of the element's value.  If the element is empty an ApplicationException is thrown
		/// </summary>
		public string GetFirst_RetrieveAETitle()
		{
			if (m_RetrieveAETitle.Count == 0)
			{
				throw new ApplicationException("RetrieveAETitle is empty");
			} // end IF

			return (m_RetrieveAETitle[0]);
		} // end GetFirst_RetrieveAETitle()

		#endregion



		#region Attribute: Storage Media File-Set ID

		private DataElement.SH m_StorageMediaFileSetID;

		/// <summary>
		/// Corresponds to Dicom Tag 0088,0130  Storage Media File-set ID.
		/// File-set ID of the Storage Media used to record the Storage SOP Instance(s) in a SOP instance of the Storage 
		/// Media File-set Storage SOP Class (PS 3.10). Only needed if Retrieve AE Title (0008,0054) has a value. 
		/// <para> type: 1C </para>
		/// <para> vm:   1 </para>
		/// </summary>
		public DataElement.SH StorageMediaFileSetID
		{
			get
			{
				return (m_StorageMediaFileSetID);
			}
		} // end CLASS Attribute

		/// <summary>
		/// Clears the values and sets one new value.
		/// </summary>
		public void Set_StorageMediaFileSetID(string value)
		{
			m_StorageMediaFileSetID.Empty();
			m_StorageMediaFileSetID.Count = 1;
			m_StorageMediaFileSetID[0] = value;
		} // end Set_StorageMediaFileSetID()


		/// <summary>
		/// If the attribute was NOT read in from a file then value is returned.
		/// </summary>
		public string GetFirst_StorageMediaFileSetID(string defaultValue)
		{
			if (m_StorageMediaFileSetID.Count == 0)
			{
				return (defaultValue);
			} // end IF

			return (m_StorageMediaFileSetID[0]);
		} // end GetFirst_StorageMediaFileSetID()


		/// <summary>
		/// Returns a string representation of the element's value.  If the element is empty an ApplicationException is thrown
		/// </summary>
		public string GetFirst_StorageMediaFileSetID()
		{
			if (m_StorageMediaFileSetID.Count == 0)
			{
				throw new ApplicationException("StorageMediaFileSetID is empty");
			} // end IF

			return (m_StorageMediaFileSetID[0]);
		} // end GetFirst_StorageMediaFileSetID()

		#endregion



		#region Attribute: Storage Media File-Set UID

		private DataElement.UI m_StorageMediaFileSetUID;

		/// <summary>
		/// Corresponds to Dicom Tag 0088,0140  Storage Media File-set UID.
		/// File-set UID of the Storage Media used to record the Storage SOP Instance(s) in a SOP instance of the Storage 
		/// Media File-set Storage SOP Class (PS 3.10) Only needed if Retrieve AE Title (0008,0054) has a value.
		/// <para> type: 1C </para>
		/// <para> vm:   1 </para>
		/// </summary>
		public DataElement.UI StorageMediaFileSetUID
		{
			get
			{
				return (m_StorageMediaFileSetUID);
			}
		} // end CLASS Attribute

		/// <summary>
		/// Clears the values and sets one new value.
		/// </summary>
		public void Set_StorageMediaFileSetUID(string value)
		{
			m_StorageMediaFileSetUID.Empty();
			m_StorageMediaFileSetUID.Count = 1;
			m_StorageMediaFileSetUID[0] = value;
		} // end Set_StorageMediaFileSetUID()


		/// <summary>
		/// If the attribute was NOT read in from a file then value is returned.
		/// </summary>
		public string GetFirst_StorageMediaFileSetUID(string defaultValue)
		{
			if (m_StorageMediaFileSetUID.Count == 0)
			{
				return (defaultValue);
			} // end IF

			return (m_StorageMediaFileSetUID[0]);
		} // end GetFirst_StorageMediaFileSetUID()


		/// <summary>
		/// Returns a string representation of the element's value.  If the element is empty an ApplicationException is thrown
		/// </summary>
		public string GetFirst_StorageMediaFileSetUID()
		{
			if (m_StorageMediaFileSetUID.Count == 0)
			{
				throw new ApplicationException("StorageMediaFileSetUID is empty");
			} // end IF

			return (m_StorageMediaFileSetUID[0]);
		} // end GetFirst_StorageMediaFileSetUID()

		#endregion


		#region Sequence: Referenced SOP Sequence

		private DCL.IOD.Module.StorageCommitmentModule.ReferencedSOPSequence.Collection m_ReferencedSOPSequence;

		/// <summary>
		/// Corresponds to Dicom Tag 0008,1199  Referenced SOP Sequence.
		/// <para> type: 1 </para>
		/// <para> mult: 1-n </para>
		/// </summary>
		public DCL.IOD.Module.StorageCommitmentModule.ReferencedSOPSequence.Collection ReferencedSOPSequence
		{
			get
			{
				return (m_ReferencedSOPSequence);
			}
		} // end CLASS Sequence


		/// <summary>
		/// Returns the first item of the collection.  If the collection is empty,
		/// an item is appended first.
		/// </summary>
		public DCL.IOD.Module.StorageCommitmentModule.ReferencedSOPSequence.Item GetAppend_ReferencedSOPSequence()
		{
			// Creates the first item on demand, so this call changes the collection and makes the
			// sequence eligible for writing.
			if (m_ReferencedSOPSequence.Count == 0)
			{
				// The new item is empty; its attributes are still unset until the caller fills
				// them.
				m_ReferencedSOPSequence.Append();
			} // end IF

			return (m_ReferencedSOPSequence[0]);
		} // end GetAppend_ReferencedSOPSequence()


		/// <summary>
		/// Returns the first item in the ReferencedSOPSequence collection.
		/// If the collection isempty an ApplicationException is thrown.
		/// </summary>
		public DCL.IOD.Module.StorageCommitmentModule.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence()
		{
			if (m_ReferencedSOPSequence.Count == 0)
			{
				throw new ApplicationException("ReferencedSOPSequence is empty");
			} // end IF

			return (m_ReferencedSOPSequence[0]);
		} // end GetFirst_ReferencedSOPSequence()


		/// <summary>
		/// Returns the first item in the ReferencedSOPSequence collection.
		/// If the collection isempty then defaultValue is returned instead of an item.
		/// </summary>
		public DCL.IOD.Module.StorageCommitmentModule.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence(DCL.IOD.Module.StorageCommitmentModule.ReferencedSOPSequence.Item defaultValue)
		{
			if (m_ReferencedSOPSequence.Count == 0)
			{
				return (defaultValue);
			} // end IF

			return (m_ReferencedSOPSequence[0]);
		} // end GetFirst_ReferencedSOPSequence()

		#endregion

		#region Sequence: Failed SOP Sequence

		private DCL.IOD.Module.StorageCommitmentModule.FailedSOPSequence.Collection m_FailedSOPSequence;

		/// <summary>
		/// Corresponds to Dicom Tag 0008,1198  Failed SOP Sequence.
		/// <para> type: 1C </para>
		/// <para> mult: 1-n </para>
		/// </summary>
		public DCL.IOD.Module.StorageCommitmentModule.FailedSOPSequence.Collection FailedSOPSequence
		{
			get
			{
				return (m_FailedSOPSequence);
			}
		} // end CLASS Sequence


		/// <summary>
		/// Returns the first item of the collection.  If the collection is empty,
		/// an item is appended first.
		/// </summary>
		public DCL.IOD.Module.StorageCommitmentModule.FailedSOPSequence.Item GetAppend_FailedSOPSequence()
		{
			// Creates the first item on demand, so this call changes the collection and makes the
			// sequence eligible for writing.
			if (m_FailedSOPSequence.Count == 0)
			{
				m_FailedSOPSequence.Append();
			} // end IF

			return (m_FailedSOPSequence[0]);
		} // end GetAppend_FailedSOPSequence()


		/// <summary>
		/// Returns the first item in the FailedSOPSequence collection.
		/// If the collection isempty an ApplicationException is thrown.
		/// </summary>
		public DCL.IOD.Module.StorageCommitmentModule.FailedSOPSequence.Item GetFirst_FailedSOPSequence()
		{
			if (m_FailedSOPSequence.Count == 0)
			{
				throw new ApplicationException("FailedSOPSequence is empty");
			} // end IF

			return (m_FailedSOPSequence[0]);
		} // end GetFirst_FailedSOPSequence()


		/// <summary>
		/// Returns the first item in the FailedSOPSequence collection.
		/// If the collection isempty then defaultValue is returned instead of an item.
		/// </summary>
		public DCL.IOD.Module.StorageCommitmentModule.FailedSOPSequence.Item GetFirst_FailedSOPSequence(DCL.IOD.Module.StorageCommitmentModule.FailedSOPSequence.Item defaultValue)
		{
			// The default is returned as given and is not added to the collection.
			if (m_FailedSOPSequence.Count == 0)
			{
				return (defaultValue);
			} // end IF

			return (m_FailedSOPSequence[0]);
		} // end GetFirst_FailedSOPSequence()

		#endregion




		/// <summary>
		/// Constructor
		/// </summary>
		public CStorageCommitmentModule()
		{
			Create();
		} // end CStorageCommitmentModule


		/// <summary>
		/// Sets all the attributes to their defined invalid values.
		/// </summary>
		private void Create()
		{
			// Every attribute starts Optional and both sequences start empty, so a new module
			// writes nothing of its own until values are set.
			m_TransactionUID = new DataElement.UI(new DataElement.DicomTag(0x8, 0x1195));
			m_TransactionUID.Mandatory = DataElement.Mandatories.Optional;

			m_RetrieveAETitle = new DataElement.AE(new DataElement.DicomTag(0x8, 0x54));
			m_RetrieveAETitle.Mandatory = DataElement.Mandatories.Optional;

			m_StorageMediaFileSetID = new DataElement.SH(new DataElement.DicomTag(0x88, 0x130));
			m_StorageMediaFileSetID.Mandatory = DataElement.Mandatories.Optional;

			m_StorageMediaFileSetUID = new DataElement.UI(new DataElement.DicomTag(0x88, 0x140));
			m_StorageMediaFileSetUID.Mandatory = DataElement.Mandatories.Optional;

			// The sequence collections are created once here; CopyTo swaps in new collection
			// objects, so references taken earlier from the getters go stale.
			m_ReferencedSOPSequence = new DCL.IOD.Module.StorageCommitmentModule.ReferencedSOPSequence.Collection();
			m_FailedSOPSequence = new DCL.IOD.Module.StorageCommitmentModule.FailedSOPSequence.Collection();

		} // end Create()




		/// <summary>
		/// Writes an Error to the logger if an expected tag was not Read.
		/// </summary>
		public void Validate()
		{
			m_TransactionUID.ValidateCount();
			m_RetrieveAETitle.ValidateCount();
			m_StorageMediaFileSetID.ValidateCount();
			m_StorageMediaFileSetUID.ValidateCount();
			// Sequences are validated item by item; an empty sequence produces no validation at
			// all.
			m_ReferencedSOPSequence.Validate();
			m_FailedSOPSequence.Validate();


		} // end Validate()


		#region Read

		private void ReadGroup0008(DCL.DataElement.Group group)
		{
			foreach (DCL.DataElement.DataElementBase dataElement in group)
			{
				// Only the element number is tested because Read has already chosen group 0008.
				ushort element = dataElement.Tag.Element;
				switch (element)
				{
					case 0x1195:	// Transaction UID
						Type[] type0x1195 = new Type[] {typeof(DCL.DataElement.UI)};
						SetDataElement(ref m_TransactionUID, dataElement, type0x1195);
						break;
					// Element 0x54 is the Retrieve AE Title in group 0008.
					case 0x54:	// Retrieve AE Title
						Type[] type0x54 = new Type[] {typeof(DCL.DataElement.AE)};
						SetDataElement(ref m_RetrieveAETitle, dataElement, type0x54);
						break;
					case 0x1199:	// Referenced SOP Sequence
						// A sequence tag whose element is not an SQ is skipped silently rather
						// than raising an error.
						if (dataElement is DCL.DataElement.SQ)
						{
							// Reads add to any items already held, so reading twice into the same
							// module duplicates the referenced instances.
							m_ReferencedSOPSequence.Read((DCL.DataElement.SQ) dataElement);
						} // end IF
						break;
					case 0x1198:	// Failed SOP Sequence
						if (dataElement is DCL.DataElement.SQ)
						{
							// Reads add to any items already held, so reading twice into the same
							// module duplicates the failed instances.
							m_FailedSOPSequence.Read((DCL.DataElement.SQ) dataElement);
						} // end IF
						break;
				} // end SWITCH Element
			} // end FOREACH
		} // end ReadGroup0008()

		private void ReadGroup0088(DCL.DataElement.Group group)
		{
			foreach (DCL.DataElement.DataElementBase dataElement in group)
			{
				// Only the element number is tested because Read has already chosen group 0088.
				ushort element = dataElement.Tag.Element;
				switch (element)
				{
					case 0x130:	// Storage Media File-Set ID
						Type[] type0x130 = new Type[] {typeof(DCL.DataElement.SH)};
						SetDataElement(ref m_StorageMediaFileSetID, dataElement, type0x130);
						break;
					case 0x140:	// Storage Media File-Set UID
						Type[] type0x140 = new Type[] {typeof(DCL.DataElement.UI)};
						SetDataElement(ref m_StorageMediaFileSetUID, dataElement, type0x140);
						break;
				} // end SWITCH Element
			} // end FOREACH
		} // end ReadGroup0088()

		/// <summary>
		/// Reads the DataElements that are elements of this Module.
		/// </summary>
		/// <param name="inputMsg">The message to read from.</param>
		public override void Read(DCL.DataElement.Sequence inputMsg)
		{
			// The base class reads its own attributes first; this method then picks out only
			// groups 0008 and 0088.
			base.Read(inputMsg);

			foreach (DCL.DataElement.Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0088:
						ReadGroup0088(group);
						break;
				} // end SWITCH Group
			} // end FOREACH
		} // end Read



		#endregion // end Read



		#region Write

		/// <summary>
		/// All of the attributes in this class are to be written into the explicit message.
		/// </summary>
		public override void DoWrite(DataElement.Sequence outputMsg)
		{
			// The base writes first; the elements below are then added with Replace, so a tag
			// already written is overwritten rather than duplicated.
			base.DoWrite(outputMsg);

			// DontSend always suppresses the element; ReqEmpty sends it even with no value; any
			// other setting sends it only when it has a value.
			if (m_TransactionUID.Mandatory != DCL.DataElement.Mandatories.DontSend)
			{
				if (m_TransactionUID.Mandatory == DCL.DataElement.Mandatories.ReqEmpty
					|| m_TransactionUID.Count > 0)
				{
					outputMsg.Add(m_TransactionUID, DCL.DataElement.Sequence.DupFlag.Replace);
				} // end IF
			} // end IF Necessary

			if (m_RetrieveAETitle.Mandatory != DCL.DataElement.Mandatories.DontSend)
			{
				if (m_RetrieveAETitle.Mandatory == DCL.DataElement.Mandatories.ReqEmpty
					|| m_RetrieveAETitle.Count > 0)
				{
					outputMsg.Add(m_RetrieveAETitle, DCL.DataElement.Sequence.DupFlag.Replace);
				} // end IF
			} // end IF Necessary

			if (m_StorageMediaFileSetID.Mandatory != DCL.DataElement.Mandatories.DontSend)
			{
				if (m_StorageMediaFileSetID.Mandatory == DCL.DataElement.Mandatories.ReqEmpty
					|| m_StorageMediaFileSetID.Count > 0)
				{
					outputMsg.Add(m_StorageMediaFileSetID, DCL.DataElement.Sequence.DupFlag.Replace);
				} // end IF
			} // end IF Necessary

			if (m_StorageMediaFileSetUID.Mandatory != DCL.DataElement.Mandatories.DontSend)
			{
				if (m_StorageMediaFileSetUID.Mandatory == DCL.DataElement.Mandatories.ReqEmpty
					|| m_StorageMediaFileSetUID.Count > 0)
				{
					outputMsg.Add(m_StorageMediaFileSetUID, DCL.DataElement.Sequence.DupFlag.Replace);
				} // end IF
			} // end IF Necessary

			// Sequences follow the same rule: an empty collection is written only when marked
			// ReqEmpty, and then as an SQ with no items.
			if (m_ReferencedSOPSequence.Mandatory != DCL.DataElement.Mandatories.DontSend)
			{
				if (m_ReferencedSOPSequence.Mandatory == DCL.DataElement.Mandatories.ReqEmpty
					|| m_ReferencedSOPSequence.Count > 0)
				{
					m_ReferencedSOPSequence.Write(outputMsg);
				} // end IF
			} // end IF Necessary

			if (m_FailedSOPSequence.Mandatory != DCL.DataElement.Mandatories.DontSend)
			{
				if (m_FailedSOPSequence.Mandatory == DCL.DataElement.Mandatories.ReqEmpty
					|| m_FailedSOPSequence.Count > 0)
				{
					m_FailedSOPSequence.Write(outputMsg);
				} // end IF
			} // end IF Necessary

		} // end DoWrite(Sequence)

		#endregion // end Write


		#region Copy

		/// <summary>
		/// Copies this to another.
		/// </summary>
		public CStorageCommitmentModule CopyTo(CStorageCommitmentModule to)
		{
			// Base attributes are copied first, then every element and sequence is replaced by a
			// fresh copy, so the two modules share no element or collection objects.
			base.CopyTo(to);
			to.m_TransactionUID = (DataElement.UI) m_TransactionUID.Copy();
			to.m_RetrieveAETitle = (DataElement.AE) m_RetrieveAETitle.Copy();
			to.m_StorageMediaFileSetID = (DataElement.SH) m_StorageMediaFileSetID.Copy();
			to.m_StorageMediaFileSetUID = (DataElement.UI) m_StorageMediaFileSetUID.Copy();
			// Each collection's Copy returns a new collection whose Mandatory is left at
			// Unspecified, so that setting is not carried over to the copy.
			to.m_ReferencedSOPSequence = m_ReferencedSOPSequence.Copy();
			to.m_FailedSOPSequence = m_FailedSOPSequence.Copy();
			return (to);
		} // end CopyTo()


		/// <summary>
		/// Creates a new copy of this and returns it as an object, you must cast to CStorageCommitmentModule
		/// to use any CStorageCommitmentModule specific properties or methods.
		/// </summary>
		public override object Copy()
		{
			// Returns object to fit the base signature; cast to CStorageCommitmentModule to reach
			// the typed members.
			return (CopyTo(new CStorageCommitmentModule()));
		} // end Copy()

		#endregion // end Copy


		/// <summary>
		/// Writes a string representation of the object with the margin to the left of values.
		/// </summary>
		/// <param name="margin">A string to prepend to the left of each value written.</param>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				// Each section title is indented two spaces past the margin, and the element's own
				// dump is given the same two-space margin.
				sb.Append(margin + "  TransactionUID\r\n");
				sb.Append(m_TransactionUID.Dump(margin + "  "));

				sb.Append(margin + "  RetrieveAETitle\r\n");
				sb.Append(m_RetrieveAETitle.Dump(margin + "  "));

				sb.Append(margin + "  StorageMediaFileSetID\r\n");
				sb.Append(m_StorageMediaFileSetID.Dump(margin + "  "));

				sb.Append(margin + "  StorageMediaFileSetUID\r\n");
				sb.Append(m_StorageMediaFileSetUID.Dump(margin + "  "));

				sb.Append(margin + "  ReferencedSOPSequence\r\n");
				// The sequence dump prints its own name again beneath this header.
				sb.Append(m_ReferencedSOPSequence.Dump(margin + "  "));

				sb.Append(margin + "  FailedSOPSequence\r\n");
				sb.Append(m_FailedSOPSequence.Dump(margin + "  "));

				return (sb.ToString());
			} // end TRY
			catch (Exception e)
			{
				// Any exception while dumping is logged and replaced by a fixed marker string, so
				// Dump never throws to its caller.
				if (LogInfo.Subsystem.CheckLevel(DL.LogLevel.Error)) { DL.LogMsg.Error(LogInfo.Subsystem, e); }
				return ("*** Dump Error ***");
			} // end CATCH
		} // end Dump()








	} // end IODModule
} // end module

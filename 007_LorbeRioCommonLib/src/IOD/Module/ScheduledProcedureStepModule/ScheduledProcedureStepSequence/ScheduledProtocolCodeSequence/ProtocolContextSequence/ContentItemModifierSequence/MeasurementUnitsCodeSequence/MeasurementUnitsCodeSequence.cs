using System;
using System.Diagnostics;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
	#region MeasurementUnitsCodeSequence.Item
	/// <summary>
	/// Class representing an item in MeasurementUnitsCodeSequence
	/// </summary>
	public class Item : ItemBase
	{
        #region member variables
        /// <summary>
        /// Each field is created in Create and replaced only by reads or copies, so the Set_ and
        /// GetFirst_ members assume it is never null.
        /// </summary>
        private SH	m_CodeValue;
		private SH	m_CodingSchemeDesignator;
		private SH	m_CodingSchemeVersion;
		private LO	m_CodeMeaning;
		private CS	m_ContextIdentifier;
		private CS	m_MappingResource;
		private DT	m_ContextGroupVersion;
		private CS	m_ContextGroupExtensionFlag;
		private DT	m_ContextGroupLocalVersion;
		private UI	m_ContextGroupExtensionCreatorUID;
        #endregion
		
        #region public properties
        /// <summary>
		/// Gets the Dicom element CodeValue.
        /// Type 1: Required - shall be sent with a value
        /// </summary>
		public SH CodeValue
		{
			get { return m_CodeValue; }
		}

		/// <summary>Sets the value of the Dicom element CodeValue.</summary>
		/// <param name="value"></param>
		public void Set_CodeValue(string value)
		{
			// Empty followed by Count = 1 leaves exactly one value, so a setter always replaces
			// any multi-valued content rather than appending to it.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>Gets m_CodeValue[0]. If the element is empty it will return defaultValue.</summary>
		/// <param name="defaultValue">The default value to return if the element is empty.</param>
		/// <returns>Returns m_CodeValue[0].</returns>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// The default is returned only for a zero count; a single value that is itself an
			// empty string is returned as it stands.
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}

		/// <summary>Gets m_CodeValue[0].  If the element is empty it will throw an error.</summary>
		/// <returns>Returns m_CodeValue[0].</returns>
		public string GetFirst_CodeValue()
		{
			// Callers that cannot supply a default get an ApplicationException instead of an index
			// error from the element.
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		/// <summary>
		/// Gets the Dicom element CodingSchemeDesignator.
        /// Type 1: Required - shall be sent with a value
        /// </summary>
		public SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}

		/// <summary>Sets the value of the Dicom element CodingSchemeDesignator.</summary>
		/// <param name="value"></param>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		/// <summary>Gets m_CodingSchemeDesignator[0]. If the element is empty it will return defaultValue.</summary>
		/// <param name="defaultValue">The default value to return if the element is empty.</param>
		/// <returns>Returns m_CodingSchemeDesignator[0].</returns>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}

		/// <summary>Gets m_CodingSchemeDesignator[0].  If the element is empty it will throw an error.</summary>
		/// <returns>Returns m_CodingSchemeDesignator[0].</returns>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// Gets the Dicom element CodingSchemeVersion.
        /// Type 3: Optional - shall either by sent with value or zero-length
        /// </summary>
		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}

		/// <summary>Sets the value of the Dicom element CodingSchemeVersion.</summary>
		/// <param name="value"></param>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		/// <summary>Gets m_CodingSchemeVersion[0]. If the element is empty it will return defaultValue.</summary>
		/// <param name="defaultValue">The default value to return if the element is empty.</param>
		/// <returns>Returns m_CodingSchemeVersion[0].</returns>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}

		/// <summary>Gets m_CodingSchemeVersion[0].  If the element is empty it will throw an error.</summary>
		/// <returns>Returns m_CodingSchemeVersion[0].</returns>
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// Gets the Dicom element CodeMeaning.
        /// Type 1: Required - shall be sent with a value
        /// </summary>
		public LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}

		/// <summary>Sets the value of the Dicom element CodeMeaning.</summary>
		/// <param name="value"></param>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		/// <summary>Gets m_CodeMeaning[0]. If the element is empty it will return defaultValue.</summary>
		/// <param name="defaultValue">The default value to return if the element is empty.</param>
		/// <returns>Returns m_CodeMeaning[0].</returns>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}

		/// <summary>Gets m_CodeMeaning[0].  If the element is empty it will throw an error.</summary>
		/// <returns>Returns m_CodeMeaning[0].</returns>
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		/// <summary>
		/// Gets the Dicom element ContextIdentifier.
        /// Type 3: Optional - shall either by sent with value or zero-length
        /// </summary>
		public CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}

		/// <summary>Sets the value of the Dicom element ContextIdentifier.</summary>
		/// <param name="value"></param>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		/// <summary>Gets m_ContextIdentifier[0]. If the element is empty it will return defaultValue.</summary>
		/// <param name="defaultValue">The default value to return if the element is empty.</param>
		/// <returns>Returns m_ContextIdentifier[0].</returns>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}

		/// <summary>Gets m_ContextIdentifier[0].  If the element is empty it will throw an error.</summary>
		/// <returns>Returns m_ContextIdentifier[0].</returns>
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		/// <summary>
		/// Gets the Dicom element MappingResource.
        /// Type 3: Optional - shall either by sent with value or zero-length
        /// </summary>
		public CS MappingResource
		{
			get { return m_MappingResource; }
		}

		/// <summary>Sets the value of the Dicom element MappingResource.</summary>
		/// <param name="value"></param>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		/// <summary>Gets m_MappingResource[0]. If the element is empty it will return defaultValue.</summary>
		/// <param name="defaultValue">The default value to return if the element is empty.</param>
		/// <returns>Returns m_MappingResource[0].</returns>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}

		/// <summary>Gets m_MappingResource[0].  If the element is empty it will throw an error.</summary>
		/// <returns>Returns m_MappingResource[0].</returns>
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		/// <summary>
		/// Gets the Dicom element ContextGroupVersion.
        /// Type 3: Optional - shall either by sent with value or zero-length
        /// </summary>
		public DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}

		/// <summary>Sets the value of the Dicom element ContextGroupVersion.</summary>
		/// <param name="value"></param>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// Same replace-with-one-value pattern as the string setters, but the single value is a
			// DicomDateTime.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>Gets m_ContextGroupVersion[0]. If the element is empty it will return defaultValue.</summary>
		/// <param name="defaultValue">The default value to return if the element is empty.</param>
		/// <returns>Returns m_ContextGroupVersion[0].</returns>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}

		/// <summary>Gets m_ContextGroupVersion[0].  If the element is empty it will throw an error.</summary>
		/// <returns>Returns m_ContextGroupVersion[0].</returns>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		/// <summary>
		/// Gets the Dicom element ContextGroupExtensionFlag.
        /// Type 3: Optional - shall either by sent with value or zero-length
        /// </summary>
		public CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}

		/// <summary>Sets the value of the Dicom element ContextGroupExtensionFlag.</summary>
		/// <param name="value"></param>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		/// <summary>Gets m_ContextGroupExtensionFlag[0]. If the element is empty it will return defaultValue.</summary>
		/// <param name="defaultValue">The default value to return if the element is empty.</param>
		/// <returns>Returns m_ContextGroupExtensionFlag[0].</returns>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>Gets m_ContextGroupExtensionFlag[0].  If the element is empty it will throw an error.</summary>
		/// <returns>Returns m_ContextGroupExtensionFlag[0].</returns>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// Gets the Dicom element ContextGroupLocalVersion.
        /// Type 3: Optional - shall either by sent with value or zero-length
        /// </summary>
		public DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}

		/// <summary>Sets the value of the Dicom element ContextGroupLocalVersion.</summary>
		/// <param name="value"></param>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		/// <summary>Gets m_ContextGroupLocalVersion[0]. If the element is empty it will return defaultValue.</summary>
		/// <param name="defaultValue">The default value to return if the element is empty.</param>
		/// <returns>Returns m_ContextGroupLocalVersion[0].</returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>Gets m_ContextGroupLocalVersion[0].  If the element is empty it will throw an error.</summary>
		/// <returns>Returns m_ContextGroupLocalVersion[0].</returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// Gets the Dicom element ContextGroupExtensionCreatorUID.
        /// Type 3: Optional - shall either by sent with value or zero-length
        /// </summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}

		/// <summary>Sets the value of the Dicom element ContextGroupExtensionCreatorUID.</summary>
		/// <param name="value"></param>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		/// <summary>Gets m_ContextGroupExtensionCreatorUID[0]. If the element is empty it will return defaultValue.</summary>
		/// <param name="defaultValue">The default value to return if the element is empty.</param>
		/// <returns>Returns m_ContextGroupExtensionCreatorUID[0].</returns>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>Gets m_ContextGroupExtensionCreatorUID[0].  If the element is empty it will throw an error.</summary>
		/// <returns>Returns m_ContextGroupExtensionCreatorUID[0].</returns>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		#endregion

        #region Constructor
        public Item() { Create(); }
        #endregion

        #region private methods
        private void Create()
		{
			// The type comments on the properties say Required, yet every element here is created
			// as Optional, which changes both Validate and DoWrite behaviour for empty fields.
			m_CodeValue = new SH(DicomTag.CodeValue);  // Code Value
			m_CodeValue.Mandatory = Mandatories.Optional;;

			m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);  // Coding Scheme Designator
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;;

			m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);  // Coding Scheme Version
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;;

			m_CodeMeaning = new LO(DicomTag.CodeMeaning);  // Code Meaning
			m_CodeMeaning.Mandatory = Mandatories.Optional;;

			m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);  // Context Identifier
			m_ContextIdentifier.Mandatory = Mandatories.Optional;;

			m_MappingResource = new CS(DicomTag.MappingResource);  // Mapping Resource
			m_MappingResource.Mandatory = Mandatories.Optional;;

			m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);  // Context Group Version
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;;

			m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);  // Context Group Extension Flag
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;;

			m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);  // Context Group Local Version
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;;

			m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);  // Context Group Extension Creator UID
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;;
			
		}
        #endregion

        #region public methods
        /// <summary>
		/// Write all data elements contained in this module into an Item sequence element.
		/// The child class must add this sequence element to outputSq.
		/// </summary>
		/// <param name="outputSq"></param>
		public void Write(SQ outputSq)
		{
			// AddItem supplies a fresh item inside the output sequence, so each call to Write adds
			// one more item rather than overwriting an earlier one.
			DataElement.Sequence seqMsg = outputSq.AddItem();
			DoWrite(seqMsg);
		}

		/// <summary>
		/// Collection.Dump calls this for each item, so the dump of this sequence shows only this
		/// fixed text per item.
		/// </summary>
		public string Dump(string margin) { return ("Unimplemented"); }

		public Item CopyTo(Item to)
		{
			// Each element is copied through its own Copy, so the new item shares no element
			// objects with this one and later edits to either do not affect the other.
			to.m_CodeValue = (SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
			
			return to;
		}

		public object Copy()
		{
			return CopyTo(new Item());
		}

		public void DoWrite(DataElement.Sequence outputMsg)
		{
			// The same three-way rule as the module's DoWrite applies per element: DontSend never
			// writes, ReqEmpty always writes, and otherwise only a non-empty element is written.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count != 0))
		    		outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count != 0))
		    		outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count != 0))
		    		outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count != 0))
		    		outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count != 0))
		    		outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count != 0))
		    		outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count != 0))
		    		outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count != 0))
		    		outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count != 0))
		    		outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count != 0))
		    		outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			
		}
		
		private void ReadGroup0008(Group group)
		{
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase elem in group)
			{
				ushort element = elem.Tag.Element;
				switch (element)
				{
					// The case order is not the numeric tag order; 0x010F sits before 0x0105, so
					// new tags must be placed by value, not by position.
					case 0x0100: // Code Value
						// The allowed-type array limits which value representation SetDataElement
						// will accept for this field; a mismatch is handled there.
						Type[] TypeArrayCodeValue = {typeof(SH)};
						SetDataElement(ref m_CodeValue, elem, TypeArrayCodeValue);
						break;
					case 0x0102: // Coding Scheme Designator
						Type[] TypeArrayCodingSchemeDesignator = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator, elem, TypeArrayCodingSchemeDesignator);
						break;
					case 0x0103: // Coding Scheme Version
						Type[] TypeArrayCodingSchemeVersion = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion, elem, TypeArrayCodingSchemeVersion);
						break;
					case 0x0104: // Code Meaning
						Type[] TypeArrayCodeMeaning = {typeof(LO)};
						SetDataElement(ref m_CodeMeaning, elem, TypeArrayCodeMeaning);
						break;
					case 0x010F: // Context Identifier
						Type[] TypeArrayContextIdentifier = {typeof(CS)};
						SetDataElement(ref m_ContextIdentifier, elem, TypeArrayContextIdentifier);
						break;
					case 0x0105: // Mapping Resource
						Type[] TypeArrayMappingResource = {typeof(CS)};
						SetDataElement(ref m_MappingResource, elem, TypeArrayMappingResource);
						break;
					case 0x0106: // Context Group Version
						Type[] TypeArrayContextGroupVersion = {typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion, elem, TypeArrayContextGroupVersion);
						break;
					case 0x010B: // Context Group Extension Flag
						Type[] TypeArrayContextGroupExtensionFlag = {typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, elem, TypeArrayContextGroupExtensionFlag);
						break;
					case 0x0107: // Context Group Local Version
						Type[] TypeArrayContextGroupLocalVersion = {typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, elem, TypeArrayContextGroupLocalVersion);
						break;
					case 0x010D: // Context Group Extension Creator UID
						Type[] TypeArrayContextGroupExtensionCreatorUID = {typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, elem, TypeArrayContextGroupExtensionCreatorUID);
						break;
						
				}	
			}
		}
		
		/// <summary>
		/// Reads data out of a DataElement.Sequence into this Item. 
		/// This stores pointers to the actual datum rather than makeing seperate copies.
		/// </summary>
		/// <param name="inputMsg">Contains the DataElement information for members of this class.</param>
		public void Read(DataElement.Sequence inputMsg)
		{
			// Only group 0x0008 is read; elements of any other group in the item are silently
			// dropped.
			foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				ushort groupNum = group.GroupNumber;
				switch (groupNum)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;

				}
			}

		}

		/// <summary>
		/// Ensures that inherited and members of the module are valid. This function will throw an
		/// ArgumentOutOfRangeException if a member variable has not been set and is mandatory, or has been set
		/// but the value is outside the valid range.
		/// </summary>
		public void Validate()
		{
			// ValidateCount checks only how many values each element holds against its Mandatory
			// setting, not the value content itself.
			m_CodeValue.ValidateCount();
			m_CodingSchemeDesignator.ValidateCount();
			m_CodingSchemeVersion.ValidateCount();
			m_CodeMeaning.ValidateCount();
			m_ContextIdentifier.ValidateCount();
			m_MappingResource.ValidateCount();
			m_ContextGroupVersion.ValidateCount();
			m_ContextGroupExtensionFlag.ValidateCount();
			m_ContextGroupLocalVersion.ValidateCount();
			m_ContextGroupExtensionCreatorUID.ValidateCount();
		}
        #endregion
	}
    #endregion

    #region MeasurementUnitsCodeSequence.Collection
    /// <summary>
	/// Collection of Items that make up the MeasurementUnitsCodeSequence sequence
	/// </summary>
	public class Collection
	{
        #region member variables
        /// <summary>
        /// Holds only Item instances; the indexer's cast would fail at runtime if anything else
        /// were added to this list.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Unspecified is neither DontSend nor ReqEmpty, so a write path using the same rule as the
        /// elements would skip this sequence whenever it is empty.
        /// </summary>
        private DataElement.Mandatories m_Mandatory = Mandatories.Unspecified;
        #endregion
		
        #region public properties
        /// <summary>Gets the value of the specified Item.</summary>
		/// <remarks>The specified element must exist in the collection.</remarks>
		public Item this[int index]
		{
			get
			{
				// Both get and set reject indexes outside 0 to Count-1, so the setter can only
				// replace an existing item, never grow the list.
				if (index < 0 || index >= m_Items.Count)
					throw (new ArgumentOutOfRangeException("index", index, string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString())));
				return (Item)(m_Items[index]);
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
					throw (new ArgumentOutOfRangeException("index", index, string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString())));
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Gets and sets whether or not the Sequence MeasurementUnitsCodeSequence should be sent.  
		/// If the Sequence exists it will be sent.  DontSend will prevent the entire
		/// sequence from being sent.
		/// </summary>
		public DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory;}
			set { m_Mandatory = value;}
		}
        #endregion
		
        #region public methods
        /// <summary>Appends an empty Item onto the end of the list.</summary>
		/// <returns>The newly created empty Item.</returns>
		public Item Append()
		{
			Item Item = new Item();
			return Append(Item);
		}

		/// <summary>Appends an Item onto the end of the list.</summary>
		/// <returns>The added Item.</returns>
		public Item Append(Item value)
		{
			// A null value is accepted here but would make Validate, Write and Dump throw later
			// when they touch the item.
			m_Items.Add(value);
			return value;
		}

		/// <summary>Number of Item objects</summary>
		/// <returns>Number of Item objects</returns>
		public int Count
		{
			get { return m_Items.Count;}
		}

		/// <summary>Debug function to return a string for dumping the class information.</summary>
		/// <returns>Returns a string buffer containing the dump of this class and all of its subobjects.</returns>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				s.Append(margin + "MeasurementUnitsCodeSequence\r\n");
				int nCount = 0;
				foreach (Item item in m_Items)
				{
					s.Append(margin + "  Item " + nCount.ToString() + "\r\n");
					nCount++;
					// The margin is added twice, once before the item text and once inside it, so
					// each item line carries the outer indent.
					s.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return s.ToString();
			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Ensures that inherited and members of the module are valid. This function will throw an
		/// ArgumentOutOfRangeException if a member variable has not been set and is mandatory, or has been set
		/// but the value is outside the valid range.
		/// </summary>
		public void Validate()
		{
			// Count is taken once before the loop; this is safe only because Validate on an item
			// does not add or remove items.
			int ii;
			int nCount = m_Items.Count;
			for (ii = 0; ii < nCount; ii++)
				this[ii].Validate();
		}

		/// <summary>
		/// Reads the sequence out of the input message and stores pointers to it in this Item.
		/// </summary>
		/// <param name="inputSq">Message containing information about the sequence.</param>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			Item item;
			// Items are appended after any already present, so reading into a non-empty collection
			// accumulates rather than replaces.
			foreach (LorbeRio.Common.Lib.DataElement.Sequence msg in inputSq)
			{
				item = new Item();
				item.Read(msg);
				m_Items.Add(item);
			}
		}

		/// <summary>Writes the Items in this sequence to the specified SQ sequence element</summary>
		/// <param name="outputSq">The SQ element where the sequence is written.</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
				item.Write(outputSq);
		}

		/// <summary>This function writes the sequence of Items into a message to be sent over a network.</summary>
		/// <param name="outputMsg">A message to add the Dicom Sequence to.</param>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// A new SQ is built on every call and Replace swaps out any earlier copy of this tag
			// in the message, so writing twice still leaves one sequence.
			LorbeRio.Common.Lib.DataElement.SQ sq = new SQ(DicomTag.MeasurementUnitsCodeSequence);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		/// <summary>Makes a copy of the object into a new collection.</summary>
		/// <param name="to">The collection to make a copy of each Item into.</param>
		/// <returns>A new collection.</returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Items are added to whatever "to" already contains; Copy passes a new collection
				// so the result equals this one.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		/// <summary>Makes a copy of the object.</summary>
		/// <returns>A new Collection including each element in this collection.</returns>
		public Collection Copy()
		{
			// Mandatory is not copied, so the returned collection always starts as Unspecified
			// whatever this one was set to.
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Resets the collection to an empty one.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>Class to allow enumerating the sequence's Items.</summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			/// <summary>Constructor to allow iterating through the specified collection.</summary>
			/// <param name="collection">The collection of sequences to iterate.</param>
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item so that the first MoveNext lands on index 0;
				// Current before that throws ArgumentOutOfRangeException.
				nIndex = -1;
			}

			/// <summary>Moves to the next sequence in the collection.</summary>
			/// <returns>True if another sequence exists, or false to indicate that the current position is not valid..</returns>
			public bool MoveNext()
			{
				nIndex++;
				// Count is read on every step, so items appended during enumeration are visited
				// too.
				return (nIndex < m_Collection.Count);
			}

			/// <summary>The element at the current position of the enumerator.</summary>
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}

		/// <summary>Function to return an enumeration of the items in the collection.</summary>
		/// <returns>An enumerater.</returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
        #endregion
	}
    #endregion

}

using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// Item.
	/// </summary>
	public class Item : ItemBase
	{
#region Attributes
		/// <summary>
		/// Code Value attribute
		/// </summary>
		SH	m_CodeValue;
		
		/// <summary>
		/// Code Value 
		/// </summary>
		/// <value>
		/// SH value
		/// </value>
		public SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}

		/// <summary>
		/// Set a value.
		/// </summary>
		/// <param name="value">
		/// string
		/// </param>
		public void Set_CodeValue(string value)
		{
			// Clearing first means the element always ends up holding exactly one value, whatever
			// it held before, so the setter replaces the value and never appends to it.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Get value at position 0.
		/// Use defaultValue if data element is empty.
		/// </summary>
		/// <param name="defaultValue">
		/// string
		/// </param>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// An empty element returns the caller's default instead of throwing, so this overload
			// suits optional fields that may be absent after Read.
			if (0 == m_CodeValue.Count)
			{
				return defaultValue;
			}
			return m_CodeValue[0];
		}
		/// <summary>
		/// Gets value at position 0.
		/// Throws ApplicationException if data element is empty.
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_CodeValue()
		{
			// An empty element throws ApplicationException here, so callers must set or read the
			// field first or use the overload that takes a default.
			if (0 == m_CodeValue.Count)
			{
				throw new ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}

		/// <summary>
		/// Coding Scheme Designator attribute
		/// </summary>
		SH	m_CodingSchemeDesignator;
		
		/// <summary>
		/// Coding Scheme Designator 
		/// </summary>
		/// <value>
		/// SH value
		/// </value>
		public SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
		}

		/// <summary>
		/// Set a value.
		/// </summary>
		/// <param name="value">
		/// string
		/// </param>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>
		/// Get value at position 0.
		/// Use defaultValue if data element is empty.
		/// </summary>
		/// <param name="defaultValue">
		/// string
		/// </param>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (0 == m_CodingSchemeDesignator.Count)
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Gets value at position 0.
		/// Throws ApplicationException if data element is empty.
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (0 == m_CodingSchemeDesignator.Count)
			{
				throw new ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// Coding Scheme Version attribute
		/// </summary>
		SH	m_CodingSchemeVersion;
		
		/// <summary>
		/// Coding Scheme Version 
		/// </summary>
		/// <value>
		/// SH value
		/// </value>
		public SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
		}

		/// <summary>
		/// Set a value.
		/// </summary>
		/// <param name="value">
		/// string
		/// </param>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		/// <summary>
		/// Get value at position 0.
		/// Use defaultValue if data element is empty.
		/// </summary>
		/// <param name="defaultValue">
		/// string
		/// </param>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (0 == m_CodingSchemeVersion.Count)
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Gets value at position 0.
		/// Throws ApplicationException if data element is empty.
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_CodingSchemeVersion()
		{
			if (0 == m_CodingSchemeVersion.Count)
			{
				throw new ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// Code Meaning attribute
		/// </summary>
		LO	m_CodeMeaning;
		
		/// <summary>
		/// Code Meaning 
		/// </summary>
		/// <value>
		/// LO value
		/// </value>
		public LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
		}

		/// <summary>
		/// Set a value.
		/// </summary>
		/// <param name="value">
		/// string
		/// </param>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		/// <summary>
		/// Get value at position 0.
		/// Use defaultValue if data element is empty.
		/// </summary>
		/// <param name="defaultValue">
		/// string
		/// </param>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (0 == m_CodeMeaning.Count)
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// Gets value at position 0.
		/// Throws ApplicationException if data element is empty.
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_CodeMeaning()
		{
			if (0 == m_CodeMeaning.Count)
			{
				throw new ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}

		/// <summary>
		/// Context Identifier attribute
		/// </summary>
		CS	m_ContextIdentifier;
		
		/// <summary>
		/// Context Identifier 
		/// </summary>
		/// <value>
		/// CS value
		/// </value>
		public CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
		}

		/// <summary>
		/// Set a value.
		/// </summary>
		/// <param name="value">
		/// string
		/// </param>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		/// <summary>
		/// Get value at position 0.
		/// Use defaultValue if data element is empty.
		/// </summary>
		/// <param name="defaultValue">
		/// string
		/// </param>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (0 == m_ContextIdentifier.Count)
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// Gets value at position 0.
		/// Throws ApplicationException if data element is empty.
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_ContextIdentifier()
		{
			if (0 == m_ContextIdentifier.Count)
			{
				throw new ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}

		/// <summary>
		/// Mapping Resource attribute
		/// </summary>
		CS	m_MappingResource;
		
		/// <summary>
		/// Mapping Resource 
		/// </summary>
		/// <value>
		/// CS value
		/// </value>
		public CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}
		}

		/// <summary>
		/// Set a value.
		/// </summary>
		/// <param name="value">
		/// string
		/// </param>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		/// <summary>
		/// Get value at position 0.
		/// Use defaultValue if data element is empty.
		/// </summary>
		/// <param name="defaultValue">
		/// string
		/// </param>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (0 == m_MappingResource.Count)
			{
				return defaultValue;
			}
			return m_MappingResource[0];
		}
		/// <summary>
		/// Gets value at position 0.
		/// Throws ApplicationException if data element is empty.
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_MappingResource()
		{
			if (0 == m_MappingResource.Count)
			{
				throw new ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}

		/// <summary>
		/// Context Group Version attribute
		/// </summary>
		DT	m_ContextGroupVersion;
		
		/// <summary>
		/// Context Group Version 
		/// </summary>
		/// <value>
		/// DT value
		/// </value>
		public DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Set a value at index position 0.
		/// </summary>
		/// <param name="value">
		/// DicomDateTime
		/// </param>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// The same clear-then-set pattern as the string setters, but it stores a DicomDateTime
			// in the DT element instead of a string.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Get value at position 0.
		/// Use defaultValue if data element is empty.
		/// </summary>
		/// <param name="defaultValue">
		/// DicomDateTime
		/// </param>
		/// <returns>
		/// DicomDateTime
		/// </returns>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (0 == m_ContextGroupVersion.Count)
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Gets value at position 0.
		/// Throws ApplicationException if data element is empty.
		/// </summary>
		/// <returns>
		/// DicomDateTime
		/// </returns>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (0 == m_ContextGroupVersion.Count)
			{
				throw new ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}

		/// <summary>
		/// Context Group Extension Flag attribute
		/// </summary>
		CS	m_ContextGroupExtensionFlag;
		
		/// <summary>
		/// Context Group Extension Flag 
		/// </summary>
		/// <value>
		/// CS value
		/// </value>
		public CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}

		/// <summary>
		/// Set a value.
		/// </summary>
		/// <param name="value">
		/// string
		/// </param>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary>
		/// Get value at position 0.
		/// Use defaultValue if data element is empty.
		/// </summary>
		/// <param name="defaultValue">
		/// string
		/// </param>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (0 == m_ContextGroupExtensionFlag.Count)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Gets value at position 0.
		/// Throws ApplicationException if data element is empty.
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (0 == m_ContextGroupExtensionFlag.Count)
			{
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// Context Group Local Version attribute
		/// </summary>
		DT	m_ContextGroupLocalVersion;
		
		/// <summary>
		/// Context Group Local Version 
		/// </summary>
		/// <value>
		/// DT value
		/// </value>
		public DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}

		/// <summary>
		/// Set a value at index position 0.
		/// </summary>
		/// <param name="value">
		/// DicomDateTime
		/// </param>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary>
		/// Get value at position 0.
		/// Use defaultValue if data element is empty.
		/// </summary>
		/// <param name="defaultValue">
		/// DicomDateTime
		/// </param>
		/// <returns>
		/// DicomDateTime
		/// </returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (0 == m_ContextGroupLocalVersion.Count)
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Gets value at position 0.
		/// Throws ApplicationException if data element is empty.
		/// </summary>
		/// <returns>
		/// DicomDateTime
		/// </returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (0 == m_ContextGroupLocalVersion.Count)
			{
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// Context Group Extension Creator UID attribute
		/// </summary>
		UI	m_ContextGroupExtensionCreatorUID;
		
		/// <summary>
		/// Context Group Extension Creator UID 
		/// </summary>
		/// <value>
		/// UI value
		/// </value>
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}

		/// <summary>
		/// Set a value.
		/// </summary>
		/// <param name="value">
		/// string
		/// </param>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary>
		/// Get value at position 0.
		/// Use defaultValue if data element is empty.
		/// </summary>
		/// <param name="defaultValue">
		/// string
		/// </param>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (0 == m_ContextGroupExtensionCreatorUID.Count)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Gets value at position 0.
		/// Throws ApplicationException if data element is empty.
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (0 == m_ContextGroupExtensionCreatorUID.Count)
			{
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public Item()
		{
			// The data elements must exist before any setter, getter, Read or CopyTo runs, because
			// every member dereferences them without a null check.
			Create();
		}

		/// <summary>
		/// Create DataElements.
		/// </summary>
		void Create()
		{
			// The tag is written as group and element in one number, so 0x080100 is group 0x0008
			// with element 0x0100, which matches case 0x0100 in ReadGroup0008.
			m_CodeValue = new SH(new DicomTag(0x080100));
			// Every field starts Optional, so DoWrite emits it only when it holds at least one
			// value.
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(new DicomTag(0x080102));
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(new DicomTag(0x080103));
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(new DicomTag(0x080104));
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			// This tag sits out of numeric order next to its neighbours, but ReadGroup0008 matches
			// on the element number, so the order of creation does not matter.
			m_ContextIdentifier = new CS(new DicomTag(0x08010F));
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(new DicomTag(0x080105));
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(new DicomTag(0x080106));
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(new DicomTag(0x08010B));
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(new DicomTag(0x080107));
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x08010D));
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		
		/// <summary>
		/// Write this object to an element of a sequence.
		/// </summary>
		/// <param name="outputSq">
		/// SQ - Sequence to add this object to.
		/// </param>
		public void Write(SQ outputSq)
		{
			// Each call adds a new item to the sequence, so writing the same Item twice gives two
			// items.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		
		/// <summary>
		/// Dump
		/// </summary>
		/// <param name="margin">
		/// string
		/// </param>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		
		/// <summary>
		/// Copy this object to another one.
		/// </summary>
		/// <param name="to">
		/// Target to copy to.
		/// </param>
		/// <returns>
		/// Target copied to.
		/// </returns>
		public Item CopyTo(Item to)
		{
			// Every element is copied, so the target shares no data element with this item, and
			// the target's existing elements are replaced rather than merged.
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
		
		/// <summary>
		/// Copy
		/// </summary>
		/// <returns>
		/// object
		/// </returns>
		public object Copy()
		{
			// The result is typed as object, so callers have to cast it back to Item.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Write this object to a message.
		/// </summary>
		/// <param name="outputMsg">
		/// Message to add this object to.
		/// </param>
		public void DoWrite(Sequence outputMsg)
		{
			// An element marked DontSend is never written; ReqEmpty writes it even with no values;
			// any other mark writes it only when it holds at least one value.
			if (Mandatories.DontSend != m_CodeValue.Mandatory) {
				if (Mandatories.ReqEmpty == m_CodeValue.Mandatory
						|| ( 0 < m_CodeValue.Count) ) {
					// Replace means an element with the same tag already in outputMsg is
					// overwritten, not duplicated.
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_CodingSchemeDesignator.Mandatory) {
				if (Mandatories.ReqEmpty == m_CodingSchemeDesignator.Mandatory
						|| ( 0 < m_CodingSchemeDesignator.Count) ) {
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_CodingSchemeVersion.Mandatory) {
				if (Mandatories.ReqEmpty == m_CodingSchemeVersion.Mandatory
						|| ( 0 < m_CodingSchemeVersion.Count) ) {
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_CodeMeaning.Mandatory) {
				if (Mandatories.ReqEmpty == m_CodeMeaning.Mandatory
						|| ( 0 < m_CodeMeaning.Count) ) {
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextIdentifier.Mandatory) {
				if (Mandatories.ReqEmpty == m_ContextIdentifier.Mandatory
						|| ( 0 < m_ContextIdentifier.Count) ) {
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_MappingResource.Mandatory) {
				if (Mandatories.ReqEmpty == m_MappingResource.Mandatory
						|| ( 0 < m_MappingResource.Count) ) {
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextGroupVersion.Mandatory) {
				if (Mandatories.ReqEmpty == m_ContextGroupVersion.Mandatory
						|| ( 0 < m_ContextGroupVersion.Count) ) {
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextGroupExtensionFlag.Mandatory) {
				if (Mandatories.ReqEmpty == m_ContextGroupExtensionFlag.Mandatory
						|| ( 0 < m_ContextGroupExtensionFlag.Count) ) {
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextGroupLocalVersion.Mandatory) {
				if (Mandatories.ReqEmpty == m_ContextGroupLocalVersion.Mandatory
						|| ( 0 < m_ContextGroupLocalVersion.Count) ) {
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextGroupExtensionCreatorUID.Mandatory) {
				if (Mandatories.ReqEmpty == m_ContextGroupExtensionCreatorUID.Mandatory
						|| ( 0 < m_ContextGroupExtensionCreatorUID.Count) ) {
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}
		
		/// <summary>
		/// Read group 0008.
		/// </summary>
		void ReadGroup0008(Group group)
		{
			foreach (DataElementBase de in group)
			{
				// Only the element number is matched, which is enough because Read sends only
				// group 0x0008 here; unknown elements are skipped.
				switch(de.Tag.Element) {
				case 0x0100:
					// The type array gives the element type SetDataElement expects for this field,
					// and it must match the type created in Create.
					Type[] m_param__CodeValue = new Type[] { typeof(SH) };
					SetDataElement(ref m_CodeValue, de, m_param__CodeValue);
					break;
				case 0x0102:
					Type[] m_param__CodingSchemeDesignator = new Type[] { typeof(SH) };
					SetDataElement(ref m_CodingSchemeDesignator, de, m_param__CodingSchemeDesignator);
					break;
				case 0x0103:
					Type[] m_param__CodingSchemeVersion = new Type[] { typeof(SH) };
					SetDataElement(ref m_CodingSchemeVersion, de, m_param__CodingSchemeVersion);
					break;
				case 0x0104:
					Type[] m_param__CodeMeaning = new Type[] { typeof(LO) };
					SetDataElement(ref m_CodeMeaning, de, m_param__CodeMeaning);
					break;
				case 0x010F:
					Type[] m_param__ContextIdentifier = new Type[] { typeof(CS) };
					SetDataElement(ref m_ContextIdentifier, de, m_param__ContextIdentifier);
					break;
				case 0x0105:
					Type[] m_param__MappingResource = new Type[] { typeof(CS) };
					SetDataElement(ref m_MappingResource, de, m_param__MappingResource);
					break;
				case 0x0106:
					Type[] m_param__ContextGroupVersion = new Type[] { typeof(DT) };
					SetDataElement(ref m_ContextGroupVersion, de, m_param__ContextGroupVersion);
					break;
				case 0x010B:
					Type[] m_param__ContextGroupExtensionFlag = new Type[] { typeof(CS) };
					SetDataElement(ref m_ContextGroupExtensionFlag, de, m_param__ContextGroupExtensionFlag);
					break;
				case 0x0107:
					Type[] m_param__ContextGroupLocalVersion = new Type[] { typeof(DT) };
					SetDataElement(ref m_ContextGroupLocalVersion, de, m_param__ContextGroupLocalVersion);
					break;
				case 0x010D:
					Type[] m_param__ContextGroupExtensionCreatorUID = new Type[] { typeof(UI) };
					SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, m_param__ContextGroupExtensionCreatorUID);
					break;
				}	// switch
			}	// foreach
		}

		/// <summary>
		/// Read specific items from the inputMsg Sequence.
		/// </summary>
		/// <param name="inputMsg">
		/// Sequence - Read from here.
		/// </param>
		public void Read(Sequence inputMsg)
		{
			// Groups other than 0x0008 are ignored, so their elements are dropped when this item
			// is read.
			foreach (Group grp in inputMsg) {
				ushort _grp = grp.GroupNumber;
				switch (_grp) {
				case 0x0008:
					ReadGroup0008(grp);
					break;
				}	// switch
			}
		}
		
		/// <summary>
		/// Validate
		/// 
		/// Call this function after all items have been read
		/// to perform any additional validation which may require
		/// other items to be populated before they can be performed.
		/// </summary>
		public void Validate()
		{
			// Validation only checks value counts against each element's own rules, and it covers
			// every field in the same order as Create.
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
	}
}

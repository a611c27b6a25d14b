using System;
using LorbeRio.Logger;
using LorbeRio.Config;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Config.Lib;

namespace LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.MeasurementUnitsCodeSequence
{
	/// <summary>
	/// Sequence item for Sequence MeasurementUnitsCodeSequence.<p>
	/// Note-1 Only Code Value, Coding Scheme Designator, Coding Scheme Version and Code Meaning should be present. Mapping Resource, Context Group Version, and Context Identifier shall not be encoded, but may be ignored.
	/// Note: Coded representation of the measurement units (number of counts per second). This value may be populated, but its use is deprecated.
	/// Ref: $10.7.3, $C.8.18, $C.7.6.16.2.12.2, $C.7.6.16-2
	/// </summary>
	///
	public class Item : ItemBase
	{
		#region Attributes

		private SH							m_CodeValue;
		private SH							m_CodingSchemeDesignator;
		private SH							m_CodingSchemeVersion;
		private LO							m_CodeMeaning;
		private CS							m_ContextIdentifier;
		private CS							m_MappingResource;
		private DT							m_ContextGroupVersion;
		private CS							m_ContextGroupExtensionFlag;
		private DT							m_ContextGroupLocalVersion;
		private UI							m_ContextGroupExtensionCreatorUID;

		public SH CodeValue // (0008,0100)
		{
			get { return m_CodeValue; }
		}

		/// <summary>
		/// Set the Code Value SH element.
		/// </summary>
		/// <param name="value">
		/// String value to set. Note that is is assigned to the 1st position in the element.
		/// </param>
        public void Set_CodeValue(string value)
        {
			// Empty must run before Count is set so that any earlier values are discarded. After
			// these three steps the element always holds exactly one value, at position 0.
			m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }

		/// <summary>
		/// Get the value of the Code Value SH element. If it doesn't exist the defaultValue is returned.
		/// </summary>
		/// <param name="defaultValue">
		/// Default value to return if the Code Value SH doesn't exist or has no data.
		/// </param>
		/// <returns>
		/// Code Value value.
		/// </returns>
        public string GetFirst_CodeValue(string defaultValue)
        {
            // A present element with zero values counts as missing here, so defaultValue is
            // returned for both cases.
            if (m_CodeValue.Count == 0)
                return defaultValue;
            return m_CodeValue[0];
        }

		/// <summary>
		/// Get the value of the Code Value SH element. If it doesn't exist an exception is thrown.
		/// Note: You can use method LocalValidate individual Type 1 elements before calling this method.
		/// </summary>
		/// <returns>
		/// Code Value value.
		/// </returns>
		public string GetFirst_CodeValue()
		{
			// This throws ApplicationException rather than returning null. Callers that tolerate
			// absence should use the overload taking a default value.
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		public SH CodingSchemeDesignator // (0008,0102)
		{
			get { return m_CodingSchemeDesignator; }
		}

		/// <summary>
		/// Set the Coding Scheme Designator SH element.
		/// </summary>
		/// <param name="value">
		/// String value to set. Note that is is assigned to the 1st position in the element.
		/// </param>
        public void Set_CodingSchemeDesignator(string value)
        {
			m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }

		/// <summary>
		/// Get the value of the Coding Scheme Designator SH element. If it doesn't exist the defaultValue is returned.
		/// </summary>
		/// <param name="defaultValue">
		/// Default value to return if the Coding Scheme Designator SH doesn't exist or has no data.
		/// </param>
		/// <returns>
		/// Coding Scheme Designator value.
		/// </returns>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
                return defaultValue;
            return m_CodingSchemeDesignator[0];
        }

		/// <summary>
		/// Get the value of the Coding Scheme Designator SH element. If it doesn't exist an exception is thrown.
		/// Note: You can use method LocalValidate individual Type 1 elements before calling this method.
		/// </summary>
		/// <returns>
		/// Coding Scheme Designator value.
		/// </returns>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		public SH CodingSchemeVersion // (0008,0103)
		{
			get { return m_CodingSchemeVersion; }
		}

		/// <summary>
		/// Set the Coding Scheme Version SH element.
		/// </summary>
		/// <param name="value">
		/// String value to set. Note that is is assigned to the 1st position in the element.
		/// </param>
        public void Set_CodingSchemeVersion(string value)
        {
			m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }

		/// <summary>
		/// Get the value of the Coding Scheme Version SH element. If it doesn't exist the defaultValue is returned.
		/// </summary>
		/// <param name="defaultValue">
		/// Default value to return if the Coding Scheme Version SH doesn't exist or has no data.
		/// </param>
		/// <returns>
		/// Coding Scheme Version value.
		/// </returns>
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
                return defaultValue;
            return m_CodingSchemeVersion[0];
        }

		/// <summary>
		/// Get the value of the Coding Scheme Version SH element. If it doesn't exist an exception is thrown.
		/// Note: You can use method LocalValidate individual Type 1 elements before calling this method.
		/// </summary>
		/// <returns>
		/// Coding Scheme Version value.
		/// </returns>
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		public LO CodeMeaning // (0008,0104)
		{
			get { return m_CodeMeaning; }
		}

		/// <summary>
		/// Set the Code Meaning LO element.
		/// </summary>
		/// <param name="value">
		/// String value to set. Note that is is assigned to the 1st position in the element.
		/// </param>
        public void Set_CodeMeaning(string value)
        {
			m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }

		/// <summary>
		/// Get the value of the Code Meaning LO element. If it doesn't exist the defaultValue is returned.
		/// </summary>
		/// <param name="defaultValue">
		/// Default value to return if the Code Meaning LO doesn't exist or has no data.
		/// </param>
		/// <returns>
		/// Code Meaning value.
		/// </returns>
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
                return defaultValue;
            return m_CodeMeaning[0];
        }

		/// <summary>
		/// Get the value of the Code Meaning LO element. If it doesn't exist an exception is thrown.
		/// Note: You can use method LocalValidate individual Type 1 elements before calling this method.
		/// </summary>
		/// <returns>
		/// Code Meaning value.
		/// </returns>
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		public CS ContextIdentifier // (0008,010F)
		{
			get { return m_ContextIdentifier; }
		}

		/// <summary>
		/// Set the Context Identifier CS element.
		/// </summary>
		/// <param name="value">
		/// String value to set. Note that is is assigned to the 1st position in the element.
		/// </param>
        public void Set_ContextIdentifier(string value)
        {
			m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }

		/// <summary>
		/// Get the value of the Context Identifier CS element. If it doesn't exist the defaultValue is returned.
		/// </summary>
		/// <param name="defaultValue">
		/// Default value to return if the Context Identifier CS doesn't exist or has no data.
		/// </param>
		/// <returns>
		/// Context Identifier value.
		/// </returns>
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
                return defaultValue;
            return m_ContextIdentifier[0];
        }

		/// <summary>
		/// Get the value of the Context Identifier CS element. If it doesn't exist an exception is thrown.
		/// Note: You can use method LocalValidate individual Type 1 elements before calling this method.
		/// </summary>
		/// <returns>
		/// Context Identifier value.
		/// </returns>
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		public CS MappingResource // (0008,0105)
		{
			get { return m_MappingResource; }
		}

		/// <summary>
		/// Set the Mapping Resource CS element.
		/// </summary>
		/// <param name="value">
		/// String value to set. Note that is is assigned to the 1st position in the element.
		/// </param>
        public void Set_MappingResource(string value)
        {
			m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }

		/// <summary>
		/// Get the value of the Mapping Resource CS element. If it doesn't exist the defaultValue is returned.
		/// </summary>
		/// <param name="defaultValue">
		/// Default value to return if the Mapping Resource CS doesn't exist or has no data.
		/// </param>
		/// <returns>
		/// Mapping Resource value.
		/// </returns>
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0)
                return defaultValue;
            return m_MappingResource[0];
        }

		/// <summary>
		/// Get the value of the Mapping Resource CS element. If it doesn't exist an exception is thrown.
		/// Note: You can use method LocalValidate individual Type 1 elements before calling this method.
		/// </summary>
		/// <returns>
		/// Mapping Resource value.
		/// </returns>
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		public DT ContextGroupVersion // (0008,0106)
		{
			get { return m_ContextGroupVersion; }
		}

		/// <summary>
		/// Set the Context Group Version DT element.
		/// </summary>
		/// <param name="value">
		/// DicomDateTime value to set. Note that is is assigned to the 1st position in the element.
		/// </param>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
			// The same Empty-then-single-value rule applies, with a DicomDateTime stored at
			// position 0.
			m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }

		/// <summary>
		/// Get the value of the Context Group Version DT element. If it doesn't exist the defaultValue is returned.
		/// </summary>
		/// <param name="defaultValue">
		/// Default value to return if the Context Group Version DT doesn't exist or has no data.
		/// </param>
		/// <returns>
		/// Context Group Version value.
		/// </returns>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            // A zero-value element returns defaultValue, which may be any DicomDateTime the caller
            // chooses.
            if (m_ContextGroupVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupVersion[0];
        }

		/// <summary>
		/// Get the value of the Context Group Version DT element. If it doesn't exist an exception is thrown.
		/// Note: You can use method LocalValidate individual Type 1 elements before calling this method.
		/// </summary>
		/// <returns>
		/// Context Group Version value.
		/// </returns>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		public CS ContextGroupExtensionFlag // (0008,010B)
		{
			get { return m_ContextGroupExtensionFlag; }
		}

		/// <summary>
		/// Set the Context Group Extension Flag CS element.
		/// </summary>
		/// <param name="value">
		/// String value to set. Note that is is assigned to the 1st position in the element.
		/// </param>
        public void Set_ContextGroupExtensionFlag(string value)
        {
			m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }

		/// <summary>
		/// Get the value of the Context Group Extension Flag CS element. If it doesn't exist the defaultValue is returned.
		/// </summary>
		/// <param name="defaultValue">
		/// Default value to return if the Context Group Extension Flag CS doesn't exist or has no data.
		/// </param>
		/// <returns>
		/// Context Group Extension Flag value.
		/// </returns>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }

		/// <summary>
		/// Get the value of the Context Group Extension Flag CS element. If it doesn't exist an exception is thrown.
		/// Note: You can use method LocalValidate individual Type 1 elements before calling this method.
		/// </summary>
		/// <returns>
		/// Context Group Extension Flag value.
		/// </returns>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		public DT ContextGroupLocalVersion // (0008,0107)
		{
			get { return m_ContextGroupLocalVersion; }
		}

		/// <summary>
		/// Set the Context Group Local Version DT element.
		/// </summary>
		/// <param name="value">
		/// DicomDateTime value to set. Note that is is assigned to the 1st position in the element.
		/// </param>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
			m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }

		/// <summary>
		/// Get the value of the Context Group Local Version DT element. If it doesn't exist the defaultValue is returned.
		/// </summary>
		/// <param name="defaultValue">
		/// Default value to return if the Context Group Local Version DT doesn't exist or has no data.
		/// </param>
		/// <returns>
		/// Context Group Local Version value.
		/// </returns>
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }

		/// <summary>
		/// Get the value of the Context Group Local Version DT element. If it doesn't exist an exception is thrown.
		/// Note: You can use method LocalValidate individual Type 1 elements before calling this method.
		/// </summary>
		/// <returns>
		/// Context Group Local Version value.
		/// </returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		public UI ContextGroupExtensionCreatorUID // (0008,010D)
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}

		/// <summary>
		/// Set the Context Group Extension Creator UID UI element.
		/// </summary>
		/// <param name="value">
		/// String value to set. Note that is is assigned to the 1st position in the element.
		/// </param>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
			// The string is stored exactly as given, with no formatting or checking of its
			// characters at this point.
			m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }

		/// <summary>
		/// Get the value of the Context Group Extension Creator UID UI element. If it doesn't exist the defaultValue is returned.
		/// </summary>
		/// <param name="defaultValue">
		/// Default value to return if the Context Group Extension Creator UID UI doesn't exist or has no data.
		/// </param>
		/// <returns>
		/// Context Group Extension Creator UID value.
		/// </returns>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }

		/// <summary>
		/// Get the value of the Context Group Extension Creator UID UI element. If it doesn't exist an exception is thrown.
		/// Note: You can use method LocalValidate individual Type 1 elements before calling this method.
		/// </summary>
		/// <returns>
		/// Context Group Extension Creator UID value.
		/// </returns>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}

		#endregion

		/// <summary>
		/// Ctor.
		/// </summary>
		public Item()
		{
			// All element fields are created here, so the properties and Set_ methods never see a
			// null field on a freshly built Item.
			Create();
		}

		/// <summary>
		/// Create all objects. 
		/// </summary>
		private void Create()
		{
			// Every element is created empty with its own tag. Each is marked Optional, which
			// under DoWrite means it is written only when it has values.
			m_CodeValue = new SH( DicomTag.CodeValue ); // (0008,0100)
			m_CodeValue.Mandatory = Mandatories.Optional;

			m_CodingSchemeDesignator = new SH( DicomTag.CodingSchemeDesignator ); // (0008,0102)
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new SH( DicomTag.CodingSchemeVersion ); // (0008,0103)
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_CodeMeaning = new LO( DicomTag.CodeMeaning ); // (0008,0104)
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			m_ContextIdentifier = new CS( DicomTag.ContextIdentifier ); // (0008,010F)
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			m_MappingResource = new CS( DicomTag.MappingResource ); // (0008,0105)
			m_MappingResource.Mandatory = Mandatories.Optional;

			m_ContextGroupVersion = new DT( DicomTag.ContextGroupVersion ); // (0008,0106)
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionFlag = new CS( DicomTag.ContextGroupExtensionFlag ); // (0008,010B)
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			m_ContextGroupLocalVersion = new DT( DicomTag.ContextGroupLocalVersion ); // (0008,0107)
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new UI( DicomTag.ContextGroupExtensionCreatorUID ); // (0008,010D)
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Write Item into Sequence with a single new sequence item.
		/// </summary>
		public void Write( SQ outputSq )
		{
			// Each call adds a fresh item to outputSq. Writing the same Item twice therefore
			// yields two identical sequence items.
			Sequence s = outputSq.AddItem();
			// DoWrite applies the per-element presence rules inside the new sequence item.
			DoWrite( s );
		}

		/// <summary>
		/// Dump content.
		/// </summary>
		public string Dump(string margin)
		{
			// The collection's Dump appends this text after each item header.
			return "Unimplemented";
		}

		//--------------------

		/// <summary>
		/// Copy Item to another existing Item.
		/// </summary>
		/// <param name="to">Item to copy to.</param>
		/// <returns>Item to enable fluent initialization.</returns>
		public Item CopyTo( Item to )
		{
			// Each target field is swapped for the result of Copy on the source element. The
			// target's previous element objects are dropped rather than filled in place, so
			// references obtained earlier from the target's properties no longer reflect its
			// contents.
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
			// Returning the target allows calls to be chained, as with Copy.
			return to;
		}

		/// <summary>
		/// Copy Item into another new Item.
		/// </summary>
		/// <returns>Returns new Item.</returns>
		public object Copy()
		{
			// The return type is object, so callers must cast back to Item. Collection.CopyTo
			// stores the result as object in the ArrayList without a cast.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Write Item into Sequence.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// An element is skipped when marked DontSend. Otherwise it is written when it holds at
			// least one value, or with zero values when marked ReqEmpty. Create marks every
			// element Optional, so by default only elements with values reach the output. The same
			// rule is repeated for each element below.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			}

			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			}

			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			}

			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			}

			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			}

			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			}

		}

		/// <summary>
		/// Read specified group.
		/// </summary>
		private void ReadGroup0008(Group group) 
		{
			foreach (DataElementBase element in group) 
			{
				// Only the element part of the tag is compared. The group has already been fixed
				// by Read, which sends only group 0x0008 here.
				ushort n = element.Tag.Element;
				switch ( n ) // Switch based on element id.
				{
					case (ushort)0x0100: // Code Value	(0008,0100)
						// The array lists the element class that SetDataElement is given for this
						// tag. Each case uses the class declared for its field in Create.
						Type[] stringtype = { typeof(SH) };
						SetDataElement(ref m_CodeValue, element, stringtype );
						break;

					case (ushort)0x0102: // Coding Scheme Designator	(0008,0102)
						Type[] stringtype2 = { typeof(SH) };
						SetDataElement(ref m_CodingSchemeDesignator, element, stringtype2 );
						break;

					case (ushort)0x0103: // Coding Scheme Version	(0008,0103)
						Type[] stringtype3 = { typeof(SH) };
						SetDataElement(ref m_CodingSchemeVersion, element, stringtype3 );
						break;

					case (ushort)0x0104: // Code Meaning	(0008,0104)
						Type[] stringtype4 = { typeof(LO) };
						SetDataElement(ref m_CodeMeaning, element, stringtype4 );
						break;

					case (ushort)0x010F: // Context Identifier	(0008,010F)
						Type[] stringtype5 = { typeof(CS) };
						SetDataElement(ref m_ContextIdentifier, element, stringtype5 );
						break;

					case (ushort)0x0105: // Mapping Resource	(0008,0105)
						Type[] stringtype6 = { typeof(CS) };
						SetDataElement(ref m_MappingResource, element, stringtype6 );
						break;

					case (ushort)0x0106: // Context Group Version	(0008,0106)
						Type[] dttype = { typeof(DT) };
						SetDataElement(ref m_ContextGroupVersion, element, dttype );
						break;

					case (ushort)0x010B: // Context Group Extension Flag	(0008,010B)
						Type[] stringtype7 = { typeof(CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, element, stringtype7 );
						break;

					case(ushort)0x0107: // Context Group Local Version	(0008,0107)
						Type[] dttype2 = { typeof(DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, element, dttype2 );
						break;

					case (ushort)0x010D: // Context Group Extension Creator UID (0008,010D)
						Type[] uidtype = { typeof(UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, uidtype );
						break;
				}
			}
		}

		/// <summary>
		/// Read specified groups.
		/// </summary>
		public void Read( Sequence inputMsg )
		{
			// Only group 0x0008 is read. Every field of this item lives in that group, so elements
			// of any other group are skipped.
			foreach (Group group in inputMsg) 
			{
				// The group number alone selects the reader, and groups may arrive in any order.
				ushort gn = group.GroupNumber;
				switch (gn) 
				{
					case 0x0008: ReadGroup0008(group); break;
				}
			}
		}

		/// <summary>
		/// Validate.
		/// </summary>
		public void Validate()
		{
			// tag, description, vr, vm, presence, retired.
			// (0008,0100)  Code Value VR:SH VM:1 Mand: Not Retired
			m_CodeValue.ValidateCount();

			// (0008,0102)  Coding Scheme Designator VR:SH VM:1 Mand: Not Retired
			m_CodingSchemeDesignator.ValidateCount();

			// (0008,0103)  Coding Scheme Version VR:SH VM:1 Mand: Not Retired
			m_CodingSchemeVersion.ValidateCount();

			// (0008,0104)  Code Meaning VR:LO VM:1 Mand: Not Retired
			m_CodeMeaning.ValidateCount();

			// (0008,010F)  Context Identifier VR:CS VM:1 Mand: Not Retired
			m_ContextIdentifier.ValidateCount();

			// (0008,0105)  Mapping Resource VR:CS VM:1 Mand: Not Retired
			m_MappingResource.ValidateCount();

			// (0008,0106)  Context Group Version VR:DT VM:1 Mand: Not Retired
			m_ContextGroupVersion.ValidateCount();

			// (0008,010B)  Context Group Extension Flag VR:CS VM:1 Mand: Not Retired
			m_ContextGroupExtensionFlag.ValidateCount();

			// (0008,0107)  Context Group Local Version VR:DT VM:1 Mand: Not Retired
			m_ContextGroupLocalVersion.ValidateCount();

			// (0008,010D)  Context Group Extension Creator UID VR:UI VM:1 Mand: Not Retired
			m_ContextGroupExtensionCreatorUID.ValidateCount();
		}
	} // Item

	/// <summary>
	/// Sequence item collection for Sequence MeasurementUnitsCodeSequence.
	/// </summary>
	public class Collection
	{
	    #region Attributes

		/// <summary>
		/// Collection of Items
		/// </summary>
		System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

		/// <summary>
		/// Mandatory Presence of this Sequence
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Return Item. If index is out of bounds throw an exception.
		/// </summary>
		public Item this[int index ]
		{
			get 
			{
				// Valid indices are 0 to Count-1. An empty collection rejects every index,
				// including 0.
				if (index < 0 || index >= m_Items.Count)
				{
					string f = string.Format( "Sequence MeasurementUnitsCodeSequence element #{0} does not exist",
						index.ToString() );
					// The exception carries the parameter name "index" and the offending value
					// along with the message.
					throw new System.ArgumentOutOfRangeException( "index", index, f );
				}
				return (Item)m_Items[index];
			}
			set
			{
				// The setter only replaces an existing slot. It cannot grow the collection; use
				// Append to add items.
				if (index < 0 || index >= m_Items.Count)
				{
					// The message includes the index so the failing position shows in logs.
					string f = string.Format( "Sequence MeasurementUnitsCodeSequence element #{0} does not exist",
						index.ToString() );
					throw new System.ArgumentOutOfRangeException( "index", index, f );
				}
				// Null is not rejected here. A null stored this way would fail later when
				// Validate, Write or Dump reach it.
				m_Items[index] = (object)value;
			}
		}


		/// <summary>
		/// Gets or sets the mandatory.
		/// </summary>
		/// <value>The mandatory.</value>
		public Mandatories Mandatory
		{
			// The collection's presence setting is kept separately from the Mandatory value of
			// each element inside its items.
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Append an Item.
		/// </summary>
		/// <returns>Item that was created.</returns>
		public Item Append()
		{
			// The new Item has every element empty and marked Optional. Writing it unchanged
			// produces an empty sequence item.
			Item t = new Item();
			// The created Item is returned so the caller can fill it in place after it has been
			// added.
			return this.Append(t);
		}

		/// <summary>
		/// Append an Item.
		/// </summary>
		/// <param name="value">Item to append.</param>
		/// <returns>Item that is the same as what you passed as a parameter.</returns>
		public Item Append(Item value )
		{
			// The same Item instance is stored, not a copy, so later changes made through the
			// caller's reference show up in the collection.
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// Return number of Items.
		/// </summary>
		public int Count 
		{
			// The count is the number of Items held, not the number of elements within them.
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Dump collection.
		/// </summary>
		public string Dump(string margin)
		{
		    string emsg;
			try {
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// Lines end with a carriage return and line feed pair, and each line begins with
				// the caller's margin.
				sb.Append( margin + "MeasurementUnitsCodeSequence\r\n" );
				int n = 0;
				// Item numbers in the output start at 0, matching indexer positions.
				foreach (Item i in m_Items)
				{
					sb.Append( margin + "  Item " + n.ToString() + "\r\n" );
					n++;
					// The item text is indented by two extra spaces relative to the "Item" line
					// above it.
					sb.Append( margin + "  " + i.Dump( margin + "    " ) );
				}
				return sb.ToString();
			}
			catch (System.Exception ex)
			{
				// Any exception thrown while building the text is logged at error level when that
				// level is enabled. The caller then receives the fixed error marker instead of
				// partial output.
				if ( LogInfo.Subsystem.CheckLevel( LogLevel.Error ))
					LogMsg.Error( LogInfo.Subsystem, ex );

				// The marker replaces the whole dump text, including the header line.
				emsg = "*** Dump Error ***";
			}
			return emsg;
		}

		/// <summary>
		/// Validate.
		/// </summary>
		public void Validate()
		{
			// Items are reached through the indexer, so each index is bounds-checked.
			// ValidateCount is run for every element of every item in order.
			int n = m_Items.Count;
			for (int i = 0; i < n; i++)
			{
				// Validation stops at the first item whose validation throws.
				this[i].Validate();
			}
		}

		/// <summary>
		/// Create Items from a incoming Sequence.
		/// </summary>
		/// <param name="inputSq">input sequence</param>
		public void Read( SQ inputSq )
		{
			// A new Item is created for each sequence item and appended. Existing items are not
			// cleared, so reading twice accumulates both inputs; call Clear first to replace the
			// contents.
			foreach (Sequence s in inputSq)
			{
				// Every item starts with all elements empty before its input is applied.
				Item rvm = new Item();
				// Each Item reads only the group 0x0008 elements found in its own sequence item.
				rvm.Read(s);
				m_Items.Add(rvm);
			}

		}

		/// <summary>
		/// Write Collection into an existing Sequence using a new item.
		/// </summary>
		public void Write( SQ outputSq )
		{
			// Items are written in collection order, each as its own new sequence item. An empty
			// collection adds nothing to outputSq.
			foreach (Item i in m_Items)
			{
				i.Write(outputSq);
			}
		}

		/// <summary>
		/// Write collection into an existing Sequence using a new item.
		/// </summary>
		/// <param name="outputMsg">
		/// collection to copy to.
		/// </param>
		public void Write(Sequence outputMsg)
		{
			// A new sequence is always built, even when the collection is empty, so an empty
			// MeasurementUnitsCodeSequence is still added. Replace overwrites any sequence with
			// this tag already in outputMsg.
			SQ collectionSQ = new SQ(DicomTag.MeasurementUnitsCodeSequence);
			Write(collectionSQ);
			// The sequence is filled completely before being added to outputMsg.
			outputMsg.Add(collectionSQ, Sequence.DupFlag.Replace);
		}


		/// <summary>
		/// Copy all items to another collection.
		/// </summary>
		/// <param name="to">collection to copy to.</param>
		/// <returns>collection that was copied to.</returns>
		public Collection CopyTo( Collection to )
		{
			// Copied items are appended after whatever the target already holds; the target is not
			// cleared first. Each item is copied with Item.Copy, so the two collections do not
			// share Item objects.
			foreach (Item i in m_Items)
			{
				// Item.Copy creates a fresh Item and fills it through CopyTo before it is stored.
				to.m_Items.Add( i.Copy() );
			}
			// Returning the target allows calls to be chained.
			return to;
		}

		/// <summary>
		/// Copy all items to a new collection.
		/// </summary>
		/// <returns>collection that is a copy.</returns>
		public Collection Copy()
		{
			// The new collection starts with Mandatory set to Unspecified and does not take this
			// collection's setting.
			return CopyTo( new Collection() );
		}

		/// <summary>
		/// Clear the collection.
		/// </summary>
		public void Clear()
		{
			// Only the references are removed. Items obtained earlier through the indexer or
			// Append remain usable by their holders.
			m_Items.Clear();
		}

		/// <summary>
		/// Enumerator for this collection.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			// This public GetEnumerator lets foreach iterate Item values directly without the
			// collection implementing IEnumerable.
			return new Enumerator( this );
		}

		/// <summary>
		/// Enumerator class.
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// The index points at the current item once MoveNext has returned true.
			/// </summary>
			private int nIndex;
			private Collection m_Collection;
			/// <summary>
			/// The enumerator keeps a reference to the live collection, not a snapshot of its
			/// items.
			/// </summary>
			public Enumerator(Collection collection)
			{
				// The collection must not be null, since MoveNext and Current read from it without
				// checks.
				m_Collection = collection;
				// Starting at -1 means the first MoveNext moves to index 0. Reading Current before
				// MoveNext goes through the indexer with -1 and throws
				// ArgumentOutOfRangeException.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				// Count is read again on every call, so items appended during enumeration are also
				// visited. Nothing detects other changes to the collection while enumerating.
				return (nIndex < m_Collection.Count);
			}
			/// <summary>
			/// The value is fetched through the indexer on each read, so it reflects any
			/// replacement made with the indexer setter.
			/// </summary>
			public Item Current
			{
				// After MoveNext has returned false, reading Current throws, because the index is
				// then equal to Count.
				get { return m_Collection[nIndex];  }
			}
		}
		#endregion
	} // Collection
}

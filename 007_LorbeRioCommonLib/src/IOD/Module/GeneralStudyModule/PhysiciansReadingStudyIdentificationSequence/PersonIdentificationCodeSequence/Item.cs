using System;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansReadingStudyIdentificationSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// PersonIdentificationCodeSequence Item class
	/// </summary>
	public class Item : ItemBase
	{
		// Attributes
		/// <summary>
		/// (0008,0100)  CodeValue attribute (VR:SH 1:1)
		/// </summary>
		private SH m_CodeValue;
		/// <summary>
		/// (0008,0102)  CodingSchemeDesignator attribute (VR:SH 1:1)
		/// </summary>
		private SH m_CodingSchemeDesignator;
		/// <summary>
		/// (0008,0103)  CodingSchemeVersion attribute (VR:SH 1:1)
		/// </summary>
		private SH m_CodingSchemeVersion;
		/// <summary>
		/// (0008,0104)  CodeMeaning attribute (VR:LO 1:1)
		/// </summary>
		private LO m_CodeMeaning;
		/// <summary>
		/// (0008,010F)  ContextIdentifier attribute (VR:CS 1:1)
		/// </summary>
		private CS m_ContextIdentifier;
		/// <summary>
		/// (0008,0105)  MappingResource attribute (VR:CS 1:1)
		/// </summary>
		private CS m_MappingResource;
		/// <summary>
		/// (0008,0106)  ContextGroupVersion attribute (VR:DT 1:1)
		/// </summary>
		private DT m_ContextGroupVersion;
		/// <summary>
		/// (0008,010B)  ContextGroupExtensionFlag attribute (VR:CS 1:1)
		/// </summary>
		private CS m_ContextGroupExtensionFlag;
		/// <summary>
		/// (0008,0107)  ContextGroupLocalVersion attribute (VR:DT 1:1)
		/// </summary>
		private DT m_ContextGroupLocalVersion;
		/// <summary>
		/// (0008,010D)  ContextGroupExtensionCreatorUID attribute (VR:UI 1:1)
		/// </summary>
		private UI m_ContextGroupExtensionCreatorUID;

		/// <summary>
		/// CodeValue property<br/>
		/// (0008,0100)  CodeValue attribute (VR:SH 1:1)
		/// </summary>
		public SH CodeValue { get { return m_CodeValue; } }
		/// <summary>
		/// Setter method for the first value of CodeValue property
		/// </summary>
		/// <param name="value">string value</param>
		public void Set_CodeValue(string value)
		{
			// Any existing values are removed first, so after this call the element holds exactly
			// one value even if a read left several. Count must be set to 1 before index 0 is
			// assigned.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Getter method for the first value of CodeValue property
		/// </summary>
		/// <param name="defaultValue">default value to be returned when the first value of the property is empty</param>
		/// <returns>value</returns>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// Count 0 means the attribute has no value. The caller's default is returned instead
			// of an error; it may be null.
			if(m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeValue[0];
		}
		/// <summary>
		/// Getter method for the first value of CodeValue property
		/// </summary>
		/// <returns>value</returns>
		public string GetFirst_CodeValue()
		{
			// Unlike the overload that takes a default, this one treats a missing value as an
			// error and throws ApplicationException.
			if(m_CodeValue.Count == 0)
			{
				throw new ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}

		/// <summary>
		/// CodingSchemeDesignator property<br/>
		/// (0008,0102)  CodingSchemeDesignator attribute (VR:SH 1:1)
		/// </summary>
		public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
		/// <summary>
		/// Setter method for the first value of CodingSchemeDesignator property
		/// </summary>
		/// <param name="value">string value</param>
		public void Set_CodingSchemeDesignator(string value)
		{
			// Same rule as the other setters: clear, then size to one value, then assign.
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>
		/// Getter method for the first value of CodingSchemeDesignator property
		/// </summary>
		/// <param name="defaultValue">default value to be returned when the first value of the property is empty</param>
		/// <returns>value</returns>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if(m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Getter method for the first value of CodingSchemeDesignator property
		/// </summary>
		/// <returns>value</returns>
		public string GetFirst_CodingSchemeDesignator()
		{
			if(m_CodingSchemeDesignator.Count == 0)
			{
				throw new ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// CodingSchemeVersion property<br/>
		/// (0008,0103)  CodingSchemeVersion attribute (VR:SH 1:1)
		/// </summary>
		public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
		/// <summary>
		/// Setter method for the first value of CodingSchemeVersion property
		/// </summary>
		/// <param name="value">string value</param>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		/// <summary>
		/// Getter method for the first value of CodingSchemeVersion property
		/// </summary>
		/// <param name="defaultValue">default value to be returned when the first value of the property is empty</param>
		/// <returns>value</returns>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if(m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Getter method for the first value of CodingSchemeVersion property
		/// </summary>
		/// <returns>value</returns>
		public string GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count == 0)
			{
				throw new ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// CodeMeaning property<br/>
		/// (0008,0104)  CodeMeaning attribute (VR:LO 1:1)
		/// </summary>
		public LO CodeMeaning { get { return m_CodeMeaning; } }
		/// <summary>
		/// Setter method for the first value of CodeMeaning property
		/// </summary>
		/// <param name="value">string value</param>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		/// <summary>
		/// Getter method for the first value of CodeMeaning property
		/// </summary>
		/// <param name="defaultValue">default value to be returned when the first value of the property is empty</param>
		/// <returns>value</returns>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// Getter method for the first value of CodeMeaning property
		/// </summary>
		/// <returns>value</returns>
		public string GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count == 0)
			{
				throw new ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}

		/// <summary>
		/// ContextIdentifier property<br/>
		/// (0008,010F)  ContextIdentifier attribute (VR:CS 1:1)
		/// </summary>
		public CS ContextIdentifier { get { return m_ContextIdentifier; } }
		/// <summary>
		/// Setter method for the first value of ContextIdentifier property
		/// </summary>
		/// <param name="value">string value</param>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		/// <summary>
		/// Getter method for the first value of ContextIdentifier property
		/// </summary>
		/// <param name="defaultValue">default value to be returned when the first value of the property is empty</param>
		/// <returns>value</returns>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// Getter method for the first value of ContextIdentifier property
		/// </summary>
		/// <returns>value</returns>
		public string GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count == 0)
			{
				throw new ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}

		/// <summary>
		/// MappingResource property<br/>
		/// (0008,0105)  MappingResource attribute (VR:CS 1:1)
		/// </summary>
		public CS MappingResource { get { return m_MappingResource; } }
		/// <summary>
		/// Setter method for the first value of MappingResource property
		/// </summary>
		/// <param name="value">string value</param>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		/// <summary>
		/// Getter method for the first value of MappingResource property
		/// </summary>
		/// <param name="defaultValue">default value to be returned when the first value of the property is empty</param>
		/// <returns>value</returns>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
			return m_MappingResource[0];
		}
		/// <summary>
		/// Getter method for the first value of MappingResource property
		/// </summary>
		/// <returns>value</returns>
		public string GetFirst_MappingResource()
		{
			if(m_MappingResource.Count == 0)
			{
				throw new ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}

		/// <summary>
		/// ContextGroupVersion property<br/>
		/// (0008,0106)  ContextGroupVersion attribute (VR:DT 1:1)
		/// </summary>
		public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
		/// <summary>
		/// Setter method for the first value of ContextGroupVersion property
		/// </summary>
		/// <param name="value">DT value</param>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// The value is stored as a DicomDateTime, not a string, because this attribute is DT.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Getter method for the first value of ContextGroupVersion property
		/// </summary>
		/// <param name="defaultValue">default value to be returned when the first value of the property is empty</param>
		/// <returns>value</returns>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Getter method for the first value of ContextGroupVersion property
		/// </summary>
		/// <returns>value</returns>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if(m_ContextGroupVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}

		/// <summary>
		/// ContextGroupExtensionFlag property<br/>
		/// (0008,010B)  ContextGroupExtensionFlag attribute (VR:CS 1:1)
		/// </summary>
		public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
		/// <summary>
		/// Setter method for the first value of ContextGroupExtensionFlag property
		/// </summary>
		/// <param name="value">string value</param>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary>
		/// Getter method for the first value of ContextGroupExtensionFlag property
		/// </summary>
		/// <param name="defaultValue">default value to be returned when the first value of the property is empty</param>
		/// <returns>value</returns>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Getter method for the first value of ContextGroupExtensionFlag property
		/// </summary>
		/// <returns>value</returns>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// ContextGroupLocalVersion property<br/>
		/// (0008,0107)  ContextGroupLocalVersion attribute (VR:DT 1:1)
		/// </summary>
		public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
		/// <summary>
		/// Setter method for the first value of ContextGroupLocalVersion property
		/// </summary>
		/// <param name="value">DT value</param>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary>
		/// Getter method for the first value of ContextGroupLocalVersion property
		/// </summary>
		/// <param name="defaultValue">default value to be returned when the first value of the property is empty</param>
		/// <returns>value</returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Getter method for the first value of ContextGroupLocalVersion property
		/// </summary>
		/// <returns>value</returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(m_ContextGroupLocalVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// ContextGroupExtensionCreatorUID property<br/>
		/// (0008,010D)  ContextGroupExtensionCreatorUID attribute (VR:UI 1:1)
		/// </summary>
		public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
		/// <summary>
		/// Setter method for the first value of ContextGroupExtensionCreatorUID property
		/// </summary>
		/// <param name="value">string value</param>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary>
		/// Getter method for the first value of ContextGroupExtensionCreatorUID property
		/// </summary>
		/// <param name="defaultValue">default value to be returned when the first value of the property is empty</param>
		/// <returns>value</returns>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Getter method for the first value of ContextGroupExtensionCreatorUID property
		/// </summary>
		/// <returns>value</returns>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Item()
		{
			// All ten element objects are created here, so no field is ever null after
			// construction.
			Create();
		}

		/// <summary>
		/// Creation of this object
		/// </summary>
		private void Create()
		{
			// Every attribute starts as Optional. With that setting DoWrite emits an element only
			// when it holds at least one value. Each tag is group 0008 with the element number in
			// the low 16 bits, matching the cases in ReadGroup0008.
			m_CodeValue = new SH((DicomTag)0x00080100);
			m_CodeValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new SH((DicomTag)0x00080102);
			m_CodingSchemeDesignator.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new SH((DicomTag)0x00080103);
			m_CodingSchemeVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodeMeaning = new LO((DicomTag)0x00080104);
			m_CodeMeaning.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextIdentifier = new CS((DicomTag)0x0008010F);
			m_ContextIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_MappingResource = new CS((DicomTag)0x00080105);
			m_MappingResource.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new DT((DicomTag)0x00080106);
			m_ContextGroupVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107);
			m_ContextGroupLocalVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
		}
		
		/// <summary>
		/// Writing the values in this object to the DICOM sequence
		/// </summary>
		/// <param name="outputSq">output DICOM sequence</param>
		public void Write(SQ outputSq)
		{
			// Each call adds a new item to the sequence, so writing the same Item twice yields two
			// items.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		
		/// <summary>
		/// Copy to the specified item
		/// </summary>
		/// <param name="to">destination item</param>
		/// <returns>The destination item</returns>
		public Item CopyTo(Item to)
		{
			// The destination's element objects are replaced, not filled in. References taken
			// earlier from the destination's properties (for example to.CodeValue) no longer
			// belong to it after this call.
			to.m_CodeValue = (SH)this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH)this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH)this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO)this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS)this.m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS)this.m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT)this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS)this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT)this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)this.m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}

		/// <summary>
		/// Copy
		/// </summary>
		/// <returns>Copied values</returns>
		public Object Copy()
		{
			// A fresh Item is built first so every field exists, then all ten fields are
			// overwritten by CopyTo.
			return CopyTo(new Item());
		}
		
		/// <summary>
		/// Writing the values in this item to the DICOM message
		/// </summary>
		/// <param name="outputMsg">output DICOM message</param>
		public void DoWrite(Sequence outputMsg)
		{
			// Add the values to the DICOM message according to the write-throuh-flag
			if(m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				// Emission rule for each attribute: DontSend is never written. ReqEmpty is always
				// written, even with no values. Any other setting is written only when Count > 0.
				// With Replace, an element already in the message under the same tag is
				// overwritten instead of duplicated.
				if(		(m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
						||	(m_CodeValue.Count > 0)
				  )
				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			// Same emission rule as for CodeValue.
			if(m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(		(m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
						||	(m_CodingSchemeDesignator.Count > 0)
				  )
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(		(m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
						||	(m_CodingSchemeVersion.Count > 0)
				  )
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(		(m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
						||	(m_CodeMeaning.Count > 0)
				  )
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(		(m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
						||	(m_ContextIdentifier.Count > 0)
				  )
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if(m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(		(m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
						||	(m_MappingResource.Count > 0)
				  )
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(		(m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
						||	(m_ContextGroupVersion.Count > 0)
				  )
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(		(m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
						||	(m_ContextGroupExtensionFlag.Count > 0)
				  )
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(		(m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
						||	(m_ContextGroupLocalVersion.Count > 0)
				  )
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(		(m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
						||	(m_ContextGroupExtensionCreatorUID.Count > 0)
				  )
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Getting values from a group in a DICOM message
		/// </summary>
		/// <param name="group">a group in a DICOM message</param>
		private void ReadGroup0008(Group group)
		{
			// Elements in the group whose element number is not listed below are skipped, so
			// unknown or private elements are ignored.
			foreach(DataElementBase deb in group)
			{
				System.Type[] vrTypeArrayType;
				// Only the element number is compared, because the caller passes only group 0008.
				// For example, tag (0008,0104) arrives here as 0x0104.
				ushort elementNumber = deb.Tag.Element;
				switch(elementNumber)
				{
					// Each case lists the VR this attribute accepts, and SetDataElement receives
					// the field by ref so it can replace the object.
					case 0x0100:	// (0008,0100) CodeValue
						// Defines the required Value Representation(s).
						vrTypeArrayType = new System.Type[] {typeof(SH)};
						// Interchange the values between the DataElement in the DICOM message and the attribute value in this object.
						SetDataElement(ref m_CodeValue, deb, vrTypeArrayType);
						break;
					case 0x0102:	// (0008,0102) CodingSchemeDesignator
						// Defines the required Value Representation(s).
						vrTypeArrayType = new System.Type[] {typeof(SH)};
						// Interchange the values between the DataElement in the DICOM message and the attribute value in this object.
						SetDataElement(ref m_CodingSchemeDesignator, deb, vrTypeArrayType);
						break;
					case 0x0103:	// (0008,0103) CodingSchemeVersion
						// Defines the required Value Representation(s).
						vrTypeArrayType = new System.Type[] {typeof(SH)};
						// Interchange the values between the DataElement in the DICOM message and the attribute value in this object.
						SetDataElement(ref m_CodingSchemeVersion, deb, vrTypeArrayType);
						break;
					case 0x0104:	// (0008,0104) CodeMeaning
						// Defines the required Value Representation(s).
						vrTypeArrayType = new System.Type[] {typeof(LO)};
						// Interchange the values between the DataElement in the DICOM message and the attribute value in this object.
						SetDataElement(ref m_CodeMeaning, deb, vrTypeArrayType);
						break;
					case 0x010F:	// (0008,010F) ContextIdentifier
						// Defines the required Value Representation(s).
						vrTypeArrayType = new System.Type[] {typeof(CS)};
						// Interchange the values between the DataElement in the DICOM message and the attribute value in this object.
						SetDataElement(ref m_ContextIdentifier, deb, vrTypeArrayType);
						break;
					case 0x0105:	// (0008,0105) MappingResource
						// Defines the required Value Representation(s).
						vrTypeArrayType = new System.Type[] {typeof(CS)};
						// Interchange the values between the DataElement in the DICOM message and the attribute value in this object.
						SetDataElement(ref m_MappingResource, deb, vrTypeArrayType);
						break;
					case 0x0106:	// (0008,0106) ContextGroupVersion
						// Defines the required Value Representation(s).
						vrTypeArrayType = new System.Type[] {typeof(DT)};
						// Interchange the values between the DataElement in the DICOM message and the attribute value in this object.
						SetDataElement(ref m_ContextGroupVersion, deb, vrTypeArrayType);
						break;
					case 0x010B:	// (0008,010B) ContextGroupExtensionFlag
						// Defines the required Value Representation(s).
						vrTypeArrayType = new System.Type[] {typeof(CS)};
						// Interchange the values between the DataElement in the DICOM message and the attribute value in this object.
						SetDataElement(ref m_ContextGroupExtensionFlag, deb, vrTypeArrayType);
						break;
					case 0x0107:	// (0008,0107) ContextGroupLocalVersion
						// Defines the required Value Representation(s).
						vrTypeArrayType = new System.Type[] {typeof(DT)};
						// Interchange the values between the DataElement in the DICOM message and the attribute value in this object.
						SetDataElement(ref m_ContextGroupLocalVersion, deb, vrTypeArrayType);
						break;
					case 0x010D:	// (0008,010D) ContextGroupExtensionCreatorUID
						// Defines the required Value Representation(s).
						vrTypeArrayType = new System.Type[] {typeof(UI)};
						// Interchange the values between the DataElement in the DICOM message and the attribute value in this object.
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, deb, vrTypeArrayType);
						break;
				}
			}
		}

		/// <summary>
		/// Getting values from a DICOM sequence
		/// </summary>
		/// <param name="inputMsg">a DICOM sequence</param>
		public void Read(Sequence inputMsg)
		{
			// Groups other than 0008 are ignored. Fields are not cleared first, so an attribute
			// absent from the input keeps whatever value it already had.
			foreach(Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					case 0x0008:    // Group 0008
						ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>
		/// Check the number of the current values versus the Multiplicity constraint
		/// </summary>
		public void Validate()
		{
			// Only value counts are checked, one attribute after another in this fixed order. What
			// a failing count does is decided by ValidateCount.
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

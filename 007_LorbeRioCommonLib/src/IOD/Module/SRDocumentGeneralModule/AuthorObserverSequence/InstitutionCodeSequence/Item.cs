using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.InstitutionCodeSequence
{
	/// <summary>
	/// One coded institution entry of the Institution Code Sequence. Each of its ten attributes is
	/// a separate data element that Create builds with a fixed tag in group 0008, and all are
	/// marked optional.
	/// </summary>
	public class Item : ItemBase
	{
		private LorbeRio.Common.Lib.DataElement.SH				m_CodeValue;
		private LorbeRio.Common.Lib.DataElement.SH				m_CodingSchemeDesignator;
		private LorbeRio.Common.Lib.DataElement.SH				m_CodingSchemeVersion;
		private LorbeRio.Common.Lib.DataElement.LO				m_CodeMeaning;
		private LorbeRio.Common.Lib.DataElement.CS				m_ContextIdentifier;
		private LorbeRio.Common.Lib.DataElement.CS				m_MappingResource;
		private LorbeRio.Common.Lib.DataElement.DT				m_ContextGroupVersion;
		private LorbeRio.Common.Lib.DataElement.CS				m_ContextGroupExtensionFlag;
		private LorbeRio.Common.Lib.DataElement.DT				m_ContextGroupLocalVersion;
		private LorbeRio.Common.Lib.DataElement.UI				m_ContextGroupExtensionCreatorUID;

		public LorbeRio.Common.Lib.DataElement.SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}
		/// <summary>
		///	Set the value for CodeValue from managed code
		/// </summary>
		public void Set_CodeValue(string value)
		{
			// Clearing first and then forcing Count to 1 leaves exactly one value. Any earlier
			// values are dropped, so a multi-valued element becomes single-valued after this call.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Return the 1st entry in CodeValue from managed code
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// An element read with no values, or never set, has Count 0. In that case the caller's
			// default is returned instead of indexing into an empty element.
			if(m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// Return the 1st entry in CodeValue from managed code, exception if there are no entries
		/// </summary>
		public string GetFirst_CodeValue()
		{
			// This is the strict form of the getter. It throws ApplicationException when the
			// element has no values, and never returns a placeholder.
			if(m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
		}
		/// <summary>
		///	Set the value for CodingSchemeDesignator from managed code
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>
		/// Return the 1st entry in CodingSchemeDesignator from managed code
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if(m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Return the 1st entry in CodingSchemeDesignator from managed code, exception if there are no entries
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if(m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
		}
		/// <summary>
		///	Set the value for CodingSchemeVersion from managed code
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		/// <summary>
		/// Return the 1st entry in CodingSchemeVersion from managed code
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if(m_CodingSchemeVersion.Count == 0) return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Return the 1st entry in CodingSchemeVersion from managed code, exception if there are no entries
		/// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count == 0) throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
		}
		/// <summary>
		///	Set the value for CodeMeaning from managed code
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		/// <summary>
		/// Return the 1st entry in CodeMeaning from managed code
		/// </summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(m_CodeMeaning.Count == 0) return defaultValue;
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// Return the 1st entry in CodeMeaning from managed code, exception if there are no entries
		/// </summary>
		public string GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count == 0) throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
		}
		/// <summary>
		///	Set the value for ContextIdentifier from managed code
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		/// <summary>
		/// Return the 1st entry in ContextIdentifier from managed code
		/// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(m_ContextIdentifier.Count == 0) return defaultValue;
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// Return the 1st entry in ContextIdentifier from managed code, exception if there are no entries
		/// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count == 0) throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		public LorbeRio.Common.Lib.DataElement.CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}
		}
		/// <summary>
		///	Set the value for MappingResource from managed code
		/// </summary>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		/// <summary>
		/// Return the 1st entry in MappingResource from managed code
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(m_MappingResource.Count == 0) return defaultValue;
			return m_MappingResource[0];
		}
		/// <summary>
		/// Return the 1st entry in MappingResource from managed code, exception if there are no entries
		/// </summary>
		public string GetFirst_MappingResource()
		{
			if(m_MappingResource.Count == 0) throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}
		/// <summary>
		///	Set the value for ContextGroupVersion from managed code
		/// </summary>
		public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			// DT elements hold DicomDateTime values, not strings. The setter keeps the same
			// clear-then-single-value rule as the string setters.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Return the 1st entry in ContextGroupVersion from managed code
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if(m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Return the 1st entry in ContextGroupVersion from managed code, exception if there are no entries
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if(m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}
		/// <summary>
		///	Set the value for ContextGroupExtensionFlag from managed code
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary>
		/// Return the 1st entry in ContextGroupExtensionFlag from managed code
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Return the 1st entry in ContextGroupExtensionFlag from managed code, exception if there are no entries
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count == 0) throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}
		/// <summary>
		///	Set the value for ContextGroupLocalVersion from managed code
		/// </summary>
		public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary>
		/// Return the 1st entry in ContextGroupLocalVersion from managed code
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if(m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Return the 1st entry in ContextGroupLocalVersion from managed code, exception if there are no entries
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}
		/// <summary>
		///	Set the value for ContextGroupExtensionCreatorUID from managed code
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary>
		/// Return the 1st entry in ContextGroupExtensionCreatorUID from managed code
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Return the 1st entry in ContextGroupExtensionCreatorUID from managed code, exception if there are no entries
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Create must run before any accessor is used. Every getter and setter dereferences the m_
		/// fields without a null check.
		/// </summary>
		public Item()
		{
			Create();
		}
		private void Create()
		{
			// Tags here must match the cases in ReadGroup0008. For example, 0x0100 is element 256
			// and 0x010F is element 271. If a tag is changed in only one place, the value will be
			// read and written under different elements.
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH(new DicomTag(0x0008, 0x0100));
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH(new DicomTag(0x0008, 0x0102));
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH(new DicomTag(0x0008, 0x0103));
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO(new DicomTag(0x0008, 0x0104));
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x0008, 0x010F));
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x0008, 0x0105));
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT(new DicomTag(0x0008, 0x0106));
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x0008, 0x010B));
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT(new DicomTag(0x0008, 0x0107));
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI(new DicomTag(0x0008, 0x010D));
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
			
		}
		/// <summary>
		/// Write the element(s) for this Item to a seqence
		/// </summary>
		//
		// <param name="outputSq">The sequence to write our item to</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// Each call appends a new item to outputSq. Writing the same Item twice produces two
			// entries in the sequence.
			LorbeRio.Common.Lib.DataElement.Sequence seq = outputSq.AddItem();
			DoWrite(seq);
		}
		public string Dump(string margin)
		{
			// This always returns the fixed text "Unimplemented". Collection.Dump therefore shows
			// no field values for an item.
			return "Unimplemented";
		}
		/// <summary>
		/// Each field is replaced by a copy of this item's element, so later Set_ calls on either
		/// item leave the other untouched. The casts rely on Copy returning the same element type.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH) this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH) this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH) this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO) this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS) this.m_ContextIdentifier.Copy();
			to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS) this.m_MappingResource.Copy();
			to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT) this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS) this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT) this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI) this.m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		public object Copy()
		{
			// The new Item's constructor builds fresh elements, and CopyTo then overwrites all ten
			// of them.
			var n = new Item();
			return CopyTo(n);
		}
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// An element marked DontSend is never written. Otherwise it is written only if it has
			// values, or if it is ReqEmpty, in which case it is written even when empty. Optional
			// elements with no values are skipped.
			if(m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				// DupFlag.Replace makes an element already in outputMsg under the same tag get
				// replaced rather than duplicated.
				if(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
					outputMsg.Add((DataElementBase)m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if(m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add((DataElementBase)m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if(m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
					outputMsg.Add((DataElementBase)m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if(m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
					outputMsg.Add((DataElementBase)m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if(m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
					outputMsg.Add((DataElementBase)m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if(m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
					outputMsg.Add((DataElementBase)m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
					outputMsg.Add((DataElementBase)m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add((DataElementBase)m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add((DataElementBase)m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add((DataElementBase)m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
		}
		/// <summary>
		/// Only elements whose element number matches a known attribute are taken. Any other
		/// element in group 0008 is ignored without notice.
		/// </summary>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach(DataElementBase e in group)
			{
				ushort nElement = e.Tag.Element;
				switch(nElement)
				{
					// Case labels are decimal forms of the hex element numbers, for example 256 =
					// 0x0100 and 271 = 0x010F. They must stay in step with the tags in Create.
					case 256 :// (0008,0100)	String of characters that identifies the code
					{
						Type[] expectedTypes = { typeof(LorbeRio.Common.Lib.DataElement.SH) };
						// SetDataElement receives the field by ref, so it can replace the whole
						// element object. The expectedTypes list names the accepted element class.
						SetDataElement(ref m_CodeValue, e, expectedTypes);
						break;
					}
					case 258 :// (0008,0102)	String of characters representing the observation code scheme identifier
					{
						Type[] expectedTypes = { typeof(LorbeRio.Common.Lib.DataElement.SH) };
						SetDataElement(ref m_CodingSchemeDesignator, e, expectedTypes);
						break;
					}
					case 259 :// (0008,0103)	String of characters representing the version of the coding scheme identified in the Scheme Designator (0008,0102)
					{
						Type[] expectedTypes = { typeof(LorbeRio.Common.Lib.DataElement.SH) };
						SetDataElement(ref m_CodingSchemeVersion, e, expectedTypes);
						break;
					}
					case 260 :// (0008,0104)	One line (not to exceed 64 characters) paraphrase of the observation code
					{
						Type[] expectedTypes = { typeof(LorbeRio.Common.Lib.DataElement.LO) };
						SetDataElement(ref m_CodeMeaning, e, expectedTypes);
						break;
					}
					case 271 :// (0008,010F)	Identifier of the Context Group
					{
						Type[] expectedTypes = { typeof(LorbeRio.Common.Lib.DataElement.CS) };
						SetDataElement(ref m_ContextIdentifier, e, expectedTypes);
						break;
					}
					case 261 :// (0008,0105)	Institution or organization that defines, maps or manages the Context Group
					{
						Type[] expectedTypes = { typeof(LorbeRio.Common.Lib.DataElement.CS) };
						SetDataElement(ref m_MappingResource, e, expectedTypes);
						break;
					}
					case 262 :// (0008,0106)	Date/time this Context Group version was published
					{
						Type[] expectedTypes = { typeof(LorbeRio.Common.Lib.DataElement.DT) };
						SetDataElement(ref m_ContextGroupVersion, e, expectedTypes);
						break;
					}
					case 267 :// (0008,010B)	Indicates whether the Context Group definition uses Codes not included in the original Context Group definition
					{
						Type[] expectedTypes = { typeof(LorbeRio.Common.Lib.DataElement.CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, e, expectedTypes);
						break;
					}
					case 263 :// (0008,0107)	Date/time this Context Group version was locally modified and/or approved, if different from Context Group Version (0008,0106)
					{
						Type[] expectedTypes = { typeof(LorbeRio.Common.Lib.DataElement.DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, e, expectedTypes);
						break;
					}
					case 269 :// (0008,010D)	UID identifying the creator of the extended Context Group
					{
						Type[] expectedTypes = { typeof(LorbeRio.Common.Lib.DataElement.UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, e, expectedTypes);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Read an item of the Institution Code Sequence
		/// </summary>
		//
		// <param name="inputMsg">the item to read</param>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Groups other than 0008 are skipped. Reading into an existing Item only overwrites
			// the fields found in the input and leaves the rest as they were.
			foreach(LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				ushort nGroup = group.GroupNumber;
				switch(nGroup)
				{
					case 0x0008 :
					{
						ReadGroup0008(group);
						break;
					}
				}
			}
		}
		/// <summary>
		/// This only checks value counts per element, through ValidateCount. What happens on a bad
		/// count depends on that method.
		/// </summary>
		public void Validate()
		{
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

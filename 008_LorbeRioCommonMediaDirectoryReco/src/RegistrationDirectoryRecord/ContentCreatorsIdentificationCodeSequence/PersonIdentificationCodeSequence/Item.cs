/*
 * Models one item of a coded-entry sequence as ten data elements, each bound to a fixed group
 * 0x0008 tag and marked Optional when the constructor runs Create. Values arrive through the Set_
 * methods or through Read, which walks a Sequence's groups and sends each group 0x0008 element to
 * its field by element number. Values leave through Write, which appends a new item to an SQ, and
 * DoWrite, which fills that item by each element's Mandatory mode. CopyTo and Copy duplicate every
 * element into another Item, and Validate runs each element's count check.
 */
using System;
using mach100 = LorbeRio.Common.Lib.DataElement;
using mach000 = LorbeRio.Common.Lib.IOD.Module;
namespace LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// Every field is assigned by Create before any accessor can run, but Read or CopyTo may later
	/// replace a field with a different instance, so a reference taken earlier from a getter can
	/// stop reflecting this item.
	/// </summary>
	public class Item
		: mach000::ItemBase
	{
		/// <summary>
		/// SH element for tag 0x00080100; the getter returns the live element, so changing its
		/// Count, values or Mandatory through the getter changes what DoWrite emits.
		/// </summary>
		private mach100::SH m_CodeValue;
		public mach100::SH CodeValue
		{
			get { return m_CodeValue;}
		}
		/// <summary>
		/// Empty runs first so that setting Count to 1 leaves exactly one slot and index 0 is
		/// valid; any earlier values are discarded, and the value is stored without a null check.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Only index 0 is read, so extra values are ignored; with Count 0 the caller's default is
		/// returned, and no exception is thrown.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// The strict form of the getter throws ApplicationException on an empty element, for
		/// callers that treat a missing value as an error.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
		/// <summary>
		/// The remaining SH, LO, CS, DT and UI fields follow the same pattern as CodeValue: one
		/// element per tag, a live getter, a single-value setter and two GetFirst_ readers.
		/// </summary>
		private mach100::SH m_CodingSchemeDesignator;
		public mach100::SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator;}
		}
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		private mach100::SH m_CodingSchemeVersion;
		public mach100::SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion;}
		}
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// The LO element takes the same string values as the SH ones; only the element type
		/// differs, and Read and CopyTo cast to LO for this field.
		/// </summary>
		private mach100::LO m_CodeMeaning;
		public mach100::LO CodeMeaning
		{
			get { return m_CodeMeaning;}
		}
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		private mach100::CS m_ContextIdentifier;
		public mach100::CS ContextIdentifier
		{
			get { return m_ContextIdentifier;}
		}
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		private mach100::CS m_MappingResource;
		public mach100::CS MappingResource
		{
			get { return m_MappingResource;}
		}
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}
		/// <summary>
		/// The DT elements store DicomDateTime values instead of strings, so their setters and
		/// GetFirst_ readers use that type, including the default argument.
		/// </summary>
		private mach100::DT m_ContextGroupVersion;
		public mach100::DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion;}
		}
		/// <summary>
		/// Same Empty, then Count 1, then index 0 order as the string setters, so the element keeps
		/// only this DicomDateTime.
		/// </summary>
		public void Set_ContextGroupVersion(mach100::DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public mach100::DicomDateTime GetFirst_ContextGroupVersion(mach100::DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}
		public mach100::DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
		private mach100::CS m_ContextGroupExtensionFlag;
		public mach100::CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag;}
		}
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		private mach100::DT m_ContextGroupLocalVersion;
		public mach100::DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion;}
		}
		public void Set_ContextGroupLocalVersion(mach100::DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public mach100::DicomDateTime GetFirst_ContextGroupLocalVersion(mach100::DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public mach100::DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// UI element for tag 0x0008010D; it is read and written as a plain string like the SH
		/// fields.
		/// </summary>
		private mach100::UI m_ContextGroupExtensionCreatorUID;
		public mach100::UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID;}
		}
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Create must run here because every field starts as null, and all getters, setters and
		/// DoWrite use the fields without null checks.
		/// </summary>
		public Item()
		{
			Create();
		}
		private void Create()
		{
			// All ten elements start as Optional, so DoWrite skips any that hold no value until a
			// caller sets that element's Mandatory to ReqEmpty.
			m_CodeValue = new mach100::SH( (mach100::DicomTag)0x00080100u);
			m_CodeValue.Mandatory = mach100::Mandatories.Optional;
			m_CodingSchemeDesignator = new mach100::SH( (mach100::DicomTag)0x00080102u);
			m_CodingSchemeDesignator.Mandatory = mach100::Mandatories.Optional;
			m_CodingSchemeVersion = new mach100::SH( (mach100::DicomTag)0x00080103u);
			m_CodingSchemeVersion.Mandatory = mach100::Mandatories.Optional;
			m_CodeMeaning = new mach100::LO( (mach100::DicomTag)0x00080104u);
			m_CodeMeaning.Mandatory = mach100::Mandatories.Optional;
			m_ContextIdentifier = new mach100::CS( (mach100::DicomTag)0x0008010Fu);
			m_ContextIdentifier.Mandatory = mach100::Mandatories.Optional;
			m_MappingResource = new mach100::CS( (mach100::DicomTag)0x00080105u);
			m_MappingResource.Mandatory = mach100::Mandatories.Optional;
			m_ContextGroupVersion = new mach100::DT( (mach100::DicomTag)0x00080106u);
			m_ContextGroupVersion.Mandatory = mach100::Mandatories.Optional;
			m_ContextGroupExtensionFlag = new mach100::CS( (mach100::DicomTag)0x0008010Bu);
			m_ContextGroupExtensionFlag.Mandatory = mach100::Mandatories.Optional;
			m_ContextGroupLocalVersion = new mach100::DT( (mach100::DicomTag)0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = mach100::Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new mach100::UI( (mach100::DicomTag)0x0008010Du);
			m_ContextGroupExtensionCreatorUID.Mandatory = mach100::Mandatories.Optional;
		}
		/// <summary>
		/// AddItem creates the item in outputSq before DoWrite fills it, so each call appends one
		/// more item, even when no element qualifies for output.
		/// </summary>
		public void Write(mach100::SQ outputSq)
		{
			mach100::Sequence message = outputSq.AddItem();
			DoWrite(message);
		}
		#region Fromである
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		#endregion
		#region Copyである
		/// <summary>
		/// Each of to's ten fields is replaced by the element returned from this item's Copy, cast
		/// back to its concrete type; the instance is returned so the call can be chained.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_CodeValue = (mach100::SH)this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (mach100::SH)this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (mach100::SH)this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (mach100::LO)this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (mach100::CS)this.m_ContextIdentifier.Copy();
			to.m_MappingResource = (mach100::CS)this.m_MappingResource.Copy();
			to.m_ContextGroupVersion = (mach100::DT)this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (mach100::CS)this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (mach100::DT)this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (mach100::UI)this.m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		/// <summary>
		/// The new Item's own Create elements are overwritten straight away by CopyTo; the result
		/// is typed as object, so callers must cast it back to Item.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}
		#endregion
		/// <summary>
		/// An element is added when its Mandatory is not DontSend and it is either ReqEmpty or
		/// holds at least one value: Optional with Count 0 is skipped, ReqEmpty with Count 0 is
		/// added empty, and DontSend with Count 2 is skipped.
		/// </summary>
		public void DoWrite(mach100::Sequence outputMsg)
		{
			if (m_CodeValue.Mandatory != mach100::Mandatories.DontSend
				&& (m_CodeValue.Mandatory == mach100::Mandatories.ReqEmpty
				|| m_CodeValue.Count > 0))
			{
				// DupFlag.Error is passed for every element, so each tag is written at most once
				// per item under the duplicate rule of Sequence.Add.
				outputMsg.Add( m_CodeValue, mach100::Sequence.DupFlag.Error);
			}
			// Elements are added in field order, not tag order, so 0x010F is passed to outputMsg
			// before 0x0105.
			if (m_CodingSchemeDesignator.Mandatory != mach100::Mandatories.DontSend
				&& (m_CodingSchemeDesignator.Mandatory == mach100::Mandatories.ReqEmpty
				|| m_CodingSchemeDesignator.Count > 0))
			{
				outputMsg.Add( m_CodingSchemeDesignator, mach100::Sequence.DupFlag.Error);
			}
			if (m_CodingSchemeVersion.Mandatory != mach100::Mandatories.DontSend
				&& (m_CodingSchemeVersion.Mandatory == mach100::Mandatories.ReqEmpty
				|| m_CodingSchemeVersion.Count > 0))
			{
				outputMsg.Add( m_CodingSchemeVersion, mach100::Sequence.DupFlag.Error);
			}
			if (m_CodeMeaning.Mandatory != mach100::Mandatories.DontSend
				&& (m_CodeMeaning.Mandatory == mach100::Mandatories.ReqEmpty
				|| m_CodeMeaning.Count > 0))
			{
				outputMsg.Add( m_CodeMeaning, mach100::Sequence.DupFlag.Error);
			}
			if (m_ContextIdentifier.Mandatory != mach100::Mandatories.DontSend
				&& (m_ContextIdentifier.Mandatory == mach100::Mandatories.ReqEmpty
				|| m_ContextIdentifier.Count > 0))
			{
				outputMsg.Add( m_ContextIdentifier, mach100::Sequence.DupFlag.Error);
			}
			if (m_MappingResource.Mandatory != mach100::Mandatories.DontSend
				&& (m_MappingResource.Mandatory == mach100::Mandatories.ReqEmpty
				|| m_MappingResource.Count > 0))
			{
				outputMsg.Add( m_MappingResource, mach100::Sequence.DupFlag.Error);
			}
			// The DT elements follow the same rule; a DicomDateTime value only makes Count greater
			// than 0 when it has been set, for example by Set_ContextGroupVersion or Read.
			if (m_ContextGroupVersion.Mandatory != mach100::Mandatories.DontSend
				&& (m_ContextGroupVersion.Mandatory == mach100::Mandatories.ReqEmpty
				|| m_ContextGroupVersion.Count > 0))
			{
				outputMsg.Add( m_ContextGroupVersion, mach100::Sequence.DupFlag.Error);
			}
			if (m_ContextGroupExtensionFlag.Mandatory != mach100::Mandatories.DontSend
				&& (m_ContextGroupExtensionFlag.Mandatory == mach100::Mandatories.ReqEmpty
				|| m_ContextGroupExtensionFlag.Count > 0))
			{
				outputMsg.Add( m_ContextGroupExtensionFlag, mach100::Sequence.DupFlag.Error);
			}
			if (m_ContextGroupLocalVersion.Mandatory != mach100::Mandatories.DontSend
				&& (m_ContextGroupLocalVersion.Mandatory == mach100::Mandatories.ReqEmpty
				|| m_ContextGroupLocalVersion.Count > 0))
			{
				outputMsg.Add( m_ContextGroupLocalVersion, mach100::Sequence.DupFlag.Error);
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != mach100::Mandatories.DontSend
				&& (m_ContextGroupExtensionCreatorUID.Mandatory == mach100::Mandatories.ReqEmpty
				|| m_ContextGroupExtensionCreatorUID.Count > 0))
			{
				outputMsg.Add( m_ContextGroupExtensionCreatorUID, mach100::Sequence.DupFlag.Error);
			}
		}
		#region Reading
		/// <summary>
		/// The group number was already matched by Read, so only the element number is switched on;
		/// any element without a case is ignored, and the typeof argument tells SetDataElement
		/// which element class the field holds.
		/// </summary>
		private void ReadGroup0008(mach100::Group group)
		{
			foreach (mach100::DataElementBase elementA in group)
			{
				switch ((ushort)elementA.Tag.Element)
				{
					case (ushort)0x0100:	// CodeValue
						base.SetDataElement(ref this.m_CodeValue, elementA, typeof(mach100::SH));
						break;
					case (ushort)0x0102:	// CodingSchemeDesignator
						base.SetDataElement(ref this.m_CodingSchemeDesignator, elementA, typeof(mach100::SH));
						break;
					case (ushort)0x0103:	// CodingSchemeVersion
						base.SetDataElement(ref this.m_CodingSchemeVersion, elementA, typeof(mach100::SH));
						break;
					case (ushort)0x0104:	// CodeMeaning
						base.SetDataElement(ref this.m_CodeMeaning, elementA, typeof(mach100::LO));
						break;
					// Case order does not affect matching; 0x010F is listed in the same field
					// order that DoWrite uses.
					case (ushort)0x010F:	// ContextIdentifier
						base.SetDataElement(ref this.m_ContextIdentifier, elementA, typeof(mach100::CS));
						break;
					case (ushort)0x0105:	// MappingResource
						base.SetDataElement(ref this.m_MappingResource, elementA, typeof(mach100::CS));
						break;
					case (ushort)0x0106:	// ContextGroupVersion
						base.SetDataElement(ref this.m_ContextGroupVersion, elementA, typeof(mach100::DT));
						break;
					case (ushort)0x010B:	// ContextGroupExtensionFlag
						base.SetDataElement(ref this.m_ContextGroupExtensionFlag, elementA, typeof(mach100::CS));
						break;
					case (ushort)0x0107:	// ContextGroupLocalVersion
						base.SetDataElement(ref this.m_ContextGroupLocalVersion, elementA, typeof(mach100::DT));
						break;
					case (ushort)0x010D:	// ContextGroupExtensionCreatorUID
						base.SetDataElement(ref this.m_ContextGroupExtensionCreatorUID, elementA, typeof(mach100::UI));
						break;
				}
			}
		}
		/// <summary>
		/// Only group 0x0008 is handled, and other groups are skipped. Fields are not cleared
		/// first, so any element missing from inputMsg keeps its value from Create, a setter or an
		/// earlier Read.
		/// </summary>
		public void Read(mach100::Sequence inputMsg)
		{
			foreach (mach100::Group groupA in inputMsg)
			{
				switch ((ushort)groupA.GroupNumber)
				{
					case (ushort)0x0008:
						ReadGroup0008(groupA);
						break;
				}
			}
		}
		#endregion	// Reading
		#region Validate
		/// <summary>
		/// Each element is checked in field order; if one ValidateCount call throws, the elements
		/// after it are not checked.
		/// </summary>
		public void Validate()
		{
			this.m_CodeValue.ValidateCount();
			this.m_CodingSchemeDesignator.ValidateCount();
			this.m_CodingSchemeVersion.ValidateCount();
			this.m_CodeMeaning.ValidateCount();
			this.m_ContextIdentifier.ValidateCount();
			this.m_MappingResource.ValidateCount();
			this.m_ContextGroupVersion.ValidateCount();
			this.m_ContextGroupExtensionFlag.ValidateCount();
			this.m_ContextGroupLocalVersion.ValidateCount();
			this.m_ContextGroupExtensionCreatorUID.ValidateCount();
		}
		#endregion
	}
}

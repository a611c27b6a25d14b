using System;

namespace LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// Item of PersonIdentificationCodeSequence
	/// </summary>
	public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase
	{
		// Member Variables
		private Lib.DataElement.SH m_CodeValue;
		/// <summary>
		/// Each field holds the element for one tag. Read and CopyTo may swap the instance, so
		/// callers should re-read the property rather than cache the element object.
		/// </summary>
		private Lib.DataElement.SH m_CodingSchemeDesignator;
		private Lib.DataElement.SH m_CodingSchemeVersion;
		private Lib.DataElement.LO m_CodeMeaning;
		private Lib.DataElement.CS m_ContextIdentifier;
		private Lib.DataElement.CS m_MappingResource;
		private Lib.DataElement.DT m_ContextGroupVersion;
		private Lib.DataElement.CS m_ContextGroupExtensionFlag;
		private Lib.DataElement.DT m_ContextGroupLocalVersion;
		/// <summary>
		/// This is the last of the ten fields. Create, CopyTo, DoWrite, ReadGroup0008 and the
		/// validation step each handle all of them by hand, so any field added must be handled in
		/// all five places.
		/// </summary>
		private Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;

		/// <summary>
		/// Code Value
		/// </summary>
		/// <value>(0008,0100) SH 1</value>
		public Lib.DataElement.SH CodeValue { get { return this.m_CodeValue; } }
		/// <summary>
		/// Code Value
		/// </summary>
		/// <value>(0008,0100) SH 1</value>
		public void Set_CodeValue(string value) { this.m_CodeValue.Empty(); this.m_CodeValue.Count = 1; this.m_CodeValue[0] = value; }
		/// <summary>
		/// Code Value
		/// </summary>
		/// <value>(0008,0100) SH 1</value>
		public string GetFirst_CodeValue(string defaultValue) { return (this.m_CodeValue.Count < 1) ? defaultValue : this.m_CodeValue[0]; }
		/// <summary>
		/// Code Value
		/// </summary>
		/// <value>(0008,0100) SH 1</value>
		public string GetFirst_CodeValue() { if (this.m_CodeValue.Count < 1) throw new ApplicationException("CodeValue is empty"); return this.m_CodeValue[0]; }
		/// <summary>
		/// Coding Scheme Designator
		/// </summary>
		/// <value>(0008,0102) SH 1</value>
		public Lib.DataElement.SH CodingSchemeDesignator { get { return this.m_CodingSchemeDesignator; } }
		/// <summary>
		/// Coding Scheme Designator
		/// </summary>
		/// <value>(0008,0102) SH 1</value>
		public void Set_CodingSchemeDesignator(string value) { this.m_CodingSchemeDesignator.Empty(); this.m_CodingSchemeDesignator.Count = 1; this.m_CodingSchemeDesignator[0] = value; }
		/// <summary>
		/// Coding Scheme Designator
		/// </summary>
		/// <value>(0008,0102) SH 1</value>
		public string GetFirst_CodingSchemeDesignator(string defaultValue) { return (this.m_CodingSchemeDesignator.Count < 1) ? defaultValue : this.m_CodingSchemeDesignator[0]; }
		/// <summary>
		/// Coding Scheme Designator
		/// </summary>
		/// <value>(0008,0102) SH 1</value>
		public string GetFirst_CodingSchemeDesignator() { if (this.m_CodingSchemeDesignator.Count < 1) throw new ApplicationException("CodingSchemeDesignator is empty"); return this.m_CodingSchemeDesignator[0]; }
		/// <summary>
		/// Coding Scheme Version
		/// </summary>
		/// <value>(0008,0103) SH 1C</value>
		public Lib.DataElement.SH CodingSchemeVersion { get { return this.m_CodingSchemeVersion; } }
		/// <summary>
		/// Coding Scheme Version
		/// </summary>
		/// <value>(0008,0103) SH 1C</value>
		public void Set_CodingSchemeVersion(string value) { this.m_CodingSchemeVersion.Empty(); this.m_CodingSchemeVersion.Count = 1; this.m_CodingSchemeVersion[0] = value; }
		/// <summary>
		/// Coding Scheme Version
		/// </summary>
		/// <value>(0008,0103) SH 1C</value>
		public string GetFirst_CodingSchemeVersion(string defaultValue) { return (this.m_CodingSchemeVersion.Count < 1) ? defaultValue : this.m_CodingSchemeVersion[0]; }
		/// <summary>
		/// Coding Scheme Version
		/// </summary>
		/// <value>(0008,0103) SH 1C</value>
		public string GetFirst_CodingSchemeVersion() { if (this.m_CodingSchemeVersion.Count < 1) throw new ApplicationException("CodingSchemeVersion is empty"); return this.m_CodingSchemeVersion[0]; }
		/// <summary>
		/// Code Meaning
		/// </summary>
		/// <value>(0008,0104) LO 1</value>
		public Lib.DataElement.LO CodeMeaning { get { return this.m_CodeMeaning; } }
		/// <summary>
		/// Code Meaning
		/// </summary>
		/// <value>(0008,0104) LO 1</value>
		public void Set_CodeMeaning(string value) { this.m_CodeMeaning.Empty(); this.m_CodeMeaning.Count = 1; this.m_CodeMeaning[0] = value; }
		/// <summary>
		/// Code Meaning
		/// </summary>
		/// <value>(0008,0104) LO 1</value>
		public string GetFirst_CodeMeaning(string defaultValue) { return (this.m_CodeMeaning.Count < 1) ? defaultValue : this.m_CodeMeaning[0]; }
		/// <summary>
		/// Code Meaning
		/// </summary>
		/// <value>(0008,0104) LO 1</value>
		public string GetFirst_CodeMeaning() { if (this.m_CodeMeaning.Count < 1) throw new ApplicationException("CodeMeaning is empty"); return this.m_CodeMeaning[0]; }
		/// <summary>
		/// Context Identifier
		/// </summary>
		/// <value>(0008,010f) CS 1</value>
		public Lib.DataElement.CS ContextIdentifier { get { return this.m_ContextIdentifier; } }
		/// <summary>
		/// Context Identifier
		/// </summary>
		/// <value>(0008,010f) CS 1</value>
		public void Set_ContextIdentifier(string value) { this.m_ContextIdentifier.Empty(); this.m_ContextIdentifier.Count = 1; this.m_ContextIdentifier[0] = value; }
		/// <summary>
		/// Context Identifier
		/// </summary>
		/// <value>(0008,010f) CS 1</value>
		public string GetFirst_ContextIdentifier(string defaultValue) { return (this.m_ContextIdentifier.Count < 1) ? defaultValue : this.m_ContextIdentifier[0]; }
		/// <summary>
		/// Context Identifier
		/// </summary>
		/// <value>(0008,010f) CS 1</value>
		public string GetFirst_ContextIdentifier() { if (this.m_ContextIdentifier.Count < 1) throw new ApplicationException("ContextIdentifier is empty"); return this.m_ContextIdentifier[0]; }
		/// <summary>
		/// Mapping Resource
		/// </summary>
		/// <value>(0008,0105) CS 1</value>
		public Lib.DataElement.CS MappingResource { get { return this.m_MappingResource; } }
		/// <summary>
		/// Mapping Resource
		/// </summary>
		/// <value>(0008,0105) CS 1</value>
		public void Set_MappingResource(string value) { this.m_MappingResource.Empty(); this.m_MappingResource.Count = 1; this.m_MappingResource[0] = value; }
		/// <summary>
		/// Mapping Resource
		/// </summary>
		/// <value>(0008,0105) CS 1</value>
		public string GetFirst_MappingResource(string defaultValue) { return (this.m_MappingResource.Count < 1) ? defaultValue : this.m_MappingResource[0]; }
		/// <summary>
		/// Mapping Resource
		/// </summary>
		/// <value>(0008,0105) CS 1</value>
		public string GetFirst_MappingResource() { if (this.m_MappingResource.Count < 1) throw new ApplicationException("MappingResource is empty"); return this.m_MappingResource[0]; }
		/// <summary>
		/// Context Group Version
		/// </summary>
		/// <value>(0008,0106) DT 1</value>
		public Lib.DataElement.DT ContextGroupVersion { get { return this.m_ContextGroupVersion; } }
		/// <summary>
		/// Context Group Version
		/// </summary>
		/// <value>(0008,0106) DT 1</value>
		public void Set_ContextGroupVersion(Lib.DataElement.DicomDateTime value) { this.m_ContextGroupVersion.Empty(); this.m_ContextGroupVersion.Count = 1; this.m_ContextGroupVersion[0] = value; }
		/// <summary>
		/// Context Group Version
		/// </summary>
		/// <value>(0008,0106) DT 1</value>
		public Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(Lib.DataElement.DicomDateTime defaultValue) { return (this.m_ContextGroupVersion.Count < 1) ? defaultValue : this.m_ContextGroupVersion[0]; }
		/// <summary>
		/// Context Group Version
		/// </summary>
		/// <value>(0008,0106) DT 1</value>
		public Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion() { if (this.m_ContextGroupVersion.Count < 1) throw new ApplicationException("ContextGroupVersion is empty"); return this.m_ContextGroupVersion[0]; }
		/// <summary>
		/// Context Group Extension Flag
		/// </summary>
		/// <value>(0008,010b) CS 1</value>
		public Lib.DataElement.CS ContextGroupExtensionFlag { get { return this.m_ContextGroupExtensionFlag; } }
		/// <summary>
		/// Context Group Extension Flag
		/// </summary>
		/// <value>(0008,010b) CS 1</value>
		public void Set_ContextGroupExtensionFlag(string value) { this.m_ContextGroupExtensionFlag.Empty(); this.m_ContextGroupExtensionFlag.Count = 1; this.m_ContextGroupExtensionFlag[0] = value; }
		/// <summary>
		/// Context Group Extension Flag
		/// </summary>
		/// <value>(0008,010b) CS 1</value>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) { return (this.m_ContextGroupExtensionFlag.Count < 1) ? defaultValue : this.m_ContextGroupExtensionFlag[0]; }
		/// <summary>
		/// Context Group Extension Flag
		/// </summary>
		/// <value>(0008,010b) CS 1</value>
		public string GetFirst_ContextGroupExtensionFlag() { if (this.m_ContextGroupExtensionFlag.Count < 1) throw new ApplicationException("ContextGroupExtensionFlag is empty"); return this.m_ContextGroupExtensionFlag[0]; }
		/// <summary>
		/// Context Group Local Version
		/// </summary>
		/// <value>(0008,0107) DT 1C</value>
		public Lib.DataElement.DT ContextGroupLocalVersion { get { return this.m_ContextGroupLocalVersion; } }
		/// <summary>
		/// Context Group Local Version
		/// </summary>
		/// <value>(0008,0107) DT 1C</value>
		public void Set_ContextGroupLocalVersion(Lib.DataElement.DicomDateTime value) { this.m_ContextGroupLocalVersion.Empty(); this.m_ContextGroupLocalVersion.Count = 1; this.m_ContextGroupLocalVersion[0] = value; }
		/// <summary>
		/// Context Group Local Version
		/// </summary>
		/// <value>(0008,0107) DT 1C</value>
		public Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(Lib.DataElement.DicomDateTime defaultValue) { return (this.m_ContextGroupLocalVersion.Count < 1) ? defaultValue : this.m_ContextGroupLocalVersion[0]; }
		/// <summary>
		/// Context Group Local Version
		/// </summary>
		/// <value>(0008,0107) DT 1C</value>
		public Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion() { if (this.m_ContextGroupLocalVersion.Count < 1) throw new ApplicationException("ContextGroupLocalVersion is empty"); return this.m_ContextGroupLocalVersion[0]; }
		/// <summary>
		/// Context Group Extension Creator UID
		/// </summary>
		/// <value>(0008,010d) UI 1C</value>
		public Lib.DataElement.UI ContextGroupExtensionCreatorUID { get { return this.m_ContextGroupExtensionCreatorUID; } }
		/// <summary>
		/// Context Group Extension Creator UID
		/// </summary>
		/// <value>(0008,010d) UI 1C</value>
		public void Set_ContextGroupExtensionCreatorUID(string value) { this.m_ContextGroupExtensionCreatorUID.Empty(); this.m_ContextGroupExtensionCreatorUID.Count = 1; this.m_ContextGroupExtensionCreatorUID[0] = value; }
		/// <summary>
		/// Context Group Extension Creator UID
		/// </summary>
		/// <value>(0008,010d) UI 1C</value>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) { return (this.m_ContextGroupExtensionCreatorUID.Count < 1) ? defaultValue : this.m_ContextGroupExtensionCreatorUID[0]; }
		/// <summary>
		/// Context Group Extension Creator UID
		/// </summary>
		/// <value>(0008,010d) UI 1C</value>
		public string GetFirst_ContextGroupExtensionCreatorUID() { if (this.m_ContextGroupExtensionCreatorUID.Count < 1) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty"); return this.m_ContextGroupExtensionCreatorUID[0]; }
		
		/// <summary>
		/// コンストラクタ
		/// </summary>

		// Constructor
		public Item()
		{
			// Create must run before any accessor is used, because every field stays null until
			// then. All Set_ and GetFirst_ members dereference them without a null check.
			this.Create();
		}
		/// <summary>
		/// DataElementの生成を行い、構造を作る。
		/// </summary>

		// Create structure
		private void Create()
		{
			// CodeValue
			this.m_CodeValue = new Lib.DataElement.SH((Lib.DataElement.DicomTag)0x00080100u);
			// Every element in this item is created as Optional, even where the summary lists the
			// value multiplicity as 1. As a result, DoWrite only emits an element once it holds at
			// least one value. Changing one of these to Mandatory makes DoWrite emit it even when
			// it is empty.
			this.m_CodeValue.Mandatory = Lib.DataElement.Mandatories.Optional;
			// CodingSchemeDesignator
			this.m_CodingSchemeDesignator = new Lib.DataElement.SH((Lib.DataElement.DicomTag)0x00080102u);
			// Like CodeValue, this is left Optional here, so an Item where only this element is
			// set writes a single-element item.
			this.m_CodingSchemeDesignator.Mandatory = Lib.DataElement.Mandatories.Optional;
			// CodingSchemeVersion
			this.m_CodingSchemeVersion = new Lib.DataElement.SH((Lib.DataElement.DicomTag)0x00080103u);
			// This is marked 1C in its summary, and it is created Optional like the unconditional
			// elements. Nothing in this class enforces the condition.
			this.m_CodingSchemeVersion.Mandatory = Lib.DataElement.Mandatories.Optional;
			// CodeMeaning
			this.m_CodeMeaning = new Lib.DataElement.LO((Lib.DataElement.DicomTag)0x00080104u);
			this.m_CodeMeaning.Mandatory = Lib.DataElement.Mandatories.Optional;
			// ContextIdentifier
			this.m_ContextIdentifier = new Lib.DataElement.CS((Lib.DataElement.DicomTag)0x0008010fu);
			this.m_ContextIdentifier.Mandatory = Lib.DataElement.Mandatories.Optional;
			// MappingResource
			this.m_MappingResource = new Lib.DataElement.CS((Lib.DataElement.DicomTag)0x00080105u);
			this.m_MappingResource.Mandatory = Lib.DataElement.Mandatories.Optional;
			// ContextGroupVersion
			this.m_ContextGroupVersion = new Lib.DataElement.DT((Lib.DataElement.DicomTag)0x00080106u);
			// This is a DT element, so setters and getters use DicomDateTime. Leaving it unset
			// means DoWrite omits tag (0008,0106) entirely.
			this.m_ContextGroupVersion.Mandatory = Lib.DataElement.Mandatories.Optional;
			// ContextGroupExtensionFlag
			this.m_ContextGroupExtensionFlag = new Lib.DataElement.CS((Lib.DataElement.DicomTag)0x0008010bu);
			this.m_ContextGroupExtensionFlag.Mandatory = Lib.DataElement.Mandatories.Optional;
			// ContextGroupLocalVersion
			this.m_ContextGroupLocalVersion = new Lib.DataElement.DT((Lib.DataElement.DicomTag)0x00080107u);
			// This is conditional (1C) like the creator UID. Both are Optional here, so they are
			// written only when a value has been set.
			this.m_ContextGroupLocalVersion.Mandatory = Lib.DataElement.Mandatories.Optional;
			// ContextGroupExtensionCreatorUID
			this.m_ContextGroupExtensionCreatorUID = new Lib.DataElement.UI((Lib.DataElement.DicomTag)0x0008010du);
			// This is the only UI element in the item. Its value passes through as a string with
			// no format check in this class.
			this.m_ContextGroupExtensionCreatorUID.Mandatory = Lib.DataElement.Mandatories.Optional;
		}
		/// <summary>
		/// メッセージ出力
		/// </summary>

		public void Write(Lib.DataElement.SQ outputSq)
		{
			// Each call appends a new item to outputSq. Calling Write twice on the same SQ
			// therefore produces two items, not one updated item.
			Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			this.DoWrite(outputMsg);
		}
		/// <summary>
		/// メッセージダンプ
		/// </summary>

		// Dump
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// 別のItemのインスタンスへと値をコピー
		/// </summary>

		// Copy
		public Item CopyTo(Item to)
		{
			// This assigns fresh copies into the target and replaces its own element objects. Any
			// reference a caller took earlier from the target's properties (for example,
			// to.CodeValue) then points to an element that is no longer part of the target. Fields
			// added to the class must be copied here too, or the target keeps its old value for
			// them.
			to.m_CodeValue = (Lib.DataElement.SH)this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (Lib.DataElement.SH)this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (Lib.DataElement.SH)this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (Lib.DataElement.LO)this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (Lib.DataElement.CS)this.m_ContextIdentifier.Copy();
			to.m_MappingResource = (Lib.DataElement.CS)this.m_MappingResource.Copy();
			to.m_ContextGroupVersion = (Lib.DataElement.DT)this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (Lib.DataElement.CS)this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (Lib.DataElement.DT)this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (Lib.DataElement.UI)this.m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		/// <summary>
		/// 自分自身へのコピー
		/// </summary>

		// Clone
		public object Copy()
		{
			// The elements built by the new Item's constructor are immediately replaced by CopyTo.
			// The returned object shares no element instances with this one.
			return this.CopyTo(new Item());
		}
		/// <summary>
		/// メッセージ出力（内部処理）
		/// </summary>

		// Inner Write
		public void DoWrite(Lib.DataElement.Sequence outputMsg)
		{
			// CodeValue
			if (this.m_CodeValue.Mandatory != Lib.DataElement.Mandatories.DontSend)
			{
				// This is the write rule used for every element. NotApplicable is never written.
				// Mandatory is always written, even with zero values. Anything else is written
				// only when Count > 0. DupFlag.Error is passed as the duplicate policy, so writing
				// the same Item twice into one Sequence does not silently merge the tags.
				if (this.m_CodeValue.Mandatory == Lib.DataElement.Mandatories.ReqEmpty || this.m_CodeValue.Count > 0)
					outputMsg.Add(this.m_CodeValue, Lib.DataElement.Sequence.DupFlag.Error);
			}
			// CodingSchemeDesignator
			if (this.m_CodingSchemeDesignator.Mandatory != Lib.DataElement.Mandatories.DontSend)
			{
				if (this.m_CodingSchemeDesignator.Mandatory == Lib.DataElement.Mandatories.ReqEmpty || this.m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(this.m_CodingSchemeDesignator, Lib.DataElement.Sequence.DupFlag.Error);
			}
			// CodingSchemeVersion
			if (this.m_CodingSchemeVersion.Mandatory != Lib.DataElement.Mandatories.DontSend)
			{
				if (this.m_CodingSchemeVersion.Mandatory == Lib.DataElement.Mandatories.ReqEmpty || this.m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(this.m_CodingSchemeVersion, Lib.DataElement.Sequence.DupFlag.Error);
			}
			// CodeMeaning
			if (this.m_CodeMeaning.Mandatory != Lib.DataElement.Mandatories.DontSend)
			{
				if (this.m_CodeMeaning.Mandatory == Lib.DataElement.Mandatories.ReqEmpty || this.m_CodeMeaning.Count > 0)
					outputMsg.Add(this.m_CodeMeaning, Lib.DataElement.Sequence.DupFlag.Error);
			}
			// ContextIdentifier
			if (this.m_ContextIdentifier.Mandatory != Lib.DataElement.Mandatories.DontSend)
			{
				// Elements are added in field order, not tag order. ContextIdentifier (0008,010f)
				// is therefore added before MappingResource (0008,0105).
				if (this.m_ContextIdentifier.Mandatory == Lib.DataElement.Mandatories.ReqEmpty || this.m_ContextIdentifier.Count > 0)
					outputMsg.Add(this.m_ContextIdentifier, Lib.DataElement.Sequence.DupFlag.Error);
			}
			// MappingResource
			if (this.m_MappingResource.Mandatory != Lib.DataElement.Mandatories.DontSend)
			{
				if (this.m_MappingResource.Mandatory == Lib.DataElement.Mandatories.ReqEmpty || this.m_MappingResource.Count > 0)
					outputMsg.Add(this.m_MappingResource, Lib.DataElement.Sequence.DupFlag.Error);
			}
			// ContextGroupVersion
			if (this.m_ContextGroupVersion.Mandatory != Lib.DataElement.Mandatories.DontSend)
			{
				// DT elements carry DicomDateTime values rather than strings. The same Count rule
				// still decides whether they are written.
				if (this.m_ContextGroupVersion.Mandatory == Lib.DataElement.Mandatories.ReqEmpty || this.m_ContextGroupVersion.Count > 0)
					outputMsg.Add(this.m_ContextGroupVersion, Lib.DataElement.Sequence.DupFlag.Error);
			}
			// ContextGroupExtensionFlag
			if (this.m_ContextGroupExtensionFlag.Mandatory != Lib.DataElement.Mandatories.DontSend)
			{
				if (this.m_ContextGroupExtensionFlag.Mandatory == Lib.DataElement.Mandatories.ReqEmpty || this.m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(this.m_ContextGroupExtensionFlag, Lib.DataElement.Sequence.DupFlag.Error);
			}
			// ContextGroupLocalVersion
			if (this.m_ContextGroupLocalVersion.Mandatory != Lib.DataElement.Mandatories.DontSend)
			{
				if (this.m_ContextGroupLocalVersion.Mandatory == Lib.DataElement.Mandatories.ReqEmpty || this.m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(this.m_ContextGroupLocalVersion, Lib.DataElement.Sequence.DupFlag.Error);
			}
			// ContextGroupExtensionCreatorUID
			if (this.m_ContextGroupExtensionCreatorUID.Mandatory != Lib.DataElement.Mandatories.DontSend)
			{
				// This is the last element of the item. Any new field needs its own block here, or
				// it is kept in memory but never written.
				if (this.m_ContextGroupExtensionCreatorUID.Mandatory == Lib.DataElement.Mandatories.ReqEmpty || this.m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(this.m_ContextGroupExtensionCreatorUID, Lib.DataElement.Sequence.DupFlag.Error);
			}
		}
		/// <summary>
		/// Group Read (0008)
		/// </summary>
		private void ReadGroup0008(Lib.DataElement.Group group)
		{
			// Each array lists the element classes accepted for one tag, named by the tag's
			// element number. Each allows exactly one type, matching the type used in Create.
			System.Type[] classTags0100 = {typeof(Lib.DataElement.SH) };
			System.Type[] classTags0102 = {typeof(Lib.DataElement.SH) };
			System.Type[] classTags0103 = {typeof(Lib.DataElement.SH) };
			System.Type[] classTags0104 = {typeof(Lib.DataElement.LO) };
			System.Type[] classTags010f = {typeof(Lib.DataElement.CS) };
			System.Type[] classTags0105 = {typeof(Lib.DataElement.CS) };
			System.Type[] classTags0106 = {typeof(Lib.DataElement.DT) };
			System.Type[] classTags010b = {typeof(Lib.DataElement.CS) };
			System.Type[] classTags0107 = {typeof(Lib.DataElement.DT) };
			System.Type[] classTags010d = {typeof(Lib.DataElement.UI) };
			// Iteration follows the group's own order. If a tag appears twice, the later element
			// is the one left in the field.
			foreach (Lib.DataElement.DataElementBase element in group)
			{
				// Only the element number is examined, because Read passes this method only group
				// 0008. Calling it with another group would map unrelated tags onto these fields.
				ushort eNumber = element.Tag.Element;
				// Element numbers not listed here are ignored, so unknown or private elements in
				// group 0008 are dropped on read and are not written back.
				switch(eNumber)
				{
				case 0x0100:
					// SetDataElement takes the field by ref, so it can replace the field's
					// instance with one built from the input element. It is given the list of
					// element types accepted for this tag.
					base.SetDataElement(ref this.m_CodeValue, element, classTags0100);
					break;
				case 0x0102:
					base.SetDataElement(ref this.m_CodingSchemeDesignator, element, classTags0102);
					break;
				case 0x0103:
					base.SetDataElement(ref this.m_CodingSchemeVersion, element, classTags0103);
					break;
				case 0x0104:
					base.SetDataElement(ref this.m_CodeMeaning, element, classTags0104);
					break;
				// The switch matches on value, so the case order (010f ahead of 0105) has no
				// effect on which field is filled.
				case 0x010f:
					base.SetDataElement(ref this.m_ContextIdentifier, element, classTags010f);
					break;
				case 0x0105:
					base.SetDataElement(ref this.m_MappingResource, element, classTags0105);
					break;
				case 0x0106:
					base.SetDataElement(ref this.m_ContextGroupVersion, element, classTags0106);
					break;
				case 0x010b:
					base.SetDataElement(ref this.m_ContextGroupExtensionFlag, element, classTags010b);
					break;
				case 0x0107:
					base.SetDataElement(ref this.m_ContextGroupLocalVersion, element, classTags0107);
					break;
				case 0x010d:
					base.SetDataElement(ref this.m_ContextGroupExtensionCreatorUID, element, classTags010d);
					break;
				}
			}
		}
		/// <summary>
		/// メッセージ読込
		/// </summary>

		public void Read(Lib.DataElement.Sequence inputMsg)
		{
			// Only group 0008 is read, and groups with other numbers are skipped without error.
			// Read does not clear existing values, so an element missing from inputMsg keeps
			// whatever value this Item already held.
			foreach (Lib.DataElement.Group group in inputMsg)
			{
				// The group number alone decides the handling, and there is no default branch, so
				// unexpected groups leave no trace.
				ushort gNumber = group.GroupNumber;
				switch(gNumber)
				{
				// Group 0008 holds every tag this item defines, so this single case covers the
				// whole structure.
				case 0x0008:
					this.ReadGroup0008(group);
					break;
				}
			}
		}
		/// <summary>
		/// 妥当性検査
		/// </summary>
		public void Validate()
		{
			// CodeValue
			this.m_CodeValue.ValidateCount();
			// CodingSchemeDesignator
			this.m_CodingSchemeDesignator.ValidateCount();
			// CodingSchemeVersion
			this.m_CodingSchemeVersion.ValidateCount();
			// CodeMeaning
			this.m_CodeMeaning.ValidateCount();
			// ContextIdentifier
			this.m_ContextIdentifier.ValidateCount();
			// MappingResource
			this.m_MappingResource.ValidateCount();
			// ContextGroupVersion
			this.m_ContextGroupVersion.ValidateCount();
			// ContextGroupExtensionFlag
			this.m_ContextGroupExtensionFlag.ValidateCount();
			// ContextGroupLocalVersion
			this.m_ContextGroupLocalVersion.ValidateCount();
			// ContextGroupExtensionCreatorUID
			this.m_ContextGroupExtensionCreatorUID.ValidateCount();
		}
	} // class Item
} // namespace LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence

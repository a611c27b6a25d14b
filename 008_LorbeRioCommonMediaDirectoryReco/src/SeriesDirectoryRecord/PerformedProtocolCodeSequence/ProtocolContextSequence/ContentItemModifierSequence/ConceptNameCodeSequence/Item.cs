using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence
{ 
	/// <summary>
	/// Item
	/// </summary>
	public class Item:ItemBase
	{
		private SH m_CodeValue;
		/// <summary>
		/// CodeValue
		/// </summary>
		public SH CodeValue
		{
			get
			{
				return this.m_CodeValue;
			}
		}
		/// <summary>
		/// Set CodeValue
		/// </summary>
		public void Set_CodeValue(string value)
		{
			// The old values are cleared and Count is then set to 1 before the index is written,
			// so after this call the element holds exactly one value, even if it held several
			// before.
			this.m_CodeValue.Empty();
			// Index 0 is only valid once Count is at least 1, so this line must come before the
			// assignment.
			this.m_CodeValue.Count = 1;
			this.m_CodeValue[0] = value;
		}
		/// <summary>
		/// Get first CodeValue
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>First CodeValue value. If CodeValue is empty, it returns default value</returns>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// An element that is present but has no values returns defaultValue just like one that
			// was never set, so the caller cannot tell these apart.
			if(this.m_CodeValue.Count == 0) return defaultValue;
			return this.m_CodeValue[0];
		}
		/// <summary>
		/// Get first CodeValue
		/// </summary>
		/// <returns>First CodeValue value</returns> 
		/// <exception cref="System.ApplicationException">If CodeValue is empty</exception>
		public string GetFirst_CodeValue()
		{
			// ApplicationException is thrown instead of an index error when no value is present.
			// Callers that may see empty data should use the overload taking a default.
			if(this.m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
			return this.m_CodeValue[0];
		}
		private SH m_CodingSchemeDesignator;
		/// <summary>
		/// CodingSchemeDesignator
		/// </summary>
		public SH CodingSchemeDesignator
		{
			get
			{
				return this.m_CodingSchemeDesignator;
			}
		}
		/// <summary>
		/// Set CodingSchemeDesignator
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			this.m_CodingSchemeDesignator.Empty();
			this.m_CodingSchemeDesignator.Count = 1;
			this.m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>
		/// Get first CodingSchemeDesignator
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>First CodingSchemeDesignator value. If CodingSchemeDesignator is empty, it returns default value</returns>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if(this.m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return this.m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Get first CodingSchemeDesignator
		/// </summary>
		/// <returns>First CodingSchemeDesignator value</returns> 
		/// <exception cref="System.ApplicationException">If CodingSchemeDesignator is empty</exception>
		public string GetFirst_CodingSchemeDesignator()
		{
			if(this.m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return this.m_CodingSchemeDesignator[0];
		}
		private SH m_CodingSchemeVersion;
		/// <summary>
		/// CodingSchemeVersion
		/// </summary>
		public SH CodingSchemeVersion
		{
			get
			{
				return this.m_CodingSchemeVersion;
			}
		}
		/// <summary>
		/// Set CodingSchemeVersion
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			this.m_CodingSchemeVersion.Empty();
			this.m_CodingSchemeVersion.Count = 1;
			this.m_CodingSchemeVersion[0] = value;
		}
		/// <summary>
		/// Get first CodingSchemeVersion
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>First CodingSchemeVersion value. If CodingSchemeVersion is empty, it returns default value</returns>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if(this.m_CodingSchemeVersion.Count == 0) return defaultValue;
			return this.m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Get first CodingSchemeVersion
		/// </summary>
		/// <returns>First CodingSchemeVersion value</returns> 
		/// <exception cref="System.ApplicationException">If CodingSchemeVersion is empty</exception>
		public string GetFirst_CodingSchemeVersion()
		{
			if(this.m_CodingSchemeVersion.Count == 0) throw new System.ApplicationException("CodingSchemeVersion is empty");
			return this.m_CodingSchemeVersion[0];
		}
		private LO m_CodeMeaning;
		/// <summary>
		/// CodeMeaning
		/// </summary>
		public LO CodeMeaning
		{
			get
			{
				return this.m_CodeMeaning;
			}
		}
		/// <summary>
		/// Set CodeMeaning
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			this.m_CodeMeaning.Empty();
			this.m_CodeMeaning.Count = 1;
			this.m_CodeMeaning[0] = value;
		}
		/// <summary>
		/// Get first CodeMeaning
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>First CodeMeaning value. If CodeMeaning is empty, it returns default value</returns>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(this.m_CodeMeaning.Count == 0) return defaultValue;
			return this.m_CodeMeaning[0];
		}
		/// <summary>
		/// Get first CodeMeaning
		/// </summary>
		/// <returns>First CodeMeaning value</returns> 
		/// <exception cref="System.ApplicationException">If CodeMeaning is empty</exception>
		public string GetFirst_CodeMeaning()
		{
			if(this.m_CodeMeaning.Count == 0) throw new System.ApplicationException("CodeMeaning is empty");
			return this.m_CodeMeaning[0];
		}
		private CS m_ContextIdentifier;
		/// <summary>
		/// ContextIdentifier
		/// </summary>
		public CS ContextIdentifier
		{
			get
			{
				return this.m_ContextIdentifier;
			}
		}
		/// <summary>
		/// Set ContextIdentifier
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			this.m_ContextIdentifier.Empty();
			this.m_ContextIdentifier.Count = 1;
			this.m_ContextIdentifier[0] = value;
		}
		/// <summary>
		/// Get first ContextIdentifier
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>First ContextIdentifier value. If ContextIdentifier is empty, it returns default value</returns>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(this.m_ContextIdentifier.Count == 0) return defaultValue;
			return this.m_ContextIdentifier[0];
		}
		/// <summary>
		/// Get first ContextIdentifier
		/// </summary>
		/// <returns>First ContextIdentifier value</returns> 
		/// <exception cref="System.ApplicationException">If ContextIdentifier is empty</exception>
		public string GetFirst_ContextIdentifier()
		{
			if(this.m_ContextIdentifier.Count == 0) throw new System.ApplicationException("ContextIdentifier is empty");
			return this.m_ContextIdentifier[0];
		}
		private CS m_MappingResource;
		/// <summary>
		/// MappingResource
		/// </summary>
		public CS MappingResource
		{
			get
			{
				return this.m_MappingResource;
			}
		}
		/// <summary>
		/// Set MappingResource
		/// </summary>
		public void Set_MappingResource(string value)
		{
			this.m_MappingResource.Empty();
			this.m_MappingResource.Count = 1;
			this.m_MappingResource[0] = value;
		}
		/// <summary>
		/// Get first MappingResource
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>First MappingResource value. If MappingResource is empty, it returns default value</returns>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(this.m_MappingResource.Count == 0) return defaultValue;
			return this.m_MappingResource[0];
		}
		/// <summary>
		/// Get first MappingResource
		/// </summary>
		/// <returns>First MappingResource value</returns> 
		/// <exception cref="System.ApplicationException">If MappingResource is empty</exception>
		public string GetFirst_MappingResource()
		{
			if(this.m_MappingResource.Count == 0) throw new System.ApplicationException("MappingResource is empty");
			return this.m_MappingResource[0];
		}
		private DT m_ContextGroupVersion;
		/// <summary>
		/// ContextGroupVersion
		/// </summary>
		public DT ContextGroupVersion
		{
			get
			{
				return this.m_ContextGroupVersion;
			}
		}
		/// <summary>
		/// Set ContextGroupVersion
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// Same single-value rule as the string setters, but the value is a DicomDateTime.
			this.m_ContextGroupVersion.Empty();
			this.m_ContextGroupVersion.Count = 1;
			this.m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Get first ContextGroupVersion
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>First ContextGroupVersion value. If ContextGroupVersion is empty, it returns default value</returns>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			// An empty element returns the caller's default unchanged, which may be null.
			if(this.m_ContextGroupVersion.Count == 0) return defaultValue;
			return this.m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Get first ContextGroupVersion
		/// </summary>
		/// <returns>First ContextGroupVersion value</returns> 
		/// <exception cref="System.ApplicationException">If ContextGroupVersion is empty</exception>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if(this.m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty");
			return this.m_ContextGroupVersion[0];
		}
		private CS m_ContextGroupExtensionFlag;
		/// <summary>
		/// ContextGroupExtensionFlag
		/// </summary>
		public CS ContextGroupExtensionFlag
		{
			get
			{
				return this.m_ContextGroupExtensionFlag;
			}
		}
		/// <summary>
		/// Set ContextGroupExtensionFlag
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			this.m_ContextGroupExtensionFlag.Empty();
			this.m_ContextGroupExtensionFlag.Count = 1;
			this.m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary>
		/// Get first ContextGroupExtensionFlag
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>First ContextGroupExtensionFlag value. If ContextGroupExtensionFlag is empty, it returns default value</returns>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(this.m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return this.m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Get first ContextGroupExtensionFlag
		/// </summary>
		/// <returns>First ContextGroupExtensionFlag value</returns> 
		/// <exception cref="System.ApplicationException">If ContextGroupExtensionFlag is empty</exception>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if(this.m_ContextGroupExtensionFlag.Count == 0) throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return this.m_ContextGroupExtensionFlag[0];
		}
		private DT m_ContextGroupLocalVersion;
		/// <summary>
		/// ContextGroupLocalVersion
		/// </summary>
		public DT ContextGroupLocalVersion
		{
			get
			{
				return this.m_ContextGroupLocalVersion;
			}
		}
		/// <summary>
		/// Set ContextGroupLocalVersion
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			this.m_ContextGroupLocalVersion.Empty();
			this.m_ContextGroupLocalVersion.Count = 1;
			this.m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary>
		/// Get first ContextGroupLocalVersion
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>First ContextGroupLocalVersion value. If ContextGroupLocalVersion is empty, it returns default value</returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if(this.m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return this.m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Get first ContextGroupLocalVersion
		/// </summary>
		/// <returns>First ContextGroupLocalVersion value</returns> 
		/// <exception cref="System.ApplicationException">If ContextGroupLocalVersion is empty</exception>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(this.m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return this.m_ContextGroupLocalVersion[0];
		}
		private UI m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// ContextGroupExtensionCreatorUID
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return this.m_ContextGroupExtensionCreatorUID;
			}
		}
		/// <summary>
		/// Set ContextGroupExtensionCreatorUID
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			this.m_ContextGroupExtensionCreatorUID.Empty();
			this.m_ContextGroupExtensionCreatorUID.Count = 1;
			this.m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary>
		/// Get first ContextGroupExtensionCreatorUID
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>First ContextGroupExtensionCreatorUID value. If ContextGroupExtensionCreatorUID is empty, it returns default value</returns>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(this.m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return this.m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Get first ContextGroupExtensionCreatorUID
		/// </summary>
		/// <returns>First ContextGroupExtensionCreatorUID value</returns> 
		/// <exception cref="System.ApplicationException">If ContextGroupExtensionCreatorUID is empty</exception>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(this.m_ContextGroupExtensionCreatorUID.Count == 0) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return this.m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Item() 
		{
			// Every field must exist before use, since the setters, getters, DoWrite and Validate
			// dereference them without null checks.
			Create();
		}
		/// <summary>
		/// Create class variables
		/// </summary>
		private void Create()
		{
			// The tag numbers fix where each element is written. ReadGroup0008 matches on the low
			// 16 bits of the same numbers, for example 0x00080100 against case 0x100, so a tag
			// changed here must also change there.
			this.m_CodeValue = new SH((DicomTag)0x00080100u);
			// Optional makes DoWrite skip this element while it is empty. Setting it to Unknown
			// would stop it from being written at all.
			this.m_CodeValue.Mandatory = Mandatories.Optional;
			this.m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
			this.m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			this.m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
			this.m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			this.m_CodeMeaning = new LO((DicomTag)0x00080104u);
			this.m_CodeMeaning.Mandatory = Mandatories.Optional;
			this.m_ContextIdentifier = new CS((DicomTag)0x0008010Fu);
			this.m_ContextIdentifier.Mandatory = Mandatories.Optional;
			this.m_MappingResource = new CS((DicomTag)0x00080105u);
			this.m_MappingResource.Mandatory = Mandatories.Optional;
			this.m_ContextGroupVersion = new DT((DicomTag)0x00080106u);
			this.m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			this.m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010Bu);
			this.m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			this.m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107u);
			this.m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			this.m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010Du);
			this.m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// Write content to message
		/// </summary>
		/// <param name="outputSq">Output sequence</param>
		public void Write(SQ outputSq)
		{
			// Each Write call appends a new item to outputSq, so writing the same Item twice gives
			// two items in the sequence.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		/// <summary>
		/// Dump content to string
		/// </summary>
		/// <param name="margin">Margin string</param>
		/// <returns>Dumped string</returns>
		public string Dump(string margin)
		{
			// Returns a fixed string, whatever margin is given.
			return "Unimplemented";
		}
		/// <summary>
		/// Copy to another object
		/// </summary>
		/// <param name="to">Item copied to</param>
		/// <returns>Item copied to</returns>
		public Item CopyTo(Item to)
		{ 
			// Each field is replaced with a copy from Copy(), so the target does not share element
			// objects with this item. Fields of the target are overwritten, including ones that
			// are empty here.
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
		/// Copy the object
		/// </summary>
		/// <returns>Copied object</returns>
		public object Copy()
		{
			// The new Item built by the constructor gets its fields replaced by CopyTo, so the
			// defaults made in Create are thrown away.
			return this.CopyTo(new Item());
		}
		/// <summary>
		/// Write content to message
		/// </summary>
		/// <param name="outputMsg">Output message</param>
		public void DoWrite(Sequence outputMsg)
		{ 
			#region Write element CodeValue
			// Elements marked Unknown are never written. The others are written when Mandatory,
			// even with zero values, or when they hold at least one value. As Create marks every
			// field Optional, an empty field is left out of the output.
			if(this.m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if(this.m_CodeValue.Mandatory == Mandatories.ReqEmpty || this.m_CodeValue.Count > 0)
					outputMsg.Add(this.m_CodeValue, Sequence.DupFlag.Error);
			}
			#endregion
			#region Write element CodingSchemeDesignator
			if(this.m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if(this.m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || this.m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(this.m_CodingSchemeDesignator, Sequence.DupFlag.Error);
			}
			#endregion
			#region Write element CodingSchemeVersion
			if(this.m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if(this.m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || this.m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(this.m_CodingSchemeVersion, Sequence.DupFlag.Error);
			}
			#endregion
			#region Write element CodeMeaning
			if(this.m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if(this.m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || this.m_CodeMeaning.Count > 0)
					outputMsg.Add(this.m_CodeMeaning, Sequence.DupFlag.Error);
			}
			#endregion
			#region Write element ContextIdentifier
			if(this.m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || this.m_ContextIdentifier.Count > 0)
					outputMsg.Add(this.m_ContextIdentifier, Sequence.DupFlag.Error);
			}
			#endregion
			#region Write element MappingResource
			if(this.m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if(this.m_MappingResource.Mandatory == Mandatories.ReqEmpty || this.m_MappingResource.Count > 0)
					outputMsg.Add(this.m_MappingResource, Sequence.DupFlag.Error);
			}
			#endregion
			#region Write element ContextGroupVersion
			if(this.m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupVersion.Count > 0)
					outputMsg.Add(this.m_ContextGroupVersion, Sequence.DupFlag.Error);
			}
			#endregion
			#region Write element ContextGroupExtensionFlag
			if(this.m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(this.m_ContextGroupExtensionFlag, Sequence.DupFlag.Error);
			}
			#endregion
			#region Write element ContextGroupLocalVersion
			if(this.m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(this.m_ContextGroupLocalVersion, Sequence.DupFlag.Error);
			}
			#endregion
			#region Write element ContextGroupExtensionCreatorUID
			if(this.m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(this.m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Error);
			}
			#endregion
		}
		/// <summary>
		/// Read group 0008 from Group data
		/// </summary>
		/// <param name="group">Group</param>
		private void ReadGroup0008(Group group)
		{
			Type[] SHtype = {typeof(SH)};
			Type[] CStype = {typeof(CS)};
			Type[] LOtype = {typeof(LO)};
			Type[] DTtype = {typeof(DT)};
			Type[] UItype = {typeof(UI)};
			// acceptTypes is reassigned in every case before it is used, so its null starting
			// value never reaches SetDataElement.
			Type[] acceptTypes = null;
			foreach (DataElementBase de in group)
			{
				// Dispatches on the element number only, since Read passes only group 0x0008 here.
				// Element numbers that match no case are ignored, so unknown attributes in this
				// group never reach the item.
				switch (de.Tag.Element)
				{
					case 0x100: // CodeValue
						acceptTypes = SHtype;
						// SetDataElement receives the field by ref and can replace it with the
						// element read from the data set. Any reference to CodeValue taken before
						// Read may then point at the old object.
						base.SetDataElement(ref this.m_CodeValue, de, acceptTypes);
						break;
					case 0x102: // CodingSchemeDesignator
						acceptTypes = SHtype;
						base.SetDataElement(ref this.m_CodingSchemeDesignator, de, acceptTypes);
						break;
					case 0x103: // CodingSchemeVersion
						acceptTypes = SHtype;
						base.SetDataElement(ref this.m_CodingSchemeVersion, de, acceptTypes);
						break;
					case 0x104: // CodeMeaning
						acceptTypes = LOtype;
						base.SetDataElement(ref this.m_CodeMeaning, de, acceptTypes);
						break;
					case 0x10f: // ContextIdentifier
						acceptTypes = CStype;
						base.SetDataElement(ref this.m_ContextIdentifier, de, acceptTypes);
						break;
					case 0x105: // MappingResource
						acceptTypes = CStype;
						base.SetDataElement(ref this.m_MappingResource, de, acceptTypes);
						break;
					case 0x106: // ContextGroupVersion
						acceptTypes = DTtype;
						base.SetDataElement(ref this.m_ContextGroupVersion, de, acceptTypes);
						break;
					case 0x10b: // ContextGroupExtensionFlag
						acceptTypes = CStype;
						base.SetDataElement(ref this.m_ContextGroupExtensionFlag, de, acceptTypes);
						break;
					case 0x107: // ContextGroupLocalVersion
						acceptTypes = DTtype;
						base.SetDataElement(ref this.m_ContextGroupLocalVersion, de, acceptTypes);
						break;
					case 0x10d: // ContextGroupExtensionCreatorUID
						acceptTypes = UItype;
						base.SetDataElement(ref this.m_ContextGroupExtensionCreatorUID, de, acceptTypes);
						break;
				}
			}
		}
		/// <summary>
		/// Read
		/// </summary>
		/// <param name="inputMsg">Input sequence</param>
		public void Read(Sequence inputMsg)
		{
			foreach(Group g in inputMsg)
			{
				// Only group 0x0008 is read. Elements of any other group in the input sequence are
				// skipped without error.
				switch( g.GroupNumber )
				{
					case 0x08: 
						ReadGroup0008(g);
						break;
				}
			}
		}
		/// <summary>
		/// Validate values
		/// </summary>
		public void Validate()
		{
			// Only value counts are checked, per element and in field order. What happens on a bad
			// count depends on ValidateCount. Values themselves are not checked here.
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
	} // public class Item:ItemBase
}

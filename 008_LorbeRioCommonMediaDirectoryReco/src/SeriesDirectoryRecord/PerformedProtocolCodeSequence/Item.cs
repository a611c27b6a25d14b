/*
 * Holds one item of a coded-entry sequence: ten single-valued attributes from group 0008 and a
 * nested Protocol Context Sequence at (0040,0440), each kept in a typed data-element object that
 * Create builds with its tag. Callers set values through Set_ methods, which replace whatever was
 * there with one value. They read them back through GetFirst_ methods, which either fall back to a
 * default or throw when the element is empty. Read routes incoming elements into the fields by
 * group and element number. Write adds a new item to an SQ and lets DoWrite emit each field that
 * its Mandatory state and value count call for, while CopyTo and Validate apply the same per-field
 * treatment to copying and count checks.
 */
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence
{
	#region Schema Tool auto-generated code

	using System;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD.Module;

	/// <summary>
	///  Item class
	/// </summary>
	public class Item : ItemBase {
		#region Member variable

		/// <summary>
		/// Each element field starts as the instance Create builds. Read passes these fields by ref
		/// to SetDataElement, and CopyTo assigns copies over them, so a reference taken from an
		/// accessor earlier may no longer be the object this item writes.
		/// </summary>
		SH m_CodeValue;
		SH m_CodingSchemeDesignator;
		SH m_CodingSchemeVersion;
		LO m_CodeMeaning;
		CS m_ContextIdentifier;
		CS m_MappingResource;
		DT m_ContextGroupVersion;
		CS m_ContextGroupExtensionFlag;
		DT m_ContextGroupLocalVersion;
		UI m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// Unlike the element fields, this collection is emitted through its own Write rather than
		/// outputMsg.Add. It is read through its own Read.
		/// </summary>
		ProtocolContextSequence.Collection m_ProtocolContextSequence;

		#endregion

		#region Accessor routines

		#region (0008,0100) VR=SH VM=1 Code Value



		/// <summary>
		/// type 1
		/// 
		/// </summary>
		public SH CodeValue {
			get { return m_CodeValue; }
		}

		/// <summary>
		/// Set 'Code Value'.
		/// </summary>
		public void Set_CodeValue(string value) {
			// Empty drops any existing values and Count = 1 leaves a single slot, which index 0
			// then fills. An element that held two values ends up holding only this one, and the
			// string is stored unchecked.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Get first 'Code Value'.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) {
			// This overload returns defaultValue on an empty element instead of throwing, which
			// suits attributes that may be absent after Read.
			if (m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}

		/// <summary>
		/// Get first 'Code Value'.
		/// </summary>
		public string GetFirst_CodeValue() {
			// This overload requires at least one value and throws ApplicationException when Count
			// is 0, so call it only where the attribute must be present.
			if (m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		#endregion

		#region (0008,0102) VR=SH VM=1 Coding Scheme Designator



		/// <summary>
		/// type 1
		/// 
		/// </summary>
		public SH CodingSchemeDesignator {
			get { return m_CodingSchemeDesignator; }
		}

		/// <summary>
		/// Set 'Coding Scheme Designator'.
		/// </summary>
		public void Set_CodingSchemeDesignator(string value) {
			// Same replace-with-one pattern as Set_CodeValue: earlier values are cleared first.
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		/// <summary>
		/// Get first 'Coding Scheme Designator'.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue) {
			if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// Get first 'Coding Scheme Designator'.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator() {
			// Throws ApplicationException when nothing was set or read for this element.
			if (m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		#endregion

		#region (0008,0103) VR=SH VM=1 Coding Scheme Version



		/// <summary>
		/// type 1
		/// 
		/// </summary>
		public SH CodingSchemeVersion {
			get { return m_CodingSchemeVersion; }
		}

		/// <summary>
		/// Set 'Coding Scheme Version'.
		/// </summary>
		public void Set_CodingSchemeVersion(string value) {
			// Same replace-with-one pattern as Set_CodeValue: earlier values are cleared first.
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		/// <summary>
		/// Get first 'Coding Scheme Version'.
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue) {
			if (m_CodingSchemeVersion.Count == 0) return defaultValue;
			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// Get first 'Coding Scheme Version'.
		/// </summary>
		public string GetFirst_CodingSchemeVersion() {
			if (m_CodingSchemeVersion.Count == 0) throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		#endregion

		#region (0008,0104) VR=LO VM=1 Code Meaning



		/// <summary>
		/// type 1
		/// 
		/// </summary>
		public LO CodeMeaning {
			get { return m_CodeMeaning; }
		}

		/// <summary>
		/// Set 'Code Meaning'.
		/// </summary>
		public void Set_CodeMeaning(string value) {
			// Same replace-with-one pattern as Set_CodeValue. The value goes into an LO element
			// rather than SH.
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		/// <summary>
		/// Get first 'Code Meaning'.
		/// </summary>
		public string GetFirst_CodeMeaning(string defaultValue) {
			if (m_CodeMeaning.Count == 0) return defaultValue;
			return m_CodeMeaning[0];
		}

		/// <summary>
		/// Get first 'Code Meaning'.
		/// </summary>
		public string GetFirst_CodeMeaning() {
			if (m_CodeMeaning.Count == 0) throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		#endregion

		#region (0008,010F) VR=CS VM=1 Context Identifier



		/// <summary>
		/// type 1
		/// 
		/// </summary>
		public CS ContextIdentifier {
			get { return m_ContextIdentifier; }
		}

		/// <summary>
		/// Set 'Context Identifier'.
		/// </summary>
		public void Set_ContextIdentifier(string value) {
			// Same replace-with-one pattern as Set_CodeValue: earlier values are cleared first.
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		/// <summary>
		/// Get first 'Context Identifier'.
		/// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue) {
			if (m_ContextIdentifier.Count == 0) return defaultValue;
			return m_ContextIdentifier[0];
		}

		/// <summary>
		/// Get first 'Context Identifier'.
		/// </summary>
		public string GetFirst_ContextIdentifier() {
			if (m_ContextIdentifier.Count == 0) throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		#endregion

		#region (0008,0105) VR=CS VM=1 Mapping Resource



		/// <summary>
		/// type 1
		/// 
		/// </summary>
		public CS MappingResource {
			get { return m_MappingResource; }
		}

		/// <summary>
		/// Set 'Mapping Resource'.
		/// </summary>
		public void Set_MappingResource(string value) {
			// Same replace-with-one pattern as Set_CodeValue: earlier values are cleared first.
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		/// <summary>
		/// Get first 'Mapping Resource'.
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue) {
			if (m_MappingResource.Count == 0) return defaultValue;
			return m_MappingResource[0];
		}

		/// <summary>
		/// Get first 'Mapping Resource'.
		/// </summary>
		public string GetFirst_MappingResource() {
			if (m_MappingResource.Count == 0) throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		#endregion

		#region (0008,0106) VR=DT VM=1 Context Group Version



		/// <summary>
		/// type 1C
		/// 
		/// </summary>
		public DT ContextGroupVersion {
			get { return m_ContextGroupVersion; }
		}

		/// <summary>
		/// Set 'Context Group Version'.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value) {
			// Takes a DicomDateTime rather than a string, but still clears first and keeps exactly
			// one value.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// Get first 'Context Group Version'.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
			// Returns a DicomDateTime, so the default must be of that type too.
			if (m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion[0];
		}

		/// <summary>
		/// Get first 'Context Group Version'.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion() {
			if (m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		#endregion

		#region (0008,010B) VR=CS VM=1 Context Group Extension Flag



		/// <summary>
		/// type 1C
		/// 
		/// </summary>
		public CS ContextGroupExtensionFlag {
			get { return m_ContextGroupExtensionFlag; }
		}

		/// <summary>
		/// Set 'Context Group Extension Flag'.
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value) {
			// Same replace-with-one pattern as Set_CodeValue: earlier values are cleared first.
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		/// <summary>
		/// Get first 'Context Group Extension Flag'.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
			if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// Get first 'Context Group Extension Flag'.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag() {
			if (m_ContextGroupExtensionFlag.Count == 0) throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		#endregion

		#region (0008,0107) VR=DT VM=1 Context Group Local Version



		/// <summary>
		/// type 1C
		/// 
		/// </summary>
		public DT ContextGroupLocalVersion {
			get { return m_ContextGroupLocalVersion; }
		}

		/// <summary>
		/// Set 'Context Group Local Version'.
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value) {
			// Takes a DicomDateTime and keeps exactly one value after clearing the old ones.
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		/// <summary>
		/// Get first 'Context Group Local Version'.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
			// Returns a DicomDateTime, so the default must be of that type too.
			if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// Get first 'Context Group Local Version'.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if (m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		#endregion

		#region (0008,010D) VR=UI VM=1 Context Group Extension Creator UID



		/// <summary>
		/// type 1C
		/// 
		/// </summary>
		public UI ContextGroupExtensionCreatorUID {
			get { return m_ContextGroupExtensionCreatorUID; }
		}

		/// <summary>
		/// Set 'Context Group Extension Creator UID'.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value) {
			// Same replace-with-one pattern as Set_CodeValue, storing into a UI element.
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		/// <summary>
		/// Get first 'Context Group Extension Creator UID'.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Get first 'Context Group Extension Creator UID'.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID() {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}

		#endregion

		#region (0040,0440) VR=SQ VM=1 Protocol Context Sequence



		/// <summary>
		/// 0008,0100 must have exists
		/// 0008,0102 must have exists
		/// 0008,0104 must have exists
		/// type 3
		/// 
		/// </summary>
		public ProtocolContextSequence.Collection ProtocolContextSequence {
			get { return m_ProtocolContextSequence; }
		}

		/// <summary>
		/// Add and Get 'ProtocolContextSequence'.
		/// </summary>
		public ProtocolContextSequence.Item GetAppend_ProtocolContextSequence() {
			// Appends only when the collection is empty, so repeated calls keep returning the same
			// first item. With Count 0, Append makes Count 1 and item [0] is returned. With Count
			// 3, item [0] comes back and nothing is added.
			if (m_ProtocolContextSequence.Count == 0) m_ProtocolContextSequence.Append();
			return m_ProtocolContextSequence[0];
		}

		/// <summary>
		/// Get first 'ProtocolContextSequence'.
		/// </summary>
		public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence() {
			// Throws ApplicationException when the sequence has no items, unlike
			// GetAppend_ProtocolContextSequence, which would create one.
			if (m_ProtocolContextSequence.Count == 0) throw new System.ApplicationException("ProtocolContextSequence is empty");
			return m_ProtocolContextSequence[0];
		}

		/// <summary>
		/// Get first 'ProtocolContextSequence'.
		/// </summary>
		public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence(ProtocolContextSequence.Item defaultValue) {
			// Returns the caller's default on an empty sequence without appending anything.
			if (m_ProtocolContextSequence.Count == 0) return defaultValue;
			return m_ProtocolContextSequence[0];
		}

		#endregion

		#endregion

		#region Constructor and Destructor

		/// <summary>
		/// Item constructor.
		/// </summary>
		public Item() {
			// All fields are built before the constructor returns, so accessors and Set_ methods
			// never see a null field on a fresh item.
			Create();
		}

		/// <summary>
		/// Initialize routine.
		/// </summary>
		private void Create() {
			// The element numbers given here must match the cases in ReadGroup0008, since Read
			// routes incoming elements by those same numbers. Every element is marked Optional,
			// which in DoWrite means it is written only once it holds at least one value.
			m_CodeValue = new SH(new DicomTag(0x08, 0x100));
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(new DicomTag(0x08, 0x102));
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(new DicomTag(0x08, 0x103));
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(new DicomTag(0x08, 0x104));
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(new DicomTag(0x08, 0x10F));
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(new DicomTag(0x08, 0x105));
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(new DicomTag(0x08, 0x106));
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(new DicomTag(0x08, 0x10B));
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(new DicomTag(0x08, 0x107));
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x08, 0x10D));
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
			// The collection's Mandatory is not set here, so DoWrite sees whatever state the
			// collection itself starts with.
			m_ProtocolContextSequence = new ProtocolContextSequence.Collection();
		}

		#endregion

		#region Method

		#region Write method

		/// <summary>
		/// Write this item to outputSq.
		/// </summary>
		public void Write(SQ outputSq) {
			// AddItem appends a new item to outputSq, and the cast to Sequence lets DoWrite fill
			// it. Each Write call adds a separate item, so calling it twice writes this item
			// twice.
			Sequence postData = (Sequence) outputSq.AddItem();
			DoWrite(postData);
		}

		#endregion

		#region Dump method

		/// <summary>
		/// This function dumps this item.
		/// </summary>
		public string Dump(string margin) {
			return "Unimplemented";
		}

		#endregion


		#region Copy method

		/// <summary>
		/// Copy to
		/// </summary>
		public Item CopyTo(Item to) {
			// Every field of the target is replaced by the result of the matching element's Copy.
			// The target's previous element objects are dropped, and a null target fails on this
			// first assignment.
			to.m_CodeValue = (SH) m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH) m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH) m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO) m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS) m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS) m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT) m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS) m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT) m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI) m_ContextGroupExtensionCreatorUID.Copy();
			// The nested collection is copied through its own Copy, and the result is assigned
			// without a cast.
			to.m_ProtocolContextSequence = m_ProtocolContextSequence.Copy();
			return to;
		}

		/// <summary>
		/// Copy method
		/// </summary>
		public object Copy() {
			// The new Item first runs Create, then CopyTo overwrites all of the fields it just
			// built.
			return CopyTo(new Item());
		}

		#endregion

		#region DoWrite method

		/// <summary>
		/// This method is assist method for Write method.
		/// </summary>
		public void DoWrite(Sequence outputMsg) {
			// Each field goes through the same two checks. DontSend always skips it, and ReqEmpty
			// writes it even with no values. Any other state writes it only when Count > 0, so an
			// Optional element with Count 0 is left out and one with Count 1 is added. Add is
			// called with Sequence.DupFlag.Replace.
			if (m_CodeValue.Mandatory != Mandatories.DontSend) {
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend) {
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0) outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			}
			// The nested sequence follows the same rules, but it writes itself into outputMsg
			// instead of being passed to Add.
			if (m_ProtocolContextSequence.Mandatory != Mandatories.DontSend) {
				if (m_ProtocolContextSequence.Mandatory == Mandatories.ReqEmpty || m_ProtocolContextSequence.Count > 0) m_ProtocolContextSequence.Write(outputMsg);
			}
		}
		#endregion

		#region Read method

		/// <summary>
		/// Read calls this only for group 0x08, so only the element number is switched on here.
		/// Elements with any other number in this group are ignored and leave the fields unchanged.
		/// </summary>
		private void ReadGroup0008(Group group) {
			foreach (DataElementBase d in group) {
				ushort element = d.Tag.Element;
				switch (element) {
					case 0x100: {
						// The Type array lists the element type accepted for this tag and is
						// passed with the field by ref to SetDataElement.
						Type[] type = {typeof (SH)};
						SetDataElement(ref m_CodeValue, d, type);
						break;
					}
					case 0x102: {
						Type[] type = {typeof (SH)};
						SetDataElement(ref m_CodingSchemeDesignator, d, type);
						break;
					}
					case 0x103: {
						Type[] type = {typeof (SH)};
						SetDataElement(ref m_CodingSchemeVersion, d, type);
						break;
					}
					case 0x104: {
						Type[] type = {typeof (LO)};
						SetDataElement(ref m_CodeMeaning, d, type);
						break;
					}
					case 0x10F: {
						Type[] type = {typeof (CS)};
						SetDataElement(ref m_ContextIdentifier, d, type);
						break;
					}
					case 0x105: {
						Type[] type = {typeof (CS)};
						SetDataElement(ref m_MappingResource, d, type);
						break;
					}
					// The date-time elements accept DT here, matching the DT fields built in
					// Create.
					case 0x106: {
						Type[] type = {typeof (DT)};
						SetDataElement(ref m_ContextGroupVersion, d, type);
						break;
					}
					case 0x10B: {
						Type[] type = {typeof (CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, d, type);
						break;
					}
					case 0x107: {
						Type[] type = {typeof (DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, d, type);
						break;
					}
					case 0x10D: {
						Type[] type = {typeof (UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, d, type);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Read calls this only for group 0x40. Only element 0x440 is used, and only when it
		/// arrived as an SQ; an element with that number in any other form is ignored.
		/// </summary>
		private void ReadGroup0040(Group group) {
			foreach (DataElementBase d in group) {
				ushort element = d.Tag.Element;
				switch (element) {
					case 0x440: {
						// The nested collection parses the SQ itself, so its items are built by
						// ProtocolContextSequence code rather than here.
						if (d is SQ) m_ProtocolContextSequence.Read((SQ) d);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Read
		/// </summary>
		public void Read(Sequence inputMsg) {
			// Groups other than 0x08 and 0x40 are skipped. Read never clears the fields first, so
			// attributes missing from inputMsg keep the values they had before the call.
			foreach (Group g in inputMsg) {
				switch (g.GroupNumber) {
					case 0x08: {
						ReadGroup0008(g);
						break;
					}
					case 0x40: {
						ReadGroup0040(g);
						break;
					}
				}
			}
		}

		#endregion

		#region Validate method

		/// <summary>
		/// Validate count, etc
		/// </summary>
		public void Validate() {
			// Each element checks its own value count, in declaration order. The nested collection
			// is validated last through its own Validate.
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
			m_ProtocolContextSequence.Validate();
		}

		#endregion


		#endregion
	}

	#endregion
}

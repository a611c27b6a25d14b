/*
 * Holds the ten coded-entry data elements of one sequence item, lets callers set and read each as
 * a single value, and moves them to and from sequence messages. The constructor calls Create,
 * which builds every element with its DicomTag and marks it Optional, so the accessors always have
 * an instance to work on. Read walks the groups of an input message and passes group 0x0008 to
 * ReadGroup0008, which routes each element by its element number into the matching field. Write
 * adds a new item to an output sequence, and DoWrite fills it under the Mandatory rules of each
 * element. CopyTo and Copy put each element's Copy result into another Item.
 */
namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ReferringPhysicianIdentificationSequence.PersonIdentificationCodeSequence
{
	using System;
	using LorbeRio.Common.Lib;
	using LorbeRio.Common.Lib.IOD;
	using LorbeRio.Common.Lib.IOD.Module;
	using LorbeRio.Common.Lib.DataElement;

	/// <summary>
	/// Every field below is assigned in Create, which the constructor runs, so the properties and
	/// accessors can use the fields without a null check on a newly built Item.
	/// </summary>
	public class Item : ItemBase
	{
		#region Data Elements
		#region CodeValue
		/// <summary>
		/// Each element follows one pattern: a private field, a read-only property exposing the
		/// element instance, a Set_ method that stores exactly one value, and two GetFirst_ readers
		/// that differ only in how they handle an empty element.
		/// </summary>
		private SH m_CodeValue;
		public SH CodeValue { get {return m_CodeValue;} }
		/// <summary>
		/// Empty is called before Count is set to 1, so any earlier values are dropped and slot 0
		/// exists before it is written; an element holding two values ends up holding only the one
		/// passed here.
		/// </summary>
		public void Set_CodeValue(string value) { m_CodeValue.Empty();m_CodeValue.Count = 1;m_CodeValue[0] = value;}
		/// <summary>
		/// Falls back to defaultValue only when Count is 0; if several values are held, the first
		/// one is returned and the rest are ignored.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) { return (m_CodeValue.Count == 0 )? defaultValue : m_CodeValue[0]; }
		/// <summary>
		/// For callers that need a value to be present: an empty element raises an
		/// ApplicationException whose message names the element, rather than returning a default.
		/// </summary>
		public string GetFirst_CodeValue() { if (m_CodeValue.Count == 0 ) {throw new System.ApplicationException("CodeValue is empty");} return m_CodeValue[0]; }
		#endregion
		#region CodingSchemeDesignator
		private SH m_CodingSchemeDesignator;
		public SH CodingSchemeDesignator { get {return m_CodingSchemeDesignator;} }
		public void Set_CodingSchemeDesignator(string value) { m_CodingSchemeDesignator.Empty();m_CodingSchemeDesignator.Count = 1;m_CodingSchemeDesignator[0] = value;}
		public string GetFirst_CodingSchemeDesignator(string defaultValue) { return (m_CodingSchemeDesignator.Count == 0 )? defaultValue : m_CodingSchemeDesignator[0]; }
		public string GetFirst_CodingSchemeDesignator() { if (m_CodingSchemeDesignator.Count == 0 ) {throw new System.ApplicationException("CodingSchemeDesignator is empty");} return m_CodingSchemeDesignator[0]; }
		#endregion
		#region CodingSchemeVersion
		private SH m_CodingSchemeVersion;
		public SH CodingSchemeVersion { get {return m_CodingSchemeVersion;} }
		public void Set_CodingSchemeVersion(string value) { m_CodingSchemeVersion.Empty();m_CodingSchemeVersion.Count = 1;m_CodingSchemeVersion[0] = value;}
		public string GetFirst_CodingSchemeVersion(string defaultValue) { return (m_CodingSchemeVersion.Count == 0 )? defaultValue : m_CodingSchemeVersion[0]; }
		public string GetFirst_CodingSchemeVersion() { if (m_CodingSchemeVersion.Count == 0 ) {throw new System.ApplicationException("CodingSchemeVersion is empty");} return m_CodingSchemeVersion[0]; }
		#endregion
		#region CodeMeaning
		/// <summary>
		/// Same pattern as the SH elements, but stored in an LO element.
		/// </summary>
		private LO m_CodeMeaning;
		public LO CodeMeaning { get {return m_CodeMeaning;} }
		public void Set_CodeMeaning(string value) { m_CodeMeaning.Empty();m_CodeMeaning.Count = 1;m_CodeMeaning[0] = value;}
		public string GetFirst_CodeMeaning(string defaultValue) { return (m_CodeMeaning.Count == 0 )? defaultValue : m_CodeMeaning[0]; }
		public string GetFirst_CodeMeaning() { if (m_CodeMeaning.Count == 0 ) {throw new System.ApplicationException("CodeMeaning is empty");} return m_CodeMeaning[0]; }
		#endregion
		#region ContextIdentifier
		private CS m_ContextIdentifier;
		public CS ContextIdentifier { get {return m_ContextIdentifier;} }
		public void Set_ContextIdentifier(string value) { m_ContextIdentifier.Empty();m_ContextIdentifier.Count = 1;m_ContextIdentifier[0] = value;}
		public string GetFirst_ContextIdentifier(string defaultValue) { return (m_ContextIdentifier.Count == 0 )? defaultValue : m_ContextIdentifier[0]; }
		public string GetFirst_ContextIdentifier() { if (m_ContextIdentifier.Count == 0 ) {throw new System.ApplicationException("ContextIdentifier is empty");} return m_ContextIdentifier[0]; }
		#endregion
		#region MappingResource
		private CS m_MappingResource;
		public CS MappingResource { get {return m_MappingResource;} }
		public void Set_MappingResource(string value) { m_MappingResource.Empty();m_MappingResource.Count = 1;m_MappingResource[0] = value;}
		public string GetFirst_MappingResource(string defaultValue) { return (m_MappingResource.Count == 0 )? defaultValue : m_MappingResource[0]; }
		public string GetFirst_MappingResource() { if (m_MappingResource.Count == 0 ) {throw new System.ApplicationException("MappingResource is empty");} return m_MappingResource[0]; }
		#endregion
		#region ContextGroupVersion
		/// <summary>
		/// The two DT elements store DicomDateTime values rather than strings, so their Set_ and
		/// GetFirst_ methods take and return DicomDateTime.
		/// </summary>
		private DT m_ContextGroupVersion;
		public DT ContextGroupVersion { get {return m_ContextGroupVersion;} }
		public void Set_ContextGroupVersion(DicomDateTime value) { m_ContextGroupVersion.Empty();m_ContextGroupVersion.Count = 1;m_ContextGroupVersion[0] = value;}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) { return (m_ContextGroupVersion.Count == 0 )? defaultValue : m_ContextGroupVersion[0]; }
		public DicomDateTime GetFirst_ContextGroupVersion() { if (m_ContextGroupVersion.Count == 0 ) {throw new System.ApplicationException("ContextGroupVersion is empty");} return m_ContextGroupVersion[0]; }
		#endregion
		#region ContextGroupExtensionFlag
		private CS m_ContextGroupExtensionFlag;
		public CS ContextGroupExtensionFlag { get {return m_ContextGroupExtensionFlag;} }
		public void Set_ContextGroupExtensionFlag(string value) { m_ContextGroupExtensionFlag.Empty();m_ContextGroupExtensionFlag.Count = 1;m_ContextGroupExtensionFlag[0] = value;}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) { return (m_ContextGroupExtensionFlag.Count == 0 )? defaultValue : m_ContextGroupExtensionFlag[0]; }
		public string GetFirst_ContextGroupExtensionFlag() { if (m_ContextGroupExtensionFlag.Count == 0 ) {throw new System.ApplicationException("ContextGroupExtensionFlag is empty");} return m_ContextGroupExtensionFlag[0]; }
		#endregion
		#region ContextGroupLocalVersion
		private DT m_ContextGroupLocalVersion;
		public DT ContextGroupLocalVersion { get {return m_ContextGroupLocalVersion;} }
		public void Set_ContextGroupLocalVersion(DicomDateTime value) { m_ContextGroupLocalVersion.Empty();m_ContextGroupLocalVersion.Count = 1;m_ContextGroupLocalVersion[0] = value;}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) { return (m_ContextGroupLocalVersion.Count == 0 )? defaultValue : m_ContextGroupLocalVersion[0]; }
		public DicomDateTime GetFirst_ContextGroupLocalVersion() { if (m_ContextGroupLocalVersion.Count == 0 ) {throw new System.ApplicationException("ContextGroupLocalVersion is empty");} return m_ContextGroupLocalVersion[0]; }
		#endregion
		#region ContextGroupExtensionCreatorUID
		private UI m_ContextGroupExtensionCreatorUID;
		public UI ContextGroupExtensionCreatorUID { get {return m_ContextGroupExtensionCreatorUID;} }
		public void Set_ContextGroupExtensionCreatorUID(string value) { m_ContextGroupExtensionCreatorUID.Empty();m_ContextGroupExtensionCreatorUID.Count = 1;m_ContextGroupExtensionCreatorUID[0] = value;}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) { return (m_ContextGroupExtensionCreatorUID.Count == 0 )? defaultValue : m_ContextGroupExtensionCreatorUID[0]; }
		public string GetFirst_ContextGroupExtensionCreatorUID() { if (m_ContextGroupExtensionCreatorUID.Count == 0 ) {throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");} return m_ContextGroupExtensionCreatorUID[0]; }
		#endregion
		#endregion
		#region Constructor

		/// <summary>
		/// Construction only builds the empty elements; no values are set until a Set_ method, Read
		/// or CopyTo runs.
		/// </summary>
		public Item ()
		{
			Create ();
		}
		#endregion
		#region Instance Variables
		#endregion
		#region Methods
		/// <summary>
		/// Each element receives its DicomTag here, which is what it carries when DoWrite adds it
		/// to a message. Because all ten are marked Optional, DoWrite writes an element only once
		/// it holds a value, unless a caller changes Mandatory afterwards.
		/// </summary>
		private void Create ()
		{
			m_CodeValue = new SH (DicomTag.CodeValue);
			m_CodeValue.Mandatory = Mandatories.Optional;

			m_CodingSchemeDesignator = new SH (DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new SH (DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_CodeMeaning = new LO (DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			m_ContextIdentifier = new CS (DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			m_MappingResource = new CS (DicomTag.MappingResource);
			m_MappingResource.Mandatory = Mandatories.Optional;

			m_ContextGroupVersion = new DT (DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionFlag = new CS (DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			m_ContextGroupLocalVersion = new DT (DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new UI (DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Every call appends a fresh item to outputSq, so writing the same Item twice yields two
		/// items in the sequence.
		/// </summary>
		public void Write (SQ outputSq)
		{
			Sequence item = outputSq.AddItem ();
			DoWrite (item);
		}
		public string Dump (string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Overwrites every field of the target with the Copy result of the matching field here,
		/// cast back to the field's type, and returns the same target so Copy can return it
		/// directly. A null target throws at the first assignment.
		/// </summary>
		public Item CopyTo (Item to)
		{
			to.m_CodeValue = (SH) m_CodeValue.Copy ();
			to.m_CodingSchemeDesignator = (SH) m_CodingSchemeDesignator.Copy ();
			to.m_CodingSchemeVersion = (SH) m_CodingSchemeVersion.Copy ();
			to.m_CodeMeaning = (LO) m_CodeMeaning.Copy ();
			to.m_ContextIdentifier = (CS) m_ContextIdentifier.Copy ();
			to.m_MappingResource = (CS) m_MappingResource.Copy ();
			to.m_ContextGroupVersion = (DT) m_ContextGroupVersion.Copy ();
			to.m_ContextGroupExtensionFlag = (CS) m_ContextGroupExtensionFlag.Copy ();
			to.m_ContextGroupLocalVersion = (DT) m_ContextGroupLocalVersion.Copy ();
			to.m_ContextGroupExtensionCreatorUID = (UI) m_ContextGroupExtensionCreatorUID.Copy ();
			return to;
		}

		/// <summary>
		/// The new Item's own Create output is replaced field by field in CopyTo; the result is
		/// typed object, so callers must cast it back to Item.
		/// </summary>
		public object Copy ()
		{
			return CopyTo (new Item ());
		}

		/// <summary>
		/// Rule applied to each element in turn: DontSend always leaves it out; otherwise it is
		/// added if it holds at least one value, or if it is marked ReqEmpty even with no values.
		/// With the Optional setting from Create, an element with Count 0 is skipped and one with
		/// Count 1 is added.
		/// </summary>
		public void DoWrite (Sequence  outputMsg)
		{
			// Elements are added in field order, not element-number order; ContextIdentifier
			// (0x010f, per ReadGroup0008) goes in before MappingResource (0x0105).
			if (m_CodeValue.Mandatory != Mandatories.DontSend) {
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) {
					// Every element is added with DupFlag.Replace; any handling of an element
					// already in the message is left to Sequence.Add.
					outputMsg.Add (m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) {
					outputMsg.Add (m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) {
					outputMsg.Add (m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) {
					outputMsg.Add (m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) {
					outputMsg.Add (m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend) {
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0) {
					outputMsg.Add (m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) {
					outputMsg.Add (m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) {
					outputMsg.Add (m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) {
					outputMsg.Add (m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) {
					outputMsg.Add (m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Dispatches each element of group 0x0008 to its field by element number, passing the
		/// field by ref with the one type accepted for it, so SetDataElement can assign a new
		/// instance to the field. Element numbers not listed fall through the switch and are
		/// ignored. For example, element 0x0104 goes to m_CodeMeaning with LO as the accepted type.
		/// </summary>
		void ReadGroup0008 (Group group)
		{
			foreach (DataElementBase dataElement in group) {
				ushort element = dataElement.Tag.Element;
				Type[] types;
				switch (element) {
					case 0x0100:
						types = new Type[]{typeof(SH)};
						SetDataElement (ref m_CodeValue, dataElement, types);
						break;

					case 0x0102:
						types = new Type[]{typeof(SH)};
						SetDataElement (ref m_CodingSchemeDesignator, dataElement, types);
						break;

					case 0x0103:
						types = new Type[]{typeof(SH)};
						SetDataElement (ref m_CodingSchemeVersion, dataElement, types);
						break;

					case 0x0104:
						types = new Type[]{typeof(LO)};
						SetDataElement (ref m_CodeMeaning, dataElement, types);
						break;

					// Cases are matched by value, so this one sitting out of numeric order between
					// 0x0104 and 0x0105 has no effect on dispatch.
					case 0x010f:
						types = new Type[]{typeof(CS)};
						SetDataElement (ref m_ContextIdentifier, dataElement, types);
						break;

					case 0x0105:
						types = new Type[]{typeof(CS)};
						SetDataElement (ref m_MappingResource, dataElement, types);
						break;

					case 0x0106:
						types = new Type[]{typeof(DT)};
						SetDataElement (ref m_ContextGroupVersion, dataElement, types);
						break;

					case 0x010b:
						types = new Type[]{typeof(CS)};
						SetDataElement (ref m_ContextGroupExtensionFlag, dataElement, types);
						break;

					case 0x0107:
						types = new Type[]{typeof(DT)};
						SetDataElement (ref m_ContextGroupLocalVersion, dataElement, types);
						break;

					case 0x010d:
						types = new Type[]{typeof(UI)};
						SetDataElement (ref m_ContextGroupExtensionCreatorUID, dataElement, types);
						break;
				}
			}
		}

		/// <summary>
		/// Only group 0x0008 is read; any other group is skipped. Fields are not emptied first, so
		/// reading into an Item that already holds values leaves every element absent from the
		/// message as it was.
		/// </summary>
		public void Read (Sequence inputMsg)
		{
			foreach (Group group in inputMsg) {
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber) {
					case 0x0008:
						ReadGroup0008 (group);
						break;
				}
			}
		}

		/// <summary>
		/// Calls ValidateCount on each of the ten elements in field order; which counts are
		/// accepted, and what happens when a count is out of range, is decided by the element
		/// classes.
		/// </summary>
		public void Validate ()
		{
			m_CodeValue.ValidateCount ();
			m_CodingSchemeDesignator.ValidateCount ();
			m_CodingSchemeVersion.ValidateCount ();
			m_CodeMeaning.ValidateCount ();
			m_ContextIdentifier.ValidateCount ();
			m_MappingResource.ValidateCount ();
			m_ContextGroupVersion.ValidateCount ();
			m_ContextGroupExtensionFlag.ValidateCount ();
			m_ContextGroupLocalVersion.ValidateCount ();
			m_ContextGroupExtensionCreatorUID.ValidateCount ();
	}
		#endregion
	}
}

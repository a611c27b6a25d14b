/*
 * Holds one item of a coded-entry sequence as ten typed data elements, all in group 0x0008, and
 * moves them between this object and a sequence of data elements. The constructor builds every
 * element through Create, and the per-field setters and getters then read or replace the first
 * value. Read walks an incoming sequence group by group and hands each known element to
 * SetDataElement. Write appends a new item to an SQ element and fills it through DoWrite, which
 * decides per element whether it is emitted. CopyTo and Copy duplicate every element into another
 * item, and Validate asks each element to check its value count.
 */
using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
	/// <summary>
	/// Serialization helpers such as SetDataElement come from ItemBase; this class only maps its
	/// ten fields onto tags and value types.
	/// </summary>
	public class Item : Lib.IOD.Module.ItemBase
	{
		/// <summary>
		/// Each field is created in Create with its full group-and-element tag, so none is null
		/// once the constructor returns; Read and CopyTo may later swap in other instances.
		/// </summary>
		private SH m_CodeValue;			//				(0008,0100)	1		SH			Code Value
		private SH m_CodingSchemeDesignator;			//				(0008,0102)	1		SH			Coding Scheme Designator
		private SH m_CodingSchemeVersion;			//				(0008,0103)	1C		SH			Coding Scheme Version
		private LO m_CodeMeaning;			//				(0008,0104)	1		LO			Code Meaning
		private CS m_ContextIdentifier;			//				(0008,010F)	1		CS			Context Identifier
		private CS m_MappingResource;			//				(0008,0105)	1C		CS			Mapping Resource
		private DT m_ContextGroupVersion;			//				(0008,0106)	1		DT			Context Group Version
		private CS m_ContextGroupExtensionFlag;			//				(0008,010B)	1C		CS			Context Group Extension Flag
		private DT m_ContextGroupLocalVersion;			//				(0008,0107)	1C		DT			Context Group Local Version
		private UI m_ContextGroupExtensionCreatorUID;			//				(0008,010D)	1C		UI			Context Group Extension Creator UID

		public SH CodeValue {
			get { return m_CodeValue; }
		}
		/// <summary>
		/// Empty then Count = 1 drops whatever values were read or set before, so the element ends
		/// with one slot that the indexer fills. For example, an element read with two values holds
		/// only the new one afterwards.
		/// </summary>
		public void Set_CodeValue (string value) {
			m_CodeValue.Empty ();
			m_CodeValue.Count = 1;
			m_CodeValue [0] = value;
		}
		/// <summary>
		/// Returns the caller's default instead of failing when no value is present. For example,
		/// GetFirst_CodeValue("none") on a fresh item returns "none", because Create leaves Count
		/// at zero.
		/// </summary>
		public string GetFirst_CodeValue (string defaultValue) {
			if (m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue [0];
		}
		/// <summary>
		/// Strict variant: with zero values it throws ApplicationException naming the field, so use
		/// it only where the value must already have been set or read.
		/// </summary>
		public string GetFirst_CodeValue () {
			if (m_CodeValue.Count == 0) throw new ApplicationException ("CodeValue is empty");
			return m_CodeValue [0];
		}
		public SH CodingSchemeDesignator {
			get { return m_CodingSchemeDesignator; }
		}
		public void Set_CodingSchemeDesignator (string value) {
			m_CodingSchemeDesignator.Empty ();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator [0] = value;
		}
		public string GetFirst_CodingSchemeDesignator (string defaultValue) {
			if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return m_CodingSchemeDesignator [0];
		}
		public string GetFirst_CodingSchemeDesignator () {
			if (m_CodingSchemeDesignator.Count == 0) throw new ApplicationException ("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator [0];
		}
		public SH CodingSchemeVersion {
			get { return m_CodingSchemeVersion; }
		}
		public void Set_CodingSchemeVersion (string value) {
			m_CodingSchemeVersion.Empty ();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion [0] = value;
		}
		public string GetFirst_CodingSchemeVersion (string defaultValue) {
			if (m_CodingSchemeVersion.Count == 0) return defaultValue;
			return m_CodingSchemeVersion [0];
		}
		public string GetFirst_CodingSchemeVersion () {
			if (m_CodingSchemeVersion.Count == 0) throw new ApplicationException ("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion [0];
		}
		public LO CodeMeaning {
			get { return m_CodeMeaning; }
		}
		public void Set_CodeMeaning (string value) {
			m_CodeMeaning.Empty ();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning [0] = value;
		}
		public string GetFirst_CodeMeaning (string defaultValue) {
			if (m_CodeMeaning.Count == 0) return defaultValue;
			return m_CodeMeaning [0];
		}
		public string GetFirst_CodeMeaning () {
			if (m_CodeMeaning.Count == 0) throw new ApplicationException ("CodeMeaning is empty");
			return m_CodeMeaning [0];
		}
		public CS ContextIdentifier {
			get { return m_ContextIdentifier; }
		}
		public void Set_ContextIdentifier (string value) {
			m_ContextIdentifier.Empty ();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier [0] = value;
		}
		public string GetFirst_ContextIdentifier (string defaultValue) {
			if (m_ContextIdentifier.Count == 0) return defaultValue;
			return m_ContextIdentifier [0];
		}
		public string GetFirst_ContextIdentifier () {
			if (m_ContextIdentifier.Count == 0) throw new ApplicationException ("ContextIdentifier is empty");
			return m_ContextIdentifier [0];
		}
		public CS MappingResource {
			get { return m_MappingResource; }
		}
		public void Set_MappingResource (string value) {
			m_MappingResource.Empty ();
			m_MappingResource.Count = 1;
			m_MappingResource [0] = value;
		}
		public string GetFirst_MappingResource (string defaultValue) {
			if (m_MappingResource.Count == 0) return defaultValue;
			return m_MappingResource [0];
		}
		public string GetFirst_MappingResource () {
			if (m_MappingResource.Count == 0) throw new ApplicationException ("MappingResource is empty");
			return m_MappingResource [0];
		}
		public DT ContextGroupVersion {
			get { return m_ContextGroupVersion; }
		}
		/// <summary>
		/// DT fields take and return DicomDateTime rather than string, unlike the SH, LO, CS and UI
		/// fields; the clear-then-set order is the same as in the string setters.
		/// </summary>
		public void Set_ContextGroupVersion (DicomDateTime value) {
			m_ContextGroupVersion.Empty ();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion [0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion (DicomDateTime defaultValue) {
			if (m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion [0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion () {
			if (m_ContextGroupVersion.Count == 0) throw new ApplicationException ("ContextGroupVersion is empty");
			return m_ContextGroupVersion [0];
		}
		public CS ContextGroupExtensionFlag {
			get { return m_ContextGroupExtensionFlag; }
		}
		public void Set_ContextGroupExtensionFlag (string value) {
			m_ContextGroupExtensionFlag.Empty ();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag [0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag (string defaultValue) {
			if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return m_ContextGroupExtensionFlag [0];
		}
		public string GetFirst_ContextGroupExtensionFlag () {
			if (m_ContextGroupExtensionFlag.Count == 0) throw new ApplicationException ("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag [0];
		}
		public DT ContextGroupLocalVersion {
			get { return m_ContextGroupLocalVersion; }
		}
		public void Set_ContextGroupLocalVersion (DicomDateTime value) {
			m_ContextGroupLocalVersion.Empty ();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion [0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion (DicomDateTime defaultValue) {
			if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return m_ContextGroupLocalVersion [0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion () {
			if (m_ContextGroupLocalVersion.Count == 0) throw new ApplicationException ("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion [0];
		}
		public UI ContextGroupExtensionCreatorUID {
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		public void Set_ContextGroupExtensionCreatorUID (string value) {
			m_ContextGroupExtensionCreatorUID.Empty ();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID [0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID (string defaultValue) {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return m_ContextGroupExtensionCreatorUID [0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID () {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new ApplicationException ("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID [0];
		}

		/// <summary>
		/// The constructor relies on Create, so every accessor and DoWrite can touch the fields
		/// without null checks.
		/// </summary>
		public Item ()
		{
			Create ();
		}

		/// <summary>
		/// Each tag packs group and element into one number: 0x00080100 is group 0x0008 and element
		/// 0x0100, the same element number ReadGroup0008 switches on. Every element starts as
		/// Optional, which makes DoWrite leave it out until it gets a value.
		/// </summary>
		private void Create () {
			m_CodeValue = new SH (0x00080100);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH (0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH (0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO (0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS (0x0008010f);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS (0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT (0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS (0x0008010b);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT (0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI (0x0008010d);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Each call adds a fresh item to outputSq before filling it, so writing the same object
		/// twice produces two items.
		/// </summary>
		public void Write (SQ outputSq) {
			Lib.DataElement.Sequence outItem = outputSq.AddItem ();
			DoWrite (outItem);
		}

		public string Dump (string margin) {
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces every field of the target with a copy of this item's element, so later changes
		/// to one item's elements do not reach the other through shared instances. The casts
		/// require Copy on each element to return the same value type. The target is returned so
		/// calls can be chained.
		/// </summary>
		public Item CopyTo (Item to) {
			to.m_CodeValue = (SH) (m_CodeValue.Copy ());
			to.m_CodingSchemeDesignator = (SH) (m_CodingSchemeDesignator.Copy ());
			to.m_CodingSchemeVersion = (SH) (m_CodingSchemeVersion.Copy ());
			to.m_CodeMeaning = (LO) (m_CodeMeaning.Copy ());
			to.m_ContextIdentifier = (CS) (m_ContextIdentifier.Copy ());
			to.m_MappingResource = (CS) (m_MappingResource.Copy ());
			to.m_ContextGroupVersion = (DT) (m_ContextGroupVersion.Copy ());
			to.m_ContextGroupExtensionFlag = (CS) (m_ContextGroupExtensionFlag.Copy ());
			to.m_ContextGroupLocalVersion = (DT) (m_ContextGroupLocalVersion.Copy ());
			to.m_ContextGroupExtensionCreatorUID = (UI) (m_ContextGroupExtensionCreatorUID.Copy ());
			return to;
		}

		/// <summary>
		/// The new Item first runs Create, and CopyTo then overwrites all ten elements it made.
		/// </summary>
		public object Copy () {
			return CopyTo (new Item ());
		}

		/// <summary>
		/// Each element goes through the same two tests. DontSend always suppresses it. ReqEmpty
		/// writes it even with zero values. Any other setting writes it only when it holds at least
		/// one value. For example, with the Optional settings from Create and only Set_CodeValue
		/// called, just CodeValue reaches outputMsg. Every Add passes DupFlag.Replace.
		/// </summary>
		public void DoWrite (Lib.DataElement.Sequence outputMsg) {
			if (m_CodeValue.Mandatory != Mandatories.DontSend) {
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) {
					outputMsg.Add (m_CodeValue, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) {
					outputMsg.Add (m_CodingSchemeDesignator, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) {
					outputMsg.Add (m_CodingSchemeVersion, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) {
					outputMsg.Add (m_CodeMeaning, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) {
					outputMsg.Add (m_ContextIdentifier, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend) {
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0) {
					outputMsg.Add (m_MappingResource, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) {
					outputMsg.Add (m_ContextGroupVersion, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) {
					outputMsg.Add (m_ContextGroupExtensionFlag, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) {
					outputMsg.Add (m_ContextGroupLocalVersion, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) {
					outputMsg.Add (m_ContextGroupExtensionCreatorUID, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Element numbers are the low 16 bits of the tag. The switch has no default, so any
		/// element this item does not declare is ignored.
		/// </summary>
		private void ReadGroup0008 (LorbeRio.Common.Lib.DataElement.Group group) {
			foreach (Lib.DataElement.DataElementBase dataElement in group) {
				ushort element = dataElement.Tag.Element;
				switch (element) {
				case 0x00000100: // CodeValue
				{
					// The allowed-type list has one entry for every field here, namely the value
					// type the field is declared with.
					Type [] types = {typeof (SH)};
					// The field is passed by ref so SetDataElement can put a different element
					// instance into it rather than only change the existing one.
					SetDataElement (ref m_CodeValue, dataElement, types);
				}
					break;
				case 0x00000102: // CodingSchemeDesignator
				{
					Type [] types = {typeof (SH)};
					SetDataElement (ref m_CodingSchemeDesignator, dataElement, types);
				}
					break;
				case 0x00000103: // CodingSchemeVersion
				{
					Type [] types = {typeof (SH)};
					SetDataElement (ref m_CodingSchemeVersion, dataElement, types);
				}
					break;
				case 0x00000104: // CodeMeaning
				{
					Type [] types = {typeof (LO)};
					SetDataElement (ref m_CodeMeaning, dataElement, types);
				}
					break;
				case 0x0000010f: // ContextIdentifier
				{
					Type [] types = {typeof (CS)};
					SetDataElement (ref m_ContextIdentifier, dataElement, types);
				}
					break;
				case 0x00000105: // MappingResource
				{
					Type [] types = {typeof (CS)};
					SetDataElement (ref m_MappingResource, dataElement, types);
				}
					break;
				case 0x00000106: // ContextGroupVersion
				{
					Type [] types = {typeof (DT)};
					SetDataElement (ref m_ContextGroupVersion, dataElement, types);
				}
					break;
				case 0x0000010b: // ContextGroupExtensionFlag
				{
					Type [] types = {typeof (CS)};
					SetDataElement (ref m_ContextGroupExtensionFlag, dataElement, types);
				}
					break;
				case 0x00000107: // ContextGroupLocalVersion
				{
					Type [] types = {typeof (DT)};
					SetDataElement (ref m_ContextGroupLocalVersion, dataElement, types);
				}
					break;
				case 0x0000010d: // ContextGroupExtensionCreatorUID
				{
					Type [] types = {typeof (UI)};
					SetDataElement (ref m_ContextGroupExtensionCreatorUID, dataElement, types);
				}
					break;
				}
			}
		}

		/// <summary>
		/// Only group 0x0008 is dispatched. Elements in any other group of the input are skipped,
		/// and fields with no matching element keep their current values. A field read earlier
		/// therefore is not cleared by reading a message that lacks it.
		/// </summary>
		public void Read (Lib.DataElement.Sequence inputMsg) {
			foreach (Lib.DataElement.Group group in inputMsg) {
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber) {
				case 0x0008:
					ReadGroup0008 (group);
					break;
				}
			}
		}

		/// <summary>
		/// The count checks run in declaration order. If one of them throws, the fields after it
		/// are not checked.
		/// </summary>
		public void Validate () {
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
	}
}

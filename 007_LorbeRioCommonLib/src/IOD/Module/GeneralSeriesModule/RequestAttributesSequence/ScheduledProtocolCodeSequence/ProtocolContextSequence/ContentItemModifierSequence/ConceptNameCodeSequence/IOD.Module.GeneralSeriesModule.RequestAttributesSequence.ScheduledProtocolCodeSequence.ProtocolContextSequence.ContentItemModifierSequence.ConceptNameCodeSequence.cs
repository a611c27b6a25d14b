/*
 * Maps one coded entry to and from DICOM data elements: Item holds ten elements from group 0x0008,
 * each with a setter and two first-value getters, and Collection keeps an ordered list of Items.
 * Reading runs Collection.Read(SQ), which builds one Item per nested Sequence; Item.Read then
 * passes group 0x0008 to ReadGroup0008, which routes each element by its element number into the
 * matching field. Writing runs the other way: Collection.Write(Sequence) fills a new SQ, each Item
 * adds one SQ item, and DoWrite decides per element from Mandatory and Count whether to emit it.
 * Copy builds clones element by element, and Validate hands each element to its own ValidateCount.
 */
namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence {
	using System;
	using LorbeRio.Logger;
	using LorbeRio.Common.Lib;
	using LorbeRio.Common.Lib.DataElement;
	using LogInfo = LorbeRio.Common.Lib.LogInfo;

	/// <summary>
	/// One entry of the sequence; every field is created in Create, so an Item is usable as soon as
	/// it is constructed.
	/// </summary>
	public class Item : ItemBase {
		/// <summary>
		/// Created in Create with tag 0x00080100 and Optional; the property below returns this same
		/// object, so callers can change its Mandatory or values directly, and ReadGroup0008 may
		/// replace it through a ref argument.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
		public LorbeRio.Common.Lib.DataElement.SH CodeValue { get { return m_CodeValue; } }
		/// <summary>
		/// Every Set_ method follows these three steps: Empty, Count = 1, then slot 0. For example,
		/// Set_CodeValue("A") followed by GetFirst_CodeValue() returns "A".
		/// </summary>
		public void Set_CodeValue(string value) {
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Checks Count rather than the slot, so an element with no values yields defaultValue
		/// instead of an indexer call on an empty element.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) {
			if (m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// Same lookup, but an empty element raises ApplicationException naming the field; use the
		/// defaultValue overload when absence is normal.
		/// </summary>
		public string GetFirst_CodeValue() {
			if (m_CodeValue.Count == 0) {
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}

		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
		public void Set_CodingSchemeDesignator(string value) {
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue) {
			if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator() {
			if (m_CodingSchemeDesignator.Count == 0) {
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}

		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
		public void Set_CodingSchemeVersion(string value) {
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue) {
			if (m_CodingSchemeVersion.Count == 0) return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion() {
			if (m_CodingSchemeVersion.Count == 0) {
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}

		private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning { get { return m_CodeMeaning; } }
		public void Set_CodeMeaning(string value) {
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue) {
			if (m_CodeMeaning.Count == 0) return defaultValue;
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning() {
			if (m_CodeMeaning.Count == 0) {
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}

		private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier { get { return m_ContextIdentifier; } }
		public void Set_ContextIdentifier(string value) {
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue) {
			if (m_ContextIdentifier.Count == 0) return defaultValue;
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier() {
			if (m_ContextIdentifier.Count == 0) {
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}

		private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
		public LorbeRio.Common.Lib.DataElement.CS MappingResource { get { return m_MappingResource; } }
		public void Set_MappingResource(string value) {
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue) {
			if (m_MappingResource.Count == 0) return defaultValue;
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource() {
			if (m_MappingResource.Count == 0) {
				throw new System.ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}

		/// <summary>
		/// The two DT fields take and return DicomDateTime instead of string; otherwise they follow
		/// the same Set_ and GetFirst_ pattern.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
		public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
			if (m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion() {
			if (m_ContextGroupVersion.Count == 0) {
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}

		private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
		public void Set_ContextGroupExtensionFlag(string value) {
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
			if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag() {
			if (m_ContextGroupExtensionFlag.Count == 0) {
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}

		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
		public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
			if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if (m_ContextGroupLocalVersion.Count == 0) {
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}

		private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
		public void Set_ContextGroupExtensionCreatorUID(string value) {
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID() {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) {
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// All element objects are built here, before any setter, getter or Read can reach them.
		/// </summary>
		public Item() {
			Create();
		}

		/// <summary>
		/// Gives each field its tag and marks it Optional. Because of Optional, DoWrite emits only
		/// elements that hold values, unless a caller changes Mandatory through the property.
		/// </summary>
		private void Create() {
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH(new DicomTag(0x00080100));
			m_CodeValue.Mandatory = Mandatories.Optional;

			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH(new DicomTag(0x00080102));
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH(new DicomTag(0x00080103));
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO(new DicomTag(0x00080104));
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x0008010f));
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x00080105));
			m_MappingResource.Mandatory = Mandatories.Optional;

			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT(new DicomTag(0x00080106));
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x0008010b));
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT(new DicomTag(0x00080107));
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI(new DicomTag(0x0008010d));
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// Adds a fresh item to the given SQ and fills it, so each call appends one more item
		/// instead of overwriting an earlier one.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq) {
			LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		public string Dump(string margin) {
			return "Unimplemented";
		}
		/// <summary>
		/// Overwrites every field of the target with a cast copy of this Item's element and returns
		/// the target. Each cast must match the class the field is created with in Create.
		/// </summary>
		public Item CopyTo(Item to) {
			to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH) m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH) m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH) m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO) m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS) m_ContextIdentifier.Copy();
			to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS) m_MappingResource.Copy();
			to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT) m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS) m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT) m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI) m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		/// <summary>
		/// Returns object, so callers cast the result back to Item.
		/// </summary>
		public object Copy() {
			return CopyTo(new Item());
		}
		/// <summary>
		/// Applies one rule to each element: DontSend is never written; otherwise the element is
		/// written when it is ReqEmpty or when Count &gt; 0. Elements go to outputMsg with Replace
		/// as the duplicate flag, in the same order as Create.
		/// </summary>
		public void DoWrite( LorbeRio.Common.Lib.DataElement.Sequence outputMsg) {
			// Worked cases: Optional with Count 0 is skipped, Optional with Count 1 is written,
			// ReqEmpty with Count 0 is still written with no value, and DontSend with Count 1 is
			// skipped.
			if (m_CodeValue.Mandatory != Mandatories.DontSend) {
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend) {
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			}
		}

		/// <summary>
		/// Only element numbers listed in the switch are taken; any other element in the group is
		/// passed over.
		/// </summary>
		private void ReadGroup0008(Group group) {
			foreach (DataElementBase de in group) {
				switch (de.Tag.Element) {
					case (ushort)0x0100:
						Type[] typeArray0100 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) };
						// The field is passed by ref so SetDataElement can store a different
						// element object in it. The one-entry Type array names the same class the
						// field is created with in Create.
						SetDataElement(ref m_CodeValue, de, typeArray0100);
						break;
					case (ushort)0x0102:
						Type[] typeArray0102 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) };
						SetDataElement(ref m_CodingSchemeDesignator, de, typeArray0102);
						break;
					case (ushort)0x0103:
						Type[] typeArray0103 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) };
						SetDataElement(ref m_CodingSchemeVersion, de, typeArray0103);
						break;
					case (ushort)0x0104:
						Type[] typeArray0104 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.LO) };
						SetDataElement(ref m_CodeMeaning, de, typeArray0104);
						break;
					case (ushort)0x010f:
						Type[] typeArray010f = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
						SetDataElement(ref m_ContextIdentifier, de, typeArray010f);
						break;
					case (ushort)0x0105:
						Type[] typeArray0105 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
						SetDataElement(ref m_MappingResource, de, typeArray0105);
						break;
					case (ushort)0x0106:
						Type[] typeArray0106 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.DT) };
						SetDataElement(ref m_ContextGroupVersion, de, typeArray0106);
						break;
					case (ushort)0x010b:
						Type[] typeArray010b = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, de, typeArray010b);
						break;
					case (ushort)0x0107:
						Type[] typeArray0107 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, de, typeArray0107);
						break;
					case (ushort)0x010d:
						Type[] typeArray010d = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, typeArray010d);
						break;
				}
			}
		}
		/// <summary>
		/// Only group 0x0008 is read and other groups are ignored. Fields whose tags do not appear
		/// keep what they held, so reading into an Item that already has values merges the two.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg) {
			foreach (Group group in inputMsg) {
				switch (group.GroupNumber) {
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>
		/// Calls ValidateCount on all ten elements in Create order; any failure comes from the
		/// element itself.
		/// </summary>
		public void Validate() {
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

	/// <summary>
	/// Ordered list of Items that reads from and writes to one SQ element; index 0 is the first
	/// item written and the first read.
	/// </summary>
	public class Collection {
		/// <summary>
		/// An untyped ArrayList, so each read through the indexer or enumerator casts back to Item.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		public Collection() {
		}

		/// <summary>
		/// Valid indexes run from 0 to Count - 1. With 3 items, index 3 or -1 throws
		/// ArgumentOutOfRangeException, with the index in the message.
		/// </summary>
		public Item this[int index] {
			get {
				if (index < 0 || index >= m_Items.Count)
				{
					string errMsg = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, errMsg);
				}
				return (Item)m_Items[index];
			}
			// Only replaces an existing slot and cannot grow the list; use Append to add items.
			set {
				if (index < 0 || index >= m_Items.Count)
				{
					string errMsg = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, errMsg);
				}
				m_Items[index] = value;
			}
		}
		/// <summary>
		/// Defaults to Unspecified. This class only stores and returns the value.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory {
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
		/// <summary>
		/// Appends a new Item whose elements are all Optional and empty, and returns it so the
		/// caller can fill it in place.
		/// </summary>
		public Item Append() {
			Item newItem = new Item();
			return Append(newItem);
		}
		/// <summary>
		/// Stores the given instance itself rather than a copy, so later changes to value show up
		/// in the collection.
		/// </summary>
		public Item Append(Item value) {
			m_Items.Add(value);
			return value;
		}
		public int Count {
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Writes a heading, then one numbered line per item starting at 0, with each item's Dump
		/// output indented by four more spaces than margin.
		/// </summary>
		public string Dump(string margin) {
			string ret;
			try {
				System.Text.StringBuilder sbRet = new System.Text.StringBuilder();
				sbRet.Append(margin + "ConceptNameCodeSequence\r\n");
				int n = 0;
				foreach (Item item in m_Items) {
					sbRet.Append(margin + "  Item " + n.ToString() + "\r\n");
					n++;
					sbRet.Append(margin + "  " + item.Dump(margin + "    "));
				}
				ret = sbRet.ToString();
			} catch (Exception ex) {
				// Any exception while building the text is logged when Error level is on for the
				// subsystem, and the marker string is returned instead of being rethrown.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, ex);
				ret = "*** Dump Error ***";
			}
			return ret;
		}
		/// <summary>
		/// Captures the count once and goes through the bounds-checked indexer, so each item's
		/// Validate runs in list order.
		/// </summary>
		public void Validate() {
			int n = m_Items.Count;
			for (int i = 0; i < n; i++) {
				this[i].Validate();
			}
		}
		/// <summary>
		/// Appends one new Item per nested Sequence without clearing first; call Clear before Read
		/// to replace the contents instead of adding to them.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq) {
			foreach (LorbeRio.Common.Lib.DataElement.Sequence inputMsg in inputSq) {
				Item item = new Item();
				item.Read(inputMsg);
				m_Items.Add(item);
			}
		}
		/// <summary>
		/// Each Item adds its own SQ item, so the output keeps the list order; an empty collection
		/// adds nothing to outputSq.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq) {
			foreach (Item item in m_Items) {
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Wraps the items in a new SQ with the fixed tag (0x0040, 0xa043) and adds it to outputMsg
		/// with Replace. An empty collection still adds an SQ with no items.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg) {
			LorbeRio.Common.Lib.DataElement.SQ outputSq = new LorbeRio.Common.Lib.DataElement.SQ(new LorbeRio.Common.Lib.DataElement.DicomTag(0x0040, 0xa043));
			Write(outputSq);
			// The SQ is filled before it is attached, so outputMsg only receives it complete.
			outputMsg.Add(outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Appends a copy of each item to the target's existing list without clearing it, so
		/// copying into a non-empty collection adds to what is already there.
		/// </summary>
		public Collection CopyTo(Collection to) {
			foreach (Item item in m_Items) {
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		public Collection Copy() {
			return CopyTo(new Collection());
		}
		/// <summary>
		/// Removes every item; Mandatory keeps its value.
		/// </summary>
		public void Clear() {
			m_Items.Clear();
		}
		/// <summary>
		/// Supplies the GetEnumerator, MoveNext and Current pattern that C# foreach accepts without
		/// an interface, so foreach over a Collection yields typed Items.
		/// </summary>
		public Enumerator GetEnumerator() {
			return new Enumerator(this);
		}

		/// <summary>
		/// Holds a reference to the live collection, not a snapshot.
		/// </summary>
		public class Enumerator {
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection) {
				m_Collection = collection;
				nIndex = -1;
			}

			/// <summary>
			/// The index starts at -1, so the first call moves to 0. Count is read on every call,
			/// so items appended during iteration are also visited.
			/// </summary>
			public bool MoveNext() {
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			/// <summary>
			/// Goes through the bounds-checked indexer, so reading Current before the first
			/// MoveNext, or after MoveNext has returned false, throws ArgumentOutOfRangeException.
			/// </summary>
			public Item Current {
				get {
					return (m_Collection[nIndex]);
				}
			}
		}
	}
}

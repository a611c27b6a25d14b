/*
 * Holds the attributes of one DICOM code item in group 0008 and a list of such items carried in
 * the sequence element tagged (0008,2229). Item keeps ten typed data elements that the constructor
 * creates and marks Optional. Its setters store a single value and its getters return the first
 * value. Collection.Read builds one Item per nested sequence and lets Item.Read route group 0008
 * elements by element number. Collection.Write adds one output item per Item and lets DoWrite emit
 * only the elements that their Mandatory setting and value count call for. Copy, Validate and Dump
 * walk the list and call the matching per-item method.
 */
namespace LorbeRio.Common.Lib.IOD.Module.RadiationDoseModule.AnatomicStructureSpaceOrRegionSequence
{
	using System;
	using System.Collections;
	using DataElement;

	using LorbeRio.Common.Lib;
	using LorbeRio.Logger;
	using System.Text;
	using LogInfo = LorbeRio.Common.Lib.LogInfo;

	/// <summary>
	/// Every field is built in Create, which the constructor calls, so no property returns null on
	/// a new Item. CopyTo assigns new element objects to the target's fields, so a reference taken
	/// from a target's property before CopyTo no longer belongs to that target afterwards.
	/// </summary>
	public class Item : ItemBase {
		#region Declaration of attributes

		/// <summary>
		/// The element types here must match the typeof arguments in ReadGroup0008 and the casts in
		/// CopyTo. Changing one of them means changing Create, CopyTo and ReadGroup0008 together.
		/// </summary>
		private DataElement.SH m_CodeValue = null;
		private DataElement.SH m_CodingSchemeDesignator = null;
		private DataElement.SH m_CodingSchemeVersion = null;
		private DataElement.LO m_CodeMeaning = null;
		private DataElement.CS m_ContextIdentifier = null;
		private DataElement.CS m_MappingResource = null;
		private DataElement.DT m_ContextGroupVersion = null;
		private DataElement.CS m_ContextGroupExtensionFlag = null;
		private DataElement.DT m_ContextGroupLocalVersion = null;
		private DataElement.UI m_ContextGroupExtensionCreatorUID = null;

		#endregion Declaration of attributes

		#region Properties

		public DataElement.SH CodeValue {
			get { return m_CodeValue; }
		}

		#region Set methods

		/// <summary>
		/// All setters follow this pattern. They empty the element, size it to one value and store
		/// the argument at index 0, so the element ends with exactly one value. For example, an
		/// element that held two values holds only "C" after Set_CodeValue("C"). The value is
		/// stored as given, including null.
		/// </summary>
		public void Set_CodeValue(string value) {
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		#endregion // Set methods

		#region GetFirst methods

		/// <summary>
		/// Returns the default instead of throwing when no value is present. This suits readers of
		/// optional attributes, since Read leaves an element untouched when its tag is absent from
		/// the input.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) {
			if(m_CodeValue.Count == 0) {
				return defaultValue;
			}
			return m_CodeValue[0];
		}

		/// <summary>
		/// This overload is for callers that require the value. On a new Item, or after reading
		/// input without tag (0008,0100), the count is 0 and an ApplicationException naming the
		/// attribute is raised.
		/// </summary>
		public string GetFirst_CodeValue() {
			if(this.m_CodeValue.Count == 0) {
				throw new ApplicationException("CodeValue is empty");
			}
			return this.m_CodeValue[0];
		}

		#endregion GetFirst methods

		public DataElement.SH CodingSchemeDesignator {
			get { return m_CodingSchemeDesignator; }
		}

		#region Set methods

		public void Set_CodingSchemeDesignator(string value) {
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		#endregion // Set methods

		#region GetFirst methods

		public string GetFirst_CodingSchemeDesignator(string defaultValue) {
			if(m_CodingSchemeDesignator.Count == 0) {
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}

		public string GetFirst_CodingSchemeDesignator() {
			if(this.m_CodingSchemeDesignator.Count == 0) {
				throw new ApplicationException("CodingSchemeDesignator is empty");
			}
			return this.m_CodingSchemeDesignator[0];
		}

		#endregion GetFirst methods

		public DataElement.SH CodingSchemeVersion {
			get { return m_CodingSchemeVersion; }
		}

		#region Set methods

		public void Set_CodingSchemeVersion(string value) {
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		#endregion // Set methods

		#region GetFirst methods

		public string GetFirst_CodingSchemeVersion(string defaultValue) {
			if(m_CodingSchemeVersion.Count == 0) {
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}

		public string GetFirst_CodingSchemeVersion() {
			if(this.m_CodingSchemeVersion.Count == 0) {
				throw new ApplicationException("CodingSchemeVersion is empty");
			}
			return this.m_CodingSchemeVersion[0];
		}

		#endregion GetFirst methods

		public DataElement.LO CodeMeaning {
			get { return m_CodeMeaning; }
		}

		#region Set methods

		public void Set_CodeMeaning(string value) {
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		#endregion // Set methods

		#region GetFirst methods

		public string GetFirst_CodeMeaning(string defaultValue) {
			if(m_CodeMeaning.Count == 0) {
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}

		public string GetFirst_CodeMeaning() {
			if(this.m_CodeMeaning.Count == 0) {
				throw new ApplicationException("CodeMeaning is empty");
			}
			return this.m_CodeMeaning[0];
		}

		#endregion GetFirst methods

		public DataElement.CS ContextIdentifier {
			get { return m_ContextIdentifier; }
		}

		#region Set methods

		public void Set_ContextIdentifier(string value) {
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		#endregion // Set methods

		#region GetFirst methods

		public string GetFirst_ContextIdentifier(string defaultValue) {
			if(m_ContextIdentifier.Count == 0) {
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}

		public string GetFirst_ContextIdentifier() {
			if(this.m_ContextIdentifier.Count == 0) {
				throw new ApplicationException("ContextIdentifier is empty");
			}
			return this.m_ContextIdentifier[0];
		}

		#endregion GetFirst methods

		public DataElement.CS MappingResource {
			get { return m_MappingResource; }
		}

		#region Set methods

		public void Set_MappingResource(string value) {
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		#endregion // Set methods

		#region GetFirst methods

		public string GetFirst_MappingResource(string defaultValue) {
			if(m_MappingResource.Count == 0) {
				return defaultValue;
			}
			return m_MappingResource[0];
		}

		public string GetFirst_MappingResource() {
			if(this.m_MappingResource.Count == 0) {
				throw new ApplicationException("MappingResource is empty");
			}
			return this.m_MappingResource[0];
		}

		#endregion GetFirst methods

		public DataElement.DT ContextGroupVersion {
			get { return m_ContextGroupVersion; }
		}

		#region Set methods

		/// <summary>
		/// Unlike the string setters, the two DT elements take a DicomDateTime, and their getters
		/// return that same type.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value) {
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		#endregion // Set methods

		#region GetFirst methods

		/// <summary>
		/// Gives back the caller's DicomDateTime unchanged when the element has no values.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
			if(m_ContextGroupVersion.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion() {
			if(this.m_ContextGroupVersion.Count == 0) {
				throw new ApplicationException("ContextGroupVersion is empty");
			}
			return this.m_ContextGroupVersion[0];
		}

		#endregion GetFirst methods

		public DataElement.CS ContextGroupExtensionFlag {
			get { return m_ContextGroupExtensionFlag; }
		}

		#region Set methods

		public void Set_ContextGroupExtensionFlag(string value) {
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		#endregion // Set methods

		#region GetFirst methods

		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
			if(m_ContextGroupExtensionFlag.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}

		public string GetFirst_ContextGroupExtensionFlag() {
			if(this.m_ContextGroupExtensionFlag.Count == 0) {
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return this.m_ContextGroupExtensionFlag[0];
		}

		#endregion GetFirst methods

		public DataElement.DT ContextGroupLocalVersion {
			get { return m_ContextGroupLocalVersion; }
		}

		#region Set methods

		public void Set_ContextGroupLocalVersion(DicomDateTime value) {
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		#endregion // Set methods

		#region GetFirst methods

		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
			if(m_ContextGroupLocalVersion.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if(this.m_ContextGroupLocalVersion.Count == 0) {
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			}
			return this.m_ContextGroupLocalVersion[0];
		}

		#endregion GetFirst methods

		public DataElement.UI ContextGroupExtensionCreatorUID {
			get { return m_ContextGroupExtensionCreatorUID; }
		}

		#region Set methods

		public void Set_ContextGroupExtensionCreatorUID(string value) {
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		#endregion // Set methods

		#region GetFirst methods

		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
			if(m_ContextGroupExtensionCreatorUID.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		public string GetFirst_ContextGroupExtensionCreatorUID() {
			if(this.m_ContextGroupExtensionCreatorUID.Count == 0) {
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return this.m_ContextGroupExtensionCreatorUID[0];
		}

		#endregion GetFirst methods
		#endregion

		/// <summary>
		/// A new Item has all ten elements present, empty and marked Optional. Under the DoWrite
		/// rules it therefore writes nothing until values are set or a Mandatory setting is
		/// changed.
		/// </summary>
		public Item() {
			Create();
		}

		/// <summary>
		/// Each element is bound to its group 0008 tag here. These element numbers must stay in
		/// step with the cases in ReadGroup0008, or values read from input will land in a different
		/// field than the one written out.
		/// </summary>
		private void Create() {
			m_CodeValue = new DataElement.SH(new DicomTag(0x0008, 0x100));
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new DataElement.SH(new DicomTag(0x0008, 0x102));
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new DataElement.SH(new DicomTag(0x0008, 0x103));
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new DataElement.LO(new DicomTag(0x0008, 0x104));
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new DataElement.CS(new DicomTag(0x0008, 0x10f));
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new DataElement.CS(new DicomTag(0x0008, 0x105));
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DataElement.DT(new DicomTag(0x0008, 0x106));
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new DataElement.CS(new DicomTag(0x0008, 0x10b));
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DataElement.DT(new DicomTag(0x0008, 0x107));
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new DataElement.UI(new DicomTag(0x0008, 0x10d));
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

		}
		/// <summary>
		/// Adds a fresh item to the given sequence element and fills it through DoWrite. Calling it
		/// twice appends two separate items with the same contents.
		/// </summary>
		public void Write(SQ outputSq) {
			DataElement.Sequence item = outputSq.AddItem();
			this.DoWrite(item);
		}

		public string Dump(string margin) {
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces each field of the target with the object returned by Copy on this Item's
		/// element, cast back to its concrete type. The target is changed in place and also
		/// returned, so Copy can build on a new Item.
		/// </summary>
		public Item CopyTo(Item to) {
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
		/// The result is typed object, so callers must cast to Item. Collection.CopyTo stores the
		/// result in its ArrayList without a cast.
		/// </summary>
		public object Copy() {
			return CopyTo(new Item());
		}

		/// <summary>
		/// An element is written unless its Mandatory is DontSend, and then only when it is
		/// ReqEmpty or holds at least one value. For example, an empty Optional CodeValue is
		/// skipped, while the same empty element marked ReqEmpty is added with no value. Elements
		/// are added in field order with the Replace duplicate flag.
		/// </summary>
		public void DoWrite(Sequence outputMsg) {
			if(m_CodeValue.Mandatory != Mandatories.DontSend) {
				if(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) {
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
				if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) {
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
				if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) {
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodeMeaning.Mandatory != Mandatories.DontSend) {
				if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) {
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
				if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) {
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if(m_MappingResource.Mandatory != Mandatories.DontSend) {
				if(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0) {
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
				if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) {
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
				if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) {
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
				if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) {
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) {
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Dispatches on the element number within group 0008 and passes the matching field by ref
		/// to the inherited SetDataElement with the type it expects. Elements whose number has no
		/// case are passed over without error.
		/// </summary>
		private void ReadGroup0008(Group group) {
			foreach (DataElementBase element in group) {
				switch(element.Tag.Element) {
				case 0x100:
					SetDataElement(ref m_CodeValue, element, typeof(SH));
					break;
				case 0x102:
					SetDataElement(ref m_CodingSchemeDesignator, element, typeof(SH));
					break;
				case 0x103:
					SetDataElement(ref m_CodingSchemeVersion, element, typeof(SH));
					break;
				case 0x104:
					SetDataElement(ref m_CodeMeaning, element, typeof(LO));
					break;
				case 0x10f:
					SetDataElement(ref m_ContextIdentifier, element, typeof(CS));
					break;
				case 0x105:
					SetDataElement(ref m_MappingResource, element, typeof(CS));
					break;
				case 0x106:
					SetDataElement(ref m_ContextGroupVersion, element, typeof(DT));
					break;
				case 0x10b:
					SetDataElement(ref m_ContextGroupExtensionFlag, element, typeof(CS));
					break;
				case 0x107:
					SetDataElement(ref m_ContextGroupLocalVersion, element, typeof(DT));
					break;
				case 0x10d:
					SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, typeof(UI));
					break;
				}
			}
		}

		/// <summary>
		/// Only group 0x8 is handled. Elements in any other group of the input item are ignored,
		/// and fields whose tags are absent keep their current values.
		/// </summary>
		public void Read(Sequence inputMsg) {
			foreach (Group group in inputMsg) {
				switch(group.GroupNumber) {
				case 0x8:
					this.ReadGroup0008(group);
					break;
				}
			}
		}

		/// <summary>
		/// Checks the value count of every element, in field order, through ValidateCount. Any
		/// reaction to a bad count comes from that method.
		/// </summary>
		public void Validate() {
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
	}

	/// <summary>
	/// Keeps items in insertion order in an untyped ArrayList. Only Item objects go in through
	/// Append, Read and CopyTo, which lets the indexer and the foreach loops cast each entry to
	/// Item.
	/// </summary>
	public class Collection {
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		/// <summary>
		/// Both accessors accept only indexes from 0 to Count-1 and throw
		/// ArgumentOutOfRangeException with the index in the message otherwise. With two items,
		/// index 2 throws. The setter can replace an existing entry but cannot add one; use Append
		/// for that.
		/// </summary>
		public Item this[int index] {
			get {
				if(index < 0 || index >= this.m_Items.Count) {
					string msg = String.Format("Sequence AnatomicStructureSpaceOrRegionSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)this.m_Items[index];
			}
			set {
				if(index < 0 || index >= this.m_Items.Count) {
					string msg = String.Format("Sequence AnatomicStructureSpaceOrRegionSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				this.m_Items[index] = value;
			}
		}
		public Mandatories Mandatory {
			get { return this.m_Mandatory; }
			set { this.m_Mandatory = value; }
		}
		/// <summary>
		/// Appends a new empty Item and returns it, so the caller can fill it in place.
		/// </summary>
		public Item Append() {
			Item item = new Item();
			return this.Append(item);
		}
		/// <summary>
		/// Stores the given reference itself, not a copy, so later changes made through value show
		/// up in the collection.
		/// </summary>
		public Item Append(Item value) {
			m_Items.Add(value);
			return value;
		}

		public int Count {
			get { return this.m_Items.Count; }
		}

		/// <summary>
		/// Writes a header line, then for each item an indented "Item n" line numbered from 0
		/// followed by that item's own Dump text. Any exception is logged when the error level is
		/// enabled, and a fixed marker string is returned instead of throwing.
		/// </summary>
		public string Dump(string margin) {
			try {
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "AnatomicStructureSpaceOrRegionSequence\r\n");
				int i = 0;
				foreach (Item module in this.m_Items) {
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					sb.Append(margin + "  " + module.Dump(margin + "    "));
				}
				return sb.ToString();
			} catch(Exception e) {
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error)) { LogMsg.Error(LogInfo.Subsystem, e); }
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Goes through the bounds-checked indexer and validates the items in list order.
		/// </summary>
		public void Validate() {
			int n = this.m_Items.Count;
			for(int i=0; i<n; i++) {
				this[i].Validate();
			}
		}

		/// <summary>
		/// Appends one Item per nested sequence without clearing first, so reading into a non-empty
		/// collection keeps the earlier items ahead of the new ones.
		/// </summary>
		public void Read(SQ inputSq) {
			foreach (Sequence seq in inputSq) {
				Item item = new Item();
				item.Read(seq);
				this.m_Items.Add(item);
			}
		}
		/// <summary>
		/// Appends each item to the given sequence element in list order. Items already in outputSq
		/// stay in front of them.
		/// </summary>
		public void Write(SQ outputSq) {
			foreach (Item item in this.m_Items) {
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Always builds a new (0008,2229) sequence element and adds it with the Replace duplicate
		/// flag. An empty collection still adds that element with no items.
		/// </summary>
		public void Write(Sequence outputMsg) {
			SQ sq = new SQ(new DicomTag(0x0008, 0x2229));
			this.Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Adds copies of this collection's items after any items the target already has. The
		/// target's Mandatory setting is left unchanged.
		/// </summary>
		public Collection CopyTo(Collection to) {
			foreach (Item item in this.m_Items) {
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		public Collection Copy() {
			return CopyTo(new Collection());
		}
		/// <summary>
		/// Removes every item. The Mandatory setting is kept.
		/// </summary>
		public void Clear() {
			this.m_Items.Clear();
		}
		/// <summary>
		/// Returning a type that has MoveNext and Current lets foreach loop over the collection
		/// without IEnumerable.
		/// </summary>
		public Enumerator GetEnumerator() {
			return new Enumerator(this);
		}
		/// <summary>
		/// The enumerator holds a reference to the live collection, not a snapshot of its items.
		/// </summary>
		public class Enumerator {
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection) {
				this.m_Collection = collection;
				this.nIndex = -1;
			}
			/// <summary>
			/// The index starts at -1 and MoveNext increments it before comparing with the current
			/// Count. Count is read on every call, so items appended during a loop are also
			/// visited.
			/// </summary>
			public bool MoveNext() {
				this.nIndex++;
				return (this.nIndex < this.m_Collection.Count);
			}
			/// <summary>
			/// Reads through the collection's indexer. Reading Current before the first MoveNext,
			/// or after MoveNext has returned false, therefore throws ArgumentOutOfRangeException.
			/// </summary>
			public Item Current {
				get { return this.m_Collection[this.nIndex]; }
			}
		}
	}
}

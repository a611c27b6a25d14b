/*
 * Holds the coded-entry attributes of one person identification code item as separate DICOM data
 * elements, plus a list of such items that maps to a single sequence element. Each Item creates
 * its ten elements as Optional in the constructor. Read fills them from group 0x0008 of an input
 * Sequence, and DoWrite sends back only those elements that hold values or are marked ReqEmpty.
 * Collection keeps Items in insertion order and reads one Item per nested Sequence of an SQ. On
 * writing, it appends each Item to an SQ tagged PersonIdentificationCodeSequence and adds that SQ
 * to the output message.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.PresentationStateIdentificationModule.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence {
	/// <summary>
	/// One item of the sequence. Every field is created by Create, so the getters and setters below
	/// never see a null element unless CopyTo is given a source whose Copy returns null.
	/// </summary>
	public class Item : ItemBase {
		private SH m_CodeValue;
		public SH CodeValue
		{ get { return m_CodeValue; } }

		/// <summary>
		/// Empties the element and then sets its count to one before assigning, so earlier values
		/// are dropped and the element ends up holding only this value. The other Set_ methods in
		/// this class follow the same pattern.
		/// </summary>
		public void Set_CodeValue(string value) {
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Returns defaultValue instead of failing when nothing has been set or read. For example,
		/// a fresh Item gives GetFirst_CodeValue("none") == "none".
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) {
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}

		/// <summary>
		/// Use this overload when a missing value is an error: it throws ApplicationException when
		/// the count is zero, rather than returning a fallback.
		/// </summary>
		public string GetFirst_CodeValue() {
			if (m_CodeValue.Count == 0)
				throw new ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		private SH m_CodingSchemeDesignator;
		public SH CodingSchemeDesignator
		{ get { return m_CodingSchemeDesignator; } }

		public void Set_CodingSchemeDesignator(string value) {
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		public string GetFirst_CodingSchemeDesignator(string defaultValue) {
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}

		public string GetFirst_CodingSchemeDesignator() {
			if (m_CodingSchemeDesignator.Count == 0)
				throw new ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		private SH m_CodingSchemeVersion;
		public SH CodingSchemeVersion
		{ get { return m_CodingSchemeVersion; } }

		public void Set_CodingSchemeVersion(string value) {
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		public string GetFirst_CodingSchemeVersion(string defaultValue) {
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}

		public string GetFirst_CodingSchemeVersion() {
			if (m_CodingSchemeVersion.Count == 0)
				throw new ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		private LO m_CodeMeaning;
		public LO CodeMeaning
		{ get { return m_CodeMeaning; } }

		public void Set_CodeMeaning(string value) {
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		public string GetFirst_CodeMeaning(string defaultValue) {
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}

		public string GetFirst_CodeMeaning() {
			if (m_CodeMeaning.Count == 0)
				throw new ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		private CS m_ContextIdentifier;
		public CS ContextIdentifier
		{ get { return m_ContextIdentifier; } }

		public void Set_ContextIdentifier(string value) {
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		public string GetFirst_ContextIdentifier(string defaultValue) {
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}

		public string GetFirst_ContextIdentifier() {
			if (m_ContextIdentifier.Count == 0)
				throw new ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		private CS m_MappingResource;
		public CS MappingResource
		{ get { return m_MappingResource; } }

		public void Set_MappingResource(string value) {
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		public string GetFirst_MappingResource(string defaultValue) {
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}

		public string GetFirst_MappingResource() {
			if (m_MappingResource.Count == 0)
				throw new ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		private DT m_ContextGroupVersion;
		public DT ContextGroupVersion
		{ get { return m_ContextGroupVersion; } }

		/// <summary>
		/// This and ContextGroupLocalVersion take and return DicomDateTime instead of string,
		/// because they are DT elements.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value) {
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion() {
			if (m_ContextGroupVersion.Count == 0)
				throw new ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		private CS m_ContextGroupExtensionFlag;
		public CS ContextGroupExtensionFlag
		{ get { return m_ContextGroupExtensionFlag; } }

		public void Set_ContextGroupExtensionFlag(string value) {
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}

		public string GetFirst_ContextGroupExtensionFlag() {
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		private DT m_ContextGroupLocalVersion;
		public DT ContextGroupLocalVersion
		{ get { return m_ContextGroupLocalVersion; } }

		public void Set_ContextGroupLocalVersion(DicomDateTime value) {
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		private UI m_ContextGroupExtensionCreatorUID;
		public UI ContextGroupExtensionCreatorUID
		{ get { return m_ContextGroupExtensionCreatorUID; } }

		public void Set_ContextGroupExtensionCreatorUID(string value) {
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}

		public string GetFirst_ContextGroupExtensionCreatorUID() {
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Builds every element up front, so a new Item is immediately writable: with nothing set,
		/// DoWrite adds no elements.
		/// </summary>
		public Item() {
			Create();
		}

		/// <summary>
		/// Each element gets its DICOM tag and is marked Optional. Because of that Optional mark,
		/// DoWrite skips the element while it is empty.
		/// </summary>
		void Create() {
			m_CodeValue = new SH(DicomTag.CodeValue);
			m_CodeValue.Mandatory = Mandatories.Optional;

			m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_CodeMeaning = new LO(DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			m_MappingResource = new CS(DicomTag.MappingResource);
			m_MappingResource.Mandatory = Mandatories.Optional;

			m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Asks the SQ for a new nested item and fills it through DoWrite. Calling this twice on
		/// the same SQ appends two items.
		/// </summary>
		public void Write(SQ outputSq) {
			Sequence msg = outputSq.AddItem();
			DoWrite(msg);
		}

		public string Dump(string margin) {
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces each field of the target with a Copy of this item's element, cast back to the
		/// field's own type. Anything the target held before is discarded. The target is returned
		/// so that Copy can hand it straight back.
		/// </summary>
		public Item CopyTo(Item to) {
			to.m_CodeValue = (SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}

		/// <summary>
		/// Returns object, so a caller must cast the result to Item. Collection.CopyTo stores it
		/// uncast in its ArrayList.
		/// </summary>
		public object Copy() {
			return CopyTo(new Item());
		}

		/// <summary>
		/// Applies the same two-step rule to each element, in declaration order. A DontSend element
		/// is never written. Otherwise the element is written if it is ReqEmpty, even with no
		/// value, or if it holds at least one value. For example, an Optional CodeValue with count
		/// 0 is omitted, and after Set_CodeValue("X") it is added with the Replace duplicate flag.
		/// </summary>
		public void DoWrite(Sequence outputMsg) {
			if(this.m_CodeValue.Mandatory != Mandatories.DontSend) {
				if(this.m_CodeValue.Mandatory == Mandatories.ReqEmpty || this.m_CodeValue.Count > 0)
				{ outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace); }
			}
			if(this.m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
				if(this.m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || this.m_CodingSchemeDesignator.Count > 0)
				{ outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace); }
			}
			if(this.m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
				if(this.m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || this.m_CodingSchemeVersion.Count > 0)
				{ outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace); }
			}
			if(this.m_CodeMeaning.Mandatory != Mandatories.DontSend) {
				if(this.m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || this.m_CodeMeaning.Count > 0)
				{ outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace); }
			}
			if(this.m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
				if(this.m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || this.m_ContextIdentifier.Count > 0)
				{ outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace); }
			}
			if(this.m_MappingResource.Mandatory != Mandatories.DontSend) {
				if(this.m_MappingResource.Mandatory == Mandatories.ReqEmpty || this.m_MappingResource.Count > 0)
				{ outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace); }
			}
			if(this.m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
				if(this.m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupVersion.Count > 0)
				{ outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace); }
			}
			if(this.m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
				if(this.m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupExtensionFlag.Count > 0)
				{ outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace); }
			}
			if(this.m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
				if(this.m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupLocalVersion.Count > 0)
				{ outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace); }
			}
			if(this.m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if(this.m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupExtensionCreatorUID.Count > 0)
				{ outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace); }
			}
		}

		/// <summary>
		/// Dispatches on the element number alone, because Read has already chosen group 0x0008.
		/// Each element is passed to SetDataElement along with a one-entry list of the element
		/// class the field accepts. Element numbers not listed here are ignored.
		/// </summary>
		private void ReadGroup0008(Group group) {
			foreach(DataElementBase de in group)
			{
				ushort element = de.Tag.Element;
				switch(element) {
				// The case labels do not follow the numeric order of the element numbers (0x010F
				// sits before 0x0105). A switch matches by value, so this order has no effect.
				case 0x0100: // CodeValue
					Type[] allowCodeValueTypes = { typeof(SH) };
					SetDataElement(ref m_CodeValue, de, allowCodeValueTypes);
					break;
				case 0x0102: // CodingSchemeDesignator
					Type[] allowCodingSchemeDesignatorTypes = { typeof(SH) };
					SetDataElement(ref m_CodingSchemeDesignator, de, allowCodingSchemeDesignatorTypes);
					break;
				case 0x0103: // CodingSchemeVersion
					Type[] allowCodingSchemeVersionTypes = { typeof(SH) };
					SetDataElement(ref m_CodingSchemeVersion, de, allowCodingSchemeVersionTypes);
					break;
				case 0x0104: // CodeMeaning
					Type[] allowCodeMeaningTypes = { typeof(LO) };
					SetDataElement(ref m_CodeMeaning, de, allowCodeMeaningTypes);
					break;
				case 0x010F: // ContextIdentifier
					Type[] allowContextIdentifierTypes = { typeof(CS) };
					SetDataElement(ref m_ContextIdentifier, de, allowContextIdentifierTypes);
					break;
				case 0x0105: // MappingResource
					Type[] allowMappingResourceTypes = { typeof(CS) };
					SetDataElement(ref m_MappingResource, de, allowMappingResourceTypes);
					break;
				case 0x0106: // ContextGroupVersion
					Type[] allowContextGroupVersionTypes = { typeof(DT) };
					SetDataElement(ref m_ContextGroupVersion, de, allowContextGroupVersionTypes);
					break;
				case 0x010B: // ContextGroupExtensionFlag
					Type[] allowContextGroupExtensionFlagTypes = { typeof(CS) };
					SetDataElement(ref m_ContextGroupExtensionFlag, de, allowContextGroupExtensionFlagTypes);
					break;
				case 0x0107: // ContextGroupLocalVersion
					Type[] allowContextGroupLocalVersionTypes = { typeof(DT) };
					SetDataElement(ref m_ContextGroupLocalVersion, de, allowContextGroupLocalVersionTypes);
					break;
				case 0x010D: // ContextGroupExtensionCreatorUID
					Type[] allowContextGroupExtensionCreatorUIDTypes = { typeof(UI) };
					SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, allowContextGroupExtensionCreatorUIDTypes);
					break;
				}
			}
		}

		/// <summary>
		/// Only group 0x0008 is handled, and every other group in the message is skipped. Fields
		/// whose elements are absent from the input keep whatever they held before, so reading into
		/// a used Item merges rather than resets.
		/// </summary>
		public void Read(Sequence inputMsg) {
			foreach(Group g in inputMsg) 
			{
				ushort nGroup = g.GroupNumber;
				switch(nGroup) {
				case 0x0008:
					ReadGroup0008(g);
					break;
				}
			}
		}

		/// <summary>
		/// Calls ValidateCount on each of the ten elements in turn. Any exception it raises stops
		/// the remaining checks.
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
	/// Ordered list of Items that maps to one PersonIdentificationCodeSequence element. Items are
	/// stored by reference in an untyped ArrayList and cast back to Item on access.
	/// </summary>
	public class Collection {
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Both accessors reject any index outside 0 to Count-1 with ArgumentOutOfRangeException.
		/// For example, with Count 2, index 2 throws. The setter can only replace an existing slot,
		/// so Append is the way to grow the list.
		/// </summary>
		public Item this[int index] {
			get {
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = String.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item) m_Items[index];
			}
			set {
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = String.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Starts as Unspecified. Collection's own Read and Write never consult it.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory {
			get {
				return m_Mandatory;
			}
			set {
				m_Mandatory = value;
			}
		}

		/// <summary>
		/// Creates an empty Item, with all elements Optional and unset, and returns it so that the
		/// caller can fill it in place after it has been added.
		/// </summary>
		public Item Append() {
			Item value = new Item();
			return Append(value);
		}

		/// <summary>
		/// Stores the given instance itself, not a copy, so later changes made through the caller's
		/// reference show up in the collection.
		/// </summary>
		public Item Append(Item value) {
			m_Items.Add(value);
			return value;
		}

		public int Count
		{ get {	return m_Items.Count; } }

		/// <summary>
		/// Builds one header line followed by a numbered block per item, with numbering starting at
		/// 0. Each item's text is indented by the margin plus two spaces, and the margin plus four
		/// spaces is passed down. If anything throws, the exception is logged when error logging is
		/// enabled and a fixed error marker is returned, so this method does not throw.
		/// </summary>
		public string Dump(string margin) {
			string response;
			try {
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "PersonIdentificationCodeSequence\r\n");
				int nItemNumber = 0;
				foreach (Item i in m_Items) 
				{
					sb.Append(margin + "  Item " + nItemNumber.ToString() + "\r\n");
					nItemNumber++;
					sb.Append(margin + "  " + i.Dump(margin + "    "));
				}
				response = sb.ToString();
			} catch (Exception e) {
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error)) 
				{ LogMsg.Error(LogInfo.Subsystem, e); }
				response = "*** Dump Error ***";
			}
			return response;
		}

		/// <summary>
		/// Goes through the bounds-checked indexer. If an item's Validate throws, the items after
		/// it are not checked.
		/// </summary>
		public void Validate() {
			int c = m_Items.Count;
			for(int i = 0; i < c; i++) {
				this[i].Validate();
			}
		}

		/// <summary>
		/// Makes one new Item per nested Sequence of the SQ and appends it, keeping the input
		/// order. Existing items are kept, so call Clear first if the input should replace the
		/// current contents.
		/// </summary>
		public void Read(SQ inputSq) {
			Item d;
			foreach(Sequence s in inputSq) {
				d = new Item();
				d.Read(s);
				m_Items.Add(d);
			}
		}

		/// <summary>
		/// Appends one nested item per stored Item, in list order. An empty collection leaves the
		/// SQ unchanged.
		/// </summary>
		public void Write(SQ outputSq) {
			foreach(Item i in m_Items) 
			{ i.Write(outputSq); }
		}

		/// <summary>
		/// Always creates a fresh SQ tagged PersonIdentificationCodeSequence and adds it to the
		/// message with the Replace flag, even when there are no items, in which case an empty SQ
		/// is added.
		/// </summary>
		public void Write(Sequence outputMsg) {
			SQ h = new SQ(DicomTag.PersonIdentificationCodeSequence);
			Write(h);
			outputMsg.Add(h, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Appends a copy of each item to the target and keeps whatever items the target already
		/// had. With two source items and one target item, for example, the target ends up with
		/// three.
		/// </summary>
		public Collection CopyTo(Collection to) {
			foreach(Item i in m_Items)
			{
				to.m_Items.Add(i.Copy());
			}
			return to;
		}

		public Collection Copy() {
			return CopyTo(new Collection());
		}

		public void Clear() {
			m_Items.Clear();
		}

		/// <summary>
		/// Returning a type with MoveNext and Current is enough for C# foreach to iterate a
		/// Collection, even though no enumerable interface is implemented.
		/// </summary>
		public Enumerator GetEnumerator() {
			return new Enumerator(this);;
		}

		/// <summary>
		/// Reads through the live collection rather than a snapshot.
		/// </summary>
		public class Enumerator {
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection) {
				m_Collection = collection;
				// Starts before the first element because MoveNext increments before testing. The
				// first call therefore moves to index 0 and returns false only for an empty
				// collection.
				nIndex = -1;
			}
			/// <summary>
			/// Compares against the current Count on every call, so items appended during a loop
			/// are visited and a Clear ends the loop at the next step.
			/// </summary>
			public bool MoveNext() {
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			/// <summary>
			/// Reads through the checked indexer. Using Current before the first MoveNext, or after
			/// MoveNext has returned false, throws ArgumentOutOfRangeException.
			/// </summary>
			public Item Current
			{ get { return m_Collection[nIndex]; } }
		}
	}
}

/*
 * Holds the coded entries of one DICOM sequence and moves them between objects and data-element
 * messages. Item keeps ten optional code fields, each a data-element object built with its group
 * 0x0008 tag. Callers fill an Item through the Set_ methods or through Read, and DoWrite emits
 * only the elements whose Mandatory setting and value count allow it. Collection keeps an ordered
 * list of Item objects and builds one Item from each inner sequence when reading. When writing, it
 * wraps all items in a new SQ with tag (0x0008,0x0082), which replaces any element with the same
 * tag in the target message. The copy paths duplicate each element through its own Copy method.
 */
namespace LorbeRio.Common.Lib.IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.InstitutionCodeSequence {
    using System;
    using System.Collections;
    using System.Text;
    using LorbeRio.Common.Lib.DataElement;
	
    /// <summary>
    /// Implements IOD Element InstitutionCodeSequence, containing field(s):
    ///   CodeValue
    ///   CodingSchemeDesignator
    ///   CodingSchemeVersion
    ///   CodeMeaning
    ///   ContextIdentifier
    ///   MappingResource
    ///   ContextGroupVersion
    ///   ContextGroupExtensionFlag
    ///   ContextGroupLocalVersion
    ///   ContextGroupExtensionCreatorUID
    /// </summary>
    public class Item: ItemBase {
        /// <summary>
        /// Each field is one data element whose class fixes its value representation. Create
        /// assigns all ten in the constructor, and Read or CopyTo may later replace them with other
        /// element objects.
        /// </summary>
        private SH m_CodeValue;
        private SH m_CodingSchemeDesignator;
        private SH m_CodingSchemeVersion;
        private LO m_CodeMeaning;
        private CS m_ContextIdentifier;
        private CS m_MappingResource;
        private DT m_ContextGroupVersion;
        private CS m_ContextGroupExtensionFlag;
        private DT m_ContextGroupLocalVersion;
        private UI m_ContextGroupExtensionCreatorUID;
        public SH CodeValue {
            get { return m_CodeValue; }
        }
        public void Set_CodeValue(string value) {
            // Calling Empty first drops any earlier values. The element is then sized to one slot
            // and the new value is stored at index 0. After this, GetFirst_CodeValue returns this
            // value whatever was read or set before. The same three steps are used by every other
            // Set_ method in this class.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// This form is for callers that can carry on without the value. A count of zero returns
        /// defaultValue unchanged, so passing null or an empty string is allowed. Otherwise only
        /// the first stored value is returned, and any further values are ignored.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue) {
            if (m_CodeValue.Count == 0) {
                return defaultValue;
            }
            return (m_CodeValue[0]);
        }
        /// <summary>
        /// This form is for callers that require the value. An element with no values throws
        /// ApplicationException, with a message naming the field, instead of returning a
        /// placeholder. Use the overload that takes a default when the field may be absent.
        /// </summary>
        public string GetFirst_CodeValue() {
            if (m_CodeValue.Count == 0) {
              throw new System.ApplicationException("CodeValue is empty");
            }
            return (m_CodeValue[0]);
        }
        public SH CodingSchemeDesignator {
            get { return m_CodingSchemeDesignator; }
        }
        public void Set_CodingSchemeDesignator(string value) {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        public string GetFirst_CodingSchemeDesignator(string defaultValue) {
            if (m_CodingSchemeDesignator.Count == 0) {
                return defaultValue;
            }
            return (m_CodingSchemeDesignator[0]);
        }
        public string GetFirst_CodingSchemeDesignator() {
            if (m_CodingSchemeDesignator.Count == 0) {
              throw new System.ApplicationException("CodingSchemeDesignator is empty");
            }
            return (m_CodingSchemeDesignator[0]);
        }
        public SH CodingSchemeVersion {
            get { return m_CodingSchemeVersion; }
        }
        public void Set_CodingSchemeVersion(string value) {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        public string GetFirst_CodingSchemeVersion(string defaultValue) {
            if (m_CodingSchemeVersion.Count == 0) {
                return defaultValue;
            }
            return (m_CodingSchemeVersion[0]);
        }
        public string GetFirst_CodingSchemeVersion() {
            if (m_CodingSchemeVersion.Count == 0) {
              throw new System.ApplicationException("CodingSchemeVersion is empty");
            }
            return (m_CodingSchemeVersion[0]);
        }
        public LO CodeMeaning {
            get { return m_CodeMeaning; }
        }
        public void Set_CodeMeaning(string value) {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        public string GetFirst_CodeMeaning(string defaultValue) {
            if (m_CodeMeaning.Count == 0) {
                return defaultValue;
            }
            return (m_CodeMeaning[0]);
        }
        public string GetFirst_CodeMeaning() {
            if (m_CodeMeaning.Count == 0) {
              throw new System.ApplicationException("CodeMeaning is empty");
            }
            return (m_CodeMeaning[0]);
        }
        public CS ContextIdentifier {
            get { return m_ContextIdentifier; }
        }
        public void Set_ContextIdentifier(string value) {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        public string GetFirst_ContextIdentifier(string defaultValue) {
            if (m_ContextIdentifier.Count == 0) {
                return defaultValue;
            }
            return (m_ContextIdentifier[0]);
        }
        public string GetFirst_ContextIdentifier() {
            if (m_ContextIdentifier.Count == 0) {
              throw new System.ApplicationException("ContextIdentifier is empty");
            }
            return (m_ContextIdentifier[0]);
        }
        public CS MappingResource {
            get { return m_MappingResource; }
        }
        public void Set_MappingResource(string value) {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        public string GetFirst_MappingResource(string defaultValue) {
            if (m_MappingResource.Count == 0) {
                return defaultValue;
            }
            return (m_MappingResource[0]);
        }
        public string GetFirst_MappingResource() {
            if (m_MappingResource.Count == 0) {
              throw new System.ApplicationException("MappingResource is empty");
            }
            return (m_MappingResource[0]);
        }
        public DT ContextGroupVersion {
            get { return m_ContextGroupVersion; }
        }
        /// <summary>
        /// ContextGroupVersion and ContextGroupLocalVersion are DT elements. Their setters and
        /// getters therefore take and return DicomDateTime instead of string, but they follow the
        /// same replace-then-store pattern as the string fields.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value) {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
            if (m_ContextGroupVersion.Count == 0) {
                return defaultValue;
            }
            return (m_ContextGroupVersion[0]);
        }
        public DicomDateTime GetFirst_ContextGroupVersion() {
            if (m_ContextGroupVersion.Count == 0) {
              throw new System.ApplicationException("ContextGroupVersion is empty");
            }
            return (m_ContextGroupVersion[0]);
        }
        public CS ContextGroupExtensionFlag {
            get { return m_ContextGroupExtensionFlag; }
        }
        public void Set_ContextGroupExtensionFlag(string value) {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
            if (m_ContextGroupExtensionFlag.Count == 0) {
                return defaultValue;
            }
            return (m_ContextGroupExtensionFlag[0]);
        }
        public string GetFirst_ContextGroupExtensionFlag() {
            if (m_ContextGroupExtensionFlag.Count == 0) {
              throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return (m_ContextGroupExtensionFlag[0]);
        }
        public DT ContextGroupLocalVersion {
            get { return m_ContextGroupLocalVersion; }
        }
        public void Set_ContextGroupLocalVersion(DicomDateTime value) {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
            if (m_ContextGroupLocalVersion.Count == 0) {
                return defaultValue;
            }
            return (m_ContextGroupLocalVersion[0]);
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion() {
            if (m_ContextGroupLocalVersion.Count == 0) {
              throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            }
            return (m_ContextGroupLocalVersion[0]);
        }
        public UI ContextGroupExtensionCreatorUID {
            get { return m_ContextGroupExtensionCreatorUID; }
        }
        public void Set_ContextGroupExtensionCreatorUID(string value) {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) {
                return defaultValue;
            }
            return (m_ContextGroupExtensionCreatorUID[0]);
        }
        public string GetFirst_ContextGroupExtensionCreatorUID() {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) {
              throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return (m_ContextGroupExtensionCreatorUID[0]);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public Item() {
            // Create runs before anything else can touch the object. This way every accessor, Set_
            // method and DoWrite finds an element object in place right after construction, even
            // if Read is never called.
            Create();
        }
        private void Create() {
            // Each element is bound to its tag here. Those tags are what DoWrite writes out and
            // what ReadGroup0008 matches on, so a tag changed here must be changed in the matching
            // case label too. Every element is marked Optional. With that setting DoWrite writes
            // only the elements that hold at least one value.
            m_CodeValue = new SH(new DicomTag((ushort)0x0008,(ushort)0x0100));
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH(new DicomTag((ushort)0x0008,(ushort)0x0102));
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH(new DicomTag((ushort)0x0008,(ushort)0x0103));
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO(new DicomTag((ushort)0x0008,(ushort)0x0104));
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS(new DicomTag((ushort)0x0008,(ushort)0x010f));
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS(new DicomTag((ushort)0x0008,(ushort)0x0105));
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT(new DicomTag((ushort)0x0008,(ushort)0x0106));
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS(new DicomTag((ushort)0x0008,(ushort)0x010B));
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT(new DicomTag((ushort)0x0008,(ushort)0x0107));
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI(new DicomTag((ushort)0x0008,(ushort)0x010D));
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// AddItem appends a new, empty item to the output sequence, and DoWrite then fills that
        /// item. Each call therefore adds one more item after those already in outputSq, in call
        /// order.
        /// </summary>
        public void Write(SQ outputSq) {
            Sequence item = outputSq.AddItem();
            DoWrite(item);
        }
        public string Dump(string margin) {
            return "Unimplemented";
        }
        /// <summary>
        /// Each element of this item is replaced in the target by the result of its own Copy
        /// method. Whatever elements the target held before are dropped. The same target object is
        /// returned so the call can be chained.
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
        /// A fresh Item goes through Create first and then has all ten elements overwritten by
        /// CopyTo. The result is typed as object, so callers such as Collection.CopyTo receive it
        /// uncast.
        /// </summary>
        public object Copy() {
            Item item = new Item();
            return CopyTo(item);
        }
        /// <summary>
        /// Each field follows the same two-step rule. DontSend always suppresses the element.
        /// ReqEmpty writes it even with no values. Any other setting, including the default
        /// Optional, writes it only when Count is above zero. For example, an item with only
        /// Set_CodeValue called emits just the CodeValue element. Replace means an element with the
        /// same tag already in outputMsg is overwritten rather than duplicated.
        /// </summary>
        public void DoWrite(Sequence outputMsg) {
            if (m_CodeValue.Mandatory != Mandatories.DontSend) {
                if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) ||
                    (m_CodeValue.Count > 0)) {
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
                if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) ||
                    (m_CodingSchemeDesignator.Count > 0)) {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
                if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) ||
                    (m_CodingSchemeVersion.Count > 0)) {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
                if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) ||
                    (m_CodeMeaning.Count > 0)) {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
                if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextIdentifier.Count > 0)) {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend) {
                if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) ||
                    (m_MappingResource.Count > 0)) {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
                if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextGroupVersion.Count > 0)) {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
                if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextGroupExtensionFlag.Count > 0)) {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
                if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextGroupLocalVersion.Count > 0)) {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextGroupExtensionCreatorUID.Count > 0)) {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
        }
        /// <summary>
        /// The switch is keyed on the element number alone, because Read sends only group 0x0008
        /// here. Element numbers with no case label are skipped without error.
        /// </summary>
        private void ReadGroup0008(Group group) {
            foreach (DataElementBase dataElement in group) {
                ushort element = dataElement.Tag.Element;
                switch (element) {
                    case 0x0100: {
                        // This array lists the element classes accepted for this field. It is
                        // handed to the ItemBase helper SetDataElement together with the field by
                        // reference, so the helper can replace the field's element object.
                        System.Type[] validTypes = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) };
                        SetDataElement(ref m_CodeValue, dataElement, validTypes);
                        break; }
                    case 0x0102: {
                        System.Type[] validTypes = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) };
                        SetDataElement(ref m_CodingSchemeDesignator, dataElement, validTypes);
                        break; }
                    case 0x0103: {
                        System.Type[] validTypes = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) };
                        SetDataElement(ref m_CodingSchemeVersion, dataElement, validTypes);
                        break; }
                    case 0x0104: {
                        System.Type[] validTypes = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.LO) };
                        SetDataElement(ref m_CodeMeaning, dataElement, validTypes);
                        break; }
                    case 0x010f: {
                        System.Type[] validTypes = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
                        SetDataElement(ref m_ContextIdentifier, dataElement, validTypes);
                        break; }
                    case 0x0105: {
                        System.Type[] validTypes = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
                        SetDataElement(ref m_MappingResource, dataElement, validTypes);
                        break; }
                    case 0x0106: {
                        System.Type[] validTypes = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.DT) };
                        SetDataElement(ref m_ContextGroupVersion, dataElement, validTypes);
                        break; }
                    case 0x010b: {
                        System.Type[] validTypes = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
                        SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, validTypes);
                        break; }
                    case 0x0107: {
                        System.Type[] validTypes = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.DT) };
                        SetDataElement(ref m_ContextGroupLocalVersion, dataElement, validTypes);
                        break; }
                    case 0x010d: {
                        System.Type[] validTypes = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.UI) };
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, validTypes);
                        break; }
                }
            }
        }
        public void Read(Sequence inputMsg) {
            foreach (Group group in inputMsg) {
                ushort groupNumber = group.GroupNumber;
                switch (groupNumber) {
                    case 0x0008:
                        this.ReadGroup0008(group);
                        break;
                }
            }
        }
        /// <summary>
        /// Each element checks its own value count through ValidateCount. The fields are checked in
        /// declaration order, so any error raised by an earlier field stops the checks on the later
        /// ones.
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
	
    // Implements Collection of KeyValuePairs
    public class Collection {
        /// <summary>
        /// Items are stored untyped in an ArrayList and cast back to Item in the indexer. Their
        /// order is the order written out by Write and shown by Dump.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        /// <summary>
        /// Both get and set accept only indexes from 0 to Count - 1. With three items, index 3 or
        /// -1 throws ArgumentOutOfRangeException carrying the bad index. The setter cannot grow the
        /// list; use Append for that.
        /// </summary>
        public Item this[int index] {
            get {
                if ((index < 0) || (index >= m_Items.Count)) {
                    string message = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index",(object)index,message);
                }
                return ((Item)(m_Items[index]));
            }
            set {
                if ((index < 0) || (index >= m_Items.Count)) {
                    string message = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index",(object)index,message);
                }
                m_Items[index] = value;
            }
        }
        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }
        /// <summary>
        /// A new Item has all ten fields empty and Optional. It is added at the end and returned,
        /// so the caller can fill it through the Set_ methods.
        /// </summary>
        public Item Append() {
            Item item = new Item();
            return Append(item);
        }
        /// <summary>
        /// The given object is stored by reference, not copied. Changes made to it later will show
        /// up in the collection, and the same reference is returned.
        /// </summary>
        public Item Append(Item value) {
            m_Items.Add(value);
            return value;
        }
        public int Count {
            get { return m_Items.Count; }
        }
        /// <summary>
        /// Output is a heading line, then for each item an "  Item n" line with n counted from 0,
        /// followed by that item's own dump indented four more spaces. Any exception is logged at
        /// Error level only when that level is enabled. In that case the method returns a fixed
        /// marker string instead of a partial text.
        /// </summary>
        public string Dump(string margin) {
            try {
                StringBuilder builder = new StringBuilder();
                builder.Append(margin + "InstitutionCodeSequence\r\n");
                int nIndex = 0;
                foreach (Item item in m_Items) {
                    builder.Append(margin  + "  Item " + nIndex.ToString() + "\r\n");
                    nIndex++;
                    builder.Append(margin + "  " + item.Dump(margin  + "    "));
                }
                return builder.ToString();
            }
            catch (Exception e) {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error)) {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem,e);
                }
                return "*** Dump Error ***";
            }
        }
        /// <summary>
        /// Items are checked in index order through the bounds-checked indexer. An error from one
        /// item stops the checks on the items after it.
        /// </summary>
        public void Validate() {
            int count = m_Items.Count;
            for (int nThisItem = 0;nThisItem < count;nThisItem++) {
                this[nThisItem].Validate();
            }
        }
        /// <summary>
        /// Each inner sequence becomes a new Item that is appended. Existing items are kept, so
        /// reading the same SQ twice into one Collection leaves every entry duplicated. Call Clear
        /// first to load fresh.
        /// </summary>
        public void Read(SQ inputSq) {
            foreach (Sequence innerSq in inputSq) {
                Item item = new Item();
                item.Read(innerSq);
                m_Items.Add(item);
            }
        }
        /// <summary>
        /// Items are written in list order, each adding its own item to outputSq. An empty
        /// collection leaves outputSq unchanged.
        /// </summary>
        public void Write(SQ outputSq) {
            foreach (Item item in m_Items) {
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// A new SQ with tag (0x0008,0x0082) is built and filled, and then added with Replace so it
        /// overwrites any existing element with that tag. The SQ is added even when the collection
        /// has no items, so writing an empty collection still places an empty sequence in
        /// outputMsg.
        /// </summary>
        public void Write(Sequence outputMsg) {
            SQ sq = new SQ(new DicomTag((ushort)0x0008,(ushort)0x0082));
            Write(sq);
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }
        /// <summary>
        /// Each item is copied through Item.Copy before it is added, so later edits to the source
        /// do not reach the target. Copies are appended after whatever the target already holds.
        /// </summary>
        public Collection CopyTo(Collection to) {
            foreach (Item item in m_Items) {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
        public Collection Copy() {
            Collection newCollection = new Collection();
            CopyTo(newCollection);
            return newCollection;
        }
        public void Clear() {
            m_Items.Clear();
        }
        /// <summary>
        /// MoveNext advances first and then compares against the live Count. Starting at -1
        /// therefore makes the first MoveNext land on index 0. Current goes through the
        /// bounds-checked indexer, so reading it before the first MoveNext, or after MoveNext has
        /// returned false, throws.
        /// </summary>
        public class Enumerator {
            private int nIndex;
            private Collection m_Collection;
            public Enumerator(Collection collection) {
                m_Collection = collection;
                nIndex = -1;
            }
            public bool MoveNext() {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }
            public Item Current {
                get { return m_Collection[nIndex]; }
            }
        }
        /// <summary>
        /// The public GetEnumerator returns a type that has MoveNext and Current, which is what
        /// lets foreach loop over a Collection directly. Each call starts a new pass from the first
        /// item.
        /// </summary>
        public Enumerator GetEnumerator() {
            return new Enumerator(this);
        }
    }
}

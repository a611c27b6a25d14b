/*
 * Holds one item of a coded-entry sequence: ten DICOM group 0008 attributes, each kept as a typed
 * data element object (SH, LO, CS, DT or UI) that the constructor creates with its tag and marks
 * Optional. Callers fill it either field by field through the Set_ methods or in bulk through
 * Read, which walks the groups of an input sequence and hands each group 0008 element to the base
 * class's SetDataElement for the field matching its element number. Values come back out through
 * the GetFirst_ pairs, one overload falling back to a caller default and the other throwing when
 * the element is empty. Write appends a fresh item to an output SQ and lets DoWrite decide, per
 * element, whether its Mandatory setting and value count put it in the output. CopyTo and Copy
 * duplicate all ten elements into another item, and Validate asks each element to check its own
 * count.
 */
using DataElement = LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence {

/// <summary>
/// SetDataElement, used by ReadGroup0008 to store incoming elements, comes from ItemBase; the rest
/// of the item's behaviour is written out here field by field.
/// </summary>
public class Item: LorbeRio.Common.Lib.IOD.Module.ItemBase {
        /// <summary>
        /// Backing element for tag CodeValue; CopyTo and the constructor assign this field a new
        /// object, so a reference taken earlier from the CodeValue property of a copy target no
        /// longer reflects that target afterwards.
        /// </summary>
        private DataElement.SH m_CodeValue;
        /// <summary>
        /// Hands out the element object itself, not a copy of its values, so a caller can change
        /// its values or its Mandatory setting directly, and that changes what DoWrite emits.
        /// </summary>
        public DataElement.SH CodeValue{
            get {
                    return m_CodeValue; 
            }
        }
        
        /// <summary>
        /// Empty discards any earlier values before Count is set to 1 and slot 0 is written, so
        /// after the call the element holds exactly the one value given; calling it twice with "A"
        /// then "B" leaves only "B".
        /// </summary>
        public void Set_CodeValue(string value) {
            m_CodeValue.Empty();
            m_CodeValue.Count=1;
            m_CodeValue[0]=value;
            ; 
        }
        
        /// <summary>
        /// Reads only slot 0 and ignores any further values; on a freshly built item Count is 0, so
        /// GetFirst_CodeValue("none") returns "none", while after Set_CodeValue("X") it returns
        /// "X".
        /// </summary>
        public string GetFirst_CodeValue(string  defaultValue)
        {
            if (m_CodeValue.Count == 0)
            {
                return defaultValue;
            }
                return m_CodeValue[0]; 
        }
        
        /// <summary>
        /// For callers that treat the value as required: an empty element ends in an
        /// ApplicationException naming the attribute instead of a default.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
            {
                throw new System.ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0]; 
        }
        
        /// <summary>
        /// Backing element for tag CodingSchemeDesignator, typed SH like CodeValue and handled by
        /// the same set, get, copy and write pattern.
        /// </summary>
        private DataElement.SH m_CodingSchemeDesignator;
        public DataElement.SH CodingSchemeDesignator{
            get {
                    return m_CodingSchemeDesignator; 
            }
        }
        
        /// <summary>
        /// Same replace-with-one-value sequence as the other setters: empty, set the count to 1,
        /// then fill slot 0.
        /// </summary>
        public void Set_CodingSchemeDesignator(string value) {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count=1;
            m_CodingSchemeDesignator[0]=value;
            ; 
        }
        
        /// <summary>
        /// Falls back to defaultValue only when Count is 0; a present value is returned as stored,
        /// even if it is an empty string.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator(string  defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                return defaultValue;
            }
                return m_CodingSchemeDesignator[0]; 
        }
        
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0]; 
        }
        
        /// <summary>
        /// CodingSchemeVersion element; the existing tag comment lists it as Type 3, but here it is
        /// built as Optional like the others, so DoWrite treats it no differently.
        /// </summary>
        private DataElement.SH m_CodingSchemeVersion;
        public DataElement.SH CodingSchemeVersion{
            get {
                    return m_CodingSchemeVersion; 
            }
        }
        
        public void Set_CodingSchemeVersion(string value) {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count=1;
            m_CodingSchemeVersion[0]=value;
            ; 
        }
        
        /// <summary>
        /// Same default-on-empty rule as GetFirst_CodeValue, applied to the version element.
        /// </summary>
        public string GetFirst_CodingSchemeVersion(string  defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                return defaultValue;
            }
                return m_CodingSchemeVersion[0]; 
        }
        
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0]; 
        }
        
        /// <summary>
        /// The only LO-typed element in the item; CopyTo casts its copy back to LO, so its Copy has
        /// to return that type.
        /// </summary>
        private DataElement.LO m_CodeMeaning;
        public DataElement.LO CodeMeaning{
            get {
                    return m_CodeMeaning; 
            }
        }
        
        /// <summary>
        /// Replaces any existing meaning text with the single string given.
        /// </summary>
        public void Set_CodeMeaning(string value) {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count=1;
            m_CodeMeaning[0]=value;
            ; 
        }
        
        public string GetFirst_CodeMeaning(string  defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }
                return m_CodeMeaning[0]; 
        }
        
        /// <summary>
        /// Throws an ApplicationException naming CodeMeaning when nothing has been set or read into
        /// it.
        /// </summary>
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
            {
                throw new System.ApplicationException("CodeMeaning is empty");
            }
            return m_CodeMeaning[0]; 
        }
        
        /// <summary>
        /// CS element for ContextIdentifier, one of three CS fields here along with MappingResource
        /// and ContextGroupExtensionFlag.
        /// </summary>
        private DataElement.CS m_ContextIdentifier;
        public DataElement.CS ContextIdentifier{
            get {
                    return m_ContextIdentifier; 
            }
        }
        
        /// <summary>
        /// After this call the element has a count of 1, which is what later lets DoWrite include
        /// it under the Optional setting.
        /// </summary>
        public void Set_ContextIdentifier(string value) {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count=1;
            m_ContextIdentifier[0]=value;
            ; 
        }
        
        public string GetFirst_ContextIdentifier(string  defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
            {
                return defaultValue;
            }
                return m_ContextIdentifier[0]; 
        }
        
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
            {
                throw new System.ApplicationException("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0]; 
        }
        
        /// <summary>
        /// MappingResource element; ReadGroup0008 fills it from element number 0x0105 of group
        /// 0008.
        /// </summary>
        private DataElement.CS m_MappingResource;
        public DataElement.CS MappingResource{
            get {
                    return m_MappingResource; 
            }
        }
        
        public void Set_MappingResource(string value) {
            m_MappingResource.Empty();
            m_MappingResource.Count=1;
            m_MappingResource[0]=value;
            ; 
        }
        
        /// <summary>
        /// Reads slot 0 of MappingResource, or returns defaultValue when its count is 0.
        /// </summary>
        public string GetFirst_MappingResource(string  defaultValue)
        {
            if (m_MappingResource.Count == 0)
            {
                return defaultValue;
            }
                return m_MappingResource[0]; 
        }
        
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
            {
                throw new System.ApplicationException("MappingResource is empty");
            }
            return m_MappingResource[0]; 
        }
        
        /// <summary>
        /// Unlike the string-valued fields, this DT element's accessors take and return
        /// DataElement.DicomDateTime values rather than strings.
        /// </summary>
        private DataElement.DT m_ContextGroupVersion;
        public DataElement.DT ContextGroupVersion{
            get {
                    return m_ContextGroupVersion; 
            }
        }
        
        /// <summary>
        /// Stores the given DicomDateTime as the only value of the element, discarding earlier
        /// ones.
        /// </summary>
        public void Set_ContextGroupVersion(DataElement.DicomDateTime value) {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count=1;
            m_ContextGroupVersion[0]=value;
            ; 
        }
        
        /// <summary>
        /// The fallback is a DicomDateTime supplied by the caller, returned unchanged when the
        /// element has no values.
        /// </summary>
        public DataElement.DicomDateTime GetFirst_ContextGroupVersion(DataElement.DicomDateTime  defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }
                return m_ContextGroupVersion[0]; 
        }
        
        /// <summary>
        /// Throws an ApplicationException when no version has been set or read, instead of
        /// returning a default date-time.
        /// </summary>
        public DataElement.DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0]; 
        }
        
        /// <summary>
        /// CS element for ContextGroupExtensionFlag, read from element number 0x010B.
        /// </summary>
        private DataElement.CS m_ContextGroupExtensionFlag;
        public DataElement.CS ContextGroupExtensionFlag{
            get {
                    return m_ContextGroupExtensionFlag; 
            }
        }
        
        /// <summary>
        /// Writes the flag text into slot 0 as given; nothing in this method restricts which
        /// strings are accepted.
        /// </summary>
        public void Set_ContextGroupExtensionFlag(string value) {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count=1;
            m_ContextGroupExtensionFlag[0]=value;
            ; 
        }
        
        public string GetFirst_ContextGroupExtensionFlag(string  defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                return defaultValue;
            }
                return m_ContextGroupExtensionFlag[0]; 
        }
        
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0]; 
        }
        
        /// <summary>
        /// Second DT element, handled exactly like ContextGroupVersion but bound to tag
        /// ContextGroupLocalVersion.
        /// </summary>
        private DataElement.DT m_ContextGroupLocalVersion;
        public DataElement.DT ContextGroupLocalVersion{
            get {
                    return m_ContextGroupLocalVersion; 
            }
        }
        
        /// <summary>
        /// Same empty-then-single-value pattern, with a DicomDateTime argument.
        /// </summary>
        public void Set_ContextGroupLocalVersion(DataElement.DicomDateTime value) {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count=1;
            m_ContextGroupLocalVersion[0]=value;
            ; 
        }
        
        public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(DataElement.DicomDateTime  defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }
                return m_ContextGroupLocalVersion[0]; 
        }
        
        public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0]; 
        }
        
        /// <summary>
        /// UI element for ContextGroupExtensionCreatorUID, the only UI-typed field; CopyTo casts
        /// its copy back to UI.
        /// </summary>
        private DataElement.UI m_ContextGroupExtensionCreatorUID;
        public DataElement.UI ContextGroupExtensionCreatorUID{
            get {
                    return m_ContextGroupExtensionCreatorUID; 
            }
        }
        
        /// <summary>
        /// Stores the UID string as the single value; any earlier UID is dropped by Empty first.
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID(string value) {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count=1;
            m_ContextGroupExtensionCreatorUID[0]=value;
            ; 
        }
        
        public string GetFirst_ContextGroupExtensionCreatorUID(string  defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                return defaultValue;
            }
                return m_ContextGroupExtensionCreatorUID[0]; 
        }
        
        /// <summary>
        /// Throws an ApplicationException naming the UID attribute when the element is empty.
        /// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0]; 
        }
        
        
        /// <summary>
        /// Every other member dereferences the element fields, and Create is where they are
        /// assigned, so this call has to run before any accessor, setter, Read, Write or CopyTo is
        /// used.
        /// </summary>
        public Item() {
            Create();
        }
        
        /// <summary>
        /// Each element is bound to its DicomTag here and marked Optional; under the rule in
        /// DoWrite an Optional element is written only when its count is above 0, so a new item
        /// that receives no values writes none of them.
        /// </summary>
        private void Create() {
            m_CodeValue=new DataElement.SH(DataElement.DicomTag.CodeValue);
            m_CodeValue.Mandatory=DataElement.Mandatories.Optional;
            m_CodingSchemeDesignator=new DataElement.SH(DataElement.DicomTag.CodingSchemeDesignator);
            m_CodingSchemeDesignator.Mandatory=DataElement.Mandatories.Optional;
            m_CodingSchemeVersion=new DataElement.SH(DataElement.DicomTag.CodingSchemeVersion);
            m_CodingSchemeVersion.Mandatory=DataElement.Mandatories.Optional;
            m_CodeMeaning=new DataElement.LO(DataElement.DicomTag.CodeMeaning);
            m_CodeMeaning.Mandatory=DataElement.Mandatories.Optional;
            m_ContextIdentifier=new DataElement.CS(DataElement.DicomTag.ContextIdentifier);
            m_ContextIdentifier.Mandatory=DataElement.Mandatories.Optional;
            m_MappingResource=new DataElement.CS(DataElement.DicomTag.MappingResource);
            m_MappingResource.Mandatory=DataElement.Mandatories.Optional;
            m_ContextGroupVersion=new DataElement.DT(DataElement.DicomTag.ContextGroupVersion);
            m_ContextGroupVersion.Mandatory=DataElement.Mandatories.Optional;
            m_ContextGroupExtensionFlag=new DataElement.CS(DataElement.DicomTag.ContextGroupExtensionFlag);
            m_ContextGroupExtensionFlag.Mandatory=DataElement.Mandatories.Optional;
            m_ContextGroupLocalVersion=new DataElement.DT(DataElement.DicomTag.ContextGroupLocalVersion);
            m_ContextGroupLocalVersion.Mandatory=DataElement.Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID=new DataElement.UI(DataElement.DicomTag.ContextGroupExtensionCreatorUID);
            m_ContextGroupExtensionCreatorUID.Mandatory=DataElement.Mandatories.Optional;
        }
        
        /// <summary>
        /// AddItem creates a new item inside the output SQ and DoWrite fills it; each call adds
        /// another item, so writing the same Item twice produces two items in the sequence.
        /// </summary>
        public void Write(DataElement.SQ outputSq) {
            DataElement.Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }
        
        public string Dump(string margin) {
            return "Unimplemented";
        }   
        
        /// <summary>
        /// Gives the target its own object for each of the ten fields, made by that element's Copy;
        /// the casts would throw InvalidCastException if a Copy returned a different element type,
        /// and the target is returned so the call can be chained.
        /// </summary>
        public Item CopyTo(Item to) {
            to.m_CodeValue= (DataElement.SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator= (DataElement.SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion= (DataElement.SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning= (DataElement.LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier= (DataElement.CS)m_ContextIdentifier.Copy();
            to.m_MappingResource= (DataElement.CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion= (DataElement.DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag= (DataElement.CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion= (DataElement.DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID= (DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
            return to; 
        }
        
        /// <summary>
        /// Builds a new Item, whose constructor creates fresh elements, then overwrites all ten
        /// with copies of this item's elements; callers get an object and must cast it back to
        /// Item.
        /// </summary>
        public object Copy() {
            return CopyTo(new Item()); 
        }
        
        //write elements for output
        public void DoWrite(DataElement.Sequence outputMsg) {

            // (0008,0100)             Type 1C          SH      1                   Code Value
            if (m_CodeValue.Mandatory!=DataElement.Mandatories.DontSend) {
                // An element is skipped when marked DontSend; otherwise it is added if marked
                // ReqEmpty, even with no values, or if it holds at least one value. For example, a
                // new item's CodeValue (Optional, count 0) is left out, but after
                // Set_CodeValue("X") its count is 1 and it is added. Elements are added in the
                // order of these blocks, so ContextIdentifier (010F) goes before MappingResource
                // (0105).
                if ( (m_CodeValue.Mandatory==DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0) ) {
                    outputMsg.Add(m_CodeValue);
                }
            }

            // (0008,0102)             Type 1C          SH      1                   Coding Scheme Designator identifies the owner/publisher of the coding scheme.
            if (m_CodingSchemeDesignator.Mandatory!=DataElement.Mandatories.DontSend) {
                // Same DontSend, ReqEmpty or count-above-zero rule as for CodeValue.
                if ( (m_CodingSchemeDesignator.Mandatory==DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) ) {
                    outputMsg.Add(m_CodingSchemeDesignator);
                }
            }

            // (0008,0103)             Type 3           SH      1                   Coding Scheme Version identifies the version of the Coding Scheme Designator.
            if (m_CodingSchemeVersion.Mandatory!=DataElement.Mandatories.DontSend) {
                // Included only when it has a value or is marked ReqEmpty.
                if ( (m_CodingSchemeVersion.Mandatory==DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) ) {
                    outputMsg.Add(m_CodingSchemeVersion);
                }
            }

            // (0008,0104)             Type 1C          LO      1                   Code Meaning
            if (m_CodeMeaning.Mandatory!=DataElement.Mandatories.DontSend) {
                // Included under the same rule; an Optional CodeMeaning with no value is omitted.
                if ( (m_CodeMeaning.Mandatory==DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) ) {
                    outputMsg.Add(m_CodeMeaning);
                }
            }

            // (0008,010F)             Type 1           CS      1                   ContextIdentifier
            if (m_ContextIdentifier.Mandatory!=DataElement.Mandatories.DontSend) {
                // Written between CodeMeaning and MappingResource, following the order of the
                // blocks in this method.
                if ( (m_ContextIdentifier.Mandatory==DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) ) {
                    outputMsg.Add(m_ContextIdentifier);
                }
            }

            // (0008,0105)             Type 1C          CS      1                   Mapping Resource 
            if (m_MappingResource.Mandatory!=DataElement.Mandatories.DontSend) {
                if ( (m_MappingResource.Mandatory==DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0) ) {
                    outputMsg.Add(m_MappingResource);
                }
            }

            // (0008,0106)             Type 1C          DT      1                   Context Group Version
            if (m_ContextGroupVersion.Mandatory!=DataElement.Mandatories.DontSend) {
                // DT element, written by the same count and Mandatory rule as the string elements.
                if ( (m_ContextGroupVersion.Mandatory==DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) ) {
                    outputMsg.Add(m_ContextGroupVersion);
                }
            }

            // (0008,010B)             Type 1           CS      1                   ContextGroupExtensionFlag
            if (m_ContextGroupExtensionFlag.Mandatory!=DataElement.Mandatories.DontSend) {
                // The flag is omitted unless it holds a value or is marked ReqEmpty.
                if ( (m_ContextGroupExtensionFlag.Mandatory==DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) ) {
                    outputMsg.Add(m_ContextGroupExtensionFlag);
                }
            }

            // (0008,0107)             Type 1C          DT      1                   Context Group Local Version
            if (m_ContextGroupLocalVersion.Mandatory!=DataElement.Mandatories.DontSend) {
                // Same rule for the local version date-time.
                if ( (m_ContextGroupLocalVersion.Mandatory==DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) ) {
                    outputMsg.Add(m_ContextGroupLocalVersion);
                }
            }

            // (0008,010D)             Type 1C          UI      1                   Context Group Extension Creator UID
            if (m_ContextGroupExtensionCreatorUID.Mandatory!=DataElement.Mandatories.DontSend) {
                // Last element added to the item; it is written only under the same rule.
                if ( (m_ContextGroupExtensionCreatorUID.Mandatory==DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) ) {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID);
                }
            }
        }
        
        private void ReadGroup0008(DataElement.Group group) {
            foreach (DataElement.DataElementBase de in group) {
                // Dispatches on the element number alone, since Read has already limited this to
                // group 0008; element numbers not listed match no case and are ignored.
                switch (de.Tag.Element) {

                    case 0X0100:  // (0008,0100)             Type 1C          SH      1                   Code Value
                        // The field is passed by ref together with the accepted element types, so
                        // the base class can store the incoming element in this field.
                        base.SetDataElement(ref m_CodeValue, de, new System.Type[] {typeof(DataElement.SH)});
                        break;
                    case 0X0102:  // (0008,0102)             Type 1C          SH      1                   Coding Scheme Designator identifies the owner/publisher of the coding scheme.
                        base.SetDataElement(ref m_CodingSchemeDesignator, de, new System.Type[] {typeof(DataElement.SH)});
                        break;
                    case 0X0103:  // (0008,0103)             Type 3           SH      1                   Coding Scheme Version identifies the version of the Coding Scheme Designator.
                        base.SetDataElement(ref m_CodingSchemeVersion, de, new System.Type[] {typeof(DataElement.SH)});
                        break;
                    case 0X0104:  // (0008,0104)             Type 1C          LO      1                   Code Meaning
                        base.SetDataElement(ref m_CodeMeaning, de, new System.Type[] {typeof(DataElement.LO)});
                        break;
                    case 0X010F:  // (0008,010F)             Type 1           CS      1                   ContextIdentifier
                        // Element number 0x010F is matched here even though it sits between 0x0104
                        // and 0x0105 in the case list; a switch matches by value, so case order
                        // does not matter.
                        base.SetDataElement(ref m_ContextIdentifier, de, new System.Type[] {typeof(DataElement.CS)});
                        break;
                    case 0X0105:  // (0008,0105)             Type 1C          CS      1                   Mapping Resource 
                        base.SetDataElement(ref m_MappingResource, de, new System.Type[] {typeof(DataElement.CS)});
                        break;
                    case 0X0106:  // (0008,0106)             Type 1C          DT      1                   Context Group Version
                        // The two DT fields accept only DataElement.DT elements, per the type
                        // arrays passed.
                        base.SetDataElement(ref m_ContextGroupVersion, de, new System.Type[] {typeof(DataElement.DT)});
                        break;
                    case 0X010B:  // (0008,010B)             Type 1           CS      1                   ContextGroupExtensionFlag
                        base.SetDataElement(ref m_ContextGroupExtensionFlag, de, new System.Type[] {typeof(DataElement.CS)});
                        break;
                    case 0X0107:  // (0008,0107)             Type 1C          DT      1                   Context Group Local Version
                        base.SetDataElement(ref m_ContextGroupLocalVersion, de, new System.Type[] {typeof(DataElement.DT)});
                        break;
                    case 0X010D:  // (0008,010D)             Type 1C          UI      1                   Context Group Extension Creator UID
                        // The UI element is the last case; any other group 0008 element in the
                        // input leaves the item unchanged.
                        base.SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, new System.Type[] {typeof(DataElement.UI)});
                        break;
                }
            }
        }
        
        /// <summary>
        /// Only group 0x0008 is handled and other groups are passed over. Fields are not emptied
        /// first, so an element absent from the input keeps whatever value it held before the call.
        /// </summary>
        public void Read(DataElement.Sequence inputMsg) {
            foreach (DataElement.Group group in inputMsg) {
                switch (group.GroupNumber) {
                        
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                }
            }
        }

        /// <summary>
        /// Each element checks its own value count through ValidateCount; this method adds no
        /// checks of its own on Mandatory settings or on the values themselves.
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
}

/*
 * Holds one sequence item made of ten group 0008 data elements, each kept in its own field and
 * created in the constructor with its tag and an Optional mandatory level. Values come in either
 * through the Set_ methods or through Read, which walks an input Sequence and passes each
 * recognised group 0008 element to the base class's SetDataElement. Output goes the other way:
 * Write adds a new item to an SQ, and DoWrite puts each element into it according to the element's
 * Mandatory level and value count. The GetFirst_ methods read the first value back, Copy and
 * CopyTo duplicate the element fields into another Item, and Validate calls ValidateCount on each
 * element in turn.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence.InstitutionCodeSequence {
    /// <summary>
    /// Item derives from ItemBase and uses its SetDataElement during Read. From the end of the
    /// constructor onward, each of the ten fields is non-null, because Create assigns all of them
    /// before any other member can run.
    /// </summary>
    public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase {
            #region メンバー
            /// <summary>
            /// CodeValue<br>
            /// </summary>
            private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
            #endregion // メンバー
            #region Property
            /// <summary>
            /// CodeValue<br>
            /// </summary>
            public LorbeRio.Common.Lib.DataElement.SH CodeValue
            {
                // Returns the element object held in the field, so a caller can inspect its Count,
                // values or Mandatory level directly. The field is first set in Create, and later
                // assignments happen only through Read via SetDataElement or through CopyTo on a
                // target item.
                get{
                    return this.m_CodeValue;
                }
            }
            
            /// <summary>CodeValue セット</summary>
            /// <param name="value">設定する値</param>
            public void Set_CodeValue(string value) {
                // Empty runs first, then Count is set to 1 and slot 0 is written. The element ends
                // with Count 1 and the passed string in slot 0. For example, after
                // Set_CodeValue("A"), GetFirst_CodeValue() returns "A" instead of throwing.
                this.m_CodeValue.Empty();
                this.m_CodeValue.Count = 1;
                this.m_CodeValue[0] = value;
            }
            
            /// <summary>CodeValue 1番目を取得<br></summary>
            /// <param name="defaultValue">省略時の値</param>
            /// <returns>CodeValue</returns>
            public string GetFirst_CodeValue(string defaultValue) {
                // Count is checked before indexing, so an element with no values yields
                // defaultValue instead of reading slot 0. With two or more values only slot 0 is
                // returned and the rest are ignored.
                if(this.m_CodeValue.Count == 0)
                    return defaultValue;
                
                return this.m_CodeValue[0];
            }
            
            /// <summary>CodeValue 1番目を取得<br></summary>
            /// <returns>CodeValue</returns>
            /// <exception cref="System.ApplicationException">プロパティが空の場合</exception>
            public string GetFirst_CodeValue() {
                // Same lookup as the overload above, but an empty element is an error. A caller
                // that requires the value gets an ApplicationException with the message "CodeValue
                // is empty" instead of a fallback.
                if(this.m_CodeValue.Count == 0)
                    throw new System.ApplicationException("CodeValue is empty");
                
                return this.m_CodeValue[0];
            }
            
            /// <summary>
            /// CodingSchemeDesignator<br>
            /// </summary>
            private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
            #endregion // メンバー
            #region Property
            /// <summary>
            /// CodingSchemeDesignator<br>
            /// </summary>
            public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
            {
                // Getter for the second SH field, created with tag 0x00080102 and filled by the
                // 0x0102 case of ReadGroup0008.
                get{
                    return this.m_CodingSchemeDesignator;
                }
            }
            
            /// <summary>CodingSchemeDesignator セット</summary>
            /// <param name="value">設定する値</param>
            public void Set_CodingSchemeDesignator(string value) {
                // Follows the same discard-then-store sequence as Set_CodeValue. Whatever values
                // the element held before, it leaves with Count 1 and this string in slot 0.
                this.m_CodingSchemeDesignator.Empty();
                this.m_CodingSchemeDesignator.Count = 1;
                this.m_CodingSchemeDesignator[0] = value;
            }
            
            /// <summary>CodingSchemeDesignator 1番目を取得<br></summary>
            /// <param name="defaultValue">省略時の値</param>
            /// <returns>CodingSchemeDesignator</returns>
            public string GetFirst_CodingSchemeDesignator(string defaultValue) {
                // When Count is 0, defaultValue is handed back unchanged, including null if the
                // caller passed null.
                if(this.m_CodingSchemeDesignator.Count == 0)
                    return defaultValue;
                
                return this.m_CodingSchemeDesignator[0];
            }
            
            /// <summary>CodingSchemeDesignator 1番目を取得<br></summary>
            /// <returns>CodingSchemeDesignator</returns>
            /// <exception cref="System.ApplicationException">プロパティが空の場合</exception>
            public string GetFirst_CodingSchemeDesignator() {
                // Throws ApplicationException with the message "CodingSchemeDesignator is empty"
                // when no value is stored. Callers that can tolerate absence should use the
                // overload that takes a default.
                if(this.m_CodingSchemeDesignator.Count == 0)
                    throw new System.ApplicationException("CodingSchemeDesignator is empty");
                
                return this.m_CodingSchemeDesignator[0];
            }
            
            /// <summary>
            /// CodingSchemeVersion<br>
            /// </summary>
            private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
            #endregion // メンバー
            #region Property
            /// <summary>
            /// CodingSchemeVersion<br>
            /// </summary>
            public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
            {
                get{
                    return this.m_CodingSchemeVersion;
                }
            }
            
            /// <summary>CodingSchemeVersion セット</summary>
            /// <param name="value">設定する値</param>
            public void Set_CodingSchemeVersion(string value) {
                // The third SH field is set the same way. Its output through DoWrite depends on
                // Count after this call, which is 1, so with the Optional level it is always
                // written.
                this.m_CodingSchemeVersion.Empty();
                this.m_CodingSchemeVersion.Count = 1;
                this.m_CodingSchemeVersion[0] = value;
            }
            
            /// <summary>CodingSchemeVersion 1番目を取得<br></summary>
            /// <param name="defaultValue">省略時の値</param>
            /// <returns>CodingSchemeVersion</returns>
            public string GetFirst_CodingSchemeVersion(string defaultValue) {
                // Returns slot 0 of the element created with tag 0x00080103, or defaultValue when
                // the element has no values.
                if(this.m_CodingSchemeVersion.Count == 0)
                    return defaultValue;
                
                return this.m_CodingSchemeVersion[0];
            }
            
            /// <summary>CodingSchemeVersion 1番目を取得<br></summary>
            /// <returns>CodingSchemeVersion</returns>
            /// <exception cref="System.ApplicationException">プロパティが空の場合</exception>
            public string GetFirst_CodingSchemeVersion() {
                // Throws when Count is 0, for example on a fresh Item or after a Read whose input
                // had no element 0x0103 in group 0008.
                if(this.m_CodingSchemeVersion.Count == 0)
                    throw new System.ApplicationException("CodingSchemeVersion is empty");
                
                return this.m_CodingSchemeVersion[0];
            }
            
            /// <summary>
            /// CodeMeaning<br>
            /// </summary>
            private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
            #endregion // メンバー
            #region Property
            /// <summary>
            /// CodeMeaning<br>
            /// </summary>
            public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
            {
                get{
                    return this.m_CodeMeaning;
                }
            }
            
            /// <summary>CodeMeaning セット</summary>
            /// <param name="value">設定する値</param>
            public void Set_CodeMeaning(string value) {
                // CodeMeaning is held in an LO element rather than SH, but the setter still takes
                // a plain string and follows the same Empty, Count, slot 0 sequence.
                this.m_CodeMeaning.Empty();
                this.m_CodeMeaning.Count = 1;
                this.m_CodeMeaning[0] = value;
            }
            
            /// <summary>CodeMeaning 1番目を取得<br></summary>
            /// <param name="defaultValue">省略時の値</param>
            /// <returns>CodeMeaning</returns>
            public string GetFirst_CodeMeaning(string defaultValue) {
                // Reads the first value of the LO element. The return type is string, the same as
                // for the SH fields.
                if(this.m_CodeMeaning.Count == 0)
                    return defaultValue;
                
                return this.m_CodeMeaning[0];
            }
            
            /// <summary>CodeMeaning 1番目を取得<br></summary>
            /// <returns>CodeMeaning</returns>
            /// <exception cref="System.ApplicationException">プロパティが空の場合</exception>
            public string GetFirst_CodeMeaning() {
                // Throws ApplicationException with the message "CodeMeaning is empty" when no
                // value is stored.
                if(this.m_CodeMeaning.Count == 0)
                    throw new System.ApplicationException("CodeMeaning is empty");
                
                return this.m_CodeMeaning[0];
            }
            
            /// <summary>
            /// ContextIdentifier<br>
            /// </summary>
            private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
            #endregion // メンバー
            #region Property
            /// <summary>
            /// ContextIdentifier<br>
            /// </summary>
            public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
            {
                get{
                    return this.m_ContextIdentifier;
                }
            }
            
            /// <summary>ContextIdentifier セット</summary>
            /// <param name="value">設定する値</param>
            public void Set_ContextIdentifier(string value) {
                // Stores the string into the CS element created with tag 0x0008010F, replacing any
                // values it held.
                this.m_ContextIdentifier.Empty();
                this.m_ContextIdentifier.Count = 1;
                this.m_ContextIdentifier[0] = value;
            }
            
            /// <summary>ContextIdentifier 1番目を取得<br></summary>
            /// <param name="defaultValue">省略時の値</param>
            /// <returns>ContextIdentifier</returns>
            public string GetFirst_ContextIdentifier(string defaultValue) {
                // Returns slot 0 of the CS element, or defaultValue when it holds nothing.
                if(this.m_ContextIdentifier.Count == 0)
                    return defaultValue;
                
                return this.m_ContextIdentifier[0];
            }
            
            /// <summary>ContextIdentifier 1番目を取得<br></summary>
            /// <returns>ContextIdentifier</returns>
            /// <exception cref="System.ApplicationException">プロパティが空の場合</exception>
            public string GetFirst_ContextIdentifier() {
                // Throws when the CS element is empty. Read alone does not guarantee a value here,
                // because absent input elements leave the field as it was.
                if(this.m_ContextIdentifier.Count == 0)
                    throw new System.ApplicationException("ContextIdentifier is empty");
                
                return this.m_ContextIdentifier[0];
            }
            
            /// <summary>
            /// MappingResource<br>
            /// </summary>
            private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
            #endregion // メンバー
            #region Property
            /// <summary>
            /// MappingResource<br>
            /// </summary>
            public LorbeRio.Common.Lib.DataElement.CS MappingResource
            {
                get{
                    return this.m_MappingResource;
                }
            }
            
            /// <summary>MappingResource セット</summary>
            /// <param name="value">設定する値</param>
            public void Set_MappingResource(string value) {
                // Sets the CS element with tag 0x00080105. As with the other setters, only one
                // value is kept after the call.
                this.m_MappingResource.Empty();
                this.m_MappingResource.Count = 1;
                this.m_MappingResource[0] = value;
            }
            
            /// <summary>MappingResource 1番目を取得<br></summary>
            /// <param name="defaultValue">省略時の値</param>
            /// <returns>MappingResource</returns>
            public string GetFirst_MappingResource(string defaultValue) {
                // Count 0 gives defaultValue; otherwise the first stored value is returned.
                if(this.m_MappingResource.Count == 0)
                    return defaultValue;
                
                return this.m_MappingResource[0];
            }
            
            /// <summary>MappingResource 1番目を取得<br></summary>
            /// <returns>MappingResource</returns>
            /// <exception cref="System.ApplicationException">プロパティが空の場合</exception>
            public string GetFirst_MappingResource() {
                // Throws ApplicationException with the message "MappingResource is empty" when
                // Count is 0.
                if(this.m_MappingResource.Count == 0)
                    throw new System.ApplicationException("MappingResource is empty");
                
                return this.m_MappingResource[0];
            }
            
            /// <summary>
            /// ContextGroupVersion<br>
            /// </summary>
            private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
            #endregion // メンバー
            #region Property
            /// <summary>
            /// ContextGroupVersion<br>
            /// </summary>
            public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
            {
                get{
                    return this.m_ContextGroupVersion;
                }
            }
            
            /// <summary>ContextGroupVersion セット</summary>
            /// <param name="value">設定する値</param>
            public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {
                // Takes a DicomDateTime rather than a string, to match the DT element created in
                // Create. The value is stored in slot 0 after the element is emptied and its Count
                // set to 1.
                this.m_ContextGroupVersion.Empty();
                this.m_ContextGroupVersion.Count = 1;
                this.m_ContextGroupVersion[0] = value;
            }
            
            /// <summary>ContextGroupVersion 1番目を取得<br></summary>
            /// <param name="defaultValue">省略時の値</param>
            /// <returns>ContextGroupVersion</returns>
            public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
                // Both the default and the result are DicomDateTime. The default is returned only
                // when the DT element holds no values.
                if(this.m_ContextGroupVersion.Count == 0)
                    return defaultValue;
                
                return this.m_ContextGroupVersion[0];
            }
            
            /// <summary>ContextGroupVersion 1番目を取得<br></summary>
            /// <returns>ContextGroupVersion</returns>
            /// <exception cref="System.ApplicationException">プロパティが空の場合</exception>
            public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion() {
                // Throws ApplicationException with the message "ContextGroupVersion is empty" when
                // nothing is stored.
                if(this.m_ContextGroupVersion.Count == 0)
                    throw new System.ApplicationException("ContextGroupVersion is empty");
                
                return this.m_ContextGroupVersion[0];
            }
            
            /// <summary>
            /// ContextGroupExtensionFlag<br>
            /// </summary>
            private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
            #endregion // メンバー
            #region Property
            /// <summary>
            /// ContextGroupExtensionFlag<br>
            /// </summary>
            public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
            {
                get{
                    return this.m_ContextGroupExtensionFlag;
                }
            }
            
            /// <summary>ContextGroupExtensionFlag セット</summary>
            /// <param name="value">設定する値</param>
            public void Set_ContextGroupExtensionFlag(string value) {
                // Stores a string into the CS element with tag 0x0008010B, leaving exactly one
                // value slot.
                this.m_ContextGroupExtensionFlag.Empty();
                this.m_ContextGroupExtensionFlag.Count = 1;
                this.m_ContextGroupExtensionFlag[0] = value;
            }
            
            /// <summary>ContextGroupExtensionFlag 1番目を取得<br></summary>
            /// <param name="defaultValue">省略時の値</param>
            /// <returns>ContextGroupExtensionFlag</returns>
            public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
                // Returns slot 0, or defaultValue when the element is empty.
                if(this.m_ContextGroupExtensionFlag.Count == 0)
                    return defaultValue;
                
                return this.m_ContextGroupExtensionFlag[0];
            }
            
            /// <summary>ContextGroupExtensionFlag 1番目を取得<br></summary>
            /// <returns>ContextGroupExtensionFlag</returns>
            /// <exception cref="System.ApplicationException">プロパティが空の場合</exception>
            public string GetFirst_ContextGroupExtensionFlag() {
                // Throws when the CS element has Count 0.
                if(this.m_ContextGroupExtensionFlag.Count == 0)
                    throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
                
                return this.m_ContextGroupExtensionFlag[0];
            }
            
            /// <summary>
            /// ContextGroupLocalVersion<br>
            /// </summary>
            private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
            #endregion // メンバー
            #region Property
            /// <summary>
            /// ContextGroupLocalVersion<br>
            /// </summary>
            public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
            {
                get{
                    return this.m_ContextGroupLocalVersion;
                }
            }
            
            /// <summary>ContextGroupLocalVersion セット</summary>
            /// <param name="value">設定する値</param>
            public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {
                // The second DT field, with tag 0x00080107. Like ContextGroupVersion, it takes a
                // DicomDateTime and keeps only that one value.
                this.m_ContextGroupLocalVersion.Empty();
                this.m_ContextGroupLocalVersion.Count = 1;
                this.m_ContextGroupLocalVersion[0] = value;
            }
            
            /// <summary>ContextGroupLocalVersion 1番目を取得<br></summary>
            /// <param name="defaultValue">省略時の値</param>
            /// <returns>ContextGroupLocalVersion</returns>
            public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
                // Returns the first DicomDateTime, or defaultValue when Count is 0.
                if(this.m_ContextGroupLocalVersion.Count == 0)
                    return defaultValue;
                
                return this.m_ContextGroupLocalVersion[0];
            }
            
            /// <summary>ContextGroupLocalVersion 1番目を取得<br></summary>
            /// <returns>ContextGroupLocalVersion</returns>
            /// <exception cref="System.ApplicationException">プロパティが空の場合</exception>
            public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion() {
                // Throws ApplicationException with the message "ContextGroupLocalVersion is empty"
                // on an empty element.
                if(this.m_ContextGroupLocalVersion.Count == 0)
                    throw new System.ApplicationException("ContextGroupLocalVersion is empty");
                
                return this.m_ContextGroupLocalVersion[0];
            }
            
            /// <summary>
            /// ContextGroupExtensionCreatorUID<br>
            /// </summary>
            private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
            #endregion // メンバー
            #region Property
            /// <summary>
            /// ContextGroupExtensionCreatorUID<br>
            /// </summary>
            public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
            {
                get{
                    return this.m_ContextGroupExtensionCreatorUID;
                }
            }
            
            /// <summary>ContextGroupExtensionCreatorUID セット</summary>
            /// <param name="value">設定する値</param>
            public void Set_ContextGroupExtensionCreatorUID(string value) {
                // Stores a string into the UI element with tag 0x0008010D, replacing earlier
                // values.
                this.m_ContextGroupExtensionCreatorUID.Empty();
                this.m_ContextGroupExtensionCreatorUID.Count = 1;
                this.m_ContextGroupExtensionCreatorUID[0] = value;
            }
            
            /// <summary>ContextGroupExtensionCreatorUID 1番目を取得<br></summary>
            /// <param name="defaultValue">省略時の値</param>
            /// <returns>ContextGroupExtensionCreatorUID</returns>
            public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
                // Returns slot 0 of the UI element, or defaultValue when it is empty.
                if(this.m_ContextGroupExtensionCreatorUID.Count == 0)
                    return defaultValue;
                
                return this.m_ContextGroupExtensionCreatorUID[0];
            }
            
            /// <summary>ContextGroupExtensionCreatorUID 1番目を取得<br></summary>
            /// <returns>ContextGroupExtensionCreatorUID</returns>
            /// <exception cref="System.ApplicationException">プロパティが空の場合</exception>
            public string GetFirst_ContextGroupExtensionCreatorUID() {
                // Throws when Count is 0. This is the last of the ten field groups that share the
                // same setter and getter pattern.
                if(this.m_ContextGroupExtensionCreatorUID.Count == 0)
                    throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
                
                return this.m_ContextGroupExtensionCreatorUID[0];
            }
            #endregion // Property
            #region コンストラクタ
            /// <summary>初期化付きコンストラクタ</summary>
            public Item()
            : base() {
                // Create must run here because every property, Set_, GetFirst_, DoWrite, CopyTo
                // and Validate dereferences the fields without a null check.
                Create();
            }
            #endregion // コンストラクタ
            #region データ要素作成
            /// <summary>
            /// データ要素作成
            /// </summary>
            private void Create() {
                // Each element is built from a 32-bit tag whose high 16 bits are group 0x0008 and
                // whose low 16 bits are the element number that ReadGroup0008 switches on. For
                // example, 0x00080100 pairs with case 0x0100. Changing a tag here without changing
                // the matching case would stop Read from filling that field.
                this.m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH(0x00080100);
                // With Optional, DoWrite emits the element only when it holds at least one value.
                // ReqEmpty would make it emit even when empty, and DontSend would suppress it
                // entirely.
                this.m_CodeValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
                
                this.m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH(0x00080102);
                this.m_CodingSchemeDesignator.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
                
                this.m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH(0x00080103);
                this.m_CodingSchemeVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
                
                // The only LO element. The allow list in the 0x0104 case of ReadGroup0008 names LO
                // to match.
                this.m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO(0x00080104);
                this.m_CodeMeaning.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
                
                // Element number 0x010F is matched by the 0x010F case in ReadGroup0008. That case
                // sits between 0x0104 and 0x0105 there, just as this element sits between them
                // here.
                this.m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS(0x0008010F);
                this.m_ContextIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
                
                this.m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS(0x00080105);
                this.m_MappingResource.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
                
                // The two DT elements are the only fields whose Set_ and GetFirst_ methods use
                // DicomDateTime instead of string.
                this.m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT(0x00080106);
                this.m_ContextGroupVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
                
                this.m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS(0x0008010B);
                this.m_ContextGroupExtensionFlag.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
                
                this.m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT(0x00080107);
                this.m_ContextGroupLocalVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
                
                // The only UI element, with tag 0x0008010D. Like the other nine, it starts at the
                // Optional level.
                this.m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI(0x0008010D);
                this.m_ContextGroupExtensionCreatorUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            }
            #endregion // データ要素作成
            #region register
            /// <summary>
            /// 出力用SQにメッセージを登録する。
            /// </summary>
            /// <param name="outputSq">メッセージの出力先</param>
            public void Write(SQ outputSq) {
                // Each call gets a new item Sequence from outputSq.AddItem and fills it through
                // DoWrite. The Item keeps no reference to outputSq or to the returned Sequence.
                Sequence item = outputSq.AddItem();
                DoWrite(item);
            }
            #endregion // regisger
            #region ダンプ
            /// <summary>
            /// ダンプ
            /// </summary>
            /// <param name="margin">字下げ幅</param>
            /// <returns></returns>
            public string Dump(string margin) {
                return "Unimplemented";
            }
            #endregion // ダンプ

            #region コピー
            /// <summary>
            /// Replaces each of the target's ten fields with the Copy() result of the matching
            /// source field, cast back to the field's declared type. Only these ten fields are
            /// assigned here. The target is returned so the call can be chained.
            /// </summary>
            public Item CopyTo(Item to) {
                // Each cast requires Copy to return the same element class. If it did not, an
                // InvalidCastException would stop the method partway, leaving earlier target
                // fields replaced and later ones unchanged.
                to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH)this.m_CodeValue.Copy();
                to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH)this.m_CodingSchemeDesignator.Copy();
                to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH)this.m_CodingSchemeVersion.Copy();
                to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO)this.m_CodeMeaning.Copy();
                to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS)this.m_ContextIdentifier.Copy();
                to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS)this.m_MappingResource.Copy();
                to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT)this.m_ContextGroupVersion.Copy();
                to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS)this.m_ContextGroupExtensionFlag.Copy();
                to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT)this.m_ContextGroupLocalVersion.Copy();
                to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI)this.m_ContextGroupExtensionCreatorUID.Copy();
                return to;
            }
            
            /// <summary>
            /// Builds a new Item, whose constructor already creates ten fresh elements, then
            /// overwrites all of them through CopyTo. The result is typed as object, so callers
            /// must cast it back to Item.
            /// </summary>
            public object Copy() {
                return CopyTo(new Item());
            }
            #endregion // コピー

            /// <summary>
            /// Item要素を出力用にSQ要素に格納する.
            /// </summary>
            /// <param name="outputMsg">出力先SQ要素</param>
            public void DoWrite(Sequence outputMsg) {
                            // DontSend excludes the element whatever it holds. Otherwise the
                            // element is added when ReqEmpty asks for it even with no values, or
                            // when it holds at least one value. At the Optional level set in
                            // Create, an element with Count 0 is skipped and one with Count 1 is
                            // added.
                            if(this.m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                                if(this.m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || this.m_CodeValue.Count > 0) 
                                    outputMsg.Add(this.m_CodeValue, Sequence.DupFlag.Replace);
                            }
                            // The same two-step test repeats for every element in field order.
                            // Each Add passes DupFlag.Replace.
                            if(this.m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                                if(this.m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || this.m_CodingSchemeDesignator.Count > 0) 
                                    outputMsg.Add(this.m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                            }
                            if(this.m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                                if(this.m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || this.m_CodingSchemeVersion.Count > 0) 
                                    outputMsg.Add(this.m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                            }
                            if(this.m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                                if(this.m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || this.m_CodeMeaning.Count > 0) 
                                    outputMsg.Add(this.m_CodeMeaning, Sequence.DupFlag.Replace);
                            }
                            if(this.m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                                if(this.m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || this.m_ContextIdentifier.Count > 0) 
                                    outputMsg.Add(this.m_ContextIdentifier, Sequence.DupFlag.Replace);
                            }
                            if(this.m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                                if(this.m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || this.m_MappingResource.Count > 0) 
                                    outputMsg.Add(this.m_MappingResource, Sequence.DupFlag.Replace);
                            }
                            // The DT elements go through the same check. Whether they are written
                            // depends only on Mandatory and Count, not on what DicomDateTime value
                            // they hold.
                            if(this.m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                                if(this.m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || this.m_ContextGroupVersion.Count > 0) 
                                    outputMsg.Add(this.m_ContextGroupVersion, Sequence.DupFlag.Replace);
                            }
                            if(this.m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                                if(this.m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || this.m_ContextGroupExtensionFlag.Count > 0) 
                                    outputMsg.Add(this.m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                            }
                            if(this.m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                                if(this.m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || this.m_ContextGroupLocalVersion.Count > 0) 
                                    outputMsg.Add(this.m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                            }
                            // The UI element is checked last. If none of the ten passes its test,
                            // outputMsg receives nothing from this method.
                            if(this.m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                                if(this.m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || this.m_ContextGroupExtensionCreatorUID.Count > 0) 
                                    outputMsg.Add(this.m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                            }
            }
            
            /// <summary>グループ0008の解析</summary>
            /// <param name="group">グループ0008の要素群</param>
            private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group) {
                // Elements are matched only by their low 16-bit element number, because Read has
                // already fixed the group at 0x0008. So 0x0100 here means tag 0x00080100. Element
                // numbers with no case are skipped silently, and no field changes for them.
                foreach (LorbeRio.Common.Lib.DataElement.DataElementBase element in group) {
                    ushort element_number = element.Tag.Element;
                    switch (element_number) {
                        case (ushort)0x0100:
                            // Each case passes a one-entry array of allowed element classes that
                            // matches the class Create used for that field. The field is passed by
                            // ref, which lets SetDataElement assign to it.
                            System.Type[] allowIOH7000 = new System.Type[]{
                            typeof(LorbeRio.Common.Lib.DataElement.SH),
                            };
                            // For element 0x0100 the allow list names SH, the same class as
                            // m_CodeValue, so an incoming element of that class can be stored in
                            // the field.
                            base.SetDataElement(ref this.m_CodeValue, element, allowIOH7000);
                            break;
                        case (ushort)0x0102:
                            System.Type[] allowIOH7001 = new System.Type[]{
                            typeof(LorbeRio.Common.Lib.DataElement.SH),
                            };
                            base.SetDataElement(ref this.m_CodingSchemeDesignator, element, allowIOH7001);
                            break;
                        case (ushort)0x0103:
                            System.Type[] allowIOH7002 = new System.Type[]{
                            typeof(LorbeRio.Common.Lib.DataElement.SH),
                            };
                            base.SetDataElement(ref this.m_CodingSchemeVersion, element, allowIOH7002);
                            break;
                        // Element 0x0104 is the only case whose allow list names LO, matching
                        // m_CodeMeaning.
                        case (ushort)0x0104:
                            System.Type[] allowIOH7003 = new System.Type[]{
                            typeof(LorbeRio.Common.Lib.DataElement.LO),
                            };
                            base.SetDataElement(ref this.m_CodeMeaning, element, allowIOH7003);
                            break;
                        // 0x010F appears out of numeric order. Switch matching does not depend on
                        // the order of the cases.
                        case (ushort)0x010F:
                            System.Type[] allowIOH7004 = new System.Type[]{
                            typeof(LorbeRio.Common.Lib.DataElement.CS),
                            };
                            base.SetDataElement(ref this.m_ContextIdentifier, element, allowIOH7004);
                            break;
                        case (ushort)0x0105:
                            System.Type[] allowIOH7005 = new System.Type[]{
                            typeof(LorbeRio.Common.Lib.DataElement.CS),
                            };
                            base.SetDataElement(ref this.m_MappingResource, element, allowIOH7005);
                            break;
                        // Cases 0x0106 and 0x0107 allow DT, so only a DT element can be assigned
                        // to the two DicomDateTime fields.
                        case (ushort)0x0106:
                            System.Type[] allowIOH7006 = new System.Type[]{
                            typeof(LorbeRio.Common.Lib.DataElement.DT),
                            };
                            base.SetDataElement(ref this.m_ContextGroupVersion, element, allowIOH7006);
                            break;
                        case (ushort)0x010B:
                            System.Type[] allowIOH7007 = new System.Type[]{
                            typeof(LorbeRio.Common.Lib.DataElement.CS),
                            };
                            base.SetDataElement(ref this.m_ContextGroupExtensionFlag, element, allowIOH7007);
                            break;
                        case (ushort)0x0107:
                            System.Type[] allowIOH7008 = new System.Type[]{
                            typeof(LorbeRio.Common.Lib.DataElement.DT),
                            };
                            base.SetDataElement(ref this.m_ContextGroupLocalVersion, element, allowIOH7008);
                            break;
                        // Element 0x010D allows only UI and fills
                        // m_ContextGroupExtensionCreatorUID.
                        case (ushort)0x010D:
                            System.Type[] allowIOH7009 = new System.Type[]{
                            typeof(LorbeRio.Common.Lib.DataElement.UI),
                            };
                            base.SetDataElement(ref this.m_ContextGroupExtensionCreatorUID, element, allowIOH7009);
                            break;
                    }
                }
            }
            
            
            /// <summary>Sequence要素を読み込む。</summary>
            /// <param name="inputMsg">主要素</param>
            /// <exception cref="System.ApplicationException">フォーマットのチェックエラー等でサーバに制御を戻す場合に通知される</exception>
            public void Read(Sequence inputMsg) {
                
                // Only group 0x0008 is dispatched; other groups in inputMsg are skipped. Fields
                // are not reset first, so an element missing from the input keeps whatever it held
                // before Read, such as a value stored by a Set_ call.
                foreach (Group group in inputMsg) {
                    ushort group_number = group.GroupNumber;
                    switch(group_number) {
                        case (ushort)0x0008:
                            ReadGroup0008(group);
                            break;
                    }
                }
            }
            /// <summary>検証</summary>
            public void Validate() {
                // ValidateCount runs on each element in field order. If one throws, the exception
                // leaves Validate at once and the remaining elements are not checked.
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
}

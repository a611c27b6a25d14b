using System;
using LogInfo = LorbeRio.Common.Lib.LogInfo;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
// This file is generated 2010/10/11 08:53:34
// This comment must not be edited - it is used to regenerate the file if changes are made to the supporting templates
namespace
LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.OperatorIdentificationSequence.PersonIdentificationCodeSequence {
using PersonIdentificationCodeSequence = LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.OperatorIdentificationSequence.PersonIdentificationCodeSequence;
#region Item
/// <summary>
/// Class to Copy, Read, and Write a DICOM FO Item<br></br>
/// Class must be instantiated with create methods: 'Item'
/// </summary>
public class Item : ItemBase {    private SH m_CodeValue;
    private SH m_CodingSchemeDesignator;
    private SH m_CodingSchemeVersion;
    private LO m_CodeMeaning;
    private CS m_ContextIdentifier;
    private CS m_MappingResource;
    private DT m_ContextGroupVersion;
    private CS m_ContextGroupExtensionFlag;
    private DT m_ContextGroupLocalVersion;
    private UI m_ContextGroupExtensionCreatorUID;
    #region Accessor Definitions
    #region CodeValue
    /// <summary>
    /// PersonIdentificationCodeSequence CodeValue
    /// </summary>
    public SH CodeValue {
        // This returns the live element, not a copy, so changes made through it change what
        // DoWrite sends. CopyTo on this Item as a target swaps in new element objects, after which
        // a reference taken earlier no longer belongs to the Item.
        get {return m_CodeValue;}
    }
    /// <summary>
    /// Set CodeValue value for Item PersonIdentificationCodeSequence
    /// </summary>
    /// <param name="value">
    /// The value to assign to the CodeValue SH element.
    /// </param>
    public void Set_CodeValue(string value) {
        // Empty is called before the count is set so any earlier values are dropped. After the
        // call the element holds exactly one value, even if it held three before.
        m_CodeValue.Empty();
        m_CodeValue.Count = 1;
        m_CodeValue[0] = value;
    }
    /// <summary>
    /// Get the first value for CodeValue from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <param name="defaultValue">
    /// The default value, if the CodeValue SH value removed or empty
    /// </param>
    /// <returns> CodeValue value of type SH
    /// </returns>
    public string GetFirst_CodeValue(string defaultValue) {
        // A count of zero covers both a field never set and one read back with no values. The
        // caller's default is returned instead of throwing.
        if (m_CodeValue.Count == 0) {
            return defaultValue;
        }
        else {
            // Only the first value is returned; any further values read from a message are ignored
            // by this getter.
            return m_CodeValue[0];
        }
    }
    /// <summary>
    /// Get the first CodeValue from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <returns>CodeValue as a string
    /// </returns>
    /// <exception cref="System.ApplicationException">
    /// If CodeValue does not exist
    /// </exception>
    public string GetFirst_CodeValue() {
        // This overload is for callers that treat a missing value as an error. It throws
        // ApplicationException, so use the defaulting overload when the field may be absent.
        if (m_CodeValue.Count == 0) {
            throw new System.ApplicationException("CodeValue is empty" );
        }
        else {
            return m_CodeValue[0];
        }
    }
    #endregion //CodeValue accessors
    #region CodingSchemeDesignator
    /// <summary>
    /// PersonIdentificationCodeSequence CodingSchemeDesignator
    /// </summary>
    public SH CodingSchemeDesignator {
        get {return m_CodingSchemeDesignator;}
    }
    /// <summary>
    /// Set CodingSchemeDesignator value for Item PersonIdentificationCodeSequence
    /// </summary>
    /// <param name="value">
    /// The value to assign to the CodingSchemeDesignator SH element.
    /// </param>
    public void Set_CodingSchemeDesignator(string value) {
        // Same replace-all rule as Set_CodeValue: the designator ends up with exactly one value.
        m_CodingSchemeDesignator.Empty();
        m_CodingSchemeDesignator.Count = 1;
        m_CodingSchemeDesignator[0] = value;
    }
    /// <summary>
    /// Get the first value for CodingSchemeDesignator from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <param name="defaultValue">
    /// The default value, if the CodingSchemeDesignator SH value removed or empty
    /// </param>
    /// <returns> CodingSchemeDesignator value of type SH
    /// </returns>
    public string GetFirst_CodingSchemeDesignator(string defaultValue) {
        if (m_CodingSchemeDesignator.Count == 0) {
            return defaultValue;
        }
        else {
            return m_CodingSchemeDesignator[0];
        }
    }
    /// <summary>
    /// Get the first CodingSchemeDesignator from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <returns>CodingSchemeDesignator as a string
    /// </returns>
    /// <exception cref="System.ApplicationException">
    /// If CodingSchemeDesignator does not exist
    /// </exception>
    public string GetFirst_CodingSchemeDesignator() {
        if (m_CodingSchemeDesignator.Count == 0) {
            throw new System.ApplicationException("CodingSchemeDesignator is empty" );
        }
        else {
            return m_CodingSchemeDesignator[0];
        }
    }
    #endregion //CodingSchemeDesignator accessors
    #region CodingSchemeVersion
    /// <summary>
    /// PersonIdentificationCodeSequence CodingSchemeVersion
    /// </summary>
    public SH CodingSchemeVersion {
        get {return m_CodingSchemeVersion;}
    }
    /// <summary>
    /// Set CodingSchemeVersion value for Item PersonIdentificationCodeSequence
    /// </summary>
    /// <param name="value">
    /// The value to assign to the CodingSchemeVersion SH element.
    /// </param>
    public void Set_CodingSchemeVersion(string value) {
        // Same replace-all rule as Set_CodeValue: the version ends up with exactly one value.
        m_CodingSchemeVersion.Empty();
        m_CodingSchemeVersion.Count = 1;
        m_CodingSchemeVersion[0] = value;
    }
    /// <summary>
    /// Get the first value for CodingSchemeVersion from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <param name="defaultValue">
    /// The default value, if the CodingSchemeVersion SH value removed or empty
    /// </param>
    /// <returns> CodingSchemeVersion value of type SH
    /// </returns>
    public string GetFirst_CodingSchemeVersion(string defaultValue) {
        if (m_CodingSchemeVersion.Count == 0) {
            return defaultValue;
        }
        else {
            return m_CodingSchemeVersion[0];
        }
    }
    /// <summary>
    /// Get the first CodingSchemeVersion from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <returns>CodingSchemeVersion as a string
    /// </returns>
    /// <exception cref="System.ApplicationException">
    /// If CodingSchemeVersion does not exist
    /// </exception>
    public string GetFirst_CodingSchemeVersion() {
        if (m_CodingSchemeVersion.Count == 0) {
            throw new System.ApplicationException("CodingSchemeVersion is empty" );
        }
        else {
            return m_CodingSchemeVersion[0];
        }
    }
    #endregion //CodingSchemeVersion accessors
    #region CodeMeaning
    /// <summary>
    /// PersonIdentificationCodeSequence CodeMeaning
    /// </summary>
    public LO CodeMeaning {
        get {return m_CodeMeaning;}
    }
    /// <summary>
    /// Set CodeMeaning value for Item PersonIdentificationCodeSequence
    /// </summary>
    /// <param name="value">
    /// The value to assign to the CodeMeaning LO element.
    /// </param>
    public void Set_CodeMeaning(string value) {
        // Same replace-all rule as Set_CodeValue, applied to the LO element.
        m_CodeMeaning.Empty();
        m_CodeMeaning.Count = 1;
        m_CodeMeaning[0] = value;
    }
    /// <summary>
    /// Get the first value for CodeMeaning from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <param name="defaultValue">
    /// The default value, if the CodeMeaning LO value removed or empty
    /// </param>
    /// <returns> CodeMeaning value of type LO
    /// </returns>
    public string GetFirst_CodeMeaning(string defaultValue) {
        if (m_CodeMeaning.Count == 0) {
            return defaultValue;
        }
        else {
            return m_CodeMeaning[0];
        }
    }
    /// <summary>
    /// Get the first CodeMeaning from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <returns>CodeMeaning as a string
    /// </returns>
    /// <exception cref="System.ApplicationException">
    /// If CodeMeaning does not exist
    /// </exception>
    public string GetFirst_CodeMeaning() {
        if (m_CodeMeaning.Count == 0) {
            throw new System.ApplicationException("CodeMeaning is empty" );
        }
        else {
            return m_CodeMeaning[0];
        }
    }
    #endregion //CodeMeaning accessors
    #region ContextIdentifier
    /// <summary>
    /// PersonIdentificationCodeSequence ContextIdentifier
    /// </summary>
    public CS ContextIdentifier {
        get {return m_ContextIdentifier;}
    }
    /// <summary>
    /// Set ContextIdentifier value for Item PersonIdentificationCodeSequence
    /// </summary>
    /// <param name="value">
    /// The value to assign to the ContextIdentifier CS element.
    /// </param>
    public void Set_ContextIdentifier(string value) {
        // Same replace-all rule as Set_CodeValue: the context identifier ends up with exactly one
        // value.
        m_ContextIdentifier.Empty();
        m_ContextIdentifier.Count = 1;
        m_ContextIdentifier[0] = value;
    }
    /// <summary>
    /// Get the first value for ContextIdentifier from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <param name="defaultValue">
    /// The default value, if the ContextIdentifier CS value removed or empty
    /// </param>
    /// <returns> ContextIdentifier value of type CS
    /// </returns>
    public string GetFirst_ContextIdentifier(string defaultValue) {
        if (m_ContextIdentifier.Count == 0) {
            return defaultValue;
        }
        else {
            return m_ContextIdentifier[0];
        }
    }
    /// <summary>
    /// Get the first ContextIdentifier from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <returns>ContextIdentifier as a string
    /// </returns>
    /// <exception cref="System.ApplicationException">
    /// If ContextIdentifier does not exist
    /// </exception>
    public string GetFirst_ContextIdentifier() {
        if (m_ContextIdentifier.Count == 0) {
            throw new System.ApplicationException("ContextIdentifier is empty" );
        }
        else {
            return m_ContextIdentifier[0];
        }
    }
    #endregion //ContextIdentifier accessors
    #region MappingResource
    /// <summary>
    /// PersonIdentificationCodeSequence MappingResource
    /// </summary>
    public CS MappingResource {
        get {return m_MappingResource;}
    }
    /// <summary>
    /// Set MappingResource value for Item PersonIdentificationCodeSequence
    /// </summary>
    /// <param name="value">
    /// The value to assign to the MappingResource CS element.
    /// </param>
    public void Set_MappingResource(string value) {
        // Same replace-all rule as Set_CodeValue: the mapping resource ends up with exactly one
        // value.
        m_MappingResource.Empty();
        m_MappingResource.Count = 1;
        m_MappingResource[0] = value;
    }
    /// <summary>
    /// Get the first value for MappingResource from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <param name="defaultValue">
    /// The default value, if the MappingResource CS value removed or empty
    /// </param>
    /// <returns> MappingResource value of type CS
    /// </returns>
    public string GetFirst_MappingResource(string defaultValue) {
        if (m_MappingResource.Count == 0) {
            return defaultValue;
        }
        else {
            return m_MappingResource[0];
        }
    }
    /// <summary>
    /// Get the first MappingResource from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <returns>MappingResource as a string
    /// </returns>
    /// <exception cref="System.ApplicationException">
    /// If MappingResource does not exist
    /// </exception>
    public string GetFirst_MappingResource() {
        if (m_MappingResource.Count == 0) {
            throw new System.ApplicationException("MappingResource is empty" );
        }
        else {
            return m_MappingResource[0];
        }
    }
    #endregion //MappingResource accessors
    #region ContextGroupVersion
    /// <summary>
    /// PersonIdentificationCodeSequence ContextGroupVersion
    /// </summary>
    public DT ContextGroupVersion {
        get {return m_ContextGroupVersion;}
    }
    /// <summary>
    /// Set ContextGroupVersion value for Item PersonIdentificationCodeSequence
    /// </summary>
    /// <param name="value">
    /// The value to assign to the ContextGroupVersion DT element.
    /// </param>
    public void Set_ContextGroupVersion(DicomDateTime value) {
        // The DT setter takes a DicomDateTime rather than a string. The single-value rule is the
        // same as for the string fields.
        m_ContextGroupVersion.Empty();
        m_ContextGroupVersion.Count = 1;
        m_ContextGroupVersion[0] = value;
    }
    /// <summary>
    /// Get the first value for ContextGroupVersion from the PersonIdentificationCodeSequence Item as a DicomDateTime
    /// </summary>
    /// <param name="defaultValue">
    /// The default value, if the ContextGroupVersion DT value removed or empty
    /// </param>
    /// <returns> ContextGroupVersion value of type DT
    /// </returns>
    public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
        // The default is returned only when no value exists; a present value is returned as the
        // stored DicomDateTime.
        if (m_ContextGroupVersion.Count == 0) {
            return defaultValue;
        }
        else {
            return m_ContextGroupVersion[0];
        }
    }
    /// <summary>
    /// Get the first ContextGroupVersion from the PersonIdentificationCodeSequence Item as a DicomDateTime
    /// </summary>
    /// <returns>ContextGroupVersion as a DicomDateTime
    /// </returns>
    /// <exception cref="System.ApplicationException">
    /// If ContextGroupVersion does not exist
    /// </exception>
    public DicomDateTime GetFirst_ContextGroupVersion() {
        if (m_ContextGroupVersion.Count == 0) {
            throw new System.ApplicationException("ContextGroupVersion is empty" );
        }
        else {
            return m_ContextGroupVersion[0];
        }
    }
    #endregion //ContextGroupVersion accessors
    #region ContextGroupExtensionFlag
    /// <summary>
    /// PersonIdentificationCodeSequence ContextGroupExtensionFlag
    /// </summary>
    public CS ContextGroupExtensionFlag {
        get {return m_ContextGroupExtensionFlag;}
    }
    /// <summary>
    /// Set ContextGroupExtensionFlag value for Item PersonIdentificationCodeSequence
    /// </summary>
    /// <param name="value">
    /// The value to assign to the ContextGroupExtensionFlag CS element.
    /// </param>
    public void Set_ContextGroupExtensionFlag(string value) {
        // Same replace-all rule as Set_CodeValue: the flag ends up with exactly one value.
        m_ContextGroupExtensionFlag.Empty();
        m_ContextGroupExtensionFlag.Count = 1;
        m_ContextGroupExtensionFlag[0] = value;
    }
    /// <summary>
    /// Get the first value for ContextGroupExtensionFlag from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <param name="defaultValue">
    /// The default value, if the ContextGroupExtensionFlag CS value removed or empty
    /// </param>
    /// <returns> ContextGroupExtensionFlag value of type CS
    /// </returns>
    public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
        if (m_ContextGroupExtensionFlag.Count == 0) {
            return defaultValue;
        }
        else {
            return m_ContextGroupExtensionFlag[0];
        }
    }
    /// <summary>
    /// Get the first ContextGroupExtensionFlag from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <returns>ContextGroupExtensionFlag as a string
    /// </returns>
    /// <exception cref="System.ApplicationException">
    /// If ContextGroupExtensionFlag does not exist
    /// </exception>
    public string GetFirst_ContextGroupExtensionFlag() {
        if (m_ContextGroupExtensionFlag.Count == 0) {
            throw new System.ApplicationException("ContextGroupExtensionFlag is empty" );
        }
        else {
            return m_ContextGroupExtensionFlag[0];
        }
    }
    #endregion //ContextGroupExtensionFlag accessors
    #region ContextGroupLocalVersion
    /// <summary>
    /// PersonIdentificationCodeSequence ContextGroupLocalVersion
    /// </summary>
    public DT ContextGroupLocalVersion {
        get {return m_ContextGroupLocalVersion;}
    }
    /// <summary>
    /// Set ContextGroupLocalVersion value for Item PersonIdentificationCodeSequence
    /// </summary>
    /// <param name="value">
    /// The value to assign to the ContextGroupLocalVersion DT element.
    /// </param>
    public void Set_ContextGroupLocalVersion(DicomDateTime value) {
        // Same single-value rule as Set_ContextGroupVersion.
        m_ContextGroupLocalVersion.Empty();
        m_ContextGroupLocalVersion.Count = 1;
        m_ContextGroupLocalVersion[0] = value;
    }
    /// <summary>
    /// Get the first value for ContextGroupLocalVersion from the PersonIdentificationCodeSequence Item as a DicomDateTime
    /// </summary>
    /// <param name="defaultValue">
    /// The default value, if the ContextGroupLocalVersion DT value removed or empty
    /// </param>
    /// <returns> ContextGroupLocalVersion value of type DT
    /// </returns>
    public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
        if (m_ContextGroupLocalVersion.Count == 0) {
            return defaultValue;
        }
        else {
            return m_ContextGroupLocalVersion[0];
        }
    }
    /// <summary>
    /// Get the first ContextGroupLocalVersion from the PersonIdentificationCodeSequence Item as a DicomDateTime
    /// </summary>
    /// <returns>ContextGroupLocalVersion as a DicomDateTime
    /// </returns>
    /// <exception cref="System.ApplicationException">
    /// If ContextGroupLocalVersion does not exist
    /// </exception>
    public DicomDateTime GetFirst_ContextGroupLocalVersion() {
        if (m_ContextGroupLocalVersion.Count == 0) {
            throw new System.ApplicationException("ContextGroupLocalVersion is empty" );
        }
        else {
            return m_ContextGroupLocalVersion[0];
        }
    }
    #endregion //ContextGroupLocalVersion accessors
    #region ContextGroupExtensionCreatorUID
    /// <summary>
    /// PersonIdentificationCodeSequence ContextGroupExtensionCreatorUID
    /// </summary>
    public UI ContextGroupExtensionCreatorUID {
        get {return m_ContextGroupExtensionCreatorUID;}
    }
    /// <summary>
    /// Set ContextGroupExtensionCreatorUID value for Item PersonIdentificationCodeSequence
    /// </summary>
    /// <param name="value">
    /// The value to assign to the ContextGroupExtensionCreatorUID UI element.
    /// </param>
    public void Set_ContextGroupExtensionCreatorUID(string value) {
        // Same replace-all rule as Set_CodeValue: the UID ends up with exactly one value.
        m_ContextGroupExtensionCreatorUID.Empty();
        m_ContextGroupExtensionCreatorUID.Count = 1;
        m_ContextGroupExtensionCreatorUID[0] = value;
    }
    /// <summary>
    /// Get the first value for ContextGroupExtensionCreatorUID from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <param name="defaultValue">
    /// The default value, if the ContextGroupExtensionCreatorUID UI value removed or empty
    /// </param>
    /// <returns> ContextGroupExtensionCreatorUID value of type UI
    /// </returns>
    public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
        if (m_ContextGroupExtensionCreatorUID.Count == 0) {
            return defaultValue;
        }
        else {
            return m_ContextGroupExtensionCreatorUID[0];
        }
    }
    /// <summary>
    /// Get the first ContextGroupExtensionCreatorUID from the PersonIdentificationCodeSequence Item as a string
    /// </summary>
    /// <returns>ContextGroupExtensionCreatorUID as a string
    /// </returns>
    /// <exception cref="System.ApplicationException">
    /// If ContextGroupExtensionCreatorUID does not exist
    /// </exception>
    public string GetFirst_ContextGroupExtensionCreatorUID() {
        if (m_ContextGroupExtensionCreatorUID.Count == 0) {
            throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty" );
        }
        else {
            return m_ContextGroupExtensionCreatorUID[0];
        }
    }
    #endregion //ContextGroupExtensionCreatorUID accessors
    #endregion //Accessor Definitions
    #region Constructors / Destructors
    public Item() {
        // Create must run before any accessor is used, because every getter and setter
        // dereferences the element fields without a null check.
        Create();
    }
    #endregion //Constructors / Destructors
    #region Code
    /// <summary>
    /// Builds each element with its group 0x0008 tag. For example, 0x00080100 is group 0x0008,
    /// element 0x0100, which ReadGroup0008 maps back to CodeValue. A tag changed here must also
    /// change in that switch, or read values land in the wrong field.
    /// </summary>
    private void Create() {
                m_CodeValue = new SH(0x00080100);
        // Every element is Optional, so Validate and DoWrite never require a value. An element is
        // written only when it has values, unless its Mandatory is changed to ReqEmpty.
        m_CodeValue.Mandatory = Mandatories.Optional;
        m_CodingSchemeDesignator = new SH(0x00080102);
        m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
        m_CodingSchemeVersion = new SH(0x00080103);
        m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
        m_CodeMeaning = new LO(0x00080104);
        m_CodeMeaning.Mandatory = Mandatories.Optional;
        m_ContextIdentifier = new CS(0x0008010F);
        m_ContextIdentifier.Mandatory = Mandatories.Optional;
        m_MappingResource = new CS(0x00080105);
        m_MappingResource.Mandatory = Mandatories.Optional;
        m_ContextGroupVersion = new DT(0x00080106);
        m_ContextGroupVersion.Mandatory = Mandatories.Optional;
        m_ContextGroupExtensionFlag = new CS(0x0008010B);
        m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
        m_ContextGroupLocalVersion = new DT(0x00080107);
        m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
        m_ContextGroupExtensionCreatorUID = new UI(0x0008010D);
        m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
    }
    /// <summary>
    /// Each call appends a new item to the sequence, so calling Write twice on the same SQ puts
    /// this entry in it twice.
    /// </summary>
    public void Write(SQ outputSq) {
        Sequence outputMsg = outputSq.AddItem();
        DoWrite(outputMsg);
    }
    /// <summary>
    /// Dump the elements to a string. Useful for debugging or printing.<br></br> Note that the format
    /// is subject to change without notice.
    /// </summary>
    /// <param name="margin">
    /// A string to prepend to the members to make a pretty display for
    /// nested things.
    /// </param>
    public string Dump(string margin) {
        return "Unimplemented";
    }
    /// <summary>
    /// CopyTo overwrites all ten fields of the target with copies of this Item's elements. Nothing
    /// is merged, and the two Items share no element objects afterwards.
    /// </summary>
    public Item CopyTo(Item to) {
        // The cast relies on Copy returning the same element type it was called on. A different
        // type here would throw InvalidCastException.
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
    /// Copy returns object rather than Item, so callers must cast. Collection.CopyTo stores the
    /// result in its untyped list without casting.
    /// </summary>
    public object Copy() {
        Item to = new Item();
        return CopyTo(to);
    }
    /// <summary>
    /// Each element goes through the same two checks. DontSend always suppresses it. Otherwise it
    /// is written when it has at least one value, or with no values when marked ReqEmpty. An
    /// Optional element with no values is left out.
    /// </summary>
    public void DoWrite(Sequence outputMsg) {
        if (m_CodeValue.Mandatory != Mandatories.DontSend) {
            if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) ||                 (m_CodeValue.Count > 0)) {
            // Replace means an element with the same tag already in outputMsg is overwritten
            // rather than duplicated, so writing into a reused item is idempotent per tag.
            outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            }
        }
        if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
            if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) ||                 (m_CodingSchemeDesignator.Count > 0)) {
                outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            }
        }
        if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
            if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) ||                 (m_CodingSchemeVersion.Count > 0)) {
                outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            }
        }
        if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
            if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) ||                 (m_CodeMeaning.Count > 0)) {
                outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            }
        }
        if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
            if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) ||                 (m_ContextIdentifier.Count > 0)) {
                outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            }
        }
        if (m_MappingResource.Mandatory != Mandatories.DontSend) {
            if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) ||                 (m_MappingResource.Count > 0)) {
                outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            }
        }
        if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
            if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) ||                 (m_ContextGroupVersion.Count > 0)) {
                outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            }
        }
        if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
            if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) ||                 (m_ContextGroupExtensionFlag.Count > 0)) {
                outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            }
        }
        if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
            if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) ||                 (m_ContextGroupLocalVersion.Count > 0)) {
                outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            }
        }
        if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
            if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) ||                 (m_ContextGroupExtensionCreatorUID.Count > 0)) {
                outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
            }
        }
    }
    /// <summary>
    /// Only element numbers listed here are taken. Any other element in group 0x0008 is skipped
    /// without error.
    /// </summary>
    private void ReadGroup0008(Group group) {
        foreach (DataElementBase de in group) {
            switch (de.Tag.Element) {
            case 0x0100: // CodeValue
                {
                    // The allowed-type list is passed to SetDataElement for the element read from
                    // the message. Each list names the same type as the field it fills.
                    Type[] byValTypes = new Type[] {typeof(SH)};
                    // The field is passed by ref, so SetDataElement can replace the element object
                    // itself. References taken earlier through the property may then be stale.
                    SetDataElement(ref m_CodeValue, de, byValTypes);
                    break;
                }
            case 0x0102: // CodingSchemeDesignator
                {
                    Type[] byValTypes = new Type[] {typeof(SH)};
                    SetDataElement(ref m_CodingSchemeDesignator, de, byValTypes);
                    break;
                }
            case 0x0103: // CodingSchemeVersion
                {
                    Type[] byValTypes = new Type[] {typeof(SH)};
                    SetDataElement(ref m_CodingSchemeVersion, de, byValTypes);
                    break;
                }
            case 0x0104: // CodeMeaning
                {
                    Type[] byValTypes = new Type[] {typeof(LO)};
                    SetDataElement(ref m_CodeMeaning, de, byValTypes);
                    break;
                }
            // Element 0x010F sits out of numeric order in this switch. The order does not matter,
            // because each case is matched by value.
            case 0x010F: // ContextIdentifier
                {
                    Type[] byValTypes = new Type[] {typeof(CS)};
                    SetDataElement(ref m_ContextIdentifier, de, byValTypes);
                    break;
                }
            case 0x0105: // MappingResource
                {
                    Type[] byValTypes = new Type[] {typeof(CS)};
                    SetDataElement(ref m_MappingResource, de, byValTypes);
                    break;
                }
            case 0x0106: // ContextGroupVersion
                {
                    Type[] byValTypes = new Type[] {typeof(DT)};
                    SetDataElement(ref m_ContextGroupVersion, de, byValTypes);
                    break;
                }
            case 0x010B: // ContextGroupExtensionFlag
                {
                    Type[] byValTypes = new Type[] {typeof(CS)};
                    SetDataElement(ref m_ContextGroupExtensionFlag, de, byValTypes);
                    break;
                }
            case 0x0107: // ContextGroupLocalVersion
                {
                    Type[] byValTypes = new Type[] {typeof(DT)};
                    SetDataElement(ref m_ContextGroupLocalVersion, de, byValTypes);
                    break;
                }
            case 0x010D: // ContextGroupExtensionCreatorUID
                {
                    Type[] byValTypes = new Type[] {typeof(UI)};
                    SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, byValTypes);
                    break;
                }
            } // end switch element number
        } // end foreach element
    }
    // Read DICOM elements and set local values.
    public void Read(Sequence inputMsg) {
        // Read does not clear fields first. An element absent from inputMsg keeps whatever value
        // the Item already had, so reading into a reused Item can mix old and new data.
        foreach (Group group in inputMsg) {
            switch (group.GroupNumber) {
            // Every field of this Item lives in group 0x0008. Other groups are ignored rather than
            // rejected.
            case 0x0008:
                ReadGroup0008(group);
                break;
            default:
                // Do nothing
                break;
            }
        }
    }
    #endregion //Code
    #region Validation Code
    /// <summary>
    /// Validate all mandatory elements for the Item<br></br>
    /// Optional elements may not always be set. Mandatory elements must be set.<br></br>
    /// An ApplicationException is thrown if a mandatory element is not set.
    /// </summary>
    public void Validate() {
        // ValidateCount checks each element against its own Mandatory setting. Since all are
        // Optional after Create, this passes unless a caller has raised a requirement.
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
    #endregion //Validation code
}
#endregion // Item
}

/*
 * Maps the billing procedure step sequence between the library's data-element structures and typed
 * fields. Item keeps ten coded-entry elements, all created Optional. Item.Read fills them from a
 * Sequence by group and element number, and DoWrite emits back the ones that have values or are
 * marked ReqEmpty. Collection holds Items in order: its Read turns each entry of an SQ into a new
 * Item, and its Write adds one SQ item per Item, either into a given SQ or into a new SQ tagged
 * BillingProcedureStepSequence that it adds to a message. Copy on both classes builds new objects
 * by calling Copy on each contained element or Item.
 */
using System;
using DN = LorbeRio.Common.Lib;
using DE = LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
    namespace BillingAndMaterialManagementCodesModule
    {
        namespace BillingProcedureStepSequence
        {
            /// <summary>
            /// One entry of the sequence. Every field is created in the constructor through Create,
            /// which is why the accessors below read Count without a null check.
            /// </summary>
            public class Item : ItemBase
            {
                #region . item private attributes .
                /// <summary>
                /// Element holders, one per attribute; each keeps a list of values with a Count and
                /// a Mandatory setting that DoWrite consults.
                /// </summary>
                private DE.SH m_CodeValue;
                private DE.SH m_CodingSchemeDesignator;
                private DE.SH m_CodingSchemeVersion;
                private DE.LO m_CodeMeaning;
                private DE.CS m_ContextIdentifier;
                private DE.CS m_MappingResource;
                private DE.DT m_ContextGroupVersion;
                private DE.CS m_ContextGroupExtensionFlag;
                private DE.DT m_ContextGroupLocalVersion;
                private DE.UI m_ContextGroupExtensionCreatorUID;
                #endregion

                #region . item access methods and properties .
                /// <summary>
                /// Exposes the element object itself, so callers can change its values or Mandatory
                /// setting directly; the Set_ and GetFirst_ methods below are shortcuts for the
                /// single-value case.
                /// </summary>
                public DE.SH CodeValue { get { return m_CodeValue; } }
                /// <summary>
                /// Drops any values already held before storing the new one, so the element always
                /// ends with exactly one value; for example an element holding two codes ends with
                /// Count 1 and only the new string.
                /// </summary>
                public void Set_CodeValue(string value)
                {
                    m_CodeValue.Empty();
                    m_CodeValue.Count = 1;
                    m_CodeValue[0] = value;
                }

                /// <summary>
                /// Returns the first value only; any further values are ignored. When the element
                /// holds nothing, the caller's default comes back instead, e.g.
                /// GetFirst_CodeValue("none") on a fresh Item yields "none".
                /// </summary>
                public string GetFirst_CodeValue(string defaultValue)
                {
                    if (m_CodeValue.Count == 0)
                        return defaultValue;

                    return m_CodeValue[0];
                }

                /// <summary>
                /// Strict form of the getter above: an empty element is treated as an error and
                /// raises ApplicationException rather than returning a default.
                /// </summary>
                public string GetFirst_CodeValue()
                {
                    if (m_CodeValue.Count == 0)
                        throw (new ApplicationException("CodeValue is empty"));
                    return m_CodeValue[0];
                }

                /// <summary>
                /// The attributes that follow repeat the same pattern: element property,
                /// single-value setter, and first-value getters with and without a default.
                /// </summary>
                public DE.SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
                public void Set_CodingSchemeDesignator(string value)
                {
                    m_CodingSchemeDesignator.Empty();
                    m_CodingSchemeDesignator.Count = 1;
                    m_CodingSchemeDesignator[0] = value;
                }

                public string GetFirst_CodingSchemeDesignator(string defaultValue)
                {
                    if (m_CodingSchemeDesignator.Count == 0)
                        return defaultValue;

                    return m_CodingSchemeDesignator[0];
                }

                public string GetFirst_CodingSchemeDesignator()
                {
                    if (m_CodingSchemeDesignator.Count == 0)
                        throw (new ApplicationException("CodingSchemeDesignator is empty"));
                    return m_CodingSchemeDesignator[0];
                }

                public DE.SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
                public void Set_CodingSchemeVersion(string value)
                {
                    m_CodingSchemeVersion.Empty();
                    m_CodingSchemeVersion.Count = 1;
                    m_CodingSchemeVersion[0] = value;
                }

                public string GetFirst_CodingSchemeVersion(string defaultValue)
                {
                    if (m_CodingSchemeVersion.Count == 0)
                        return defaultValue;

                    return m_CodingSchemeVersion[0];
                }

                public string GetFirst_CodingSchemeVersion()
                {
                    if (m_CodingSchemeVersion.Count == 0)
                        throw (new ApplicationException("CodingSchemeVersion is empty"));
                    return m_CodingSchemeVersion[0];
                }

                public DE.LO CodeMeaning { get { return m_CodeMeaning; } }
                public void Set_CodeMeaning(string value)
                {
                    m_CodeMeaning.Empty();
                    m_CodeMeaning.Count = 1;
                    m_CodeMeaning[0] = value;
                }

                public string GetFirst_CodeMeaning(string defaultValue)
                {
                    if (m_CodeMeaning.Count == 0)
                        return defaultValue;

                    return m_CodeMeaning[0];
                }

                public string GetFirst_CodeMeaning()
                {
                    if (m_CodeMeaning.Count == 0)
                        throw (new ApplicationException("CodeMeaning is empty"));
                    return m_CodeMeaning[0];
                }

                public DE.CS ContextIdentifier { get { return m_ContextIdentifier; } }
                public void Set_ContextIdentifier(string value)
                {
                    m_ContextIdentifier.Empty();
                    m_ContextIdentifier.Count = 1;
                    m_ContextIdentifier[0] = value;
                }

                public string GetFirst_ContextIdentifier(string defaultValue)
                {
                    if (m_ContextIdentifier.Count == 0)
                        return defaultValue;

                    return m_ContextIdentifier[0];
                }

                public string GetFirst_ContextIdentifier()
                {
                    if (m_ContextIdentifier.Count == 0)
                        throw (new ApplicationException("ContextIdentifier is empty"));
                    return m_ContextIdentifier[0];
                }

                public DE.CS MappingResource { get { return m_MappingResource; } }
                public void Set_MappingResource(string value)
                {
                    m_MappingResource.Empty();
                    m_MappingResource.Count = 1;
                    m_MappingResource[0] = value;
                }

                public string GetFirst_MappingResource(string defaultValue)
                {
                    if (m_MappingResource.Count == 0)
                        return defaultValue;

                    return m_MappingResource[0];
                }

                public string GetFirst_MappingResource()
                {
                    if (m_MappingResource.Count == 0)
                        throw (new ApplicationException("MappingResource is empty"));
                    return m_MappingResource[0];
                }

                /// <summary>
                /// Date-time attributes follow the same pattern but take and return
                /// DE.DicomDateTime values rather than strings.
                /// </summary>
                public DE.DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
                public void Set_ContextGroupVersion(DE.DicomDateTime value)
                {
                    m_ContextGroupVersion.Empty();
                    m_ContextGroupVersion.Count = 1;
                    m_ContextGroupVersion[0] = value;
                }

                /// <summary>
                /// The default here is a DicomDateTime, returned unchanged when the element is
                /// empty.
                /// </summary>
                public DE.DicomDateTime GetFirst_ContextGroupVersion(DE.DicomDateTime defaultValue)
                {
                    if (m_ContextGroupVersion.Count == 0)
                        return defaultValue;

                    return m_ContextGroupVersion[0];
                }

                public DE.DicomDateTime GetFirst_ContextGroupVersion()
                {
                    if (m_ContextGroupVersion.Count == 0)
                        throw (new ApplicationException("ContextGroupVersion is empty"));
                    return m_ContextGroupVersion[0];
                }

                public DE.CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
                public void Set_ContextGroupExtensionFlag(string value)
                {
                    m_ContextGroupExtensionFlag.Empty();
                    m_ContextGroupExtensionFlag.Count = 1;
                    m_ContextGroupExtensionFlag[0] = value;
                }

                public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
                {
                    if (m_ContextGroupExtensionFlag.Count == 0)
                        return defaultValue;

                    return m_ContextGroupExtensionFlag[0];
                }

                public string GetFirst_ContextGroupExtensionFlag()
                {
                    if (m_ContextGroupExtensionFlag.Count == 0)
                        throw (new ApplicationException("ContextGroupExtensionFlag is empty"));
                    return m_ContextGroupExtensionFlag[0];
                }

                public DE.DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
                public void Set_ContextGroupLocalVersion(DE.DicomDateTime value)
                {
                    m_ContextGroupLocalVersion.Empty();
                    m_ContextGroupLocalVersion.Count = 1;
                    m_ContextGroupLocalVersion[0] = value;
                }

                public DE.DicomDateTime GetFirst_ContextGroupLocalVersion(DE.DicomDateTime defaultValue)
                {
                    if (m_ContextGroupLocalVersion.Count == 0)
                        return defaultValue;

                    return m_ContextGroupLocalVersion[0];
                }

                public DE.DicomDateTime GetFirst_ContextGroupLocalVersion()
                {
                    if (m_ContextGroupLocalVersion.Count == 0)
                        throw (new ApplicationException("ContextGroupLocalVersion is empty"));
                    return m_ContextGroupLocalVersion[0];
                }

                /// <summary>
                /// Holds a UID; like the other string attributes it is stored as given, with no
                /// format check in this class.
                /// </summary>
                public DE.UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
                public void Set_ContextGroupExtensionCreatorUID(string value)
                {
                    m_ContextGroupExtensionCreatorUID.Empty();
                    m_ContextGroupExtensionCreatorUID.Count = 1;
                    m_ContextGroupExtensionCreatorUID[0] = value;
                }

                public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
                {
                    if (m_ContextGroupExtensionCreatorUID.Count == 0)
                        return defaultValue;

                    return m_ContextGroupExtensionCreatorUID[0];
                }

                public string GetFirst_ContextGroupExtensionCreatorUID()
                {
                    if (m_ContextGroupExtensionCreatorUID.Count == 0)
                        throw (new ApplicationException("ContextGroupExtensionCreatorUID is empty"));
                    return m_ContextGroupExtensionCreatorUID[0];
                }
                #endregion


                /// <summary>
                /// Constructor
                /// </summary>
                public Item() { Create(); }

                /// <summary>
                /// Create
                /// </summary>
                private void Create()
                {
                    // Each element is bound to its tag here, which ties it to the entry that
                    // ReadGroup0008 and DoWrite handle. All ten start Optional, so a fresh Item
                    // writes nothing until values are set or a Mandatory setting is changed.
                    m_CodeValue = new DE.SH(DE.DicomTag.CodeValue);
                    m_CodeValue.Mandatory = DE.Mandatories.Optional;

                    m_CodingSchemeDesignator = new DE.SH(DE.DicomTag.CodingSchemeDesignator);
                    m_CodingSchemeDesignator.Mandatory = DE.Mandatories.Optional;

                    m_CodingSchemeVersion = new DE.SH(DE.DicomTag.CodingSchemeVersion);
                    m_CodingSchemeVersion.Mandatory = DE.Mandatories.Optional;

                    m_CodeMeaning = new DE.LO(DE.DicomTag.CodeMeaning);
                    m_CodeMeaning.Mandatory = DE.Mandatories.Optional;

                    m_ContextIdentifier = new DE.CS(DE.DicomTag.ContextIdentifier);
                    m_ContextIdentifier.Mandatory = DE.Mandatories.Optional;

                    m_MappingResource = new DE.CS(DE.DicomTag.MappingResource);
                    m_MappingResource.Mandatory = DE.Mandatories.Optional;

                    m_ContextGroupVersion = new DE.DT(DE.DicomTag.ContextGroupVersion);
                    m_ContextGroupVersion.Mandatory = DE.Mandatories.Optional;

                    m_ContextGroupExtensionFlag = new DE.CS(DE.DicomTag.ContextGroupExtensionFlag);
                    m_ContextGroupExtensionFlag.Mandatory = DE.Mandatories.Optional;

                    m_ContextGroupLocalVersion = new DE.DT(DE.DicomTag.ContextGroupLocalVersion);
                    m_ContextGroupLocalVersion.Mandatory = DE.Mandatories.Optional;

                    m_ContextGroupExtensionCreatorUID = new DE.UI(DE.DicomTag.ContextGroupExtensionCreatorUID);
                    m_ContextGroupExtensionCreatorUID.Mandatory = DE.Mandatories.Optional;

                    return;
                }


                #region . Write methods .

                /// <summary>
                /// Each call adds a new item to the given SQ, so writing the same Item twice yields
                /// two items holding the same values.
                /// </summary>
                public void Write(DE.SQ outputSq)
                {
                    // Create a single item and insert it into the sequence, then do a 'DoWrite' specific to the item

                    DE.Sequence writeItem = outputSq.AddItem();
                    DoWrite(writeItem);
                }

                public string Dump(string margin)
                {
                    string dump = "Unimplemented";
                    return dump;
                }

                /// <summary>
                /// Fills an existing Item rather than making one: each field of the target is
                /// replaced with the result of this Item's element Copy(), so the target's earlier
                /// element objects are dropped. Returns the same target so calls can be chained.
                /// </summary>
                public Item CopyTo(Item to)
                {
                    to.m_CodeValue = (DE.SH)(m_CodeValue.Copy());
                    to.m_CodingSchemeDesignator = (DE.SH)(m_CodingSchemeDesignator.Copy());
                    to.m_CodingSchemeVersion = (DE.SH)(m_CodingSchemeVersion.Copy());
                    to.m_CodeMeaning = (DE.LO)(m_CodeMeaning.Copy());
                    to.m_ContextIdentifier = (DE.CS)(m_ContextIdentifier.Copy());
                    to.m_MappingResource = (DE.CS)(m_MappingResource.Copy());
                    to.m_ContextGroupVersion = (DE.DT)(m_ContextGroupVersion.Copy());
                    to.m_ContextGroupExtensionFlag = (DE.CS)(m_ContextGroupExtensionFlag.Copy());
                    to.m_ContextGroupLocalVersion = (DE.DT)(m_ContextGroupLocalVersion.Copy());
                    to.m_ContextGroupExtensionCreatorUID = (DE.UI)(m_ContextGroupExtensionCreatorUID.Copy());
                    return to;
                }

                public Object Copy()
                {
                    // The new Item first gets fresh Optional elements from its constructor, which
                    // CopyTo then overwrites. The result is typed as Object, so callers must cast
                    // back to Item.
                    Item to = new Item();
                    return CopyTo(to);
                }

                /// <summary>
                /// Adds this Item's elements to the given Sequence using DupFlag.Replace, so an
                /// element with a tag already present in outputMsg replaces it instead of sitting
                /// beside it. Each element goes through the same two tests below.
                /// </summary>
                public void DoWrite(DE.Sequence outputMsg)
                {
                    // DontSend suppresses the element whatever its contents.
                    if (m_CodeValue.Mandatory != DE.Mandatories.DontSend)
                    {
                        // Otherwise the element is written when it has at least one value, or when
                        // ReqEmpty asks for it even empty. For example an Optional CodeValue with
                        // Count 0 is left out, while a ReqEmpty one with Count 0 is written as an
                        // empty element.
                        if ((m_CodeValue.Mandatory == DE.Mandatories.ReqEmpty) ||
                            (m_CodeValue.Count > 0))
                        {
                            outputMsg.Add(m_CodeValue, DE.Sequence.DupFlag.Replace);
                        }
                    }
                    if (m_CodingSchemeDesignator.Mandatory != DE.Mandatories.DontSend)
                    {
                        if ((m_CodingSchemeDesignator.Mandatory == DE.Mandatories.ReqEmpty) ||
                            (m_CodingSchemeDesignator.Count > 0))
                        {
                            outputMsg.Add(m_CodingSchemeDesignator, DE.Sequence.DupFlag.Replace);
                        }
                    }
                    if (m_CodingSchemeVersion.Mandatory != DE.Mandatories.DontSend)
                    {
                        if ((m_CodingSchemeVersion.Mandatory == DE.Mandatories.ReqEmpty) ||
                            (m_CodingSchemeVersion.Count > 0))
                        {
                            outputMsg.Add(m_CodingSchemeVersion, DE.Sequence.DupFlag.Replace);
                        }
                    }
                    if (m_CodeMeaning.Mandatory != DE.Mandatories.DontSend)
                    {
                        if ((m_CodeMeaning.Mandatory == DE.Mandatories.ReqEmpty) ||
                            (m_CodeMeaning.Count > 0))
                        {
                            outputMsg.Add(m_CodeMeaning, DE.Sequence.DupFlag.Replace);
                        }
                    }
                    if (m_ContextIdentifier.Mandatory != DE.Mandatories.DontSend)
                    {
                        if ((m_ContextIdentifier.Mandatory == DE.Mandatories.ReqEmpty) ||
                            (m_ContextIdentifier.Count > 0))
                        {
                            outputMsg.Add(m_ContextIdentifier, DE.Sequence.DupFlag.Replace);
                        }
                    }
                    if (m_MappingResource.Mandatory != DE.Mandatories.DontSend)
                    {
                        if ((m_MappingResource.Mandatory == DE.Mandatories.ReqEmpty) ||
                            (m_MappingResource.Count > 0))
                        {
                            outputMsg.Add(m_MappingResource, DE.Sequence.DupFlag.Replace);
                        }
                    }
                    if (m_ContextGroupVersion.Mandatory != DE.Mandatories.DontSend)
                    {
                        if ((m_ContextGroupVersion.Mandatory == DE.Mandatories.ReqEmpty) ||
                            (m_ContextGroupVersion.Count > 0))
                        {
                            outputMsg.Add(m_ContextGroupVersion, DE.Sequence.DupFlag.Replace);
                        }
                    }
                    if (m_ContextGroupExtensionFlag.Mandatory != DE.Mandatories.DontSend)
                    {
                        if ((m_ContextGroupExtensionFlag.Mandatory == DE.Mandatories.ReqEmpty) ||
                            (m_ContextGroupExtensionFlag.Count > 0))
                        {
                            outputMsg.Add(m_ContextGroupExtensionFlag, DE.Sequence.DupFlag.Replace);
                        }
                    }
                    if (m_ContextGroupLocalVersion.Mandatory != DE.Mandatories.DontSend)
                    {
                        if ((m_ContextGroupLocalVersion.Mandatory == DE.Mandatories.ReqEmpty) ||
                            (m_ContextGroupLocalVersion.Count > 0))
                        {
                            outputMsg.Add(m_ContextGroupLocalVersion, DE.Sequence.DupFlag.Replace);
                        }
                    }
                    if (m_ContextGroupExtensionCreatorUID.Mandatory != DE.Mandatories.DontSend)
                    {
                        if ((m_ContextGroupExtensionCreatorUID.Mandatory == DE.Mandatories.ReqEmpty) ||
                            (m_ContextGroupExtensionCreatorUID.Count > 0))
                        {
                            outputMsg.Add(m_ContextGroupExtensionCreatorUID, DE.Sequence.DupFlag.Replace);
                        }
                    }

                    return;
                }

                #endregion


                #region . Read methods .                

                /// <summary>
                /// Routes each element of group 0x0008 to its field by element number; numbers with
                /// no case fall through the switch and are ignored. The cases need not be in
                /// numeric order, since a switch matches by value.
                /// </summary>
                private void ReadGroup0008(DE.Group group)
                {
                    foreach (DE.DataElementBase x in group)
                    {
                        // Only the element half of the tag is compared; Read calls this method
                        // only for group 0x0008.
                        switch (x.Tag.Element)
                        {
                            case 0x0100:
                                {
                                    // Each case passes the one type it expects for that attribute
                                    // to SetDataElement, which receives the field by reference, so
                                    // it may replace the field's element object.
                                    Type[] validTypes = new Type[1];
                                    validTypes[0] = typeof(DE.SH);
                                    SetDataElement(ref m_CodeValue, x, validTypes);
                                    break;
                                }

                            case 0x0102:
                                {
                                    Type[] validTypes = new Type[1];
                                    validTypes[0] = typeof(DE.SH);
                                    SetDataElement(ref m_CodingSchemeDesignator, x, validTypes);
                                    break;
                                }

                            case 0x0103:
                                {
                                    Type[] validTypes = new Type[1];
                                    validTypes[0] = typeof(DE.SH);
                                    SetDataElement(ref m_CodingSchemeVersion, x, validTypes);
                                    break;
                                }

                            case 0x0104:
                                {
                                    Type[] validTypes = new Type[1];
                                    validTypes[0] = typeof(DE.LO);
                                    SetDataElement(ref m_CodeMeaning, x, validTypes);
                                    break;
                                }

                            case 0x010F:
                                {
                                    Type[] validTypes = new Type[1];
                                    validTypes[0] = typeof(DE.CS);
                                    SetDataElement(ref m_ContextIdentifier, x, validTypes);
                                    break;
                                }

                            case 0x0105:
                                {
                                    Type[] validTypes = new Type[1];
                                    validTypes[0] = typeof(DE.CS);
                                    SetDataElement(ref m_MappingResource, x, validTypes);
                                    break;
                                }

                            // Date-time attributes expect DE.DT here, matching the types created
                            // in Create.
                            case 0x0106:
                                {
                                    Type[] validTypes = new Type[1];
                                    validTypes[0] = typeof(DE.DT);
                                    SetDataElement(ref m_ContextGroupVersion, x, validTypes);
                                    break;
                                }

                            case 0x010B:
                                {
                                    Type[] validTypes = new Type[1];
                                    validTypes[0] = typeof(DE.CS);
                                    SetDataElement(ref m_ContextGroupExtensionFlag, x, validTypes);
                                    break;
                                }

                            case 0x0107:
                                {
                                    Type[] validTypes = new Type[1];
                                    validTypes[0] = typeof(DE.DT);
                                    SetDataElement(ref m_ContextGroupLocalVersion, x, validTypes);
                                    break;
                                }

                            case 0x010D:
                                {
                                    Type[] validTypes = new Type[1];
                                    validTypes[0] = typeof(DE.UI);
                                    SetDataElement(ref m_ContextGroupExtensionCreatorUID, x, validTypes);
                                    break;
                                }
                        }
                    }
                    return;
                } // ReadGroup0008

                /// <summary>
                /// Only group 0x0008 is examined; other groups in the Sequence are skipped. Fields
                /// whose elements are absent keep whatever they held before, so reading into an
                /// Item that already has values mixes old and new ones.
                /// </summary>
                public void Read(DE.Sequence inputMsg)
                {
                    foreach (DE.Group g in inputMsg)
                    {
                        switch (g.GroupNumber)
                        {
                            case 0x0008:
                                ReadGroup0008(g);
                                break;
                        }
                    }
                }//Read

                #endregion


                #region . Validate .
                /// <summary>
                ///  Validates IOD.  Throws ApplicationException if error
                /// </summary>
                public void Validate()
                {
                    // Checks each element's value count through its own ValidateCount, in field
                    // order; if one check throws, the elements after it are not checked.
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
                    return;
                } // Validate

                #endregion

            }//class Item

            /// <summary>
            /// Ordered list of Items for the whole sequence. Items are held by reference, and index
            /// order is the order in which Write emits them.
            /// </summary>
            public class Collection
            {
                /// <summary>
                /// Untyped ArrayList; every path that adds to it stores an Item, and the indexer
                /// casts on the way out.
                /// </summary>
                private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
                private DE.Mandatories m_Mandatory = DE.Mandatories.Unspecified;

                /// <summary>
                /// Gets or sets items
                /// </summary>
                [System.Runtime.CompilerServices.IndexerName("InternalItem")]
                public Item this[int index]
                {
                    get
                    {
                        // Valid indexes run from 0 to Count-1; with three items, index 3 or -1
                        // throws ArgumentOutOfRangeException carrying the index.
                        if ((index < 0) || (index >= m_Items.Count))
                        {
                            string msg = string.Format("Sequence BillingProcedureStepSequence element #{0} does not exist", index.ToString());
                            throw (new ArgumentOutOfRangeException("index", index, msg));
                        }
                        return (Item)(m_Items[index]);
                    }

                    set
                    {
                        // The setter only replaces an existing entry and cannot grow the list, so
                        // new items must go through Append or Read.
                        if ((index < 0) || (index >= m_Items.Count))
                        {
                            string msg = string.Format("Sequence BillingProcedureStepSequence element #{0} does not exist", index.ToString());
                            throw (new ArgumentOutOfRangeException("index", index, msg));
                        }
                        m_Items[index] = value;
                    }
                }

                public DE.Mandatories Mandatory
                {
                    get { return m_Mandatory; }
                    set { m_Mandatory = value; }
                }

                /// <summary>
                /// Creates an empty Item, adds it at the end and returns it so the caller can fill
                /// it in place.
                /// </summary>
                public Item Append()
                {
                    Item item = new Item();
                    return Append(item);
                }

                /// <summary>
                /// Stores the given Item itself, not a copy, so later changes through the caller's
                /// reference show in the collection. Nothing here stops the same Item being added
                /// twice.
                /// </summary>
                public Item Append(Item value)
                {
                    m_Items.Add(value);
                    return value;
                }

                /// <summary>
                /// Reflects the list size at the moment of the call; the indexer checks and the
                /// Enumerator rely on it.
                /// </summary>
                public int Count { get { return m_Items.Count; } }

                /// <summary>
                /// Builds an indented text listing: a header line, then for each Item an "Item n"
                /// line numbered from 0, followed by that Item's own Dump text with a margin four
                /// spaces deeper. Any exception while building is logged at Error level when that
                /// level is enabled, and a fixed error marker is returned instead of throwing.
                /// </summary>
                public string Dump(string margin)
                {
                    string str;
                    try
                    {
                        System.Text.StringBuilder s = new System.Text.StringBuilder();
                        // Lines end with "\r\n" whatever the platform.
                        s.Append(margin + "BillingProcedureStepSequence\r\n");
                        int i = 0;
                        foreach (Item sequence in m_Items)
                        {
                            s.Append(margin + "  Item " + i.ToString() + "\r\n");
                            ++i;
                            s.Append(margin + "  " + sequence.Dump(margin + "    "));
                        }
                        str = s.ToString();
                    }
                    catch (Exception e)
                    {
                        if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                            LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                        str = "*** Dump Error ***";
                    }
                    return str;
                }

                /// <summary>
                ///  Validates IOD.  Throws ApplicationException if error
                /// </summary>
                public void Validate()
                {
                    // Reads the count once and validates each Item through the bounds-checked
                    // indexer, in index order.
                    int itemCount = m_Items.Count;
                    for (int iIndex = 0; iIndex < itemCount; iIndex++)
                        this[iIndex].Validate();
                    return;
                } // Validate

                /// <summary>
                /// Forward-only cursor used by foreach through GetEnumerator; C# accepts it because
                /// it has MoveNext and Current, even without implementing IEnumerator. It reads the
                /// live collection, so Count is checked afresh on every step.
                /// </summary>
                public class Enumerator
                {
                    private int nIndex;
                    private Collection m_Collection;

                    public Enumerator(Collection collection)
                    {
                        m_Collection = collection;
                        // Starts before the first item, so the first MoveNext moves to index 0.
                        nIndex = -1;
                    }

                    public bool MoveNext()
                    {
                        nIndex++;
                        // With two items the calls return true (index 0), true (index 1), then
                        // false (index 2).
                        return (nIndex < m_Collection.Count);
                    }

                    /// <summary>
                    /// Goes through the checked indexer, so reading Current before the first
                    /// MoveNext, or after MoveNext has returned false, throws
                    /// ArgumentOutOfRangeException.
                    /// </summary>
                    public Item Current { get { return m_Collection[nIndex]; } }
                }

                #region . Read methods .                

                /// <summary>
                /// Appends one new Item per entry of the SQ, in SQ order. Existing items are kept,
                /// so reading into a non-empty Collection adds to it rather than replacing it; call
                /// Clear first for a fresh load.
                /// </summary>
                public void Read(DE.SQ inputSq)
                {
                    foreach (DE.Sequence sequence in inputSq)
                    {
                        // Each Item starts with fresh Optional elements, so attributes absent from
                        // the entry stay empty.
                        Item item = new Item();
                        item.Read(sequence);
                        m_Items.Add(item);
                    }
                }//Read

                #endregion

                #region . Write methods .

                /// <summary>
                /// Each Item adds its own item to outputSq, visiting Items in collection order.
                /// </summary>
                public void Write(DE.SQ outputSq)
                {
                    foreach (Item item in m_Items)
                        item.Write(outputSq);
                }

                /// <summary>
                /// Wraps the items in a new SQ under the BillingProcedureStepSequence tag and adds
                /// it to outputMsg with DupFlag.Replace, so a second Write replaces the earlier
                /// sequence rather than adding another. An empty Collection still adds the SQ, with
                /// no items in it.
                /// </summary>
                public void Write(DE.Sequence outputMsg)
                {
                    DE.SQ outputSq = new DE.SQ(DE.DicomTag.BillingProcedureStepSequence);
                    Write(outputSq);
                    outputMsg.Add(outputSq, DE.Sequence.DupFlag.Replace);
                }

                #endregion

                /// <summary>
                /// Appends copies of every Item to the target without clearing it first, so copying
                /// into a non-empty Collection keeps its existing items ahead of the copies. The
                /// target keeps its own Mandatory setting.
                /// </summary>
                public Collection CopyTo(Collection to)
                {
                    foreach (Item item in m_Items)
                        to.m_Items.Add(item.Copy());
                    return to;
                }

                /// <summary>
                /// Returns a new Collection holding copies of each Item; its Mandatory starts as
                /// Unspecified.
                /// </summary>
                public Collection Copy()
                {
                    Collection to = new Collection();
                    return CopyTo(to);
                }

                /// <summary>
                /// Removes all items; Mandatory is left as it was.
                /// </summary>
                public void Clear()
                {
                    m_Items.Clear();
                }

                /// <summary>
                /// Each call returns a new cursor positioned before the first item, so separate
                /// foreach loops do not share position.
                /// </summary>
                public Collection.Enumerator GetEnumerator()
                {
                    return (new Enumerator(this));
                }

            }//class Collection

        } // namespace BillingProcedureStepSequence

    } // namespace BillingAndMaterialManagementCodesModule
} // namespace LorbeRio.Common.Lib.IOD.Module

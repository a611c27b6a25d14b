/*
 * Holds one coded concept as ten optional data elements, plus an ordered list of such items, and
 * moves them to and from DICOM sequences. Each Item builds its elements at construction: Create
 * gives each one a fixed tag and Optional status. The Set_ methods overwrite an element with a
 * single value, and the GetFirst_ methods read back index 0, either with a fallback or by
 * throwing. Read fills elements only from group 0x0008 of a sequence item, and DoWrite emits each
 * element according to its Mandatory status and value count. Collection reads one Item per
 * sequence item of an SQ and writes them back, in list order, into a given or newly built SQ.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib
{
	namespace IOD
	{
		namespace Module
		{
			namespace AcquisitionContextModule
			{
				namespace AcquisitionContextSequence
				{
					namespace ConceptCodeSequence
					{
						/// <summary>
						/// Every field is created in the constructor, so after construction no
						/// accessor meets an unset element. Copy builds a fresh Item and then
						/// overwrites its fields through CopyTo.
						/// </summary>
						public class Item : ItemBase
						{
							/// <summary>
							/// There are ten elements, one for each tag set in Create. Each starts
							/// Optional, so DoWrite skips it until it holds a value or its
							/// Mandatory status is changed through the matching property.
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

							//   ConceptCodeSequence.m_CodeValue
							//     Delegation Properties
							public DataElement.SH CodeValue
							{
								// Returns the element object rather than a value. Callers can
								// change its Mandatory status, count or values directly, and those
								// changes affect what DoWrite and Validate see.
								get { return m_CodeValue; }
							}
							//     Set Method
							public void Set_CodeValue
								( string value
								)
							{
								// Clearing first and then setting Count to 1 leaves exactly one
								// value. If Read had loaded three values, this setter shrinks the
								// element to the single new value instead of keeping the other
								// two.
								m_CodeValue.Empty();
								m_CodeValue.Count = 1;
								m_CodeValue[0] = value;
							}
							//     Get Method (with default)
							public string GetFirst_CodeValue
								( string defaultValue
								)
							{
								// A count of zero returns the caller's default instead of
								// throwing. That happens after construction, or when Read found no
								// element 0x0100 in group 0x0008.
								if (m_CodeValue.Count == 0)
								{
									return defaultValue;
								}
								// Only the first value is returned; any further values of a
								// multi-valued element are reachable only through the CodeValue
								// property.
								return m_CodeValue[0];
							}
							//     Get Method (without default)
							public string GetFirst_CodeValue()
							{
								if ( m_CodeValue.Count == 0
									)
								{
									// Callers that cannot supply a default must be ready for
									// ApplicationException whenever the element has no values.
									throw new ApplicationException("CodeValue is empty");
								}
								return m_CodeValue[0];
							}

							//   ConceptCodeSequence.m_CodingSchemeDesignator
							//     Delegation Properties
							public DataElement.SH CodingSchemeDesignator
							{
								get { return m_CodingSchemeDesignator; }
							}
							//     Set Method
							public void Set_CodingSchemeDesignator
								( string value
								)
							{
								// Same clear, resize and assign steps as Set_CodeValue: any
								// earlier values are discarded and one value remains.
								m_CodingSchemeDesignator.Empty();
								m_CodingSchemeDesignator.Count = 1;
								m_CodingSchemeDesignator[0] = value;
							}
							//     Get Method (with default)
							public string GetFirst_CodingSchemeDesignator
								( string defaultValue
								)
							{
								if (m_CodingSchemeDesignator.Count == 0)
								{
									return defaultValue;
								}
								return m_CodingSchemeDesignator[0];
							}
							//     Get Method (without default)
							public string GetFirst_CodingSchemeDesignator()
							{
								if ( m_CodingSchemeDesignator.Count == 0
									)
								{
									// The message names the element, which tells which field was
									// empty when several of these getters share one try block.
									throw new ApplicationException("CodingSchemeDesignator is empty");
								}
								return m_CodingSchemeDesignator[0];
							}

							//   ConceptCodeSequence.m_CodingSchemeVersion
							//     Delegation Properties
							public DataElement.SH CodingSchemeVersion
							{
								get { return m_CodingSchemeVersion; }
							}
							//     Set Method
							public void Set_CodingSchemeVersion
								( string value
								)
							{
								m_CodingSchemeVersion.Empty();
								m_CodingSchemeVersion.Count = 1;
								m_CodingSchemeVersion[0] = value;
							}
							//     Get Method (with default)
							public string GetFirst_CodingSchemeVersion
								( string defaultValue
								)
							{
								if (m_CodingSchemeVersion.Count == 0)
								{
									return defaultValue;
								}
								return m_CodingSchemeVersion[0];
							}
							//     Get Method (without default)
							public string GetFirst_CodingSchemeVersion()
							{
								if ( m_CodingSchemeVersion.Count == 0
									)
								{
									// Reached when Read saw no element 0x0103 in group 0x0008 and
									// no setter ran afterwards.
									throw new ApplicationException("CodingSchemeVersion is empty");
								}
								return m_CodingSchemeVersion[0];
							}

							//   ConceptCodeSequence.m_CodeMeaning
							//     Delegation Properties
							public DataElement.LO CodeMeaning
							{
								get { return m_CodeMeaning; }
							}
							//     Set Method
							public void Set_CodeMeaning
								( string value
								)
							{
								m_CodeMeaning.Empty();
								m_CodeMeaning.Count = 1;
								m_CodeMeaning[0] = value;
							}
							//     Get Method (with default)
							public string GetFirst_CodeMeaning
								( string defaultValue
								)
							{
								if (m_CodeMeaning.Count == 0)
								{
									return defaultValue;
								}
								return m_CodeMeaning[0];
							}
							//     Get Method (without default)
							public string GetFirst_CodeMeaning()
							{
								if ( m_CodeMeaning.Count == 0
									)
								{
									throw new ApplicationException("CodeMeaning is empty");
								}
								return m_CodeMeaning[0];
							}

							//   ConceptCodeSequence.m_ContextIdentifier
							//     Delegation Properties
							public DataElement.CS ContextIdentifier
							{
								get { return m_ContextIdentifier; }
							}
							//     Set Method
							public void Set_ContextIdentifier
								( string value
								)
							{
								m_ContextIdentifier.Empty();
								m_ContextIdentifier.Count = 1;
								m_ContextIdentifier[0] = value;
							}
							//     Get Method (with default)
							public string GetFirst_ContextIdentifier
								( string defaultValue
								)
							{
								if (m_ContextIdentifier.Count == 0)
								{
									return defaultValue;
								}
								return m_ContextIdentifier[0];
							}
							//     Get Method (without default)
							public string GetFirst_ContextIdentifier()
							{
								if ( m_ContextIdentifier.Count == 0
									)
								{
									throw new ApplicationException("ContextIdentifier is empty");
								}
								return m_ContextIdentifier[0];
							}

							//   ConceptCodeSequence.m_MappingResource
							//     Delegation Properties
							public DataElement.CS MappingResource
							{
								get { return m_MappingResource; }
							}
							//     Set Method
							public void Set_MappingResource
								( string value
								)
							{
								m_MappingResource.Empty();
								m_MappingResource.Count = 1;
								m_MappingResource[0] = value;
							}
							//     Get Method (with default)
							public string GetFirst_MappingResource
								( string defaultValue
								)
							{
								if (m_MappingResource.Count == 0)
								{
									return defaultValue;
								}
								return m_MappingResource[0];
							}
							//     Get Method (without default)
							public string GetFirst_MappingResource()
							{
								if ( m_MappingResource.Count == 0
									)
								{
									throw new ApplicationException("MappingResource is empty");
								}
								return m_MappingResource[0];
							}

							//   ConceptCodeSequence.m_ContextGroupVersion
							//     Delegation Properties
							public DataElement.DT ContextGroupVersion
							{
								get { return m_ContextGroupVersion; }
							}
							//     Set Method
							public void Set_ContextGroupVersion
								( DicomDateTime	value
								)
							{
								// DT elements hold DicomDateTime values rather than strings, so
								// this setter and both getters take and return that type.
								m_ContextGroupVersion.Empty();
								m_ContextGroupVersion.Count = 1;
								m_ContextGroupVersion[0] = value;
							}
							//     Get Method (with default)
							public DicomDateTime GetFirst_ContextGroupVersion
								( DicomDateTime	defaultValue
								)
							{
								if (m_ContextGroupVersion.Count == 0)
								{
									return defaultValue;
								}
								// The default is returned unchanged, so a caller passing a
								// sentinel DicomDateTime can tell that no version was set.
								return m_ContextGroupVersion[0];
							}
							//     Get Method (without default)
							public DicomDateTime GetFirst_ContextGroupVersion()
							{
								if ( m_ContextGroupVersion.Count == 0
									)
								{
									throw new ApplicationException("ContextGroupVersion is empty");
								}
								return m_ContextGroupVersion[0];
							}

							//   ConceptCodeSequence.m_ContextGroupExtensionFlag
							//     Delegation Properties
							public DataElement.CS ContextGroupExtensionFlag
							{
								get { return m_ContextGroupExtensionFlag; }
							}
							//     Set Method
							public void Set_ContextGroupExtensionFlag
								( string value
								)
							{
								m_ContextGroupExtensionFlag.Empty();
								m_ContextGroupExtensionFlag.Count = 1;
								m_ContextGroupExtensionFlag[0] = value;
							}
							//     Get Method (with default)
							public string GetFirst_ContextGroupExtensionFlag
								( string defaultValue
								)
							{
								if (m_ContextGroupExtensionFlag.Count == 0)
								{
									return defaultValue;
								}
								return m_ContextGroupExtensionFlag[0];
							}
							//     Get Method (without default)
							public string GetFirst_ContextGroupExtensionFlag()
							{
								if ( m_ContextGroupExtensionFlag.Count == 0
									)
								{
									throw new ApplicationException("ContextGroupExtensionFlag is empty");
								}
								return m_ContextGroupExtensionFlag[0];
							}

							//   ConceptCodeSequence.m_ContextGroupLocalVersion
							//     Delegation Properties
							public DataElement.DT ContextGroupLocalVersion
							{
								get { return m_ContextGroupLocalVersion; }
							}
							//     Set Method
							public void Set_ContextGroupLocalVersion
								( DicomDateTime	value
								)
							{
								m_ContextGroupLocalVersion.Empty();
								m_ContextGroupLocalVersion.Count = 1;
								m_ContextGroupLocalVersion[0] = value;
							}
							//     Get Method (with default)
							public DicomDateTime GetFirst_ContextGroupLocalVersion
								( DicomDateTime	defaultValue
								)
							{
								if (m_ContextGroupLocalVersion.Count == 0)
								{
									return defaultValue;
								}
								return m_ContextGroupLocalVersion[0];
							}
							//     Get Method (without default)
							public DicomDateTime GetFirst_ContextGroupLocalVersion()
							{
								if ( m_ContextGroupLocalVersion.Count == 0
									)
								{
									throw new ApplicationException("ContextGroupLocalVersion is empty");
								}
								return m_ContextGroupLocalVersion[0];
							}

							//   ConceptCodeSequence.m_ContextGroupExtensionCreatorUID
							//     Delegation Properties
							public DataElement.UI ContextGroupExtensionCreatorUID
							{
								get { return m_ContextGroupExtensionCreatorUID; }
							}
							//     Set Method
							public void Set_ContextGroupExtensionCreatorUID
								( string value
								)
							{
								m_ContextGroupExtensionCreatorUID.Empty();
								m_ContextGroupExtensionCreatorUID.Count = 1;
								m_ContextGroupExtensionCreatorUID[0] = value;
							}
							//     Get Method (with default)
							public string GetFirst_ContextGroupExtensionCreatorUID
								( string defaultValue
								)
							{
								if (m_ContextGroupExtensionCreatorUID.Count == 0)
								{
									return defaultValue;
								}
								return m_ContextGroupExtensionCreatorUID[0];
							}
							//     Get Method (without default)
							public string GetFirst_ContextGroupExtensionCreatorUID()
							{
								if ( m_ContextGroupExtensionCreatorUID.Count == 0
									)
								{
									throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
								}
								return m_ContextGroupExtensionCreatorUID[0];
							}

							//////////////////////////////////////////////////////////////////////////
							//	Item

							public Item()
							{
								// Create must run before any accessor, because every property,
								// setter and getter dereferences the element fields that Create
								// allocates.
								Create();
							}

							private void Create()
							{
								// Each tag keeps the group in its upper 16 bits and the element in
								// its lower 16 bits. For example, 0x00080100 splits into group
								// 0x0008 and element 0x0100, the pair that Read and ReadGroup0008
								// match for this field.
								m_CodeValue = new SH( (DicomTag)0x00080100u);
								// All ten elements start Optional, so a new Item writes nothing
								// until values are set or statuses are changed.
								m_CodeValue.Mandatory = Mandatories.Optional;
								m_CodingSchemeDesignator = new SH( (DicomTag)0x00080102u);
								m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
								m_CodingSchemeVersion = new SH( (DicomTag)0x00080103u);
								m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
								m_CodeMeaning = new LO( (DicomTag)0x00080104u);
								m_CodeMeaning.Mandatory = Mandatories.Optional;
								m_ContextIdentifier = new CS( (DicomTag)0x0008010Fu);
								m_ContextIdentifier.Mandatory = Mandatories.Optional;
								m_MappingResource = new CS( (DicomTag)0x00080105u);
								m_MappingResource.Mandatory = Mandatories.Optional;
								m_ContextGroupVersion = new DT( (DicomTag)0x00080106u);
								m_ContextGroupVersion.Mandatory = Mandatories.Optional;
								m_ContextGroupExtensionFlag = new CS( (DicomTag)0x0008010Bu);
								m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
								m_ContextGroupLocalVersion = new DT( (DicomTag)0x00080107u);
								m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
								m_ContextGroupExtensionCreatorUID = new UI( (DicomTag)0x0008010Du);
								m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
							}

							public void Write( SQ	outputSq)
							{
								// Each call appends a new item to the given SQ, so writing the
								// same Item twice into one SQ yields two items with the same
								// content.
								Sequence item = outputSq.AddItem();
								DoWrite(item);
							}

							public string Dump(string margin)
							{
								return "Unimplemented";
							}

							public Item CopyTo(Item to)
							{
								// Each field of the target is replaced by the result of Copy on
								// the matching source element, so the target drops the element
								// objects it held before. The target is returned, which lets Copy
								// hand it back directly.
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
							public object Copy()
							{
								// Copy returns object, so callers must cast the result to Item.
								return(CopyTo(new Item()));
							}

							/// <summary>
							/// An element is emitted when its Mandatory status is not DontSend and
							/// it either is ReqEmpty or has values. For example, an Optional
							/// CodeValue with Count 0 is skipped. The same element marked ReqEmpty
							/// is written with no value, and one marked DontSend is never written,
							/// even after Set_CodeValue.
							/// </summary>
							public void DoWrite(DataElement.Sequence outputMsg)
							{
								//////////////////////////////////////////////////////////////////////////
								// CodeValue : SH (...) 
								if (m_CodeValue.Mandatory != Mandatories.DontSend)
								{
									// ReqEmpty forces output even with zero values; any other
									// status except DontSend needs at least one value.
									if ( (m_CodeValue.Mandatory == Mandatories.ReqEmpty)
										|| (m_CodeValue.Count > 0)
									   )
									{
										// Write supplies a freshly added sequence item as
										// outputMsg, and DoWrite fills that item with the
										// elements.
										outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
									}
								}
								// ...done

								//////////////////////////////////////////////////////////////////////////
								// CodingSchemeDesignator : SH (...) 
								if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
								{
									if ( (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty)
										|| (m_CodingSchemeDesignator.Count > 0)
									   )
									{
										outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
									}
								}
								// ...done

								//////////////////////////////////////////////////////////////////////////
								// CodingSchemeVersion : SH (...) 
								if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
								{
									if ( (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty)
										|| (m_CodingSchemeVersion.Count > 0)
									   )
									{
										outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
									}
								}
								// ...done

								//////////////////////////////////////////////////////////////////////////
								// CodeMeaning : LO (...) 
								if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
								{
									if ( (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty)
										|| (m_CodeMeaning.Count > 0)
									   )
									{
										outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
									}
								}
								// ...done

								//////////////////////////////////////////////////////////////////////////
								// ContextIdentifier : CS (...) 
								if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
								{
									if ( (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty)
										|| (m_ContextIdentifier.Count > 0)
									   )
									{
										outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
									}
								}
								// ...done

								//////////////////////////////////////////////////////////////////////////
								// MappingResource : CS (...) 
								if (m_MappingResource.Mandatory != Mandatories.DontSend)
								{
									if ( (m_MappingResource.Mandatory == Mandatories.ReqEmpty)
										|| (m_MappingResource.Count > 0)
									   )
									{
										outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
									}
								}
								// ...done

								//////////////////////////////////////////////////////////////////////////
								// ContextGroupVersion : DT (...) 
								if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
								{
									if ( (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty)
										|| (m_ContextGroupVersion.Count > 0)
									   )
									{
										outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
									}
								}
								// ...done

								//////////////////////////////////////////////////////////////////////////
								// ContextGroupExtensionFlag : CS (...) 
								if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
								{
									if ( (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty)
										|| (m_ContextGroupExtensionFlag.Count > 0)
									   )
									{
										outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
									}
								}
								// ...done

								//////////////////////////////////////////////////////////////////////////
								// ContextGroupLocalVersion : DT (...) 
								if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
								{
									if ( (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty)
										|| (m_ContextGroupLocalVersion.Count > 0)
									   )
									{
										outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
									}
								}
								// ...done

								//////////////////////////////////////////////////////////////////////////
								// ContextGroupExtensionCreatorUID : UI (...) 
								if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
								{
									if ( (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty)
										|| (m_ContextGroupExtensionCreatorUID.Count > 0)
									   )
									{
										outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
									}
								}
								// ...done
							}

							/// <summary>
							/// The element numbers here are the lower halves of the tags given in
							/// Create. Elements with any other number are ignored, and a field
							/// whose element is absent keeps whatever it held before.
							/// </summary>
							private void ReadGroup0008( Group g)
							{
								foreach (DataElementBase d in g)
								{
									switch (d.Tag.Element)
									{
										case 0x0100 :
											// SetDataElement receives the field by reference
											// together with the accepted element type, so it can
											// replace the field itself based on the read element
											// d.
											SetDataElement(ref m_CodeValue, d, new Type[] { typeof(SH)});
											break;
										case 0x0102 :
											SetDataElement(ref m_CodingSchemeDesignator, d, new Type[] { typeof(SH)});
											break;
										case 0x0103 :
											SetDataElement(ref m_CodingSchemeVersion, d, new Type[] { typeof(SH)});
											break;
										case 0x0104 :
											SetDataElement(ref m_CodeMeaning, d, new Type[] { typeof(LO)});
											break;
										// The cases are not in tag order; each element number
										// appears only once, so the order of the cases has no
										// effect.
										case 0x010f :
											SetDataElement(ref m_ContextIdentifier, d, new Type[] { typeof(CS)});
											break;
										case 0x0105 :
											SetDataElement(ref m_MappingResource, d, new Type[] { typeof(CS)});
											break;
										case 0x0106 :
											SetDataElement(ref m_ContextGroupVersion, d, new Type[] { typeof(DT)});
											break;
										case 0x010b :
											SetDataElement(ref m_ContextGroupExtensionFlag, d, new Type[] { typeof(CS)});
											break;
										case 0x0107 :
											SetDataElement(ref m_ContextGroupLocalVersion, d, new Type[] { typeof(DT)});
											break;
										case 0x010D :
											SetDataElement(ref m_ContextGroupExtensionCreatorUID, d, new Type[] { typeof(UI)});
											break;
									}
								}
							}

							/// <summary>
							/// Groups other than 0x0008 are skipped, so all ten fields come from
							/// that group. Calling Read on an Item already in use merges into its
							/// current values instead of resetting them.
							/// </summary>
							public void Read( Sequence inputMsg)
							{
								foreach (Group g in inputMsg)
								{
									switch (g.GroupNumber)
									{
										case 0x0008 :
											ReadGroup0008(g);
											break;
									}
								}
							}

							/// <summary>
							/// Runs ValidateCount on each element in declaration order. What counts
							/// as valid, and how a failure is reported, is decided by the element
							/// classes.
							/// </summary>
							public void Validate()
							{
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
						/// Items are kept in an untyped ArrayList and cast back to Item whenever
						/// they are read.
						/// </summary>
						public class Collection
						{
							/// <summary>
							/// Entries enter only through Append, Read, CopyTo and the indexer
							/// setter, each of which stores an Item, so the casts in the indexer
							/// and the loops hold.
							/// </summary>
							private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
							private Mandatories m_Mandatory = Mandatories.Unspecified;

							public Item this[int index]
							{
								get
								{
									// Both bounds are checked, so an index of -1 or of Count
									// raises ArgumentOutOfRangeException with the position in its
									// message.
									if (index < 0 || index >= m_Items.Count)
									{
										string msg = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
										throw (new ArgumentOutOfRangeException("index",index,msg));
									}
									return (Item)m_Items[index];
								}										
								set
								{
									if (index < 0 || index >= m_Items.Count)
									{
										string msg = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
										throw (new ArgumentOutOfRangeException("index",index,msg));
									}
									else
									{
										// The setter only replaces an existing entry and cannot
										// grow the list; new items must go through Append.
										m_Items[index] = value;
									}
								}
							}

							public Mandatories Mandatory
							{
								get { return m_Mandatory; }
								set { m_Mandatory = value; }
							}

							// Class Methods
							public Item Append() // Append new item
							{
								// Creates a new Item with all elements Optional and empty, stores
								// it and returns it so the caller can fill it.
								Item item = new Item();
								return Append(item);
							}
							/// <summary>
							/// The given Item is stored as it is and returned, so later changes
							/// through the caller's reference show up in the collection.
							/// </summary>
							public Item Append(Item value) // Assumes calling code used "new" already
							{
								m_Items.Add(value);
								return value;
							}
							public int Count
							{
								get { return m_Items.Count; }
							}
							/// <summary>
							/// Each item gets a numbered header line followed by its own Dump text.
							/// Any exception is logged at Error level when that level is enabled
							/// and is replaced by a fixed marker string.
							/// </summary>
							public string Dump(string margin)
							{
								try
								{
									System.Text.StringBuilder str = new System.Text.StringBuilder();
									str.Append(margin + "ConceptCodeSequence\r\n");
									int i = 0;
									foreach(Item item in m_Items)
									{
										str.Append(margin + "  Item " + i.ToString() + "\r\n");
										i += 1;
										// The item's text begins after the margin plus two spaces,
										// while the item itself is handed a margin four spaces
										// deeper for its own lines.
										str.Append(margin + "  " + item.Dump(margin + "    "));
									}
									return str.ToString();
								}
								catch (Exception ex)
								{
									if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
									{
										Logger.LogMsg.Error(LogInfo.Subsystem, ex);
									}
									return "*** Dump Error ***";
								}
							}
							/// <summary>
							/// Goes through the indexer, so each index from 0 to Count-1 is
							/// bounds-checked and cast before that Item validates its elements. An
							/// empty collection does nothing.
							/// </summary>
							public void Validate()
							{
								for (int i = 0; i < m_Items.Count; i++)
								{
									this[i].Validate();
								}
							}
							/// <summary>
							/// Creates one Item per sequence item in inputSq and appends it after
							/// any items already held; call Clear first to replace the contents
							/// instead.
							/// </summary>
							public void Read(SQ inputSq)
							{
								foreach (Sequence sq in inputSq)
								{
									Item item = new Item();
									item.Read(sq);
									m_Items.Add(item);
								}
							}
							/// <summary>
							/// Items are written in list order, and each becomes a new item of
							/// outputSq.
							/// </summary>
							public void Write(SQ outputSq)
							{
								foreach (Item item in m_Items)
								{
									item.Write(outputSq);
								}
							}
							public void Write(DataElement.Sequence outputMsg)
							{
								// A new SQ with a fixed tag is filled and then added to outputMsg.
								// With zero items, an empty sequence is still added.
								SQ sq = new SQ( (DicomTag)0x0040A168u);
								this.Write(sq);
								outputMsg.Add(sq,DataElement.Sequence.DupFlag.Replace);
							}
							/// <summary>
							/// Appends copies of every item to the target without clearing it
							/// first. For example, copying three items into a collection that
							/// already holds two leaves five.
							/// </summary>
							public Collection CopyTo(Collection to)
							{
								foreach (Item item in m_Items)
								{
									to.m_Items.Add(item.Copy());
								}
								return to;
							}
							public Collection Copy()
							{
								return CopyTo(new Collection());
							}
							public void Clear()
							{
								m_Items.Clear();
							}
							/// <summary>
							/// Returning a type that has MoveNext and Current is enough for foreach
							/// over a Collection; no enumerable interface is involved.
							/// </summary>
							public Enumerator GetEnumerator()
							{
								return new Enumerator(this);
							}
							public class Enumerator {
								private int nIndex;
								private Collection m_Collection;
								public Enumerator(Collection collection) {
									m_Collection = collection;
									// Starting at -1 makes the first MoveNext land on index 0.
									// Reading Current before that call, or after MoveNext returned
									// false, goes through the indexer and throws
									// ArgumentOutOfRangeException.
									nIndex = -1;
								}
								public bool MoveNext() {
									nIndex++;
									// Count is read on every call, so items appended during
									// enumeration are also visited, and a Clear ends the loop at
									// the next step.
									return (nIndex < m_Collection.Count);
								}
								public Item Current {
									get {
										// Each access goes through the bounds-checked indexer, so
										// Current reflects any replacement made by the setter
										// since the last MoveNext.
										return (m_Collection[nIndex]);
									}
								}
							}
						}
					}
				}
			}
		}
	}
}

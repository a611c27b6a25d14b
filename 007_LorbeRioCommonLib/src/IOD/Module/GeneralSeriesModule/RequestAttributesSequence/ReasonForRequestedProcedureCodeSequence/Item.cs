/*
 * Holds one item of a coded-entry sequence as ten typed data-element buffers, each built with its
 * tag and an Optional setting. Read walks the groups of an input Sequence and passes group 0x0008
 * to ReadGroup0008, which matches element numbers to buffers through SetDataElement. DoWrite
 * copies buffers into an output Sequence according to each buffer's Mandatory value and Count, and
 * Write first appends a fresh item to an SQ to receive them. Every attribute has the same accessor
 * trio: a Set_ call that replaces all values with one, and two GetFirst_ calls that read value 0.
 */
using System;

using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Logger;

namespace LorbeRio.Common.Lib
{
	namespace IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence
	{
		/// <summary>
		/// The buffers are assigned in Create during construction, so the accessors, Read, DoWrite
		/// and Validate can all use them straight away on a new Item.
		/// </summary>
		public class Item :
			ItemBase
		{
			#region Accessors
			// CodeValue
			private SH m_CodeValue;
			/// <whatsthis>
			/// Gets reference to CodeValue property buffer for fast access.
			/// </whatsthis>
			public SH CodeValue { get { return m_CodeValue; } }

			/// <summary>
			/// Empty drops any earlier values, Count = 1 sizes the buffer for one value, and index
			/// 0 then receives the string. After this call the buffer holds exactly one value, even
			/// if it held two before.
			/// </summary>
			public void Set_CodeValue(string value)
			{
				m_CodeValue.Empty();
				m_CodeValue.Count = 1;
				m_CodeValue[0] = value;
			}

			/// <summary>
			/// The default is returned only when the buffer has no values at all; when there are
			/// several, only the first is returned.
			/// </summary>
			public string GetFirst_CodeValue(string defaultValue)
			{
				if (m_CodeValue.Count == 0) return defaultValue;
				return m_CodeValue[0];
			}

			/// <summary>
			/// Throws ApplicationException on an empty buffer, so use the defaultValue overload
			/// wherever the attribute may legitimately be absent.
			/// </summary>
			public string GetFirst_CodeValue()
			{
				if (m_CodeValue.Count == 0)
					throw new System.ApplicationException("CodeValue is empty");
				return m_CodeValue[0];
			}
			// CodingSchemeDesignator
			private SH m_CodingSchemeDesignator;
			/// <whatsthis>
			/// Gets reference to CodingSchemeDesignator property buffer for fast access.
			/// </whatsthis>
			public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }

			/// <summary>
			/// Follows the same clear, resize to one, then assign order as Set_CodeValue.
			/// </summary>
			public void Set_CodingSchemeDesignator(string value)
			{
				m_CodingSchemeDesignator.Empty();
				m_CodingSchemeDesignator.Count = 1;
				m_CodingSchemeDesignator[0] = value;
			}

			public string GetFirst_CodingSchemeDesignator(string defaultValue)
			{
				if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
				return m_CodingSchemeDesignator[0];
			}

			public string GetFirst_CodingSchemeDesignator()
			{
				if (m_CodingSchemeDesignator.Count == 0)
					throw new System.ApplicationException("CodingSchemeDesignator is empty");
				return m_CodingSchemeDesignator[0];
			}
			// CodingSchemeVersion
			private SH m_CodingSchemeVersion;
			/// <whatsthis>
			/// Gets reference to CodingSchemeVersion property buffer for fast access.
			/// </whatsthis>
			public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }

			public void Set_CodingSchemeVersion(string value)
			{
				m_CodingSchemeVersion.Empty();
				m_CodingSchemeVersion.Count = 1;
				m_CodingSchemeVersion[0] = value;
			}

			public string GetFirst_CodingSchemeVersion(string defaultValue)
			{
				if (m_CodingSchemeVersion.Count == 0) return defaultValue;
				return m_CodingSchemeVersion[0];
			}

			public string GetFirst_CodingSchemeVersion()
			{
				if (m_CodingSchemeVersion.Count == 0)
					throw new System.ApplicationException("CodingSchemeVersion is empty");
				return m_CodingSchemeVersion[0];
			}
			// CodeMeaning
			private LO m_CodeMeaning;
			/// <whatsthis>
			/// Gets reference to CodeMeaning property buffer for fast access.
			/// </whatsthis>
			public LO CodeMeaning { get { return m_CodeMeaning; } }

			public void Set_CodeMeaning(string value)
			{
				m_CodeMeaning.Empty();
				m_CodeMeaning.Count = 1;
				m_CodeMeaning[0] = value;
			}

			public string GetFirst_CodeMeaning(string defaultValue)
			{
				if (m_CodeMeaning.Count == 0) return defaultValue;
				return m_CodeMeaning[0];
			}

			public string GetFirst_CodeMeaning()
			{
				if (m_CodeMeaning.Count == 0)
					throw new System.ApplicationException("CodeMeaning is empty");
				return m_CodeMeaning[0];
			}
			// ContextIdentifier
			private CS m_ContextIdentifier;
			/// <whatsthis>
			/// Gets reference to ContextIdentifier property buffer for fast access.
			/// </whatsthis>
			public CS ContextIdentifier { get { return m_ContextIdentifier; } }

			public void Set_ContextIdentifier(string value)
			{
				m_ContextIdentifier.Empty();
				m_ContextIdentifier.Count = 1;
				m_ContextIdentifier[0] = value;
			}

			public string GetFirst_ContextIdentifier(string defaultValue)
			{
				if (m_ContextIdentifier.Count == 0) return defaultValue;
				return m_ContextIdentifier[0];
			}

			public string GetFirst_ContextIdentifier()
			{
				if (m_ContextIdentifier.Count == 0)
					throw new System.ApplicationException("ContextIdentifier is empty");
				return m_ContextIdentifier[0];
			}
			// MappingResource
			private CS m_MappingResource;
			/// <whatsthis>
			/// Gets reference to MappingResource property buffer for fast access.
			/// </whatsthis>
			public CS MappingResource { get { return m_MappingResource; } }

			public void Set_MappingResource(string value)
			{
				m_MappingResource.Empty();
				m_MappingResource.Count = 1;
				m_MappingResource[0] = value;
			}

			public string GetFirst_MappingResource(string defaultValue)
			{
				if (m_MappingResource.Count == 0) return defaultValue;
				return m_MappingResource[0];
			}

			public string GetFirst_MappingResource()
			{
				if (m_MappingResource.Count == 0)
					throw new System.ApplicationException("MappingResource is empty");
				return m_MappingResource[0];
			}
			// ContextGroupVersion
			private DT m_ContextGroupVersion;
			/// <whatsthis>
			/// Gets reference to ContextGroupVersion property buffer for fast access.
			/// </whatsthis>
			public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }

			/// <summary>
			/// This and the other DT buffer take DicomDateTime rather than string, but follow the
			/// same single-value replace as the string setters.
			/// </summary>
			public void Set_ContextGroupVersion(DicomDateTime value)
			{
				m_ContextGroupVersion.Empty();
				m_ContextGroupVersion.Count = 1;
				m_ContextGroupVersion[0] = value;
			}

			/// <summary>
			/// Returns defaultValue unchanged when no date-time is stored; otherwise returns the
			/// first stored value.
			/// </summary>
			public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
			{
				if (m_ContextGroupVersion.Count == 0) return defaultValue;
				return m_ContextGroupVersion[0];
			}

			public DicomDateTime GetFirst_ContextGroupVersion()
			{
				if (m_ContextGroupVersion.Count == 0)
					throw new System.ApplicationException("ContextGroupVersion is empty");
				return m_ContextGroupVersion[0];
			}
			// ContextGroupExtensionFlag
			private CS m_ContextGroupExtensionFlag;
			/// <whatsthis>
			/// Gets reference to ContextGroupExtensionFlag property buffer for fast access.
			/// </whatsthis>
			public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }

			public void Set_ContextGroupExtensionFlag(string value)
			{
				m_ContextGroupExtensionFlag.Empty();
				m_ContextGroupExtensionFlag.Count = 1;
				m_ContextGroupExtensionFlag[0] = value;
			}

			public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
			{
				if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
				return m_ContextGroupExtensionFlag[0];
			}

			public string GetFirst_ContextGroupExtensionFlag()
			{
				if (m_ContextGroupExtensionFlag.Count == 0)
					throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
				return m_ContextGroupExtensionFlag[0];
			}
			// ContextGroupLocalVersion
			private DT m_ContextGroupLocalVersion;
			/// <whatsthis>
			/// Gets reference to ContextGroupLocalVersion property buffer for fast access.
			/// </whatsthis>
			public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }

			public void Set_ContextGroupLocalVersion(DicomDateTime value)
			{
				m_ContextGroupLocalVersion.Empty();
				m_ContextGroupLocalVersion.Count = 1;
				m_ContextGroupLocalVersion[0] = value;
			}

			public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
			{
				if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
				return m_ContextGroupLocalVersion[0];
			}

			public DicomDateTime GetFirst_ContextGroupLocalVersion()
			{
				if (m_ContextGroupLocalVersion.Count == 0)
					throw new System.ApplicationException("ContextGroupLocalVersion is empty");
				return m_ContextGroupLocalVersion[0];
			}
			// ContextGroupExtensionCreatorUID
			private UI m_ContextGroupExtensionCreatorUID;
			/// <whatsthis>
			/// Gets reference to ContextGroupExtensionCreatorUID property buffer for fast access.
			/// </whatsthis>
			public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }

			public void Set_ContextGroupExtensionCreatorUID(string value)
			{
				m_ContextGroupExtensionCreatorUID.Empty();
				m_ContextGroupExtensionCreatorUID.Count = 1;
				m_ContextGroupExtensionCreatorUID[0] = value;
			}

			public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
			{
				if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
				return m_ContextGroupExtensionCreatorUID[0];
			}

			public string GetFirst_ContextGroupExtensionCreatorUID()
			{
				if (m_ContextGroupExtensionCreatorUID.Count == 0)
					throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
				return m_ContextGroupExtensionCreatorUID[0];
			}
			#endregion
			//---
			public Item() { Create(); }
			/// <summary>
			/// Each buffer gets its own tag and starts as Optional. With Optional and no values,
			/// DoWrite leaves the element out until a value is set.
			/// </summary>
			private void Create()
			{
				// CodeValue
				m_CodeValue = new SH((DicomTag)0x00080100);
				m_CodeValue.Mandatory = Mandatories.Optional;
				// CodingSchemeDesignator
				m_CodingSchemeDesignator = new SH((DicomTag)0x00080102);
				m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
				// CodingSchemeVersion
				m_CodingSchemeVersion = new SH((DicomTag)0x00080103);
				m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
				// CodeMeaning
				m_CodeMeaning = new LO((DicomTag)0x00080104);
				m_CodeMeaning.Mandatory = Mandatories.Optional;
				// ContextIdentifier
				m_ContextIdentifier = new CS((DicomTag)0x0008010F);
				m_ContextIdentifier.Mandatory = Mandatories.Optional;
				// MappingResource
				m_MappingResource = new CS((DicomTag)0x00080105);
				m_MappingResource.Mandatory = Mandatories.Optional;
				// ContextGroupVersion
				m_ContextGroupVersion = new DT((DicomTag)0x00080106);
				m_ContextGroupVersion.Mandatory = Mandatories.Optional;
				// ContextGroupExtensionFlag
				m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010B);
				m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
				// ContextGroupLocalVersion
				m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107);
				m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
				// ContextGroupExtensionCreatorUID
				m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010D);
				m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
			}
			/// <summary>
			/// AddItem appends a new item to outputSq, which DoWrite then fills. Each call adds one
			/// item, so Collection.Write keeps the list order in the output.
			/// </summary>
			public void Write(SQ outputSq)
			{
				Sequence itemMsg = (Sequence)outputSq.AddItem();
				DoWrite(itemMsg);
			}
			//---
			public string Dump(string margin)
			{
				return "Unimplemented";
			}
			/// <summary>
			/// Each of the ten buffers in to is replaced by a Copy of this item's buffer, so to's
			/// earlier buffers are discarded. The same to is returned, which lets Copy return the
			/// filled new Item directly.
			/// </summary>
			public Item CopyTo(Item to)
			{
				// CodeValue
				to.m_CodeValue = (SH)m_CodeValue.Copy();
				// CodingSchemeDesignator
				to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
				// CodingSchemeVersion
				to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
				// CodeMeaning
				to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();
				// ContextIdentifier
				to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();
				// MappingResource
				to.m_MappingResource = (CS)m_MappingResource.Copy();
				// ContextGroupVersion
				to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();
				// ContextGroupExtensionFlag
				to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();
				// ContextGroupLocalVersion
				to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();
				// ContextGroupExtensionCreatorUID
				to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
				return to;
			}

			/// <summary>
			/// The return type is object, so callers that need an Item must cast it;
			/// Collection.CopyTo stores the result in its ArrayList without a cast.
			/// </summary>
			public object Copy()
			{
				return CopyTo(new Item());
			}

			/// <summary>
			/// Each buffer follows the same three rules. DontSend is never written, ReqEmpty is
			/// written even with no values, and any other setting is written only when Count &gt;
			/// 0. For example, a fresh Optional CodeValue is skipped, but after Set_CodeValue("X")
			/// it is added. Replace overwrites an element with the same tag already in outputMsg.
			/// </summary>
			public void DoWrite(Sequence outputMsg)
			{
				// CodeValue
				if (m_CodeValue.Mandatory != Mandatories.DontSend)
				{
					if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
						outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
				// CodingSchemeDesignator
				if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
				{
					if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
						outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
				// CodingSchemeVersion
				if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
				{
					if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
						outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
				// CodeMeaning
				if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
				{
					if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
						outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
				// ContextIdentifier
				if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
				{
					if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
						outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
				// MappingResource
				if (m_MappingResource.Mandatory != Mandatories.DontSend)
				{
					if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
						outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
				// ContextGroupVersion
				if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
				{
					if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
						outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
				// ContextGroupExtensionFlag
				if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
				{
					if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
						outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
				// ContextGroupLocalVersion
				if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
				{
					if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
						outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
				// ContextGroupExtensionCreatorUID
				if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
				{
					if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
						outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
			/// <summary>
			/// Only the element half of each tag is compared because Read already chose group
			/// 0x0008. Element numbers with no case here are skipped without error.
			/// </summary>
			private void ReadGroup0008(Group group)
			{
				foreach (DataElementBase dataElement in group)
				{
					// Element 0x0100 here is the same tag that Create gives m_CodeValue as
					// 0x00080100, and likewise for the other cases.
					uint tag = dataElement.Tag.Element;

					switch(tag)
					{
						case 0x0100 :
							// CodeValue
							{
								// The allowed list holds only the type the buffer was created
								// with, and is handed to SetDataElement to check the incoming
								// element against.
								Type[] allowed =
								{
									typeof(SH)
								};
								// The field is passed by ref so that SetDataElement can assign the
								// buffer itself, not only its contents.
								SetDataElement(ref m_CodeValue, dataElement, allowed);
							}
							break;
						case 0x0102 :
							// CodingSchemeDesignator
							{
								Type[] allowed =
								{
									typeof(SH)
								};
								SetDataElement(ref m_CodingSchemeDesignator, dataElement, allowed);
							}
							break;
						case 0x0103 :
							// CodingSchemeVersion
							{
								Type[] allowed =
								{
									typeof(SH)
								};
								SetDataElement(ref m_CodingSchemeVersion, dataElement, allowed);
							}
							break;
						case 0x0104 :
							// CodeMeaning
							{
								Type[] allowed =
								{
									typeof(LO)
								};
								SetDataElement(ref m_CodeMeaning, dataElement, allowed);
							}
							break;
						case 0x010F :
							// ContextIdentifier
							{
								Type[] allowed =
								{
									typeof(CS)
								};
								SetDataElement(ref m_ContextIdentifier, dataElement, allowed);
							}
							break;
						// Case order does not matter to the switch; each element number maps to
						// exactly one buffer.
						case 0x0105 :
							// MappingResource
							{
								Type[] allowed =
								{
									typeof(CS)
								};
								SetDataElement(ref m_MappingResource, dataElement, allowed);
							}
							break;
						case 0x0106 :
							// ContextGroupVersion
							{
								Type[] allowed =
								{
									typeof(DT)
								};
								SetDataElement(ref m_ContextGroupVersion, dataElement, allowed);
							}
							break;
						case 0x010B :
							// ContextGroupExtensionFlag
							{
								Type[] allowed =
								{
									typeof(CS)
								};
								SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, allowed);
							}
							break;
						case 0x0107 :
							// ContextGroupLocalVersion
							{
								Type[] allowed =
								{
									typeof(DT)
								};
								SetDataElement(ref m_ContextGroupLocalVersion, dataElement, allowed);
							}
							break;
						case 0x010D :
							// ContextGroupExtensionCreatorUID
							{
								Type[] allowed =
								{
									typeof(UI)
								};
								SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, allowed);
							}
							break;
					}
				}
			}

			/// <summary>
			/// Groups other than 0x0008 are ignored. Buffers are not reset first, so an attribute
			/// missing from inputMsg keeps whatever value it held before the call.
			/// </summary>
			public void Read(Sequence inputMsg)
			{
				foreach (Group group in inputMsg)
				{
					ushort groupNumber = group.GroupNumber;

					// Only one case exists, so an item carrying no group 0x0008 leaves every
					// buffer untouched.
					switch (groupNumber)
					{
						case 0x0008 :
							ReadGroup0008(group);
							break;
					}
				}
			}
			/// <summary>
			/// Calls ValidateCount on all ten buffers in turn, and any reaction to a bad count
			/// comes from that method. Collection.Validate reaches this once for every stored item.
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
	}
}

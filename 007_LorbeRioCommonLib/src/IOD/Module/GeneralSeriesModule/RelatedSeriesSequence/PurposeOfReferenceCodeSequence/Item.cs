/*
 * Holds the ten coded-entry data elements of one sequence item, each created empty and marked
 * Optional when the Item is constructed. Read scans the item's dataset for group 0x0008 and, for
 * each recognised element number, passes the matching field by ref to SetDataElement. Write asks
 * an SQ for a new item dataset, and DoWrite adds to it only the elements that have values or are
 * marked ReqEmpty. Each Set_ method replaces an element's values with exactly one value. Each
 * GetFirst_ pair reads the first value and, when the element is empty, either returns the caller's
 * default or throws. Copy builds a new Item and overwrites every field with copies.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RelatedSeriesSequence.PurposeOfReferenceCodeSequence
{
	public class Item : ItemBase
	{
		#region Private Properties

		/// <summary>
		/// Each field is a data element object whose Mandatory setting and value count together
		/// decide whether DoWrite emits it. Create assigns all of them during construction.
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

        #endregion

		#region Public Methods
		/// <summary>
		/// Returns the live element, not a copy. Values or a Mandatory setting changed through it
		/// are exactly what DoWrite later sends.
		/// </summary>
		public SH CodeValue
        {
            get
            {
                return m_CodeValue;
            }
        }

		/// <summary>
		/// Empties the element, sets its count to one and stores the value at index 0. An element
		/// that held two values ends up holding only this one.
		/// </summary>
		public void  Set_CodeValue(System.String value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }

		/// <summary>
		/// Returns defaultValue only when the element has no values; otherwise it returns the first
		/// of possibly several values. For example, an empty element with default "unknown" gives
		/// "unknown".
		/// </summary>
		public System.String GetFirst_CodeValue(System.String defaultValue)
        {
            if (m_CodeValue.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeValue[0];
		}

		/// <summary>
		/// Variant for callers that need a value: an empty element raises ApplicationException
		/// naming the field instead of returning a default.
		/// </summary>
		public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
            {
                throw new System.ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0];
		}

		public SH CodingSchemeDesignator
        {
            get
            {
                return m_CodingSchemeDesignator;
            }
        }

		/// <summary>
		/// Same single-value replacement as Set_CodeValue, so GetFirst_CodingSchemeDesignator()
		/// will not report the element as empty after this call.
		/// </summary>
		public void  Set_CodingSchemeDesignator(System.String value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }

		public System.String GetFirst_CodingSchemeDesignator(System.String defaultValue)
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

		public SH CodingSchemeVersion
        {
            get
            {
                return m_CodingSchemeVersion;
            }
        }

		/// <summary>
		/// Same single-value replacement, applied to the version element. The designator and
		/// version are separate elements, so setting one leaves the other unchanged.
		/// </summary>
		public void  Set_CodingSchemeVersion(System.String value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }

		public System.String GetFirst_CodingSchemeVersion(System.String defaultValue)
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
		/// This is an LO element rather than SH; its accessors otherwise behave like CodeValue's.
		/// </summary>
		public LO CodeMeaning
        {
            get
            {
                return m_CodeMeaning;
            }
        }

		public void  Set_CodeMeaning(System.String value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }

		public System.String GetFirst_CodeMeaning(System.String defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeMeaning[0];
		}

		public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
            {
                throw new System.ApplicationException("CodeMeaning is empty");
            }
            return m_CodeMeaning[0];
		}

		public CS ContextIdentifier
        {
            get
            {
                return m_ContextIdentifier;
            }
        }

		/// <summary>
		/// This is a CS element holding a string; setting it replaces any values read earlier by
		/// Read.
		/// </summary>
		public void  Set_ContextIdentifier(System.String value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }

		public System.String GetFirst_ContextIdentifier(System.String defaultValue)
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

		public CS MappingResource
        {
            get
            {
                return m_MappingResource;
            }
        }

		/// <summary>
		/// Same replace-with-one-value rule as the other CS setters.
		/// </summary>
		public void  Set_MappingResource(System.String value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }

		public System.String GetFirst_MappingResource(System.String defaultValue)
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
		/// This is a DT element, so its setter and GetFirst methods take and return DicomDateTime
		/// objects rather than strings.
		/// </summary>
		public DT ContextGroupVersion
        {
            get
            {
                return m_ContextGroupVersion;
            }
        }

		public void  Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }

		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];
		}

		public CS ContextGroupExtensionFlag
        {
            get
            {
                return m_ContextGroupExtensionFlag;
            }
        }

		/// <summary>
		/// Stores the flag as a plain string in a CS element.
		/// </summary>
		public void  Set_ContextGroupExtensionFlag(System.String value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }

		public System.String GetFirst_ContextGroupExtensionFlag(System.String defaultValue)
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

		public DT ContextGroupLocalVersion
        {
            get
            {
                return m_ContextGroupLocalVersion;
            }
        }

		/// <summary>
		/// Like Set_ContextGroupVersion, this stores a DicomDateTime. The two DT fields are
		/// independent elements.
		/// </summary>
		public void  Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }

		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// This is a UI element holding a string value. Under the Optional default from Create, it
		/// is written only after a value is set or read.
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
        {
            get
            {
                return m_ContextGroupExtensionCreatorUID;
            }
        }

		public void  Set_ContextGroupExtensionCreatorUID(System.String value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }

		public System.String GetFirst_ContextGroupExtensionCreatorUID(System.String defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionCreatorUID[0];
		}

		public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0];
		}
        /// <summary> 
        /// 	<para>Constructor</para>
        /// </summary>
        public Item()
        {
            // Create Data Element
            Create();
        }

		/// <summary>
		/// Builds a new element for each field with its tag and marks each one Optional. An empty
		/// element therefore stays out of DoWrite's output until a value is stored or Mandatory is
		/// changed through the property.
		/// </summary>
		private void  Create()
        {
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
            return ;
		}

		/// <summary>
		/// Asks the SQ for a new item dataset and fills it through DoWrite, so each call adds one
		/// more item to outputSq.
		/// </summary>
		public void  Write(SQ outputSq)
        {
            Sequence sequence = outputSq.AddItem();
            DoWrite(sequence);
            return;
		}

		public string Dump(string margin)
        {
            return "Unimplemented";
		}

		/// <summary>
		/// Replaces each of the target's ten fields with that element's Copy result, dropping the
		/// elements the target's constructor made. Returns the target so Copy can pass it on.
		/// </summary>
		public Item CopyTo(Item to)
        {
            to.m_CodeValue = (SH) m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (SH) m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (SH) m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (LO) m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (CS) m_ContextIdentifier.Copy();
            to.m_MappingResource = (CS) m_MappingResource.Copy();
            to.m_ContextGroupVersion = (DT) m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (CS) m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (DT) m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (UI) m_ContextGroupExtensionCreatorUID.Copy();

            return to;
		}

		/// <summary>
		/// Returns object rather than Item, so callers must cast. Collection.CopyTo adds the result
		/// straight into its ArrayList.
		/// </summary>
		public System.Object Copy()
        {
            return CopyTo(new Item());
        }
		#endregion

		#region Internal Methods
		/// <summary>
		/// Applies the same two-step test to every field, in declaration order. A DontSend element
		/// is skipped entirely. Otherwise the element is added when it is ReqEmpty, even with no
		/// values, or when it holds at least one value. For example, an empty Optional element is
		/// omitted, while an empty ReqEmpty element is added with no value.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
        {
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
                {
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
                {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
                {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
                {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
        }

		/// <summary>
		/// Matches on element number only, because Read has already restricted the group to 0x0008.
		/// Each case passes the field by ref to SetDataElement along with a one-entry array naming
		/// the element class it expects. Elements with any other number are skipped without error.
		/// </summary>
		private void  ReadGroup0008(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0100:
                        Type[] typeArray1 = new Type[] { typeof(SH) };
                        SetDataElement(ref m_CodeValue, dataElement, typeArray1);
                        break;

                    case 0x0102:
                        Type[] typeArray2 = new Type[] { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeDesignator, dataElement, typeArray2);
                        break;

                    case 0x0103:
                        Type[] typeArray3 = new Type[] { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeVersion, dataElement, typeArray3);
                        break;

                    case 0x0104:
                        Type[] typeArray4 = new Type[] { typeof(LO) };
                        SetDataElement(ref m_CodeMeaning, dataElement, typeArray4);
                        break;

                    // The cases are not in numeric order (0x010F comes before 0x0105), so when
                    // editing, keep each number paired with its field rather than relying on
                    // position.
                    case 0x010F:
                        Type[] typeArray5 = new Type[] { typeof(CS) };
                        SetDataElement(ref m_ContextIdentifier, dataElement, typeArray5);
                        break;

                    case 0x0105:
                        Type[] typeArray6 = new Type[] { typeof(CS) };
                        SetDataElement(ref m_MappingResource, dataElement, typeArray6);
                        break;

                    case 0x0106:
                        Type[] typeArray7 = new Type[] { typeof(DT) };
                        SetDataElement(ref m_ContextGroupVersion, dataElement, typeArray7);
                        break;

                    case 0x010B:
                        Type[] typeArray8 = new Type[] { typeof(CS) };
                        SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, typeArray8);
                        break;

                    case 0x0107:
                        Type[] typeArray9 = new Type[] { typeof(DT) };
                        SetDataElement(ref m_ContextGroupLocalVersion, dataElement, typeArray9);
                        break;

                    case 0x010D:
                        Type[] typeArray10 = new Type[] { typeof(UI) };
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, typeArray10);
                        break;

                }
            }
            return ;
		}

		/// <summary>
		/// Only group 0x0008 is read, and other groups are ignored. Fields whose tags are absent
		/// keep what they already held. Reading into a used Item therefore mixes old and new
		/// values, while a fresh Item keeps its empty Optional elements.
		/// </summary>
		public void  Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(group);
                        break;

                }
            }
            return ;
		}

		/// <summary>
		/// Calls ValidateCount on each field in declaration order. The item adds no check of its
		/// own beyond these.
		/// </summary>
		public void  Validate()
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
            return ;
		}
        #endregion
    }
}

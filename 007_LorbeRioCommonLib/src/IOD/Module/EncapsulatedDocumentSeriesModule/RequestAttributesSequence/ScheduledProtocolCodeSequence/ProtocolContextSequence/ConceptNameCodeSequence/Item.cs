using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence
{
    /// <summary>
    /// One coded entry of ten group 0008 elements; every field is built in the constructor, so the
    /// properties and setters never see null unless Read replaces a field.
    /// </summary>
    public class Item : ItemBase
    {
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

		/// <summary>
		/// Element is Type 1 key in a Type 1 sequence<br />
		/// <br />
		/// From KOS Template TID 7008 v41-2015-12-11-MeasurementReportKeywords:<br />
		/// From Concept Name Code Sequence v79-2015-08-31-CtxGrp EV (121181, DCM, "KOS"):<br />
		/// Type 1; Baseline value; Code Variation<br />
		/// Code Meaning: <br />
		/// Coding Scheme Designator: DCM<br />
		/// Definition<br />
		/// Key Object Description
		/// </summary>
		public SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}

		/// <summary>
		/// Set the first value (item 0) in the heterogenous multiplicity data element m_CodeValue
		/// </summary>
		/// <param name="value">The first string value</param>
		public void Set_CodeValue(string value)
		{
			// Empty and then Count = 1 leave exactly one value, so any extra values from an
			// earlier Read are dropped; e.g. three values become one.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_CodeValue
		/// </summary>
		/// <param name="defaultValue">
		/// <br />
		/// The value to be returned if the heterogenous multiplicity data element is empty or missing.
		/// <br />
		/// </param>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// Returns the caller's default instead of throwing when no value is held.
			if (m_CodeValue.Count==0)
			{
				return (defaultValue);
			} else
			{
				return (m_CodeValue[0]);
			}
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_CodeValue
		/// </summary>
		public string GetFirst_CodeValue()
		{
			// This overload throws when no value is held; use the one taking a default to avoid
			// that.
			if (m_CodeValue.Count==0)
			{
				throw new ApplicationException("CodeValue is empty");
			} else
			{
				return (m_CodeValue[0]);
			}
		}		

		/// <summary>
		/// Element is Type 1 key in a Type 1 sequence<br />
		/// <br />
		/// From KOS Template TID 7008 v41-2015-12-11-MeasurementReportKeywords:<br />
		/// From Concept Name Code Sequence v79-2015-08-31-CtxGrp EV (121181, DCM, "KOS"):<br />
		/// Type 1; Baseline value; Code Variation<br />
		/// Code Meaning: <br />
		/// Coding Scheme Designator: DCM<br />
		/// Definition<br />
		/// Key Object Description
		/// </summary>
		public SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
		}

		/// <summary>
		/// Set the first value (item 0) in the heterogenous multiplicity data element m_CodingSchemeDesignator
		/// </summary>
		/// <param name="value">The first string value</param>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_CodingSchemeDesignator
		/// </summary>
		/// <param name="defaultValue">
		/// <br />
		/// The value to be returned if the heterogenous multiplicity data element is empty or missing.
		/// <br />
		/// </param>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count==0)
			{
				return (defaultValue);
			} else
			{
				return (m_CodingSchemeDesignator[0]);
			}
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_CodingSchemeDesignator
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count==0)
			{
				throw new ApplicationException("CodingSchemeDesignator is empty");
			} else
			{
				return (m_CodingSchemeDesignator[0]);
			}
		}		

		/// <summary>
		/// Element is Required in a Type 1 sequence if the Version of the Coding Scheme designated by Coding Scheme Designator (0008,0102) is known and meaningful; may be present otherwise<br />
		/// <br />
		/// From KOS Template TID 7008 v41-2015-12-11-MeasurementReportKeywords:<br />
		/// From Concept Name Code Sequence v79-2015-08-31-CtxGrp EV (121181, DCM, "KOS"):<br />
		/// Type 1; Baseline value; Code Variation<br />
		/// Code Meaning: <br />
		/// Coding Scheme Designator: DCM<br />
		/// Definition<br />
		/// Key Object Description
		/// </summary>
		public SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
		}

		/// <summary>
		/// Set the first value (item 0) in the heterogenous multiplicity data element m_CodingSchemeVersion
		/// </summary>
		/// <param name="value">The first string value</param>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_CodingSchemeVersion
		/// </summary>
		/// <param name="defaultValue">
		/// <br />
		/// The value to be returned if the heterogenous multiplicity data element is empty or missing.
		/// <br />
		/// </param>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count==0)
			{
				return (defaultValue);
			} else
			{
				return (m_CodingSchemeVersion[0]);
			}
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_CodingSchemeVersion
		/// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count==0)
			{
				throw new ApplicationException("CodingSchemeVersion is empty");
			} else
			{
				return (m_CodingSchemeVersion[0]);
			}
		}		

		/// <summary>
		/// Element is Type 1 key in a Type 1 sequence<br />
		/// <br />
		/// From KOS Template TID 7008 v41-2015-12-11-MeasurementReportKeywords:<br />
		/// Type 1; Baseline value; Code Variation<br />
		/// Code Meaning: <br />
		/// Coding Scheme Designator: <br />
		/// Definition<br />
		/// Key Object Description<br />
		/// Template: TID 7008 v41-2015-12-11-MeasurementReportKeywords
		/// </summary>
		public LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
		}

		/// <summary>
		/// Set the first value (item 0) in the heterogenous multiplicity data element m_CodeMeaning
		/// </summary>
		/// <param name="value">The first string value</param>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_CodeMeaning
		/// </summary>
		/// <param name="defaultValue">
		/// <br />
		/// The value to be returned if the heterogenous multiplicity data element is empty or missing.
		/// <br />
		/// </param>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count==0)
			{
				return (defaultValue);
			} else
			{
				return (m_CodeMeaning[0]);
			}
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_CodeMeaning
		/// </summary>
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count==0)
			{
				throw new ApplicationException("CodeMeaning is empty");
			} else
			{
				return (m_CodeMeaning[0]);
			}
		}		

		/// <summary>
		/// Element is Required in a Type 1 sequence if the Coding Scheme Designator (0008,0102) references a coding scheme external to the context group; may not be present otherwise<br />
		/// <br />
		/// From KOS Template TID 7008 v41-2015-12-11-MeasurementReportKeywords:<br />
		/// From Concept Name Code Sequence v79-2015-08-31-CtxGrp EV (121181, DCM, "KOS"):<br />
		/// Type 1; Baseline value; Code Variation<br />
		/// Code Meaning: <br />
		/// Coding Scheme Designator: DCM<br />
		/// Definition<br />
		/// Key Object Description
		/// </summary>
		public CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
		}

		/// <summary>
		/// Set the first value (item 0) in the heterogenous multiplicity data element m_ContextIdentifier
		/// </summary>
		/// <param name="value">The first string value</param>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_ContextIdentifier
		/// </summary>
		/// <param name="defaultValue">
		/// <br />
		/// The value to be returned if the heterogenous multiplicity data element is empty or missing.
		/// <br />
		/// </param>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count==0)
			{
				return (defaultValue);
			} else
			{
				return (m_ContextIdentifier[0]);
			}
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_ContextIdentifier
		/// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count==0)
			{
				throw new ApplicationException("ContextIdentifier is empty");
			} else
			{
				return (m_ContextIdentifier[0]);
			}
		}		

		/// <summary>
		/// Element is Required in a Type 1 sequence if the Coding Scheme Designator (0008,0102) references a coding scheme external to the context group; may not be present otherwise<br />
		/// <br />
		/// From KOS Template TID 7008 v41-2015-12-11-MeasurementReportKeywords:<br />
		/// From Concept Name Code Sequence v79-2015-08-31-CtxGrp EV (121181, DCM, "KOS"):<br />
		/// Type 1; Baseline value; Code Variation<br />
		/// Code Meaning: <br />
		/// Coding Scheme Designator: DCM<br />
		/// Definition<br />
		/// Key Object Description
		/// </summary>
		public CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}
		}

		/// <summary>
		/// Set the first value (item 0) in the heterogenous multiplicity data element m_MappingResource
		/// </summary>
		/// <param name="value">The first string value</param>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_MappingResource
		/// </summary>
		/// <param name="defaultValue">
		/// <br />
		/// The value to be returned if the heterogenous multiplicity data element is empty or missing.
		/// <br />
		/// </param>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count==0)
			{
				return (defaultValue);
			} else
			{
				return (m_MappingResource[0]);
			}
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_MappingResource
		/// </summary>
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count==0)
			{
				throw new ApplicationException("MappingResource is empty");
			} else
			{
				return (m_MappingResource[0]);
			}
		}		

		/// <summary>
		/// Element is Required in a Type 1 sequence if the Coding Scheme Designator (0008,0102) references a coding scheme external to the context group; may not be present otherwise<br />
		/// <br />
		/// From KOS Template TID 7008 v41-2015-12-11-MeasurementReportKeywords:<br />
		/// From Concept Name Code Sequence v79-2015-08-31-CtxGrp EV (121181, DCM, "KOS"):<br />
		/// Type 1; Baseline value; Code Variation<br />
		/// Code Meaning: <br />
		/// Coding Scheme Designator: DCM<br />
		/// Definition<br />
		/// Key Object Description
		/// </summary>
		public DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Set the first value (item 0) in the homogenous multiplicity data element m_ContextGroupVersion
		/// </summary>
		/// <param name="value">The first Date value</param>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// Same single-value rule as the string setters, but stores a DicomDateTime in the DT
			// element.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// Gets the first (item 0) value of homogenous multiplicity data element m_ContextGroupVersion
		/// </summary>
		/// <param name="defaultValue">
		/// <br />
		/// The value to be returned if the heterogenous multiplicity data element is empty or missing.
		/// <br />
		/// </param>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			// Returns the caller's default DicomDateTime when the element holds no value.
			if (m_ContextGroupVersion.Count==0)
			{
				return (defaultValue);
			} else
			{
				return (m_ContextGroupVersion[0]);
			}
		}

		/// <summary>
		/// Gets the first (item 0) value of homogenous multiplicity data element m_ContextGroupVersion
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count==0)
			{
				throw new ApplicationException("ContextGroupVersion is empty");
			} else
			{
				return (m_ContextGroupVersion[0]);
			}
		}		

		/// <summary>
		/// Element is Type 3 key in a Type 1 sequence<br />
		/// <br />
		/// From KOS Template TID 7008 v41-2015-12-11-MeasurementReportKeywords:<br />
		/// CID 42 v79-2015-08-31-CtxGrp (1=Extended Context Group, 2=No Further Context Group);<br />
		/// From Concept Name Code Sequence v79-2015-08-31-CtxGrp EV (121181, DCM, "KOS"):<br />
		/// Type 1; Baseline value; Code Variation<br />
		/// Code Meaning: <br />
		/// Coding Scheme Designator: DCM<br />
		/// Definition<br />
		/// Key Object Description
		/// </summary>
		public CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}

		/// <summary>
		/// Set the first value (item 0) in the heterogenous multiplicity data element m_ContextGroupExtensionFlag
		/// </summary>
		/// <param name="value">The first string value</param>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_ContextGroupExtensionFlag
		/// </summary>
		/// <param name="defaultValue">
		/// <br />
		/// The value to be returned if the heterogenous multiplicity data element is empty or missing.
		/// <br />
		/// </param>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count==0)
			{
				return (defaultValue);
			} else
			{
				return (m_ContextGroupExtensionFlag[0]);
			}
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_ContextGroupExtensionFlag
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count==0)
			{
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			} else
			{
				return (m_ContextGroupExtensionFlag[0]);
			}
		}		

		/// <summary>
		/// Element is Type 3 key in a Type 1 sequence<br />
		/// (empty code 3)<br />
		/// <br />
		/// From KOS Template TID 7008 v41-2015-12-11-MeasurementReportKeywords:<br />
		/// From Concept Name Code Sequence v79-2015-08-31-CtxGrp EV (121181, DCM, "KOS"):<br />
		/// Type 1; Baseline value; Code Variation<br />
		/// Code Meaning: <br />
		/// Coding Scheme Designator: DCM<br />
		/// Definition<br />
		/// Key Object Description
		/// </summary>
		public DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}

		/// <summary>
		/// Set the first value (item 0) in the homogenous multiplicity data element m_ContextGroupLocalVersion
		/// </summary>
		/// <param name="value">The first Date value</param>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		/// <summary>
		/// Gets the first (item 0) value of homogenous multiplicity data element m_ContextGroupLocalVersion
		/// </summary>
		/// <param name="defaultValue">
		/// <br />
		/// The value to be returned if the heterogenous multiplicity data element is empty or missing.
		/// <br />
		/// </param>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count==0)
			{
				return (defaultValue);
			} else
			{
				return (m_ContextGroupLocalVersion[0]);
			}
		}

		/// <summary>
		/// Gets the first (item 0) value of homogenous multiplicity data element m_ContextGroupLocalVersion
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count==0)
			{
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			} else
			{
				return (m_ContextGroupLocalVersion[0]);
			}
		}		

		/// <summary>
		/// Element is Required in a Type 1 sequence if the Coding Scheme Designator (0008,0102) references a coding scheme external to the context group; may not be present otherwise<br />
		/// (empty code 1C)<br />
		/// <br />
		/// From KOS Template TID 7008 v41-2015-12-11-MeasurementReportKeywords:<br />
		/// From Concept Name Code Sequence v79-2015-08-31-CtxGrp EV (121181, DCM, "KOS"):<br />
		/// Type 1; Baseline value; Code Variation<br />
		/// Code Meaning: <br />
		/// Coding Scheme Designator: DCM<br />
		/// Definition<br />
		/// Key Object Description
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}

		/// <summary>
		/// Set the first value (item 0) in the heterogenous multiplicity data element m_ContextGroupExtensionCreatorUID
		/// </summary>
		/// <param name="value">The first string value</param>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_ContextGroupExtensionCreatorUID
		/// </summary>
		/// <param name="defaultValue">
		/// <br />
		/// The value to be returned if the heterogenous multiplicity data element is empty or missing.
		/// <br />
		/// </param>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count==0)
			{
				return (defaultValue);
			} else
			{
				return (m_ContextGroupExtensionCreatorUID[0]);
			}
		}

		/// <summary>
		/// Gets the first value (item 0) of the heterogenous multiplicity data element m_ContextGroupExtensionCreatorUID
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count==0)
			{
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			} else
			{
				return (m_ContextGroupExtensionCreatorUID[0]);
			}
		}		

		/// <summary>
		/// Create runs in the constructor, so a new Item has all ten fields, each holding no
		/// values.
		/// </summary>
		public Item() { Create(); }

		private void Create()
		{
			//  CodeValue element #0x00080100 Type 1 from KOS Template TID 7008 v41-2015-12-11-MeasurementReportKeywords.
			m_CodeValue = new SH(0x00080100);
			// Every field is set Optional, whatever Type its comment names, so DoWrite writes a
			// field only once it holds a value.
			m_CodeValue.Mandatory = Mandatories.Optional;

			//  CodingSchemeDesignator element #0x00080102 Type 1 from KOS Template TID 7008 v41-2015-12-11-MeasurementReportKeywords.
			m_CodingSchemeDesignator = new SH(0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			//  CodingSchemeVersion element #0x00080103 Type 1C.
			m_CodingSchemeVersion = new SH(0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			//  CodeMeaning element #0x00080104 Type 1 from KOS Template TID 7008 v41-2015-12-11-MeasurementReportKeywords.
			m_CodeMeaning = new LO(0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			//  ContextIdentifier element #0x0008010F Type 1C.
			m_ContextIdentifier = new CS(0x0008010F);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			//  MappingResource element #0x00080105 Type 1C.
			m_MappingResource = new CS(0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;

			//  ContextGroupVersion element #0x00080106 Type 1C.
			m_ContextGroupVersion = new DT(0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			//  ContextGroupExtensionFlag element #0x0008010B Type 3.
			m_ContextGroupExtensionFlag = new CS(0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			//  ContextGroupLocalVersion element #0x00080107 Type 1C.
			m_ContextGroupLocalVersion = new DT(0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			//  ContextGroupExtensionCreatorUID element #0x0008010d Type 1C.
			m_ContextGroupExtensionCreatorUID = new UI(0x0008010d);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

		}//endof: create()

		public void Write(SQ outputSq)
		{
			// Each call adds a new item to outputSq and fills it; calling Write twice gives two
			// items.
			Sequence subMsg = outputSq.AddItem();
			DoWrite(subMsg);
		}

		public string Dump(string margin)
		{
			// Returns a fixed string and ignores margin, so collection dumps show no field values.
			return ("Unimplemented");
		}

		public Item CopyTo(Item to)
		{
			// Replaces each field of "to" with a copy of this one's, including its Mandatory
			// setting as Copy keeps it; nothing of the old "to" fields is kept.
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

		public object Copy()
		{
			// Declared to return object, so callers cast the result to Item.
			return CopyTo(new Item());
		}

		public void DoWrite(Sequence outputMsg)
		{
			// DontSend skips the field entirely; otherwise it is written if it holds values, or
			// with no values when marked ReqEmpty.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					// Replace overwrites an element with the same tag already in outputMsg, so
					// writing twice into one item leaves a single copy.
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}//endif
			}//endif

			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}//endif
			}//endif

			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}//endif
			}//endif

			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}//endif
			}//endif

			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}//endif
			}//endif

			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}//endif
			}//endif

			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}//endif
			}//endif

			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}//endif
			}//endif

			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}//endif
			}//endif

			// The fields are written in this fixed order; the order does not follow tag numbers.
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || 					m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}//endif
			}//endif

		}//endof: doWrite

		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase de in group)
			{
				// Only the element number is matched here, since Read passes only group 0008 to
				// this method.
				ushort elemId = de.Tag.Element;
				switch (elemId)
				{
					case 0x0100:
					{
						Type[] ts= {typeof(SH)};
						// The type array lists the element class accepted for this tag;
						// SetDataElement replaces the field through ref, so whatever it stores
						// becomes the field.
						SetDataElement(ref m_CodeValue, de, ts);
						break;
					}
					case 0x0102:
					{
						Type[] ts= {typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator, de, ts);
						break;
					}
					case 0x0103:
					{
						Type[] ts= {typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion, de, ts);
						break;
					}
					case 0x0104:
					{
						Type[] ts= {typeof(LO)};
						SetDataElement(ref m_CodeMeaning, de, ts);
						break;
					}
					case 0x010F:
					{
						Type[] ts= {typeof(CS)};
						SetDataElement(ref m_ContextIdentifier, de, ts);
						break;
					}
					case 0x0105:
					{
						Type[] ts= {typeof(CS)};
						SetDataElement(ref m_MappingResource, de, ts);
						break;
					}
					case 0x0106:
					{
						Type[] ts= {typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion, de, ts);
						break;
					}
					case 0x010B:
					{
						Type[] ts= {typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, de, ts);
						break;
					}
					case 0x0107:
					{
						Type[] ts= {typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, de, ts);
						break;
					}
					case 0x010d:
					{
						Type[] ts= {typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, ts);
						break;
					}
					// Elements of group 0008 that are not among the ten tags are ignored and never
					// written back.
					default:
						break;
				}//endof: switch
			}//endof: for each DataElement
		}//end: readGroup
		
		/// <summary>
		/// Read does not clear the fields first, so a field missing from inputMsg keeps its earlier
		/// value.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			// Read all the data Elements in the Dataset Message
			foreach (Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch(groupNumber)
				{
				 case 0x0008:
				  ReadGroup0008(group);
				  break;

			// Groups other than 0008 are skipped.
			default: break;

				}//endof: switch groupNumber
			}	//endof:foreach
		}//endof:inputMsg

		public void Validate()
		{
			// Checks only how many values each field holds, field by field in this order.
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

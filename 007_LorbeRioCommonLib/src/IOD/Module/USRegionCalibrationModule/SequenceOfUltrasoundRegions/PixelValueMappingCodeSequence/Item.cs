/*
 * Holds one PixelValueMappingCodeSequence item as ten typed data elements and converts it to and
 * from a DICOM Sequence. The constructor calls Create, which builds every element with its tag and
 * Optional status, so every accessor can assume the fields exist. Read walks the input's groups
 * and hands group 0x0008 to ReadGroup0008, which matches element numbers to fields. Write adds a
 * new item to an SQ, and DoWrite fills it only with elements that have values or are marked
 * ReqEmpty. Set_ and GetFirst_ methods give single-value access on top of the multi-valued
 * elements.
 */
using System;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.USRegionCalibrationModule.SequenceOfUltrasoundRegions.PixelValueMappingCodeSequence
{
	/// <summary>
	/// Each attribute follows one pattern: a private element field, a read-only property returning
	/// it, a Set_ method and two GetFirst_ readers. Only the element class differs between
	/// attributes, and for the DT fields the value type differs too. SetDataElement is used but not
	/// declared in this class.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Assigned in Create and replaced as a whole by CopyTo, or through the ref argument passed
		/// to SetDataElement during Read.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH
				m_CodeValue;

		/// <summary>
		/// Returns the element held in the field so callers can inspect its Count and values. There
		/// is no setter, so the field changes only through Create, CopyTo and Read.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue
		{
			get 
			{
				return m_CodeValue;
			}
		}

		/// <summary>
		/// Discards any existing values and leaves a single one. For example, with values "A" and
		/// "B" present, Set_CodeValue("C") leaves just "C".
		/// </summary>
		public void Set_CodeValue (string value)
				{
					m_CodeValue.Empty();                                          
					m_CodeValue.Count = 1;
					m_CodeValue[0] = value;
				}

		/// <summary>
		/// Returns defaultValue when the element holds no values, so an attribute missing after
		/// Read can be handled without an exception. Otherwise only the first value is returned and
		/// any later ones are ignored.
		/// </summary>
		public string GetFirst_CodeValue (string defaultValue)
		{
		  if (m_CodeValue.Count == 0)
				{
					return defaultValue;
				}
				return m_CodeValue[0];
		}

		/// <summary>
		/// Same lookup, but an empty element raises ApplicationException naming the attribute, for
		/// callers that treat its absence as an error.
		/// </summary>
		public string GetFirst_CodeValue ()
		{
		  if (m_CodeValue.Count == 0)
				{
					throw new System.ApplicationException("CodeValue is empty");
				}
				return m_CodeValue[0];
		}


		private LorbeRio.Common.Lib.DataElement.SH
				m_CodingSchemeDesignator;

		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
		{
			get 
			{
				return m_CodingSchemeDesignator;
			}
		}

		public void Set_CodingSchemeDesignator (string value)
				{
					m_CodingSchemeDesignator.Empty();                                          
					m_CodingSchemeDesignator.Count = 1;
					m_CodingSchemeDesignator[0] = value;
				}

		public string GetFirst_CodingSchemeDesignator (string defaultValue)
		{
		  if (m_CodingSchemeDesignator.Count == 0)
				{
					return defaultValue;
				}
				return m_CodingSchemeDesignator[0];
		}

		public string GetFirst_CodingSchemeDesignator ()
		{
		  if (m_CodingSchemeDesignator.Count == 0)
				{
					throw new System.ApplicationException("CodingSchemeDesignator is empty");
				}
				return m_CodingSchemeDesignator[0];
		}


		private LorbeRio.Common.Lib.DataElement.SH
				m_CodingSchemeVersion;

		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
		{
			get 
			{
				return m_CodingSchemeVersion;
			}
		}

		public void Set_CodingSchemeVersion (string value)
				{
					m_CodingSchemeVersion.Empty();                                          
					m_CodingSchemeVersion.Count = 1;
					m_CodingSchemeVersion[0] = value;
				}

		public string GetFirst_CodingSchemeVersion (string defaultValue)
		{
		  if (m_CodingSchemeVersion.Count == 0)
				{
					return defaultValue;
				}
				return m_CodingSchemeVersion[0];
		}

		public string GetFirst_CodingSchemeVersion ()
		{
		  if (m_CodingSchemeVersion.Count == 0)
				{
					throw new System.ApplicationException("CodingSchemeVersion is empty");
				}
				return m_CodingSchemeVersion[0];
		}


		/// <summary>
		/// CodeMeaning is the only LO element; its accessors keep the same string-based pattern as
		/// the SH fields.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.LO
				m_CodeMeaning;

		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
		{
			get 
			{
				return m_CodeMeaning;
			}
		}

		public void Set_CodeMeaning (string value)
				{
					m_CodeMeaning.Empty();                                          
					m_CodeMeaning.Count = 1;
					m_CodeMeaning[0] = value;
				}

		public string GetFirst_CodeMeaning (string defaultValue)
		{
		  if (m_CodeMeaning.Count == 0)
				{
					return defaultValue;
				}
				return m_CodeMeaning[0];
		}

		public string GetFirst_CodeMeaning ()
		{
		  if (m_CodeMeaning.Count == 0)
				{
					throw new System.ApplicationException("CodeMeaning is empty");
				}
				return m_CodeMeaning[0];
		}


		/// <summary>
		/// CS is used for ContextIdentifier, MappingResource and ContextGroupExtensionFlag, all
		/// still handled as strings.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.CS
				m_ContextIdentifier;

		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
		{
			get 
			{
				return m_ContextIdentifier;
			}
		}

		public void Set_ContextIdentifier (string value)
				{
					m_ContextIdentifier.Empty();                                          
					m_ContextIdentifier.Count = 1;
					m_ContextIdentifier[0] = value;
				}

		public string GetFirst_ContextIdentifier (string defaultValue)
		{
		  if (m_ContextIdentifier.Count == 0)
				{
					return defaultValue;
				}
				return m_ContextIdentifier[0];
		}

		public string GetFirst_ContextIdentifier ()
		{
		  if (m_ContextIdentifier.Count == 0)
				{
					throw new System.ApplicationException("ContextIdentifier is empty");
				}
				return m_ContextIdentifier[0];
		}


		private LorbeRio.Common.Lib.DataElement.CS
				m_MappingResource;

		public LorbeRio.Common.Lib.DataElement.CS MappingResource
		{
			get 
			{
				return m_MappingResource;
			}
		}

		public void Set_MappingResource (string value)
				{
					m_MappingResource.Empty();                                          
					m_MappingResource.Count = 1;
					m_MappingResource[0] = value;
				}

		public string GetFirst_MappingResource (string defaultValue)
		{
		  if (m_MappingResource.Count == 0)
				{
					return defaultValue;
				}
				return m_MappingResource[0];
		}

		public string GetFirst_MappingResource ()
		{
		  if (m_MappingResource.Count == 0)
				{
					throw new System.ApplicationException("MappingResource is empty");
				}
				return m_MappingResource[0];
		}


		/// <summary>
		/// The two DT fields take and return DicomDateTime rather than string, so the default
		/// passed to their GetFirst_ readers must also be a DicomDateTime.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.DT
				m_ContextGroupVersion;

		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{
			get 
			{
				return m_ContextGroupVersion;
			}
		}

		public void Set_ContextGroupVersion (LorbeRio.Common.Lib.DataElement.DicomDateTime value)
				{
					m_ContextGroupVersion.Empty();                                          
					m_ContextGroupVersion.Count = 1;
					m_ContextGroupVersion[0] = value;
				}

		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion (LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
		  if (m_ContextGroupVersion.Count == 0)
				{
					return defaultValue;
				}
				return m_ContextGroupVersion[0];
		}

		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion ()
		{
		  if (m_ContextGroupVersion.Count == 0)
				{
					throw new System.ApplicationException("ContextGroupVersion is empty");
				}
				return m_ContextGroupVersion[0];
		}


		private LorbeRio.Common.Lib.DataElement.CS
				m_ContextGroupExtensionFlag;

		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
		{
			get 
			{
				return m_ContextGroupExtensionFlag;
			}
		}

		public void Set_ContextGroupExtensionFlag (string value)
				{
					m_ContextGroupExtensionFlag.Empty();                                          
					m_ContextGroupExtensionFlag.Count = 1;
					m_ContextGroupExtensionFlag[0] = value;
				}

		public string GetFirst_ContextGroupExtensionFlag (string defaultValue)
		{
		  if (m_ContextGroupExtensionFlag.Count == 0)
				{
					return defaultValue;
				}
				return m_ContextGroupExtensionFlag[0];
		}

		public string GetFirst_ContextGroupExtensionFlag ()
		{
		  if (m_ContextGroupExtensionFlag.Count == 0)
				{
					throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
				}
				return m_ContextGroupExtensionFlag[0];
		}


		private LorbeRio.Common.Lib.DataElement.DT
				m_ContextGroupLocalVersion;

		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get 
			{
				return m_ContextGroupLocalVersion;
			}
		}

		public void Set_ContextGroupLocalVersion (LorbeRio.Common.Lib.DataElement.DicomDateTime value)
				{
					m_ContextGroupLocalVersion.Empty();                                          
					m_ContextGroupLocalVersion.Count = 1;
					m_ContextGroupLocalVersion[0] = value;
				}

		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion (LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
		  if (m_ContextGroupLocalVersion.Count == 0)
				{
					return defaultValue;
				}
				return m_ContextGroupLocalVersion[0];
		}

		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion ()
		{
		  if (m_ContextGroupLocalVersion.Count == 0)
				{
					throw new System.ApplicationException("ContextGroupLocalVersion is empty");
				}
				return m_ContextGroupLocalVersion[0];
		}


		/// <summary>
		/// ContextGroupExtensionCreatorUID is the only UI element and keeps string values.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UI
				m_ContextGroupExtensionCreatorUID;

		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
		{
			get 
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}

		public void Set_ContextGroupExtensionCreatorUID (string value)
				{
					m_ContextGroupExtensionCreatorUID.Empty();                                          
					m_ContextGroupExtensionCreatorUID.Count = 1;
					m_ContextGroupExtensionCreatorUID[0] = value;
				}

		public string GetFirst_ContextGroupExtensionCreatorUID (string defaultValue)
		{
		  if (m_ContextGroupExtensionCreatorUID.Count == 0)
				{
					return defaultValue;
				}
				return m_ContextGroupExtensionCreatorUID[0];
		}

		public string GetFirst_ContextGroupExtensionCreatorUID ()
		{
		  if (m_ContextGroupExtensionCreatorUID.Count == 0)
				{
					throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
				}
				return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Create has to run here because every other member uses the element fields without null
		/// checks.
		/// </summary>
		public Item ()
		{
			Create ();
		}

		// Create
		private void Create ()
		{
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH ((DicomTag) 0x00080100u);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH ((DicomTag) 0x00080102u);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH ((DicomTag) 0x00080103u);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO ((DicomTag) 0x00080104u);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS ((DicomTag) 0x0008010Fu);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS ((DicomTag) 0x00080105u);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT ((DicomTag) 0x00080106u);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS ((DicomTag) 0x0008010Bu);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT ((DicomTag) 0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI ((DicomTag) 0x0008010Du);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		// Write sequence
		public void Write (SQ outputSq)
		{
			// The item is obtained from outputSq.AddItem before any element is checked, so it is
			// created even when DoWrite adds nothing. A fresh Item, with all ten elements empty
			// and Optional, is one such case.
			Sequence seq = outputSq.AddItem ();

			DoWrite (seq);
		}

        // Dump member to string
		public string Dump (string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces all ten element fields of to with each element's Copy, cast back to the field's
		/// class, and returns to. The elements to held before are dropped.
		/// </summary>
		public Item CopyTo (Item to)
		{
			to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH) m_CodeValue.Copy ();
			to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH) m_CodingSchemeDesignator.Copy ();
			to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH) m_CodingSchemeVersion.Copy ();
			to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO) m_CodeMeaning.Copy ();
			to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS) m_ContextIdentifier.Copy ();
			to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS) m_MappingResource.Copy ();
			to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT) m_ContextGroupVersion.Copy ();
			to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS) m_ContextGroupExtensionFlag.Copy ();
			to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT) m_ContextGroupLocalVersion.Copy ();
			to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI) m_ContextGroupExtensionCreatorUID.Copy ();
			return to;
		}

		/// <summary>
		/// Returns object, so the collection's CopyTo stores the result untyped and other callers
		/// must cast it to Item. The elements created by the new Item's constructor are all
		/// replaced by CopyTo.
		/// </summary>
		public object Copy ()
		{
			return CopyTo (new Item ());
		}

		/// <summary>
		/// Applies one rule per element in a fixed order. DontSend is never added, ReqEmpty is
		/// added even with no values, and any other status is added only when Count &gt; 0. For
		/// example, a fresh Item after only Set_CodeValue("X") and Set_CodingSchemeDesignator("Y")
		/// adds exactly those two elements, because the other eight are Optional with Count 0. Each
		/// Add uses the Replace duplicate flag.
		/// </summary>
		public void DoWrite (Sequence outputMsg)
		{
			// Write m_CodeValue
			if (m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) 
			{
				if (m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					outputMsg.Add (m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			// Write m_CodingSchemeDesignator
			if (m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) 
			{
				if (m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add (m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			// Write m_CodingSchemeVersion
			if (m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) 
			{
				if (m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add (m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			// Write m_CodeMeaning
			if (m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) 
			{
				if (m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add (m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			// Write m_ContextIdentifier
			if (m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) 
			{
				if (m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add (m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			// Write m_MappingResource
			if (m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) 
			{
				if (m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add (m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			// Write m_ContextGroupVersion
			if (m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) 
			{
				if (m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add (m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			// Write m_ContextGroupExtensionFlag
			if (m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) 
			{
				if (m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add (m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			// Write m_ContextGroupLocalVersion
			if (m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) 
			{
				if (m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add (m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			// Write m_ContextGroupExtensionCreatorUID
			if (m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) 
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add (m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Iterates every element of the group and dispatches on Tag.Element alone; Read, its only
		/// caller, passes only group 0x0008. Elements whose numbers are not listed are skipped
		/// without notice.
		/// </summary>
		private void ReadGroup0008 (Group group)
		{
			Type[] type;

			foreach (DataElementBase dataElement in group)
			{
				// Each case builds a one-entry array with the element class its field accepts and
				// passes the field by ref, so SetDataElement can store the incoming element in it.
				switch (dataElement.Tag.Element)
				{
					case 0x0100:
						type = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement (ref m_CodeValue, dataElement, type);
						break;
					case 0x0102:
						type = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement (ref m_CodingSchemeDesignator, dataElement, type);
						break;
					case 0x0103:
						type = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement (ref m_CodingSchemeVersion, dataElement, type);
						break;
					case 0x0104:
						type = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.LO)};
						SetDataElement (ref m_CodeMeaning, dataElement, type);
						break;
					case 0x010F:
						type = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement (ref m_ContextIdentifier, dataElement, type);
						break;
					case 0x0105:
						type = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement (ref m_MappingResource, dataElement, type);
						break;
					case 0x0106:
						type = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.DT)};
						SetDataElement (ref m_ContextGroupVersion, dataElement, type);
						break;
					case 0x010B:
						type = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement (ref m_ContextGroupExtensionFlag, dataElement, type);
						break;
					case 0x0107:
						type = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.DT)};
						SetDataElement (ref m_ContextGroupLocalVersion, dataElement, type);
						break;
					case 0x010D:
						type = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
						SetDataElement (ref m_ContextGroupExtensionCreatorUID, dataElement, type);
						break;
				}
			}
		}

		/// <summary>
		/// Only group 0x0008 is handled, and groups with any other number are ignored. Fields are
		/// not reset first; only fields matched by elements in the input are passed to
		/// SetDataElement.
		/// </summary>
		public void Read (Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008:
						ReadGroup0008 (group);
						break;
				}
			}
		}

		// Validate
		public void Validate ()
		{
			// Calls ValidateCount on all ten elements in declaration order. Any exception it
			// raises stops the remaining checks and propagates to the caller, including the
			// collection's Validate loop.
			m_CodeValue.ValidateCount ();
			m_CodingSchemeDesignator.ValidateCount ();
			m_CodingSchemeVersion.ValidateCount ();
			m_CodeMeaning.ValidateCount ();
			m_ContextIdentifier.ValidateCount ();
			m_MappingResource.ValidateCount ();
			m_ContextGroupVersion.ValidateCount ();
			m_ContextGroupExtensionFlag.ValidateCount ();
			m_ContextGroupLocalVersion.ValidateCount ();
			m_ContextGroupExtensionCreatorUID.ValidateCount ();
		}
	}
}

/*
 * Holds one item of a coded-entry sequence as ten data elements (nine text, two of them date-time,
 * and one UID element among them) plus a nested modifier collection, and the Collection class
 * keeps an ordered list of such items. The constructor's call to Create builds every element with
 * its tag and the Optional flag, so every accessor depends on construction having run. Read walks
 * groups 0x0008 and 0x0010 of an incoming sequence item and hands matching elements to
 * SetDataElement. DoWrite emits each element that its Mandatory flag allows. Collection.Read turns
 * each sequence item into a new Item, and Collection.Write gathers all items under one new SQ
 * element.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Reflection;

using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.PatientsPrimaryLanguageCodeModifierSequence;
namespace LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientsPrimaryLanguageCodeSequence
{
/// <summary>
	/// Item class for sequence PatientsPrimaryLanguageCodeSequence.
	/// </summary>
public class Item : ItemBase		
	{
		/// <summary>
		/// Each element field is assigned in Create, so it is non-null after construction. Read
		/// (through SetDataElement by ref) and CopyTo may later replace the object, so callers
		/// should not cache the object returned by a property across those calls.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH		m_CodeValue;
		private LorbeRio.Common.Lib.DataElement.SH		m_CodingSchemeDesignator;
		private LorbeRio.Common.Lib.DataElement.SH		m_CodingSchemeVersion;
		private LorbeRio.Common.Lib.DataElement.LO		m_CodeMeaning;
		private LorbeRio.Common.Lib.DataElement.CS		m_ContextIdentifier;
		private LorbeRio.Common.Lib.DataElement.CS		m_MappingResource;
		private LorbeRio.Common.Lib.DataElement.DT		m_ContextGroupVersion;
		private LorbeRio.Common.Lib.DataElement.CS		m_ContextGroupExtensionFlag;
		private LorbeRio.Common.Lib.DataElement.DT		m_ContextGroupLocalVersion;
		private LorbeRio.Common.Lib.DataElement.UI		m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// Nested items live in their own collection type; this class only reads, writes, copies
		/// and validates it as a whole or through its first item.
		/// </summary>
		private LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.PatientsPrimaryLanguageCodeModifierSequence.Collection	m_PatientsPrimaryLanguageCodeModifierSequence;
		/// <summary>
		/// Returns the live element object, so changes made through it, such as to its values or
		/// its Mandatory flag, affect what DoWrite and Validate see.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue
		{
			get
			{
				return m_CodeValue; 
			}
		}
		/// <summary>
		/// Set the first value for CodeValue
		/// </summary>
		public void Set_CodeValue(string value)
		{
			// Empty followed by Count = 1 discards any earlier values, so after the call the
			// element holds only the given value. For example, an element holding two codes ends
			// up holding just the new one.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Get the first value for CodeValue. Pass a default value.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// Returns the caller's default, which may be null, instead of throwing when the
			// element has no values. Only index 0 is ever read, so further values are ignored.
			if(m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeValue[0]; 
		}
		/// <summary>
		/// Get the first value for CodeValue. Throw an exception if none.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			// Use this overload when an empty element is an error. It throws ApplicationException
			// naming the element rather than returning a placeholder.
			if(m_CodeValue.Count == 0)
			{
				throw new ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}

		/// <summary>
		/// Same live-element access as CodeValue; CodingSchemeDesignator has the same set and get
		/// rules.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator; 
			}
		}
		/// <summary>
		/// Set the first value for CodingSchemeDesignator
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>
		/// Get the first value for CodingSchemeDesignator. Pass a default value.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if(m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0]; 
		}
		/// <summary>
		/// Get the first value for CodingSchemeDesignator. Throw an exception if none.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			// Same rule as the other throwing getters: zero values means ApplicationException,
			// otherwise the first value is returned.
			if(m_CodingSchemeDesignator.Count == 0)
			{
				throw new ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}

		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion; 
			}
		}
		/// <summary>
		/// Set the first value for CodingSchemeVersion
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		/// <summary>
		/// Get the first value for CodingSchemeVersion. Pass a default value.
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if(m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0]; 
		}
		/// <summary>
		/// Get the first value for CodingSchemeVersion. Throw an exception if none.
		/// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count == 0)
			{
				throw new ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// This element is the only one of type LO; its set and get methods behave like the SH
		/// ones.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning; 
			}
		}
		/// <summary>
		/// Set the first value for CodeMeaning
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		/// <summary>
		/// Get the first value for CodeMeaning. Pass a default value.
		/// </summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeMeaning[0]; 
		}
		/// <summary>
		/// Get the first value for CodeMeaning. Throw an exception if none.
		/// </summary>
		public string GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count == 0)
			{
				throw new ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}

		/// <summary>
		/// The two CS elements (ContextIdentifier, MappingResource) and ContextGroupExtensionFlag
		/// follow the same single-value pattern.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier; 
			}
		}
		/// <summary>
		/// Set the first value for ContextIdentifier
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		/// <summary>
		/// Get the first value for ContextIdentifier. Pass a default value.
		/// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0]; 
		}
		/// <summary>
		/// Get the first value for ContextIdentifier. Throw an exception if none.
		/// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count == 0)
			{
				throw new ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}

		public LorbeRio.Common.Lib.DataElement.CS MappingResource
		{
			get
			{
				return m_MappingResource; 
			}
		}
		/// <summary>
		/// Set the first value for MappingResource
		/// </summary>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		/// <summary>
		/// Get the first value for MappingResource. Pass a default value.
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
			return m_MappingResource[0]; 
		}
		/// <summary>
		/// Get the first value for MappingResource. Throw an exception if none.
		/// </summary>
		public string GetFirst_MappingResource()
		{
			if(m_MappingResource.Count == 0)
			{
				throw new ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}

		/// <summary>
		/// The DT elements store DicomDateTime values rather than strings, so their setters and
		/// getters use that type.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion; 
			}
		}
		/// <summary>
		/// Set the first value for ContextGroupVersion
		/// </summary>
		public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			// Same Empty, Count = 1, assign sequence as the string setters, but the stored value
			// is a DicomDateTime object.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Get the first value for ContextGroupVersion. Pass a default value.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			// The default-value overload for a DT element returns whatever DicomDateTime the
			// caller passes, unchanged, when the element is empty.
			if(m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0]; 
		}
		/// <summary>
		/// Get the first value for ContextGroupVersion. Throw an exception if none.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if(m_ContextGroupVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}

		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag; 
			}
		}
		/// <summary>
		/// Set the first value for ContextGroupExtensionFlag
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary>
		/// Get the first value for ContextGroupExtensionFlag. Pass a default value.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0]; 
		}
		/// <summary>
		/// Get the first value for ContextGroupExtensionFlag. Throw an exception if none.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// Second DT element; its accessors mirror ContextGroupVersion.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion; 
			}
		}
		/// <summary>
		/// Set the first value for ContextGroupLocalVersion
		/// </summary>
		public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary>
		/// Get the first value for ContextGroupLocalVersion. Pass a default value.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if(m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0]; 
		}
		/// <summary>
		/// Get the first value for ContextGroupLocalVersion. Throw an exception if none.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(m_ContextGroupLocalVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// The UI element keeps its value as a plain string here; Validate only runs ValidateCount
		/// on it.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID; 
			}
		}
		/// <summary>
		/// Set the first value for ContextGroupExtensionCreatorUID
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary>
		/// Get the first value for ContextGroupExtensionCreatorUID. Pass a default value.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0]; 
		}
		/// <summary>
		/// Get the first value for ContextGroupExtensionCreatorUID. Throw an exception if none.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Exposes the nested collection itself, so callers can Append, Clear or enumerate items
		/// directly.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.PatientsPrimaryLanguageCodeModifierSequence.Collection PatientsPrimaryLanguageCodeModifierSequence
		{
			get
			{
				return m_PatientsPrimaryLanguageCodeModifierSequence; 
			}
		}
		/// <summary>
		/// Returns the first nested item and appends one only when the collection is empty, so
		/// repeated calls return the same item. For example, with 0 items the first call appends
		/// and returns item 0, and a second call returns that same item without adding another.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.PatientsPrimaryLanguageCodeModifierSequence.Item GetAppend_PatientsPrimaryLanguageCodeModifierSequence()
		{
			if(m_PatientsPrimaryLanguageCodeModifierSequence.Count == 0)
			{
				m_PatientsPrimaryLanguageCodeModifierSequence.Append();
			}
			return m_PatientsPrimaryLanguageCodeModifierSequence[0];
		}
		/// <summary>
		/// Throwing variant: an empty nested collection raises ApplicationException instead of
		/// creating an item.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.PatientsPrimaryLanguageCodeModifierSequence.Item GetFirst_PatientsPrimaryLanguageCodeModifierSequence()
		{
			if(m_PatientsPrimaryLanguageCodeModifierSequence.Count == 0)
			{
				throw new System.ApplicationException("PatientsPrimaryLanguageCodeModifierSequence is empty");
			}
			return m_PatientsPrimaryLanguageCodeModifierSequence[0];
		}
		/// <summary>
		/// Non-creating variant: returns the caller's default item (possibly null) when the
		/// collection is empty, and never appends.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.PatientsPrimaryLanguageCodeModifierSequence.Item GetFirst_PatientsPrimaryLanguageCodeModifierSequence(LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.PatientsPrimaryLanguageCodeModifierSequence.Item defaultValue)
		{
			if(m_PatientsPrimaryLanguageCodeModifierSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_PatientsPrimaryLanguageCodeModifierSequence[0];
		}

		/// <summary>
		/// C'tor
		/// </summary>
		public Item()
		{
			// Create must run before anything else touches the fields, because every accessor
			// dereferences them.
			Create();
		}

		/// <summary>
		/// Create the item
		/// </summary>
		private void Create()
		{
			// Each element is built with its group 0x0008 tag and marked Optional. With Optional,
			// DoWrite emits an element only once it has at least one value.
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH( new LorbeRio.Common.Lib.DataElement.DicomTag(0x0008, 0x0100) );
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH( new LorbeRio.Common.Lib.DataElement.DicomTag(0x0008, 0x0102) );
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH( new LorbeRio.Common.Lib.DataElement.DicomTag(0x0008, 0x0103) );
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO( new LorbeRio.Common.Lib.DataElement.DicomTag(0x0008, 0x0104) );
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS( new LorbeRio.Common.Lib.DataElement.DicomTag(0x0008, 0x010F) );
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS( new LorbeRio.Common.Lib.DataElement.DicomTag(0x0008, 0x0105) );
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT( new LorbeRio.Common.Lib.DataElement.DicomTag(0x0008, 0x0106) );
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS( new LorbeRio.Common.Lib.DataElement.DicomTag(0x0008, 0x010B) );
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT( new LorbeRio.Common.Lib.DataElement.DicomTag(0x0008, 0x0107) );
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			// Every element gets the same Optional flag here. Callers can change a flag afterwards
			// through the element property to force or suppress output.
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI( new LorbeRio.Common.Lib.DataElement.DicomTag(0x0008, 0x010D) );
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
			// The nested collection is created empty. Its Mandatory setting is left as its own
			// class initialises it.
			m_PatientsPrimaryLanguageCodeModifierSequence = new LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.PatientsPrimaryLanguageCodeModifierSequence.Collection();
		}

		/// <summary>
		/// Write to a SQ element.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// Add our item to their sequence
			LorbeRio.Common.Lib.DataElement.Sequence item;
			// AddItem supplies a fresh item inside outputSq, and DoWrite fills it, so each Write
			// call adds exactly one item to the output sequence.
			item = outputSq.AddItem();
			DoWrite(item);
		}


		public string Dump(string margin)
		{
		   return "Unimplemented";
		}

		/// <summary>
		/// Create a new instance of this class, copied from ourself.
		/// </summary>
		public Item CopyTo(Item to)
		{
			// CopyTo overwrites the target's fields with the objects returned by each element's
			// Copy, cast back to the field type. Whatever the target held before is dropped.
			to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
			// The nested collection is copied through its own Copy method rather than shared by
			// reference.
			to.m_PatientsPrimaryLanguageCodeModifierSequence = m_PatientsPrimaryLanguageCodeModifierSequence.Copy();
			return to;
		}
		public object Copy()
		{
			// The new Item's constructor first builds fresh empty elements, and CopyTo then
			// replaces them. The result is returned as object, so callers must cast it.
			return CopyTo( new Item() );
		}

		/// <summary>
		/// Write to a sequence
		/// </summary>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// Rule for every element: DontSend suppresses output entirely. ReqEmpty forces output
			// even with zero values. Any other flag writes only when Count > 0. For example, an
			// Optional element with no values is skipped, and a ReqEmpty one with no values is
			// written empty.
			if(m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if(m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					// The element is added with DupFlag.Replace, the same flag used for every
					// element here.
					outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if(m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if(m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			// The nested collection follows the same flag rule. It writes itself through its own
			// Write rather than being added as a single element.
			if(m_PatientsPrimaryLanguageCodeModifierSequence.Mandatory != Mandatories.DontSend)
			{
				if((m_PatientsPrimaryLanguageCodeModifierSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PatientsPrimaryLanguageCodeModifierSequence.Count > 0))
				{
					m_PatientsPrimaryLanguageCodeModifierSequence.Write(outputMsg);
				}
			}
		}

		/// <summary>
		/// Dispatches on the element number within group 0x0008. Element numbers not listed in the
		/// switch fall through and are ignored.
		/// </summary>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group @group)
		{
			foreach(DataElementBase d in @group)
			{
				ushort e;
				e = d.Tag.Element;
				switch(e)
				{
					case 0x0100:
						// Each case passes a one-entry type array naming the expected element
						// class. The field goes by ref, so SetDataElement can replace the field's
						// object.
						System.Type[] at0100 = new System.Type[1];
						at0100[0] = typeof(LorbeRio.Common.Lib.DataElement.SH);
						SetDataElement(ref m_CodeValue, d, at0100);
						break;
					case 0x0102:
						System.Type[] at0102 = new System.Type[1];
						at0102[0] = typeof(LorbeRio.Common.Lib.DataElement.SH);
						SetDataElement(ref m_CodingSchemeDesignator, d, at0102);
						break;
					case 0x0103:
						System.Type[] at0103 = new System.Type[1];
						at0103[0] = typeof(LorbeRio.Common.Lib.DataElement.SH);
						SetDataElement(ref m_CodingSchemeVersion, d, at0103);
						break;
					case 0x0104:
						System.Type[] at0104 = new System.Type[1];
						at0104[0] = typeof(LorbeRio.Common.Lib.DataElement.LO);
						SetDataElement(ref m_CodeMeaning, d, at0104);
						break;
					case 0x010F:
						System.Type[] at010F = new System.Type[1];
						at010F[0] = typeof(LorbeRio.Common.Lib.DataElement.CS);
						SetDataElement(ref m_ContextIdentifier, d, at010F);
						break;
					case 0x0105:
						System.Type[] at0105 = new System.Type[1];
						at0105[0] = typeof(LorbeRio.Common.Lib.DataElement.CS);
						SetDataElement(ref m_MappingResource, d, at0105);
						break;
					case 0x0106:
						System.Type[] at0106 = new System.Type[1];
						at0106[0] = typeof(LorbeRio.Common.Lib.DataElement.DT);
						SetDataElement(ref m_ContextGroupVersion, d, at0106);
						break;
					case 0x010B:
						System.Type[] at010B = new System.Type[1];
						at010B[0] = typeof(LorbeRio.Common.Lib.DataElement.CS);
						SetDataElement(ref m_ContextGroupExtensionFlag, d, at010B);
						break;
					case 0x0107:
						System.Type[] at0107 = new System.Type[1];
						at0107[0] = typeof(LorbeRio.Common.Lib.DataElement.DT);
						SetDataElement(ref m_ContextGroupLocalVersion, d, at0107);
						break;
					case 0x010D:
						System.Type[] at010D = new System.Type[1];
						at010D[0] = typeof(LorbeRio.Common.Lib.DataElement.UI);
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, d, at010D);
						break;
				}
			}
		}
		/// <summary>
		/// In group 0x0010 only element 0x0102 is used, and only when it arrives as an SQ. Its
		/// items are passed to the nested collection's Read.
		/// </summary>
		private void ReadGroup0010(LorbeRio.Common.Lib.DataElement.Group @group)
		{
			foreach(DataElementBase d in @group)
			{
				ushort f;
				f = d.Tag.Element;
				if(f==0x0102)
				{
					if(d is LorbeRio.Common.Lib.DataElement.SQ)
					{
						m_PatientsPrimaryLanguageCodeModifierSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)d);
					}
				}
			}
		}
		/// <summary>
		/// Read from a sequence.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Groups other than 0x0008 and 0x0010 are skipped. Fields whose tags do not appear in
			// the input keep their current values, which may be ones set earlier.
			foreach(LorbeRio.Common.Lib.DataElement.Group g in inputMsg)
			{
				switch(g.GroupNumber)
				{
				  case 0x0008:
                              ReadGroup0008(g);
                              break;
					case 0x0010:
                              ReadGroup0010(g);
                              break;
				}
			}
		}
		/// <summary>
		/// Validate this object for required values and valid values.
		/// </summary>
		public void Validate()
		{
			// Runs ValidateCount on each element in declaration order, then validates the nested
			// collection. An exception from an earlier check stops the later ones.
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
			m_PatientsPrimaryLanguageCodeModifierSequence.Validate();
		}

	}
	/// <summary>
	/// Collection class for the sequence PatientsPrimaryLanguageCodeSequence.
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// The untyped ArrayList stores items as object. The indexer, Enumerator and foreach loops
		/// cast them back to Item.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		/// <summary>
		/// The Mandatory property only stores this value; nothing in this class reads it.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

		/// <summary>
		/// Collection's indexer
		/// </summary>
		public Item this[int index]
		{
			get
			{ 
				// Valid indexes run from 0 to Count - 1. For example, with 2 items, index 2 throws
				// ArgumentOutOfRangeException with a message naming the sequence and index.
				if(index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format( "Sequence PatientsPrimaryLanguageCodeSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}
				return (Item) m_Items[index];
			}
			set
			{
				// The setter can only replace an existing slot, never grow the list, so use Append
				// to add items.
				if(index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format( "Sequence PatientsPrimaryLanguageCodeSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}
				m_Items[index] = value;
			}
		}
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Add a new item to the collection and return it
		/// </summary>
		public Item Append()
		{
			// Builds a fresh Item (its elements created by the constructor) and stores it through
			// Append(Item).
			Item i = new Item();
			this.Append(i);
			return i;
		}
		/// <summary>
		/// Add an existing item to the collection
		/// </summary>
		public Item Append(Item value)
		{
			// Ok, add it
			m_Items.Add(value);
			// The same instance passed in is stored and returned, so later changes to it show up
			// in the collection.
			return value;
		}

		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		/// <summary>
		/// Output format: with margin "" and two items it produces the header line, then "  Item
		/// 0", then "  " followed by item 0's Dump text, and likewise for item 1. Any exception is
		/// logged at Error level when that level is enabled, and a fixed error string is returned.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder oDump = new System.Text.StringBuilder();
				oDump.Append( margin + "PatientsPrimaryLanguageCodeSequence\r\n" );
				int item;
				item = 0;
				foreach(Item i in m_Items)
				{
					oDump.Append( margin + "  Item " + item.ToString() + "\r\n" );
					item++;
					oDump.Append( margin + "  " + i.Dump( margin + "    " ) );
				}
				return oDump.ToString();
			}
			catch(System.Exception e)
			{
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					Logger.LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}

        /// <summary>
        /// Walks items by index through the indexer and stops at the first item whose Validate
        /// throws.
        /// </summary>
        public void Validate()
        {
            int nCount;
            int nItem;
            nCount = m_Items.Count;
            for(nItem=0; nItem < nCount; nItem++)
            {
                this[nItem].Validate();
            }
        }
        /// <summary>
        /// Read a sequence into the array list of items
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
        {
            // Creates one new Item per item of inputSq and appends it after any existing items.
            // Call Clear first to replace the contents rather than add to them.
            Item i;
            // Parse the result
            foreach(LorbeRio.Common.Lib.DataElement.Sequence SqItem in inputSq)
            {
   				// Make a new entry in our collection
                i = new Item();
                i.Read(SqItem);
                m_Items.Add(i);
            }
        }
        /// <summary>
        /// Write this collection to a sequence's collection, as though theirs is data element list
        /// </summary>
        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
        {
            // Each Item.Write adds its own item to outputSq, so output order matches collection
            // order.
            foreach(Item i in m_Items)
            {
                i.Write(outputSq);
            }
        }
        /// <summary>
        /// Write this collection to a sequence
        /// </summary>
        public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            LorbeRio.Common.Lib.DataElement.SQ oItems;
            // Wraps all items in a new SQ tagged (0x0010, 0x0101) and adds it to outputMsg with
            // DupFlag.Replace. An empty collection still produces an SQ with no items.
            oItems = new LorbeRio.Common.Lib.DataElement.SQ( new LorbeRio.Common.Lib.DataElement.DicomTag(0x0010, 0x0101));
            this.Write(oItems);
            outputMsg.Add(oItems, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
        }

		/// <summary>
		/// Create a new item that is a copy of this one.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			// Appends copies of each item to the target's existing items without clearing it
			// first. Item.Copy returns object, which the ArrayList stores directly.
			foreach(Item i in m_Items)
			{
				to.m_Items.Add(i.Copy());
			}
			return to;
		}
		public Collection Copy()
		{
			return CopyTo( new Collection() );
		}
		/// <summary>
		/// Minimal enumerator that C#'s foreach accepts through its GetEnumerator/MoveNext/Current
		/// pattern. It starts at -1, so the first MoveNext moves to index 0.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				// Count is re-read on every step, so items appended during enumeration are also
				// visited.
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				// Current goes through the bounds-checked indexer, so reading it before the first
				// MoveNext or after the end throws ArgumentOutOfRangeException.
				get { return m_Collection[nIndex]; }
			}
		} // End of nested class Enumerator

		/// <summary>
		/// Clear the items from the collection
		/// </summary>
		public void Clear()
		{
			// Removes every item but leaves the Mandatory setting unchanged.
			m_Items.Clear();
		}

		/// <summary>
		/// Each call returns a new enumerator positioned before the first item.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

	} //  End of collection class PatientsPrimaryLanguageCodeSequence
}

/*
 * Holds the ten data elements of one ProcedureCodeSequence entry and moves them in and out of a
 * Sequence. Create, run by the constructor, gives every field a new, empty element marked
 * Optional, so the Set_ and GetFirst_ helpers and the element properties work from the start. Read
 * passes group 0x8 of an input Sequence to ReadGroup0008, which matches element numbers to fields.
 * Write adds a new item to an SQ, and DoWrite fills it with the elements that pass their Mandatory
 * and Count check. Validate and CopyTo each cover all ten fields in one fixed order.
 */
using System;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepInformationModule.ProcedureCodeSequence
{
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


		//####################
		// CodeValue

		public SH CodeValue
		{
			get { return m_CodeValue; }
		}

		/// <summary>
		/// Discards every earlier value, then sizes the element to one slot before filling it.
		/// Afterwards Count is 1 whatever it was before; if two values were held, both are dropped.
		/// </summary>
		public void Set_CodeValue (string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
 			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Returns defaultValue only when the element holds no value. When there are several
		/// values, only the first is returned and the rest are ignored.
		/// </summary>
		public string GetFirst_CodeValue (string defaultValue)
		{
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}

		/// <summary>
		/// For callers that treat a missing value as an error: an empty element raises
		/// ApplicationException instead of yielding a default.
		/// </summary>
		public string GetFirst_CodeValue ()
		{
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		//####################
		// CodingSchemeDesignator

		public SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}

		/// <summary>
		/// Like Set_CodeValue, this leaves exactly one value in the element.
		/// </summary>
		public void Set_CodingSchemeDesignator (string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
 			m_CodingSchemeDesignator[0] = value;
		}

		public string GetFirst_CodingSchemeDesignator (string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}

		public string GetFirst_CodingSchemeDesignator ()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		//####################
		// CodingSchemeVersion

		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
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
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// The exception message names the element, which tells a caller which of the ten fields
		/// was empty.
		/// </summary>
		public string GetFirst_CodingSchemeVersion ()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		//####################
		// CodeMeaning

		public LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}

		/// <summary>
		/// Same pattern on an LO element. The string passes straight to the element's indexer with
		/// no length or content check here.
		/// </summary>
		public void Set_CodeMeaning (string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
 			m_CodeMeaning[0] = value;
		}

		public string GetFirst_CodeMeaning (string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}

		public string GetFirst_CodeMeaning ()
		{
			if (m_CodeMeaning.Count == 0)
				throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		//####################
		// ContextIdentifier

		public CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}

		/// <summary>
		/// Like the other setters it clears first, so a ContextIdentifier read from input with
		/// several values is reduced to this one.
		/// </summary>
		public void Set_ContextIdentifier (string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
 			m_ContextIdentifier[0] = value;
		}

		public string GetFirst_ContextIdentifier (string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}

		public string GetFirst_ContextIdentifier ()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		//####################
		// MappingResource

		public CS MappingResource
		{
			get { return m_MappingResource; }
		}

		public void Set_MappingResource (string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
 			m_MappingResource[0] = value;
		}

		/// <summary>
		/// Returns the first MappingResource value, or defaultValue when none is held; defaultValue
		/// may be null and is returned unchanged.
		/// </summary>
		public string GetFirst_MappingResource (string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}

		public string GetFirst_MappingResource ()
		{
			if (m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		//####################
		// ContextGroupVersion

		public DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}

		/// <summary>
		/// Takes a DicomDateTime instead of a string, matching the DT element it fills; the value
		/// still replaces all earlier ones.
		/// </summary>
		public void Set_ContextGroupVersion (DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
 			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// When the element is empty, the default is returned as given, so a caller can pass its
		/// own DicomDateTime to mark a missing value.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion (DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion ()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		//####################
		// ContextGroupExtensionFlag

		public CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}

		/// <summary>
		/// Stores the flag text as given; nothing here limits it to particular values.
		/// </summary>
		public void Set_ContextGroupExtensionFlag (string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
 			m_ContextGroupExtensionFlag[0] = value;
		}

		public string GetFirst_ContextGroupExtensionFlag (string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// Use this form when an empty flag must be told apart from a stored value, because the
		/// default overload can return a value equal to the stored one.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag ()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		//####################
		// ContextGroupLocalVersion

		public DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}

		public void Set_ContextGroupLocalVersion (DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
 			m_ContextGroupLocalVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion (DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion ()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		//####################
		// ContextGroupExtensionCreatorUID

		public UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}

		/// <summary>
		/// The UID string is stored unchanged, and nothing here checks its form.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID (string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
 			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		public string GetFirst_ContextGroupExtensionCreatorUID (string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Last of the throwing accessors, with the same rule: Count 0 throws, and otherwise the
		/// first value is returned even if more are held.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID ()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}

		//####################
		// Construction / Destruction

		public Item()
		{
			// Must run before any member touches a field, since every accessor dereferences the
			// elements Create builds.
			Create();
		}

		private void Create()
		{
			// Each element is built with its own fixed number and set Optional, so a new item
			// writes nothing until values are set, because DoWrite skips Optional elements with
			// Count 0.
			m_CodeValue = new SH(524544);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(524546);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(524547);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(524548);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(524559);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(524549);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(524550);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(524555);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(524551);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(524557);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		
		/// <summary>
		/// The entry is created in the given SQ by AddItem and filled by DoWrite. DoWrite can also
		/// be called directly on an existing Sequence.
		/// </summary>
		public void Write(SQ outputSq)
		{
			// Every call adds a new item to the SQ, so writing the same Item twice gives two
			// entries.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		
		}

		/// <summary>
		/// The Dump method creates a text string that represents the data
		/// </summary>
		/// <param name="margin">let's leave this here so that we can recursively call without losing
		///                      track</param>
		/// <returns></returns>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{

			// Replaces each of the target's ten fields with a copy of this item's element, cast
			// back to its field type; members of ItemBase are not touched here.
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
			// Returns object, so callers must cast. The elements the new Item's constructor builds
			// are overwritten at once by CopyTo.
			return CopyTo(new Item());
		}
		public void DoWrite(Sequence outputMsg)
		{
			// Each element is added when its Mandatory is not DontSend and it either holds a value
			// or is ReqEmpty. For example, Optional with Count 0 is skipped, Optional with Count 2
			// is added, ReqEmpty with Count 0 is added empty, and DontSend with Count 3 is
			// skipped.
			if ((m_CodeValue.Mandatory != Mandatories.DontSend)
			 && ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0)))
				outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			// The remaining adds follow the field declaration order, each with the Replace flag.
			if ((m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			 && ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0)))
				outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			if ((m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			 && ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0)))
				outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			if ((m_CodeMeaning.Mandatory != Mandatories.DontSend)
			 && ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0)))
				outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			if ((m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			 && ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0)))
				outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			if ((m_MappingResource.Mandatory != Mandatories.DontSend)
			 && ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0)))
				outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			if ((m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			 && ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0)))
				outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			if ((m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			 && ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0)))
				outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			if ((m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			 && ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0)))
				outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			if ((m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			 && ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0)))
				outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
		}

		//=======================================================================
		//	Read Group 8

		private void ReadGroup0008(Group group)
		{
			System.Type[] oneVr1;		// Array of one VR 1
			System.Type[] oneVr2;		// Array of one VR 1
			System.Type[] oneVr3;		// Array of one VR 1
			System.Type[] oneVr4;		// Array of one VR 1
			System.Type[] oneVr5;		// Array of one VR 1
			System.Type[] oneVr6;		// Array of one VR 1
			System.Type[] oneVr7;		// Array of one VR 1
			System.Type[] oneVr8;		// Array of one VR 1
			System.Type[] oneVr9;		// Array of one VR 1
			System.Type[] oneVr10;		// Array of one VR 1


			// Elements whose number matches none of the cases below are ignored, and fields with
			// no element in the group keep the value they already had.
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					// Each case pairs one element number with one field and a one-entry array
					// holding the element type. The field is passed by ref, so the call can
					// replace the field object itself.
					case 0x0100:
						oneVr1 = new System.Type[]{typeof (SH)};
						SetDataElement (ref m_CodeValue, dataElement, oneVr1);
						break;
					case 0x0102:
						oneVr2 = new System.Type[]{typeof (SH)};
						SetDataElement (ref m_CodingSchemeDesignator, dataElement, oneVr2);
						break;
					case 0x0103:
						oneVr3 = new System.Type[]{typeof (SH)};
						SetDataElement (ref m_CodingSchemeVersion, dataElement, oneVr3);
						break;
					case 0x0104:
						oneVr4 = new System.Type[]{typeof (LO)};
						SetDataElement (ref m_CodeMeaning, dataElement, oneVr4);
						break;
					// Cases are not in numeric order: 0x010f comes before 0x0105, which follows
					// the field order instead of the numbers.
					case 0x010f:
						oneVr5 = new System.Type[]{typeof (CS)};
						SetDataElement (ref m_ContextIdentifier, dataElement, oneVr5);
						break;
					case 0x0105:
						oneVr6 = new System.Type[]{typeof (CS)};
						SetDataElement (ref m_MappingResource, dataElement, oneVr6);
						break;
					case 0x0106:
						oneVr7 = new System.Type[]{typeof (DT)};
						SetDataElement (ref m_ContextGroupVersion, dataElement, oneVr7);
						break;
					case 0x010b:
						oneVr8 = new System.Type[]{typeof (CS)};
						SetDataElement (ref m_ContextGroupExtensionFlag, dataElement, oneVr8);
						break;
					case 0x0107:
						oneVr9 = new System.Type[]{typeof (DT)};
						SetDataElement (ref m_ContextGroupLocalVersion, dataElement, oneVr9);
						break;
					case 0x010d:
						oneVr10 = new System.Type[]{typeof (UI)};
						SetDataElement (ref m_ContextGroupExtensionCreatorUID, dataElement, oneVr10);
						break;
				}

			}
		}


		/// <summary>
		/// Read does not reset the item first, so fields with no matching element in the input keep
		/// their existing values.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				// Only group 0x8 is read; every other group in the input is skipped without error.
				switch (group.GroupNumber) //  Group number
				{
					case 0x8:
						ReadGroup0008(group);
						break;
				}
			}
		}


		/// <summary>
		/// Checks run in field order, and the first failing check ends the call, so later elements
		/// go unchecked.
		/// </summary>
		public void Validate()
		{
			// Validate counts
			// the following method will throw an exception
			// if a particular ValidateCount fails.
			m_CodeValue.ValidateCount();			// CodeValue
			m_CodingSchemeDesignator.ValidateCount();			// CodingSchemeDesignator
			m_CodingSchemeVersion.ValidateCount();			// CodingSchemeVersion
			m_CodeMeaning.ValidateCount();			// CodeMeaning
			m_ContextIdentifier.ValidateCount();			// ContextIdentifier
			m_MappingResource.ValidateCount();			// MappingResource
			m_ContextGroupVersion.ValidateCount();			// ContextGroupVersion
			m_ContextGroupExtensionFlag.ValidateCount();			// ContextGroupExtensionFlag
			m_ContextGroupLocalVersion.ValidateCount();			// ContextGroupLocalVersion
			m_ContextGroupExtensionCreatorUID.ValidateCount();			// ContextGroupExtensionCreatorUID
		}
	}
}

/*
 * Holds one coded entry as ten optional data elements, all in group 0x0008: a code value, its
 * coding scheme designator and version, its meaning, and the context group fields. Each value
 * lives in a typed element object, created with its tag by the constructor and exposed directly
 * through a property. Read takes the elements from an input sequence item and matches them by
 * element number. Write and DoWrite add the elements that hold values to a new item of an output
 * SQ. Copy and CopyTo duplicate each element object, and Validate runs the count check of every
 * element.
 */
using System;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.PresentationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.InstitutionCodeSequence
{
	public class Item: ItemBase
	{ 
		/// <summary>
		/// The property returns the element object itself, not a copy, so a caller that changes it
		/// through CodeValue changes this item, and DoWrite will emit what it holds.
		/// </summary>
		private Lib.DataElement.SH m_CodeValue;
		public Lib.DataElement.SH CodeValue { get { return this.m_CodeValue; } }
		/// <summary>
		/// Empties the element, sets its count to one and then writes index 0, so any earlier
		/// values are dropped and the count is left at one. The count is set before index 0 is
		/// written.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			this.m_CodeValue.Empty();
			this.m_CodeValue.Count = 1;
			this.m_CodeValue[0] = value;
		}
		/// <summary>
		/// Reads only the first value. After Create the count is zero, so
		/// GetFirst_CodeValue("none") returns "none". After Set_CodeValue("X") it returns "X".
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if(this.m_CodeValue.Count == 0) return defaultValue;
			return this.m_CodeValue[0];
		}
		/// <summary>
		/// Use this overload when the value must be present. An empty element throws
		/// ApplicationException instead of returning a fallback.
		/// </summary>
		public string GetFirst_CodeValue() 
		{
			if(this.m_CodeValue.Count == 0) throw new ApplicationException("CodeValue is empty");
			return this.m_CodeValue[0];
		}

		/// <summary>
		/// Follows the same set, default-get and throwing-get pattern as CodeValue, and is also an
		/// SH element.
		/// </summary>
		private Lib.DataElement.SH m_CodingSchemeDesignator;
		public Lib.DataElement.SH CodingSchemeDesignator { get { return this.m_CodingSchemeDesignator; } }
		public void Set_CodingSchemeDesignator(string value)
		{
			this.m_CodingSchemeDesignator.Empty();
			this.m_CodingSchemeDesignator.Count = 1;
			this.m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if(this.m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return this.m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator() 
		{
			if(this.m_CodingSchemeDesignator.Count == 0) throw new ApplicationException("CodingSchemeDesignator is empty");
			return this.m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// Same pattern again as an SH element. It is Optional from Create, so it stays out of the
		/// output until it is set.
		/// </summary>
		private Lib.DataElement.SH m_CodingSchemeVersion;
		public Lib.DataElement.SH CodingSchemeVersion { get { return this.m_CodingSchemeVersion; } }
		public void Set_CodingSchemeVersion(string value)
		{
			this.m_CodingSchemeVersion.Empty();
			this.m_CodingSchemeVersion.Count = 1;
			this.m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if(this.m_CodingSchemeVersion.Count == 0) return defaultValue;
			return this.m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion() 
		{
			if(this.m_CodingSchemeVersion.Count == 0) throw new ApplicationException("CodingSchemeVersion is empty");
			return this.m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// An LO element, unlike the three SH elements above, but its accessors follow the same
		/// string pattern.
		/// </summary>
		private Lib.DataElement.LO m_CodeMeaning;
		public Lib.DataElement.LO CodeMeaning { get { return this.m_CodeMeaning; } }
		public void Set_CodeMeaning(string value)
		{
			this.m_CodeMeaning.Empty();
			this.m_CodeMeaning.Count = 1;
			this.m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(this.m_CodeMeaning.Count == 0) return defaultValue;
			return this.m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning() 
		{
			if(this.m_CodeMeaning.Count == 0) throw new ApplicationException("CodeMeaning is empty");
			return this.m_CodeMeaning[0];
		}

		/// <summary>
		/// A CS element. The next two CS elements and the UI element below repeat this pattern with
		/// strings.
		/// </summary>
		private Lib.DataElement.CS m_ContextIdentifier;
		public Lib.DataElement.CS ContextIdentifier { get { return this.m_ContextIdentifier; } }
		public void Set_ContextIdentifier(string value)
		{
			this.m_ContextIdentifier.Empty();
			this.m_ContextIdentifier.Count = 1;
			this.m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(this.m_ContextIdentifier.Count == 0) return defaultValue;
			return this.m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier() 
		{
			if(this.m_ContextIdentifier.Count == 0) throw new ApplicationException("ContextIdentifier is empty");
			return this.m_ContextIdentifier[0];
		}

		private Lib.DataElement.CS m_MappingResource;
		public Lib.DataElement.CS MappingResource { get { return this.m_MappingResource; } }
		public void Set_MappingResource(string value)
		{
			this.m_MappingResource.Empty();
			this.m_MappingResource.Count = 1;
			this.m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(this.m_MappingResource.Count == 0) return defaultValue;
			return this.m_MappingResource[0];
		}
		public string GetFirst_MappingResource() 
		{
			if(this.m_MappingResource.Count == 0) throw new ApplicationException("MappingResource is empty");
			return this.m_MappingResource[0];
		}

		/// <summary>
		/// A DT element. Its setter and getters take and return DicomDateTime rather than string,
		/// so the default passed to GetFirst must also be a DicomDateTime.
		/// </summary>
		private Lib.DataElement.DT m_ContextGroupVersion;
		public Lib.DataElement.DT ContextGroupVersion { get { return this.m_ContextGroupVersion; } }
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			this.m_ContextGroupVersion.Empty();
			this.m_ContextGroupVersion.Count = 1;
			this.m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if(this.m_ContextGroupVersion.Count == 0) return defaultValue;
			return this.m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion() 
		{
			if(this.m_ContextGroupVersion.Count == 0) throw new ApplicationException("ContextGroupVersion is empty");
			return this.m_ContextGroupVersion[0];
		}

		/// <summary>
		/// A CS element that takes a string value, like ContextIdentifier.
		/// </summary>
		private Lib.DataElement.CS m_ContextGroupExtensionFlag;
		public Lib.DataElement.CS ContextGroupExtensionFlag { get { return this.m_ContextGroupExtensionFlag; } }
		public void Set_ContextGroupExtensionFlag(string value)
		{
			this.m_ContextGroupExtensionFlag.Empty();
			this.m_ContextGroupExtensionFlag.Count = 1;
			this.m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(this.m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return this.m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag() 
		{
			if(this.m_ContextGroupExtensionFlag.Count == 0) throw new ApplicationException("ContextGroupExtensionFlag is empty");
			return this.m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// A second DT element. It uses DicomDateTime in the same way as ContextGroupVersion.
		/// </summary>
		private Lib.DataElement.DT m_ContextGroupLocalVersion;
		public Lib.DataElement.DT ContextGroupLocalVersion { get { return this.m_ContextGroupLocalVersion; } }
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			this.m_ContextGroupLocalVersion.Empty();
			this.m_ContextGroupLocalVersion.Count = 1;
			this.m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if(this.m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return this.m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion() 
		{
			if(this.m_ContextGroupLocalVersion.Count == 0) throw new ApplicationException("ContextGroupLocalVersion is empty");
			return this.m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// A UI element that keeps the string-based pattern.
		/// </summary>
		private Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
		public Lib.DataElement.UI ContextGroupExtensionCreatorUID { get { return this.m_ContextGroupExtensionCreatorUID; } }
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			this.m_ContextGroupExtensionCreatorUID.Empty();
			this.m_ContextGroupExtensionCreatorUID.Count = 1;
			this.m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(this.m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return this.m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID() 
		{
			if(this.m_ContextGroupExtensionCreatorUID.Count == 0) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return this.m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// The constructor calls Create, so every element field is non-null and carries its tag
		/// before any Read, Write, Copy or Validate.
		/// </summary>
		public Item()
		{
			Create();
		}

		/// <summary>
		/// Binds each field to its tag. The low 16 bits are the element number that ReadGroup0008
		/// switches on: for example, 0x00080100 gives element 0x0100, which is stored in
		/// m_CodeValue. Changing a tag here needs the matching case label changed there. Every
		/// element is marked Optional, so DoWrite adds an element only once it holds at least one
		/// value.
		/// </summary>
		private void Create()
		{
			this.m_CodeValue = new Lib.DataElement.SH((DicomTag)0x00080100u);
			this.m_CodeValue.Mandatory = Mandatories.Optional;
			this.m_CodingSchemeDesignator = new Lib.DataElement.SH((DicomTag)0x00080102u);
			this.m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			this.m_CodingSchemeVersion = new Lib.DataElement.SH((DicomTag)0x00080103u);
			this.m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			this.m_CodeMeaning = new Lib.DataElement.LO((DicomTag)0x00080104u);
			this.m_CodeMeaning.Mandatory = Mandatories.Optional;
			this.m_ContextIdentifier = new Lib.DataElement.CS((DicomTag)0x0008010Fu);
			this.m_ContextIdentifier.Mandatory = Mandatories.Optional;
			this.m_MappingResource = new Lib.DataElement.CS((DicomTag)0x00080105u);
			this.m_MappingResource.Mandatory = Mandatories.Optional;
			this.m_ContextGroupVersion = new Lib.DataElement.DT((DicomTag)0x00080106u);
			this.m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			this.m_ContextGroupExtensionFlag = new Lib.DataElement.CS((DicomTag)0x0008010Bu);
			this.m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			this.m_ContextGroupLocalVersion = new Lib.DataElement.DT((DicomTag)0x00080107u);
			this.m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			this.m_ContextGroupExtensionCreatorUID = new Lib.DataElement.UI((DicomTag)0x0008010Du);
			this.m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// AddItem on outputSq returns the sequence that DoWrite fills with this item's elements.
		/// </summary>
		public void Write(Lib.DataElement.SQ outputSq )
		{
			Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Replaces each element field of the target with a Copy() of this item's element, cast
		/// back to its own type. The target's earlier element objects are discarded, so references
		/// taken from its properties before the call no longer belong to it. Returns the target for
		/// chaining.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_CodeValue = (SH)this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH)this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH)this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO)this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS)this.m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS)this.m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT)this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS)this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT)this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)this.m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		/// <summary>
		/// The new Item's elements from Create are at once replaced by CopyTo. The result is typed
		/// as object, so callers must cast it back to Item.
		/// </summary>
		public object Copy()
		{
			Item to = new Item();
			return CopyTo(to);
		}

		/// <summary>
		/// Applies a two-step test to each element. DontSend keeps the element out entirely.
		/// Otherwise it is added if it holds at least one value, or if it is marked ReqEmpty, in
		/// which case it is added even when empty. With the Optional marks from Create, an item
		/// with only CodeValue and CodeMeaning set adds exactly those two elements. Every Add
		/// passes DupFlag.Replace.
		/// </summary>
		public void DoWrite(Lib.DataElement.Sequence outputMsg)
		{
			if(this.m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if(this.m_CodeValue.Mandatory == Mandatories.ReqEmpty || this.m_CodeValue.Count > 0)
				{
					outputMsg.Add(this.m_CodeValue, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(this.m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if(this.m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || this.m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(this.m_CodingSchemeDesignator, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(this.m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if(this.m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || this.m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(this.m_CodingSchemeVersion, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(this.m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if(this.m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || this.m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(this.m_CodeMeaning, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(this.m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || this.m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(this.m_ContextIdentifier, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(this.m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if(this.m_MappingResource.Mandatory == Mandatories.ReqEmpty || this.m_MappingResource.Count > 0)
				{
					outputMsg.Add(this.m_MappingResource, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(this.m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(this.m_ContextGroupVersion, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(this.m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(this.m_ContextGroupExtensionFlag, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(this.m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(this.m_ContextGroupLocalVersion, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(this.m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(this.m_ContextGroupExtensionCreatorUID, Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Called only for group 0x0008, so the switch looks at the element number alone. Elements
		/// with numbers not listed are skipped. Each recognised element goes to SetDataElement with
		/// a reference to its field and the single type allowed for it.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase de in group)
			{
				DicomTag tag = de.Tag;
				switch(tag.Element)
				{
					case 0x0100: this.SetDataElement(ref this.m_CodeValue, de, new Type[]{typeof(Lib.DataElement.SH)}); break;
					case 0x0102: this.SetDataElement(ref this.m_CodingSchemeDesignator, de, new Type[]{typeof(Lib.DataElement.SH)}); break;
					case 0x0103: this.SetDataElement(ref this.m_CodingSchemeVersion, de, new Type[]{typeof(Lib.DataElement.SH)}); break;
					case 0x0104: this.SetDataElement(ref this.m_CodeMeaning, de, new Type[]{typeof(Lib.DataElement.LO)}); break;
					case 0x010F: this.SetDataElement(ref this.m_ContextIdentifier, de, new Type[]{typeof(Lib.DataElement.CS)}); break;
					case 0x0105: this.SetDataElement(ref this.m_MappingResource, de, new Type[]{typeof(Lib.DataElement.CS)}); break;
					case 0x0106: this.SetDataElement(ref this.m_ContextGroupVersion, de, new Type[]{typeof(Lib.DataElement.DT)}); break;
					case 0x010B: this.SetDataElement(ref this.m_ContextGroupExtensionFlag, de, new Type[]{typeof(Lib.DataElement.CS)}); break;
					case 0x0107: this.SetDataElement(ref this.m_ContextGroupLocalVersion, de, new Type[]{typeof(Lib.DataElement.DT)}); break;
					case 0x010D: this.SetDataElement(ref this.m_ContextGroupExtensionCreatorUID, de, new Type[]{typeof(Lib.DataElement.UI)}); break;
				}
			}
		}

		/// <summary>
		/// Only groups numbered 0x0008 are passed on, and the rest are ignored. The fields are not
		/// reset first, so an element missing from the input keeps whatever value it held before
		/// Read.
		/// </summary>
		public void Read(Lib.DataElement.Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					case 0x0008: ReadGroup0008(group); break;
				}
			}
		}

		/// <summary>
		/// Calls ValidateCount on all ten elements in the order they are declared. What counts as
		/// valid is decided by each element's own class, not here.
		/// </summary>
		public void Validate()
		{ 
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

	} // Item //
} // namespace //

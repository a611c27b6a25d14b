//-------------------------------------------------------------
// <summary>
// Module:  EncapsulatedDocumentModule
// Source File Name:  ConceptNameCodeSequenceClass.cs
// Description:  Sequence that defines the concept name of the document. Only a single Sequence Item shall be included in this sequence.
// </summary>
//-------------------------------------------------------------

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentModule.ConceptNameCodeSequence
{
	using System;
	using System.Reflection;

	using LorbeRio.Common.Lib;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Logger;
	

	/// <summary>
	/// Sequence item
	/// </summary>	
	public class Item:
		ItemBase
	{
		#region Private Instance Attributes

		/// <summary>
		/// Each of the ten fields holds one data element whose tag lies in group 0x0008. Create
		/// builds them, CopyTo swaps them for copies in the target item, and ReadGroup0008 passes
		/// them by ref when it reads input.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
		/// <summary>
		/// Code Meaning is the only LO element here. The other free-text codes are SH, so the value
		/// classes differ even though every setter for them takes a String.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
		private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
		/// <summary>
		/// The two DT fields are set and read as DicomDateTime values rather than strings. They are
		/// the only typed, non-String accessors in this item.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
		private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
		#endregion

		#region Public interface

		/// <summary>
		/// The getter returns the live element object, not a copy. Anything a caller changes
		/// through it, such as its values or its Mandatory setting, is what DoWrite and Validate
		/// will see afterwards.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
			
		}
				
		/// <param name="value">value to set</param>
		public void Set_CodeValue(String value)
		{
			// The element is emptied before Count is set to 1, so the earlier values are not kept.
			// Count is set before the assignment so that index 0 exists when it is written.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
			return;
		}

		/// <param name="defaultValue">value to be returned if value is not found</param>
		public String GetFirst_CodeValue(String defaultValue)
		{
			// This overload never throws on an empty element. For example, with Count 0 and
			// defaultValue "X", the result is "X".
			if (m_CodeValue.Count == 0)
			{
				return defaultValue;
			}

			// Only the first value is returned. An element filled by Read may hold more than one,
			// and any values after index 0 are ignored here.
			return (String)m_CodeValue[0];
		}

		public String GetFirst_CodeValue()
		{
			// Use this overload when an empty element should count as an error rather than fall
			// back to a default value.
			if (m_CodeValue.Count == 0)
			{
				throw new ApplicationException("CodeValue is empty");
			}

			return (String)m_CodeValue[0];
		}
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
			
		}
				
		/// <param name="value">value to set</param>
		public void Set_CodingSchemeDesignator(String value)
		{
			// The same empty-resize-assign order as Set_CodeValue, applied to the Coding Scheme
			// Designator element.
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
			return;
		}

		/// <param name="defaultValue">value to be returned if value is not found</param>
		public String GetFirst_CodingSchemeDesignator(String defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}

			// The stored value comes back as an object and is cast to String. This assumes the SH
			// element holds string values.
			return (String)m_CodingSchemeDesignator[0];
		}

		public String GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				throw new ApplicationException("CodingSchemeDesignator is empty");
			}

			return (String)m_CodingSchemeDesignator[0];
		}
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
			
		}
				
		/// <param name="value">value to set</param>
		public void Set_CodingSchemeVersion(String value)
		{
			// This setter replaces any earlier Coding Scheme Version values with the single given
			// string.
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
			return;
		}

		/// <param name="defaultValue">value to be returned if value is not found</param>
		public String GetFirst_CodingSchemeVersion(String defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}

			return (String)m_CodingSchemeVersion[0];
		}

		public String GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				throw new ApplicationException("CodingSchemeVersion is empty");
			}

			return (String)m_CodingSchemeVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
			
		}
				
		/// <param name="value">value to set</param>
		public void Set_CodeMeaning(String value)
		{
			// This setter overwrites Code Meaning with one value. It uses the LO element created
			// in Create, or the element that replaced it through CopyTo or Read.
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
			return;
		}

		/// <param name="defaultValue">value to be returned if value is not found</param>
		public String GetFirst_CodeMeaning(String defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}

			return (String)m_CodeMeaning[0];
		}

		public String GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
			{
				throw new ApplicationException("CodeMeaning is empty");
			}

			return (String)m_CodeMeaning[0];
		}
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
			
		}
				
		/// <param name="value">value to set</param>
		public void Set_ContextIdentifier(String value)
		{
			// This setter replaces the Context Identifier values with one CS string.
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
			return;
		}

		/// <param name="defaultValue">value to be returned if value is not found</param>
		public String GetFirst_ContextIdentifier(String defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}

			return (String)m_ContextIdentifier[0];
		}

		public String GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
			{
				throw new ApplicationException("ContextIdentifier is empty");
			}

			return (String)m_ContextIdentifier[0];
		}
		public LorbeRio.Common.Lib.DataElement.CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}
			
		}
				
		/// <param name="value">value to set</param>
		public void Set_MappingResource(String value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
			return;
		}

		/// <param name="defaultValue">value to be returned if value is not found</param>
		public String GetFirst_MappingResource(String defaultValue)
		{
			if (m_MappingResource.Count == 0)
			{
				return defaultValue;
			}

			return (String)m_MappingResource[0];
		}

		public String GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
			{
				throw new ApplicationException("MappingResource is empty");
			}

			return (String)m_MappingResource[0];
		}
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
			
		}
				
		/// <param name="value">value to set</param>
		public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			// The setter takes a DicomDateTime, not a String, so callers must build the date-time
			// value before setting it.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
			return;
		}

		/// <param name="defaultValue">value to be returned if value is not found</param>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}

			// The cast assumes the DT element stores DicomDateTime objects, as
			// Set_ContextGroupVersion puts them there.
			return (LorbeRio.Common.Lib.DataElement.DicomDateTime)m_ContextGroupVersion[0];
		}

		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupVersion is empty");
			}

			return (LorbeRio.Common.Lib.DataElement.DicomDateTime)m_ContextGroupVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
			
		}
				
		/// <param name="value">value to set</param>
		public void Set_ContextGroupExtensionFlag(String value)
		{
			// This setter replaces the Context Group Extension Flag with one CS string. Nothing in
			// this item checks which strings are allowed.
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
			return;
		}

		/// <param name="defaultValue">value to be returned if value is not found</param>
		public String GetFirst_ContextGroupExtensionFlag(String defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}

			return (String)m_ContextGroupExtensionFlag[0];
		}

		public String GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			}

			return (String)m_ContextGroupExtensionFlag[0];
		}
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
			
		}
				
		/// <param name="value">value to set</param>
		public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			// Like Set_ContextGroupVersion, this stores a DicomDateTime into the Context Group
			// Local Version element.
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
			return;
		}

		/// <param name="defaultValue">value to be returned if value is not found</param>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}

			return (LorbeRio.Common.Lib.DataElement.DicomDateTime)m_ContextGroupLocalVersion[0];
		}

		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			}

			return (LorbeRio.Common.Lib.DataElement.DicomDateTime)m_ContextGroupLocalVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
			
		}
				
		/// <param name="value">value to set</param>
		public void Set_ContextGroupExtensionCreatorUID(String value)
		{
			// This setter replaces the Context Group Extension Creator UID with one UI string.
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
			return;
		}

		/// <param name="defaultValue">value to be returned if value is not found</param>
		public String GetFirst_ContextGroupExtensionCreatorUID(String defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}

			return (String)m_ContextGroupExtensionCreatorUID[0];
		}

		public String GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}

			return (String)m_ContextGroupExtensionCreatorUID[0];
		}
		#endregion

		/// <summary>
		/// Ctor
		/// </summary>
		public Item():
			base()
		{
			// Create must run here because every accessor, DoWrite, CopyTo and Validate
			// dereferences the fields. Without it, each of those calls would meet null elements.
			Create();
		}

		/// <summary>
		/// Initializes data-members as necessary.
		/// </summary>
		private void Create()
		{
			// The tag packs the group in the high 16 bits and the element in the low 16 bits. For
			// 0x00080100, the group is 0x0008 and the element is 0x0100, the value ReadGroup0008
			// matches in its switch.
			this.m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH(0x00080100 /* Code Value */);
			// Optional is neither DontSend nor ReqEmpty. DoWrite therefore writes this element
			// only once it holds at least one value.
			this.m_CodeValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			this.m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH(0x00080102 /* Coding Scheme Designator */);
			this.m_CodingSchemeDesignator.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			this.m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH(0x00080103 /* Coding Scheme Version */);
			this.m_CodingSchemeVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			this.m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO(0x00080104 /* Code Meaning */);
			this.m_CodeMeaning.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			// The fields are created in declaration order, not tag order: 0x010F comes before
			// 0x0105. DoWrite and Validate visit the elements in this same order.
			this.m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS(0x0008010F /* Context Identifier */);
			this.m_ContextIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			this.m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS(0x00080105 /* Mapping Resource */);
			this.m_MappingResource.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			this.m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT(0x00080106 /* Context Group Version */);
			this.m_ContextGroupVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			this.m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS(0x0008010B /* Context Group Extension Flag */);
			this.m_ContextGroupExtensionFlag.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			this.m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT(0x00080107 /* Context Group Local Version */);
			this.m_ContextGroupLocalVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			this.m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI(0x0008010D /* Context Group Extension Creator UID */);
			// All ten elements start as Optional. A freshly built item writes nothing until
			// setters or Read fill some of them, unless a caller changes Mandatory through a
			// property.
			this.m_ContextGroupExtensionCreatorUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
		} 

		/// <summary>
		/// Writes to an output stream.
		/// </summary>
		/// <param name="outputSq">The output sequence</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// Each call adds a new item to outputSq and fills it. Writing the same Item twice
			// produces two items in the sequence.
			LorbeRio.Common.Lib.DataElement.Sequence ds = outputSq.AddItem();
			DoWrite(ds);
		}

		/// <summary>
		/// Dump.
		/// </summary>
		/// <param name="margin">used for text indentation</param>
		/// <returns>dumped text </returns>
		public String Dump(String margin)
		{
			// The margin argument is not used, and the text returned is the same for every item.
			return "Unimplemented";
		}

		/// <summary>
		/// Copy item contents 
		/// </summary>
		/// <param name="to">The item to copy to. It may not be null</param>
		/// <returns>to</returns>
		public Item CopyTo(Item to)
		{
			// The target's elements are replaced wholesale, not merged, so whatever the target
			// held before is dropped. The source's elements are not handed over; each target field
			// gets the object that Copy returns. The casts assume that Copy returns an object of
			// the same element class.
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

			// The target is returned so that Copy can pass a new Item through and return it in one
			// expression.
			return to;
		}

		/// <summary>
		/// Copy item
		/// </summary>
		/// <returns>a copy of the item</returns>
		public object Copy()
		{
			// The new Item first runs Create, and CopyTo then overwrites every one of its
			// elements. The result is returned as object, so callers must cast it to Item.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Worker for the Write method
		/// </summary>
		/// <param name="outputMsg">The output message</param>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// An element is written when it is not DontSend and is either ReqEmpty or holds at
			// least one value. For example, Optional with Count 0 is skipped, Optional with Count
			// 1 is written, and ReqEmpty with Count 0 is written with no value.
			if (m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty ||
					m_CodeValue.Count > 0)
				{
					// The element object itself is passed to outputMsg, together with the Replace
					// flag from Sequence.DupFlag.
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty ||
					m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty ||
					m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty ||
					m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			// Context Identifier is written before Mapping Resource because DoWrite follows the
			// field order. Its tag, 0x010F, is higher than that of the element written after it.
			if (m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty ||
					m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty ||
					m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			// The DT elements follow the same send rule as the string elements. Whether a
			// date-time is present is judged only by Count.
			if (m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty ||
					m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty ||
					m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty ||
					m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			// The last check covers the only UI element in this item.
			if (m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty ||
					m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Worker for the Read method, parses the Group0008 dataset
		/// </summary>
		/// <param name="group">The group</param>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			// Each case below fills its own array of allowed value-representation classes. In
			// every case that array holds exactly one type.
			Type[] allowedVRs0, allowedVRs1, allowedVRs2, allowedVRs3, allowedVRs4, allowedVRs5, allowedVRs6, allowedVRs7, allowedVRs8, allowedVRs9;

			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group)
			{
				// Despite its name, this variable holds the element number, the low 16 bits of the
				// tag. The group is already known to be 0x0008, because Read dispatches only that
				// group here.
				ushort groupNumber = dataElement.Tag.Element;

				switch (groupNumber)
				{
					// For example, tag 0x00080100 reaches this method with element 0x0100 and is
					// routed to m_CodeValue. Elements that match no case are skipped without
					// error.
					case 0x0100: // Code Value
						allowedVRs0 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)};
						// The field is passed by ref, so SetDataElement is able to replace the
						// element object itself, not just its values. References taken earlier
						// through the CodeValue property may then point to the old object.
						SetDataElement(ref m_CodeValue, dataElement, allowedVRs0);
						break;

					case 0x0102: // Coding Scheme Designator
						allowedVRs1 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement(ref m_CodingSchemeDesignator, dataElement, allowedVRs1);
						break;

					case 0x0103: // Coding Scheme Version
						allowedVRs2 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement(ref m_CodingSchemeVersion, dataElement, allowedVRs2);
						break;

					case 0x0104: // Code Meaning
						allowedVRs3 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.LO)};
						SetDataElement(ref m_CodeMeaning, dataElement, allowedVRs3);
						break;

					// The cases are listed in field order, not numeric order. A switch matches on
					// value, so this order has no effect on which case runs.
					case 0x010F: // Context Identifier
						allowedVRs4 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement(ref m_ContextIdentifier, dataElement, allowedVRs4);
						break;

					case 0x0105: // Mapping Resource
						allowedVRs5 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement(ref m_MappingResource, dataElement, allowedVRs5);
						break;

					// Only the DT class is accepted for this element, matching the DicomDateTime
					// accessors above.
					case 0x0106: // Context Group Version
						allowedVRs6 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.DT)};
						SetDataElement(ref m_ContextGroupVersion, dataElement, allowedVRs6);
						break;

					case 0x010B: // Context Group Extension Flag
						allowedVRs7 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, allowedVRs7);
						break;

					case 0x0107: // Context Group Local Version
						allowedVRs8 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement, allowedVRs8);
						break;

					// Context Group Extension Creator UID is the only UI element this reader
					// accepts, and it is the final case.
					case 0x010D: // Context Group Extension Creator UID
						allowedVRs9 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, allowedVRs9);
						break;

				}
			}
		}

		/// <summary>
		/// Reads and parses the input message.
		/// </summary>
		/// <param name="inputMsg">The input message</param>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Read walks every group in the input, but only group 0x0008 has a handler. Groups
			// with any other number are passed over.
			foreach (LorbeRio.Common.Lib.DataElement.Group g in inputMsg)
			{
				ushort groupNumber = g.GroupNumber;

				switch (groupNumber)
				{
					// Elements already filled by setters stay as they are unless the input
					// contains an element with the same tag, in which case ReadGroup0008 hands it
					// to SetDataElement.
					case 0x0008: ReadGroup0008(g); break;
				}
			}
		}

		/// <summary>
		/// Validates the dataset IAW the DICOM standard.
		/// </summary>
		public void Validate()
		{
			// ValidateCount is called on each of the ten elements in field order. Whatever it
			// reports or throws comes from the element classes, not from this method.
			m_CodeValue.ValidateCount();
			m_CodingSchemeDesignator.ValidateCount();
			m_CodingSchemeVersion.ValidateCount();
			m_CodeMeaning.ValidateCount();
			m_ContextIdentifier.ValidateCount();
			m_MappingResource.ValidateCount();
			m_ContextGroupVersion.ValidateCount();
			m_ContextGroupExtensionFlag.ValidateCount();
			m_ContextGroupLocalVersion.ValidateCount();
			// The last element is checked the same way. This item adds no checks of its own that
			// span several fields.
			m_ContextGroupExtensionCreatorUID.ValidateCount();
		}
	}
}

#region Using directives

using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Logger;

#endregion

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence
{
	#region class Item

	/// <summary>
	/// Description: Class to define an Item in Sequence
	/// </summary>
	public class Item: ItemBase 
	{
		#region Private Member Variables

		private SH                                                                                                    m_CodeValue;
		private SH                                                                                                    m_CodingSchemeDesignator;
		private SH                                                                                                    m_CodingSchemeVersion;
		private LO                                                                                                    m_CodeMeaning;
		private CS                                                                                                    m_ContextIdentifier;
		private CS                                                                                                    m_MappingResource;
		private DT                                                                                                    m_ContextGroupVersion;
		private CS                                                                                                    m_ContextGroupExtensionFlag;
		private DT                                                                                                    m_ContextGroupLocalVersion;
		private UI                                                                                                    m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// The nested collection is created in Create and replaced wholesale by CopyTo, so code
		/// holding a reference taken from ProtocolContextSequence before a CopyTo into this item
		/// keeps the old collection.
		/// </summary>
		private Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.Collection   m_ProtocolContextSequence;//T3



		#endregion

		#region SH "Code Value" CodeValue

		/// <summary>
		///  Defines "Code Value"
		/// </summary>
		 // (0008,0100)
		public SH               CodeValue
		{
			// The getter hands out the live element, so changes made through it affect what
			// DoWrite sends and what Validate checks.
			get{ return m_CodeValue;}
		}

		/// <summary>
		///  Set first value of multi value. If the element has no 
		///  value, set will add a new element and set its value.
		/// </summary>
        public void Set_CodeValue(string value)
		{
			// Clearing first means any extra values of a multi-valued element are dropped, so
			// after this call the element holds exactly one value.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		///  Get first value of multi value. If the element has no 
		///  value, then return the param "defaultValue".
		/// </summary>
        public string GetFirst_CodeValue(string defaultValue)
		{
			// An element with no values is told apart from one holding an empty string only by
			// Count; the default is returned only in the first case.
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}

		/// <summary>
		/// Get first value of multi value. If the element has no value, then 
		/// throw an ApplicationException.
		/// </summary>
        public string GetFirst_CodeValue()
		{
			// Callers that cannot supply a default get an ApplicationException rather than an
			// index error from the element.
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
		#endregion

		#region SH "Coding Scheme Designator" CodingSchemeDesignator

		/// <summary>
		///  Defines "Coding Scheme Designator"
		/// </summary>
		 // (0008,0102)
		public SH               CodingSchemeDesignator
		{
			get{ return m_CodingSchemeDesignator;}
		}

		/// <summary>
		///  Set first value of multi value. If the element has no 
		///  value, set will add a new element and set its value.
		/// </summary>
        public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		/// <summary>
		///  Get first value of multi value. If the element has no 
		///  value, then return the param "defaultValue".
		/// </summary>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// Get first value of multi value. If the element has no value, then 
		/// throw an ApplicationException.
		/// </summary>
        public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		#endregion

		#region SH "Coding Scheme Version" CodingSchemeVersion

		/// <summary>
		///  Defines "Coding Scheme Version"
		/// </summary>
		 // (0008,0103)
		public SH               CodingSchemeVersion
		{
			get{ return m_CodingSchemeVersion;}
		}

		/// <summary>
		///  Set first value of multi value. If the element has no 
		///  value, set will add a new element and set its value.
		/// </summary>
        public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		/// <summary>
		///  Get first value of multi value. If the element has no 
		///  value, then return the param "defaultValue".
		/// </summary>
        public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// Get first value of multi value. If the element has no value, then 
		/// throw an ApplicationException.
		/// </summary>
        public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		#endregion

		#region LO "Code Meaning" CodeMeaning

		/// <summary>
		///  Defines "Code Meaning"
		/// </summary>
		 // (0008,0104)
		public LO               CodeMeaning
		{
			get{ return m_CodeMeaning;}
		}

		/// <summary>
		///  Set first value of multi value. If the element has no 
		///  value, set will add a new element and set its value.
		/// </summary>
        public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		/// <summary>
		///  Get first value of multi value. If the element has no 
		///  value, then return the param "defaultValue".
		/// </summary>
        public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}

		/// <summary>
		/// Get first value of multi value. If the element has no value, then 
		/// throw an ApplicationException.
		/// </summary>
        public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		#endregion

		#region CS "Context Identifier" ContextIdentifier

		/// <summary>
		///  Defines "Context Identifier"
		/// </summary>
		 // (0008,010F)
		public CS               ContextIdentifier
		{
			get{ return m_ContextIdentifier;}
		}

		/// <summary>
		///  Set first value of multi value. If the element has no 
		///  value, set will add a new element and set its value.
		/// </summary>
        public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		/// <summary>
		///  Get first value of multi value. If the element has no 
		///  value, then return the param "defaultValue".
		/// </summary>
        public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}

		/// <summary>
		/// Get first value of multi value. If the element has no value, then 
		/// throw an ApplicationException.
		/// </summary>
        public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		#endregion

		#region CS "Mapping Resource" MappingResource

		/// <summary>
		///  Defines "Mapping Resource"
		/// </summary>
		 // (0008,0105)
		public CS               MappingResource
		{
			get{ return m_MappingResource;}
		}

		/// <summary>
		///  Set first value of multi value. If the element has no 
		///  value, set will add a new element and set its value.
		/// </summary>
        public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		/// <summary>
		///  Get first value of multi value. If the element has no 
		///  value, then return the param "defaultValue".
		/// </summary>
        public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}

		/// <summary>
		/// Get first value of multi value. If the element has no value, then 
		/// throw an ApplicationException.
		/// </summary>
        public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}
		#endregion

		#region DT "Context Group Version" ContextGroupVersion

		/// <summary>
		///  Defines "Context Group Version"
		/// </summary>
		 // (0008,0106)
		public DT               ContextGroupVersion
		{
			// Unlike the text elements, the two version elements hold DicomDateTime values, so
			// their Set and GetFirst methods take and return that type.
			get{ return m_ContextGroupVersion;}
		}

		/// <summary>
		///  Set first value of multi value. If the element has no 
		///  value, set will add a new element and set its value.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		///  Get first value of multi value. If the element has no 
		///  value, then return the param "defaultValue".
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}

		/// <summary>
		/// Get first value of multi value. If the element has no value, then 
		/// throw an ApplicationException.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
		#endregion

		#region CS "Context Group Extension Flag" ContextGroupExtensionFlag

		/// <summary>
		///  Defines "Context Group Extension Flag"
		/// </summary>
		 // (0008,010B)
		public CS               ContextGroupExtensionFlag
		{
			get{ return m_ContextGroupExtensionFlag;}
		}

		/// <summary>
		///  Set first value of multi value. If the element has no 
		///  value, set will add a new element and set its value.
		/// </summary>
        public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		/// <summary>
		///  Get first value of multi value. If the element has no 
		///  value, then return the param "defaultValue".
		/// </summary>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// Get first value of multi value. If the element has no value, then 
		/// throw an ApplicationException.
		/// </summary>
        public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		#endregion

		#region DT "Context Group Local Version" ContextGroupLocalVersion

		/// <summary>
		///  Defines "Context Group Local Version"
		/// </summary>
		 // (0008,0107)
		public DT               ContextGroupLocalVersion
		{
			get{ return m_ContextGroupLocalVersion;}
		}

		/// <summary>
		///  Set first value of multi value. If the element has no 
		///  value, set will add a new element and set its value.
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		/// <summary>
		///  Get first value of multi value. If the element has no 
		///  value, then return the param "defaultValue".
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// Get first value of multi value. If the element has no value, then 
		/// throw an ApplicationException.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		#endregion

		#region UI "Context Group Extension Creator UID" ContextGroupExtensionCreatorUID

		/// <summary>
		///  Defines "Context Group Extension Creator UID"
		/// </summary>
		 // (0008,010D)
		public UI               ContextGroupExtensionCreatorUID
		{
			get{ return m_ContextGroupExtensionCreatorUID;}
		}

		/// <summary>
		///  Set first value of multi value. If the element has no 
		///  value, set will add a new element and set its value.
		/// </summary>
        public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		/// <summary>
		///  Get first value of multi value. If the element has no 
		///  value, then return the param "defaultValue".
		/// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Get first value of multi value. If the element has no value, then 
		/// throw an ApplicationException.
		/// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		#endregion

		#region SQ "Protocol Context Sequence"  ProtocolContextSequence

		/// <summary>
		///  Defines "Protocol Context Sequence" C.8.18.3  T3
		/// </summary>
		 // (0040,0440)
		public Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.Collection   ProtocolContextSequence
		{
			get {return m_ProtocolContextSequence;}
		}
		/// <summary>
		/// Used in the presence of Annotation Flag value being NO.At 
		/// least one instance shall be present in the Sequence.
		/// Append first item in the sequence and return it. On the 
		/// first creation, an item will be added.
		/// </summary>
		public Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.Item GetAppend_ProtocolContextSequence()
		{
			// Only the first call on an empty sequence adds an item; later calls return that same
			// first item and never append another.
			if (m_ProtocolContextSequence.Count == 0)
				m_ProtocolContextSequence.Append();

			// Returns the first item even when the sequence already held several, so this cannot
			// be used to add a second item.
			return m_ProtocolContextSequence[0];
		}

		/// <summary>
		/// Sequences which contain subsequences containing a mix of optional and 
		/// mandatory elements, 
		/// shall be considered not to exist if all mandatory elements are not 
		/// present. In this case 
		/// optional elements can also be omitted.
		/// Get first item in the sequence and return it. If the sequenn no items, 
		/// then throw an ApplicationException.
		/// </summary>
		public Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.Item GetFirst_ProtocolContextSequence()
		{
			// Throws on an empty sequence instead of creating an item, so reading code does not
			// add items as a side effect.
			if (m_ProtocolContextSequence.Count == 0)
				throw new System.ApplicationException("ProtocolContextSequence is empty");

			return m_ProtocolContextSequence[0];
		}

		/// <summary>
		/// Sequences which contain subsequences containing a mix of optional and 
		/// mandatory elements, 
		/// shall be considered not to exist if all mandatory elements are not 
		/// present. In this case 
		/// optional elements can also be omitted.
		/// Get first item in the sequence and return it. If the sequence has no item, 
		/// then return the param "defaultValue".
		/// </summary>
		public Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.Item GetFirst_ProtocolContextSequence(Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.Item defaultValue)
		{
			// The default is returned as given and is not added to the sequence.
			if (m_ProtocolContextSequence.Count == 0)
				return defaultValue;

			return m_ProtocolContextSequence[0];
		}
		#endregion

		#region Constructors
		public Item()
		{
			// Every element must exist before any accessor runs, since the Set, GetFirst, Write
			// and Validate methods dereference the fields without null checks.
			Create();
		}

		/// <summary>
		/// Create Item and add it into collection
		/// </summary>
		private void Create()
		{
			// Each element is built with its own group and element tag; ReadGroup0008 matches only
			// on the low 16 bits of these tags, so the two places must stay in step.
			m_CodeValue = new SH(0x00080100); // 0008,0100
			// Every element starts as Optional, so DoWrite sends it only once it holds at least
			// one value.
			m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(0x00080102); // 0008,0102
			m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new SH(0x00080103); // 0008,0103
			m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
			m_CodeMeaning = new LO(0x00080104); // 0008,0104
			m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
			m_ContextIdentifier = new CS(0x0008010F); // 0008,010F
			m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
			m_MappingResource = new CS(0x00080105); // 0008,0105
			m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new DT(0x00080106); // 0008,0106
			m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(0x0008010B); // 0008,010B
			m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(0x00080107); // 0008,0107
			m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(0x0008010D); // 0008,010D
			m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
			// The nested collection keeps its default Mandatory value, so it is written only when
			// it holds items unless a caller changes that.
			m_ProtocolContextSequence = new Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.Collection();
		}
		#endregion

		#region Write Methods
		/// <summary>
		/// Write this IOD into a message.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
			// Each call adds a new item to the output sequence, so writing the same item twice
			// produces two items.
			DataElement.Sequence msg = outputSq.AddItem();
			DoWrite(msg);
		}
		#endregion

		#region Dump Method

		     public string Dump(string margin)
		{
			return "Unimplemented";
		}
		#endregion

		public LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Item CopyTo(LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Item to)
		{
			// Elements are copied one by one rather than sharing references, so later edits to
			// either item do not reach the other.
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
			// The nested sequence is copied through its own Copy, which copies each of its items
			// in turn.
			to.m_ProtocolContextSequence = m_ProtocolContextSequence.Copy();
			
			return to;
		}

		public Object Copy()
		{
			// Returned as Object, so callers such as the collection's CopyTo store it without a
			// cast.
			return CopyTo(new LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.Item());
		}

		/// <summary>
		/// Elements are added in field order, with Replace so a tag already in the message is
		/// overwritten instead of duplicated.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			// Write module T3 Attributes into message.
			if(m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// A ReqEmpty element is sent even with no values, which emits the tag with an
				// empty value; any other non-DontSend element is sent only when it holds at least
				// one value.
				if(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
					outputMsg.Add(m_CodeValue, DataElement.Sequence.DupFlag.Replace);
			}
			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(m_CodingSchemeDesignator, DataElement.Sequence.DupFlag.Replace);
			}
			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(m_CodingSchemeVersion, DataElement.Sequence.DupFlag.Replace);
			}
			if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
					outputMsg.Add(m_CodeMeaning, DataElement.Sequence.DupFlag.Replace);
			}
			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
					outputMsg.Add(m_ContextIdentifier, DataElement.Sequence.DupFlag.Replace);
			}
			if(m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
					outputMsg.Add(m_MappingResource, DataElement.Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
					outputMsg.Add(m_ContextGroupVersion, DataElement.Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionFlag, DataElement.Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(m_ContextGroupLocalVersion, DataElement.Sequence.DupFlag.Replace);
			}
			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, DataElement.Sequence.DupFlag.Replace);
			}
			// The nested collection writes its own sequence element into the message, so it is
			// passed the item message rather than an SQ.
			if(m_ProtocolContextSequence.Mandatory != Mandatories.DontSend)
			{
				if(m_ProtocolContextSequence.Mandatory == Mandatories.ReqEmpty || m_ProtocolContextSequence.Count > 0)
					m_ProtocolContextSequence.Write(outputMsg);
			}
		}

		#region Read Methods
		private void ReadGroup0008(DataElement.Group group)
		{
			// Elements with tags not listed below are skipped without error, so unknown attributes
			// in the group are dropped on read.
			foreach (DataElement.DataElementBase inputDataElement in group) {
				ushort element = inputDataElement.Tag.Element;
				switch(element) {
				  case (ushort)0x0100:
					{
						// The allowed-type list lets SetDataElement check the incoming element's
						// representation against the one this field expects before taking it.
						System.Type[] rgt0 = {typeof(LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement(ref m_CodeValue, inputDataElement, rgt0);
					}
					break;
				  case (ushort)0x0102:
					{
						System.Type[] rgt0 = {typeof(LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement(ref m_CodingSchemeDesignator, inputDataElement, rgt0);
					}
					break;
				  case (ushort)0x0103:
					{
						System.Type[] rgt0 = {typeof(LorbeRio.Common.Lib.DataElement.SH)};
						SetDataElement(ref m_CodingSchemeVersion, inputDataElement, rgt0);
					}
					break;
				  case (ushort)0x0104:
					{
						System.Type[] rgt0 = {typeof(LorbeRio.Common.Lib.DataElement.LO)};
						SetDataElement(ref m_CodeMeaning, inputDataElement, rgt0);
					}
					break;
				  case (ushort)0x010F:
					{
						System.Type[] rgt0 = {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement(ref m_ContextIdentifier, inputDataElement, rgt0);
					}
					break;
				  case (ushort)0x0105:
					{
						System.Type[] rgt0 = {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement(ref m_MappingResource, inputDataElement, rgt0);
					}
					break;
				  case (ushort)0x0106:
					{
						System.Type[] rgt0 = {typeof(LorbeRio.Common.Lib.DataElement.DT)};
						SetDataElement(ref m_ContextGroupVersion, inputDataElement, rgt0);
					}
					break;
				  case (ushort)0x010B:
					{
						System.Type[] rgt0 = {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, inputDataElement, rgt0);
					}
					break;
				  case (ushort)0x0107:
					{
						System.Type[] rgt0 = {typeof(LorbeRio.Common.Lib.DataElement.DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, inputDataElement, rgt0);
					}
					break;
				  case (ushort)0x010D:
					{
						System.Type[] rgt0 = {typeof(LorbeRio.Common.Lib.DataElement.UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, inputDataElement, rgt0);
					}
					break;
				}
			}
		}
		private void ReadGroup0040(DataElement.Group group)
		{
			foreach (DataElement.DataElementBase inputDataElement in group) {
				ushort element = inputDataElement.Tag.Element;
				switch(element) {
				  case (ushort)0x0440:
					// A non-sequence element under this tag is ignored; a matching one appends its
					// items to whatever the nested collection already holds.
					if (inputDataElement is DataElement.SQ) m_ProtocolContextSequence.Read((DataElement.SQ) inputDataElement);
					break;
				}
			}
		}
		/// <summary>
		/// Read this IOD from a message.
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			// 1. Read all known groups of this module from message.
			foreach(DataElement.Group group in inputMsg) {
				// Groups are chosen by number, so only 0x0008 and 0x0040 are read; every other
				// group in the message is ignored.
				switch (group.GroupNumber) {
				  case 0x8: ReadGroup0008(group);
					break;
				  case 0x40: ReadGroup0040(group);
					break;
				}
			}
		}
		#endregion

		public void Validate()
		{
			// Only value counts of each element are checked here; the nested sequence is validated
			// item by item.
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
			m_ProtocolContextSequence.Validate();
			}

	}
	#endregion
}
